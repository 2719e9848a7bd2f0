/*
 * Lists active bank accounts in a grid and lets the user stage additions, edits and removals in
 * memory, writing them all to the database only when Save is confirmed. On load the shared ODBC
 * connection is configured, LoadData fills the grid's table through DA, and the partner and bank
 * combos are filled with names. The add button either appends a new account to Smetki with a
 * matching Added grid row, or, after button1_Click has loaded a saved row and set nov_star to 2,
 * queues an edit in smetkiUpdated. The remove button drops a staged account or queues a saved key
 * in deletedPK. Save runs the updates, then the soft deletes, then the inserts, and reloads the
 * grid.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace EvteLin
{
    public class BankSmetkiKontrForm : Form
    {
        /// <summary>
        /// A new account staged by the add button and not yet in the database; the two numbers are
        /// keys looked up by the names chosen in the combos, and kontrNomer 0 means the account has
        /// no partner.
        /// </summary>
        struct StrucBankoviSmetki
        {
            public string ime;
            public string iban;
            public Int64 bankaNomer;
            public Int64 kontrNomer;
            public string komentar;
        }

        /// <summary>
        /// 1 makes the add button append a new account; button1_Click sets 2 so the next add
        /// records an edit of smetkaPK instead, after which the add button sets it back to 1.
        /// </summary>
        private int nov_star = 1;
        /// <summary>
        /// Number of filled entries at the front of Smetki, which is also the number of Added rows
        /// in the grid's table; the remove button relies on the two staying equal and in the same
        /// order.
        /// </summary>
        private Int64 smetkiCount = 0;
        /// <summary>
        /// Number of keys queued in deletedPK; save soft-deletes that many rows and then resets it
        /// to 0.
        /// </summary>
        private Int64 deletedPKcount = 0;

        /// <summary>
        /// A pending edit of an already saved account, keyed by pk; edits are applied in queue
        /// order, so if one row is edited twice the later entry is written last and its values
        /// remain.
        /// </summary>
        struct smetkaUpdated
        {
            public Int64 pk;
            public string ime;
            public string iban;
            public Int64 bankaNomer;
            public Int64 kontrNomer;
            public string komentar;
        }

        /// <summary>
        /// Slots 0 to smetkiUpdatedCount - 1 hold the edits queued since the last save.
        /// </summary>
        smetkaUpdated[] smetkiUpdated = new smetkaUpdated[100];
        int smetkiUpdatedCount = 0;

        /// <summary>
        /// Keys of saved rows removed from the grid and waiting to be marked deleted on save.
        /// </summary>
        Int64[] deletedPK = new Int64[50];

        /// <summary>
        /// Slots 0 to smetkiCount - 1 hold the staged new accounts, in the order their rows were
        /// added to the grid.
        /// </summary>
        StrucBankoviSmetki[] Smetki = new StrucBankoviSmetki[50];

        Int64 bankiIndex;
        Int64 smetkiIndex;
        Int64 bankiCount;
        /// <summary>
        /// Key of the saved row last loaded by button1_Click; the add button's edit branch records
        /// its values under this key.
        /// </summary>
        Int64 smetkaPK;

        /// <summary>
        /// Shared by the Load handler and button1_Click; its connection is attached in the Load
        /// handler, and it is opened and closed around each use.
        /// </summary>
        System.Data.Odbc.OdbcCommand com = new System.Data.Odbc.OdbcCommand();
        /// <summary>
        /// Table 0 is filled by LoadData and is the grid's data source, so rows added to or removed
        /// from it appear in and vanish from the grid.
        /// </summary>
        DataSet DS = new DataSet();


        public BankSmetkiKontrForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null passes through as null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        
        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Sets DA's select text, fills table 0, binds the grid and names its columns; clearAll is
        /// false on the first load and true after a save.
        /// </summary>
        private void LoadData(bool clearAll)
        {
            try
            {
                // DA.Fill appends fetched rows to a table with no primary key, so a reload without
                // clearing would show each account twice.
                if (clearAll)
                    DS.Clear();

                // The first half returns accounts with a partner (nasha_kontr '2', partner name
                // from the join); the second returns accounts with no partner key (nasha_kontr
                // '1') with an empty partner name, so the flag written on save decides which half
                // shows a row.
                DA.SelectCommand.CommandText = "Select s.pk, s.iban, b.ime, k.ime, s.ime, s.smetka_nomer " +
                                               "FROM bankovi_smetki s, banki b, kontragenti k " +
                                               "WHERE s.banki_fk = b.pk AND s.kontragenti_fk = k.pk and nasha_kontr = '2' " +
                                               "and s.is_del = '0' and b.is_del = '0' " +
                                               "union all " +
                                               "Select s.pk, s.iban, b.ime, '', s.ime, s.smetka_nomer " +
                                               "FROM bankovi_smetki s, banki b " +
                                               "WHERE s.banki_fk = b.pk AND s.kontragenti_fk is null and nasha_kontr = '1' " +
                                               "and s.is_del = '0' and b.is_del = '0' ";
                DA.Fill(DS);

                // Headers are set by position, so they follow the select list's order: key, IBAN,
                // bank, partner, account name, account number.
                dataGridBankSmetki.DataSource = DS.Tables[0].DefaultView;
                dataGridBankSmetki.Columns[0].HeaderText = "No";
                dataGridBankSmetki.Columns[0].Width = 60;
                dataGridBankSmetki.Columns[1].HeaderText = "IBAN";
                dataGridBankSmetki.Columns[1].Width = 150;
                dataGridBankSmetki.Columns[2].HeaderText = "Банка";
                dataGridBankSmetki.Columns[3].HeaderText = "Контрагент";
                dataGridBankSmetki.Columns[4].HeaderText = "Сметка Име";
                dataGridBankSmetki.Columns[5].HeaderText = "Сметка номер";

                // Rows added here get Added state, unlike the filled ones; in both shown calls
                // smetkiCount is 0 when this runs.
                for (int i = 0; i < smetkiCount; i++)
                {
                    DS.Tables[0].Rows.Add(new object[]{"", Smetki[i].iban, 
                                                       DataManip.SelectString("select ime from banki where pk = '" + Smetki[i].bankaNomer + "' and is_del = '0'"), 
                                                       DataManip.SelectString("select ime from kontragenti where pk = '" + Smetki[i].kontrNomer + "' and is_del = '0'"), 
                                                       Smetki[i].ime, ""});
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Примерна ERP", 
                                MessageBoxButtons.OK, 
                                MessageBoxIcon.Error);
            }
        }

        private void BankSmetkiKontrForm_Load(object sender, EventArgs e)
        {
            try
            {
                // The same connection serves both com and DA's select command, so it needs its
                // string before LoadData runs.
                con.ConnectionString = GlobalVars.DataBase.conStr; ;
                com.Connection = con;

                DA.SelectCommand.CommandText = "select * from banki where is_del = '0'";
                DA.SelectCommand.Connection = con;
                LoadData(false);

                // This fixed entry sits at index 0; the add button treats index 0, or no
                // selection, as having no partner, so partner names start at index 1.
                comboKontragent.Items.Add("Наша сметка");
                // The partners, by the name the add button looks their key up by.
                comboKontragent.Items.AddRange(DataManip.arrString("select ime from kontragenti where is_del = '0' order by ime"));
                comboKontragent.SelectedIndex = 0;

                // The combo holds bank names only; the add button turns the chosen name back into
                // a key with a lookup by name.
                com.Connection.Open();
                com.CommandText = "select ime from banki where is_del = '0'";
                System.Data.Odbc.OdbcDataReader Reader = com.ExecuteReader();
                while (Reader.Read())
                    comboBanki.Items.Add((string)Reader["ime"]);

                Reader.Close();
                com.Connection.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Примерна ERP",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        private void buttonBankAdd_Click(object sender, EventArgs e)
        {            
        }

        private void listBanki_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

         private void buttonBankLoad_Click(object sender, EventArgs e)
        {            
        }
 
        private void listSmetki_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Requires an IBAN and a bank, then either stages a new account or queues an edit
        /// depending on nov_star, and clears the inputs afterwards.
        /// </summary>
        private void buttonSmetkaAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Under Mono an empty box's Text still holds the mask's literals; the entered characters alone tell.
                if (maskedIban.MaskedTextProvider.ToString(false, false) != "" && comboBanki.SelectedIndex > -1)
                {
                    if (nov_star == 1)
                    {
                        // Key shown only in the grid: one more than the last grid row's key, or 1
                        // for an empty grid (last row 17 gives 18); save generates the real key
                        // with DataManip.pkGen.
                        Int32 pk = 1;
                        Smetki[smetkiCount].ime = textIme.Text;
                        // The mask inserts a dash after every four characters, so the 27-character
                        // display holds 22 characters once its 5 dashes are removed, and those 22
                        // are what gets stored.
                        Smetki[smetkiCount].iban = maskedIban.Text.Replace("-", "");
                        // Index above 0 means a real partner; the fixed first entry or no
                        // selection stores 0, which save writes as a null partner key with
                        // nasha_kontr '1'.
                        if (comboKontragent.SelectedIndex > 0)
                            Smetki[smetkiCount].kontrNomer = DataManip.SelectInt64("select pk from kontragenti where ime = '" + SqlText(comboKontragent.Text) + "' and is_del = '0'");
                        else
                            Smetki[smetkiCount].kontrNomer = 0;

                        Smetki[smetkiCount].bankaNomer = DataManip.SelectInt64("select pk from banki where ime = '" + SqlText(comboBanki.Text) + "'");
                        Smetki[smetkiCount].komentar = textSmetkaKomentar.Text;

                        if (dataGridBankSmetki.Rows.Count > 0)
                        {
                            pk = Convert.ToInt32(dataGridBankSmetki.Rows[dataGridBankSmetki.Rows.Count - 1].Cells[0].Value.ToString()) + 1;
                        }

                        // Rows.Add gives the row Added state, which the remove and load buttons
                        // use to tell it from saved rows; appending it together with smetkiCount++
                        // keeps its position among Added rows equal to its index in Smetki.
                        DS.Tables[0].Rows.Add(new object[]{pk, maskedIban.Text.Replace("-", ""), 
                                                           comboBanki.Text, 
                                                           comboKontragent.Text, Smetki[smetkiCount].ime, ""});
                        smetkiCount++;
                    }
                    else
                    {
                        // The grid row keeps its old values; the edit reaches the database, and
                        // the grid, only when save runs and reloads.
                        smetkiUpdated[smetkiUpdatedCount].pk = smetkaPK;
                        smetkiUpdated[smetkiUpdatedCount].ime = textIme.Text;
                        smetkiUpdated[smetkiUpdatedCount].iban = maskedIban.Text.Replace("-", "");
                        smetkiUpdated[smetkiUpdatedCount].bankaNomer = DataManip.SelectInt64("select pk from banki where ime = '" + SqlText(comboBanki.Text) + "' and is_del = '0'");
                        if (comboKontragent.SelectedIndex > 0)
                            smetkiUpdated[smetkiUpdatedCount].kontrNomer = DataManip.SelectInt64("select pk from kontragenti where ime = '" + SqlText(comboKontragent.Text) + "' and is_del = '0'");
                        else
                            smetkiUpdated[smetkiUpdatedCount].kontrNomer = 0;

                        smetkiUpdated[smetkiUpdatedCount].komentar = textSmetkaKomentar.Text;

                        smetkiUpdatedCount++;
                        nov_star = 1;
                    }

                    // Clearing the partner combo to -1 is treated by the next add the same as
                    // choosing the fixed first entry.
                    textIme.Text = "";
                    maskedIban.Text = "";
                    comboBanki.SelectedIndex = -1;
                    comboKontragent.SelectedIndex = -1;
                    textSmetkaKomentar.Text = "";
                }
                else if (maskedIban.MaskedTextProvider.ToString(false, false) == "")
                {
                    MessageBox.Show("Не сте въвели IBAN на сметката.", "Примерна ERP", 
                                    MessageBoxButtons.OK, 
                                    MessageBoxIcon.Information);
                }
                else if (comboBanki.SelectedIndex == -1)
                {
                    MessageBox.Show("Не сте избрали банката, в която се намира тази сметка.", 
                                    "Примерна ERP", 
                                    MessageBoxButtons.OK, 
                                    MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Примерна ERP",
                                MessageBoxButtons.OK, 
                                MessageBoxIcon.Error);
            }
        }

        private void buttonBankiNew_Click(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Loads the selected saved grid row into the input fields and switches the add button to update
        /// mode for that row's key.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                // Added rows are skipped because they have no database row to read back.
                if (dataGridBankSmetki.CurrentRow.Index > -1 &&
                    ((DataRowView)dataGridBankSmetki.CurrentRow.DataBoundItem).Row.RowState != DataRowState.Added)
                {
                    nov_star = 2;
                    // Column 0 holds the account key fetched by LoadData.
                    smetkaPK = Convert.ToInt64(dataGridBankSmetki.Rows[dataGridBankSmetki.CurrentRow.Index].Cells[0].Value.ToString());

                    com.CommandText = "select k.ime from bankovi_smetki s, kontragenti k where s.kontragenti_fk = k.pk and s.pk = '" + smetkaPK + "' and s.is_del = '0' and k.is_del = '0'";
                    com.Connection.Open();
                    string retVal;

                    if (com.ExecuteScalar() != DBNull.Value)
                        retVal = (string)com.ExecuteScalar();
                    else
                        retVal = "";

                    if (retVal != "")
                    {
                        // Selects the entry whose text equals the partner's name; when no entry
                        // matches, the selection is left as it was.
                        for (int i = 0; i < comboKontragent.Items.Count; i++)
                        {
                            if (comboKontragent.Items[i].ToString() == retVal)
                            {
                                comboKontragent.SelectedIndex = i;
                                break;
                            }
                        }
                    }
                    else
                    {
                        comboKontragent.SelectedIndex = 0;
                    }
                    // Runs on the connection opened above, which is closed only after this second
                    // query.
                    com.CommandText = "select b.ime from bankovi_smetki s, banki b where s.banki_fk = b.pk and s.pk = '" + smetkaPK + "' and b.is_del = '0' and s.is_del = '0'";
                    string bankaIme = (string)com.ExecuteScalar();
                    com.Connection.Close();

                    // Same name match for the bank; no match leaves the combo's current selection.
                    for (int i = 0; i < comboBanki.Items.Count; i++)
                    {
                        if (comboBanki.Items[i].ToString() == bankaIme)
                        {
                            comboBanki.SelectedIndex = i;
                            break;
                        }
                    }

                    // The IBAN is stored without dashes; assigning it lays the characters back
                    // over the mask's edit positions, so the dashes reappear on screen.
                    maskedIban.Text = DataManip.SelectString("select iban from bankovi_smetki s where s.pk = '" + smetkaPK + "' and s.is_del = '0'");
                    textIme.Text = DataManip.SelectString("select ime from bankovi_smetki s where s.pk = '" + smetkaPK + "' and s.is_del = '0'");
                    textSmetkaKomentar.Text = DataManip.SelectString("select komentar from bankovi_smetki s where s.pk = '" + smetkaPK + "' and s.is_del = '0'");

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Примерна ERP",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Records the selected saved row's key for a soft delete on save, or drops a pending row
        /// from the pending list, and removes the row from the grid.
        /// </summary>
        private void buttonSmetkaRemove_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridBankSmetki.Rows.Count > 0 && dataGridBankSmetki.CurrentRow.Index > -1)
                {
                    DataRow row = ((DataRowView)dataGridBankSmetki.CurrentRow.DataBoundItem).Row;
                    if (row.RowState == DataRowState.Added)
                    {
                        // Counts the Added rows that come before the selected one; since Added
                        // rows and Smetki share one order, that count is the entry's index. With
                        // pending rows P0, P1, P2, removing P1 gives 1, Smetki[1] takes Smetki[2],
                        // and smetkiCount drops from 3 to 2.
                        int idx = 0;
                        foreach (DataRow r in DS.Tables[0].Rows)
                        {
                            if (r == row)
                                break;
                            if (r.RowState == DataRowState.Added)
                                idx++;
                        }
                        for (int j = idx; j < smetkiCount - 1; j++)
                            Smetki[j] = Smetki[j + 1];
                        smetkiCount--;
                    }
                    else
                    {
                        // A saved row is only queued here; the database row stays until save marks
                        // it deleted.
                        deletedPK[deletedPKcount] = Convert.ToInt64(dataGridBankSmetki.Rows[dataGridBankSmetki.CurrentRow.Index].Cells[0].Value.ToString());
                        deletedPKcount++;
                    }

                    // Removed only after the bookkeeping above, which still needs the row to work
                    // out its position.
                    DS.Tables[0].Rows.Remove(row);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Примерна ERP",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes nothing unless the user answers Yes; the order is edits, then soft deletes, then
        /// inserts.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show("Сигурни ли сте, че искате да запазите промените?",
                                                  "Примерна фирма",
                                                  MessageBoxButtons.YesNo,
                                                  MessageBoxIcon.Question);
            if (result != DialogResult.Yes)
                return;
           
            try
            {
                Int32 i;
                String kontr_str;
                Int32 nasha_kontr;

                for (i = 0; i < smetkiUpdatedCount; i++)
                {
                    // A partner key above 0 is written quoted with nasha_kontr 2, otherwise a
                    // literal null with 1, matching the two halves of LoadData's union so the row
                    // reappears in the right one.
                    if (smetkiUpdated[i].kontrNomer > 0)
                    {
                        kontr_str = "'" + smetkiUpdated[i].kontrNomer + "'";
                        nasha_kontr = 2;
                    }
                    else
                    {
                        kontr_str = "null"; nasha_kontr = 1;
                    }
                    DataManip.EditRecord("update bankovi_smetki set ime = '" + SqlText(smetkiUpdated[i].ime) +
                                         "', iban = '" + SqlText(smetkiUpdated[i].iban) + "', banki_fk = '" + smetkiUpdated[i].bankaNomer +
                                         "', kontragenti_fk = " + kontr_str + ", komentar = '" + SqlText(smetkiUpdated[i].komentar) + 
                                         "', nasha_kontr = '" + nasha_kontr + "' where pk = '" + smetkiUpdated[i].pk + "' and is_del = '0'");
                }
                // Each count is reset only after its loop finishes, so an exception leaves that
                // list and the ones after it pending.
                smetkiUpdatedCount = 0;

                for (i = 0; i < deletedPKcount; i++)
                {
                    // Every query in this form filters on is_del '0', so a row marked '1' drops
                    // out of the grid and of the name lookups.
                    DataManip.EditRecord("update bankovi_smetki set is_del = '1' where pk ='" + deletedPK[i] + "'");
                }
                deletedPKcount = 0;

                for (i = 0; i < smetkiCount; i++)
                {
                    Int32 nasha_kontrVal = 0;
                    if (Smetki[i].kontrNomer > 0)
                    {
                        kontr_str = "'" + Smetki[i].kontrNomer + "'";
                        nasha_kontrVal = 2;
                    }
                    else
                    {
                        kontr_str = "null"; nasha_kontrVal = 1;
                    }
                    // Values are positional and must follow the table's column order; the key
                    // comes from DataManip.pkGen, not from the display key given by the add
                    // button.
                    DataManip.EditRecord("insert into bankovi_smetki values('" + DataManip.pkGen("bankovi_smetki") + "', '0', '"
                                         + DataManip.regGen("bankovi_smetki") + "', '" + SqlText(Smetki[i].ime) + "', '" + SqlText(Smetki[i].iban) + "', '', '" +
                                         Smetki[i].bankaNomer + "', " + kontr_str + ", '" + SqlText(Smetki[i].komentar) + "', '" + nasha_kontrVal + "')");
                }
                smetkiCount = 0;
                // smetkiCount is zeroed first, so the reload shows only database rows, now
                // including the inserted ones under their generated keys.
                LoadData(true);
                MessageBox.Show("Промените са извършени усешно.", "Примерна фирма", 
                                MessageBoxButtons.OK, 
                                MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Примерна фирма", 
                                MessageBoxButtons.OK, 
                                MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shows BankiForm without blocking this form; its FormClosed event refreshes the bank list
        /// through bankiClosed.
        /// </summary>
        private void btnBanki_Click(object sender, EventArgs e)
        {
            BankiForm myForm = new BankiForm();
            myForm.FormClosed += new FormClosedEventHandler(bankiClosed);
            myForm.Show();
        }

        /// <summary>
        /// The banks entered in BankiForm become choices for the accounts.
        /// </summary>
        private void bankiClosed(object sender, FormClosedEventArgs e)
        {
            // Clearing first keeps every name from appearing twice; any bank selected before is
            // dropped with the old items.
            comboBanki.Items.Clear();
            comboBanki.Items.AddRange(DataManip.arrString("select ime from banki where is_del = '0'"));
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds and places the controls and wires the button and load handlers. The grid is
        /// read-only and lets no rows be added or deleted directly, so its rows change only through
        /// the buttons. DA's select command shares con.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BankSmetkiKontrForm));
            this.groupSmetki = new System.Windows.Forms.GroupBox();
            this.btnBanki = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.textIme = new System.Windows.Forms.TextBox();
            this.dataGridBankSmetki = new System.Windows.Forms.DataGridView();
            this.comboBanki = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.buttonSmetkaRemove = new System.Windows.Forms.Button();
            this.buttonSmetkaAdd = new System.Windows.Forms.Button();
            this.textSmetkaKomentar = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.comboKontragent = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.maskedIban = new System.Windows.Forms.MaskedTextBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.con = new System.Data.Odbc.OdbcConnection();
            this.odbcSelectCommand1 = new System.Data.Odbc.OdbcCommand();
            this.odbcInsertCommand1 = new System.Data.Odbc.OdbcCommand();
            this.odbcUpdateCommand1 = new System.Data.Odbc.OdbcCommand();
            this.odbcDeleteCommand1 = new System.Data.Odbc.OdbcCommand();
            this.DA = new System.Data.Odbc.OdbcDataAdapter();
            this.groupSmetki.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridBankSmetki)).BeginInit();
            this.SuspendLayout();
            // 
            // groupSmetki
            // 
            this.groupSmetki.Controls.Add(this.btnBanki);
            this.groupSmetki.Controls.Add(this.label3);
            this.groupSmetki.Controls.Add(this.textIme);
            this.groupSmetki.Controls.Add(this.dataGridBankSmetki);
            this.groupSmetki.Controls.Add(this.comboBanki);
            this.groupSmetki.Controls.Add(this.label1);
            this.groupSmetki.Controls.Add(this.button1);
            this.groupSmetki.Controls.Add(this.buttonSmetkaRemove);
            this.groupSmetki.Controls.Add(this.buttonSmetkaAdd);
            this.groupSmetki.Controls.Add(this.textSmetkaKomentar);
            this.groupSmetki.Controls.Add(this.label7);
            this.groupSmetki.Controls.Add(this.comboKontragent);
            this.groupSmetki.Controls.Add(this.label6);
            this.groupSmetki.Controls.Add(this.label2);
            this.groupSmetki.Controls.Add(this.maskedIban);
            this.groupSmetki.Location = new System.Drawing.Point(12, 12);
            this.groupSmetki.Name = "groupSmetki";
            this.groupSmetki.Size = new System.Drawing.Size(611, 270);
            this.groupSmetki.TabIndex = 0;
            this.groupSmetki.TabStop = false;
            this.groupSmetki.Text = "Банкови сметки на банка";
            // 
            // btnBanki
            // 
            this.btnBanki.Image = global::EvteLin.Properties.Resources.add_small;
            this.btnBanki.Location = new System.Drawing.Point(580, 119);
            this.btnBanki.Name = "btnBanki";
            this.btnBanki.Size = new System.Drawing.Size(22, 21);
            this.btnBanki.TabIndex = 12;
            this.btnBanki.Text = " ";
            this.btnBanki.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnBanki.UseVisualStyleBackColor = true;
            this.btnBanki.Click += new System.EventHandler(this.btnBanki_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(436, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Име";
            // 
            // textIme
            // 
            this.textIme.Location = new System.Drawing.Point(436, 40);
            this.textIme.MaxLength = 40;
            this.textIme.Name = "textIme";
            this.textIme.Size = new System.Drawing.Size(166, 20);
            this.textIme.TabIndex = 1;
            // 
            // dataGridBankSmetki
            // 
            this.dataGridBankSmetki.AllowUserToAddRows = false;
            this.dataGridBankSmetki.AllowUserToDeleteRows = false;
            this.dataGridBankSmetki.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridBankSmetki.Location = new System.Drawing.Point(6, 19);
            this.dataGridBankSmetki.Name = "dataGridBankSmetki";
            this.dataGridBankSmetki.ReadOnly = true;
            this.dataGridBankSmetki.Size = new System.Drawing.Size(424, 213);
            this.dataGridBankSmetki.TabIndex = 11;
            // 
            // comboBanki
            // 
            this.comboBanki.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBanki.FormattingEnabled = true;
            this.comboBanki.Location = new System.Drawing.Point(436, 119);
            this.comboBanki.Name = "comboBanki";
            this.comboBanki.Size = new System.Drawing.Size(138, 21);
            this.comboBanki.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(436, 103);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Банка";
            // 
            // button1
            // 
            this.button1.Image = global::EvteLin.Properties.Resources.Load_2;
            this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button1.Location = new System.Drawing.Point(6, 238);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(82, 27);
            this.button1.TabIndex = 6;
            this.button1.Text = "Зареди ";
            this.button1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // buttonSmetkaRemove
            // 
            this.buttonSmetkaRemove.Image = global::EvteLin.Properties.Resources.remove_small;
            this.buttonSmetkaRemove.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSmetkaRemove.Location = new System.Drawing.Point(345, 238);
            this.buttonSmetkaRemove.Name = "buttonSmetkaRemove";
            this.buttonSmetkaRemove.Size = new System.Drawing.Size(85, 27);
            this.buttonSmetkaRemove.TabIndex = 8;
            this.buttonSmetkaRemove.Text = "Премахни";
            this.buttonSmetkaRemove.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSmetkaRemove.UseVisualStyleBackColor = true;
            this.buttonSmetkaRemove.Click += new System.EventHandler(this.buttonSmetkaRemove_Click);
            // 
            // buttonSmetkaAdd
            // 
            this.buttonSmetkaAdd.Image = global::EvteLin.Properties.Resources.add_small;
            this.buttonSmetkaAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSmetkaAdd.Location = new System.Drawing.Point(175, 238);
            this.buttonSmetkaAdd.Name = "buttonSmetkaAdd";
            this.buttonSmetkaAdd.Size = new System.Drawing.Size(85, 27);
            this.buttonSmetkaAdd.TabIndex = 7;
            this.buttonSmetkaAdd.Text = "Добави ";
            this.buttonSmetkaAdd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSmetkaAdd.UseVisualStyleBackColor = true;
            this.buttonSmetkaAdd.Click += new System.EventHandler(this.buttonSmetkaAdd_Click);
            // 
            // textSmetkaKomentar
            // 
            this.textSmetkaKomentar.Location = new System.Drawing.Point(437, 211);
            this.textSmetkaKomentar.MaxLength = 80;
            this.textSmetkaKomentar.Name = "textSmetkaKomentar";
            this.textSmetkaKomentar.Size = new System.Drawing.Size(165, 20);
            this.textSmetkaKomentar.TabIndex = 5;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(436, 194);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(57, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Коментар";
            // 
            // comboKontragent
            // 
            this.comboKontragent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboKontragent.FormattingEnabled = true;
            this.comboKontragent.Location = new System.Drawing.Point(436, 79);
            this.comboKontragent.Name = "comboKontragent";
            this.comboKontragent.Size = new System.Drawing.Size(166, 21);
            this.comboKontragent.TabIndex = 2;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(436, 63);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(45, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Сметки";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(436, 143);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "IBAN";
            // 
            // maskedIban
            // 
            this.maskedIban.Location = new System.Drawing.Point(436, 159);
            this.maskedIban.Mask = "AAAA\\-AAAA\\-AAAA\\-AAAA\\-AAAA\\-AA";
            this.maskedIban.Name = "maskedIban";
            this.maskedIban.Size = new System.Drawing.Size(166, 20);
            this.maskedIban.TabIndex = 4;
            // 
            // buttonSave
            // 
            this.buttonSave.Image = global::EvteLin.Properties.Resources.save;
            this.buttonSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSave.Location = new System.Drawing.Point(432, 288);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(100, 39);
            this.buttonSave.TabIndex = 9;
            this.buttonSave.Text = "Запамети   ";
            this.buttonSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Image = global::EvteLin.Properties.Resources.button_cancel_small;
            this.buttonClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonClose.Location = new System.Drawing.Point(538, 288);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(90, 39);
            this.buttonClose.TabIndex = 10;
            this.buttonClose.Text = "Затвори  ";
            this.buttonClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // odbcSelectCommand1
            // 
            this.odbcSelectCommand1.Connection = this.con;
            // 
            // DA
            // 
            this.DA.DeleteCommand = this.odbcDeleteCommand1;
            this.DA.InsertCommand = this.odbcInsertCommand1;
            this.DA.SelectCommand = this.odbcSelectCommand1;
            this.DA.UpdateCommand = this.odbcUpdateCommand1;
            // 
            // BankSmetkiKontrForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(635, 330);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.groupSmetki);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(651, 369);
            this.MinimumSize = new System.Drawing.Size(651, 369);
            this.Name = "BankSmetkiKontrForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Банкови сметки";
            this.Load += new System.EventHandler(this.BankSmetkiKontrForm_Load);
            this.groupSmetki.ResumeLayout(false);
            this.groupSmetki.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridBankSmetki)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupSmetki;
        private System.Windows.Forms.MaskedTextBox maskedIban;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button buttonSmetkaRemove;
        private System.Windows.Forms.Button buttonSmetkaAdd;
        private System.Windows.Forms.TextBox textSmetkaKomentar;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox comboKontragent;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ComboBox comboBanki;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView dataGridBankSmetki;
        /// <summary>
        /// The one connection used by both DA and com; its string is set in the Load handler.
        /// </summary>
        private System.Data.Odbc.OdbcConnection con;
        private System.Data.Odbc.OdbcCommand odbcSelectCommand1;
        private System.Data.Odbc.OdbcCommand odbcInsertCommand1;
        private System.Data.Odbc.OdbcCommand odbcUpdateCommand1;
        private System.Data.Odbc.OdbcCommand odbcDeleteCommand1;
        /// <summary>
        /// Fills DS; LoadData sets its select text before each fill.
        /// </summary>
        private System.Data.Odbc.OdbcDataAdapter DA;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textIme;
        private System.Windows.Forms.Button btnBanki;

    }
}
