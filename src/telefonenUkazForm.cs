/*
 * Shows and edits the contacts of one partner and their phone numbers, with the partner key read
 * from GlobalVars.TelUkazatel.kontrPK. On load, loadLica fills the contacts grid and comboKontr is
 * filled with "reg_number. ime" items, led by "Всички", and the current partner's item is
 * selected. Contacts and phones are inserted through DataManip.EditRecord and removed by setting
 * is_del to 1, after which the matching grid is reloaded. Both grids carry a hidden reg_number
 * column that the delete handlers use to pick the row to flag.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Linq;
using System.Windows.Forms;

namespace EvteLin
{
    public partial class telefonenUkazForm : Form
    {
        public telefonenUkazForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Doubles each single quote so the text can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null gives an empty string.
        /// </summary>
        private static string sqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Loads the contacts of the current partner into dataLica and shows the partner name on
        /// the first two tabs; errors are reported in a message box.
        /// </summary>
        private void loadLica()
        {
            try
            {
                OdbcConnection connection = 
                        new OdbcConnection(GlobalVars.DataBase.conStr);
                OdbcDataAdapter adapter = new OdbcDataAdapter("", connection);
                DataSet dataSet = new DataSet();

                // Grid column indexes 0 to 9 follow this select list in order, so adding or
                // reordering fields here shifts the header mapping below and the cell indexes read
                // by buttonDeleteLice_Click.
                adapter.SelectCommand.CommandText = "select k.ime, l.l_ime||' '||l.b_ime||' '||l.f_ime ime" +
                ", l.dlyjnost, l.adres_mestojitelstvo, l.grad, l.adres_rabota, l.dop_inf, l.mail, l.email, l.reg_number from " +
                    "kontragenti k, lica_za_vryzka l where l.kontragenti_fk = k.pk and " +
                    "l.kontragenti_fk = '" + GlobalVars.TelUkazatel.kontrPK + "' and l.is_del = '0' and k.is_del = '0' ";
                adapter.Fill(dataSet);

                // Columns exist only once DataSource is set, so header renaming has to come after
                // this line.
                dataLica.DataSource = dataSet.Tables[0].DefaultView;
                dataLica.Columns[0].HeaderText = "Контрагент";
                dataLica.Columns[1].HeaderText = "Лице за връзка";
                dataLica.Columns[2].HeaderText = "Длъжност";
                dataLica.Columns[3].HeaderText = "Адрес местожителство";
                dataLica.Columns[4].HeaderText = "Град";
                dataLica.Columns[5].HeaderText = "Адрес месторабота";
                dataLica.Columns[6].HeaderText = "Допълнителна инф.";
                dataLica.Columns[7].HeaderText = "Адрес поща";
                dataLica.Columns[8].HeaderText = "Ел. поща";
                // reg_number stays in the grid but hidden; buttonDeleteLice_Click reads it from
                // cell 9.
                dataLica.Columns[9].Visible = false;

                textKontr.Text = DataManip.SelectString("select ime from kontragenti where pk = " +
                    "'" + GlobalVars.TelUkazatel.kontrPK + "' and is_del = '0'");

                // The add-contact tab shows the same partner name, read-only.
                textKontr2.Text = textKontr.Text;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Демо ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Resets the name, e-mail, city and two address fields and the three licence boxes;
        /// position, education, postal address, comment and note keep their text.
        /// </summary>
        private void cleanLica()
        {
            textImeB.Text = "";
            textImeF.Text = "";
            textImeL.Text = "";
            textEmail.Text = "";
            textGrad.Text = "";
            textAdresJivee.Text = "";
            textAdresRabota.Text = "";
            checkMpsB.Checked = false;
            checkMpsC.Checked = false;
            checkMpsD.Checked = false;
        }

        /// <summary>
        /// Selects the partner by building the same "reg_number. ime" text the combo items use, so
        /// it finds a match only after telefonenUkazForm_Load has filled comboKontr.
        /// </summary>
        public void loadTelefonKontr(long kontrPK)
        {
            string kontr = DataManip.SelectString("select reg_number || '. ' || ime from " +
                "kontragenti where pk = '" + kontrPK + "' and is_del = '0'");
            // The partner's item is selected, so the handler loads that partner's phones.
            comboKontr.SelectedIndex = comboKontr.Items.IndexOf(kontr);
            buttonLoad_Click(null, null);
        }

        /// <summary>
        /// Runs loadLica first, then fills comboKontr and selects the current partner's item;
        /// phones appear only when buttonLoad_Click runs.
        /// </summary>
        private void telefonenUkazForm_Load(object sender, EventArgs e)
        {
            loadLica();

            OdbcConnection connection =
                        new OdbcConnection(GlobalVars.DataBase.conStr);
            OdbcCommand command = new OdbcCommand("select reg_number||'. '||ime kontragent " +
            "from kontragenti where is_del = '0'", connection);
            command.Connection.Open();
            OdbcDataReader reader = command.ExecuteReader();

            // "Всички" is added before the partners, so partner items start at index 1 and
            // buttonLoad_Click treats index 0 as no filter.
            comboKontr.Items.Add("Всички");

            while (reader.Read())
            {
                comboKontr.Items.Add((string)reader["kontragent"]);
            }

            command.Connection.Close();

            // This lookup has no is_del filter, so for a partner flagged deleted the text matches
            // no item and the combo stays unselected.
            string kontr = DataManip
                    .SelectString("select reg_number||'. '||ime kontragent from "+" kontragenti " +
                        "where pk = '" + GlobalVars.TelUkazatel.kontrPK + "'");

            for (int i = 0; i < comboKontr.Items.Count; i++)
            {
                if (comboKontr.Items[i].ToString() == kontr)
                {
                    comboKontr.SelectedIndex = i;
                    break;
                }
            }
        }

        private void tabPage4_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Flags the current contact as deleted after a Yes answer; cell 1 holds the full name for
        /// the prompt and cell 9 the hidden reg_number. Its phones keep is_del = '0', but
        /// buttonLoad_Click's join on l.is_del hides them.
        /// </summary>
        private void buttonDeleteLice_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataLica.Rows.Count > 0 && dataLica.CurrentRow.Index > -1 &&
                    MessageBox.Show("Сигурни ли сте, че искате да изтриете лицето за връзка \"" +
                    dataLica.Rows[dataLica.CurrentRow.Index].Cells[1].Value.ToString() + "\"?",
                    "Демо ERP", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == 
                    DialogResult.Yes)
                {
                    DataManip.EditRecord("update lica_za_vryzka set is_del = '1' where reg_number" +
                        " = '" + sqlText(dataLica.Rows[dataLica.CurrentRow.Index].Cells[9].Value.ToString()) + "'");
                    // Reloads so the flagged contact drops out of the grid, since loadLica filters
                    // on is_del = '0'.
                    loadLica();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Демо ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Lists partner, contact, phone and e-mail from the join of the three tables, for one
        /// partner or, with item 0, for all.
        /// </summary>
        private void buttonLoad_Click(object sender, EventArgs e)
        {
            try
            {
                OdbcConnection connection =
                        new OdbcConnection(GlobalVars.DataBase.conStr);
                OdbcDataAdapter adapter = new OdbcDataAdapter("", connection);
                DataSet dataSet = new DataSet();

                // The ? is a positional ODBC placeholder, added only when the partner clause is in
                // the text, so the placeholder count and parameter count always match.
                adapter.SelectCommand.CommandText = "select k.ime kontragent, l.l_ime||' '||l." +
                    "f_ime lice, t.tel_nomer, l.email, t.reg_number from kontragenti k, lica_za_vryzka l, " +
                    "telefoni_lica_vryzka t where l.kontragenti_fk = k.pk and t.lica_za_vryzka_fk " +
                    "= l.pk and " + (comboKontr.SelectedIndex == 0 ? "" : "k.reg_number = ? and ") +
                    "k.is_del = '0' and l.is_del = '0' and t.is_del = '0' ";
                // The combo items are built as "reg_number. ime", so the text before the first ".
                // " is the registration number, e.g. "12. Acme" gives "12". Item 0, "Всички", lists
                // the phones of every partner. No partner chosen makes IndexOf return -1,
                // Substring throws, and the catch shows the message.
                if (comboKontr.SelectedIndex != 0)
                    adapter.SelectCommand.Parameters.AddWithValue("reg_number",
                        comboKontr.Text.Substring(0,comboKontr.Text.IndexOf(". ")));
                // Fill opens the closed connection and closes it again itself.
                adapter.Fill(dataSet);

                dataTelefoni.DataSource = dataSet.Tables[0].DefaultView;
                dataTelefoni.Columns[0].HeaderText = "Контрагент";
                dataTelefoni.Columns[1].HeaderText = "Лице за връзка";
                dataTelefoni.Columns[2].HeaderText = "Телефон";
                dataTelefoni.Columns[3].HeaderText = "Е-mail";
                // Column 4 is t.reg_number, hidden but read by buttonPhoneDelete_Click.
                dataTelefoni.Columns[4].Visible = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,"Демо ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Inserts a contact for the current partner only when both first and family name are
        /// filled; otherwise the click does nothing and shows no message.
        /// </summary>
        private void buttonSaveLice_Click(object sender, EventArgs e)
        {
            try
            {
                if (textImeL.Text != "" && textImeF.Text != "")
                {
                    // Each licence box becomes 1 when checked and 0 otherwise, e.g. only C checked
                    // gives b=0, c=1, d=0.
                    short b = 0, c = 0, d = 0;
                    if (checkMpsB.Checked) b = 1;
                    if (checkMpsC.Checked) c = 1;
                    if (checkMpsD.Checked) d = 1;

                    // The insert has no column list, so the value order must follow the column
                    // order of lica_za_vryzka; the empty '' values fill columns this form does not
                    // edit, and pkGen and regGen supply the key and registration number.
                    DataManip.EditRecord("insert into lica_za_vryzka values ('" +
                        DataManip.pkGen("lica_za_vryzka") + "', '0', '" + DataManip
                        .regGen("lica_za_vryzka") + "', '" + sqlText(textImeL.Text) + "', '" +
                        sqlText(textImeB.Text) + "', '" + sqlText(textImeF.Text) + "', '', '" +
                        GlobalVars.TelUkazatel.kontrPK + "', '" +
                        sqlText(textDlyjnost.Text) + "', '', '" + sqlText(textObrazovanie.Text) +
                        "', '" + sqlText(textGrad.Text) + "', '" + sqlText(textAdresJivee.Text) + "', '" +
                        sqlText(textAdresRabota.Text) + "', '', '" + sqlText(textZabelejka.Text) +
                        "', '" + sqlText(textKomentar.Text) + "', '" + b + "', '" +
                       c + "', '" + d + "', '" + sqlText(textAdresPoshta.Text) + "', '" +
                        sqlText(textEmail.Text) + "')");

                    MessageBox.Show("Лицето за връзка е регистрирано успешно.",
                        "Демо EPR", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // The input fields keep their text after saving; only the grid is refreshed.
                    loadLica();                  
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Демо ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Refills comboLice each time the phones tab is entered, so contacts saved on the other
        /// tab show up; the list is not limited to the current partner.
        /// </summary>
        private void tabPage2_Enter(object sender, EventArgs e)
        {
            try
            {
                OdbcConnection connection =
                        new OdbcConnection(GlobalVars.DataBase.conStr);
                OdbcCommand command = new OdbcCommand("select reg_number||'. '||l_ime||' '||f_ime"+
                " lice from lica_za_vryzka where is_del = '0'", connection);

                command.Connection.Open();

                OdbcDataReader reader = command.ExecuteReader();

                // Clearing before the read keeps repeated tab entries from adding duplicate items.
                comboLice.Items.Clear();

                while (reader.Read())
                    {
                        comboLice.Items.Add((string)reader["lice"]);
                }

                command.Connection.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Демо ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Adds a phone for the contact chosen in comboLice; the contact key is found from the
        /// reg_number before the first ". " of the item text, e.g. "15. X Y" gives "15".
        /// </summary>
        private void buttonSaveTelefon_Click(object sender, EventArgs e)
        {
            try
            {
                if (comboLice.SelectedIndex > -1 && textTelefon.Text != "")
                {
                    // Type code 1 is stored for mobile and 2 for fixed-line.
                    short i = 1;
                    if (radioStac.Checked) i = 2;

                    DataManip.EditRecord("insert into telefoni_lica_vryzka values ('" +
                    DataManip.pkGen("telefoni_lica_vryzka") + "', '0', '" + DataManip
                    .regGen("telefoni_lica_vryzka") + "', '" +  sqlText(textTelefon.Text) + "', '" +
                    DataManip.SelectInt64("select pk from lica_za_vryzka where reg_number = '" +
                    sqlText(comboLice.Text.Substring(0, comboLice.Text.IndexOf(". "))) + "'") 
                    + "', '" + sqlText(textOperator.Text) + "', '" + sqlText(textTelGrad.Text) + "', '" +
                    sqlText(textTelDyrjava.Text) + "', '" + i + "')");

                    MessageBox.Show("Телефонният номер е добавен успешно.", 
                        "Демо ERP", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    // Operator text is kept, and checking radioStac makes fixed-line the default
                    // for the next entry although the designer starts on mobile.
                    comboLice.SelectedIndex = -1;
                    textTelefon.Text = "";
                    textTelGrad.Text = "";
                    textTelDyrjava.Text = "";
                    radioStac.Checked = true;
                }
                else if (comboLice.SelectedIndex == -1)
                {
                    // A missing contact is reported before a missing number, so with both absent
                    // only this message appears.
                    MessageBox.Show("Не сте избрали лицето за връзка.", "Демо ERP", 
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

                else if (textTelefon.Text == "")
                {
                    MessageBox.Show("Не сте въвели телефона.", "Демо ERP",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Демо ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Flags the selected phone as deleted after a Yes answer, using the hidden reg_number in
        /// cell 4.
        /// </summary>
        private void buttonPhoneDelete_Click(object sender, EventArgs e)
        {
            if(dataTelefoni.CurrentRow != null && dataTelefoni.CurrentRow.Index > -1 && MessageBox.Show("Сигурни ли сте, че " +
                "искате да изтриете текущия телефонен номер?", "Демо ERP", 
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The row is matched by its hidden reg_number, so only the selected phone is
                // flagged as deleted, not another contact's row with the same number.
                DataManip.EditRecord("update telefoni_lica_vryzka set is_del = 1 where reg_number"+
                    " = '" + sqlText(dataTelefoni.Rows[dataTelefoni.CurrentRow.Index].Cells[4].Value
                    .ToString()) + "'");
                // Reloads with the same comboKontr filter so the flagged row disappears.
                buttonLoad_Click(null, null);
            }
        }

    }
}
