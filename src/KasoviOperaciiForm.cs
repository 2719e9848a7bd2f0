/*
 * Collects cash-register operations (transfer between two cashboxes, expense, income, shortage,
 * opening balance) into an in-memory buffer and writes them to the deistviq_kasi table in one
 * batch. On load the form fills its lookup lists from the database through the designer's ODBC
 * connection and command. Choosing a store triggers a query that fills the matching cashbox list.
 * Add validates the inputs, then appends one entry to kasiOperacii and one row to the grid, so
 * grid row index and buffer index stay equal. Remove and save both depend on that match. After a
 * successful save, the print menu can open the order form.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.Data.Odbc;
using System.Drawing;

namespace EvteLin
{
    public partial class KasoviOperaciiForm : Form
    {
        private long[] delOperacii = new long[100];

        /// <summary>
        /// Fixed-capacity buffer of pending operations. Only the first operaciiCount slots are
        /// live, in the same order as the grid rows. Slots past the count hold default values, so
        /// fields that Add does not set read as 0 or null.
        /// </summary>
        private operaciq[] kasiOperacii = new operaciq[100];

        /// <summary>
        /// Position in kasiOperacii where the next Add writes. It is also the number of live
        /// entries and of grid rows.
        /// </summary>
        private int delCount = 0;

        private int operaciiCount = 0;

        /// <summary>
        /// Set only by a successful save and never cleared in this class.
        /// PrihodenOrderToolStripMenuItem_Click checks it before opening the order form.
        /// </summary>
        private bool zapazena = false;

        /// <summary>
        /// One pending operation in the form in which button1_Click inserts it. Key fields hold
        /// database pks; data is the date picker's dd.MM.yyyy text.
        /// </summary>
        private struct operaciq
        {
            public int vid_deistvie;
            public long kasa_edno;
            public long kasa_dve;
            public double pari;
            public long valuta;
            public long rabotnik;
            public string data;
            public string chas;
            public string prichina;
            public string komentar;
            public string vzet_ot;
            public long vzet_ot_fk;
        }

        public KasoviOperaciiForm()
        {
            InitializeComponent();
        }

        private double stringToDouble(string str)
        {
            double value;
            char separator = Convert.ToChar(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            value = Convert.ToDouble(str.Replace('.', separator));
            return value;
        }

        /// <summary>
        /// Removes one buffer entry by shifting the later entries left, which keeps buffer order
        /// equal to grid order. Example with 3 entries and Index 0: entries 1 and 2 move to 0 and
        /// 1, the count drops to 2, and slot 2 is reset to default. A negative Index does nothing.
        /// </summary>
        private void deleteRow(int Index)
        {
            if (Index >= 0)
            {
                for (int index = Index; index < operaciiCount - 1; index++)
                {
                    kasiOperacii[index] = kasiOperacii[index + 1];
                }
                operaciiCount--;
                kasiOperacii[operaciiCount] = new operaciq();
            }
        }

        private void KasoviOperaciiForm_Load(object sender, EventArgs e)
        {
            try
            {
                // The order of these items matters. Index 0 selects the two-cashbox transfer path
                // everywhere in this class, and SelectedIndex + 1 is the vid_deistvie value stored
                // for each operation.
                comboVid.Items.Add("Местене между каси");
                comboVid.Items.Add("Разход");
                comboVid.Items.Add("Приход");
                comboVid.Items.Add("Липса");
                comboVid.Items.Add("Начална наличност");

                // One connection and one command are shared by every query on this form. Each
                // query opens the connection and closes it afterwards.
                con.ConnectionString = GlobalVars.DataBase.conStr;
                com.Connection = con;

                // Items are built as "reg_number. name". The store handlers later take the text
                // before ". " to get the reg number back.
                com.CommandText = "select reg_number||'. '||ime ime from magazini where is_del = '0'";
                com.Connection.Open();
                OdbcDataReader reader = com.ExecuteReader();
                while (reader.Read())
                {
                    comboMagazin1.Items.Add((string)reader["ime"]);
                    comboMagazin2.Items.Add((string)reader["ime"]);
                }

                com.CommandText = "select iniciali from valuti where is_del = '0'";
                // The reader must be closed before the shared command can execute again.
                reader.Close();
                reader = com.ExecuteReader();
                while (reader.Read())
                {
                    comboValuta.Items.Add((string)reader["iniciali"]);
                }

                // Both worker lists get the same items, so the employee and "taken from" pickers
                // offer the same people.
                com.CommandText = "select reg_number||'. '||mime||' '||fime rabotnik from slujiteli where is_del = '0'";
                reader.Close();
                reader = com.ExecuteReader();
                while (reader.Read())
                {
                    comboRabotnik.Items.Add((string)reader["rabotnik"]);
                    comboVzetOt.Items.Add((string)reader["rabotnik"]);
                }

                reader.Close();
                com.Connection.Close();

                dateTime.CustomFormat = "dd.MM.yyyy";
                dateTime.Format = DateTimePickerFormat.Custom;

                // Eleven columns are created but only the first ten are named. buttonAdd_Click
                // adds ten values per row.
                for (int i = 0; i < 11; i++)
                {
                    dataGrid.Columns.Add("", "");
                }

                dataGrid.Columns[0].HeaderText = "Вид действие";
                dataGrid.Columns[0].Name = "vid_deistvie";
                dataGrid.Columns[0].Width = 80;
                dataGrid.Columns[1].HeaderText = "Каса едно";
                dataGrid.Columns[1].Name = "kasa_edno";
                dataGrid.Columns[1].Width = 80;
                dataGrid.Columns[2].HeaderText = "Каса две";
                dataGrid.Columns[2].Name = "kasa_dve";
                dataGrid.Columns[2].Width = 80;
                dataGrid.Columns[3].HeaderText = "Сума";
                dataGrid.Columns[3].Name = "suma";
                dataGrid.Columns[3].Width = 50;
                dataGrid.Columns[4].HeaderText = "Валута";
                dataGrid.Columns[4].Name = "valuta";
                dataGrid.Columns[4].Width = 45;
                dataGrid.Columns[5].HeaderText = "Дата";
                dataGrid.Columns[5].Name = "data";
                dataGrid.Columns[5].Width = 65;
                dataGrid.Columns[6].HeaderText = "Причина";
                dataGrid.Columns[6].Name = "prichina";
                dataGrid.Columns[6].Width = 100;
                dataGrid.Columns[7].HeaderText = "Коментар";
                dataGrid.Columns[7].Name = "komentar";
                dataGrid.Columns[7].Width = 100;
                dataGrid.Columns[8].HeaderText = "Работник";
                dataGrid.Columns[8].Name = "slujitel";
                dataGrid.Columns[8].Width = 80;
                dataGrid.Columns[9].HeaderText = "Взет от";
                dataGrid.Columns[9].Name = "vzet_ot";
                dataGrid.Columns[9].Width = 80;
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Ворекс ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Auto-selects a list only when it has exactly one item, so a lone choice does not need a
        /// click. Setting SelectedIndex raises SelectedIndexChanged, so selecting the single store
        /// also runs the store handlers, which load the cashbox lists.
        /// </summary>
        private void SelectPyrviqElement()
        {
            if (comboRabotnik.Items.Count == 1)
            {
                comboRabotnik.SelectedIndex = 0;
                comboVzetOt.SelectedIndex = 0;
            }
            if (comboValuta.Items.Count == 1)
            {
                comboValuta.SelectedIndex = 0;
            }
            if (comboMagazin1.Items.Count == 1)
            {
                comboMagazin1.SelectedIndex = 0;
                comboMagazin2.SelectedIndex = 0;
            }
            if (comboKasaEdno.Items.Count == 1)
            {
                comboKasaEdno.SelectedIndex = 0;
            }
            if (comboKasaDve.Items.Count == 1)
            {
                comboKasaDve.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// A transfer (index 0) needs both stores. Every other kind uses only the first, so the
        /// second store and cashbox are disabled and cleared. This keeps a stale second cashbox out
        /// of buttonAdd_Click, which stores kasa_dve whenever comboKasaDve has a selection.
        /// </summary>
        private void comboVid_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboVid.SelectedIndex == 0)
            {
                comboMagazin2.Enabled = true;
                comboMagazin1.Enabled = true;
            }
            else
            {
                comboMagazin2.Enabled = false;
                comboMagazin2.SelectedIndex = -1;
                comboKasaDve.Enabled = false;
                comboKasaDve.SelectedIndex = -1;
            }
        }

        private void comboMagazin1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // SelectedIndex -1 comes from the form clearing the selection after Add or save,
                // and then nothing is queried.
                if (comboMagazin1.SelectedIndex > -1)
                {
                    com.CommandText = "select k.reg_number||'. '||k.ime ime " +
                                      "from kasi k, magazini m, rabotni_mesta r " +
                                      "where k.rab_mesta_fk = r.pk and r.magazini_fk = m.pk and " +
                                      "m.reg_number = ? and " +
                                      "k.is_del = '0'";
                    com.Parameters.Clear();
                    // The reg number is the text before ". ", for example "3" from "3. name", and
                    // is bound by position to the ? placeholder. Parameters are cleared first
                    // because the command object is shared.
                    com.Parameters.AddWithValue("reg_number", comboMagazin1.Text.Substring(0, comboMagazin1.Text.IndexOf(". ")));
                    if (com.Connection.State == System.Data.ConnectionState.Closed) com.Connection.Open();
                    OdbcDataReader reader = com.ExecuteReader();
                    // The list is cleared before it is refilled so cashboxes from the previously
                    // chosen store do not remain.
                    comboKasaEdno.Items.Clear();
                    while (reader.Read())
                    {
                        comboKasaEdno.Items.Add((string)reader["ime"]);
                    }
                    reader.Close();
                    // Runs while the connection is still open, so any handler this triggers finds
                    // it open and does not reopen it.
                    SelectPyrviqElement();
                    com.Connection.Close();
                    // The first cashbox list is enabled only after it has been filled from a
                    // chosen store.
                    comboKasaEdno.Enabled = true;
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Ворекс ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Mirror of comboMagazin1_SelectedIndexChanged for the second cashbox, which is used only
        /// by transfers.
        /// </summary>
        private void comboMagazin2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (comboMagazin2.SelectedIndex > -1)
                {
                    com.CommandText = "select k.reg_number||'. '||k.ime ime " +
                                      "from kasi k, magazini m, rabotni_mesta r " +
                                      "where k.rab_mesta_fk = r.pk and r.magazini_fk = m.pk and " +
                                      "m.reg_number = ? and " +
                                      "k.is_del = '0'";
                    com.Parameters.Clear();
                    com.Parameters.AddWithValue("reg_number", comboMagazin2.Text.Substring(0, comboMagazin2.Text.IndexOf(". ")));
                    if (com.Connection.State == System.Data.ConnectionState.Closed) com.Connection.Open();
                    OdbcDataReader reader = com.ExecuteReader();
                    comboKasaDve.Items.Clear();
                    while (reader.Read())
                    {
                        comboKasaDve.Items.Add((string)reader["ime"]);
                    }
                    SelectPyrviqElement();
                    com.Connection.Close();
                    comboKasaDve.Enabled = true;
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Ворекс ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // Two accepted cases. For a non-transfer kind (index > 0), cashbox one is required.
            // For a transfer (index 0), both cashboxes are required. Both cases also require a
            // numeric amount, a currency, an employee and a "taken from" selection. When neither
            // case holds, the else-if chain below reports the first missing input.
            if (comboVid.SelectedIndex > 0 && comboKasaEdno.SelectedIndex > -1 && textKolichestvo.Text != "" &&
                RegExChecks.isStrNumber(textKolichestvo.Text) && comboValuta.SelectedIndex > -1 &&
                comboRabotnik.SelectedIndex > -1 && comboVzetOt.SelectedIndex > -1 ||
                comboVid.SelectedIndex == 0 && comboKasaEdno.SelectedIndex > -1 && comboKasaDve.SelectedIndex > -1 &&
                textKolichestvo.Text != "" && RegExChecks.isStrNumber(textKolichestvo.Text) && comboValuta.SelectedIndex > -1 &&
                comboRabotnik.SelectedIndex > -1 && comboVzetOt.SelectedIndex > -1)
            {
                try
                {
                    kasiOperacii[operaciiCount].data = dateTime.Text;
                    kasiOperacii[operaciiCount].kasa_edno = DataManip.ConvertPK.StringToPK(comboKasaEdno.Text);
                    if (comboKasaDve.SelectedIndex > -1) kasiOperacii[operaciiCount].kasa_dve = DataManip.ConvertPK.StringToPK(comboKasaDve.Text);
                    kasiOperacii[operaciiCount].pari = stringToDouble(textKolichestvo.Text);
                    kasiOperacii[operaciiCount].prichina = textPrichina.Text;
                    kasiOperacii[operaciiCount].rabotnik = DataManip.ConvertPK.StringToPK(comboRabotnik.Text);
                    // The currency pk is looked up when the operation is added, not when it is
                    // saved, with quotes doubled in the initials.
                    kasiOperacii[operaciiCount].valuta = DataManip.SelectInt64("select pk from valuti where iniciali = '" + comboValuta.Text.Replace("'", "''") + "'");
                    // Converts the list index to the stored code. Example: the second item
                    // ("Разход", index 1) is stored as 2.
                    kasiOperacii[operaciiCount].vid_deistvie = comboVid.SelectedIndex + 1;
                    if (comboVzetOt.SelectedIndex == -1)
                        kasiOperacii[operaciiCount].vzet_ot = comboVzetOt.Text;
                    else
                    {
                        // For a selected worker text such as "7. First Last", the fk comes from
                        // that text and vzet_ot becomes " First Last". Substring starts at the
                        // first space, so the leading space is kept.
                        kasiOperacii[operaciiCount].vzet_ot_fk = DataManip.ConvertPK.StringToPK(comboVzetOt.Text);
                        kasiOperacii[operaciiCount].vzet_ot = comboVzetOt.Text.Substring(comboVzetOt.Text.IndexOf(' '));
                    }
                    kasiOperacii[operaciiCount].komentar = textKomentar.Text;

                    // The row is added in the same step as the buffer entry, so grid row n always
                    // describes kasiOperacii[n]. buttonRemove_Click relies on this.
                    dataGrid.Rows.Add(new Object[] {
                    comboVid.Text,
                    comboKasaEdno.Text,
                    comboKasaDve.Text,
                    textKolichestvo.Text,
                    comboValuta.Text,
                    dateTime.Text,
                    textPrichina.Text,
                    textKomentar.Text,
                    comboRabotnik.Text,
                    comboVzetOt.Text
                    });
                    // The count is incremented only after the grid row exists. If anything above
                    // throws, the partly filled slot is overwritten by the next Add.
                    operaciiCount++;

                    // Only the cashbox fields used by the chosen kind are cleared. Date, employee
                    // and "taken from" are kept for the next entry.
                    if (comboVid.SelectedIndex > 0)
                    {
                        comboMagazin1.SelectedIndex = -1;
                        comboKasaEdno.SelectedIndex = -1;
                    }
                    else
                    {
                        comboMagazin1.SelectedIndex = -1;
                        comboKasaEdno.SelectedIndex = -1;
                        comboMagazin2.SelectedIndex = -1;
                        comboKasaDve.SelectedIndex = -1;
                    }
                    // Re-selects any single-item list that was just cleared.
                    SelectPyrviqElement();
                    textKolichestvo.Text = "";
                    comboValuta.SelectedIndex = -1;
                    textPrichina.Text = "";
                    textKomentar.Text = "";
                }
                catch (Exception err)
                {
                    MessageBox.Show(err.Message, "Ворекс софт", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else if (comboVid.SelectedIndex == -1)
            {
                MessageBox.Show("Не сте избрали кое ще е действието, което ще се извършва.", "Ворекс ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (comboVid.SelectedIndex == 0 && (comboKasaEdno.SelectedIndex == -1 || comboKasaDve.SelectedIndex == -1))
            {
                MessageBox.Show("Не сте избрали касите между които ще правите местенето.", "Ворекс ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (comboVid.SelectedIndex > 0 && comboKasaEdno.SelectedIndex == -1)
            {
                MessageBox.Show("Не сте избрали касата в която ще се извърши действието.", "Ворекс ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (textKolichestvo.Text == "")
            {
                MessageBox.Show("Не сте въвели сумата.", "Ворекс ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (comboValuta.SelectedIndex == -1)
            {
                MessageBox.Show("Не сте въвели валутата, в която се извършва действието.", "Ворекс ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (comboRabotnik.SelectedIndex == -1)
            {
                MessageBox.Show("Не сте избрали служителя, извършващ дейстивето.", "Ворекс ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (comboVzetOt.SelectedIndex == -1)
            {
                MessageBox.Show("Не сте избрали от кого е взет.", "Ворекс ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// The grid row index is used directly as the buffer index, which holds because Add appends
        /// to both in the same order.
        /// </summary>
        private void buttonRemove_Click(object sender, EventArgs e)
        {
            if (dataGrid.CurrentRow != null)
            {
                int index = dataGrid.CurrentRow.Index;
                deleteRow(index);
                dataGrid.Rows.RemoveAt(index);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (operaciiCount > 0)
            {
                // Counts the rows inserted before any failure, so the catch block knows how many
                // to drop.
                int saved = 0;
                try
                {
                    for (int i = 0; i <= operaciiCount - 1; i++)
                    {
                        // Each row gets a new pk and registration number. After the loop,
                        // GlobalVars.kasoviOperacii.operaciqPK holds the pk of the last inserted
                        // row.
                        GlobalVars.kasoviOperacii.operaciqPK = DataManip.pkGen("deistviq_kasi");
                        DataManip.EditRecord("insert into deistviq_kasi values('" + GlobalVars.kasoviOperacii.operaciqPK + "', '0', '" +
                            DataManip.regGen("deistviq_kasi") + "', '" + kasiOperacii[i].vid_deistvie + "', '" +
                            kasiOperacii[i].kasa_edno + "', '" + kasiOperacii[i].kasa_dve + "', '" + kasiOperacii[i].pari.ToString(CultureInfo.InvariantCulture) + "', '" +
                            kasiOperacii[i].valuta + "', '" + 
                            DataManip.SelectInt64("select pk from potrebiteli where \"USER\" = '" + GlobalVars.potrebiteli.UserName.Replace("'", "''") + "'") + "', '" +
                            kasiOperacii[i].rabotnik + "', '" + 
                            kasiOperacii[i].data + "', '" + DateTime.Now.ToString("HH:mm:ss") + "', '" +
                            kasiOperacii[i].prichina.Replace("'", "''") + "', '" + kasiOperacii[i].komentar.Replace("'", "''") + "', null, '" + 
                            kasiOperacii[i].vzet_ot_fk +
                            "', '" + kasiOperacii[i].vzet_ot.Replace("'", "''") + "')");
                        saved++;
                    }
                    // A full success resets the inputs, clears the buffer and grid, and sets
                    // zapazena so the order form can be printed.
                    comboVid.SelectedIndex = -1;
                    comboMagazin1.SelectedIndex = -1;
                    comboKasaEdno.SelectedIndex = -1;
                    comboMagazin2.SelectedIndex = -1;
                    comboKasaDve.SelectedIndex = -1;
                    comboRabotnik.SelectedIndex = -1;
                    comboValuta.SelectedIndex = -1;
                    SelectPyrviqElement();
                    textKolichestvo.Text = "";
                    textKomentar.Text = "";
                    textPrichina.Text = "";
                    dataGrid.Rows.Clear();
                    zapazena = true;
                    kasiOperacii = new operaciq[100];
                    operaciiCount = 0;
                    MessageBox.Show("Действията са регистрирани успешно.", "Ворекс ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception err)
                {
                    // Drops the entries already inserted. Example: with 5 pending rows and a
                    // failure on the third, saved is 2, so rows 0 and 1 are removed and the 3
                    // uninserted rows stay for another save. zapazena is left unchanged.
                    for (int j = 0; j < saved; j++)
                    {
                        deleteRow(0);
                        dataGrid.Rows.RemoveAt(0);
                    }
                    MessageBox.Show(err.Message, "Ворекс софт грешка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void KasoviOperaciiForm_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the grid filling the area below the inputs. At the 800x600 minimum size, the
            // grid is 784x352, which matches its designer size.
            dataGrid.Size = new Size(this.Size.Width - 16, this.Size.Height - 248);
        }

        private void PrihodenOrderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Printing is allowed only after at least one successful save in this form.
                if (zapazena)
                {
                    // Passes the current employee text and the picker's date to the order form
                    // through GlobalVars, then opens that form without blocking this one.
                    GlobalVars.kasoviOperacii.schetovoditel = comboRabotnik.Text;
                    GlobalVars.kasoviOperacii.data = dateTime.Value.ToString("dd.MM.yyyy");
                    RazhodenOrderInfForm form = new RazhodenOrderInfForm();
                    form.Show();
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Ворекс софт грешка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
