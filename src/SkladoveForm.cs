/*
 * Lists, adds, edits and soft-deletes warehouse rows in table skaldove. On load, both combo boxes
 * are filled with "reg_number. ime" strings from magazini and skaldove, and the grid is bound
 * through the designer adapter DA. The fields nov_star and starPK carry the mode between handlers:
 * buttonChange_Click loads a row and switches to edit mode, and buttonSave_Click then updates that
 * row instead of inserting, and returns to insert mode after saving. The shared con/com pair is
 * opened and closed around each reader, while grid loads use the designer connection. Every
 * handler catches exceptions and shows the message in a box.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Linq;
using System.Windows.Forms;

namespace EvteLin
{
    public partial class SkladoveForm : Form
    {
        /// <summary>
        /// Save mode: 1 makes buttonSave_Click insert a new row, 2 makes it update the row whose
        /// key is in starPK. Only buttonChange_Click sets it to 2, and each successful save sets it
        /// back to 1.
        /// </summary>
        short nov_star = 1;
        /// <summary>
        /// Key of the warehouse loaded by buttonChange_Click; it is read only when nov_star is 2.
        /// </summary>
        long starPK;
        
        public SkladoveForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' SQL literal, for example
        /// O'Neil becomes O''Neil. A null value gives an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// A space in the text means an unfilled mask position and gives "00:00:00". Otherwise the
        /// first five characters, for example "14:30", are checked as "14:30:00", and "14:30" is
        /// returned on success. Text shorter than five characters makes Substring throw, so the
        /// catch shows the message and returns "".
        /// </summary>
        private string ConvertTime(MaskedTextBox maskedTextBox)
        {
            try
            {
                if (maskedTextBox.Text.Contains(" ")) return "00:00:00";
                else {
                    if (RegExChecks.isStrHour(maskedTextBox.Text.Substring(0, 5) + ":00")) return maskedTextBox.Text.Substring(0, 5);
                    else return "00:00:00";
                }
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "";
            }
        }

        /// <summary>
        /// Resets the entry tab to its defaults. The store combo is cleared before the address and
        /// city, so any address and city that a store selection filled in are also wiped. Checking
        /// radioMagazin re-enables the store combo through radioMagazin_CheckedChanged.
        /// </summary>
        private void clearAll()
        {
            try
            {
                comboIme.Text = "";
                comboMagazin.SelectedIndex = -1;
                radioMagazin.Checked = true;
                textAdres.Text = "";
                textGrad.Text = "";
                textDyrjava.Text = "България";
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        
        /// <summary>
        /// The field initializer runs before the constructor, so GlobalVars.DataBase.conStr must
        /// already be set when the form is created. com is reused by the load, change and
        /// store-selection handlers, and each of them closes the connection again on its normal
        /// path.
        /// </summary>
        OdbcConnection con = new OdbcConnection(GlobalVars.DataBase.conStr);
        OdbcCommand com = new OdbcCommand();
        private void SkladoveForm_Load(object sender, EventArgs e)
        {
            try
            {
                com.Connection = con;
                // Joins reg_number and ime with ". " into one column aliased ime, for example "12.
                // Central". buttonSave_Click recovers the reg_number as the text before the first
                // ". ", and buttonChange_Click matches items against this same format.
                com.CommandText = "select reg_number||'. '||ime ime from magazini where is_del = '0'";
                com.Connection.Open();
                OdbcDataReader read = com.ExecuteReader();
                while (read.Read())  comboMagazin.Items.Add((string)read["ime"]);
                read.Close();

                // Existing warehouse names in the same "reg_number. ime" format become choices in
                // comboIme, which stays editable free text.
                com.CommandText = "select reg_number||'. '||ime ime from skaldove where is_del = '0'";
                read = com.ExecuteReader();
                while (read.Read()) comboIme.Items.Add((string)read["ime"]);
                com.Connection.Close();
                
                // DA.Fill opens the designer connection and closes it again itself, so no explicit
                // Open is needed for the grid.
                connection.ConnectionString = GlobalVars.DataBase.conStr;
                DA.SelectCommand.Connection = connection;
                DA.SelectCommand.CommandText = "select s.reg_number, s.ime sklad, s.adres, s.grad, s.dyrjava, s.sklad_reg, s.opisanie, s.zabelejka, s.otvoren_na from skaldove s where s.is_del = '0'";
                DataSet dataSet = new DataSet();
                DA.Fill(dataSet);
                dataGrid.DataSource = dataSet.Tables[0].DefaultView;
                // Column indices follow the select list. Column 0 must stay reg_number because
                // buttonChange_Click and buttonDelete_Click read Cells[0] as the lookup key.
                dataGrid.Columns[0].HeaderText = "Номер";
                dataGrid.Columns[0].Width = 80;
                dataGrid.Columns[1].HeaderText = "Име склад";
                dataGrid.Columns[1].Width = 90;
                dataGrid.Columns[2].HeaderText = "Адрес";
                dataGrid.Columns[2].Width = 100;
                dataGrid.Columns[3].HeaderText = "Град";
                dataGrid.Columns[3].Width = 85;
                dataGrid.Columns[4].HeaderText = "Държава";
                dataGrid.Columns[4].Width = 85;
                dataGrid.Columns[5].HeaderText = "Рег. номер";
                dataGrid.Columns[5].Width = 85;
                dataGrid.Columns[6].HeaderText = "Описание";
                dataGrid.Columns[6].Width = 100;
                dataGrid.Columns[7].HeaderText = "Забележка";
                dataGrid.Columns[7].Width = 100;
                dataGrid.Columns[8].HeaderText = "Дата отворил";
                dataGrid.Columns[8].Width = 80;

            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);                
            }
        }

        /// <summary>
        /// Saving needs a name, address, city and country. When the store kind is checked, a store
        /// must also be selected. If any of these is missing, the else branch reports the first one
        /// in that order.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (comboIme.Text != "" && textAdres.Text != "" && textGrad.Text != "" && textDyrjava.Text != "" && ((radioMagazin.Checked && comboMagazin.SelectedIndex > -1) || !radioMagazin.Checked))
                {
                    if (nov_star == 1)
                    {
                        string magazini_pk;
                        // Takes the text before the first ". ", for example "12" from "12.
                        // Central", looks up that store's pk, and quotes it as a literal. The
                        // other two kinds write SQL null for the store key.
                        if (radioMagazin.Checked) magazini_pk = "'" + Convert.ToString(DataManip.SelectInt64("select pk from magazini where reg_number = '" + SqlText(comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". "))) + "'")) + "'";
                        else magazini_pk = "null";
                        long newPK = DataManip.pkGen("skaldove");
                        short is_ready = 1;
                        short is_available = 1;
                        // The insert is positional, with 32 values, so it depends on the column
                        // order of skaldove. The new key fills both the first and the eleventh
                        // value, is_del is '0', and the opening date is written as dd.MM.yyyy.
                        DataManip.EditRecord("insert into skaldove values('" + newPK + "', '0', '" + DataManip.regGen("skaldove") + "', '" + SqlText(comboIme.Text) + "', " + magazini_pk + ", '" + SqlText(textAdres.Text) + "', '" + SqlText(textGrad.Text) + "', '" + SqlText(textDyrjava.Text) + "', null, '0', '" + newPK + "', null, '', null, '" + is_ready + "', '1', '" + DateTime.Now.ToString("dd.MM.yyyy") + "', '" + is_available + "', null, null, null, null, null, null, null, null, null, null, null, null, null, null)");
                        MessageBox.Show("Складът е добавен успешно.", "Garvilia софт", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        string magazini_pk;
                        if (radioMagazin.Checked) magazini_pk = "'" + Convert.ToString(DataManip.SelectInt64("select pk from magazini where reg_number = '" + SqlText(comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". "))) + "'")) + "'";
                        else magazini_pk = "null";
                        short is_ready = 1;
                        short is_available = 1;
                        // Updates only the row loaded into starPK. edro_drebno and aktiven are set
                        // to the constant 1, and the other columns keep their values.
                        DataManip.EditRecord("update skaldove set ime = '" + SqlText(comboIme.Text) + "', magazini_fk = " + magazini_pk + ", adres = '" + SqlText(textAdres.Text) + "', grad = '" + SqlText(textGrad.Text) + "', dyrjava = '" + SqlText(textDyrjava.Text) + "', edro_drebno = '" + is_ready + "', aktiven = '" + is_available + "' where pk = '" + starPK + "'");
                    }
                    // After either branch, the form is cleared, the mode returns to insert, and
                    // the grid reloads so the new or changed row appears.
                    clearAll();
                    nov_star = 1;
                    buttonRefresh_Click(null, null);
                }
                else
                {
                    if (comboIme.Text == "") MessageBox.Show("Не сте въвели името на склада. Това ще е името, с което ще виждате този склад, докато създавате документи. Моля въведете го.", "Garrimex софт", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else if (radioMagazin.Checked && comboMagazin.SelectedIndex == -1) MessageBox.Show("Не сте въвели в кой магазин, се намира склада.", "Garrimex софт", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else if (textAdres.Text == "") MessageBox.Show("Не сте въвели на кой адрес се намира склада.", "Garrimex софт", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else if (textGrad.Text == "") MessageBox.Show("Не сте въвели града, в който се намира склада.", "Garrimex софт", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else if (textDyrjava.Text == "") MessageBox.Show("Не сте въвели държавата, в която се намира склада.", "Garrimex софт", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);                
            }
        }

        private void comboIme_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Repeats the grid part of SkladoveForm_Load. It rebuilds the query and headers on each
        /// call because the DataSource is replaced by a new DataSet.
        /// </summary>
        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                connection.ConnectionString = GlobalVars.DataBase.conStr;
                DA.SelectCommand.Connection = connection;
                DA.SelectCommand.CommandText = "select s.reg_number, s.ime sklad, s.adres, s.grad, s.dyrjava, s.sklad_reg, s.opisanie, s.zabelejka, s.otvoren_na from skaldove s where s.is_del = '0'";
                DataSet dataSet = new DataSet();
                DA.Fill(dataSet);
                dataGrid.DataSource = dataSet.Tables[0].DefaultView;
                dataGrid.Columns[0].HeaderText = "Номер";
                dataGrid.Columns[0].Width = 80;
                dataGrid.Columns[1].HeaderText = "Име склад";
                dataGrid.Columns[1].Width = 90;
                dataGrid.Columns[2].HeaderText = "Адрес";
                dataGrid.Columns[2].Width = 100;
                dataGrid.Columns[3].HeaderText = "Град";
                dataGrid.Columns[3].Width = 85;
                dataGrid.Columns[4].HeaderText = "Държава";
                dataGrid.Columns[4].Width = 85;
                dataGrid.Columns[5].HeaderText = "Рег. номер";
                dataGrid.Columns[5].Width = 85;
                dataGrid.Columns[6].HeaderText = "Описание";
                dataGrid.Columns[6].Width = 100;
                dataGrid.Columns[7].HeaderText = "Забележка";
                dataGrid.Columns[7].Width = 100;
                dataGrid.Columns[8].HeaderText = "Дата отворил";
                dataGrid.Columns[8].Width = 80;
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);                
            }
        }

        private void buttonChange_Click(object sender, EventArgs e)
        {
            try
            {
                // Rows.Count is checked first so that CurrentRow is only used when the grid has
                // rows.
                if (dataGrid.Rows.Count > 0 && dataGrid.CurrentRow.Index > -1)
                {
                    DialogResult res = MessageBox.Show("Сигурни ли сте, че искате да заредите съществуващ склад?", "Garrimex софт", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (res == DialogResult.Yes)
                    {
                        // Switches Save to update mode before the fields are loaded. If a later
                        // step throws, nov_star stays 2.
                        nov_star = 2;
                        starPK = DataManip.SelectInt64("select pk from skaldove where reg_number = '" + SqlText(dataGrid.Rows[dataGrid.CurrentRow.Index].Cells[0].Value.ToString()) + "'");
                        clearAll();

                        // Selects the store item whose text equals the "reg_number. ime" string of
                        // the warehouse's linked store. If no item matches, the combo stays at -1,
                        // as clearAll left it.
                        for (int i = 0; i < comboMagazin.Items.Count; i++)
                            if (comboMagazin.Items[i].ToString() == DataManip.SelectString("select reg_number||'. '||ime from magazini where pk = (select magazini_fk from skaldove where Reg_number = '" + SqlText(dataGrid.Rows[dataGrid.CurrentRow.Index].Cells[0].Value.ToString()) + "')"))
                            {
                                comboMagazin.SelectedIndex = i;
                                break;
                            }

                        // Selecting a store above runs comboMagazin_SelectedIndexChanged, which
                        // closes the shared connection. The connection is therefore closed here
                        // and can be opened again. The skaldove values read next overwrite the
                        // address and city that the store handler filled in.
                        com.Connection.Open();
                        com.CommandText = "select * from skaldove where reg_number = '" + SqlText(dataGrid.Rows[dataGrid.CurrentRow.Index].Cells[0].Value.ToString()) + "'";
                        OdbcDataReader read = com.ExecuteReader();
                        read.Read();
                        // Each column is checked for DBNull, and a null column leaves its field
                        // blank.
                        if (read["ime"] != DBNull.Value) comboIme.Text = (string)read["ime"];
                        else comboIme.Text = "";
                        if (read["adres"] != DBNull.Value) textAdres.Text = (string)read["adres"];
                        else textAdres.Text = "";
                        if (read["grad"] != DBNull.Value) textGrad.Text = (string)read["grad"];
                        else textGrad.Text = "";
                        if (read["dyrjava"] != DBNull.Value) textDyrjava.Text = (string)read["dyrjava"];
                        else textDyrjava.Text = "";
                        com.Connection.Close();
                        // Shows the entry tab so the loaded warehouse can be edited and saved.
                        tabControl1.SelectedTab = tabSklad;
                    }
                }
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);                
            }
        }

        /// <summary>
        /// When another kind is picked, the store combo is disabled and cleared. buttonSave_Click
        /// then skips the store check and writes null for magazini_fk.
        /// </summary>
        private void radioMagazin_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (!radioMagazin.Checked)
                {
                    comboMagazin.Enabled = false;
                    comboMagazin.SelectedIndex = -1;
                }
                else
                {
                    comboMagazin.Enabled = true;
                }
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);                
            }
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGrid.Rows.Count > 0 && dataGrid.CurrentRow.Index > -1)
                {
                    if (MessageBox.Show("Сигурни ли сте, че искате да изтриете маркирания склад?", "Garrimex ERP", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // This is a soft delete by reg_number, which hides the row from every
                        // is_del = '0' query. The row stays visible in the grid until
                        // buttonRefresh_Click reloads it.
                        DataManip.EditRecord("update skaldove set is_del = '1' where reg_number = '" + SqlText(dataGrid.Rows[dataGrid.CurrentRow.Index].Cells[0].Value.ToString()) + "'");
                    }
                }
                
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);                
            }
        }

        private void textRegNomer_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// When a store is chosen, its address and city are copied into the warehouse fields. The
        /// key comes from DataManip.ConvertPK.StringToPK applied to the item text. Selecting -1
        /// does nothing.
        /// </summary>
        private void comboMagazin_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (comboMagazin.SelectedIndex > -1)
                {
                    com.CommandText = "select m.adres, m.grad from magazini m where m.pk = '" + DataManip.ConvertPK.StringToPK(comboMagazin.Text) + "'";
                    // The connection is opened only when it is closed, because this handler can
                    // also run during buttonChange_Click. It is closed again after the read.
                    if (com.Connection.State == ConnectionState.Closed)
                    {
                        com.Connection.Open();
                    }
                    OdbcDataReader read = com.ExecuteReader();
                    if (read.Read())
                    {
                        textAdres.Text = (string)read["adres"];
                        textGrad.Text = (string)read["grad"];
                    }
                    com.Connection.Close();
                }
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);                
            }
        }
    }
}
