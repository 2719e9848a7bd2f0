/*
 * Records a payment against the account (smetki row) behind a sale and, on request, sends the sale
 * to a fiscal printer. On load the form fills the grid of earlier payments, the currency, magazin
 * and kasa lists, and the totals returned by the sel_sum_plashtaniq procedure. It then restores
 * the last magazin, kasa and receipt choice from conf\Plashtane.fennerel. buttonPlati_Click
 * inserts a plashtaniq row and marks the sale paid once the remainder is covered; for a receipt it
 * builds the shared prod_list of lines priced in the sale's currency. Depending on the printer
 * name in conf\FiscalPrinter.fennerel, it either prints through a printer class or writes one
 * command to serPort and leaves printing and closing to serPort_DataReceived on the port's event
 * thread. The sale and account keys come from GlobalVars, and the opening form is re-enabled
 * whenever this form closes.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.IO.Ports;
using System.Management;
using System.Windows.Forms;
using static EvteLin.FiscalPrinters;

namespace EvteLin
{
    public partial class ProdajbaPlashtaForm : Form
    {
        /// <summary>
        /// Opening form, re-enabled by buttonClose_Click, ProdajbaPlashtaForm_FormClosed and the
        /// closing path of buttonPlati_Click; all of them dereference it, so it must not be null.
        /// </summary>
        private ProdajbaForm parent = null;
        /// <summary>
        /// Receipt lines built by buttonPlati_Click and serPort_DataReceived; the array has 100
        /// slots, and each built line takes the slot at prod_list_count.
        /// </summary>
        private produkti[] prod_list = new produkti[100];
        /// <summary>
        /// Number of filled prod_list slots; as an instance field it carries over between calls, so
        /// each building loop appends after whatever count it finds.
        /// </summary>
        private int prod_list_count = 0;
        /// <summary>
        /// Key of the sale's currency, read in Load from prodajbi.valuti_fk.
        /// </summary>
        private long smetkaVal;
        /// <summary>
        /// Stays -1 unless the account has oferti rows, in which case buttonPlati_Click stores the
        /// procedure's ostatyk here; serPort_DataReceived prints the item list when this is at most
        /// 0 and one lump line for this amount otherwise.
        /// </summary>
        private double avans_sum = -1;
        /// <summary>
        /// Currency code (valuti.iniciali) of the sale; comboValuta_SelectedIndexChanged accepts
        /// only this code or a code with a rate to or from it.
        /// </summary>
        private string smetkaValStr;
        /// <summary>
        /// While false, serPort_DataReceived first reads the 34-byte reply and tests its flags
        /// before printing; when true it skips that read and prints directly.
        /// </summary>
        bool direktenPechat = false;

        /// <summary>
        /// One receipt line in the form the printer code needs: ed_cena is the unit price in the
        /// sale's currency, to_procent the discount percentage still to be sent to the printer (0
        /// once it has been folded into ed_cena), and valutaIni the sale's currency code.
        /// </summary>
        private struct produkti
        {
            public string ime;
            public double ed_cena;
            public double to_procent;
            public double kolichestvo;
            public string merni_ed;
            public string valutaIni;
        }
        public ProdajbaPlashtaForm(ProdajbaForm form)
        {
            // Controls, including con and serPort, must exist before parent is stored or any
            // handler runs.
            this.InitializeComponent();

            // Kept so every closing path can re-enable the opening form.
            this.parent = form;
        }

        /// <summary>
        /// FormClosed handler for the FiscKursoveZadai rate dialog; it re-enables this form, which
        /// is disabled just before the dialog is shown.
        /// </summary>
        private void formEnable2(Object sender, FormClosedEventArgs e)
        {
            this.Enabled = true;
        }

        /// <summary>
        /// FormClosed handler that, besides re-enabling the form, reloads the totals when a rate
        /// exists between GlobalVars.Prodajbi.val1 and val2, and clears the currency otherwise.
        /// </summary>
        private void formEnable(Object sender, FormClosedEventArgs e)
        {
            this.Enabled = true;

            // The where clause reads as (val1 to val2) or (val2 to val1) because and binds tighter
            // than or, so a rate stored in either direction counts; no date filter applies here.
            if (DataManip.SelectInt("select count(*) from valutni_kursove where pyrva_valuti_fk = '" + GlobalVars.Prodajbi.val1 + "' and vtora_valuti_fk = '" + GlobalVars.Prodajbi.val2 + "' or pyrva_valuti_fk = '" + GlobalVars.Prodajbi.val2 + "' and vtora_valuti_fk = '" + GlobalVars.Prodajbi.val1 + "'") > 0)
            {
                // Totals are recomputed in the currency now chosen in comboValuta for the picker's
                // date; like the other handlers, it opens and closes the shared con itself.
                OdbcCommand cmd = new OdbcCommand("execute procedure sel_sum_plashtaniq('" + GlobalVars.Prodajbi.smetki_fk + "', '" + DataManip.SelectInt64("select pk from valuti where iniciali = '" + this.comboValuta.Text + "'") + "', '" + this.dateTimePicker.Text + "')", this.con);
                cmd.Connection.Open();
                OdbcDataReader reader = cmd.ExecuteReader();

                // The procedure is expected to return one row; with none, the column reads below
                // throw.
                reader.Read();

                Convertirane convArt = new Convertirane();
                this.textPredPlasht.Text = convArt.doubleToMoney(Convert.ToDouble(reader["sum_plashtaniq"]), 2);
                this.textOstSuma.Text = convArt.doubleToMoney(Convert.ToDouble(reader["ostatyk"]), 2);
                // The bill total shown is paid so far plus remaining, e.g. 30.00 paid and 70.00
                // left gives 100.00.
                this.textSmetka.Text = convArt.doubleToMoney((Convert.ToDouble(reader["sum_plashtaniq"]) + Convert.ToDouble(reader["ostatyk"])), 2);
                // The amount to pay defaults to the whole remainder.
                this.textVBroi.Text = this.textOstSuma.Text;

                reader.Close();
                cmd.Connection.Close();
            }
            else
            {
                // With no rate, the currency is cleared, and buttonPlati_Click then refuses to
                // record a payment until one is chosen again.
                this.comboValuta.SelectedIndex = -1;
            }
        }
        /// <summary>
        /// Converts with the current culture and then forces a dot separator, so 12.5 under a
        /// comma-decimal culture comes out as "12.5" instead of "12,5".
        /// </summary>
        private string doubleToString(double chislo)
        {
            string primRezultat = Convert.ToString(chislo);
            primRezultat = primRezultat.Replace(',', '.');
            return primRezultat;
        }

        private double stringToDouble(string str)
        {
            double rez;
            char curSep = Convert.ToChar(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            rez = Convert.ToDouble(str.Replace('.', curSep));

            return rez;
        }
       
        /// <summary>
        /// Any failure in the steps below stops the remaining setup and is shown in a message box;
        /// everything done before the failure stays on screen.
        /// </summary>
        private void ProdajbaPlashtaForm_Load(object sender, EventArgs e)
        {
            OdbcDataAdapter odbcDA;
            DataSet ds = new DataSet();

            OdbcDataReader readerValuti;
            OdbcCommand selectCommand;

            Convertirane convArt;

            try
            {
                // Preselects the payment method from GlobalVars.prodPlasht.nachinPlashtane: 0 or 1
                // picks radioVbroi, 2 radioBankTransfer and 3 radioSkarta, the same numbers
                // buttonPlati_Click stores. Any other value leaves the radio buttons as the
                // designer set them.
                if (GlobalVars.prodPlasht.nachinPlashtane == 1 || GlobalVars.prodPlasht.nachinPlashtane == 0)
                {
                    this.radioVbroi.Checked = true;
                    this.radioSkarta.Checked = false;
                    this.radioBankTransfer.Checked = false;
                }

                if (GlobalVars.prodPlasht.nachinPlashtane == 3)
                {
                    this.radioSkarta.Checked = true;
                    this.radioVbroi.Checked = false;
                    this.radioBankTransfer.Checked = false;
                }

                if (GlobalVars.prodPlasht.nachinPlashtane == 2)
                {
                    this.radioBankTransfer.Checked = true;
                    this.radioVbroi.Checked = false;
                    this.radioSkarta.Checked = false;
                }

                // The dd.MM.yyyy format matters beyond display, because dateTimePicker.Text is
                // passed as a date string to sel_sum_plashtaniq and to the rate lookups.
                this.dateTimePicker.CustomFormat = "dd.MM.yyyy";
                this.dateTimePicker.Format = DateTimePickerFormat.Custom;

                // Every query in this form runs over this one connection, and each step opens and
                // closes it around its own use.
                this.con.ConnectionString = GlobalVars.DataBase.conStr;
                odbcDA = new OdbcDataAdapter("", this.con);
                // Earlier non-deleted payments of the sale, joined through its account; the grid's
                // row count later gives the next payment its sequence number.
                odbcDA.SelectCommand.CommandText = "select a.data, a.suma, v.iniciali " +
                                                   "from plashtaniq a, smetki b, prodajbi c, valuti v " +
                                                   "where a.smetki_fk = b.pk and c.smetki_fk = b.pk and a.valuti_fk = v.pk and c.pk = '" + GlobalVars.Prodajbi.prodPK + "' and a.is_del = '0'";
                ds.Clear();

                // The connection is opened before Fill, so the adapter leaves it open afterwards,
                // and the commands that follow reuse it until it is closed further down.
                odbcDA.SelectCommand.Connection.Open();

                odbcDA.Fill(ds, "plashtaniq");
                this.dataGridView1.DataSource = ds.Tables["plashtaniq"].DefaultView;

                // Columns follow the select list order: data, suma, iniciali.
                this.dataGridView1.Columns[0].HeaderText = "Дата";

                this.dataGridView1.Columns[1].HeaderText = "Сума";
                this.dataGridView1.Columns[1].Width = 60;

                this.dataGridView1.Columns[2].HeaderText = "Вал.";
                this.dataGridView1.Columns[2].Width = 35;

                // Every non-deleted currency code becomes an item; the matching one is selected
                // only after the connection has been closed.
                selectCommand = new OdbcCommand("select iniciali from valuti where is_del = '0'", this.con);

                readerValuti = selectCommand.ExecuteReader();

                while (readerValuti.Read())
                {
                    this.comboValuta.Items.Add((String)readerValuti["iniciali"]);
                }

                readerValuti.Close();

                // Initial totals are computed in GlobalVars.Prodajbi.valuta, the currency that is
                // preselected in comboValuta below.
                selectCommand.CommandText = "execute procedure sel_sum_plashtaniq('" + GlobalVars.Prodajbi.smetki_fk + "', '" + GlobalVars.Prodajbi.valuta + "', '" + this.dateTimePicker.Text + "')";

                readerValuti = selectCommand.ExecuteReader();

                readerValuti.Read();

                convArt = new Convertirane();
                // sum_plashtaniq is what has already been paid and ostatyk what remains, each
                // formatted with two decimals.
                this.textPredPlasht.Text = convArt.doubleToMoney(Convert.ToDouble(readerValuti["sum_plashtaniq"]), 2);
                this.textOstSuma.Text = convArt.doubleToMoney(Convert.ToDouble(readerValuti["ostatyk"]), 2);
                this.textSmetka.Text = convArt.doubleToMoney((Convert.ToDouble(readerValuti["sum_plashtaniq"]) + Convert.ToDouble(readerValuti["ostatyk"])), 2);
                this.textVBroi.Text = this.textOstSuma.Text;
                // Focuses the amount box so the suggested remainder can be typed over at once.
                this.textVBroi.Select();

                readerValuti.Close();

                // Magazin items are stored as "reg_number. ime"; later code takes everything
                // before the first ". " as the reg_number, so that separator must stay in the item
                // text.
                selectCommand.CommandText = "select reg_number, ime from magazini where is_del = '0'";

                readerValuti = selectCommand.ExecuteReader();

                while (readerValuti.Read())
                {
                    this.comboMagazini.Items.Add((string)readerValuti["reg_number"] + ". " + (string)readerValuti["ime"]);
                }

                // The connection is closed before the combo selections below, because the
                // SelectedIndexChanged handlers they trigger open con again, and
                // OdbcConnection.Open throws on a connection that is already open.
                selectCommand.Connection.Close();

                // smetkaValStr is read before comboValuta is set, since setting the index runs
                // comboValuta_SelectedIndexChanged, which compares against it.
                this.smetkaVal = DataManip.SelectInt64("select p.valuti_fk from prodajbi p where p.pk = '" + GlobalVars.Prodajbi.prodPK + "'");
                this.smetkaValStr = DataManip.SelectString("select v.iniciali from prodajbi p, valuti v where p.valuti_fk = v.pk and p.pk = '" + GlobalVars.Prodajbi.prodPK + "'");

                // Finds the item whose valuti pk equals GlobalVars.Prodajbi.valuta, running one
                // lookup per item until it matches; if none matches, the currency stays
                // unselected.
                for (int i = 0; i < this.comboValuta.Items.Count; i++)
                {
                    if (GlobalVars.Prodajbi.valuta == DataManip.SelectInt64("select pk from valuti where iniciali = '" + this.comboValuta.Items[i] + "'"))
                    {
                        this.comboValuta.SelectedIndex = i;

                        break;
                    }
                }

                // Restores the last choices from the file written by buttonPlati_Click: marker
                // lines -Magazin, -Kasa and -Avtomat, each followed by one value line. A missing
                // file throws into the catch after all other setup is done.
                System.IO.StreamReader readPlash = new System.IO.StreamReader(AppDomain.CurrentDomain.BaseDirectory + "conf\\Plashtane.fennerel");

                string readString = readPlash.ReadLine();

                // Unknown lines fall to the default case and are skipped one at a time, so stray
                // lines between entries do not break the parse.
                while (readString != null)
                {
                    switch (readString)
                    {
                        // Selecting the magazin runs comboMagazini_SelectedIndexChanged, which
                        // fills comboKasi; -Magazin must therefore come before -Kasa, which is the
                        // order buttonPlati_Click writes them in.
                        case "-Magazin":

                            readString = readPlash.ReadLine();

                            for (int i = 0; i < this.comboMagazini.Items.Count; i++)
                            {
                                // Compares the saved reg_number with the text before ". " in each
                                // item; an item without that separator makes IndexOf return -1 and
                                // Substring throw.
                                if (readString == comboMagazini.Items[i].ToString().Substring(0, comboMagazini.Items[i].ToString().IndexOf(". ")))
                                {
                                    comboMagazini.SelectedIndex = i;
                                    break;
                                }
                            }
                            // Reads past the value so that the next loop pass sees the following
                            // marker.
                            readString = readPlash.ReadLine();

                            break;

                        case "-Kasa":

                            // Kasa items come from comboMagazini_SelectedIndexChanged as
                            // "reg_number. nomer"; if no magazin was restored, comboKasi is empty
                            // and no kasa is selected.
                            readString = readPlash.ReadLine();

                            for (int i = 0; i < this.comboKasi.Items.Count; i++)
                            {
                                if (readString == comboKasi.Items[i].ToString().Substring(0, comboKasi.Items[i].ToString().IndexOf(". ")))
                                {
                                    comboKasi.SelectedIndex = i;
                                    break;
                                }
                            }
                            readString = readPlash.ReadLine();

                            break;
                        case "-Avtomat":
                            readString = readPlash.ReadLine();
                            // Only the exact text "1" checks the receipt box; anything else,
                            // including a missing value line, clears it.
                            if (readString == "1")
                            {
                                checkKasovaBelejka.Checked = true;
                            }
                            else
                            {
                                checkKasovaBelejka.Checked = false;
                            }
                            readString = readPlash.ReadLine();
                            break;
                        default:
                            readString = readPlash.ReadLine();
                            break;
                    }
                }

                // The reader is closed only on the normal path; the catch does not close it.
                readPlash.Close();

            }

            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Орбис ERP", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Re-enables the opening form before closing; ProdajbaPlashtaForm_FormClosed does the
        /// same, so either path leaves parent enabled.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            try
            {
                parent.Enabled = true;
                this.Close();
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Орбис ERP", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Records one payment and then, if asked, sends the sale to the fiscal printer. It saves
        /// the magazin, kasa and receipt choices and closes the form unless a serial printer reply
        /// is still pending. Exceptions not handled inside are shown in a message box, and any
        /// database writes that already ran are kept.
        /// </summary>
        private void buttonPlati_Click(object sender, EventArgs e)
        {
            try
            {
                // Requires a currency, a non-empty amount and a kasa. comboMagazini is not part of
                // this test; with no magazin selected, its Substring below throws before the
                // insert runs, and the outer catch reports it.
                if (this.comboValuta.SelectedIndex != -1 && this.textVBroi.Text != "" && comboKasi.SelectedIndex > -1)
                {
                    // When isStrMoney rejects the text, the message at the end of this block is
                    // shown and nothing is written.
                    if (RegExChecks.isStrMoney(this.textVBroi.Text))
                    {
                        // Overpayment is capped: typing 120.00 with 95.50 remaining records 95.50,
                        // and the box is changed to show it.
                        if (this.stringToDouble(this.textVBroi.Text) > this.stringToDouble(this.textOstSuma.Text))
                        {
                            this.textVBroi.Text = this.textOstSuma.Text;
                        }

                        Int32 nachinPlat;

                        // Same numbering as the preselection in Load: radioVbroi 1,
                        // radioBankTransfer 2, radioSkarta 3, and 1 when none is checked.
                        if (this.radioVbroi.Checked) nachinPlat = 1;
                        else if (this.radioSkarta.Checked) nachinPlat = 3;
                        else if (this.radioBankTransfer.Checked) nachinPlat = 2;
                        else nachinPlat = 1;
                        // the fiscal receipt is closed by card when the sale is paid by card
                        GlobalVars.prodPlasht.karta = this.radioSkarta.Checked;

                        // If any oferti row points at this account, today's remainder in the
                        // chosen currency is kept in avans_sum. Because this runs before the
                        // insert below, that remainder does not yet include the payment being
                        // recorded.
                        if (DataManip.SelectInt("select count(o.pk) from oferti o, smetki s where o.smetki_fk = s.pk and s.pk = '" + GlobalVars.Prodajbi.smetki_fk + "'") > 0)
                        {
                            OdbcCommand cmd = new OdbcCommand
                                ("execute procedure sel_sum_plashtaniq('" + GlobalVars.Prodajbi.smetki_fk + "', '" +
                                 DataManip.SelectInt64("select pk from valuti where iniciali = '" + this.comboValuta.Text + "'") +
                                 "', '" + DateTime.Now.ToString("dd.MM.yyyy") + "')", this.con);
                            cmd.Connection.Open();
                            OdbcDataReader reader = cmd.ExecuteReader();

                            if (reader.Read())
                            {
                                // If the procedure returns no row, avans_sum keeps its previous
                                // value.
                                avans_sum = Convert.ToDouble(reader["ostatyk"]);
                            }
                            cmd.Connection.Close();
                        }

                        // Paying exactly the remainder marks both the sale and its account as
                        // paid; the comparison is on parsed doubles, so "95.5" and "95.50" count
                        // as equal. These updates run before the insert, so they remain even if
                        // building the insert fails.
                        if (this.stringToDouble(this.textVBroi.Text) == this.stringToDouble(this.textOstSuma.Text))
                        {
                            DataManip.EditRecord("update prodajbi set platena = '1' where pk = '" + GlobalVars.Prodajbi.prodPK + "'");
                            DataManip.EditRecord("update smetki set platena = '1' where pk = '" + GlobalVars.Prodajbi.smetki_fk + "'");
                        }

                        // Inserts the payment with a generated pk and reg number, the account key,
                        // the picker's date and the current time. Its sequence number is the
                        // existing grid rows plus one (3 earlier payments give 4), followed by the
                        // method code and the amount with a dot separator. The kasa, user,
                        // currency and magazin keys are each looked up from the reg_number or code
                        // shown in its control.
                        DataManip.EditRecord("insert into plashtaniq values('" +
                                             DataManip.pkGen("plashtaniq") + "', '0', '" + DataManip.regGen("plashtaniq") + "', '" +
                                             GlobalVars.Prodajbi.smetki_fk + "', null, '" + this.dateTimePicker.Value.ToString("dd.MM.yyyy") + "', '" +
                                             DateTime.Now.ToString("HH:mm:ss") + "', '" +
                                             Convert.ToString(this.dataGridView1.Rows.Count + 1) + "', '" + nachinPlat + "', '" + Convert.ToString(this.textVBroi.Text.Replace(',', '.')) +
                                             "', '" +
                                             DataManip.SelectInt64("select pk from kasi where reg_number = '" + this.comboKasi.Text.Substring(0, comboKasi.Text.IndexOf(". ")) + "'") + "', '" +
                                             DataManip.SelectInt64("select pk from potrebiteli where \"USER\" = '" + GlobalVars.potrebiteli.UserName + "'") + "', '" +
                                             DataManip.SelectInt64("select pk from valuti where iniciali = '" + this.comboValuta.Text + "'") + "', '" + DataManip.SelectInt64("select pk from magazini where reg_number = '" + this.comboMagazini.Text.Substring(0, comboMagazini.Text.IndexOf(". ")) + "'") + "', null)");

                        // Shown as soon as the row is inserted, before any printing is attempted.
                        MessageBox.Show("Плащането е извършено.");

                        // kasBel notes that a receipt was attempted; with a serial printer it
                        // keeps the form open for serPort_DataReceived.
                        bool kasBel = false;
                        string printer = "";

                        // A receipt is issued only when the box is checked, the amount text equals
                        // the whole bill text and radioVbroi is enabled. So only a single payment
                        // of the full bill prints, not a later partial one. The comparison is on
                        // text: "100.00" against "100.00" passes, while "100" against "100.00"
                        // does not.
                        if (this.checkKasovaBelejka.Checked && this.textVBroi.Text == this.textSmetka.Text && radioVbroi.Enabled)
                        {
                            kasBel = true;
                            // conf\FiscalPrinter.fennerel alternates label and value lines; only
                            // the values are kept, in the order printer name, port name, baud
                            // rate, artikul, otd and parola. A non-numeric baud line makes
                            // Convert.ToInt32 throw into the outer catch.
                            System.IO.StreamReader readFP = System.IO.File.OpenText(AppDomain.CurrentDomain.BaseDirectory + "conf\\FiscalPrinter.fennerel");

                            readFP.ReadLine();
                            printer = readFP.ReadLine();

                            readFP.ReadLine();
                            string com = readFP.ReadLine();

                            readFP.ReadLine();
                            int bps = Convert.ToInt32(readFP.ReadLine());

                            readFP.ReadLine();
                            string artikul = readFP.ReadLine();

                            readFP.ReadLine();
                            string otd = readFP.ReadLine();

                            readFP.ReadLine();
                            string parola = readFP.ReadLine();

                            readFP.Close();

                            // serPort is opened only for printer names other than the four
                            // compared here; those four are handled by classes that either open
                            // their own port or take settings from conf\FPrint.fennerel.
                            if (printer != "FPrint" && printer != "Daisy" && printer != "Eltrade" && printer != "Tremol")
                            {
                                serPort.PortName = com;
                                serPort.BaudRate = bps;
                                serPort.Open();
                            }
                            // For both names in this group, a single izpratiKomanda command is all
                            // that is written here; serPort_DataReceived handles the reply, so the
                            // form stays open after this method returns.
                            if (printer == "Datecs FP-1000")
                            {
                                DatecsFP1000 fp1000 = new DatecsFP1000();

                                this.serPort.Write(fp1000.izpratiKomanda(0x3E, 0x20), 0, fp1000.izpratiKomanda(0x3E, 0x20).Length);
                            }
                            else if (printer == "Datecs FP-60")
                            {
                                DatecsFP60 fp60 = new DatecsFP60();

                                this.serPort.Write(fp60.izpratiKomanda(0x3E, 0x20), 0, fp60.izpratiKomanda(0x3E, 0x20).Length);
                            }
                            else if (printer == "FPrint")
                            {
                                // FPrint branch: reads the sale's non-deleted lines with the line
                                // currency (iniciali), the sale currency (ini2), ed_cena_dds, the
                                // discount percentage and the sale date used for rate lookups.
                                OdbcCommand cmd = new OdbcCommand("", this.con);

                                cmd.CommandText =
                                    "select p.data, v.iniciali, v2.iniciali ini2, me.iniciali merni_ed, s.ime, pl.kolichestvo, pl.ed_cena_dds, pl.otstypka_procent, pl.cena_dds_otstypka, pl.otstypka_procent from valuti v, valuti v2, prodajbi_list pl, prodajbi p, stoki s, merni_edinici me, stoki_merni_ed sm where p.valuti_fk = v2.pk and pl.prodajbi_fk = p.pk and pl.stoki_fk = s.pk and pl.valuti_fk = v.pk and pl.stoki_merni_ed_fk = sm.pk and sm.merni_edinici_fk = me.pk and p.pk = '" +
                                    GlobalVars.Prodajbi.prodPK + "' and pl.is_del = '0' ";

                                cmd.Connection.Open();

                                OdbcDataReader readArt = cmd.ExecuteReader();

                                int port = 1;
                                string otdelName = "";

                                // conf\FPrint.fennerel is opened by a relative path, so it
                                // resolves against the process's current directory rather than
                                // BaseDirectory; its second and fourth lines give the port number
                                // and otdelName.
                                System.IO.StreamReader readFPrint = new System.IO.StreamReader("conf\\FPrint.fennerel");

                                readFPrint.ReadLine();

                                port = Convert.ToInt32(readFPrint.ReadLine());

                                readFPrint.ReadLine();

                                otdelName = readFPrint.ReadLine();

                                FPrint fp = new FPrint();

                                while (readArt.Read())
                                {
                                    // Lines whose ed_cena_dds is 0 or less are left off the
                                    // receipt entirely.
                                    if (Convert.ToDouble(readArt["ed_cena_dds"]) > 0)
                                    {
                                        this.prod_list[this.prod_list_count].ime = (string)readArt["ime"];
                                        this.prod_list[this.prod_list_count].valutaIni = (string)readArt["ini2"];
                                        this.prod_list[this.prod_list_count].kolichestvo = (double)readArt["kolichestvo"];
                                        this.prod_list[this.prod_list_count].merni_ed = (string)readArt["merni_ed"];
                                        // The discount is first kept in to_procent for the printer
                                        // to apply; it is folded into the price only in the
                                        // foreign-currency case below.
                                        this.prod_list[this.prod_list_count].to_procent = Convert.ToDouble((float)readArt["otstypka_procent"]);

                                        // A line in the sale's own currency keeps its stored price
                                        // unchanged.
                                        if ((String)readArt["ini2"] == (String)readArt["iniciali"])
                                        {
                                            this.prod_list[this.prod_list_count].ed_cena = (double)readArt["ed_cena_dds"];
                                        }
                                        else
                                        {
                                            DateTime data = (DateTime)readArt["data"];


                                            // No rate on the sale date in either direction: the
                                            // FiscKursoveZadai dialog is shown modally with the
                                            // two currency keys, the date and the workplace of the
                                            // chosen kasa in GlobalVars.prodPlasht. The loop waits
                                            // until the dialog closes, with readArt still open.
                                            if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and b.iniciali = '" + (String)readArt["ini2"] + "' and c.iniciali ='" + ((String)readArt["iniciali"]) + "'and a.data = '" + data.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") == 0 && DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (String)readArt["ini2"] + "' and b.iniciali ='" + ((String)readArt["iniciali"]) + "'and a.data = '" + data.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") == 0)
                                            {
                                                GlobalVars.prodPlasht.val1 = DataManip.SelectInt64("select pk from valuti where iniciali = '" + this.prod_list[this.prod_list_count].valutaIni + "'");
                                                GlobalVars.prodPlasht.val2 = DataManip.SelectInt64("select pk from valuti where iniciali = '" + (string)readArt["iniciali"] + "'");
                                                GlobalVars.prodPlasht.dataProd = data;
                                                GlobalVars.prodPlasht.rabMqsto = DataManip.SelectInt64("select rm.pk from rabotni_mesta rm, kasi k where k.rab_mesta_fk = rm.pk and k.reg_number = '" + this.comboKasi.Text.Substring(0, comboKasi.Text.IndexOf(". ")) + "'");

                                                FiscKursoveZadai kurs = new FiscKursoveZadai();
                                                kurs.FormClosed += new FormClosedEventHandler(this.formEnable2);
                                                this.Enabled = false;
                                                kurs.ShowDialog();
                                            }
                                            // the price from the rate found or the one just entered
                                            {
                                                // A rate row from the line's currency (b) to the
                                                // sale's currency (c) means price times
                                                // kurs_prodava, e.g. 10.00 at 2.5 gives 25.00.
                                                if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (String)readArt["ini2"] + "' and b.iniciali ='" + ((String)readArt["iniciali"]) + "'and a.data = '" + data.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") > 0)
                                                {
                                                    double kurs = DataManip.SelectDouble("select a.kurs_prodava from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (String)readArt["ini2"] + "' and b.iniciali ='" + ((String)readArt["iniciali"]) + "'and a.data = '" + data.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'");
                                                    this.prod_list[this.prod_list_count].ed_cena = (double)readArt["ed_cena_dds"] * kurs;
                                                }
                                                else
                                                {
                                                    // Only the reverse row exists, so the price is
                                                    // divided by its kurs_prodava, e.g. 25.00 at 2.5
                                                    // gives 10.00. If neither row exists even after the
                                                    // dialog, ed_cena is not assigned in this pass and
                                                    // the slot keeps its current value.
                                                    if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (String)readArt["iniciali"] + "' and b.iniciali ='" + ((String)readArt["ini2"]) + "'and a.data = '" + data.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") > 0)
                                                    {
                                                        double kurs = DataManip.SelectDouble("select a.kurs_prodava from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (String)readArt["iniciali"] + "' and b.iniciali ='" + ((String)readArt["ini2"]) + "'and a.data = '" + data.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'");
                                                        this.prod_list[this.prod_list_count].ed_cena = (double)readArt["ed_cena_dds"] / kurs;
                                                    }
                                                }
                                            }

                                            // The discount is folded into the converted price and
                                            // to_procent is zeroed so the printer does not apply
                                            // it again: 25.00 with 10 percent gives 22.50 and a
                                            // discount of 0.
                                            this.prod_list[this.prod_list_count].ed_cena = this.prod_list[this.prod_list_count].ed_cena - (float)readArt["otstypka_procent"] / 100 * this.prod_list[this.prod_list_count].ed_cena;
                                            this.prod_list[this.prod_list_count].to_procent = 0;
                                        }

                                        this.prod_list_count++;
                                    }
                                }
                                readArt.Close();
                                cmd.Connection.Close();

                                // comm has one slot per built line but is filled only for lines
                                // with a positive price, counted by param; slots left over stay
                                // null.
                                string[] comm = new string[this.prod_list_count];

                                int param = 0;
                                for (int y = 0; y < this.prod_list_count; y++)
                                {
                                    string art_ime = "";

                                    // Names are cut to their first 22 characters for the printer.
                                    if (this.prod_list[y].ime.Length > 22)
                                    {
                                        art_ime = this.prod_list[y].ime.Substring(0, 22);
                                    }
                                    else
                                    {
                                        art_ime = this.prod_list[y].ime;
                                    }

                                    // A converted price can still be 0 here when no rate was
                                    // found; such lines get no sale command.
                                    if (this.prod_list[y].ed_cena > 0)
                                    {
                                        comm[param] = fp.ProdaiArtikul(art_ime, artikul, this.prod_list[y].ed_cena, this.prod_list[y].kolichestvo, port, this.prod_list[y].to_procent);
                                        param++;
                                    }
                                }

                                Convertirane convArt = new Convertirane();

                                // For card payments, prodajba also receives 0x3 and the paid
                                // amount; otherwise the three-argument call is used.
                                if (radioSkarta.Checked)
                                {
                                    fp.prodajba(otdelName, comm, port, 0x3, convArt.stringToDouble(this.textVBroi.Text));
                                }
                                else
                                {
                                    fp.prodajba(otdelName, comm, port);
                                }
                            }
                            else if (printer == "Tremol")
                            {
                                // Tremol.FP branch. It has its own try/catch, so a printer error
                                // is reported while the rest of the click, saving the choices and
                                // closing, still runs.
                                try
                                {
                                    OdbcCommand cmd = new OdbcCommand("", this.con);

                                    // Unlike the FPrint query, this one filters out neither
                                    // deleted lines nor lines with zero price.
                                    cmd.CommandText =
                                        "select p.data, v.iniciali, v2.iniciali ini2, me.iniciali merni_ed, s.ime, pl.kolichestvo, pl.ed_cena_dds, pl.otstypka_procent from valuti v, valuti v2, prodajbi_list pl, prodajbi p, stoki s, merni_edinici me, stoki_merni_ed sm where p.valuti_fk = v2.pk and pl.prodajbi_fk = p.pk and pl.stoki_fk = s.pk and pl.valuti_fk = v.pk and pl.stoki_merni_ed_fk = sm.pk and sm.merni_edinici_fk = me.pk and p.pk = '" +
                                        GlobalVars.Prodajbi.prodPK + "'";

                                    cmd.Connection.Open();

                                    OdbcDataReader readArt = cmd.ExecuteReader();

                                    int port = 1;
                                    string otdelName = "";

                                    // Read in the same way as in the FPrint branch, from the
                                    // relative path.
                                    System.IO.StreamReader readFPrint = new System.IO.StreamReader("conf\\FPrint.fennerel");

                                    readFPrint.ReadLine();

                                    port = Convert.ToInt32(readFPrint.ReadLine());

                                    readFPrint.ReadLine();

                                    otdelName = readFPrint.ReadLine();

                                    FPrint fp = new FPrint();

                                    while (readArt.Read())
                                    {
                                        // Tab characters are removed from the name before it
                                        // reaches the printer.
                                        this.prod_list[this.prod_list_count].ime = readArt["ime"].ToString().Replace("\t", "");
                                        this.prod_list[this.prod_list_count].valutaIni = (string)readArt["ini2"];
                                        this.prod_list[this.prod_list_count].kolichestvo = (double)readArt["kolichestvo"];
                                        this.prod_list[this.prod_list_count].merni_ed = (string)readArt["merni_ed"];
                                        this.prod_list[this.prod_list_count].to_procent = Convert.ToDouble((float)readArt["otstypka_procent"]);

                                        // Pricing matches the FPrint branch: same-currency lines
                                        // keep their price and discount, and foreign ones are
                                        // converted at the sale date's rate with the discount
                                        // folded in.
                                        if ((String)readArt["ini2"] == (String)readArt["iniciali"])
                                        {
                                            this.prod_list[this.prod_list_count].ed_cena = (double)readArt["ed_cena_dds"];
                                        }
                                        else
                                        {
                                            DateTime data = (DateTime)readArt["data"];


                                            if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and b.iniciali = '" + (String)readArt["ini2"] + "' and c.iniciali ='" + ((String)readArt["iniciali"]) + "'and a.data = '" + data.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") == 0 && DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (String)readArt["ini2"] + "' and b.iniciali ='" + ((String)readArt["iniciali"]) + "'and a.data = '" + data.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") == 0)
                                            {
                                                GlobalVars.prodPlasht.val1 = DataManip.SelectInt64("select pk from valuti where iniciali = '" + this.prod_list[this.prod_list_count].valutaIni + "'");
                                                GlobalVars.prodPlasht.val2 = DataManip.SelectInt64("select pk from valuti where iniciali = '" + (string)readArt["iniciali"] + "'");
                                                GlobalVars.prodPlasht.dataProd = data;
                                                GlobalVars.prodPlasht.rabMqsto = DataManip.SelectInt64("select rm.pk from rabotni_mesta rm, kasi k where k.rab_mesta_fk = rm.pk and k.reg_number = '" + this.comboKasi.Text.Substring(0, comboKasi.Text.IndexOf(". ")) + "'");

                                                FiscKursoveZadai kurs = new FiscKursoveZadai();
                                                kurs.FormClosed += new FormClosedEventHandler(this.formEnable2);
                                                this.Enabled = false;
                                                kurs.ShowDialog();
                                            }
                                            // the price from the rate found or the one just entered
                                            {
                                                if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (String)readArt["ini2"] + "' and b.iniciali ='" + ((String)readArt["iniciali"]) + "'and a.data = '" + data.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") > 0)
                                                {
                                                    double kurs = DataManip.SelectDouble("select a.kurs_prodava from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (String)readArt["ini2"] + "' and b.iniciali ='" + ((String)readArt["iniciali"]) + "'and a.data = '" + data.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'");
                                                    this.prod_list[this.prod_list_count].ed_cena = (double)readArt["ed_cena_dds"] * kurs;
                                                }
                                                else
                                                {
                                                    if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (String)readArt["iniciali"] + "' and b.iniciali ='" + ((String)readArt["ini2"]) + "'and a.data = '" + data.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") > 0)
                                                    {
                                                        double kurs = DataManip.SelectDouble("select a.kurs_prodava from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (String)readArt["iniciali"] + "' and b.iniciali ='" + ((String)readArt["ini2"]) + "'and a.data = '" + data.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'");
                                                        this.prod_list[this.prod_list_count].ed_cena = (double)readArt["ed_cena_dds"] / kurs;
                                                    }
                                                }
                                            }

                                            this.prod_list[this.prod_list_count].ed_cena = this.prod_list[this.prod_list_count].ed_cena - (float)readArt["otstypka_procent"] / 100 * this.prod_list[this.prod_list_count].ed_cena;
                                            this.prod_list[this.prod_list_count].to_procent = 0;
                                        }

                                        this.prod_list_count++;
                                    }
                                    readArt.Close();
                                    cmd.Connection.Close();

                                    string[] comm = new string[this.prod_list_count];

                                    Tremol.FP tfp = new Tremol.FP();

                                    // A separate SerialPort built from the port name and baud rate
                                    // in FiscalPrinter.fennerel is handed to Tremol.FP; serPort is
                                    // not used on this path.
                                    SerialPort port1 = new SerialPort(com, bps);

                                    port1.Open();

                                    tfp.OpenPort(port1, 5);
                                    // otd must be an integer string, or Convert.ToInt32 throws
                                    // into this branch's catch before any line is sold.
                                    tfp.OpenFiscalReceipt(Convert.ToInt32(otd), parola, false, false, true);

                                    for (int y = 0; y < this.prod_list_count; y++)
                                    {
                                        // Each line is sold under the 'Б' character with its full
                                        // name, converted price and quantity. to_procent is passed
                                        // negated, so a 10 percent discount goes out as -10, and 0
                                        // goes out for lines whose discount is already in the
                                        // price.
                                        tfp.SellItem(this.prod_list[y].ime, 'Б', Convert.ToDecimal(this.prod_list[y].ed_cena),
                                                     Convert.ToDecimal(this.prod_list[y].kolichestvo),
                                                     Convert.ToDecimal((-1) * this.prod_list[y].to_procent),
                                                     true);
                                    }

                                    // karta, set from radioSkarta above, chooses between cash
                                    // closing and a card payment of -1 followed by
                                    // CloseFiscalReceipt.
                                    if (!GlobalVars.prodPlasht.karta)
                                    {
                                        tfp.CloseReceiptInCash();
                                    }
                                    else
                                    {
                                        tfp.Payment(Tremol.FPPaymentType.Card, Convert.ToDecimal(-1), true,
                                                    Tremol.FPChangeType.SameAsPayment);

                                        tfp.CloseFiscalReceipt();
                                    }

                                    tfp.PaperCut();
                                    tfp.ClosePort();

                                    // The port opened in this branch is also closed in this
                                    // branch.
                                    if (port1.IsOpen)
                                    {
                                        port1.Close();
                                    }
                                }

                                catch (Exception Ex)
                                {
                                    MessageBox.Show(Ex.Message, "Орбис ERP", MessageBoxButtons.OK,
                                                    MessageBoxIcon.Stop);
                                }
                            }
                            else if (printer == "Eltrade")
                            {
                                // Eltrade branch: the same line query as the Tremol.FP branch,
                                // with no delete or price filters.
                                OdbcCommand cmd = new OdbcCommand("", this.con);

                                cmd.CommandText =
                                    "select p.data, v.iniciali, v2.iniciali ini2, me.iniciali merni_ed, s.ime, pl.kolichestvo, pl.ed_cena_dds, pl.otstypka_procent from valuti v, valuti v2, prodajbi_list pl, prodajbi p, stoki s, merni_edinici me, stoki_merni_ed sm where p.valuti_fk = v2.pk and pl.prodajbi_fk = p.pk and pl.stoki_fk = s.pk and pl.valuti_fk = v.pk and pl.stoki_merni_ed_fk = sm.pk and sm.merni_edinici_fk = me.pk and p.pk = '" +
                                    GlobalVars.Prodajbi.prodPK + "'";

                                cmd.Connection.Open();

                                OdbcDataReader readArt = cmd.ExecuteReader();

                                int port = 1;
                                string otdelName = "";

                                // Port number and otdelName come from conf\FPrint.fennerel here
                                // too.
                                System.IO.StreamReader readFPrint = new System.IO.StreamReader("conf\\FPrint.fennerel");

                                readFPrint.ReadLine();

                                port = Convert.ToInt32(readFPrint.ReadLine());

                                readFPrint.ReadLine();

                                otdelName = readFPrint.ReadLine();

                                Eltrade eltr = new Eltrade();

                                while (readArt.Read())
                                {
                                    this.prod_list[this.prod_list_count].ime = (string)readArt["ime"];
                                    this.prod_list[this.prod_list_count].valutaIni = (string)readArt["ini2"];
                                    this.prod_list[this.prod_list_count].kolichestvo = (double)readArt["kolichestvo"];
                                    this.prod_list[this.prod_list_count].merni_ed = (string)readArt["merni_ed"];

                                    // Here the discount is folded into ed_cena for same-currency
                                    // lines as well, because createSaleCommand below receives no
                                    // discount; to_procent is left unset.
                                    if ((String)readArt["ini2"] == (String)readArt["iniciali"])
                                    {
                                        this.prod_list[this.prod_list_count].ed_cena = (double)readArt["ed_cena_dds"];

                                        this.prod_list[this.prod_list_count].ed_cena = this.prod_list[this.prod_list_count].ed_cena - (float)readArt["otstypka_procent"] / 100 * this.prod_list[this.prod_list_count].ed_cena;
                                    }
                                    else
                                    {
                                        DateTime data = (DateTime)readArt["data"];


                                        // The missing-rate dialog and the two-direction conversion
                                        // follow the FPrint branch.
                                        if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and b.iniciali = '" + (String)readArt["ini2"] + "' and c.iniciali ='" + ((String)readArt["iniciali"]) + "'and a.data = '" + data.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") == 0 && DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (String)readArt["ini2"] + "' and b.iniciali ='" + ((String)readArt["iniciali"]) + "'and a.data = '" + data.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") == 0)
                                        {
                                            GlobalVars.prodPlasht.val1 = DataManip.SelectInt64("select pk from valuti where iniciali = '" + this.prod_list[this.prod_list_count].valutaIni + "'");
                                            GlobalVars.prodPlasht.val2 = DataManip.SelectInt64("select pk from valuti where iniciali = '" + (string)readArt["iniciali"] + "'");
                                            GlobalVars.prodPlasht.dataProd = data;
                                            GlobalVars.prodPlasht.rabMqsto = DataManip.SelectInt64("select rm.pk from rabotni_mesta rm, kasi k where k.rab_mesta_fk = rm.pk and k.reg_number = '" + this.comboKasi.Text.Substring(0, comboKasi.Text.IndexOf(". ")) + "'");

                                            FiscKursoveZadai kurs = new FiscKursoveZadai();
                                            kurs.FormClosed += new FormClosedEventHandler(this.formEnable2);
                                            this.Enabled = false;
                                            kurs.ShowDialog();
                                        }
                                        // the price from the rate found or the one just entered
                                        {
                                            if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (String)readArt["ini2"] + "' and b.iniciali ='" + ((String)readArt["iniciali"]) + "'and a.data = '" + data.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") > 0)
                                            {
                                                double kurs = DataManip.SelectDouble("select a.kurs_prodava from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (String)readArt["ini2"] + "' and b.iniciali ='" + ((String)readArt["iniciali"]) + "'and a.data = '" + data.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'");
                                                this.prod_list[this.prod_list_count].ed_cena = (double)readArt["ed_cena_dds"] * kurs;
                                            }
                                            else
                                            {
                                                if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (String)readArt["iniciali"] + "' and b.iniciali ='" + ((String)readArt["ini2"]) + "'and a.data = '" + data.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") > 0)
                                                {
                                                    double kurs = DataManip.SelectDouble("select a.kurs_prodava from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (String)readArt["iniciali"] + "' and b.iniciali ='" + ((String)readArt["ini2"]) + "'and a.data = '" + data.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'");
                                                    this.prod_list[this.prod_list_count].ed_cena = (double)readArt["ed_cena_dds"] / kurs;
                                                }
                                            }
                                        }

                                        this.prod_list[this.prod_list_count].ed_cena = this.prod_list[this.prod_list_count].ed_cena - (float)readArt["otstypka_procent"] / 100 * this.prod_list[this.prod_list_count].ed_cena;
                                    }

                                    this.prod_list_count++;
                                }
                                readArt.Close();
                                cmd.Connection.Close();

                                string[] comm = new string[this.prod_list_count];

                                for (int y = 0; y < this.prod_list_count; y++)
                                {
                                    string art_ime = "";

                                    if (this.prod_list[y].ime.Length > 22)
                                    {
                                        art_ime = this.prod_list[y].ime.Substring(0, 22);
                                    }
                                    else
                                    {
                                        art_ime = this.prod_list[y].ime;
                                    }

                                    // Commands are numbered from 1 in line order, each carrying
                                    // the name cut to 22 characters and the 'Б' character.
                                    comm[y] = eltr.createSaleCommand(y + 1, art_ime, this.prod_list[y].ed_cena,
                                                                     this.prod_list[y].kolichestvo, 'Б');
                                }

                                // Sends all built commands under the otdelName read from
                                // conf\FPrint.fennerel.
                                eltr.napraviProdajba(otdelName, comm);
                            }
                        }
                        else
                        {
                            // Only the partial-payment case gets a warning; a full payment with
                            // radioVbroi disabled issues neither a receipt nor a message.
                            if (this.textVBroi.Text != this.textSmetka.Text && this.checkKasovaBelejka.Checked)
                            {
                                MessageBox.Show("Не можете да издадете касов бон, без да сте платили цалата сметка по продажбата.", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }

                        // Saves the magazin and kasa reg_numbers and the receipt setting in the
                        // marker-then-value format Load reads, replacing the previous file.
                        System.IO.StreamWriter writePlashtane = new System.IO.StreamWriter(AppDomain.CurrentDomain.BaseDirectory + "conf\\Plashtane.fennerel");

                        writePlashtane.WriteLine("-Magazin");
                        // Both combos must contain ". " here as well; an empty selection makes
                        // Substring throw into the outer catch after the payment has already been
                        // recorded.
                        writePlashtane.WriteLine(comboMagazini.Text.Substring(0, comboMagazini.Text.IndexOf(". ")));

                        writePlashtane.WriteLine("-Kasa");
                        writePlashtane.WriteLine(comboKasi.Text.Substring(0, comboKasi.Text.IndexOf(". ")));

                        writePlashtane.WriteLine("-Avtomat");
                        if (this.checkKasovaBelejka.Checked)
                        {
                            writePlashtane.WriteLine("1");
                        }
                        else
                        {
                            writePlashtane.WriteLine("0");
                        }

                        writePlashtane.Close();

                        // Closes now unless a serial-printer command was sent; in that case the
                        // DatecsFP60 path of serPort_DataReceived closes the form from the port's
                        // event thread once it has written the receipt.
                        if (kasBel == false || printer == "FPrint" || printer == "Eltrade" || printer == "Tremol")
                        {
                            parent.Enabled = true;
                            this.Close();
                        }
                    }
                    else
                        MessageBox.Show("Стойността в полето сума е неправилно, моля въведете цяло или дробно число, с най-много две цифри след десеттичната запетая.",
                                        "Орбис софт", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                }
                else
                {
                    // Each missing field gets its own message, so several can appear one after
                    // another.
                    if (this.comboValuta.Text == "")
                    {
                        MessageBox.Show("Не сте въвели валутата.", "Орбис софт", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    if (this.textVBroi.Text == "")
                    {
                        MessageBox.Show("Въведете сума за плащане.", "Орбис софт", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    if (comboKasi.SelectedIndex == -1)
                    {
                        MessageBox.Show("Моля въведете касата в която ще се извърши плащането.", "Орбис софт", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }

            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Орбис ERP", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Accepts the chosen currency only if it is the sale's own or has a rate to or from it on
        /// the picker's date, then recomputes the totals in it. Otherwise the boxes keep their
        /// previous values while the combo shows the new code. It also runs during Load when the
        /// sale's currency is preselected.
        /// </summary>
        private void comboValuta_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.comboValuta.SelectedIndex > -1)
            {
                // The date is compared as the picker's dd.MM.yyyy text, and both rate directions
                // are tried.
                if (this.smetkaValStr == this.comboValuta.Text || DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and b.iniciali = '" + comboValuta.Text + "' and c.iniciali ='" + this.smetkaValStr + "'and a.data = '" + this.dateTimePicker.Text + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") > 0 || DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + comboValuta.Text + "' and b.iniciali ='" + this.smetkaValStr + "'and a.data = '" + this.dateTimePicker.Text + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") > 0)
                {
                    OdbcCommand cmd = new OdbcCommand("execute procedure sel_sum_plashtaniq('" + GlobalVars.Prodajbi.smetki_fk + "', '" + DataManip.SelectInt64("select pk from valuti where iniciali = '" + this.comboValuta.Text + "'") + "', '" + this.dateTimePicker.Text + "')", this.con);
                    cmd.Connection.Open();
                    OdbcDataReader reader = cmd.ExecuteReader();

                    reader.Read();

                    Convertirane convArt = new Convertirane();
                    this.textPredPlasht.Text = convArt.doubleToMoney(Convert.ToDouble(reader["sum_plashtaniq"]), 2);
                    this.textOstSuma.Text = convArt.doubleToMoney(Convert.ToDouble(reader["ostatyk"]), 2);
                    this.textSmetka.Text = convArt.doubleToMoney((Convert.ToDouble(reader["sum_plashtaniq"]) + Convert.ToDouble(reader["ostatyk"])), 2);
                    // Resets the amount to the remainder in the new currency, discarding whatever
                    // had been typed.
                    this.textVBroi.Text = this.textOstSuma.Text;

                    reader.Close();
                    cmd.Connection.Close();
                }
            }
        }

        /// <summary>
        /// Runs on every way of closing, including the Close invoked from serPort_DataReceived.
        /// </summary>
        private void ProdajbaPlashtaForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.parent.Enabled = true;
        }

        /// <summary>
        /// Refills comboKasi on each magazin selection; the query lists all non-deleted kasi
        /// whichever magazin is chosen. Clearing first keeps repeated selections from duplicating
        /// items and also drops the previous kasa choice.
        /// </summary>
        private void comboMagazini_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.comboMagazini.SelectedIndex > -1)
                {
                    this.comboKasi.Items.Clear();

                    OdbcCommand commandKasi = new OdbcCommand("select reg_number, nomer from kasi where is_del = '0'", this.con);
                    commandKasi.Connection.Open();

                    OdbcDataReader ReaderKasi = commandKasi.ExecuteReader();

                    while (ReaderKasi.Read())
                    {
                        // Items are "reg_number. nomer", the format whose prefix other code cuts
                        // at ". ".
                        this.comboKasi.Items.Add((string)ReaderKasi["reg_number"] + ". " + (int)ReaderKasi["nomer"]);
                    }

                    ReaderKasi.Close();
                    commandKasi.Connection.Close();
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Орбис ERP", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Runs on the thread SerialPort uses for DataReceived, not the UI thread, after
        /// buttonPlati_Click has written a command for one of the serial printer names. It checks
        /// the status flags, builds prod_list from the sale's lines and writes the receipt commands
        /// to serPort, passing UI work through Invoke.
        /// </summary>
        private void serPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            bool eklZapS = false;
            bool eklZapP = false;
            bool hartS = false;

            if (direktenPechat == false)
            {
                // Waits 50 ms for the reply, then reads exactly 34 bytes; ReadByte blocks until
                // each byte arrives or the port's read timeout expires.
                System.Threading.Thread.Sleep(50);

                byte[] stat = new byte[34];

                for (int j = 0; j < 34; j++)
                    stat[j] = Convert.ToByte(this.serPort.ReadByte());

                // Byte 24 of the reply sets three flags: bit value 4 sets eklZapS, 16 sets eklZapP
                // and 1 sets hartS. eklZapS and hartS each stop printing and select one of the
                // messages at the end.
                if ((stat[24] & 4) != 0)
                {
                    eklZapS = true;
                }
                if ((stat[24] & 16) != 0)
                {
                    eklZapP = true;
                }
                if ((stat[24] & 1) != 0)
                {
                    hartS = true;
                }
            }

            // Prints when neither stopping flag is set, or unconditionally when direktenPechat is
            // true.
            if ((eklZapS == false && hartS == false) || direktenPechat)
            {
                // Every line of the sale is read, with no delete or price filters.
                OdbcCommand cmd = new OdbcCommand("", this.con);

                cmd.CommandText =
                    "select p.data, v.iniciali, v2.iniciali ini2, me.iniciali merni_ed, s.ime, pl.kolichestvo, pl.ed_cena_dds, pl.otstypka_procent from valuti v, valuti v2, prodajbi_list pl, prodajbi p, stoki s, merni_edinici me, stoki_merni_ed sm where p.valuti_fk = v2.pk and pl.prodajbi_fk = p.pk and pl.stoki_fk = s.pk and pl.valuti_fk = v.pk and pl.stoki_merni_ed_fk = sm.pk and sm.merni_edinici_fk = me.pk and p.pk = '" +
                    GlobalVars.Prodajbi.prodPK + "'";

                cmd.Connection.Open();

                OdbcDataReader readArt = cmd.ExecuteReader();

                // Printer settings are read again from conf\FiscalPrinter.fennerel in the same
                // label/value layout buttonPlati_Click uses.
                System.IO.StreamReader readFP = System.IO.File.OpenText(AppDomain.CurrentDomain.BaseDirectory + "conf\\FiscalPrinter.fennerel");
                readFP.ReadLine();

                string printer = readFP.ReadLine();

                readFP.ReadLine();
                string com = readFP.ReadLine();

                readFP.ReadLine();
                int bps = Convert.ToInt32(readFP.ReadLine());

                readFP.ReadLine();
                string artikul = readFP.ReadLine();

                readFP.ReadLine();
                string otd = readFP.ReadLine();

                readFP.ReadLine();
                string parola = readFP.ReadLine();

                readFP.Close();

                while (readArt.Read())
                {
                    this.prod_list[this.prod_list_count].ime = (string)readArt["ime"];
                    this.prod_list[this.prod_list_count].valutaIni = (string)readArt["ini2"];
                    this.prod_list[this.prod_list_count].kolichestvo = (double)readArt["kolichestvo"];
                    this.prod_list[this.prod_list_count].merni_ed = (string)readArt["merni_ed"];

                    // Pricing follows the Eltrade branch: the discount is always folded into
                    // ed_cena.
                    if ((String)readArt["ini2"] == (String)readArt["iniciali"])
                    {
                        this.prod_list[this.prod_list_count].ed_cena = (double)readArt["ed_cena_dds"];
                        this.prod_list[this.prod_list_count].ed_cena = this.prod_list[this.prod_list_count].ed_cena -
                                                                       (float) readArt["otstypka_procent"]/100*
                                                                       this.prod_list[this.prod_list_count].ed_cena;
                    }
                    else
                    {
                        DateTime data = (DateTime) readArt["data"];


                        // Same two-direction rate check as in buttonPlati_Click; the currency keys
                        // and the date are stored in GlobalVars.prodPlasht on this thread.
                        if (
                            DataManip.SelectInt(
                                "select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and b.iniciali = '" +
                                (String) readArt["ini2"] + "' and c.iniciali ='" + ((String) readArt["iniciali"]) +
                                "'and a.data = '" + data.Date.ToString("dd.MM.yyyy") +
                                "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") == 0 &&
                            DataManip.SelectInt(
                                "select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" +
                                (String) readArt["ini2"] + "' and b.iniciali ='" + ((String) readArt["iniciali"]) +
                                "'and a.data = '" + data.Date.ToString("dd.MM.yyyy") +
                                "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") == 0)
                        {
                            GlobalVars.prodPlasht.val1 =
                                DataManip.SelectInt64("select pk from valuti where iniciali = '" +
                                                      this.prod_list[this.prod_list_count].valutaIni + "'");
                            GlobalVars.prodPlasht.val2 =
                                DataManip.SelectInt64("select pk from valuti where iniciali = '" +
                                                      (string) readArt["iniciali"] + "'");
                            GlobalVars.prodPlasht.dataProd = data;
                            // Invoke runs the delegate on the UI thread and waits for it. The
                            // combo text is read and the dialog shown there, and this thread
                            // resumes only after the dialog closes, so the queries below can find
                            // a rate just entered.
                            this.Invoke((MethodInvoker) delegate
                                                            {
                            GlobalVars.prodPlasht.rabMqsto =
                                DataManip.SelectInt64(
                                    "select rm.pk from rabotni_mesta rm, kasi k where k.rab_mesta_fk = rm.pk and k.reg_number = '" +
                                    this.comboKasi.Text.Substring(0, comboKasi.Text.IndexOf(". ")) + "'");

                            FiscKursoveZadai kurs = new FiscKursoveZadai();
                            kurs.FormClosed += new FormClosedEventHandler(this.formEnable2);
                            this.Enabled = false;
                            kurs.ShowDialog();
                                                            });
                        }
                        // the price from the rate found or the one just entered
                        {
                            // Converted as in buttonPlati_Click: multiplied by a line-to-sale
                            // rate, otherwise divided by a sale-to-line rate.
                            if (
                                DataManip.SelectInt(
                                    "select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" +
                                    (String) readArt["ini2"] + "' and b.iniciali ='" + ((String) readArt["iniciali"]) +
                                    "'and a.data = '" + data.Date.ToString("dd.MM.yyyy") +
                                    "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") > 0)
                            {
                                double kurs =
                                    DataManip.SelectDouble(
                                        "select a.kurs_prodava from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" +
                                        (String) readArt["ini2"] + "' and b.iniciali ='" + ((String) readArt["iniciali"]) +
                                        "'and a.data = '" + data.Date.ToString("dd.MM.yyyy") +
                                        "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'");
                                this.prod_list[this.prod_list_count].ed_cena = (double) readArt["ed_cena_dds"] * kurs;
                            }
                            else
                            {
                                if (
                                    DataManip.SelectInt(
                                        "select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" +
                                        (String) readArt["iniciali"] + "' and b.iniciali ='" + ((String) readArt["ini2"]) +
                                        "'and a.data = '" + data.Date.ToString("dd.MM.yyyy") +
                                        "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") > 0)
                                {
                                    double kurs =
                                        DataManip.SelectDouble(
                                            "select a.kurs_prodava from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" +
                                            (String) readArt["iniciali"] + "' and b.iniciali ='" +
                                            ((String) readArt["ini2"]) + "'and a.data = '" +
                                            data.Date.ToString("dd.MM.yyyy") +
                                            "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'");
                                    this.prod_list[this.prod_list_count].ed_cena = (double) readArt["ed_cena_dds"]/kurs;
                                }
                            }
                        }

                        this.prod_list[this.prod_list_count].ed_cena = this.prod_list[this.prod_list_count].ed_cena -
                                                                       (float) readArt["otstypka_procent"]/100*
                                                                       this.prod_list[this.prod_list_count].ed_cena;
                    }

                    this.prod_list_count++;
                }

                // Both names are driven through DatecsFP60: open the receipt with otd and parola,
                // sell, pay and close, with a short sleep after each write to space the commands
                // out.
                if (printer == "Datecs FP-60" || printer == "Datecs FP-1000")
                {
                    DatecsFP60 fp = new DatecsFP60();

                        this.serPort.Write(fp.otvoriProdajba(otd, parola, "1"), 0, fp.otvoriProdajba(otd, parola, "1").Length);

                        System.Threading.Thread.Sleep(100);

                        // artNom starts at 0x21 and goes up by one after each item command; every
                        // command builder below receives it.
                        byte artNom = 0x21;

                        // avans_sum at or below 0, which includes the -1 default when the account
                        // has no oferti, prints each line as "ime - merni_ed" cut to 30
                        // characters. Otherwise one line is printed with the account's reg_number,
                        // avans_sum as price and quantity 1.
                        if (this.avans_sum <= 0)
                        {
                            for (int i = 0; i < this.prod_list_count; i++)
                            {
                                string art_ime = this.prod_list[i].ime + " - " + this.prod_list[i].merni_ed;

                                if (art_ime.Length > 30) art_ime = art_ime.Substring(0, 30);

                                this.serPort.Write(
                                    fp.prodaiArtikul(art_ime, artikul, "+", this.prod_list[i].ed_cena,
                                                     this.prod_list[i].kolichestvo, artNom), 0,
                                    fp.prodaiArtikul(art_ime, artikul, "+", this.prod_list[i].ed_cena,
                                                     this.prod_list[i].kolichestvo, artNom).Length);

                                artNom++;
                                System.Threading.Thread.Sleep(60);
                            }
                        }
                        else
                        {
                            this.serPort.Write(
                                fp.prodaiArtikul(
                                    "Плащане по сметка: " + DataManip.SelectString("select s.reg_number from smetki s where s.pk = '" + GlobalVars.Prodajbi.smetki_fk + "'"), artikul, "+", this.avans_sum, 1, artNom), 0,
                                fp.prodaiArtikul("Плащане по сметка: " + DataManip.SelectString("select s.reg_number from smetki s where s.pk = '" + GlobalVars.Prodajbi.smetki_fk + "'"), artikul, "+",
                                                 this.avans_sum, 1, artNom).Length);
                        }

                        // With two items, the items use 0x21 and 0x22, platiProdajba gets 0x23 and
                        // zatvoriProdajba 0x24; with the single account line, they get 0x21 and
                        // 0x22.
                        System.Threading.Thread.Sleep(80);

                        this.serPort.Write(fp.platiProdajba(artNom), 0, fp.platiProdajba(artNom).Length);

                        System.Threading.Thread.Sleep(200);
                        artNom++;

                        this.serPort.Write(fp.zatvoriProdajba(artNom), 0, fp.zatvoriProdajba(artNom).Length);

                        // Both serPort and the connection are closed here, once the closing
                        // command has been written.
                        this.serPort.Close();
                        cmd.Connection.Close();

                        // The form is closed through Invoke because this handler does not run on
                        // the UI thread.
                        if (this.InvokeRequired)
                        {
                            this.Invoke((MethodInvoker) delegate
                                                            {
                                                                this.Close();
                                                            });
                        }
                }
                else if (printer == "Tremol")
                {
                    // FiscalPrinters.Tremol branch: sells the lines or the single account line as
                    // above, with names cut to 36 characters. It then writes only zatvoriProdajba;
                    // no open or payment command is written, and the form is not closed here.
                    FiscalPrinters.Tremol fp = new FiscalPrinters.Tremol();

                    byte artNom = 0x21;

                    if (this.avans_sum <= 0)
                    {
                        for (int i = 0; i < this.prod_list_count; i++)
                        {
                            string art_ime = this.prod_list[i].ime + " - " + this.prod_list[i].merni_ed;

                             if (art_ime.Length > 36) art_ime = art_ime.Substring(0, 36);

                            this.serPort.Write(
                                fp.prodaiArtikul(art_ime, artikul, "+", this.prod_list[i].ed_cena,
                                                 this.prod_list[i].kolichestvo, artNom), 0,
                                fp.prodaiArtikul(art_ime, artikul, "+", this.prod_list[i].ed_cena,
                                                 this.prod_list[i].kolichestvo, artNom).Length);

                            artNom++;
                            System.Threading.Thread.Sleep(60);
                        }
                    }
                    else
                    {
                        this.serPort.Write(
                            fp.prodaiArtikul(
                                "Плащане по сметка: " + DataManip.SelectString("select s.reg_number from smetki s where s.pk = '" + GlobalVars.Prodajbi.smetki_fk + "'"), artikul, "+", this.avans_sum, 1, artNom), 0,
                            fp.prodaiArtikul("Плащане по сметка: " + DataManip.SelectString("select s.reg_number from smetki s where s.pk = '" + GlobalVars.Prodajbi.smetki_fk + "'"), artikul, "+",
                                             this.avans_sum, 1, artNom).Length);
                    }

                    System.Threading.Thread.Sleep(80);

                    this.serPort.Write(fp.zatvoriProdajba(artNom), 0, fp.zatvoriProdajba(artNom).Length);
                }
            }
            else if (eklZapS)
            {
                // Reached only when the status read stopped printing; eklZapS takes precedence
                // when both it and hartS are set.
                MessageBox.Show(
                    "Не можетe да издадете касов бон, поради запълване на електронната контролна лента. Нужно е да направите отчет с нулиране - Z и след това ще можете да издавате касови бонове.",
                    "Орбис ERP", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (hartS)
            {
                // Shown when only hartS stopped printing.
                MessageBox.Show(
                    "Не можете да издадете касов бон, защото във фискалния принтер няма хартия. Моля сложете нова ролка.",
                    "Орбис ERP", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Change is the typed amount minus the remaining sum, recomputed on each click: 50.00
        /// typed against 37.40 remaining gives 12.60, and the result is negative when less is
        /// typed. Text that does not parse goes to the catch.
        /// </summary>
        private void textResto_Click(object sender, EventArgs e)
        {
            try
            {
                Convertirane convArt = new Convertirane();

                double smetka;
                double plateno;
                double resto;

                smetka = convArt.stringToDouble(this.textOstSuma.Text);
                plateno = convArt.stringToDouble(this.textVBroi.Text);

                resto = plateno - smetka;

                this.textResto.Text = convArt.doubleToMoney(resto, 2);
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Орбис ERP", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
    }
}
