/*
 * Keeps a list of minimum and maximum stock limits per product and warehouse, and lets the user
 * queue inserts, edits and deletions that reach the database only on save. On load, the grid and
 * the product and warehouse lists are filled from the database. Adding a limit fills one of three
 * in-memory arrays, chosen by nov_star: new limits, edits to a row loaded with the load button, or
 * primary keys to delete. Saving runs the pending inserts, then the updates, then the deletes, and
 * resets all counters. The combo texts have the form "reg_number. name", and the code splits them
 * on the first ". " to get the register number back.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.Odbc;

namespace EvteLin
{
    public partial class MinNalichnostiForm : Form
    {
        /// <summary>
        /// Primary key of the grid row picked with the load button; buttonAdd_Click writes it into
        /// the update entry while nov_star is 2.
        /// </summary>
        private long nalichnostPK;
        /// <summary>
        /// Number of filled entries in nalichnosti; buttonSave_Click inserts the entries from
        /// nalichnostSavedCount up to this value.
        /// </summary>
        private long nalichnostCount = 0;
        /// <summary>
        /// Number of pending inserts already written during the current save. It grows one entry at
        /// a time, so if a save fails partway, a retry starts after the rows already inserted.
        /// </summary>
        private long nalichnostSavedCount = 0;
        private long nalichnostUpdatedCount = 0;
        /// <summary>
        /// Pending inserts, in the order their grid rows were added; there is room for 100 between
        /// saves.
        /// </summary>
        private Nalichnost[] nalichnosti = new Nalichnost[100];
        private NalichnostUpdated[] nalichnostiUpdated = new NalichnostUpdated[100];
        /// <summary>
        /// Primary keys of saved rows removed from the grid; there is room for 50 between saves.
        /// </summary>
        private long[] nalichnostiDeleted = new long[50];
        private long nalichnostiDeletedCount = 0;
        //клас в който пазя данните за една наличност
        private struct Nalichnost
        {
            /// <summary>
            /// A skladove_fk of 0 means the limit holds for all warehouses, which LoadData lists
            /// with an empty warehouse name. A min_kol or max_kol of -1000000 means no value and is
            /// saved as SQL null.
            /// </summary>
            public long stoki_fk;
            public long skladove_fk;
            public double min_kol;
            public double max_kol;
            public long merni_ed;
        }

        /// <summary>
        /// Same fields as Nalichnost, plus the primary key of the existing row that the update
        /// targets.
        /// </summary>
        private struct NalichnostUpdated
        {
            public long pk;
            public long stoki_fk;
            public long skladove_fk;
            public double min_kol;
            public double max_kol;
            public long merni_ed;
        }

        /// <summary>
        /// 1 means the next add queues an insert; 2, set by buttonLoad_Click, means it queues an
        /// update of nalichnostPK, after which it goes back to 1.
        /// </summary>
        private short nov_star = 1;

        public MinNalichnostiForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Parses user input whatever decimal mark is typed. Each '.' is replaced with the current
        /// culture's separator, so under a culture that uses ',', "2.5" becomes "2,5" and parses to
        /// 2.5. On a parse failure the error is shown and 0 is returned.
        /// </summary>
        private double stringToDouble(String str)
        {
            try
            {
                double number;
                char separator = Convert.ToChar(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                number = Convert.ToDouble(str.Replace('.', separator));
                return number;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }
        }

        /// <summary>
        /// Runs a one-parameter scalar query and returns the first column as a long. If the query
        /// finds no row, ExecuteScalar returns null and Convert.ToInt64 turns it into 0. The
        /// connection is opened only if it was closed and is closed again only in that case, so a
        /// caller's open connection stays open.
        /// </summary>
        private long selectPk(String sql, String value)
        {
            OdbcCommand cmd = new OdbcCommand(sql, con);
            cmd.Parameters.AddWithValue("value", value);
            bool wasClosed = con.State == ConnectionState.Closed;
            if (wasClosed)
                con.Open();
            try
            {
                return Convert.ToInt64(cmd.ExecuteScalar());
            }
            finally
            {
                if (wasClosed)
                    con.Close();
            }
        }

        /// <summary>
        /// ClearAll is false on form load, when the grid is still empty.
        /// </summary>
        private void LoadData(Boolean ClearAll)
        {
            try
            {
                // Creating the necessary objects and variables
                if (ClearAll)
                    dataGridNalichnosti.Rows.Clear();

                OdbcCommand cmd = new OdbcCommand("", con);
                cmd.Connection.Open();
                // The first half of the union returns limits tied to one warehouse and joins
                // skaldove to show "reg_number. ime". The second half returns limits with
                // skaldove_fk '0', which have no warehouse row, and shows an empty warehouse name.
                cmd.CommandText = "select m.pk, s.pk stoka_nomer, s.ime stoka, sk.reg_number||'. '||sk.ime sklad, m.min_kolichestvo, m.max_kolichestvo," +
                    " me.iniciali from min_max_nalichnosti m, stoki s, stoki_merni_ed sm, merni_edinici me, skaldove sk where m.stoki_fk = s.pk and m.stoki_merni_ed_fk = me.pk" +
                    " and sm.stoki_fk = s.pk and sm.merni_edinici_fk = me.pk and m.skaldove_fk = sk.pk"+
                    " and m.is_del = '0' and s.is_del = '0' union all "+
                    "select m.pk, s.pk stoka_nomer, s.ime stoka, '', m.min_kolichestvo, m.max_kolichestvo, me.iniciali from min_max_nalichnosti m, stoki s, stoki_merni_ed sm, merni_edinici me"+
                    " where m.stoki_fk = s.pk and m.stoki_merni_ed_fk = me.pk and sm.stoki_fk = s.pk and sm.merni_edinici_fk = me.pk and m.skaldove_fk = '0' and m.is_del = '0' and s.is_del = '0'";
                
                OdbcDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // The first cell holds the database primary key; buttonRemove_Click and
                    // buttonLoad_Click read it, and an empty cell marks a row not yet saved.
                    dataGridNalichnosti.Rows.Add((long)dr["pk"], (long)dr["stoka_nomer"], (String)dr["stoka"], (String)dr["sklad"],
                         (Double)dr["min_kolichestvo"], dr["max_kolichestvo"], (String)dr["iniciali"]);
                }
                dr.Close();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // The connection is closed in every case, so later callers must open it again.
                con.Close();
            }
        }

        private void buttonLoad_Click(object sender, EventArgs e)
        {
            try
            {
                // Takes the primary key from the first cell of the current row.
                nalichnostPK = Convert.ToInt64(dataGridNalichnosti.Rows[dataGridNalichnosti.CurrentRow.Index].Cells[0].Value.ToString());
                nov_star = 2;
                // Builds the same "reg_number. ime" text as the combo items, so the loop below can
                // find the product by exact text match.
                String stoka = DataManip.SelectString("select s.reg_number||'. '||s.ime from stoki s, min_max_nalichnosti n where n.stoki_fk = s.pk and n.pk = '" +
                nalichnostPK + "' and n.is_del = '0'");

                for (int i = 0; i < comboStoki.Items.Count; i++)
                {
                    if (comboStoki.Items[i].ToString() == stoka)
                    {
                        // Selecting the product raises comboStoki_SelectedIndexChanged, which
                        // refills the measurement units for it.
                        comboStoki.SelectedIndex = i;
                        break;
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void MinNalichnostiForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Settingup the OdbcConnection
                con.ConnectionString = GlobalVars.DataBase.conStr;

                LoadData(false);
                OdbcDataReader dr;
                OdbcCommand cmd = new OdbcCommand("select reg_number, ime from stoki where is_del = '0'", con);
                // LoadData closed the connection in its finally block, so it is reopened here.
                if (cmd.Connection.State == ConnectionState.Closed)
                    cmd.Connection.Open();
                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    // For example, reg_number "15" and ime "Flour" give "15. Flour", from which
                    // buttonAdd_Click later recovers "15".
                    comboStoki.Items.Add((String)dr["reg_number"] + ". " + (String)dr["ime"]);
                }

                dr.Close();
                // The same reader variable is reused; the first reader is closed above so the
                // command can run again.
                cmd.CommandText = "select reg_number, adres||' '||grad sklad from skaldove where is_del = '0'";
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    comboSklad.Items.Add((String)dr["reg_number"] + ". " + (String)dr["sklad"]);
                }
                cmd.Connection.Close();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            
            // A non-null first cell means a saved row, so its key is queued for deletion on save.
            if (dataGridNalichnosti.Rows[dataGridNalichnosti.CurrentRow.Index].Cells[0].Value != null)
            {
                nalichnostiDeleted[nalichnostiDeletedCount] = Convert.ToInt64(dataGridNalichnosti.Rows[dataGridNalichnosti.CurrentRow.Index].Cells[0].Value.ToString());
                nalichnostiDeletedCount++;
            }
            else
            {
                // A row added since the last save is its pending insert, counted from the end.
                long k = nalichnostCount - dataGridNalichnosti.Rows.Cast<DataGridViewRow>().Skip(dataGridNalichnosti.CurrentRow.Index).Count(r => r.Cells[0].Value == null);
                // Only entries not yet inserted are taken out, by shifting the later ones down one
                // place.
                if (k >= nalichnostSavedCount)
                {
                    for (; k < nalichnostCount - 1; k++)
                        nalichnosti[k] = nalichnosti[k + 1];
                    nalichnostCount--;
                }
            }
            
            dataGridNalichnosti.Rows.RemoveAt(dataGridNalichnosti.CurrentRow.Index);
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // A product, a unit, a warehouse or the all-warehouses box, and a numeric minimum
                // are required; if any is missing, nothing happens.
                if (comboStoki.SelectedIndex > -1 && comboMernaEd.SelectedIndex > -1 && (comboSklad.SelectedIndex > -1 || checkVsichki.Checked) &&
                    textMin.Text != "" && RegExChecks.isStrNumber(textMin.Text))
                {
                    if (nov_star == 1)
                    {
                        // The product's register number is the text before the first ". ", and
                        // selectPk turns it into the primary key.
                        nalichnosti[nalichnostCount].stoki_fk = selectPk("select pk from stoki where reg_number = ?",
                            comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")));

                        if (!checkVsichki.Checked)
                            nalichnosti[nalichnostCount].skladove_fk = selectPk("select pk from skaldove where reg_number = ?",
                                comboSklad.Text.Substring(0, comboSklad.Text.IndexOf(". ")));
                        else nalichnosti[nalichnostCount].skladove_fk = 0;

                        nalichnosti[nalichnostCount].merni_ed = selectPk("select pk from merni_edinici where iniciali = ?", comboMernaEd.Text);

                        nalichnosti[nalichnostCount].min_kol = stringToDouble(textMin.Text);

                        if (textMax.Text == "")
                        {
                            // An empty maximum gets the no-value marker, which buttonSave_Click
                            // writes as null.
                            nalichnosti[nalichnostCount].max_kol = -1000000;
                        }
                        else
                        {
                            nalichnosti[nalichnostCount].max_kol = stringToDouble(textMax.Text);
                        }

                        if (textMin.Text == "")
                        {
                            nalichnosti[nalichnostCount].min_kol = -1000000;
                        }
                        else
                        {
                            nalichnosti[nalichnostCount].min_kol = stringToDouble(textMin.Text);
                        }

                        // The first cell is left null to mark the row as unsaved, which
                        // buttonRemove_Click relies on.
                        dataGridNalichnosti.Rows.Add(null, nalichnosti[nalichnostCount].stoki_fk, comboStoki.Text, comboSklad.Text,
                            textMin.Text, textMax.Text, comboMernaEd.Text);
                        nalichnostCount++;
                    }
                    else
                    {
                        // Updates the row loaded earlier; the grid row keeps its old values until
                        // the data is loaded again.
                        nalichnostiUpdated[nalichnostUpdatedCount].pk = nalichnostPK;
                        nalichnostiUpdated[nalichnostUpdatedCount].stoki_fk = selectPk("select pk from stoki where reg_number = ?",
                            comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")));

                        if (!checkVsichki.Checked)
                            nalichnostiUpdated[nalichnostUpdatedCount].skladove_fk = selectPk("select pk from skaldove where reg_number = ?",
                                comboSklad.Text.Substring(0, comboSklad.Text.IndexOf(". ")));
                        else nalichnostiUpdated[nalichnostUpdatedCount].skladove_fk = 0;

                        nalichnostiUpdated[nalichnostUpdatedCount].merni_ed = selectPk("select pk from merni_edinici where iniciali = ?", comboMernaEd.Text);

                        nalichnostiUpdated[nalichnostUpdatedCount].min_kol = stringToDouble(textMin.Text);
                        if (textMax.Text != "")
                            nalichnostiUpdated[nalichnostUpdatedCount].max_kol = stringToDouble(textMax.Text);
                        else nalichnostiUpdated[nalichnostUpdatedCount].max_kol = -1000000;

                        if (textMin.Text != "")
                            nalichnostiUpdated[nalichnostUpdatedCount].min_kol = stringToDouble(textMin.Text);
                        else nalichnostiUpdated[nalichnostUpdatedCount].min_kol = -1000000;
                        nov_star = 1;
                        nalichnostUpdatedCount++;
                    }
                    // Clearing the product resets the form for the next entry; comboMernaEd keeps
                    // its items because it is refilled only when a product is selected.
                    comboStoki.SelectedIndex = -1;
                    comboSklad.SelectedIndex = -1;
                    textMin.Text = "";
                    textMax.Text = "";
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void comboStoki_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Setting SelectedIndex to -1 after an add or save also raises this event, and
                // that case is skipped here.
                if (comboStoki.SelectedIndex > -1)
                {
                    OdbcCommand cmd = new OdbcCommand("", con);
                    cmd.Connection.Open();
                    cmd.CommandText =
                        "Select a.iniciali ini from merni_edinici a, stoki_merni_ed b, stoki c where b.merni_edinici_fk = a.pk and a.is_del = '0' and" + 
                        " b.is_del = '0' and b.stoki_fk = c.pk and c.reg_number = ? order by c.ime";
                    // Takes the register number from the "reg_number. name" item text, as the
                    // other handlers do.
                    cmd.Parameters.AddWithValue("reg_number", comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")));
                    OdbcDataReader dr = cmd.ExecuteReader();
                    comboMernaEd.Items.Clear();

                    while (dr.Read()) comboMernaEd.Items.Add((String)dr["ini"]);
                    
                    cmd.Connection.Close();

                    // When a product has exactly one unit, it is picked so that buttonAdd_Click's
                    // unit check passes at once.
                    if (comboMernaEd.Items.Count == 1)
                    {
                        comboMernaEd.SelectedIndex = 0;
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Сигурни ли сте, че искате да запазите промените?", "Екстрийм ERP",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    int i = 0;
                    String nal_min, nal_max;

                    // Starts after the inserts already written, so a retry after a failed save
                    // does not insert them again.
                    for (i = (int)nalichnostSavedCount; i < nalichnostCount; i++)
                    {
                        nal_min = "null";
                        nal_max = "null";

                        if (nalichnosti[i].min_kol != -1000000)
                        {
                            // Invariant culture always writes '.' as the decimal mark, so 2.5 is
                            // sent as '2.5' whatever the user's culture.
                            nal_min = "'" + nalichnosti[i].min_kol.ToString(System.Globalization.CultureInfo.InvariantCulture) + "'";
                        }

                        if (nalichnosti[i].max_kol != -1000000)
                        {
                            nal_max = "'" + nalichnosti[i].max_kol.ToString(System.Globalization.CultureInfo.InvariantCulture) + "'";
                        }
                        DataManip.EditRecord("insert into min_max_nalichnosti values ('" + DataManip.pkGen("min_max_nalichnosti") + "', '0', '" +
                            DataManip.regGen("min_max_nalichnosti") + "', '" + nalichnosti[i].stoki_fk + "', '" + nalichnosti[i].skladove_fk +
                            "', " + nal_min + ", null, " + nal_max + ", null, '" + nalichnosti[i].merni_ed + "')");
                        // Advanced after each insert, not at the end, so a partial save keeps its
                        // progress.
                        nalichnostSavedCount = i + 1;
                    }

                    i = 0;
                    // The update and delete counters are reset only after every statement
                    // succeeds, so a retry after a failure runs all updates and deletes again.
                    for (; i < nalichnostUpdatedCount; i++)
                    {

                        nal_min = "null";
                        nal_max = "null";

                        if (nalichnostiUpdated[i].min_kol != -1000000)
                        {
                            nal_min = "'" + nalichnostiUpdated[i].min_kol.ToString(System.Globalization.CultureInfo.InvariantCulture) + "'";
                        }

                        if (nalichnostiUpdated[i].max_kol != -1000000)
                        {
                            nal_max = "'" + nalichnostiUpdated[i].max_kol.ToString(System.Globalization.CultureInfo.InvariantCulture) + "'";
                        }
                        DataManip.EditRecord("update min_max_nalichnosti set stoki_fk = '" + nalichnostiUpdated[i].stoki_fk + "', skladove_fk = '" + 
                            nalichnostiUpdated[i].skladove_fk + "', min_kolichestvo = " + nal_min + ", max_kolichestvo = " +
                            nal_max + ", stoki_merni_ed_fk = '" + nalichnostiUpdated[i].merni_ed + "' where pk = '" +
                            nalichnostiUpdated[i].pk + "'");
                    }

                    i = 0;
                    for (; i < nalichnostiDeletedCount; i++)
                    {
                       DataManip.EditRecord("delete from min_max_nalichnosti where pk = '" + nalichnostiDeleted[i] + "'");
                    }
                    // Every queue is emptied once the database has all pending changes; the grid
                    // is not reloaded.
                    nalichnostCount = 0;
                    nalichnostSavedCount = 0;
                    nalichnostiDeletedCount = 0;
                    nalichnostUpdatedCount = 0;
                    comboStoki.SelectedIndex = -1;
                    comboSklad.SelectedIndex = -1;
                    textMin.Text = "";
                    textMax.Text = "";
                }
                catch (Exception exc)
                {
                    MessageBox.Show(exc.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void checkVsichki_CheckedChanged(object sender, EventArgs e)
        {
            // With all warehouses chosen, the warehouse selection is cleared, and buttonAdd_Click
            // stores 0 as the warehouse key.
            if (checkVsichki.Checked)
            {
                comboSklad.Enabled = false;
                comboSklad.SelectedIndex = -1;
            }
            else
            {
                comboSklad.Enabled = true;
            }
        }

        private void textFind_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (textFind.Text != "")
                {
                    // The search runs only when Enter is pressed in a non-empty box.
                    if (e.KeyChar == '\r')
                    {
                        FindInData.FindStoka find = new FindInData.FindStoka();

                        // The text returned here is matched exactly against the "reg_number. name"
                        // items; if none match, the selection is unchanged.
                        String stoka = find.byKodBarkod(textFind.Text);

                        for (int i = 0; i < comboStoki.Items.Count; i++)
                        {
                            if (comboStoki.Items[i].ToString() == stoka)
                            {
                                comboStoki.SelectedIndex = i;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
