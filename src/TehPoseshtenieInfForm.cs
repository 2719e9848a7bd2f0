/*
 * Builds a form that records a technical visit: the people and car, the client, extra services,
 * indoor and outdoor unit models, and the work to do and work done. When the form loads, it reads
 * field length limits from a config file and fills the combos from earlier database rows. With a
 * nonzero key it also shows the stored record. On save, Input turns the combo texts into SQL
 * literals in shared fields, and buttonSave_Click builds its insert or update statements from
 * those fields. A zero key creates only the main row; a nonzero key updates it and writes the
 * services, models and works rows for that visit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO;

namespace EvteLin
{
    public partial class TehPoseshtenieInfForm : Form
    {
        /// <summary>
        /// Dopyl_uslugi holds the 18 service values as a comma list for an insert, and
        /// Dopyl_uslugi_update holds the same values as a SET clause. Input rebuilds both on each
        /// save, and only while groupBox7 is enabled.
        /// </summary>
        string Dopyl_uslugi = "", Dopyl_uslugi_update = "";
        /// <summary>
        /// Each of these holds a ready SQL literal made by Input: either the quoted, escaped combo
        /// text or the bare word null. The save queries therefore splice them in without adding
        /// quotes.
        /// </summary>
        string OTGOVORNIK, POMOSHTNIK, AVTOMOBIL, IME_KLIENT, ADRES_KLIENT, TELEFON_KLIENT;
        /// <summary>
        /// M fields hold the key of the model chosen in each model combo; S fields hold the serial
        /// rule read for that model. The word "null" marks an empty slot, and SqlValue turns it
        /// into SQL null.
        /// </summary>
        string VYT_TQLO_M1_FK = "", VYT_TQLO_M2_FK = "", VYT_TQLO_M3_FK = "", VYN_TQLO_M1_FK = "", VYN_TQLO_M2_FK = "", VYN_TQLO_M3_FK = "",
            VYT_TQLO_S1_FK = "", VYT_TQLO_S2_FK = "", VYT_TQLO_S3_FK = "", VYN_TQLO_S1_FK = "", VYN_TQLO_S2_FK = "", VYN_TQLO_S3_FK = "";
        /// <summary>
        /// Staro_FK is the key of the visit being edited, with 0 meaning a new visit. Novo_FK
        /// receives the key generated for a new visit.
        /// </summary>
        long Staro_FK, Novo_FK;
        /// <summary>
        /// The default of 0 opens the form in create mode. Any other value is taken as the key of
        /// an existing tehnichesko_poseshtenie row to edit.
        /// </summary>
        public TehPoseshtenieInfForm(long Star = 0)
        {
            InitializeComponent();
            // This is set after InitializeComponent, and the Load handler reads it later to choose
            // between create and edit mode.
            Staro_FK = Star;
        }

        /// <summary>
        /// Input must run first, because every query below is built from the fields it fills. In
        /// create mode one row is inserted. In edit mode the main row is updated, the services and
        /// models lists are each inserted or updated, and a works row is added. The form closes
        /// only if no statement throws.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            try
            {
                // This builds the SQL literals for the header fields, and, when their group boxes
                // are enabled, the services and model fragments.
                Input();
                // A zero key means the form was opened to create a visit. In that mode groupBox4
                // and groupBox7 are disabled, so only the header fields go into the new row.
                if (Staro_FK == 0)
                {
                    // The new row's key comes from DataManip.pkGen for this table. The third value
                    // in the insert is derived from that key by PkToReg, not by regGen as in the
                    // list tables below.
                    Novo_FK = DataManip.pkGen("tehnichesko_poseshtenie");
                    // The header values are spliced in unquoted because Input has already quoted
                    // them or set them to null. The date and time pickers are not written here;
                    // only the edit branch sets DATA and CHAS.
                    String query4 = "insert into tehnichesko_poseshtenie values ('" + Novo_FK + "', '0', '" + DataManip.ConvertPK.PkToReg(Novo_FK) + "', " + OTGOVORNIK + ", " + POMOSHTNIK + ", " + AVTOMOBIL + ", " + IME_KLIENT + ", " + ADRES_KLIENT + ", " + TELEFON_KLIENT + ", null, null);";
                    DataManip.EditRecord(query4);
                    MessageBox.Show("Записът е успешен!", "Екстрийм ERP");
                }
                else
                {
                    // DATA is written as day.month.year text and CHAS as 24-hour time with
                    // seconds, both taken from the Date and Time pickers. For example, 5 March
                    // 2024 at 14:30 gives '05.03.2024' and '14:30:00'.
                    String query4 = "update tehnichesko_poseshtenie set OTGOVORNIK = " + OTGOVORNIK + ", POMOSHTNIK = " + POMOSHTNIK + ", AVTOMOBIL = " + AVTOMOBIL + ", IME_KLIENT = " + IME_KLIENT + ", ADRES_KLIENT = " + ADRES_KLIENT + ", TELEFON_KLIENT = " + TELEFON_KLIENT + ", DATA = '" + Date.Value.ToString("dd.MM.yyyy") + "', CHAS = '" + Time.Value.ToString("HH:mm:ss") + "' where pk = '" + Staro_FK + "'";
                    DataManip.EditRecord(query4);
                    // If this visit has no non-deleted services row yet, one is inserted.
                    // Otherwise the existing one is updated, so repeated saves keep one live
                    // services row per visit.
                    if (DataManip.SelectInt("select count (*) from TEH_POS_USLUGI_LIST tpul where  tpul.teh_pos_fk = '" + Staro_FK + "' and tpul.is_del = 0") == 0)
                    {
                        // Dopyl_uslugi supplies 18 values, and two nulls follow them. The Load
                        // handler reads columns up to dopyl_uslugi_20 from this table.
                        String query5 = "insert into TEH_POS_USLUGI_LIST values ('" + DataManip.pkGen("TEH_POS_USLUGI_LIST") + "', '0', '" + DataManip.regGen("TEH_POS_USLUGI_LIST") + "', '" + Staro_FK + "', " + Dopyl_uslugi + ", null, null);";
                        DataManip.EditRecord(query5);
                    }
                    else
                    {
                        // Dopyl_uslugi_update is the full SET list, for example "DOPYL_USLUGI_1 =
                        // 'X', DOPYL_USLUGI_2 = null, …". Every one of the 18 columns is
                        // overwritten, including blanks, which become null.
                        String query5 = "update TEH_POS_USLUGI_LIST set " + Dopyl_uslugi_update + " where teh_pos_fk = '" + Staro_FK + "' and is_del = 0";
                        DataManip.EditRecord(query5);
                    }
                    
                    // The same insert-or-update choice is made for the models row, counted by
                    // visit key among non-deleted rows.
                    if (DataManip.SelectInt("select count (*) from TEH_POS_MODEL_LIST tpul where  tpul.teh_pos_fk = '" + Staro_FK + "' and tpul.is_del = 0") == 0)
                    {
                        // The order here is the insert's positional order: three indoor model
                        // keys, three outdoor model keys, then the three indoor and three outdoor
                        // serial rules. SqlValue turns each "null" marker into SQL null and quotes
                        // the rest.
                        String cols = "";
                        cols += SqlValue(VYT_TQLO_M1_FK) + ", ";
                        cols += SqlValue(VYT_TQLO_M2_FK) + ", ";
                        cols += SqlValue(VYT_TQLO_M3_FK) + ", ";

                        cols += SqlValue(VYN_TQLO_M1_FK) + ", ";
                        cols += SqlValue(VYN_TQLO_M2_FK) + ", ";
                        cols += SqlValue(VYN_TQLO_M3_FK) + ", ";

                        // These serial rule values were looked up by Input from serial_nums for
                        // the matching model keys above.
                        cols += SqlValue(VYT_TQLO_S1_FK) + ", ";
                        cols += SqlValue(VYT_TQLO_S2_FK) + ", ";
                        cols += SqlValue(VYT_TQLO_S3_FK) + ", ";

                        cols += SqlValue(VYN_TQLO_S1_FK) + ", ";
                        cols += SqlValue(VYN_TQLO_S2_FK) + ", ";
                        cols += SqlValue(VYN_TQLO_S3_FK);

                        // The new models row is tied to the visit through Staro_FK. Its key and
                        // third value come from pkGen and regGen for TEH_POS_MODEL_LIST.
                        String query6 = "insert into TEH_POS_MODEL_LIST values ('" + DataManip.pkGen("TEH_POS_MODEL_LIST") + "', '0', '" + DataManip.regGen("TEH_POS_MODEL_LIST") + "', '" + Staro_FK + "', " + cols + ");";
                        DataManip.EditRecord(query6);
                    }
                    else
                    {
                        // This writes all twelve model and serial columns, so a model combo left
                        // empty clears its stored key and its serial rule.
                        String query6 = "update TEH_POS_MODEL_LIST set VYT_TQLO_M1_FK = " + SqlValue(VYT_TQLO_M1_FK) + ", VYT_TQLO_M2_FK = " + SqlValue(VYT_TQLO_M2_FK) + ", VYT_TQLO_M3_FK = " + SqlValue(VYT_TQLO_M3_FK) + ", VYN_TQLO_M1_FK = " + SqlValue(VYN_TQLO_M1_FK) + ", VYN_TQLO_M2_FK = " + SqlValue(VYN_TQLO_M2_FK) + ", VYN_TQLO_M3_FK = " + SqlValue(VYN_TQLO_M3_FK) + ", VYT_TQLO_S1_FK = " + SqlValue(VYT_TQLO_S1_FK) + ", VYT_TQLO_S2_FK = " + SqlValue(VYT_TQLO_S2_FK) + ", VYT_TQLO_S3_FK = " + SqlValue(VYT_TQLO_S3_FK) + ", VYN_TQLO_S1_FK = " + SqlValue(VYN_TQLO_S1_FK) + ", VYN_TQLO_S2_FK = " + SqlValue(VYN_TQLO_S2_FK) + ", VYN_TQLO_S3_FK = " + SqlValue(VYN_TQLO_S3_FK) + " where teh_pos_fk = '" + Staro_FK + "' and is_del = 0";
                        DataManip.EditRecord(query6);
                    }

                    // A works row is inserted on every edit save, with no count check. The raw
                    // combo texts are escaped by SqlText and always quoted, so an empty combo is
                    // stored as an empty string, not null. The Load handler lists these columns as
                    // suggestions.
                    String query8 = "insert into TEH_POS_RABOTI_LIST values ('"+
                        DataManip.pkGen("TEH_POS_RABOTI_LIST")+"', '0', '"+
                        DataManip.regGen("TEH_POS_RABOTI_LIST")+"', '"+
                        Staro_FK+"', '"+
                        SqlText(ComboRZI_1.Text)+"', '"+
                        SqlText(ComboRZI_2.Text)+"', '"+
                        SqlText(ComboRZI_3.Text)+"', '"+
                        SqlText(ComboIR_1.Text)+"', '"+
                        SqlText(ComboIR_2.Text)+"', '"+
                        SqlText(ComboIR_3.Text)+"');";
                    DataManip.EditRecord(query8);
                    MessageBox.Show("Промените са записани успешено!", "Екстрийм ERP");
                }
                // This is reached only when every statement above succeeded.
                this.Close();
            }
            catch (Exception ex)
            {
                // Any failure, from Input, from key conversion or from a query, is shown as a
                // message and leaves the form open. Statements sent before the failure are not
                // undone here.
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// This resets every selection and then runs the Load handler again. The lists are refilled
        /// from the database, and in edit mode the stored record is shown again.
        /// </summary>
        void FormClear()
        {
            comboOtgovornik.SelectedIndex = -1;
            comboPomoshtnik.SelectedIndex = -1;
            comboAvtomobil.SelectedIndex = -1;
            comboTelefon_Klient.SelectedIndex = -1;
            comboAdres_Klient.SelectedIndex = -1;
            comboIme_Klient.SelectedIndex = -1;

            comboBoxDU_1.SelectedIndex = -1;
            comboBoxDU_2.SelectedIndex = -1;
            comboBoxDU_3.SelectedIndex = -1;
            comboBoxDU_4.SelectedIndex = -1;
            comboBoxDU_5.SelectedIndex = -1;
            comboBoxDU_6.SelectedIndex = -1;
            comboBoxDU_7.SelectedIndex = -1;
            comboBoxDU_8.SelectedIndex = -1;
            comboBoxDU_9.SelectedIndex = -1;
            comboBoxDU_10.SelectedIndex = -1;
            comboBoxDU_11.SelectedIndex = -1;
            comboBoxDU_12.SelectedIndex = -1;
            comboBoxDU_13.SelectedIndex = -1;
            comboBoxDU_14.SelectedIndex = -1;
            comboBoxDU_15.SelectedIndex = -1;
            comboBoxDU_16.SelectedIndex = -1;
            comboBoxDU_17.SelectedIndex = -1;
            comboBoxDU_18.SelectedIndex = -1;

            // Setting SelectedIndex on these six combos raises combo_SelectedIndexChanged, just as
            // a user choice does.
            comboVYТ_TQLO_M1_FK.SelectedIndex = -1;
            comboVYT_TQLO_M2_FK.SelectedIndex = -1;
            comboVYT_TQLO_M3_FK.SelectedIndex = -1;
            comboVYN_TQLO_M1_FK.SelectedIndex = -1;
            comboVYN_TQLO_M2_FK.SelectedIndex = -1;
            comboVYN_TQLO_M3_FK.SelectedIndex = -1;

            // Passing nulls works because the Load handler does not use its arguments.
            IzdaiPoseshtenieForm_Load(null, null);
        }

        /// <summary>
        /// This runs in three stages: it applies length limits from the config file, refills every
        /// suggestion list from the database, and, when Staro_FK is nonzero, selects the stored
        /// values and enables the models and services groups. Last, it shows a stored services row
        /// in the 18 service combos.
        /// </summary>
        private void IzdaiPoseshtenieForm_Load(object sender, EventArgs e)
        {
            // The config file sits in a conf folder under the application base directory.
            // File.OpenText throws if the file is absent, which aborts the rest of this handler.
            StreamReader XML = File.OpenText(AppDomain.CurrentDomain.BaseDirectory + "conf\\TehnicheskoPomoshtenie.fennerel");
            string konfiguracija = XML.ReadLine();
            // The file is read as pairs: a header line such as "-AVTOMOBIL" followed by a number
            // line. For example, "-AVTOMOBIL", "30", "-IME_KLIENT", "20" sets
            // comboAvtomobil.MaxLength to 30 and comboIme_Klient.MaxLength to 20. Lines that match
            // no case are skipped one at a time.
            while (konfiguracija != null)
            {
                switch (konfiguracija)
                {
                    case "-OTGOVORNIK":
                        // This reads the number line. Convert.ToInt32 throws on text that is not a
                        // number and returns 0 if the file ends right after a header. The next
                        // ReadLine then fetches the line that the switch tests on the following
                        // pass.
                        konfiguracija = XML.ReadLine();
                        comboOtgovornik.MaxLength = Convert.ToInt32(konfiguracija);
                        konfiguracija = XML.ReadLine();
                        break;
                    case "-POMOSHTNIK":
                        konfiguracija = XML.ReadLine();
                        comboPomoshtnik.MaxLength = Convert.ToInt32(konfiguracija);
                        konfiguracija = XML.ReadLine();
                        break;
                    case "-AVTOMOBIL":
                        konfiguracija = XML.ReadLine();
                        comboAvtomobil.MaxLength = Convert.ToInt32(konfiguracija);
                        konfiguracija = XML.ReadLine();
                        break;
                    case "-IME_KLIENT":
                        konfiguracija = XML.ReadLine();
                        comboIme_Klient.MaxLength = Convert.ToInt32(konfiguracija);
                        konfiguracija = XML.ReadLine();
                        break;
                    case "-ADRES_KLIENT":
                        konfiguracija = XML.ReadLine();
                        comboAdres_Klient.MaxLength = Convert.ToInt32(konfiguracija);
                        konfiguracija = XML.ReadLine();
                        break;
                    case "-TELEFON_KLIENT":
                        konfiguracija = XML.ReadLine();
                        comboTelefon_Klient.MaxLength = Convert.ToInt32(konfiguracija);
                        konfiguracija = XML.ReadLine();
                        break;                        
                    // An unknown line is consumed so the loop moves on. Without this read the loop
                    // would test the same line forever.
                    default:
                        konfiguracija = XML.ReadLine();
                        break;
                }
            }
            XML.Close();
            
            // The lists are cleared before refilling, so calling this handler again from FormClear
            // does not duplicate entries.
            comboOtgovornik.Items.Clear();
            comboPomoshtnik.Items.Clear();
            comboAvtomobil.Items.Clear();
            comboTelefon_Klient.Items.Clear();
            comboAdres_Klient.Items.Clear();
            comboIme_Klient.Items.Clear();
            comboBoxDU_1.Items.Clear();
            comboBoxDU_2.Items.Clear();
            comboBoxDU_3.Items.Clear();
            comboBoxDU_4.Items.Clear();
            comboBoxDU_5.Items.Clear();
            comboBoxDU_6.Items.Clear();
            comboBoxDU_7.Items.Clear();
            comboBoxDU_8.Items.Clear();
            comboBoxDU_9.Items.Clear();
            comboBoxDU_10.Items.Clear();
            comboBoxDU_11.Items.Clear();
            comboBoxDU_12.Items.Clear();
            comboBoxDU_13.Items.Clear();
            comboBoxDU_14.Items.Clear();
            comboBoxDU_15.Items.Clear();
            comboBoxDU_16.Items.Clear();
            comboBoxDU_17.Items.Clear();
            comboBoxDU_18.Items.Clear();
            comboVYТ_TQLO_M1_FK.Items.Clear();
            comboVYT_TQLO_M2_FK.Items.Clear();
            comboVYT_TQLO_M3_FK.Items.Clear();
            comboVYN_TQLO_M1_FK.Items.Clear();
            comboVYN_TQLO_M2_FK.Items.Clear();
            comboVYN_TQLO_M3_FK.Items.Clear();
            ComboRZI_1.Items.Clear();
            ComboRZI_2.Items.Clear();
            ComboRZI_3.Items.Clear();
            ComboIR_1.Items.Clear();
            ComboIR_1.Items.Clear();
            ComboIR_1.Items.Clear();

            String avto;
            // Each header combo suggests the distinct non-null values already stored in that
            // column of non-deleted visits. This is also what lets edit mode select the record's
            // own value below.
            string[] avtomobil = DataManip.arrString("select distinct tp.otgovornik from tehnichesko_poseshtenie TP where tp.is_del = '0' and tp.otgovornik is not null");
            foreach (var avto_a in avtomobil)
            {
                avto = avto_a.ToString();
                comboOtgovornik.Items.Add(avto);
            }
            avtomobil = DataManip.arrString("select distinct tp.pomoshtnik from tehnichesko_poseshtenie TP where tp.is_del = '0' and tp.pomoshtnik is not null");
            foreach (var avto_a in avtomobil)
            {
                avto = avto_a.ToString();
                comboPomoshtnik.Items.Add(avto);
            }
            avtomobil = DataManip.arrString("select distinct tp.avtomobil from tehnichesko_poseshtenie TP where tp.is_del = '0' and tp.avtomobil is not null");
            foreach (var avto_a in avtomobil)
            {
                avto = avto_a.ToString();
                comboAvtomobil.Items.Add(avto);
            }
            avtomobil = DataManip.arrString("select distinct tp.ime_klient from tehnichesko_poseshtenie TP where tp.is_del = '0' and tp.ime_klient is not null");
            foreach (var avto_a in avtomobil)
            {
                avto = avto_a.ToString();
                comboIme_Klient.Items.Add(avto);
            }
            avtomobil = DataManip.arrString("select distinct tp.adres_klient from tehnichesko_poseshtenie TP where tp.is_del = '0' and tp.adres_klient is not null");
            foreach (var avto_a in avtomobil)
            {
                avto = avto_a.ToString();
                comboAdres_Klient.Items.Add(avto);
            }
            avtomobil = DataManip.arrString("select distinct tp.telefon_klient from tehnichesko_poseshtenie TP where tp.is_del = '0' and tp.telefon_klient is not null");
            foreach (var avto_a in avtomobil)
            {
                avto = avto_a.ToString();
                comboTelefon_Klient.Items.Add(avto);
            }

            // Each item reads "reg_number. name", with reg_number and name taken from the stoki
            // table. Input recovers the key from this text with StringToPK, and the edit branch
            // rebuilds the same text so SelectedItem can match it. All six model combos start with
            // the same list.
            string[] stoka = DataManip.arrString("select distinct s.reg_number||'. '||s.ime stoka from stoki s where s.is_del = 0 order by s.pk");
            foreach (string ras in stoka)
            {
                comboVYТ_TQLO_M1_FK.Items.Add(ras);
                comboVYT_TQLO_M2_FK.Items.Add(ras);
                comboVYT_TQLO_M3_FK.Items.Add(ras);
                comboVYN_TQLO_M1_FK.Items.Add(ras);
                comboVYN_TQLO_M2_FK.Items.Add(ras);
                comboVYN_TQLO_M3_FK.Items.Add(ras);
            }

            // These six suggestion lists take every non-deleted works row, one value per row, from
            // the matching column of teh_pos_raboti_list.
            string[] stoka1 = DataManip.arrString("select tpr.raboti_za_izv_1 from teh_pos_raboti_list TPR where tpr.is_del=0");
            foreach (string ras in stoka1)
            {
                ComboRZI_1.Items.Add(ras);
            }
            string[] stoka2 = DataManip.arrString("select tpr.raboti_za_izv_2 from teh_pos_raboti_list TPR where tpr.is_del=0");
            foreach (string ras in stoka2)
            {
                ComboRZI_2.Items.Add(ras);
            }
            string[] stoka3 = DataManip.arrString("select tpr.raboti_za_izv_3 from teh_pos_raboti_list TPR where tpr.is_del=0");
            foreach (string ras in stoka3)
            {
                ComboRZI_3.Items.Add(ras);
            }

            string[] stoka4 = DataManip.arrString("select tpr.izv_raboti_1 from teh_pos_raboti_list TPR where tpr.is_del=0");
            foreach (string ras in stoka4)
            {
                ComboIR_1.Items.Add(ras);
            }
            string[] stoka5 = DataManip.arrString("select tpr.izv_raboti_2 from teh_pos_raboti_list TPR where tpr.is_del=0");
            foreach (string ras in stoka5)
            {
                ComboIR_2.Items.Add(ras);
            }
            string[] stoka6 = DataManip.arrString("select tpr.izv_raboti_3 from teh_pos_raboti_list TPR where tpr.is_del=0");
            foreach (string ras in stoka6)
            {
                ComboIR_3.Items.Add(ras);
            }

            // A nonzero key switches to edit mode: the title shows the key, and the stored values
            // are selected.
            if (Staro_FK != 0)
            {
                Text = "Издай техническо посещение: " + Staro_FK;
                DataSet ds_edit = new DataSet();
                // This expects exactly one visit with this key. Rows[0] throws if the key matches
                // no row.
                ds_edit = DataManip.SelectDataSet("select tp.otgovornik, tp.pomoshtnik, tp.avtomobil, tp.ime_klient, tp.adres_klient, tp.telefon_klient from tehnichesko_poseshtenie tp where tp.pk = '" + Staro_FK + "'");
                // SelectedItem can match here because each value was loaded into the list from the
                // same column above, as long as the visit is not deleted and the value is not
                // null.
                comboOtgovornik.SelectedItem = ds_edit.Tables[0].Rows[0][0].ToString();
                comboPomoshtnik.SelectedItem = ds_edit.Tables[0].Rows[0][1].ToString();
                comboAvtomobil.SelectedItem = ds_edit.Tables[0].Rows[0][2].ToString();
                comboIme_Klient.SelectedItem = ds_edit.Tables[0].Rows[0][3].ToString();
                comboAdres_Klient.SelectedItem = ds_edit.Tables[0].Rows[0][4].ToString();
                comboTelefon_Klient.SelectedItem = ds_edit.Tables[0].Rows[0][5].ToString();

                // The count covers every models row for this visit, whatever its is_del value, and
                // only the first returned row is shown.
                if (DataManip.SelectInt("select count (*) from (select tpml.vyt_tqlo_m1_fk, tpml.vyt_tqlo_m2_fk, tpml.vyt_tqlo_m3_fk, tpml.vyn_tqlo_m1_fk, tpml.vyn_tqlo_m2_fk, tpml.vyn_tqlo_m3_fk from teh_pos_model_list tpml where tpml.teh_pos_fk = '" + Staro_FK + "')") != 0)
                {
                    ds_edit = DataManip.SelectDataSet("select tpml.vyt_tqlo_m1_fk, tpml.vyt_tqlo_m2_fk, tpml.vyt_tqlo_m3_fk, tpml.vyn_tqlo_m1_fk, tpml.vyn_tqlo_m2_fk, tpml.vyn_tqlo_m3_fk from teh_pos_model_list tpml where tpml.teh_pos_fk = '" + Staro_FK + "'");
                    // Each stored key is turned back into the same "reg_number. name" text used
                    // for the items, so SelectedItem can match it. An empty slot finds no goods and
                    // leaves its combo unselected.
                    comboVYТ_TQLO_M1_FK.SelectedItem = DataManip.SelectString("select s.reg_number||'. '||s.ime from stoki s where s.pk = nullif('" + ds_edit.Tables[0].Rows[0][0].ToString() + "', '')");
                    comboVYT_TQLO_M2_FK.SelectedItem = DataManip.SelectString("select s.reg_number||'. '||s.ime from stoki s where s.pk = nullif('" + ds_edit.Tables[0].Rows[0][1].ToString() + "', '')");
                    comboVYT_TQLO_M3_FK.SelectedItem = DataManip.SelectString("select s.reg_number||'. '||s.ime from stoki s where s.pk = nullif('" + ds_edit.Tables[0].Rows[0][2].ToString() + "', '')");
                    comboVYN_TQLO_M1_FK.SelectedItem = DataManip.SelectString("select s.reg_number||'. '||s.ime from stoki s where s.pk = nullif('" + ds_edit.Tables[0].Rows[0][3].ToString() + "', '')");
                    comboVYN_TQLO_M2_FK.SelectedItem = DataManip.SelectString("select s.reg_number||'. '||s.ime from stoki s where s.pk = nullif('" + ds_edit.Tables[0].Rows[0][4].ToString() + "', '')");
                    comboVYN_TQLO_M3_FK.SelectedItem = DataManip.SelectString("select s.reg_number||'. '||s.ime from stoki s where s.pk = nullif('" + ds_edit.Tables[0].Rows[0][5].ToString() + "', '')");
                }
                // The models and services groups, and the two pickers in groupBox7, are enabled
                // only in edit mode. Input checks these Enabled flags to decide whether to build
                // the models and services values at all.
                groupBox4.Enabled = true;
                groupBox7.Enabled = true;
                dateTimePicker1.Enabled = true;
                dateTimePicker2.Enabled = true;
            }
            else
            {
                // In create mode these groups stay disabled, so the models and services cannot be
                // edited and are not saved.
                groupBox4.Enabled = false;
                groupBox7.Enabled = false;
                dateTimePicker1.Enabled = false;
                dateTimePicker2.Enabled = false;
            }

            String query4;
            query4 = "";
            // Twenty service columns are selected, but only the first 18 are shown, because there
            // are 18 DU combos.
            query4 = "select tpul.dopyl_uslugi_1, tpul.dopyl_uslugi_2, tpul.dopyl_uslugi_3, tpul.dopyl_uslugi_4, tpul.dopyl_uslugi_5, tpul.dopyl_uslugi_6, tpul.dopyl_uslugi_7, tpul.dopyl_uslugi_8, tpul.dopyl_uslugi_9, tpul.dopyl_uslugi_10, tpul.dopyl_uslugi_11, tpul.dopyl_uslugi_12, tpul.dopyl_uslugi_13, tpul.dopyl_uslugi_14, tpul.dopyl_uslugi_15, tpul.dopyl_uslugi_16, tpul.dopyl_uslugi_17, tpul.dopyl_uslugi_18, tpul.dopyl_uslugi_19, tpul.dopyl_uslugi_20 from teh_pos_uslugi_list tpul where tpul.is_del = 0";
            if(Staro_FK!=0) {     
                    // The visit filter is added only in edit mode. With Staro_FK 0 the query is
                    // not filtered, so the first non-deleted services row of the whole table is
                    // shown in the disabled combos.
                    query4 += " and tpul.teh_pos_fk = " + Staro_FK;
            }
            // The query is wrapped in a count first, so Rows[0] below is read only when at least
            // one row exists.
            if (DataManip.SelectInt("select count(*) from (" + query4 + ")") > 0)
            {
                DataSet ds_edit = DataManip.SelectDataSet(query4);
                // This handler clears the DU lists and adds no items to them, so each stored value
                // is shown through Text rather than SelectedItem. An empty or null column leaves
                // the combo blank.
                comboBoxDU_1.Text = ds_edit.Tables[0].Rows[0][0].ToString();
                comboBoxDU_2.Text = ds_edit.Tables[0].Rows[0][1].ToString();
                comboBoxDU_3.Text = ds_edit.Tables[0].Rows[0][2].ToString();
                comboBoxDU_4.Text = ds_edit.Tables[0].Rows[0][3].ToString();
                comboBoxDU_5.Text = ds_edit.Tables[0].Rows[0][4].ToString();
                comboBoxDU_6.Text = ds_edit.Tables[0].Rows[0][5].ToString();
                comboBoxDU_7.Text = ds_edit.Tables[0].Rows[0][6].ToString();
                comboBoxDU_8.Text = ds_edit.Tables[0].Rows[0][7].ToString();
                comboBoxDU_9.Text = ds_edit.Tables[0].Rows[0][8].ToString();
                comboBoxDU_10.Text = ds_edit.Tables[0].Rows[0][9].ToString();
                comboBoxDU_11.Text = ds_edit.Tables[0].Rows[0][10].ToString();
                comboBoxDU_12.Text = ds_edit.Tables[0].Rows[0][11].ToString();
                comboBoxDU_13.Text = ds_edit.Tables[0].Rows[0][12].ToString();
                comboBoxDU_14.Text = ds_edit.Tables[0].Rows[0][13].ToString();
                comboBoxDU_15.Text = ds_edit.Tables[0].Rows[0][14].ToString();
                comboBoxDU_16.Text = ds_edit.Tables[0].Rows[0][15].ToString();
                comboBoxDU_17.Text = ds_edit.Tables[0].Rows[0][16].ToString();
                comboBoxDU_18.Text = ds_edit.Tables[0].Rows[0][17].ToString();
            }
        }

        /// <summary>
        /// Doubles each single quote so the text can sit inside a quoted SQL literal. For example,
        /// A'B becomes A''B.
        /// </summary>
        static string SqlText(string text)
        {
            return text.Replace("'", "''");
        }

        /// <summary>
        /// Builds a SQL literal from a model or serial field. Both null and the marker "null" give
        /// bare null, and anything else is escaped and quoted, so "12" becomes '12'. The fields'
        /// starting value "" would give '' rather than null, so Input must have set them first,
        /// which it does whenever groupBox4 is enabled.
        /// </summary>
        private static string SqlValue(string value)
        {
            // The marker is compared as an exact string, so only the lowercase word "null" counts
            // as empty.
            if (value == null || value == "null") return "null";
            return "'" + SqlText(value) + "'";
        }

        /// <summary>
        /// Turns the combo texts into SQL fragments in the form's fields. The header fields are
        /// always built, the services only when groupBox7 is enabled, and the models with their
        /// serial rules only when groupBox4 is enabled. buttonSave_Click reads these fields right
        /// after this call.
        /// </summary>
        void Input()
        {
            #region 1
            // Both fragments are cleared first, because the code below only appends to them.
            // Without this, a second save would double the lists.
            Dopyl_uslugi = "";
            Dopyl_uslugi_update = "";
            // Each header text is escaped and quoted, and a text that quotes to '' becomes bare
            // null. For example, an empty comboPomoshtnik gives null, and A'B gives 'A''B'.
            OTGOVORNIK = "'" + SqlText(comboOtgovornik.Text) + "'"; if (OTGOVORNIK == "''") OTGOVORNIK = "null";
            POMOSHTNIK = "'" + SqlText(comboPomoshtnik.Text) + "'"; if (POMOSHTNIK == "''") POMOSHTNIK = "null";
            AVTOMOBIL = "'" + SqlText(comboAvtomobil.Text) + "'"; if (AVTOMOBIL == "''") AVTOMOBIL = "null";
            IME_KLIENT = "'" + SqlText(comboIme_Klient.Text) + "'"; if (IME_KLIENT == "''") IME_KLIENT = "null";
            OTGOVORNIK = "'" + SqlText(comboOtgovornik.Text) + "'"; if (OTGOVORNIK == "''") OTGOVORNIK = "null";
            ADRES_KLIENT = "'" + SqlText(comboAdres_Klient.Text) + "'"; if (ADRES_KLIENT == "''") ADRES_KLIENT = "null";
            TELEFON_KLIENT = "'" + SqlText(comboTelefon_Klient.Text) + "'"; if (TELEFON_KLIENT == "''") TELEFON_KLIENT = "null";
            #endregion

            // The services fragments are built only when the group is enabled. In create mode they
            // stay empty, which is fine because that branch does not use them.
            if (groupBox7.Enabled)
            {
                #region Dopylnitelni usluti
                // The first service gets no leading comma, and each later one adds ", " before its
                // value. With DU_1 = X and DU_2 empty, the fragments start as "'X', null" and
                // "DOPYL_USLUGI_1 = 'X', DOPYL_USLUGI_2 = null".
                if (comboBoxDU_1.Text != "")
                {
                    Dopyl_uslugi += "'" + SqlText(comboBoxDU_1.Text) + "'";
                    Dopyl_uslugi_update += "DOPYL_USLUGI_1 = '" + SqlText(comboBoxDU_1.Text) + "'";
                }
                else {
                    Dopyl_uslugi += "null";
                    Dopyl_uslugi_update += "DOPYL_USLUGI_1 = null";
                }


                // This is the same pattern as the first service, with a leading comma. Services 3
                // to 18 below repeat it, so both fragments end up with exactly 18 entries in
                // column order.
                if (comboBoxDU_2.Text != "")
                {
                    Dopyl_uslugi += ", '" + SqlText(comboBoxDU_2.Text) + "'";
                    Dopyl_uslugi_update += ", DOPYL_USLUGI_2 = '" + SqlText(comboBoxDU_2.Text) + "'";
                }
                else {
                    Dopyl_uslugi += ", null";
                    Dopyl_uslugi_update += ", DOPYL_USLUGI_2 = null";
                }

                if (comboBoxDU_3.Text != "")
                {
                    Dopyl_uslugi += ", '" + SqlText(comboBoxDU_3.Text) + "'";
                    Dopyl_uslugi_update += ", DOPYL_USLUGI_3 = '" + SqlText(comboBoxDU_3.Text) + "'";
                }
                else {
                    Dopyl_uslugi += ", null";
                    Dopyl_uslugi_update += ", DOPYL_USLUGI_3 = null";
                }

                if (comboBoxDU_4.Text != "")
                {
                    Dopyl_uslugi += ", '" + SqlText(comboBoxDU_4.Text) + "'";
                    Dopyl_uslugi_update += ", DOPYL_USLUGI_4 = '" + SqlText(comboBoxDU_4.Text) + "'";
                }
                else {
                    Dopyl_uslugi += ", null";
                    Dopyl_uslugi_update += ", DOPYL_USLUGI_4 = null";
                }

                if (comboBoxDU_5.Text != "")
                {
                    Dopyl_uslugi += ", '" + SqlText(comboBoxDU_5.Text) + "'";
                    Dopyl_uslugi_update += ", DOPYL_USLUGI_5 = '" + SqlText(comboBoxDU_5.Text) + "'";
                }
                else {
                    Dopyl_uslugi += ", null";
                    Dopyl_uslugi_update += ", DOPYL_USLUGI_5 = null";
                }

                if (comboBoxDU_6.Text != "")
                {
                    Dopyl_uslugi += ", '" + SqlText(comboBoxDU_6.Text) + "'";
                    Dopyl_uslugi_update += ", DOPYL_USLUGI_6 = '" + SqlText(comboBoxDU_6.Text) + "'";
                }
                else {
                    Dopyl_uslugi += ", null";
                    Dopyl_uslugi_update += ", DOPYL_USLUGI_6 = null";
                }

                if (comboBoxDU_7.Text != "")
                {
                    Dopyl_uslugi += ", '" + SqlText(comboBoxDU_7.Text) + "'";
                    Dopyl_uslugi_update += ", DOPYL_USLUGI_7 = '" + SqlText(comboBoxDU_7.Text) + "'";
                }
                else {
                    Dopyl_uslugi += ", null";
                    Dopyl_uslugi_update += ", DOPYL_USLUGI_7 = null";
                }

                if (comboBoxDU_8.Text != "")
                {
                    Dopyl_uslugi += ", '" + SqlText(comboBoxDU_8.Text) + "'";
                    Dopyl_uslugi_update += ", DOPYL_USLUGI_8 = '" + SqlText(comboBoxDU_8.Text) + "'";
                }
                else {
                    Dopyl_uslugi += ", null";
                    Dopyl_uslugi_update += ", DOPYL_USLUGI_8 = null";
                }

                if (comboBoxDU_9.Text != "")
                {
                    Dopyl_uslugi += ", '" + SqlText(comboBoxDU_9.Text) + "'";
                    Dopyl_uslugi_update += ", DOPYL_USLUGI_9 = '" + SqlText(comboBoxDU_9.Text) + "'";
                }
                else {
                    Dopyl_uslugi += ", null";
                    Dopyl_uslugi_update += ", DOPYL_USLUGI_9 = null";
                }

                if (comboBoxDU_10.Text != "")
                {
                    Dopyl_uslugi += ", '" + SqlText(comboBoxDU_10.Text) + "'";
                    Dopyl_uslugi_update += ", DOPYL_USLUGI_10 = '" + SqlText(comboBoxDU_10.Text) + "'";
                }
                else {
                    Dopyl_uslugi += ", null";
                    Dopyl_uslugi_update += ", DOPYL_USLUGI_10 = null";
                }

                if (comboBoxDU_11.Text != "")
                {
                    Dopyl_uslugi += ", '" + SqlText(comboBoxDU_11.Text) + "'";
                    Dopyl_uslugi_update += ", DOPYL_USLUGI_11 = '" + SqlText(comboBoxDU_11.Text) + "'";
                }
                else {
                    Dopyl_uslugi += ", null";
                    Dopyl_uslugi_update += ", DOPYL_USLUGI_11 = null";
                }

                if (comboBoxDU_12.Text != "")
                {
                    Dopyl_uslugi += ", '" + SqlText(comboBoxDU_12.Text) + "'";
                    Dopyl_uslugi_update += ", DOPYL_USLUGI_12 = '" + SqlText(comboBoxDU_12.Text) + "'";
                }
                else {
                    Dopyl_uslugi += ", null";
                    Dopyl_uslugi_update += ", DOPYL_USLUGI_12 = null";
                }

                if (comboBoxDU_13.Text != "")
                {
                    Dopyl_uslugi += ", '" + SqlText(comboBoxDU_13.Text) + "'";
                    Dopyl_uslugi_update += ", DOPYL_USLUGI_13 = '" + SqlText(comboBoxDU_13.Text) + "'";
                }
                else {
                    Dopyl_uslugi += ", null";
                    Dopyl_uslugi_update += ", DOPYL_USLUGI_13 = null";
                }

                if (comboBoxDU_14.Text != "")
                {
                    Dopyl_uslugi += ", '" + SqlText(comboBoxDU_14.Text) + "'";
                    Dopyl_uslugi_update += ", DOPYL_USLUGI_14 = '" + SqlText(comboBoxDU_14.Text) + "'";
                }
                else {
                    Dopyl_uslugi += ", null";
                    Dopyl_uslugi_update += ", DOPYL_USLUGI_14 = null";
                }

                if (comboBoxDU_15.Text != "")
                {
                    Dopyl_uslugi += ", '" + SqlText(comboBoxDU_15.Text) + "'";
                    Dopyl_uslugi_update += ", DOPYL_USLUGI_15 = '" + SqlText(comboBoxDU_15.Text) + "'";
                }
                else {
                    Dopyl_uslugi += ", null";
                    Dopyl_uslugi_update += ", DOPYL_USLUGI_15 = null";
                }

                if (comboBoxDU_16.Text != "")
                {
                    Dopyl_uslugi += ", '" + SqlText(comboBoxDU_16.Text) + "'";
                    Dopyl_uslugi_update += ", DOPYL_USLUGI_16 = '" + SqlText(comboBoxDU_16.Text) + "'";
                }
                else {
                    Dopyl_uslugi += ", null";
                    Dopyl_uslugi_update += ", DOPYL_USLUGI_16 = null";
                }

                if (comboBoxDU_17.Text != "")
                {
                    Dopyl_uslugi += ", '" + SqlText(comboBoxDU_17.Text) + "'";
                    Dopyl_uslugi_update += ", DOPYL_USLUGI_17 = '" + SqlText(comboBoxDU_17.Text) + "'";
                }
                else {
                    Dopyl_uslugi += ", null";
                    Dopyl_uslugi_update += ", DOPYL_USLUGI_17 = null";
                }

                if (comboBoxDU_18.Text != "")
                {
                    Dopyl_uslugi += ", '" + SqlText(comboBoxDU_18.Text) + "'";
                    Dopyl_uslugi_update += ", DOPYL_USLUGI_18 = '" + SqlText(comboBoxDU_18.Text) + "'";
                }
                else {
                    Dopyl_uslugi += ", null";
                    Dopyl_uslugi_update += ", DOPYL_USLUGI_18 = null";
                }
                #endregion
            }

            // The model keys are built only when the models group is enabled. An empty combo
            // stores the "null" marker, and a filled one stores the numeric key as text.
            if (groupBox4.Enabled)
            {
                #region Stoki
                // This keeps the key of the chosen model, so "0R12. Split" becomes "12". Text typed
                // without ". " makes StringToPK throw.
                if (comboVYТ_TQLO_M1_FK.Text != "") { VYT_TQLO_M1_FK = DataManip.ConvertPK.StringToPK(comboVYТ_TQLO_M1_FK.Text).ToString(); } else { VYT_TQLO_M1_FK = "null"; }
                if (comboVYT_TQLO_M2_FK.Text != "") { VYT_TQLO_M2_FK = DataManip.ConvertPK.StringToPK(comboVYT_TQLO_M2_FK.Text).ToString(); } else { VYT_TQLO_M2_FK = "null"; }
                if (comboVYT_TQLO_M3_FK.Text != "") { VYT_TQLO_M3_FK = DataManip.ConvertPK.StringToPK(comboVYT_TQLO_M3_FK.Text).ToString(); } else { VYT_TQLO_M3_FK = "null"; }
                if (comboVYN_TQLO_M1_FK.Text != "") { VYN_TQLO_M1_FK = DataManip.ConvertPK.StringToPK(comboVYN_TQLO_M1_FK.Text).ToString(); } else { VYN_TQLO_M1_FK = "null"; }
                if (comboVYN_TQLO_M2_FK.Text != "") { VYN_TQLO_M2_FK = DataManip.ConvertPK.StringToPK(comboVYN_TQLO_M2_FK.Text).ToString(); } else { VYN_TQLO_M2_FK = "null"; }
                if (comboVYN_TQLO_M3_FK.Text != "") { VYN_TQLO_M3_FK = DataManip.ConvertPK.StringToPK(comboVYN_TQLO_M3_FK.Text).ToString(); } else { VYN_TQLO_M3_FK = "null"; }

                // A serial rule is looked up only for a real key. The "null" marker skips the
                // query, and so does a model with no non-deleted serial_nums row, and either case
                // stores the marker. The same test is applied to each of the six models below.
                if (VYT_TQLO_M1_FK.IndexOf("null") == -1 && DataManip.SelectInt("select count(ser.ser_pravila) from serial_nums ser where ser.stoki_fk = '" + VYT_TQLO_M1_FK + "' and ser.is_del = 0") > 0) { VYT_TQLO_S1_FK = DataManip.SelectString("select ser.ser_pravila from serial_nums ser where ser.stoki_fk = " + VYT_TQLO_M1_FK + " and ser.is_del = 0"); } else { VYT_TQLO_S1_FK = "null"; }
                if (VYT_TQLO_M2_FK.IndexOf("null") == -1 && DataManip.SelectInt("select count(ser.ser_pravila) from serial_nums ser where ser.stoki_fk = '" + VYT_TQLO_M2_FK + "' and ser.is_del = 0") > 0) { VYT_TQLO_S2_FK = DataManip.SelectString("select ser.ser_pravila from serial_nums ser where ser.stoki_fk = " + VYT_TQLO_M2_FK + " and ser.is_del = 0"); } else { VYT_TQLO_S2_FK = "null"; }
                if (VYT_TQLO_M3_FK.IndexOf("null") == -1 && DataManip.SelectInt("select count(ser.ser_pravila) from serial_nums ser where ser.stoki_fk = '" + VYT_TQLO_M3_FK + "' and ser.is_del = 0") > 0) { VYT_TQLO_S3_FK = DataManip.SelectString("select ser.ser_pravila from serial_nums ser where ser.stoki_fk = " + VYT_TQLO_M3_FK + " and ser.is_del = 0"); } else { VYT_TQLO_S3_FK = "null"; }
                if (VYN_TQLO_M1_FK.IndexOf("null") == -1 && DataManip.SelectInt("select count(ser.ser_pravila) from serial_nums ser where ser.stoki_fk = '" + VYN_TQLO_M1_FK + "' and ser.is_del = 0") > 0) { VYN_TQLO_S1_FK = DataManip.SelectString("select ser.ser_pravila from serial_nums ser where ser.stoki_fk = " + VYN_TQLO_M1_FK + " and ser.is_del = 0"); } else { VYN_TQLO_S1_FK = "null"; }
                if (VYN_TQLO_M2_FK.IndexOf("null") == -1 && DataManip.SelectInt("select count(ser.ser_pravila) from serial_nums ser where ser.stoki_fk = '" + VYN_TQLO_M2_FK + "' and ser.is_del = 0") > 0) { VYN_TQLO_S2_FK = DataManip.SelectString("select ser.ser_pravila from serial_nums ser where ser.stoki_fk = " + VYN_TQLO_M2_FK + " and ser.is_del = 0"); } else { VYN_TQLO_S2_FK = "null"; }
                if (VYN_TQLO_M3_FK.IndexOf("null") == -1 && DataManip.SelectInt("select count(ser.ser_pravila) from serial_nums ser where ser.stoki_fk = '" + VYN_TQLO_M3_FK + "' and ser.is_del = 0") > 0) { VYN_TQLO_S3_FK = DataManip.SelectString("select ser.ser_pravila from serial_nums ser where ser.stoki_fk = " + VYN_TQLO_M3_FK + " and ser.is_del = 0"); } else { VYN_TQLO_S3_FK = "null"; }
                #endregion
            }

        }

        /// <summary>
        /// Shared by the six model combos. When one combo selects goods, that item is removed from
        /// the other five, so the same goods cannot be picked in two slots. Removed items are not
        /// put back when the selection changes; they return only when the Load handler refills the
        /// lists.
        /// </summary>
        private void combo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox B = sender as ComboBox;
            // The sender is skipped so its own selection stays in its list. Contains guards the
            // Remove, because another combo may have removed the item already.
            if (B != comboVYТ_TQLO_M1_FK && comboVYТ_TQLO_M1_FK.Items.Contains(B.SelectedItem))
            {
                comboVYТ_TQLO_M1_FK.Items.Remove(B.SelectedItem);
            }
            if (B != comboVYT_TQLO_M2_FK && comboVYT_TQLO_M2_FK.Items.Contains(B.SelectedItem))
            {
                comboVYT_TQLO_M2_FK.Items.Remove(B.SelectedItem);
            }
            if (B != comboVYT_TQLO_M3_FK && comboVYT_TQLO_M3_FK.Items.Contains(B.SelectedItem))
            {
                comboVYT_TQLO_M3_FK.Items.Remove(B.SelectedItem);
            }
            if (B != comboVYN_TQLO_M1_FK && comboVYN_TQLO_M1_FK.Items.Contains(B.SelectedItem))
            {
                comboVYN_TQLO_M1_FK.Items.Remove(B.SelectedItem);
            }
            if (B != comboVYN_TQLO_M2_FK && comboVYN_TQLO_M2_FK.Items.Contains(B.SelectedItem))
            {
                comboVYN_TQLO_M2_FK.Items.Remove(B.SelectedItem);
            }
            if (B != comboVYN_TQLO_M3_FK && comboVYN_TQLO_M3_FK.Items.Contains(B.SelectedItem))
            {
                comboVYN_TQLO_M3_FK.Items.Remove(B.SelectedItem);
            }
        }
        /// <summary>
        /// Shared by the 18 service combos, in the same way as the model handler: a value chosen in
        /// one combo is removed from the other 17. It stays removed until the lists are refilled.
        /// </summary>
        private void comboBoxDU_1_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox B = sender as ComboBox;
            // Each check skips the sender and removes the chosen item only where it is still
            // present.
            if (B != comboBoxDU_1 && comboBoxDU_1.Items.Contains(B.SelectedItem))
            {
                comboBoxDU_1.Items.Remove(B.SelectedItem);
            }
            if (B != comboBoxDU_2 && comboBoxDU_2.Items.Contains(B.SelectedItem))
            {
                comboBoxDU_2.Items.Remove(B.SelectedItem);
            }
            if (B != comboBoxDU_3 && comboBoxDU_3.Items.Contains(B.SelectedItem))
            {
                comboBoxDU_3.Items.Remove(B.SelectedItem);
            }
            if (B != comboBoxDU_4 && comboBoxDU_4.Items.Contains(B.SelectedItem))
            {
                comboBoxDU_4.Items.Remove(B.SelectedItem);
            }
            if (B != comboBoxDU_5 && comboBoxDU_5.Items.Contains(B.SelectedItem))
            {
                comboBoxDU_5.Items.Remove(B.SelectedItem);
            }
            if (B != comboBoxDU_6 && comboBoxDU_6.Items.Contains(B.SelectedItem))
            {
                comboBoxDU_6.Items.Remove(B.SelectedItem);
            }
            if (B != comboBoxDU_7 && comboBoxDU_7.Items.Contains(B.SelectedItem))
            {
                comboBoxDU_7.Items.Remove(B.SelectedItem);
            }
            if (B != comboBoxDU_8 && comboBoxDU_8.Items.Contains(B.SelectedItem))
            {
                comboBoxDU_8.Items.Remove(B.SelectedItem);
            }
            if (B != comboBoxDU_9 && comboBoxDU_9.Items.Contains(B.SelectedItem))
            {
                comboBoxDU_9.Items.Remove(B.SelectedItem);
            }
            if (B != comboBoxDU_10 && comboBoxDU_10.Items.Contains(B.SelectedItem))
            {
                comboBoxDU_10.Items.Remove(B.SelectedItem);
            }
            if (B != comboBoxDU_11 && comboBoxDU_11.Items.Contains(B.SelectedItem))
            {
                comboBoxDU_11.Items.Remove(B.SelectedItem);
            }
            if (B != comboBoxDU_12 && comboBoxDU_12.Items.Contains(B.SelectedItem))
            {
                comboBoxDU_12.Items.Remove(B.SelectedItem);
            }
            if (B != comboBoxDU_13 && comboBoxDU_13.Items.Contains(B.SelectedItem))
            {
                comboBoxDU_13.Items.Remove(B.SelectedItem);
            }
            if (B != comboBoxDU_14 && comboBoxDU_14.Items.Contains(B.SelectedItem))
            {
                comboBoxDU_14.Items.Remove(B.SelectedItem);
            }
            if (B != comboBoxDU_15 && comboBoxDU_15.Items.Contains(B.SelectedItem))
            {
                comboBoxDU_15.Items.Remove(B.SelectedItem);
            }
            if (B != comboBoxDU_16 && comboBoxDU_16.Items.Contains(B.SelectedItem))
            {
                comboBoxDU_16.Items.Remove(B.SelectedItem);
            }
            if (B != comboBoxDU_17 && comboBoxDU_17.Items.Contains(B.SelectedItem))
            {
                comboBoxDU_17.Items.Remove(B.SelectedItem);
            }
            if (B != comboBoxDU_18 && comboBoxDU_18.Items.Contains(B.SelectedItem))
            {
                comboBoxDU_18.Items.Remove(B.SelectedItem);
            }
        }
    }
}
