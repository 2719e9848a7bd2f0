/*
 * Records a payment against the account of the current order, identified by GlobalVars.Porychki.
 * Load fills the grid with the order's earlier payments, fills the currency and shop lists, and
 * calls the stored procedure sel_sum_plashtaniq to show the amount already paid, the remainder and
 * their total. Load then restores the last shop and till from a small conf file. Choosing a
 * currency repeats that calculation in the new currency, or, when no exchange rate exists for the
 * chosen date, can open DostValKursoveZadai and keep this form disabled until formEnable runs on
 * that dialog's close. buttonPlati_Click checks the input, inserts the payment row, writes the
 * shop and till back to the file and re-enables the parent form.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.Odbc;
using System.IO;

namespace EvteLin
{
    public partial class PorychkaPlashtaForm : Form
    {
        /// <summary>
        /// Form passed to the constructor; it is set Enabled again on every close path (close
        /// button, successful payment, FormClosed).
        /// </summary>
        private PorychkaForm parent;
        /// <summary>
        /// Primary key of the order's currency, read in Load; it becomes val1 of the pair handed to
        /// the rate dialog.
        /// </summary>
        private Int64 smetkaVal;
        /// <summary>
        /// Currency code of the order; comboValuta_SelectedIndexChanged skips the rate check when
        /// the chosen code equals it.
        /// </summary>
        private string smetkaValStr;
        public PorychkaPlashtaForm(PorychkaForm form)
        {
            InitializeComponent();
            parent = form;
        }
        /// <summary>
        /// Doubles each single quote so the value fits inside a quoted SQL literal, e.g. O'Ban
        /// becomes O''Ban; null stays null.
        /// </summary>
        private static string escapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// Runs when the rate dialog closes. If a rate now exists for the pair, it recomputes the
        /// sums in the chosen currency and adds the shops to the list again; otherwise it drops the
        /// currency choice. Either way this form is enabled again.
        /// </summary>
        private void formEnable(object sender, FormClosedEventArgs e)
        {
            // AND binds tighter than OR, so this counts rates stored in either direction, (val1,
            // val2) or (val2, val1), with no date filter.
            if (DataManip.SelectInt("select count(*) from valutni_kursove where pyrva_valuti_fk = '" + GlobalVars.Porychki.val1 + "' and vtora_valuti_fk = '" + GlobalVars.Porychki.val2 + "' or pyrva_valuti_fk = '" + GlobalVars.Porychki.val2 + "' and vtora_valuti_fk = '" + GlobalVars.Porychki.val1 + "'") > 0)
            {
                OdbcDataReader br;
                OdbcCommand cmd = new OdbcCommand("execute procedure sel_sum_plashtaniq('" + GlobalVars.Porychki.smetki_fk + "', '" + DataManip.SelectInt64("select pk from valuti where iniciali = '" + escapeSql(comboValuta.Text) + "'") + "', '" + dateTimePicker.Text + "')", con);
                cmd.Connection.Open();
                br = cmd.ExecuteReader();
                // The procedure returns one row. The account total is paid plus remainder, e.g. 30
                // paid and 70 remaining show 100. Both amount boxes start at the remainder, so
                // paying it in full is the default.
                br.Read();

                Convertirane conv = new Convertirane();
                textPredPlasht.Text = conv.doubleToMoney((double)br["sum_plashtaniq"], 2);
                textOstSuma.Text = conv.doubleToMoney((double)br["ostatyk"], 2);
                textSmetka.Text = conv.doubleToMoney((double)br["sum_plashtaniq"] + (double)br["ostatyk"], 2);
                textVBroi.Text = textOstSuma.Text;
                textPlashtSuma.Text = textOstSuma.Text;
                br.Close();

                cmd.CommandText = "select reg_number, ime from magazini where is_del = '0'";

                br = cmd.ExecuteReader();
                while (br.Read())
                {
                    comboMagazini.Items.Add((string)br["reg_number"] + ". " + (string)br["ime"]);
                }

                cmd.Connection.Close();
            }
            else
            {
                // If this changes the index, comboValuta_SelectedIndexChanged runs but does
                // nothing, because it ignores index -1.
                comboValuta.SelectedIndex = -1;
            }
            this.Enabled = true;
        }
        /// <summary>
        /// Formats with the current culture, then swaps a comma for a dot, e.g. 12,5 in a comma
        /// culture becomes "12.5".
        /// </summary>
        private string doubleToString(double chislo)
        {
            string sv = Convert.ToString(chislo);
            sv = sv.Replace(',', '.');

            return sv;
        }
        private double stringToDouble(string str)
        {
            double ch;
            Char s = Convert.ToChar(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            ch = Convert.ToDouble(str.Replace('.', s));

            return ch;
        }

        private void PorychkaPlashtaForm_Load(object sender, EventArgs e)
        {
            try
            {
                // With this format, dateTimePicker.Text is a dd.MM.yyyy string, which the
                // procedure calls and the rate query put straight into SQL as a date.
                dateTimePicker.CustomFormat = "dd.MM.yyyy";
                dateTimePicker.Format = DateTimePickerFormat.Custom;

                con.ConnectionString = GlobalVars.DataBase.conStr;
                OdbcDataAdapter odbc = new OdbcDataAdapter("", con);

                // Links payments to the order through their shared account. Headers are set by
                // index, so the select list must stay in the order date, amount, currency.
                odbc.SelectCommand.CommandText = "select a.data, a.suma, v.iniciali from plashtaniq a, smetki b, porychki c, valuti v where a.smetki_fk = b.pk and c.smetki_fk = b.pk and a.valuti_fk = v.pk and c.pk = '" + GlobalVars.Porychki.PorPK + "'";
                DataSet ds = new DataSet();
                ds.Clear();

                // The connection is opened here so it is still open for the reader commands that
                // follow; Fill leaves an already open connection open.
                odbc.SelectCommand.Connection.Open();
                odbc.Fill(ds, "plashtaniq");
                dataGridView1.DataSource = ds.Tables["plashtaniq"].DefaultView;
                dataGridView1.Columns[0].HeaderText = "Дата";
                dataGridView1.Columns[1].HeaderText = "Сума";
                dataGridView1.Columns[1].Width = 60;
                dataGridView1.Columns[2].HeaderText = "Вал.";
                dataGridView1.Columns[2].Width = 35;

                OdbcDataReader adr;
                OdbcCommand cmd = new OdbcCommand("select iniciali from valuti where is_del = '0'", con);
                adr = cmd.ExecuteReader();
                while (adr.Read())
                {
                    comboValuta.Items.Add((string)adr["iniciali"]);
                }
                adr.Close();
                // This first calculation uses the order's currency key from GlobalVars, before
                // anything is selected in comboValuta.
                cmd.CommandText = "execute procedure sel_sum_plashtaniq('" + GlobalVars.Porychki.smetki_fk + "', '" + GlobalVars.Porychki.valuta + "', '" + dateTimePicker.Text + "')";
                adr = cmd.ExecuteReader();
                adr.Read();

                Convertirane conv = new Convertirane();
                textPredPlasht.Text = conv.doubleToMoney((double)adr["sum_plashtaniq"], 2);
                textOstSuma.Text = conv.doubleToMoney((double)adr["ostatyk"], 2);
                textSmetka.Text = conv.doubleToMoney((double)adr["sum_plashtaniq"] + (double)adr["ostatyk"], 2);
                textVBroi.Text = textOstSuma.Text;
                textPlashtSuma.Text = textOstSuma.Text;
                adr.Close();

                cmd.CommandText = "select reg_number, ime from magazini where is_del = '0'";
                adr = cmd.ExecuteReader();
                while (adr.Read())
                {
                    comboMagazini.Items.Add((string)adr["reg_number"] + ". " + (string)adr["ime"]);
                }

                // The connection is closed here, so each later handler opens and closes con
                // itself.
                cmd.Connection.Close();

                // These must be set before comboValuta.SelectedIndex is set below, because that
                // raises comboValuta_SelectedIndexChanged, which reads smetkaValStr and may pass
                // smetkaVal to the rate dialog.
                smetkaVal = DataManip.SelectInt64("select p.valuti_fk from porychki p where p.pk = '" + GlobalVars.Porychki.PorPK + "'");
                smetkaValStr = DataManip.SelectString("select v.iniciali from porychki p, valuti v where p.valuti_fk = v.pk and p.pk = '" + GlobalVars.Porychki.PorPK + "'");

                // Looks up the key of each listed code until one equals the order currency key,
                // and selects that entry.
                for (int z = 0; z < comboValuta.Items.Count; z++)
                    if (GlobalVars.Porychki.valuta == DataManip.SelectInt64("select pk from valuti where iniciali = '" + escapeSql(comboValuta.Items[z].ToString()) + "'"))
                    {
                        comboValuta.SelectedIndex = z;
                        break;
                    }
                // The file holds marker lines followed by a reg_number line. A shop must be
                // restored before the till, because selecting the shop fills comboKasi;
                // buttonPlati_Click writes them in that order. If the file is missing, the catch
                // below shows the error, and everything loaded before this point stays on screen.
                StreamReader reader = new StreamReader("conf\\Plashtane.fennerel");
                string line;
                line = reader.ReadLine();
                while (line != null)
                {
                    switch (line)
                    {
                        case "-Magazin":
                            line = reader.ReadLine();
                            for (int z = 0; z < comboMagazini.Items.Count; z++)
                            {
                                // Entries read "reg_number. name", so the text before the first ".
                                // " is the reg_number. At the end of the file line is null and
                                // never matches.
                                if (line == comboMagazini.Items[z].ToString().Substring(0, comboMagazini.Items[z].ToString().IndexOf(". ")))
                                {
                                    comboMagazini.SelectedIndex = z;
                                    break;
                                }
                            }
                            // Moves past the value line, so the next loop pass reads the following
                            // marker.
                            line = reader.ReadLine();
                            break;
                        case "-Kasa":
                            line = reader.ReadLine();
                            for (int z = 0; z < comboKasi.Items.Count; z++)
                            {
                                if (line == comboKasi.Items[z].ToString().Substring(0, comboKasi.Items[z].ToString().IndexOf(". ")))
                                {
                                    comboKasi.SelectedIndex = z;
                                    break;
                                }
                            }
                            line = reader.ReadLine();
                            break;
                        default:
                            line = reader.ReadLine();
                            break;
                    }
                }
                reader.Close();
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Тестком ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            try
            {
                parent.Enabled = true;
                Close();
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Тестком ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Saves one payment if the input is valid; otherwise it shows a message for each problem
        /// found.
        /// </summary>
        private void buttonPlati_Click(object sender, EventArgs e)
        {
            try
            {
                // Four conditions must all hold: currency chosen, amount entered, amount no more
                // than the remainder, till chosen. A till can only be chosen after a shop, since
                // comboKasi is filled by the shop handler. stringToDouble runs before isStrMoney,
                // so text that cannot be parsed goes to the catch instead of the format message.
                if (comboValuta.SelectedIndex != -1 && textVBroi.Text != "" && stringToDouble(textVBroi.Text) <= stringToDouble(textOstSuma.Text) && comboKasi.SelectedIndex > -1)
                {
                    if (RegExChecks.isStrMoney(textVBroi.Text))
                    {
                        // Payment type stored as 1, 2 or 3 following the three radio buttons; 1 is
                        // used if none is checked.
                        int platena_vid;
                        if (radioVbroi.Checked)
                            platena_vid = 1;
                        else if (radioSkarta.Checked)
                            platena_vid = 2;
                        else if (radioBankTransfer.Checked)
                            platena_vid = 3;
                        else
                            platena_vid = 1;
                        // Only an exact match with the remainder marks the order and its account
                        // as paid, e.g. 70 against 70.00 does, 69.99 does not.
                        if (stringToDouble(textVBroi.Text) == stringToDouble(textPlashtSuma.Text))
                        {
                            DataManip.EditRecord("update porychki set platena = '1' where pk = '" + GlobalVars.Porychki.PorPK + "'");
                            DataManip.EditRecord("update smetki set platena = '1' where pk = '" + GlobalVars.Porychki.smetki_fk + "'");
                        }

                        // Values are positional, so they must follow the table's column order. The
                        // payment number is the earlier payment count plus one, e.g. two rows in
                        // the grid give 3. The amount is written with a dot. Till, user, currency
                        // and shop keys are looked up by their codes, the date comes from the
                        // picker's Value and the time from the clock.
                        DataManip.EditRecord("insert into plashtaniq values('" + DataManip.pkGen("plashtaniq") + "', '0', '" + DataManip.regGen("plashtaniq") + "', '" + GlobalVars.Porychki.smetki_fk + "', null, '" + dateTimePicker.Value.ToString("dd.MM.yyyy") + "', '" + System.DateTime.Now.ToString("HH:mm:ss") + "', '" + (dataGridView1.Rows.Count + 1) + "', '" + platena_vid + "', '" + textVBroi.Text.Replace(',', '.') + "', '" + DataManip.SelectInt64("select pk from kasi where reg_number = '" + escapeSql(comboKasi.Text.Substring(0, comboKasi.Text.IndexOf(". "))) + "'") + "', '" + DataManip.SelectInt64("select pk from potrebiteli where \"USER\" = '" + escapeSql(GlobalVars.potrebiteli.UserName) + "'") + "', '" + DataManip.SelectInt64("select pk from valuti where iniciali = '" + escapeSql(comboValuta.Text) + "'") + "', '" + DataManip.SelectInt64("select pk from magazini where reg_number = '" + escapeSql(comboMagazini.Text.Substring(0, comboMagazini.Text.IndexOf(". "))) + "'") + "', null)");
                        MessageBox.Show("Плащането е извършено.");

                        // Overwrites the file that Load reads, shop first and till second.
                        StreamWriter saveFile = new StreamWriter("conf\\Plashtane.fennerel");
                        saveFile.WriteLine("-Magazin");
                        saveFile.WriteLine(comboMagazini.Text.Substring(0, comboMagazini.Text.IndexOf(". ")));
                        saveFile.WriteLine("-Kasa");
                        saveFile.WriteLine(comboKasi.Text.Substring(0, comboKasi.Text.IndexOf(". ")));
                        saveFile.Close();

                        parent.Enabled = true;
                        Close();

                    }
                    else
                    {
                        MessageBox.Show("Стойността в полето сума е неправилно, моля въведете цяло или дробно число, с най-много две цифри след десеттичната запетая.", "Тестком", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    // The checks are independent, so several messages can appear one after
                    // another.
                    if(comboValuta.Text == "")
                        MessageBox.Show("Не сте въвели валутата.", "Тестком", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    if (textVBroi.Text == "")
                        MessageBox.Show("Въведете сума за плащане.", "Тестком", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    if (stringToDouble(textVBroi.Text) > stringToDouble(textPlashtSuma.Text))
                    {
                        MessageBox.Show("Моля въведете сума между 0.01 и " + textPlashtSuma.Text + ".", "Тестком", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    if(comboKasi.SelectedIndex == -1)
                    {
                        MessageBox.Show("Моля въведете касата, в която ще се извърши плащането.", "Тестком", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Тестком ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void comboValuta_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboValuta.SelectedIndex > -1)
            {
                // The rate check is skipped when paying in the order's own currency. Otherwise it
                // counts non-deleted rates for the picker's date in both directions, and only when
                // both counts are zero does it offer to enter a rate.
                if (smetkaValStr != comboValuta.Text && (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and b.iniciali = '" + escapeSql(comboValuta.Text) + "' and c.iniciali ='" + escapeSql(smetkaValStr) + "'and a.data = '" + dateTimePicker.Text + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") == 0 && DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + escapeSql(comboValuta.Text) + "' and b.iniciali ='" + escapeSql(smetkaValStr) + "'and a.data = '" + dateTimePicker.Text + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") == 0))
                {
                    if (MessageBox.Show("Избрали сте да платите във валута, за която няма зададен курс. Бихте ли искали да го въведете?", "Тестком ERP", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // The rate dialog reads the pair from GlobalVars.Dostavki, as for the other
                        // screens that open it; formEnable reads it back from GlobalVars.Porychki.
                        GlobalVars.Porychki.val1 = GlobalVars.Dostavki.val1 = smetkaVal;
                        GlobalVars.Porychki.val2 = GlobalVars.Dostavki.val2 = DataManip.SelectInt64("select pk from valuti where iniciali = '" + escapeSql(comboValuta.Text) + "'");
                        // The dialog is modeless. Disabling this form blocks further input until
                        // formEnable, attached to the dialog's FormClosed, enables it again.
                        DostValKursoveZadai pr = new DostValKursoveZadai();
                        pr.Show();
                        pr.FormClosed += new FormClosedEventHandler(formEnable);
                        this.Enabled = false;
                    }
                    else
                    {
                        comboValuta.SelectedIndex = -1;
                    }
                }
                else
                {
                    OdbcDataReader br;
                    // Passes the chosen currency's key and the picker date to the procedure and
                    // refills all amount boxes from its result, which also resets the amount to
                    // pay to the new remainder.
                    OdbcCommand cmd = new OdbcCommand("execute procedure sel_sum_plashtaniq('" + GlobalVars.Porychki.smetki_fk + "', '" + DataManip.SelectInt64("select pk from valuti where iniciali = '" + escapeSql(comboValuta.Text) + "'") + "', '" + dateTimePicker.Text + "')", con);
                    cmd.Connection.Open();
                    br = cmd.ExecuteReader();
                    br.Read();

                    Convertirane conv = new Convertirane();
                    textPredPlasht.Text = conv.doubleToMoney((double)br["sum_plashtaniq"], 2);
                    textOstSuma.Text = conv.doubleToMoney((double)br["ostatyk"], 2);
                    textSmetka.Text = conv.doubleToMoney((double)br["sum_plashtaniq"] + (double)br["ostatyk"], 2);
                    textVBroi.Text = textOstSuma.Text;
                    textPlashtSuma.Text = textOstSuma.Text;
                    br.Close();
                    cmd.Connection.Close();
                }
            }
        }

        /// <summary>
        /// Also covers closing through the title bar, so the parent is never left disabled.
        /// </summary>
        private void PorychkaPlashtaForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            parent.Enabled = true;
        }

        private void comboMagazini_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (comboMagazini.SelectedIndex > -1)
                {
                    // Clearing the items also clears the selected till, so a new till must be
                    // picked after each shop change.
                    comboKasi.Items.Clear();
                    // The query has no shop filter, so every shop gets the same list of
                    // non-deleted tills, shown as "reg_number. nomer".
                    OdbcCommand cmd = new OdbcCommand("select reg_number, nomer from kasi where is_del = '0'", con);
                    cmd.Connection.Open();
                    OdbcDataReader adr = cmd.ExecuteReader();
                    while (adr.Read())
                    {
                        comboKasi.Items.Add((string)adr["reg_number"] + ". " + (int)adr["nomer"]);
                    }
                    adr.Close();
                    cmd.Connection.Close();
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Тестком ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
