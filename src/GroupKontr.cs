/*
 * Lets the user edit the tree of groups stored in kontragenti_vid and move kontragenti rows
 * between groups. Selecting a node copies its text into textParent. loadKontr then splits all
 * active kontragenti rows into two lists: the rows in that group and the rows in every other
 * group. The add, remove and search buttons all refresh through loadKontr. A reg_number is
 * recovered from texts shaped "reg. name" by cutting at the first ". ", so node and list texts
 * must keep that layout. Each helper opens its own ODBC connection, and each handler shows any
 * exception in a message box.
 */
using System;
using System.Windows.Forms;
using TreeOperations;
using System.Data.Odbc;

namespace EvteLin
{
    public partial class GroupKontr : Form
    {
        public GroupKontr()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Refills both list boxes from scratch. The first list gets the active rows (is_del '0')
        /// whose group reg_number equals the one at the start of textParent, and the second gets
        /// the active rows of all other groups, each ordered by k.pk. A non-null argument only
        /// switches the name filter on. The pattern itself comes from textVlizashti or textIzvyn,
        /// wrapped in % for a substring match.
        /// </summary>
        private void loadKontr(String vlizashtiFilter, String izvynFilter)
        {
            OdbcConnection con = new OdbcConnection(GlobalVars.DataBase.conStr);

            OdbcCommand SelSQL = new OdbcCommand("", con);

            listBoxIzvyn.Items.Clear();
            listBoxVlizashti.Items.Clear();
            SelSQL.CommandText = "select k.reg_number||'. '||k.ime kontragenti from kontragenti k, kontragenti_vid kv where k.kontragenti_vid_fk = kv.pk and kv.reg_number = ? and k.is_del = '0' ";
            // A textParent of "3. Name" gives reg "3". Without ". " in the text, IndexOf returns
            // -1 and Substring throws ArgumentOutOfRangeException, which the calling handler shows
            // in a message box.
            SelSQL.Parameters.AddWithValue("@reg", textParent.Text.Substring(0, textParent.Text.IndexOf(". ")));

            // ODBC placeholders are positional, so parameters must be added in the order their ?
            // marks appear: reg before ime.
            if (vlizashtiFilter != null)
            {
                SelSQL.CommandText += "and k.ime like ? ";
                SelSQL.Parameters.AddWithValue("@ime", "%" + textVlizashti.Text + "%");
            }

            SelSQL.CommandText += "order by k.pk ";
            SelSQL.Connection.Open();
            OdbcDataReader rdr = SelSQL.ExecuteReader();

            while (rdr.Read())
            {
                listBoxVlizashti.Items.Add((String)rdr["kontragenti"]);
            }

            // The first reader is closed before the second ExecuteReader runs on the same command
            // and connection.
            rdr.Close();

            // The parameters are cleared so the second query binds only its own reg value and its
            // optional name value.
            SelSQL.Parameters.Clear();
            // Only the exact group is excluded, because the test is on kv.reg_number and not on
            // the tree. Rows in subgroups of the selected group therefore land in this second
            // list.
            SelSQL.CommandText = "select k.reg_number||'. '||k.ime kontragenti from kontragenti k, kontragenti_vid kv where k.kontragenti_vid_fk = kv.pk and kv.reg_number <> ? and k.is_del = '0' ";
            SelSQL.Parameters.AddWithValue("@reg", textParent.Text.Substring(0, textParent.Text.IndexOf(". ")));

            if (izvynFilter != null)
            {
                SelSQL.CommandText += "and k.ime like ? ";
                SelSQL.Parameters.AddWithValue("@ime", "%" + textIzvyn.Text + "%");
            }

            SelSQL.CommandText += "order by k.pk ";
            rdr = SelSQL.ExecuteReader();

            while (rdr.Read())
            {
                listBoxIzvyn.Items.Add((String)rdr["kontragenti"]);
            }

            SelSQL.Connection.Close();
        }

        /// <summary>
        /// Returns the pk of the kontragenti_vid row with the given reg_number. With no matching
        /// row, ExecuteScalar returns null and Convert.ToInt64 turns that into 0.
        /// </summary>
        private static Int64 selectVidPK(String reg)
        {
            using (OdbcConnection con = new OdbcConnection(GlobalVars.DataBase.conStr))
            using (OdbcCommand cmd = new OdbcCommand("select pk from kontragenti_vid where reg_number = ?", con))
            {
                cmd.Parameters.AddWithValue("@reg", reg);
                con.Open();
                return Convert.ToInt64(cmd.ExecuteScalar());
            }
        }

        /// <summary>
        /// Sets kontragenti_vid_fk on every kontragenti row with that reg_number. vidFk is an
        /// object, so AddWithValue binds it with the type of whatever the caller passes, which is a
        /// string in both callers.
        /// </summary>
        private static void updateKontrVid(object vidFk, String reg)
        {
            using (OdbcConnection con = new OdbcConnection(GlobalVars.DataBase.conStr))
            using (OdbcCommand cmd = new OdbcCommand("update kontragenti set kontragenti_vid_fk = ? where reg_number = ?", con))
            {
                cmd.Parameters.AddWithValue("@vid", vidFk);
                cmd.Parameters.AddWithValue("@reg", reg);
                con.Open();
                cmd.ExecuteNonQuery();
            }
        }

        private void GroupKontr_Load(object sender, EventArgs e)
        {
            try
            {
                selectTree treeStokiLoad = new selectTree();

                // Only the first top-level node of the tree returned by selectTreeFromDB is added
                // to treeStoki.
                treeStoki.Nodes.Add(treeStokiLoad.selectTreeFromDB("kontragenti_vid").Nodes[0]);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Екстрийм ERP", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            try
            {
                if (treeStoki.SelectedNode != null && treeStoki.SelectedNode.Index > -1)
                {
                    TreeOperations.TreeOperations treeDeleteNode = new TreeOperations.TreeOperations();

                    // The selected node's text is cut at ". " to get its reg_number. selectVidPK
                    // turns that into the pk that deleteNode receives.
                    treeDeleteNode.deleteNode("kontragenti_vid", selectVidPK(treeStoki.SelectedNode.Text.Substring(0, treeStoki.SelectedNode.Text.IndexOf(". "))));

                    // The tree must be cleared first because GroupKontr_Load only adds nodes;
                    // without this the old tree would stay beside the new one.
                    treeStoki.Nodes.Clear();

                    GroupKontr_Load(null, null);

                    textElement.Text = "";

                    // Runs after the delete. It moves every kontragenti row whose
                    // kontragenti_vid_fk no longer matches an existing kontragenti_vid pk to key
                    // 1, the same key that button1_Click assigns.
                    DataManip.EditRecord("update kontragenti k set k.kontragenti_vid_fk = 1 where k.kontragenti_vid_fk not in (select kv.pk from kontragenti_vid kv)");
                }
                else
                {
                    MessageBox.Show("Не сте избрали кой елемент да изтриете.", "Екстрийм ERP", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Екстрийм ERP", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // With an empty tree the call below is still reached. If textParent is empty,
                // the group gets no parent (key 0) and becomes the root of the tree.
                if (textParent.Text != "" || treeStoki.Nodes.Count == 0)
                {
                    // If textParent is empty while the tree already has nodes, the click does
                    // nothing and shows no message.
                    TreeOperations.TreeOperations treeNode = new TreeOperations.TreeOperations();

                    treeNode.insertNode("kontragenti_vid", textElement.Text, textParent.Text == "" ? 0 : selectVidPK(textParent.Text.Substring(0, textParent.Text.IndexOf(". "))));
                    
                    treeStoki.Nodes.Clear();
                    GroupKontr_Load(null, null);
                    textElement.Text = "";
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Екстрийм ERP", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        private void treeStoki_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // The node text becomes textParent, which loadKontr, buttonAdd_Click and
                // buttonAddStoki_Click read as the selected group.
                textParent.Text = e.Node.Text;
                loadKontr(null, null);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Екстрийм ERP", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < listBoxVlizashti.SelectedItems.Count; i++)
                {
                    // Each selected entry's reg_number, cut at ". ", is moved to kontragenti_vid
                    // pk 1. Every entry opens its own connection, so an exception partway through
                    // leaves the earlier entries already moved.
                    updateKontrVid("1", listBoxVlizashti.SelectedItems[i].ToString().Substring(0, listBoxVlizashti.SelectedItems[i].ToString().IndexOf(". ")));
                }

                // Reloading refills both lists, which drops any search filter and clears the
                // selection.
                loadKontr(null, null);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Екстрийм ERP", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        private void buttonAddStoki_Click(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < listBoxIzvyn.SelectedItems.Count; i++)
                {
                    // The target comes from textParent through DataManip.ConvertPK.StringToPK, and
                    // each row from its list text through StringToReg. Each selected entry is
                    // updated over its own connection.
                    updateKontrVid(DataManip.ConvertPK.StringToPK(textParent.Text).ToString(), DataManip.ConvertPK.StringToReg(listBoxIzvyn.SelectedItems[i].ToString()).ToString());
                }

                loadKontr(null, null);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Екстрийм ERP", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        private void buttonVlizashtiFind_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty search box reloads both lists unfiltered. Otherwise only the group's
                // own list is filtered, and the other list is reloaded unfiltered because
                // loadKontr always refills both.
                if (textVlizashti.Text == "")
                {
                    loadKontr(null, null);
                }
                else
                {
                    loadKontr(textVlizashti.Text, null);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Екстрийм ERP", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        private void buttonIzvynFind_Click(object sender, EventArgs e)
        {
            try
            {
                // Same rule as the other search button, but here the filter applies only to the
                // list of rows outside the group.
                if (textIzvyn.Text == "")
                {
                    loadKontr(null, null);
                }
                else
                {
                    loadKontr(null, textIzvyn.Text);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Екстрийм ERP", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }
    }
}
