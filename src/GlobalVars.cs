/*
 * Holds process-wide state as public static fields, sorted into nested static classes. One piece
 * of code assigns a field and another reads it later, so the only link between them is the order
 * of those writes and reads. Values last for the life of the process and start at the language
 * defaults or at the initializers shown. Nothing here synchronizes access. GroupKontr reads
 * DataBase.conStr for every ODBC connection it opens. potrebiteli also holds the code that salts
 * and hashes a password with PBKDF2 and checks a password against a stored value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Windows.Forms;

namespace EvteLin
{
    // Global promenlivi za cqlata programa
    public static class GlobalVars
    {
        /// <summary>
        /// ImportBarcodove has no initializer, so it is null until some code assigns a list. Adding
        /// to it before that throws NullReferenceException.
        /// </summary>
        public static List<String> ImportBarcodove;

        // Globalni promenlivi
        public static class mainVars
        {
            /// <summary>
            /// admin starts as an empty string, so comparing it with "" works before anything
            /// assigns it.
            /// </summary>
            public static String admin = "";
            public static bool pokajiMain = true;
            /// <summary>
            /// A single AutoCompleteStringCollection instance is shared by every control that is
            /// given it, so entries added anywhere appear in all of them.
            /// </summary>
            public static AutoCompleteStringCollection source = new AutoCompleteStringCollection();
        }

        public static class Prodajbi
        {
            /// <summary>
            /// Each of these long fields starts at 0 and stays 0 until assigned, so 0 cannot be
            /// told apart from a value that was never set.
            /// </summary>
            public static long LastPK, val1, val2, rabMqstoNomer, prodPK, valuta, magaziniFK, slujiteliFK, kontragentiFK, skladoveFK, serialStokaPK, serialSkladPK;
            public static double smetka;
            public static long smetki_fk;
            /// <summary>
            /// Only komentar and kontragent start as "". valIzchisli, stokaTree, groupTree and
            /// kontragentCallReg start null, so calling a string method on them before assignment
            /// throws NullReferenceException.
            /// </summary>
            public static String valIzchisli, stokaTree, groupTree, kontragentCallReg, komentar = "", kontragent = "";
            /// <summary>
            /// nova, autoPlati and konsignaciq start false.
            /// </summary>
            public static bool nova, autoPlati, konsignaciq;
            public static long staraProdPK;
            public static int indexProdDost = 0;            
            /// <summary>
            /// One dictionary is shared for the life of the process and nothing here clears it. Add
            /// with a key that is already present throws ArgumentException, while the indexer
            /// setter overwrites the old value.
            /// </summary>
            public static Dictionary<String, String> StokiList = new Dictionary<String, String>();
            /// <summary>
            /// FirstLoad is the only flag in Prodajbi that starts true.
            /// </summary>
            public static bool FirstLoad = true;
            /// <summary>
            /// nachinNaPlashtane starts at 1, while searchLength starts at 0.
            /// </summary>
            public static int searchLength = 0, nachinNaPlashtane = 1;
            public static bool kontragentCall = false;
            public static int serialSkladIndex = 0;
            public static bool stokiCall = false;

            /// <summary>
            /// cena, stoka and merna_ed all start at 0.
            /// </summary>
            public static class ceni
            {
                public static double cena;
                public static long stoka, merna_ed;
            }

            public static class hipermarket
            {
                public static long klientPK;
                public static String stokaPic;
            }

            public static class klienti
            {
                public static String kliendReg;

            }

            public static class statistika
            {
                public static double kolichestva, teglo;
            }
        }

        public static class ProdKonsignaciq
        {
            /// <summary>
            /// Every field here starts as "", so code can concatenate or compare them before any
            /// assignment without a null check.
            /// </summary>
            public static String data = "", polIme = "", izdIme = "", polGrad = "", izdGrad = "",
            polDDS = "", izdDDS = "", polEIK = "", izdEIK = "", poluchatel = "", izdatel = "", nomer = "";
        }

        public static class OfertaFaktura
        {
            public static long ofertaPK;
            public static String klient;
            public static String predstavitel;
            /// <summary>
            /// The DateTime fields in OfertaFaktura default to DateTime.MinValue, the strings
            /// default to null, and ifZabelejka starts false.
            /// </summary>
            public static DateTime validnaOt;
            public static DateTime validnaDo;
            public static String banka;
            public static String bic;
            public static String iban;
            public static String komentar;
            public static String Izgotvena;
            public static DateTime SrokNaDostavka;
            public static String Klient_PK;
            public static DateTime data_zapitvane;
            public static DateTime data_izgotvqne;
            public static String GRAD, ADRES, EGN;
            public static String otnosno;
            public static bool ifZabelejka = false;
        }

        public static class prodPlasht
        {
            public static long val1, val2;
            public static DateTime dataProd;
            public static long rabMqsto, klientPK, nachinPlashtane;
            /// <summary>
            /// karta starts false. The long fields take the default 0 and dataProd takes
            /// DateTime.MinValue.
            /// </summary>
            public static bool karta = false;
        }

        public static class kasoviOperacii
        {
            public static long operaciqPK;
            /// <summary>
            /// data has no initializer and starts null, unlike the other four strings, which start
            /// as "".
            /// </summary>
            public static String data, systavitel = "", mqsto = "", schetovoditel = "", polychil = "";
        }

        public static class DataTypes
        {
            /// <summary>
            /// cols is null until assigned.
            /// </summary>
            public static String[] cols;

            /// <summary>
            /// DS is a single DataSet shared by every caller. Tables added to it stay until they
            /// are removed or cleared, and adding a table whose name is already present throws
            /// DuplicateNameException.
            /// </summary>
            public static DataSet DS = new DataSet();
        }

        public static class barkodove
        {
            public static int vid;
            /// <summary>
            /// proizv is set to null explicitly and the other strings except komentar start null
            /// implicitly. komentar starts as "".
            /// </summary>
            public static String stoka, cena, valuta, barkod, proizv = null, komentar = "";
        }

        public static class stoki
        {
            public static String systav, razmer, model, cvqt;
            /// <summary>
            /// In stoki the flags start false except zarediStoki, which starts true. stoka, sklad
            /// and groupa start as "".
            /// </summary>
            public static bool nalichnosti = false;
            public static String stoka = "";
            public static bool zaredi = false;
            public static String sklad = "";
            public static bool zarediStoki = true;
            public static bool dobavi = false;
            public static bool me = false;
            public static String groupa = "";
        }

        public static class Nomenclaturi
        {
            public static String AutoAdd;
            public static String ZarediStoki;
            public static String DrehiInfo;
            public static String VidProdajba;

            /// <summary>
            /// The static constructor runs once, before the first access to any Nomenclaturi
            /// member. It sets each of the four strings to "-1", so none of them is null unless
            /// code later assigns null.
            /// </summary>
            static Nomenclaturi()
            {
                AutoAdd = "-1";
                ZarediStoki = "-1";
                DrehiInfo = "-1";
                VidProdajba = "-1";
            }
        }

        public static class DataBase
        {
            public static String dbPath;
            /// <summary>
            /// GroupKontr builds every OdbcConnection from conStr, so it must hold a usable ODBC
            /// connection string before that form is used. Nothing here sets it.
            /// </summary>
            public static String conStr;
            public static String IPAddress;
            /// <summary>
            /// The database account, read from conf\DataBase.fennerel by DB_Login_Load.
            /// </summary>
            public static String User, Password;
        }

        public static class DavaneKonsig
        {
            /// <summary>
            /// DavaneKonsig, Dostavki, Porychki and Oferti each keep their own copies of val1,
            /// val2, smetka and the rest. Assigning Dostavki.val1, for example, leaves
            /// Prodajbi.val1 and the others unchanged.
            /// </summary>
            public static long val1, val2, rabMqstoNomer, dKonsigPK, valuta, magaziniFK;
            public static double smetka;
            public static long smetki_fk;
            public static String valIzchisli;
            public static bool nova;
            public static long staradKonsigPK;
        }

        public static class DavaneKonsigFaktura
        {
            public static long prodPK;
        }

        public static class DostFaktura
        {
            public static long dostPK;
        }

        public static class DostStokova
        {
            public static long dostavkaPK;
        }

        public static class Dostavki
        {
            public static long val1, val2, rabMqstoNomer, dostPK, dostPK2, valuta, magaziniFK;
            public static double smetka;
            public static long smetki_fk;
            public static String valIzchisli;
            public static bool nova;
            public static long staraDostPK;
        }

        public static class EkspProtokol
        {
            public static long prodPK, nomer, rabMqsto;
            public static String Data, Klient, PlashtNachin, Zabelejka, priel, predal;
        }

        public static class Garanciq
        {
            public static String Nomer, KLIENT_IME, KLIENT_ADDRES, KLIENT_TELEFON, ADRES_MON_CENTAR,
                TEL_MON_CENTAR, OTGOVORNIK_MONTAJ, DATA_MONTAJ;
            /// <summary>
            /// GAR_SROK is an int and starts at 0, while the other Garanciq fields are strings and
            /// start null.
            /// </summary>
            public static int GAR_SROK;
        }

        public static class KreditnoDebitno
        {
            public static long prodPK, reklamPK, faktPK, rabMesta;
        }

        public static class Mesteniq
        {
            public static long serialStokaPK, serialSkladPK;
            public static String data;
        }

        public static class Nalichnosti
        {
            public static bool checkCall;
            public static String stokaPK;
        }

        public static class Oferti
        {
            public static long val1, val2, rabMqstoNomer, ofertaPK, valuta, magaziniFK, smetki_fk, sklad;
            public static double smetka;            
            public static String valIzchisli;
            public static bool nova;
            public static long staraOfertaPK;
            /// <summary>
            /// avansovoProcent is kept as a string, not a number, and starts null.
            /// </summary>
            public static String avansovoProcent;
        }

        public static class Platejno
        {
            public static double suma;
            public static long valutaPK;
            public static String otpraven_do, otpraven_klon, otpraven_adres, pol_ime, pol_iban, pol_banka, pol_bic, nar_ime, nar_iban, nar_banka, nar_bic, osnovanie;
        }

        public static class PorFaktura
        {
            public static long PorPK;
            public static String klient;
            public static String predstavitel;
            public static DateTime nai_rano;
            public static DateTime nai_kysno;
            public static DateTime jelana_data;
            public static String Uslovie;
        }

        public static class Porychki
        {
            public static long val1, val2, rabMqstoNomer, PorPK, valuta, magaziniFK;
            public static double smetka;
            public static long smetki_fk;
            public static String valIzchisli;
            public static bool nova;
            public static long staraPorPK;
        }

        public static class Poseshtenie
        {
            public static String NOMER, OTGOVORNIK, POMOSHTNIK, AVTOMOBIL, IME_KLIENT, ADRES_KLIENT, TELEFON_KLIENT, DATA, CHAS;
        }

        public static class PrielPredalProtokol
        {
            public static String KLIENT_FIRMA, KLIENT_IME, KLIENT_TELEFON, PREVOZVACH, PREDAL_IME;
        }

        public static class ProdFaktura
        {
            public static long prodPK;
            public static String prodNomera;
            public static long faktPK;
            public static long kontr;
            public static bool staraFakt;
        }

        public static class ReOrder
        {
            /// <summary>
            /// Both lists are null until assigned, and nothing here creates them.
            /// </summary>
            public static List<String> koloniName;
            public static List<String> koloniHeader;
        }

        public static class Revizii
        {
            public static long reviziiPK;
            public static String slujitel, sklad, data, mol;
        }

        public static class Skladova
        {
            public static long prodPK;
        }

        public static class TelUkazatel
        {
            public static long kontrPK;
        }

        public static class Tovarit
        {
            public static long prodPK;
        }

        public static class Vryshtaniq
        {
            public static long PrimKey;
            /// <summary>
            /// prod_dost and nov_star are short and start at 0.
            /// </summary>
            public static short prod_dost;
            public static short nov_star;
            public static long staraReklamPK;
        }

        public static class Zaemi
        {
            public static long val1, val2, zaemPK, valuta, smetki_fk;
            public static double smetka;
            public static String valIzchisli;
        }

        public static class mesteniqFakt
        {
            public static long mestPK;
        }

        public static class potrebiteli
        {
            public static String UserName;
            /// <summary>
            /// UserPK starts at 0 and UserName starts null until assigned.
            /// </summary>
            public static long UserPK;

            /// <summary>
            /// A password is kept in potrebiteli.parola as a random salt and its PBKDF2 hash, both
            /// in base64 (24 + 24 characters).
            /// </summary>
            public static String hashParola(String parola)
            {
                // Each call takes a fresh 16-byte salt from the cryptographic generator, so
                // hashing the same password twice gives two different stored values.
                byte[] sol = new byte[16];
                using (var rng = System.Security.Cryptography.RandomNumberGenerator.Create()) rng.GetBytes(sol);
                // The 16-byte salt encodes to exactly 24 base64 characters. That fixed-width
                // prefix is what proveriParola cuts off with Substring(0, 24).
                return Convert.ToBase64String(sol) + hashParola(parola, sol);
            }

            public static bool proveriParola(String parola, String pazena)
            {
                // Null, or any length other than 48, returns false before Substring or decoding
                // runs. Otherwise the first 24 characters are decoded back into the 16-byte salt,
                // the candidate is hashed with that salt, and the result is compared as a string
                // with the last 24 characters. A 48-character value whose prefix is not valid
                // base64 makes FromBase64String throw FormatException.
                return pazena != null && pazena.Length == 48 && hashParola(parola, Convert.FromBase64String(pazena.Substring(0, 24))) == pazena.Substring(24);
            }

            /// <summary>
            /// Both storing and checking go through this overload, so the iteration count, SHA-256
            /// and 16-byte output must stay the same. Changing any of them makes proveriParola
            /// return false for every stored value, and changing the output length also breaks the
            /// 48-character check.
            /// </summary>
            static String hashParola(String parola, byte[] sol)
            {
                // A null parola makes the Rfc2898DeriveBytes constructor throw
                // ArgumentNullException.
                using (var kdf = new System.Security.Cryptography.Rfc2898DeriveBytes(parola, sol, 100000, System.Security.Cryptography.HashAlgorithmName.SHA256))
                    return Convert.ToBase64String(kdf.GetBytes(16));
            }
        }

        public static class preocenka
        {
            /// <summary>
            /// newPrice starts at 0.
            /// </summary>
            public static double newPrice;
        }

        public static class proformaFakt
        {
            public static String izdEik, izdDds, izdAdres, izdGrad, izdMol, izdIme, polEik, polDds, polAdres, polGrad,
                polMol, polIme, osnNenachislavane, nashinPlashtane, banka, smetka, slovom, ddsStavka, bic, priel, izdal;
        }

        public static class stokovaRazpiska
        {
            /// <summary>
            /// stokova is a short and starts at 0.
            /// </summary>
            public static short stokova;
        }

        public static class zamenki
        {
            /// <summary>
            /// All four long fields in zamenki start at 0.
            /// </summary>
            public static long stoka;
            public static long kontragent;
            public static long magazin;
            public static long sklad;
        }
    }
}
