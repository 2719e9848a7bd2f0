/*
 * Edits the mol_nashi records through a grid and a small entry panel, where each record is tied to
 * one employee row in slujiteli, and holds every change in memory until Save. Add either queues a
 * new record in molove or, after Load has put the panel into edit mode, queues an update in
 * moloveUpdated. Remove either queues a primary key in deletedPK or drops a pending new record.
 * Save runs the queued updates, then marks the queued keys as deleted with is_del = '1', then
 * inserts the new records, zeroes the counters and reloads the grid. The counters, not the array
 * lengths, say how many entries of each buffer are live.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Windows.Forms;

namespace EvteLin
{
    public partial class MoloveNashiForm : Form
    {
        /// <summary>
        /// A new record waiting to be inserted; slujitel holds the pk of the chosen slujiteli row,
        /// which Save writes as rabotnici_fk.
        /// </summary>
        private struct mol
        {
            public string ime;
            public string egn;
            public Int64 slujitel;
        };

        /// <summary>
        /// A change to a stored record, keyed by pk, which Save applies with an update statement.
        /// </summary>
        private struct molUpdated
        {
            public Int64 pk;
            public string ime;
            public string egn;
            public Int64 slujitel;
        };

        /// <summary>
        /// Mode of the entry panel: 1 means Add queues a new record, and 2 (set by Load) means Add
        /// queues an update for molPK; Add returns it to 1.
        /// </summary>
        private int nov_star = 1;
        /// <summary>
        /// Live entries in molove, deletedPK and moloveUpdated; each count is also the slot that
        /// the next entry is written to.
        /// </summary>
        private Int64 moloveCount = 0;
        private Int64 deletedPKcount = 0;
        private Int64 moloveUpdatedCount = 0;

        /// <summary>
        /// Tables[0] is created by the first Fill and holds both loaded rows and pending new rows.
        /// </summary>
        DataSet DS = new DataSet();

        /// <summary>
        /// Fixed buffers of 100 new records, 100 updates and 50 deletions between saves.
        /// </summary>
        mol[] molove = new mol[100];
        molUpdated[] moloveUpdated = new molUpdated[100];
        Int64[] deletedPK = new Int64[50];
        
        /// <summary>
        /// Key of the record that Load last put into the panel, read by Add in edit mode.
        /// </summary>
        Int64 molPK;

        public MoloveNashiForm()
        {
            InitializeComponent();
        }

        private void buttonLoadName_Click(object sender, EventArgs e)
        {
            try
            {
                if (comboSlujitel.SelectedIndex > -1)
                {
                    // Combo text has the form 'reg_number. name', so the key is everything before
                    // the first '. '; for '17. A B' the query uses '17'.
                    textIme.Text = DataManip.SelectString("select mime||' '||fime ime from slujiteli where reg_number = '" +
                                                          comboSlujitel.Text.Substring(0, comboSlujitel.Text.IndexOf(". ")).Replace("'", "''") + "'");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (comboSlujitel.SelectedIndex > -1 && textIme.Text != "")
                {
                    if(nov_star == 1)
                    {
                        molove[moloveCount].ime = textIme.Text;
                        // Turns the selected combo entry into its slujiteli pk by looking it up
                        // through reg_number.
                        molove[moloveCount].slujitel =
                            DataManip.SelectInt64("select pk from slujiteli where reg_number = '" +
                                                  comboSlujitel.Text.Substring(0, comboSlujitel.Text.IndexOf(". ")).Replace("'", "''") + "'");
                        molove[moloveCount].egn = textEGN.Text;
                        // The new row gets DBNull as its key, which shows as an empty string;
                        // Remove uses that to tell unsaved rows from stored ones.
                        DS.Tables[0].Rows.Add(DBNull.Value, molove[moloveCount].ime, molove[moloveCount].egn, molove[moloveCount].slujitel);
                        moloveCount++;
                    }
                    else
                    {
                        // Edit mode only queues the update, and the grid row keeps its old values
                        // until Save reloads.
                        moloveUpdated[moloveUpdatedCount].pk = molPK;
                        moloveUpdated[moloveUpdatedCount].ime = textIme.Text;
                        moloveUpdated[moloveUpdatedCount].egn = textEGN.Text;
                        moloveUpdated[moloveUpdatedCount].slujitel =
                            DataManip.SelectInt64("select pk from slujiteli where reg_number = '" +
                                                  comboSlujitel.Text.Substring(0, comboSlujitel.Text.IndexOf(". ")).Replace("'", "''") + "'");
                        moloveUpdatedCount++;
                    }
                    // Clears the panel and returns to add mode, so the next Add creates a new
                    // record unless Load is pressed again.
                    comboSlujitel.SelectedIndex = -1;
                    textIme.Text = "";
                    textEGN.Text = "";
                    nov_star = 1;
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void MoloveNashiForm_Load(object sender, EventArgs e)
        {
            try
            {
                
                // The adapter needs this connection before LoadData fills through it.
                con.ConnectionString = GlobalVars.DataBase.conStr;
                DA.SelectCommand.Connection = con;

                LoadData(false);

                OdbcDataReader DR;
                // Each combo entry is built as 'reg_number. mime fime', the format that the other
                // handlers split on '. '.
                OdbcCommand command = new OdbcCommand("select reg_number||'. '||mime||' '||fime ime from slujiteli where is_del = '0'", con);
                command.Connection.Open();
                DR = command.ExecuteReader();

                while (DR.Read())
                {
                    comboSlujitel.Items.Add((string) DR["ime"]);
                }
                command.Connection.Close();
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonLoadEGN_Click(object sender, EventArgs e)
        {
            try
            {
                if (comboSlujitel.SelectedIndex > -1)
                {
                    textEGN.Text = DataManip.SelectString("select egn from slujiteli where reg_number = '" +
                                                          comboSlujitel.Text.Substring(0, comboSlujitel.Text.IndexOf(". ")).Replace("'", "''") + "'");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonCLose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void buttonLoad_Click(object sender, EventArgs e)
        {
            try
            {
                
                // Reads the key from the first column of the current grid row and fetches that key
                // back from mol_nashi.
                molPK = DataManip.SelectInt64("select pk from mol_nashi where pk = '" + dataGridMOL.Rows[dataGridMOL.CurrentRow.Index].Cells[0].Value.ToString().Replace("'", "''") + "'");
                // Switches Add into edit mode for this record.
                nov_star = 2;

                string slPK = DataManip.SelectString("select s.reg_number||'. '||s.mime||' '||s.fime ime from mol_nashi m, slujiteli s where s.pk = m.rabotnici_fk and m.pk = '" + molPK + "'");
                
                // Selects the combo entry whose text equals the employee display string; if none
                // matches, the previous selection stays.
                for (int i = 0; i < comboSlujitel.Items.Count; i++)
                {
                    if (comboSlujitel.Items[i].ToString() == slPK) comboSlujitel.SelectedIndex = i;
                }
                // Name and code come from mol_nashi itself, not from the employee, and only while
                // the record is not marked deleted.
                textIme.Text = DataManip.SelectString("select ime from mol_nashi where pk = '" + molPK + "' and is_del = '0'");
                textEGN.Text = DataManip.SelectString("select egn from mol_nashi where pk = '" + molPK + "' and is_del = '0'");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            try
            {
                if ((dataGridMOL.Rows.Count > 0) && (dataGridMOL.CurrentRow.Index > -1))
                {
                    // A stored row has its pk in column 0, while rows added by Add or by the
                    // pending loop in LoadData show an empty key.
                    if (dataGridMOL.Rows[dataGridMOL.CurrentRow.Index].Cells[0].Value.ToString() != "")
                    {
                        // Queues the key for soft deletion and removes the row from the grid at
                        // once; the database is not changed until Save.
                        deletedPK[deletedPKcount] =
                            Convert.ToInt64(dataGridMOL.Rows[dataGridMOL.CurrentRow.Index].Cells[0].Value.ToString());
                        deletedPKcount++;
                        DS.Tables[0].Rows.RemoveAt(dataGridMOL.CurrentRow.Index);

                    }
                    else
                    {
                        // An unsaved row has no key, so its pending entry is found by matching the
                        // name in column 1 and the code in column 2.
                        for (int i = 0; i < moloveCount; i++)
                        {
                            if ((molove[i].ime == dataGridMOL.Rows[dataGridMOL.CurrentRow.Index].Cells[1].Value.ToString()) &&
                                (molove[i].egn == dataGridMOL.Rows[dataGridMOL.CurrentRow.Index].Cells[2].Value.ToString()))
                            {
                                deleteRecord(i);

                            }
                        }
                        DS.Tables[0].Rows.RemoveAt(dataGridMOL.CurrentRow.Index);
                    }

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Removes entry index from molove by shifting each later live entry down one slot, and
        /// ignores negative indexes; with moloveCount 3 and index 0, entries 1 and 2 move to 0 and
        /// 1 and the count becomes 2.
        /// </summary>
        private void deleteRecord(int index)
        {
            if (index >= 0)
            {
                for(int i = index; i < moloveCount - 1; i++)
                {
                    molove[i] = molove[i + 1];
                }
                moloveCount--;
            }
        }
        
        private void buttonSave_Click(object sender, EventArgs e)
        {
            DialogResult DR = MessageBox.Show("Сигурни ли сте, че искате да запазите промените в базата данни?", "Garrimex Софт",
                                 MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if(DR == DialogResult.Yes)
            {
                try
                {
                    // Runs updates first, then soft deletes, then inserts; each counter is zeroed
                    // right after its loop so that a later Save does not replay the queue.
                    for(int i = 0; i < moloveUpdatedCount; i++)
                    {
                        DataManip.EditRecord("update mol_nashi set ime = '" + moloveUpdated[i].ime.Replace("'", "''") + "', egn = '" + moloveUpdated[i].egn.Replace("'", "''")
                            + "', rabotnici_fk = '" + moloveUpdated[i].slujitel + "'where pk = '" + moloveUpdated[i].pk + "'");
                    }

                    moloveUpdatedCount = 0;

                    for (int i = 0; i < deletedPKcount; i++)
                    {
                        // Deletion only sets is_del to '1', and LoadData and Load filter on is_del
                        // = '0', so such records drop out of the form.
                        DataManip.EditRecord("update mol_nashi set is_del = '1' where pk = '" + deletedPK[i] + "'");
                    }
                    deletedPKcount = 0;

                    for (int i = 0; i < moloveCount; i++)
                    {
                        // For each insert, DataManip supplies a fresh pk and reg_number just
                        // before the row is written.
                        DataManip.EditRecord("insert into mol_nashi (pk, is_del, reg_number, ime, egn, rabotnici_fk) values('" + DataManip.pkGen("mol_nashi") + "', '0', '" + DataManip.regGen("mol_nashi") + "', '" +
                            molove[i].ime.Replace("'", "''") + "', '" + molove[i].egn.Replace("'", "''") + "', '" + molove[i].slujitel + "')");
                    }

                    // Zeroed before LoadData so that no pending rows are added to the reloaded
                    // grid.
                    moloveCount = 0;

                    LoadData(true);
                }
                catch(Exception ex)
                {
                    // If a statement throws, its loop stops there; counters of loops that finished
                    // are already zero, and the others keep their entries.
                    MessageBox.Show(ex.Message, "Garrimex Софт грешка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Зарежда информацията от таблицата
        /// </summary>
        private void LoadData(bool ClearAll)
        {
            try
            {
                // Clearing first keeps Fill from adding the shown rows a second time; the first
                // load passes false because the set is still empty.
                if (ClearAll) DS.Clear();

                // Shows only records where both the record and its employee are not marked
                // deleted; the employee column joins reg_number and the names with spaces.
                DA.SelectCommand.CommandText = "select m.pk, m.ime, m.egn, s.reg_number||' '||s.mime||' '||s.fime slujitel from mol_nashi m, slujiteli s where m.rabotnici_fk = s.pk and s.is_del = '0' and m.is_del = '0'";
                DA.Fill(DS);
                dataGridMOL.DataSource = DS.Tables[0].DefaultView;

                dataGridMOL.Columns[0].HeaderText = "No";
                dataGridMOL.Columns[0].Width = 30;
                dataGridMOL.Columns[1].HeaderText = "Име";
                dataGridMOL.Columns[1].Width = 150;
                dataGridMOL.Columns[2].HeaderText = "Код";
                dataGridMOL.Columns[2].Width = 60;
                dataGridMOL.Columns[3].HeaderText = "Служител";
                dataGridMOL.Columns[3].Width = 100;

                // Adds pending new records back with an empty key so they stay visible after a
                // reload, leaving the employee column empty.
                for (int i = 0; i < moloveCount; i++)
                {
                    DS.Tables[0].Rows.Add("", molove[i].ime, molove[i].egn);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
