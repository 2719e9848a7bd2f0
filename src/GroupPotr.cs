/*
 * Keeps user groups and membership in the database. On load it lists the names of non-deleted
 * groups in potrebiteli_grupi. Selecting a group splits the non-deleted users of potrebiteli into
 * those whose group row carries that name and everyone else. Adding a group inserts a row and
 * reloads the group list. Moving users writes potr_grupi_fk by user name, one editRecord call per
 * selected user, then reloads both user lists through loadPotr. Every handler shows an exception's
 * message in a message box.
 */
using System;
using System.Windows.Forms;
using System.Data.Odbc;

namespace EvteLin
{
    /// <summary>
    /// Groups of users (potrebiteli_grupi) and the users in each (potrebiteli.potr_grupi_fk): the
    /// groups whose rights PravaDostypForm sets and checkPrava reads. As in PravaDostypForm, a
    /// group is found by its name, and a user by its user name.
    /// </summary>
    public partial class GroupPotr : Form
    {
        public GroupPotr()
        {
            InitializeComponent();
        }

        private static void editRecord(String query, params object[] values)
        {
            using (OdbcConnection con = new OdbcConnection(GlobalVars.DataBase.conStr))
            using (OdbcCommand cmd = new OdbcCommand(query, con))
            {
                foreach (object value in values)
                {
                    cmd.Parameters.AddWithValue("@p", value);
                }
                con.Open();
                cmd.ExecuteNonQuery();
            }
        }

        private void loadPotr()
        {
            listBoxVlizashti.Items.Clear();
            listBoxIzvyn.Items.Clear();
            // The lists are cleared before this check, so with no group selected both stay empty.
            if (listGroups.SelectedIndex < 0) return;

            OdbcConnection con = new OdbcConnection(GlobalVars.DataBase.conStr);
            // The left join keeps users with no group. Their grupa is DBNull, which ToString turns
            // into "", so they land in listBoxIzvyn.
            OdbcCommand SelSQL = new OdbcCommand("select p.\"USER\" potr, pg.ime grupa from potrebiteli p left join potrebiteli_grupi pg on p.potr_grupi_fk = pg.pk where p.is_del = '0' order by p.pk", con);
            SelSQL.Connection.Open();
            OdbcDataReader rdr = SelSQL.ExecuteReader();
            while (rdr.Read())
            {
                // Compared by name: with group A selected, a user in A goes to listBoxVlizashti,
                // and users in B or in no group go to listBoxIzvyn.
                if (rdr["grupa"].ToString() == listGroups.SelectedItem.ToString())
                {
                    listBoxVlizashti.Items.Add((String)rdr["potr"]);
                }
                else
                {
                    listBoxIzvyn.Items.Add((String)rdr["potr"]);
                }
            }
            SelSQL.Connection.Close();
        }

        private void GroupPotr_Load(object sender, EventArgs e)
        {
            try
            {
                // Cleared first because buttonAdd_Click calls this again after an insert, which
                // would otherwise list every group twice.
                listGroups.Items.Clear();
                foreach (string grupa in DataManip.arrString("select ime from potrebiteli_grupi where is_del = '0' order by pk"))
                {
                    listGroups.Items.Add(grupa);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Empty names and names already listed are refused. Contains compares strings
                // exactly, so a name differing only in case passes.
                if (textGrupa.Text == "")
                {
                    MessageBox.Show("Не сте въвели име на групата.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (listGroups.Items.Contains(textGrupa.Text))
                {
                    MessageBox.Show("Вече съществува група с такова име, моля въведете друго.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // The values follow the markers: pk, reg_number, then the typed name. is_del
                    // is written as 0, so the group shows up on reload.
                    editRecord("insert into potrebiteli_grupi (pk, is_del, reg_number, ime) values (?, 0, ?, ?)", DataManip.pkGen("potrebiteli_grupi"), DataManip.regGen("potrebiteli_grupi"), textGrupa.Text);
                    textGrupa.Text = "";
                    GroupPotr_Load(null, null);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void listGroups_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                loadPotr();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonAddPotr_Click(object sender, EventArgs e)
        {
            try
            {
                if (listGroups.SelectedIndex > -1)
                {
                    foreach (object potr in listBoxIzvyn.SelectedItems)
                    {
                        // The subselect turns the group name into its pk when the statement runs.
                        // USER is quoted because it is an SQL reserved word.
                        editRecord("update potrebiteli set potr_grupi_fk = (select pk from potrebiteli_grupi where ime = ? and is_del = '0') where \"USER\" = ?", listGroups.SelectedItem.ToString(), potr.ToString());
                    }
                    loadPotr();
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonRemovePotr_Click(object sender, EventArgs e)
        {
            try
            {
                // A user out of every group has no rights.
                foreach (object potr in listBoxVlizashti.SelectedItems)
                {
                    // Only users already in the selected group are listed here, so with no group
                    // selected the loop has nothing to do.
                    editRecord("update potrebiteli set potr_grupi_fk = null where \"USER\" = ?", potr.ToString());
                }
                loadPotr();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
