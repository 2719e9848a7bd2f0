/*
 * Records a payment against the account of the offer named by GlobalVars.Oferti, and can print a
 * fiscal receipt for a cash payment. On load it fills the grid of earlier payments and the
 * currency and store lists, and calls the stored procedure sel_sum_plashtaniq for the amounts
 * already paid and still owed, which fill the read-only fields. Choosing another currency reruns
 * that procedure. When no exchange rate exists for the date, it opens OfertaValKursoveZadai and
 * resumes in formEnable when that form closes. The designer-made connection con is shared by these
 * handlers and must be closed before another handler opens it, while selectScalar and editRecord
 * use their own connections. The chosen store and register are saved to conf\Plashtane.fennerel
 * after a payment and restored on the next load.
 */
using System.Windows.Forms;
using static EvteLin.FiscalPrinters;
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Data.Odbc;

namespace EvteLin
{
    public partial class OfertaPlashtaForm : Form
    {
        /// <summary>
        /// The form that opened this one; it is re-enabled when this form closes, whether by the
        /// close button, a completed payment or the window itself.
        /// </summary>
        private OfertaForm parent;
        private String val_plashtane;
        /// <summary>
        /// Primary key of the offer's own currency, read on load; it becomes GlobalVars.Oferti.val1
        /// when a missing rate is to be entered.
        /// </summary>
        private Int64 smetkaVal;
        /// <summary>
        /// Initials of the offer's currency. comboValuta_SelectedIndexChanged compares the chosen
        /// item with this value, so it must be set before the load handler selects the first
        /// currency.
        /// </summary>
        private String smetkaValStr;

        public OfertaPlashtaForm(OfertaForm form)
        {
            InitializeComponent();
            parent = form;
        }

        /// <summary>
        /// Handler hooked to the rate-entry form's FormClosed event. It re-enables this form and
        /// then either reloads the amounts for the chosen currency or, when the pair still has no
        /// rate, clears the currency choice.
        /// </summary>
        private void formEnable(object sender, FormClosedEventArgs e)
        {
            this.Enabled = true;
            // AND binds tighter than OR, so this counts rates stored for the pair in either order,
            // (val1, val2) or (val2, val1); no date condition is applied here.
            if (Convert.ToInt32(selectScalar("select count(*) from valutni_kursove where pyrva_valuti_fk = ? and vtora_valuti_fk = ? or pyrva_valuti_fk = ? and vtora_valuti_fk = ?", GlobalVars.Oferti.val1, GlobalVars.Oferti.val2, GlobalVars.Oferti.val2, GlobalVars.Oferti.val1)) > 0)
            {
                OdbcDataReader reader;
                OdbcCommand com = new OdbcCommand("execute procedure sel_sum_plashtaniq(?, ?, ?)", con);
                // The procedure takes the account key, the currency key and the picker's date text
                // in that order, because ODBC binds the ? markers by position.
                addParams(com, GlobalVars.Oferti.smetki_fk, Convert.ToInt64(selectScalar("select pk from valuti where iniciali = ?", comboValuta.Text)), dateTimePicker.Text);
                com.Connection.Open();
                reader = com.ExecuteReader();
                reader.Read();


                Convertirane convert = new Convertirane();

                this.textPredPlasht.Text = convert.doubleToMoney((double)reader["sum_plashtaniq"], 2);
                this.textOstSuma.Text = convert.doubleToMoney((double)reader["ostatyk"], 2);
                // The account total is rebuilt as paid plus remaining: 30.00 paid and 70.00 left
                // shows 100.00.
                this.textSmetka.Text = convert.doubleToMoney((double)reader["sum_plashtaniq"] + (double)reader["ostatyk"], 2);
                // The cash field and the payment-sum field both start at the remainder, so the
                // default entry settles the account in full.
                this.textVBroi.Text = textOstSuma.Text;
                this.textPlashtSuma.Text = textOstSuma.Text;
                reader.Close();

                com.Parameters.Clear();
                // Parameters are cleared because the command object is reused and this query has
                // no markers.
                com.CommandText = "select reg_number, ime from magazini where is_del = '0'";
                reader = com.ExecuteReader();
                while (reader.Read())
                {
                    comboMagazini.Items.Add((String)reader["reg_number"] + ". " + (String)reader["ime"]);
                }

                com.Connection.Close();
            }
            else
            {
                // Setting the index to -1 fires comboValuta_SelectedIndexChanged again, which does
                // nothing for -1.
                comboValuta.SelectedIndex = -1;
            }
        }

        private String doubleToString(Double chislo)
        {
            String str = Convert.ToString(chislo);
            str = str.Replace(',', '.');
            return str;
        }

        private Double stringToDouble(String str)
        {
            Double chislo;
            char sep = Convert.ToChar(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            chislo = Convert.ToDouble(str.Replace('.', sep));
            return chislo;
        }

        /// <summary>
        /// Appends one positional parameter named "?" per value, in the order given, sending null
        /// as DBNull. The values must follow the order of the ? markers in the SQL, and parameters
        /// already on the command stay in front of the new ones.
        /// </summary>
        private void addParams(OdbcCommand cmd, params object[] values)
        {
            foreach (object value in values)
            {
                cmd.Parameters.AddWithValue("?", value ?? DBNull.Value);
            }
        }

        /// <summary>
        /// Runs a one-value query on a fresh connection that is opened and disposed here, so it can
        /// be called while con is open. Both a missing row and a database null come back as null,
        /// which Convert.ToInt64 and Convert.ToInt32 turn into 0 and Convert.ToString into an empty
        /// string.
        /// </summary>
        private object selectScalar(String sql, params object[] values)
        {
            using (OdbcConnection c = new OdbcConnection(GlobalVars.DataBase.conStr))
            using (OdbcCommand cmd = new OdbcCommand(sql, c))
            {
                addParams(cmd, values);
                c.Open();
                object result = cmd.ExecuteScalar();
                return result == DBNull.Value ? null : result;
            }
        }

        /// <summary>
        /// Executes one insert or update on its own fresh connection. No transaction is opened
        /// here, so consecutive calls run as separate statements, and nothing here undoes an
        /// earlier call when a later one fails.
        /// </summary>
        private void editRecord(String sql, params object[] values)
        {
            using (OdbcConnection c = new OdbcConnection(GlobalVars.DataBase.conStr))
            using (OdbcCommand cmd = new OdbcCommand(sql, c))
            {
                addParams(cmd, values);
                c.Open();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Builds the form's starting state, and the order of the steps matters. con is opened for
        /// the grid fill, reused for the currency, amount and store queries, and closed before the
        /// currency is selected. It must be closed then because selecting an item fires handlers
        /// that open con themselves, and opening an already open connection throws. Any failure
        /// jumps to the message box and leaves the remaining setup undone.
        /// </summary>
        private void OfertaPlashtaForm_Load(object sender, EventArgs e)
        {
            try
            {
                this.dateTimePicker.CustomFormat = "dd.MM.yyyy";
                this.dateTimePicker.Format = DateTimePickerFormat.Custom;
                con.ConnectionString = GlobalVars.DataBase.conStr;

                OdbcDataAdapter adapt = new OdbcDataAdapter("", con);
                // Lists each payment on the account that belongs to the current offer, with date,
                // amount and currency initials; the three columns are renamed below by index, so
                // their order here matters.
                adapt.SelectCommand.CommandText = "select a.data, a.suma, v.iniciali from plashtaniq a, smetki b, oferti c, valuti v where a.smetki_fk = b.pk and c.smetki_fk = b.pk and a.valuti_fk = v.pk and c.pk = ?";
                addParams(adapt.SelectCommand, GlobalVars.Oferti.ofertaPK);
                DataSet dataSet = new DataSet();
                dataSet.Clear();
                // The connection is opened before Fill, so Fill leaves it open for the commands
                // that follow.
                adapt.SelectCommand.Connection.Open();
                adapt.Fill(dataSet, "plashtaniq");
                this.dataGridView1.DataSource = dataSet.Tables["plashtaniq"].DefaultView;
                this.dataGridView1.Columns[0].HeaderText = "Дата";
                this.dataGridView1.Columns[1].HeaderText = "Сума";
                this.dataGridView1.Columns[1].Width = 60;
                this.dataGridView1.Columns[2].HeaderText = "Вал.";
                this.dataGridView1.Columns[2].Width = 35;

                OdbcDataReader reader;
                OdbcCommand com = new OdbcCommand("select iniciali from valuti where is_del = '0'", con);

                reader = com.ExecuteReader();
                while (reader.Read())
                {
                    comboValuta.Items.Add((String)reader["iniciali"]);
                }
                reader.Close();

                com.CommandText = "execute procedure sel_sum_plashtaniq(?, ?, ?)";
                // The first query added no parameters, so this binds exactly three: the account
                // key, the currency key GlobalVars.Oferti.valuta and the date text.
                addParams(com, GlobalVars.Oferti.smetki_fk, GlobalVars.Oferti.valuta, dateTimePicker.Text);
                reader = com.ExecuteReader();
                reader.Read();

                Convertirane convert = new Convertirane();

                this.textPredPlasht.Text = convert.doubleToMoney((double)reader["sum_plashtaniq"], 2);
                this.textOstSuma.Text = convert.doubleToMoney((double)reader["ostatyk"], 2);
                this.textSmetka.Text = convert.doubleToMoney((double)reader["sum_plashtaniq"] + (double)reader["ostatyk"], 2);
                this.textVBroi.Text = textOstSuma.Text;
                this.textPlashtSuma.Text = textOstSuma.Text;
                reader.Close();

                com.Parameters.Clear();
                com.CommandText = "select reg_number, ime from magazini where is_del = '0'";
                reader = com.ExecuteReader();
                while (reader.Read())
                {
                    comboMagazini.Items.Add((String)reader["reg_number"] + ". " + (String)reader["ime"]);
                }
                // Closed here so that the handlers fired by the selections below can open con
                // themselves.
                com.Connection.Close();

                // Read before the currency is selected, because that selection fires
                // comboValuta_SelectedIndexChanged, which compares against smetkaValStr and may
                // use smetkaVal.
                smetkaVal = Convert.ToInt64(selectScalar("select o.valuti_fk from oferti o where o.pk = ?", GlobalVars.Oferti.ofertaPK));
                smetkaValStr = Convert.ToString(selectScalar("select v.iniciali from oferti o, valuti v where o.valuti_fk = v.pk and o.pk = ?", GlobalVars.Oferti.ofertaPK));

                // Looks up the key of each listed currency and selects the first one equal to
                // GlobalVars.Oferti.valuta. If none matches, nothing is selected and the amounts
                // stay as loaded above.
                for (int i = 0; i < comboValuta.Items.Count; i++)
                {
                    if (GlobalVars.Oferti.valuta == Convert.ToInt64(selectScalar("select pk from valuti where iniciali = ?", comboValuta.Items[i].ToString())))
                    {
                        comboValuta.SelectedIndex = i;
                        break;
                    }
                }

                StreamReader sr;

                // The file holds marker lines, each followed by a value line: "-Magazin" then a
                // store registration number, "-Kasa" then a register registration number; other
                // lines are skipped one at a time. "-Magazin" must come first, since selecting the
                // store refills comboKasi and clears any register chosen before it. If the file is
                // missing, the reader throws, but this is the last step, so the form is already
                // filled and only the message box follows.
                sr = new System.IO.StreamReader("conf\\Plashtane.fennerel");

                String line = sr.ReadLine();
                while (line != null)
                {
                    switch (line)
                    {
                        case "-Magazin":
                            line = sr.ReadLine();
                            for (int i = 0; i < comboMagazini.Items.Count; i++)
                            {
                                // The saved value is compared with the item text before its first
                                // ". "; for an item "12. Name" that is "12".
                                if (line == comboMagazini.Items[i].ToString().Substring(0, comboMagazini.Items[i].ToString().IndexOf(". ")))
                                {
                                    comboMagazini.SelectedIndex = i;
                                    break;
                                }
                            }
                            // Reads past the value line so that the loop continues with the next
                            // marker.
                            line = sr.ReadLine();
                            break;
                        case "-Kasa":
                            line = sr.ReadLine();
                            for (int i = 0; i < comboKasi.Items.Count; i++)
                            {
                                if (line == comboKasi.Items[i].ToString().Substring(0, comboKasi.Items[i].ToString().IndexOf(". ")))
                                {
                                    comboKasi.SelectedIndex = i;
                                    break;
                                }
                            }
                            line = sr.ReadLine();
                            break;
                        default:
                            line = sr.ReadLine();
                            break;
                    }
                }

                sr.Close();
            }
            catch (Exception se)
            {
                MessageBox.Show(se.Message, "Оазис ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            try
            {
                parent.Enabled = true;
                this.Close();
            }
            catch (Exception se)
            {
                MessageBox.Show(se.Message, "Оазис ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Validates the input, stores the payment, optionally prints a receipt and saves the
        /// chosen store and register. A selected register also means a selected store, because
        /// comboKasi is filled only when a store is chosen, so the Substring calls on
        /// comboMagazini.Text below get a text that contains ". ".
        /// </summary>
        private void buttonPlati_Click(object sender, EventArgs e)
        {
            try
            {
                // The empty-text test comes before stringToDouble and short-circuits it. Text that
                // cannot be parsed throws inside this condition and goes to the catch, so the
                // format message further down shows only for numbers that isStrMoney rejects.
                if (comboValuta.SelectedIndex != -1 && textVBroi.Text != "" && stringToDouble(this.textVBroi.Text) <= stringToDouble(this.textOstSuma.Text) && comboKasi.SelectedIndex > -1)
                {
                    if (RegExChecks.isStrMoney(textVBroi.Text))
                    {
                        int nachinPlashtane;

                        // Maps the radio buttons to payment-method codes: 1 for cash, 2 for card
                        // and 3 for bank transfer; the final else also gives 1.
                        if (radioVbroi.Checked)
                            nachinPlashtane = 1;
                        else if (radioSkarta.Checked)
                            nachinPlashtane = 2;
                        else if (radioBankTransfer.Checked)
                            nachinPlashtane = 3;
                        else
                            nachinPlashtane = 1;

                        // The offer and the account are marked paid only when the entered amount
                        // equals the remainder shown. An equal value written differently, such as
                        // "100" against "100.00", also counts as paid in full.
                        if (stringToDouble(textVBroi.Text) == stringToDouble(textPlashtSuma.Text))
                        {
                            editRecord("update oferti set platena = '1' where pk = ?", GlobalVars.Oferti.ofertaPK);
                            editRecord("update smetki set platena = '1' where pk = ?", GlobalVars.Oferti.smetki_fk);
                        }
                        
                        // Values go into plashtaniq by column position with no column list, so
                        // their order must follow the table's columns. The sequence value is the
                        // number of rows in the earlier-payments grid plus one: with two earlier
                        // payments, this one gets 3. The amount keeps the typed text with any
                        // comma turned into a dot. The register and store keys are looked up by
                        // the registration number cut from the front of each combo item.
                        editRecord("insert into plashtaniq values(?, '0', ?, ?, null, ?, ?, ?, ?, ?, ?, ?, ?, ?, null)",
                            DataManip.pkGen("plashtaniq"),
                            DataManip.regGen("plashtaniq"),
                            GlobalVars.Oferti.smetki_fk,
                            this.dateTimePicker.Value.ToString("dd.MM.yyyy"),
                            DateTime.Now.ToString("HH:mm:ss"),
                            this.dataGridView1.Rows.Count + 1,
                            nachinPlashtane,
                            this.textVBroi.Text.Replace(',', '.'),
                            Convert.ToInt64(selectScalar("select pk from kasi where reg_number = ?", this.comboKasi.Text.Substring(0, comboKasi.Text.IndexOf(". ")))),
                            Convert.ToInt64(selectScalar("select pk from potrebiteli where \"USER\" = ?", GlobalVars.potrebiteli.UserName)),
                            Convert.ToInt64(selectScalar("select pk from valuti where iniciali = ?", this.comboValuta.Text)),
                            Convert.ToInt64(selectScalar("select pk from magazini where reg_number = ?", this.comboMagazini.Text.Substring(0, this.comboMagazini.Text.IndexOf(". ")))));

                        MessageBox.Show("Плащането е извършено.");

                        // Set when a receipt is printed; the form then stays open instead of
                        // closing after the payment.
                        bool kasova_b = false;

                        if (checkKasovaBelejka.Checked && radioVbroi.Checked)
                        {
                            kasova_b = true;
                            val_plashtane = comboValuta.Text;

                            StreamReader sr;
                            // The printer file alternates a label line and a value line, and each
                            // discarded ReadLine skips a label. The values taken are the model,
                            // port, baud rate, a check value, the operator number and the operator
                            // password, in that order.
                            sr = System.IO.File.OpenText("conf\\FiscalPrinter.fennerel");

                            sr.ReadLine();
                            String model = sr.ReadLine();
                            sr.ReadLine();
                            String comPort = sr.ReadLine();
                            sr.ReadLine();
                            int baudRat = Convert.ToInt32(sr.ReadLine());
                            sr.ReadLine();
                            String check = sr.ReadLine();
                            sr.ReadLine();
                            String opNumber = sr.ReadLine();
                            sr.ReadLine();
                            String opPassword = sr.ReadLine();

                            // The model line must match one of these three texts exactly; any
                            // other value prints nothing, while the payment stays recorded.
                            if (model == "Datecs FP-1000")
                            {
                                DatecsFP1000 dfp = new DatecsFP1000();

                                // For the two Datecs models the command is written to serPort, which
                                // is opened on the configured port for the write.
                                pishiDatecs(comPort, baudRat, dfp.izpratiKomanda(62, 32));
                            }
                            else if (model == "Datecs FP-60")
                            {
                                DatecsFP60 dfp = new DatecsFP60();

                                pishiDatecs(comPort, baudRat, dfp.izpratiKomanda(62, 32));
                            }
                            else if (model == "Tremol")
                            {

                                Tremol.FP dfp = new Tremol.FP();
                                // A new port object, separate from serPort, is opened for the
                                // Tremol driver and closed after the receipt.
                                System.IO.Ports.SerialPort SerialPortX = new System.IO.Ports.SerialPort(comPort, baudRat);

                                if (!SerialPortX.IsOpen)
                                {
                                    SerialPortX.Open();
                                }

                                dfp.OpenPort(SerialPortX, 5);

                                dfp.OpenFiscalReceipt(Convert.ToInt32(opNumber), opPassword, false, false, true);
                                // The sold amount is parsed with stringToDouble, as in the
                                // balance check earlier.
                                dfp.SellItem("Авансово плащане", 'Б', Convert.ToDecimal(stringToDouble(textVBroi.Text)), Convert.ToDecimal(1), Convert.ToDecimal(0), true);
                                // The sale is closed as paid in cash, which matches the cash-only
                                // condition above; then the paper is cut, and the driver's port is
                                // closed before the serial port itself.
                                dfp.CloseReceiptInCash();
                                dfp.PaperCut();
                                dfp.ClosePort();

                                if (SerialPortX.IsOpen)
                                {
                                    SerialPortX.Close();
                                }
                            }
                        }
                        
                        // Overwrites the file that the load handler reads, in the same
                        // marker-then-value order, so the next payment form starts with this store
                        // and register. It is written after printing, so a printer failure skips
                        // it, while the payment rows above are already stored.
                        System.IO.StreamWriter sw = new System.IO.StreamWriter("conf\\Plashtane.fennerel");
                        
                        sw.WriteLine("-Magazin");
                        sw.WriteLine(this.comboMagazini.Text.Substring(0, comboMagazini.Text.IndexOf(". ")));
                        sw.WriteLine("-Kasa");
                        sw.WriteLine(this.comboKasi.Text.Substring(0, comboKasi.Text.IndexOf(". ")));
                        
                        sw.Close();

                        // Without a receipt, the parent is re-enabled and the form closes; after a
                        // receipt, the form stays open.
                        if (!kasova_b)
                        {
                            parent.Enabled = true;
                            this.Close();
                        }
                    }
                    else
                    {
                        MessageBox.Show("Стойността в полето сума е неправилно, моля въведете цяло или дробно число, с най-много две цифри след десеттичната запетая.", "Оазис Системи", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    // Each failed condition gets its own message, so several may appear in a row.
                    // The amount test compares against textPlashtSuma, which each refresh sets to
                    // the same text as the textOstSuma used in the guard.
                    if (comboValuta.Text == "")
                        MessageBox.Show("Не сте въвели валутата.", "Оазис Системи", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    if (textVBroi.Text == "")
                        MessageBox.Show("Въведете сума за плащане.", "Оазис Системи", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    if (stringToDouble(this.textVBroi.Text) > stringToDouble(this.textPlashtSuma.Text))
                    {
                        MessageBox.Show("Моля въведете сума между 0.01 и " + textPlashtSuma.Text + ".", "Оазис Системи", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    if (comboKasi.SelectedIndex == -1)
                    {
                        MessageBox.Show("Моля въведете касата, в която ще се извърши плащането.", "Оазис Системи", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception se)
            {
                MessageBox.Show(se.Message, "Оазис ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes a Datecs command to serPort, opened on the given port for the write and closed
        /// after it, also if the write fails.
        /// </summary>
        private void pishiDatecs(string port, int bps, byte[] komanda)
        {
            serPort.PortName = port;
            serPort.BaudRate = bps;
            serPort.Open();
            try
            {
                serPort.Write(komanda, 0, komanda.Length);
            }
            finally
            {
                serPort.Close();
            }
        }

        /// <summary>
        /// Checks that a rate links the chosen currency to the offer's currency on the picker's
        /// date. The same currency needs no rate. Otherwise a non-deleted rate row for that date
        /// must exist with the currencies in either order, checked first as (chosen, offer) and
        /// then as (offer, chosen). With a rate, the amounts are reloaded for the chosen currency;
        /// without one, the user may open the rate-entry form, or the choice is cleared.
        /// </summary>
        private void comboValuta_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the choice sets the index to -1 and fires this handler again; this test
            // makes that second call do nothing.
            if (comboValuta.SelectedIndex > -1)
            {
                bool valutni2 = false;

                if (smetkaValStr != comboValuta.Text)
                {
                    if (Convert.ToInt32(selectScalar("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and b.iniciali = ? and c.iniciali = ? and a.data = ? and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'", comboValuta.Text, smetkaValStr, dateTimePicker.Text)) == 0)
                    {
                        if (Convert.ToInt32(selectScalar("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = ? and b.iniciali = ? and a.data = ? and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'", comboValuta.Text, smetkaValStr, dateTimePicker.Text)) != 0)
                        {
                            valutni2 = true;
                        }
                    }
                    else
                    {
                        valutni2 = true;
                    }
                }
                else
                {
                    valutni2 = true;
                }

                if (!valutni2)
                {
                    if (MessageBox.Show("Избрали сте да платите във валута, за която няма зададен курс. Бихте ли искали да го въведете?", "Оазис ERP", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // val1 and val2 are read again by formEnable when the rate form closes, to
                        // check the pair and reload the amounts.
                        GlobalVars.Oferti.val1 = smetkaVal;
                        GlobalVars.Oferti.val2 = Convert.ToInt64(selectScalar("select pk from valuti where iniciali = ?", comboValuta.Text));

                        OfertaValKursoveZadai zadai = new OfertaValKursoveZadai();

                        // The rate form is shown modeless and this form is disabled; formEnable
                        // re-enables it once the rate form closes.
                        zadai.Show();
                        zadai.FormClosed += new FormClosedEventHandler(formEnable);
                        this.Enabled = false;
                    }
                    else
                    {
                        this.comboValuta.SelectedIndex = -1;
                    }
                }
                else
                {

                    // Same refresh as in the load handler, but with the chosen currency's key; con
                    // must be closed on entry, since it is opened here.
                    OdbcCommand com = new OdbcCommand("execute procedure sel_sum_plashtaniq(?, ?, ?)", con);
                    addParams(com, GlobalVars.Oferti.smetki_fk, Convert.ToInt64(selectScalar("select pk from valuti where iniciali = ?", comboValuta.Text)), dateTimePicker.Text);
                    com.Connection.Open();
                    OdbcDataReader reader = com.ExecuteReader();
                    reader.Read();
                    Convertirane convert = new Convertirane();
                    this.textPredPlasht.Text = convert.doubleToMoney((double)reader["sum_plashtaniq"], 2);
                    this.textOstSuma.Text = convert.doubleToMoney((double)reader["ostatyk"], 2);
                    this.textSmetka.Text = convert.doubleToMoney((double)reader["sum_plashtaniq"] + (double)reader["ostatyk"], 2);
                    this.textVBroi.Text = textOstSuma.Text;
                    this.textPlashtSuma.Text = textOstSuma.Text;
                    reader.Close();
                    com.Connection.Close();

                }
            }
        }

        /// <summary>
        /// Re-enables the parent on every close path, including the window's own close box.
        /// </summary>
        private void OfertaPlashtaForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            parent.Enabled = true;
        }

        /// <summary>
        /// Refills the register list whenever a store is chosen. The query lists each register that
        /// is not deleted, with no condition on the selected store, and clearing the items drops
        /// any earlier register choice.
        /// </summary>
        private void comboMagazini_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (comboMagazini.SelectedIndex > -1)
                {
                    comboKasi.Items.Clear();

                    OdbcCommand com = new OdbcCommand("select reg_number, nomer from kasi where is_del = '0'", con);

                    com.Connection.Open();

                    OdbcDataReader reader = com.ExecuteReader();

                    while(reader.Read())
                    {
                        // Items read "reg_number. nomer"; the text before the first ". " is later
                        // used to find the register's key and is saved to the settings file.
                        comboKasi.Items.Add((String)reader["reg_number"] + ". " + (int)reader["nomer"]);
                    }

                    reader.Close();

                    com.Connection.Close();
                }
            }
            catch (Exception se)
            {
                MessageBox.Show(se.Message, "Оазис ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void serPort_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
        }
    }
}
