/*
 * Records a payment against a delivery's bill through an ODBC connection, while showing the
 * delivery's earlier payments and how much of the bill is still open. On load it fills the grid
 * and the currency and store lists, asks the stored procedure sel_sum_plashtaniq for the paid and
 * remaining sums, and restores the last store and cash desk from a settings file. Changing the
 * currency either recomputes those sums or, when no exchange rate exists, opens
 * DostValKursoveZadai and disables this form until formEnable runs. buttonPlati_Click checks the
 * input, inserts one plashtaniq row, may mark the delivery and bill paid, and saves the store and
 * cash-desk choice. The parent form is re-enabled whenever this form closes.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Data.Odbc;
using System.Management;
using System.Globalization;

namespace EvteLin
{
    public partial class DostavkaPlashtaForm : Form
    {
        /// <summary>
        /// Owning form; buttonClose_Click, buttonPlati_Click and the FormClosed handler set its
        /// Enabled back to true.
        /// </summary>
        DostavkaForm parent;
        /// <summary>
        /// valuti_fk of the delivery identified by GlobalVars.Dostavki.dostPK, read in the Load
        /// handler and handed to GlobalVars.Dostavki.val1 before the exchange-rate form opens.
        /// </summary>
        long smetkaVal;
        /// <summary>
        /// iniciali of the delivery's currency; comboValuta_SelectedIndexChanged compares it with
        /// the chosen currency and uses it in both exchange-rate counts.
        /// </summary>
        string smetkaValStr;
        
        /// <summary>
        /// Only stores the parent; loading data is left to the Load handler.
        /// </summary>
        public DostavkaPlashtaForm(DostavkaForm form)
        {
            InitializeComponent();
            parent = form;
        }

        
        /// <summary>
        /// Runs when the DostValKursoveZadai form opened by comboValuta_SelectedIndexChanged
        /// closes. It counts rates between val1 and val2 in either direction with no date or is_del
        /// condition, so any stored rate is enough to recompute the sums in the chosen currency;
        /// otherwise the currency selection is cleared. Either way the form is enabled again.
        /// </summary>
        private void formEnable(object sender, FormClosedEventArgs e)
        {
            if (DataManip.SelectInt("select count(*) from valutni_kursove where pyrva_valuti_fk = '" + GlobalVars.Dostavki.val1 + "' and vtora_valuti_fk = '" + GlobalVars.Dostavki.val2 + "' or pyrva_valuti_fk = '" + GlobalVars.Dostavki.val2 + "' and vtora_valuti_fk = '" + GlobalVars.Dostavki.val1 + "'") > 0)
            {
                // Same sum query as in comboValuta_SelectedIndexChanged. It opens con directly, so
                // con must be closed at this point.
                OdbcCommand dbCommand = new OdbcCommand("execute procedure sel_sum_plashtaniq(?, ?, ?)", con);
                dbCommand.Parameters.AddWithValue("@smetki_fk", GlobalVars.Dostavki.smetki_fk);
                dbCommand.Parameters.AddWithValue("@valuti_fk", Convert.ToInt64(selectValue("select pk from valuti where iniciali = ?", comboValuta.Text)));
                dbCommand.Parameters.AddWithValue("@data", dateTimePicker.Text);
                dbCommand.Connection.Open();
                OdbcDataReader dbRead = dbCommand.ExecuteReader();


                // Only the first row is read; sum_plashtaniq and ostatyk are cast to double.
                dbRead.Read();

                Convertirane conv = new Convertirane();
                textPredPlasht.Text = conv.doubleToMoney((double)dbRead["sum_plashtaniq"], 2);

                textOstSuma.Text = conv.doubleToMoney((double)dbRead["ostatyk"], 2);
                // The bill total is the paid sum plus the remainder, e.g. 40 paid and 60 left
                // shows 100, and both payment fields are prefilled with the remaining 60.
                textSmetka.Text = conv.doubleToMoney((double)(double)dbRead["sum_plashtaniq"] + (double)dbRead["ostatyk"], 2);
                textVBroi.Text = textOstSuma.Text;
                textPlashtSuma.Text = textOstSuma.Text;

                dbRead.Close();
                dbCommand.Connection.Close();
            }
            else
            {
                comboValuta.SelectedIndex = -1;
            }
            this.Enabled = true;//plashtanq
        }

        private object selectValue(string sql, params object[] values)
        {
            OdbcCommand dbCommand = new OdbcCommand(sql, con);
            foreach (object value in values)
            {
                dbCommand.Parameters.AddWithValue("@p" + dbCommand.Parameters.Count, value);
            }

            // Opens con only if it is closed and closes only what it opened, so callers that
            // already hold con open keep it open.
            bool opened = con.State != ConnectionState.Open;
            if (opened) con.Open();
            try
            {
                return dbCommand.ExecuteScalar();
            }
            finally
            {
                if (opened) con.Close();
            }
        }

        /// <summary>
        /// Convert.ToString uses the current culture; swapping commas for dots turns a result such
        /// as "12,5" into "12.5".
        /// </summary>
        private string doubleToString(double chislo)
        {
            string vyv = Convert.ToString(chislo);

            vyv = vyv.Replace(',', '.');


            return vyv;
        }

        private double stringToDouble(string str)
        {
            double vyv;
            char decSeparator = Convert.ToChar(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);

            vyv = Convert.ToDouble(str.Replace('.', decSeparator));

            return vyv;
        }

        private void DostavkaPlashtaForm_Load(object sender, EventArgs e)
        {
            try
            {
                // The format is set before anything reads dateTimePicker.Text, because that text
                // is passed as the date to sel_sum_plashtaniq and to the exchange-rate counts.
                dateTimePicker.CustomFormat = "dd.MM.yyyy";
                dateTimePicker.Format = DateTimePickerFormat.Custom;

                con.ConnectionString = GlobalVars.DataBase.conStr;

                OdbcDataAdapter myCommand = new OdbcDataAdapter("", con);
                // Earlier payments of the bill joined through dostavki; the grid columns set below
                // rely on this select order: data, suma, iniciali.
                myCommand.SelectCommand.CommandText = "select a.data, a.suma, v.iniciali from plashtaniq a, smetki b, dostavki c, valuti v where a.smetki_fk = b.pk and c.smetki_fk = b.pk and a.valuti_fk = v.pk and c.pk = ?";
                myCommand.SelectCommand.Parameters.AddWithValue("@dostPK", GlobalVars.Dostavki.dostPK);

                DataSet ds = new DataSet();
                ds.Clear();


                // con is opened by hand and stays open after Fill, so the readers below can reuse
                // it until it is closed after the store list.
                myCommand.SelectCommand.Connection.Open();
                myCommand.Fill(ds, "plashtaniq");

                dataGridView1.DataSource = ds.Tables["plashtaniq"].DefaultView;

                dataGridView1.Columns[0].HeaderText = "Дата";

                dataGridView1.Columns[1].HeaderText = "Сума";
                dataGridView1.Columns[1].Width = 60;

                dataGridView1.Columns[2].HeaderText = "Вал.";
                dataGridView1.Columns[2].Width = 35;

                OdbcDataReader dbRead;
                OdbcCommand dbCommand = new OdbcCommand("select iniciali from valuti where is_del = '0'", con);

                dbRead = dbCommand.ExecuteReader();

                while (dbRead.Read())
                {
                    comboValuta.Items.Add((string)dbRead["iniciali"]);
                }

                dbRead.Close();

                // The same command object is reused; its parameters are cleared after this call
                // because the store query that follows takes none.
                dbCommand.CommandText = "execute procedure sel_sum_plashtaniq(?, ?, ?)";
                dbCommand.Parameters.AddWithValue("@smetki_fk", GlobalVars.Dostavki.smetki_fk);
                // The delivery's own currency key is used here, so the first sums are shown before
                // any currency is selected in the combo.
                dbCommand.Parameters.AddWithValue("@valuti_fk", GlobalVars.Dostavki.valuta);
                dbCommand.Parameters.AddWithValue("@data", dateTimePicker.Text);

                dbRead = dbCommand.ExecuteReader();

                dbRead.Read();

                Convertirane conv = new Convertirane();
                textPredPlasht.Text = conv.doubleToMoney((double)dbRead["sum_plashtaniq"], 2);

                textOstSuma.Text = conv.doubleToMoney((double)dbRead["ostatyk"], 2);
                textSmetka.Text = conv.doubleToMoney((double)(double)dbRead["sum_plashtaniq"] + (double)dbRead["ostatyk"], 2);
                textVBroi.Text = textOstSuma.Text;
                textPlashtSuma.Text = textOstSuma.Text;

                dbRead.Close();
                dbCommand.Parameters.Clear();


                dbCommand.CommandText = "select reg_number, ime from magazini where is_del = '0'";
                dbRead = dbCommand.ExecuteReader();

                while (dbRead.Read())
                {
                    // Item text is "reg_number. ime"; later code recovers reg_number by cutting at
                    // the first ". ", e.g. "12. Central" gives "12".
                    comboMagazini.Items.Add((string)dbRead["reg_number"] + ". " + (string)dbRead["ime"]);
                }

                dbCommand.Connection.Close();

                // Both values must be set before the currency loop below, because selecting an
                // item fires comboValuta_SelectedIndexChanged, which reads smetkaValStr.
                smetkaVal = DataManip.SelectInt64("select d.valuti_fk from dostavki d where d.pk = '" + GlobalVars.Dostavki.dostPK + "'");
                smetkaValStr = DataManip.SelectString("select v.iniciali from dostavki d, valuti v where d.valuti_fk = v.pk and d.pk = '" + GlobalVars.Dostavki.dostPK + "'");



                // One pk lookup per listed currency; the first match is selected, which fires
                // comboValuta_SelectedIndexChanged. If nothing matches, the selection stays at -1.
                for (int i = 0; i < comboValuta.Items.Count; i++)
                {
                    if (GlobalVars.Dostavki.valuta == Convert.ToInt64(selectValue("select pk from valuti where iniciali = ?", comboValuta.Items[i].ToString())))
                    {
                        comboValuta.SelectedIndex = i;
                        break;
                    }
                }

                // The file holds marker lines, each followed by one value line. A missing file
                // throws here, after all data is loaded, and the catch only shows the message.
                StreamReader loadSettings = new StreamReader(AppDomain.CurrentDomain.BaseDirectory + @"conf\Plashtane.fennerel");
                String line = loadSettings.ReadLine();
                while (line != null)
                {
                    switch (line)
                    {
                        case "-Magazin":
                            line = loadSettings.ReadLine();
                            for (int i = 0; i < comboMagazini.Items.Count; i++)
                            {
                                // A value with no matching reg_number leaves the selection
                                // unchanged. Selecting a store fills comboKasi through
                                // comboMagazini_SelectedIndexChanged.
                                if (line == comboMagazini.Items[i].ToString().Substring(0, comboMagazini.Items[i].ToString().IndexOf(". ")))
                                {
                                    comboMagazini.SelectedIndex = i;
                                    break;
                                }
                            }

                            line = loadSettings.ReadLine();

                            break;


                        // comboKasi is still empty unless a store was selected first, so
                        // "-Magazin" must come before "-Kasa" in the file, which is the order
                        // buttonPlati_Click writes.
                        case "-Kasa":
                            line = loadSettings.ReadLine();

                            for (int i = 0; i < comboKasi.Items.Count; i++)
                            {
                                if (line == comboKasi.Items[i].ToString().Substring(0, comboKasi.Items[i].ToString().IndexOf(". ")))
                                {
                                    comboKasi.SelectedIndex = i;
                                    break;
                                }
                            }

                            line = loadSettings.ReadLine();

                            break;

                        // Unknown lines are skipped one at a time.
                        default:

                            line = loadSettings.ReadLine();
                            break;

                    }
                }

            
                loadSettings.Close();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The FormClosed handler also re-enables the parent, so setting it here only makes it
        /// happen before Close runs.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            try
            {
                parent.Enabled = true;
                Close();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonPlati_Click(object sender, EventArgs e)
        {
            try
            {
                // && short-circuits, so stringToDouble only sees a non-empty amount. The amount
                // may not exceed the remaining sum, and a cash desk must be chosen. A store is not
                // checked; with no store selected, the Substring in the store lookup throws before
                // the insert runs, and the catch reports it.
                if((comboValuta.SelectedIndex != -1) && (textVBroi.Text != "") && (stringToDouble(textVBroi.Text) <= stringToDouble(textOstSuma.Text)) && (comboKasi.SelectedIndex > -1))
                {
                    if (RegExChecks.isStrMoney(textVBroi.Text))
                    {
                        int vidPlashtane;

                        // Payment kind: 1 for radioVbroi, 2 for radioSkarta, 3 for
                        // radioBankTransfer, and 1 if none is checked.
                        if (radioVbroi.Checked) vidPlashtane = 1;
                        else if (radioSkarta.Checked) vidPlashtane = 2;
                        else if (radioBankTransfer.Checked) vidPlashtane = 3;
                        else vidPlashtane = 1;


                        // There are twelve ? markers, and the twelve parameters below are added in
                        // the same order; the '0' and null columns are fixed literals.
                        OdbcCommand insertCommand = new OdbcCommand("insert into plashtaniq values(?, '0', ?, ?, null, ?, ?, ?, ?, ?, ?, ?, ?, ?, null)", con);
                        insertCommand.Parameters.AddWithValue("@pk", DataManip.pkGen("plashtaniq"));
                        insertCommand.Parameters.AddWithValue("@reg_number", DataManip.regGen("plashtaniq"));
                        insertCommand.Parameters.AddWithValue("@smetki_fk", GlobalVars.Dostavki.smetki_fk);
                        insertCommand.Parameters.AddWithValue("@data", dateTimePicker.Value.ToString("dd.MM.yyyy"));
                        insertCommand.Parameters.AddWithValue("@chas", DateTime.Now.ToString("HH:mm:ss"));
                        // The grid does not allow user-added rows, so Rows.Count is the number of
                        // earlier payments loaded at startup; with 2 earlier payments this payment
                        // gets 3.
                        insertCommand.Parameters.AddWithValue("@nomer", dataGridView1.Rows.Count + 1);
                        insertCommand.Parameters.AddWithValue("@vid", vidPlashtane);
                        // The amount is sent as text with commas turned into dots, e.g. "12,50"
                        // becomes "12.50".
                        insertCommand.Parameters.AddWithValue("@suma", textVBroi.Text.Replace(',', '.'));
                        // These lookups run while con is still closed, so each selectValue call
                        // opens and closes it itself before the insert opens it again.
                        insertCommand.Parameters.AddWithValue("@kasi_fk", Convert.ToInt64(selectValue("select pk from kasi where reg_number = ?", comboKasi.Text.Substring(0, comboKasi.Text.IndexOf(". ")))));
                        insertCommand.Parameters.AddWithValue("@potrebiteli_fk", Convert.ToInt64(selectValue("select pk from potrebiteli where \"USER\" = ?", GlobalVars.potrebiteli.UserName)));
                        insertCommand.Parameters.AddWithValue("@valuti_fk", Convert.ToInt64(selectValue("select pk from valuti where iniciali = ?", comboValuta.Text)));
                        insertCommand.Parameters.AddWithValue("@magazini_fk", Convert.ToInt64(selectValue("select pk from magazini where reg_number = ?", comboMagazini.Text.Substring(0, comboMagazini.Text.IndexOf(". ")))));
                        // The finally block closes con even if the insert fails; the exception
                        // then reaches the outer catch, and the paid flags and settings are left
                        // untouched.
                        insertCommand.Connection.Open();
                        try
                        {
                            insertCommand.ExecuteNonQuery();
                        }
                        finally
                        {
                            insertCommand.Connection.Close();
                        }

                        // Once the payment is stored, the delivery and its bill are marked paid when
                        // the typed amount equals the remaining sum: "100" against "100.00" counts
                        // as paid in full.
                        if (stringToDouble(textVBroi.Text) == stringToDouble(textPlashtSuma.Text))
                        {
                            DataManip.EditRecord("update dostavki set platena = '1' where pk = '" + GlobalVars.Dostavki.dostPK + "'");

                            DataManip.EditRecord("update smetki set platena = '1' where pk = '" + GlobalVars.Dostavki.smetki_fk + "'");
                        }

                        MessageBox.Show("Плащането е извършено.");

                        // The file is overwritten with the store first and the cash desk second,
                        // matching the order the Load handler needs.
                        StreamWriter saveSettings = new StreamWriter(AppDomain.CurrentDomain.BaseDirectory + @"conf\Plashtane.fennerel");


                        saveSettings.WriteLine("-Magazin");
                        saveSettings.WriteLine(comboMagazini.Text.Substring(0, comboMagazini.Text.IndexOf(". ")));

                        saveSettings.WriteLine("-Kasa");
                        saveSettings.WriteLine(comboKasi.Text.Substring(0, comboKasi.Text.IndexOf(". ")));


                        saveSettings.Close();


                        parent.Enabled = true;
                        Close();
                    }
                    else
                    {
                        MessageBox.Show("Стойността в полето сума е неправилно, моля въведете цяло или дробно число, с най-много две цифри след десеттичната запетая.", "Garrimex софт", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    // Each failing check shows its own message, so several messages can appear one
                    // after another.
                    if(comboValuta.Text == "")
                        MessageBox.Show("Не сте въвели валутата.", "Garrimex софт", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    if(textVBroi.Text == "")
                        MessageBox.Show("Въведете сума за плащане.", "Garrimex софт", MessageBoxButtons.OK, MessageBoxIcon.Information);                    

                    // textPlashtSuma and textOstSuma are always filled with the same text, so this
                    // repeats the upper-limit test from the first condition.
                    if (textVBroi.Text != "" && stringToDouble(textVBroi.Text) > stringToDouble(textPlashtSuma.Text))
                    {
                       MessageBox.Show("Моля въведете сума между 0.01 и " + textPlashtSuma.Text + ".", "Garrimex софт", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    if (comboKasi.SelectedIndex == -1)
                    {
                        MessageBox.Show("Моля въведете касата в която е извършено плащането.", "Garrimex софт", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Setting SelectedIndex to -1 re-enters this handler, and the &gt; -1 guard makes that
        /// call do nothing.
        /// </summary>
        private void comboValuta_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboValuta.SelectedIndex > -1)
            {
                // A prompt appears only when the chosen currency differs from the delivery's and
                // no rate, with is_del '0' on the rate and both currencies, exists for the picker
                // date in either direction. The first count puts the chosen currency first; the
                // second puts it second.
                if ((smetkaValStr != comboValuta.Text) &&
                    (Convert.ToInt32(selectValue("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and b.iniciali = ? and c.iniciali = ? and a.data = ? and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'", this.comboValuta.Text, smetkaValStr, this.dateTimePicker.Text)) == 0) &&
                    (Convert.ToInt32(selectValue("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = ? and b.iniciali = ? and a.data = ? and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'", this.comboValuta.Text, smetkaValStr, this.dateTimePicker.Text)) == 0))
                {
                    if (MessageBox.Show("Избрали сте да платите във валута, за която няма зададен курс. Бихте ли искали да го въведете?", "Garrimex ERP", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // val1 and val2 are what formEnable reads to look for a rate once the
                        // other form closes.
                        GlobalVars.Dostavki.val1 = smetkaVal;
                        GlobalVars.Dostavki.val2 = Convert.ToInt64(selectValue("select pk from valuti where iniciali = ?", comboValuta.Text));

                        DostValKursoveZadai dcz = new DostValKursoveZadai();

                        // The rate form is not modal. Disabling this form keeps the user from
                        // paying until formEnable enables it again.
                        dcz.Show();
                        dcz.FormClosed += new FormClosedEventHandler(formEnable);
                        this.Enabled = false;//plashtane
                    }
                    else
                    {
                        comboValuta.SelectedIndex = -1;
                    }
                }
                else
                {
                    // Same currency, or a rate exists: the paid and remaining sums are recomputed
                    // in the chosen currency. con is opened directly, so it must be closed here,
                    // as it is during load once the lists are filled.
                    OdbcCommand dbCommand = new OdbcCommand("execute procedure sel_sum_plashtaniq(?, ?, ?)", con);
                    dbCommand.Parameters.AddWithValue("@smetki_fk", GlobalVars.Dostavki.smetki_fk);
                    dbCommand.Parameters.AddWithValue("@valuti_fk", Convert.ToInt64(selectValue("select pk from valuti where iniciali = ?", comboValuta.Text)));
                    dbCommand.Parameters.AddWithValue("@data", dateTimePicker.Text);
                    dbCommand.Connection.Open();
                    OdbcDataReader dbRead = dbCommand.ExecuteReader();

                    dbRead.Read();

                    Convertirane conv = new Convertirane();
                    textPredPlasht.Text = conv.doubleToMoney((double)dbRead["sum_plashtaniq"], 2);

                    textOstSuma.Text = conv.doubleToMoney((double)dbRead["ostatyk"], 2);
                    textSmetka.Text = conv.doubleToMoney((double)(double)dbRead["sum_plashtaniq"] + (double)dbRead["ostatyk"], 2);
                    textVBroi.Text = textOstSuma.Text;
                    textPlashtSuma.Text = textOstSuma.Text;

                    dbRead.Close();
                    dbCommand.Connection.Close();
                }
            }
        }

        /// <summary>
        /// Runs on every close, including the window's close box, so the parent is always enabled
        /// again.
        /// </summary>
        private void DostavkaPlashtaForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            parent.Enabled = true;
        }

        private void comboMagazini_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (comboMagazini.SelectedIndex > -1)
                {
                    // Clearing the list drops any earlier cash-desk choice.
                    comboKasi.Items.Clear();

                    // The query has no store condition, so every store gets the same list of
                    // non-deleted kasi rows. con must be closed, since Open is called directly.
                    OdbcCommand dbCommand = new OdbcCommand("select reg_number, nomer from kasi where is_del = '0'", con);
                    dbCommand.Connection.Open();
                    OdbcDataReader dbRead = dbCommand.ExecuteReader();

                    while (dbRead.Read())
                    {
                        // nomer is read as an int; item text is "reg_number. nomer", and the part
                        // before ". " is what the lookups and the settings file use.
                        comboKasi.Items.Add((string)dbRead["reg_number"] + ". " + (int)dbRead["nomer"]);
                    }

                    dbRead.Close();
                    dbCommand.Connection.Close();
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
