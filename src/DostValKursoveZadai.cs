/*
 * Records an exchange rate between two currencies for a chosen date. On load it fills both
 * drop-downs with the initials of currencies whose is_del is '0'. It then preselects them from the
 * pk values in GlobalVars.Dostavki.val2 and val1, in that crossed order. On Enter it checks the
 * inputs and looks up the pk of both chosen currencies and of the current user through
 * SelectScalar. It then inserts one row into valutni_kursove and closes the form. Each database
 * access opens its own ODBC connection from GlobalVars.DataBase.conStr.
 */
using System;
using System.Data.Odbc;
using System.Linq;
using System.Windows.Forms;


namespace EvteLin
{
    public partial class DostValKursoveZadai : Form
    {
        //=====================================================================================
        public DostValKursoveZadai()
        {
            // Creates the controls and wires the Load, FormClosed and Click handlers; it must run
            // before any control is used.
            InitializeComponent();
        }
        //=====================================================================================
        private void buttonEnter_Click(object sender, EventArgs e)
        {
            try
            {
                // Needs both currencies chosen, a count, and at least one of the buy or sell rate.
                if (comboBox1.SelectedIndex > -1 && comboBox2.SelectedIndex > -1 && textbroi1.Text != "" && (textKupuva.Text != "" || textProdava.Text != ""))
                {
                    // The format rules come from RegExChecks. The buy rate may be blank, while the
                    // sell rate is checked as a number directly.
                    if (RegExChecks.isStrInteger(textbroi1.Text) && RegExChecks.isStrNumber(textProdava.Text) &&
                        (textKupuva.Text == "" || RegExChecks.isStrNumber(textKupuva.Text)))
                    {
                        // The outer check guarantees at least one rate, so filling only one blank
                        // box with "0" is enough. The zero is written into the text box itself and
                        // stays visible.
                        if (textKupuva.Text == "")
                        {
                            textKupuva.Text = "0";
                        }
                        else if (textProdava.Text == "")
                        {
                            textProdava.Text = "0";
                        }
                        OdbcConnection conn = new OdbcConnection(GlobalVars.DataBase.conStr);
                        OdbcCommand oCom = new OdbcCommand();
                        oCom.Connection = conn;
                        // The insert names no columns, so its values must follow the table's
                        // column order. There are 16 values and 11 '?' placeholders; the fixed
                        // ones are '0' second, '1' tenth, and null at positions 11, 12 and 16.
                        oCom.CommandText = "insert into valutni_kursove values (" + "?," + "'" + "0" + "'," +
                        "?," +
                        "?," +
                        "?," +
                        "?, " +
                        "?," +
                        "?," +
                        "?, " +
                        "'" + "1" + "', " +
                        "null,null,"+
                        "?, " +
                        "?,"  +
                        "?,"+
                        "null" +
                        ")";
                        // ODBC binds '?' by position, not by name. These eleven AddWithValue calls
                        // must keep the placeholders' order; the names are only labels.
                        oCom.Parameters.AddWithValue("pk", Convert.ToString(DataManip.pkGen("valutni_kursove")));
                        oCom.Parameters.AddWithValue("reg", Convert.ToString(DataManip.regGen("valutni_kursove")));
                        // The date is sent as the picker's text, in the "dd.MM.yyyy" format that
                        // Load sets.
                        oCom.Parameters.AddWithValue("data", dateTimePicker.Text);
                        // SelectScalar returns null when no row matches, and Convert.ToInt64(null)
                        // is 0, so an unknown currency is stored as "0".
                        oCom.Parameters.AddWithValue("val1", Convert.ToString(Convert.ToInt64(SelectScalar("select pk from valuti where iniciali = ?", this.comboBox1.Text))));
                        oCom.Parameters.AddWithValue("val2", Convert.ToString(Convert.ToInt64(SelectScalar("select pk from valuti where iniciali = ?", this.comboBox2.Text))));
                        // Commas become dots so the rates are sent with '.' whichever mark the
                        // user typed.
                        oCom.Parameters.AddWithValue("kupuva", textKupuva.Text.Replace(",", "."));
                        oCom.Parameters.AddWithValue("prodava", textProdava.Text.Replace(",", "."));
                        oCom.Parameters.AddWithValue("broi", textbroi1.Text);
                        oCom.Parameters.AddWithValue("komentar", textKomentar.Text);
                        // USER is quoted as an identifier because USER is an SQL keyword.
                        oCom.Parameters.AddWithValue("potrebitel", Convert.ToString(Convert.ToInt64(SelectScalar("select pk from potrebiteli where \"USER\" = ?", GlobalVars.potrebiteli.UserName))));
                        oCom.Parameters.AddWithValue("rabMqsto", Convert.ToString(GlobalVars.Dostavki.rabMqstoNomer));

                        oCom.Connection.Open();
                        oCom.ExecuteScalar();
                        oCom.Connection.Close();

                        // The form closes only after the insert succeeds. An exception goes to the
                        // catch below and leaves the entries on screen.
                        this.Close();
                    }
                    else if (!RegExChecks.isStrInteger(textbroi1.Text))
                    {
                        // The checks run in the order count, buy, sell, so only the first failing
                        // field is reported.
                        MessageBox.Show("Стойността за брой не вие вярна.", "Примерна фирма", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else if (!RegExChecks.isStrNumber(textKupuva.Text))
                    {
                        MessageBox.Show("Стойността за курс купува не ви е вярна. Моля въведете цяло или дробно число.", "Примерна фирма", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else if (!RegExChecks.isStrNumber(textProdava.Text))
                    {
                        MessageBox.Show("Стойността за курс продава не ви е вярна. Моля въведете цяло или дробно число.", "Примерна фирма", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    // This branch reports only a missing count or both rates missing.
                    if (textbroi1.Text == "")
                    {
                        MessageBox.Show("Моля въведете бройката, за която искате да се разменя главната валута.", "Примерна фирма", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else if (textKupuva.Text == "" && textProdava.Text == "")
                    {
                        MessageBox.Show("Моля въведете курс купува, или курс продава за валутите.", "Примерна фирма", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception from a lookup, the connection or the insert is shown, and the form
                // stays open.
                MessageBox.Show(ex.Message, "Примерна система", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        //=====================================================================================
        private void DostValKursoveZadai_Load(object sender, EventArgs e)
        {
            try
            {
                // Sets the date text format that buttonEnter later sends to the database.
                dateTimePicker.CustomFormat = "dd.MM.yyyy";
                dateTimePicker.Format = DateTimePickerFormat.Custom;

                OdbcDataReader oRead;
                OdbcConnection conn = new OdbcConnection(GlobalVars.DataBase.conStr);
                OdbcCommand oCom = new OdbcCommand();
                // Only currencies not marked deleted are offered. Both lists get the same items in
                // the same order.
                oCom.CommandText = "Select iniciali from valuti where is_del = '0'";
                oCom.Connection = conn;
                oCom.Connection.Open();
                oRead = oCom.ExecuteReader();
                while (oRead.Read())
                {
                    // The (string) cast throws if iniciali is DBNull; the catch below shows that
                    // error.
                    comboBox1.Items.Add((string)oRead["iniciali"]);
                    comboBox2.Items.Add((string)oRead["iniciali"]);
                }
                oRead.Close();
                oCom.Connection.Close();

                // Main is the currency with pk val1, and Second is the one with pk val2.
                string Main = Convert.ToString(SelectScalar("select iniciali from valuti where pk = ?", Convert.ToString(GlobalVars.Dostavki.val1)));
                string Second = Convert.ToString(SelectScalar("select iniciali from valuti where pk = ?", Convert.ToString(GlobalVars.Dostavki.val2)));

                // comboBox1 gets Second and comboBox2 gets Main. A code that is not in the list
                // leaves that box unselected.
                for (int i = 0; i < comboBox1.Items.Count; i++)
                {
                    if (comboBox1.Items[i].ToString() == Second)
                    {
                        comboBox1.SelectedIndex = i;
                        break;
                    }
                }
                for (int i = 0; i < comboBox2.Items.Count; i++)
                {
                    // Reads comboBox1.Items while looping over comboBox2's count. This works
                    // because both lists hold the same items.
                    if (comboBox1.Items[i].ToString() == Main)
                    {
                        comboBox2.SelectedIndex = i;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Примерна система", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        //=====================================================================================
        private static object SelectScalar(string sql, string value)
        {
            // Opens and disposes its own connection on every call, separate from any connection
            // the caller holds.
            using (OdbcConnection c = new OdbcConnection(GlobalVars.DataBase.conStr))
            using (OdbcCommand cmd = new OdbcCommand(sql, c))
            {
                // One positional parameter fills the single '?' in sql.
                cmd.Parameters.AddWithValue("p", value);
                c.Open();
                object r = cmd.ExecuteScalar();
                // DBNull is turned into null, so the callers' Convert.ToString gives "" and
                // Convert.ToInt64 gives 0.
                return r == DBNull.Value ? null : r;
            }
        }
        //=====================================================================================
        private void labelInfo_Click(object sender, EventArgs e)
        {

        }
        //=====================================================================================
        private void DostValKursoveZadai_FormClosed(object sender, FormClosedEventArgs e)
        {
        }
        //=====================================================================================
    }
}
