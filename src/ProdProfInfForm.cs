/*
 * Reuses the inherited sale-invoice form as a proforma. The constructor hides the number and date
 * inputs. The overridden izdai copies the issuer, recipient and payment texts from the inherited
 * controls into GlobalVars.proformaFakt. It then adds the bank details of the account from
 * bankaPK(), and the total in words and the rate of the sale prodPK, over the one inherited
 * connection that it opens and closes itself. Last, it opens ProdProfForm.
 */
using System;
using System.Data.Odbc;

namespace EvteLin
{
    /// <summary>
    /// A proforma invoice for the sale in GlobalVars.ProdFaktura.prodPK: nothing is written, the
    /// details go to GlobalVars.proformaFakt (with the bank account, the total in words and the
    /// VAT rate of the sale) for ProdProfForm to print.
    /// </summary>
    public class ProdProfInfForm : ProdFaktInfForm
    {
        /// <summary>
        /// izdai copies no number or date into GlobalVars.proformaFakt, so their inputs are hidden
        /// rather than left editable.
        /// </summary>
        public ProdProfInfForm()
        {
            otPK = 0;
            faktPK = 0;
            labelNomer.Visible = false;
            textFakNomer.Visible = false;
            labelData.Visible = false;
            dateTimePicker1.Visible = false;
            groupDok.Text = "Проформа фактура";
            Text = "Проформа фактура към продажба";
        }

        protected override void izdai()
        {
            GlobalVars.proformaFakt.izdIme = comboIzdIme.Text;
            GlobalVars.proformaFakt.izdEik = comboIzdEik.Text;
            GlobalVars.proformaFakt.izdDds = textIzdDDS.Text;
            GlobalVars.proformaFakt.izdAdres = textIzdAdres.Text;
            GlobalVars.proformaFakt.izdGrad = comboIzdGrad.Text;
            // Keeps the text after the first ". ", so a combo item "3. Manager" gives "Manager".
            // With no ". " present, IndexOf returns -1 and the text from its second character is
            // kept.
            GlobalVars.proformaFakt.izdMol = comboIzdMol.Text.Substring(comboIzdMol.Text.IndexOf(". ") + 2);
            GlobalVars.proformaFakt.polIme = comboPolIme.Text;
            GlobalVars.proformaFakt.polEik = comboPolEik.Text;
            GlobalVars.proformaFakt.polDds = textPolDDS.Text;
            GlobalVars.proformaFakt.polAdres = textPolAdres.Text;
            GlobalVars.proformaFakt.polGrad = comboPolGrad.Text;
            GlobalVars.proformaFakt.polMol = comboPolMol.Text.Substring(comboPolMol.Text.IndexOf(". ") + 2);
            GlobalVars.proformaFakt.osnNenachislavane = textOsnovanie.Text;
            GlobalVars.proformaFakt.nashinPlashtane = comboNachin.Text;
            GlobalVars.proformaFakt.priel = textPolOt.Text;
            GlobalVars.proformaFakt.izdal = textIzdOt.Text;

            con.ConnectionString = GlobalVars.DataBase.conStr;
            com.Connection = con;
            com.Connection.Open();
            // Reset before the query so that, when the account row is not found, the proforma
            // carries empty bank fields instead of those of a previous proforma.
            GlobalVars.proformaFakt.banka = "";
            GlobalVars.proformaFakt.smetka = "";
            GlobalVars.proformaFakt.bic = "";
            com.CommandText = "select b.ime, bs.iban, b.bic from bankovi_smetki bs, banki b where bs.banki_fk = b.pk and bs.pk = ?";
            com.Parameters.Clear();
            com.Parameters.AddWithValue("@pk", bankaPK());
            OdbcDataReader reader = com.ExecuteReader();
            if (reader.Read())
            {
                GlobalVars.proformaFakt.banka = Convert.ToString(reader["ime"]);
                GlobalVars.proformaFakt.smetka = Convert.ToString(reader["iban"]);
                GlobalVars.proformaFakt.bic = Convert.ToString(reader["bic"]);
            }
            reader.Close();

            // The total in words is the sale's sum with VAT; any VAT in it prints the 20 % rate.
            com.CommandText = "select smetka_dds, \"DANYCHNA OSNOVA\" dds from prodajbi where pk = ?";
            com.Parameters.Clear();
            com.Parameters.AddWithValue("@pk", prodPK);
            reader = com.ExecuteReader();
            reader.Read();
            slovom slovom = new slovom();
            GlobalVars.proformaFakt.slovom = slovom.moneySlovom(Convert.ToDouble(reader["smetka_dds"]));
            // A zero or negative value read as dds gives "0"; only a positive value gives "20".
            GlobalVars.proformaFakt.ddsStavka = Convert.ToDouble(reader["dds"]) > 0 ? "20" : "0";
            reader.Close();
            com.Connection.Close();

            // Opened only after every proformaFakt field is set. Show is non-modal, so izdai
            // returns while the proforma stays open.
            ProdProfForm form = new ProdProfForm();
            form.Show();
        }
    }
}
