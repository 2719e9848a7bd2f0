using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Windows.Forms;
using EvteLin;

// Group trees kept in a table (stoki_vid, kontragenti_vid): each row names its parent group in
// roditel_fk, the root group has none. GroupKontr.cs reaches these through "using TreeOperations;".
namespace TreeOperations
{
    public class TreeOperations
    {
        /// <summary>
        /// Adds a group named ime under the group with key roditel. Its reg_number is made from
        /// its own key, so ConvertPK.StringToPK of "reg. ime" gives the key back.
        /// </summary>
        public void insertNode(string tablica, string ime, long roditel)
        {
            long pk = DataManip.pkGen(tablica);
            using (OdbcConnection con = new OdbcConnection(GlobalVars.DataBase.conStr))
            using (OdbcCommand cmd = new OdbcCommand("insert into " + tablica + " (pk, is_del, reg_number, ime, roditel_fk) values (?, 0, ?, ?, ?)", con))
            {
                cmd.Parameters.AddWithValue("@pk", pk);
                cmd.Parameters.AddWithValue("@reg", DataManip.ConvertPK.PkToReg(pk));
                cmd.Parameters.AddWithValue("@ime", ime);
                cmd.Parameters.AddWithValue("@roditel", roditel);
                con.Open();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Deletes the group with key pk and every group below it. The rows go from the table, so
        /// the callers can find what pointed at them ("not in (select pk ...)").
        /// </summary>
        public void deleteNode(string tablica, long pk)
        {
            foreach (long dete in DataManip.arrLong("select pk from " + tablica + " where roditel_fk = '" + pk + "'"))
            {
                deleteNode(tablica, dete);
            }
            using (OdbcConnection con = new OdbcConnection(GlobalVars.DataBase.conStr))
            using (OdbcCommand cmd = new OdbcCommand("delete from " + tablica + " where pk = ?", con))
            {
                cmd.Parameters.AddWithValue("@pk", pk);
                con.Open();
                cmd.ExecuteNonQuery();
            }
        }
    }

    public class selectTree
    {
        /// <summary>
        /// Reads the groups of the table that are not deleted into nodes "reg_number. ime", each
        /// under its parent. The returned node holds the roots, in key order (group 1 first).
        /// </summary>
        public TreeNode selectTreeFromDB(string tablica)
        {
            TreeNode tree = new TreeNode();
            Dictionary<long, TreeNode> nodes = new Dictionary<long, TreeNode>();
            List<KeyValuePair<TreeNode, object>> roditeli = new List<KeyValuePair<TreeNode, object>>();
            using (OdbcConnection con = new OdbcConnection(GlobalVars.DataBase.conStr))
            using (OdbcCommand cmd = new OdbcCommand("select pk, reg_number||'. '||ime grupa, roditel_fk from " + tablica + " where is_del = '0' order by pk", con))
            {
                con.Open();
                OdbcDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    TreeNode node = new TreeNode((string)reader["grupa"]);
                    nodes[(long)reader["pk"]] = node;
                    roditeli.Add(new KeyValuePair<TreeNode, object>(node, reader["roditel_fk"]));
                }
                reader.Close();
            }
            foreach (KeyValuePair<TreeNode, object> r in roditeli)
            {
                // A group whose parent is gone stands at the root.
                if (r.Value != DBNull.Value && nodes.ContainsKey((long)r.Value))
                    nodes[(long)r.Value].Nodes.Add(r.Key);
                else
                    tree.Nodes.Add(r.Key);
            }
            return tree;
        }
    }
}
