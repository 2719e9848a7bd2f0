/*
 * Lets the user browse the goods groups and pick one good. Load clears
 * GlobalVars.Prodajbi.stokaTree and copies the stoki_vid tree. Each selected node lists its
 * group's undeleted goods. The choose button, or a double-click on the list, hands the selected
 * good on and closes the form.
 */
namespace EvteLin {
    using System;
    using System.Data.Odbc;
    using System.Drawing;
    using System.Windows.Forms;
    using TreeOperations;

    // Izbor na stoka ili grupa ot dyrvoto na grupite stoki. Izbranata stoka ("reg. ime") se
    // predava v GlobalVars.Prodajbi.stokaTree, a izbranata grupa - v GlobalVars.stoki.groupa;
    // formite, koito q otvarqt, gi chetat v FormClosed.
    public class ProdajbaStokiGroup : Form {
        private TreeView treeGrupi;
        private ListBox listStoki;
        private Button buttonIzberi;
        private Label label1;
        private Label label2;
        private System.ComponentModel.IContainer components = null;

        public ProdajbaStokiGroup() {
            this.InitializeComponent();
        }

        private void ProdajbaStokiGroup_Load(object sender, EventArgs e) {
            try {
                // Closing without a pick leaves the calling form's goods as they were.
                GlobalVars.Prodajbi.stokaTree = "";
                selectTree tree = new selectTree();
                // Cloned because a TreeNode can belong to only one TreeView, and the source nodes
                // are still in the tree built by selectTreeFromDB.
                foreach (TreeNode node in tree.selectTreeFromDB("stoki_vid").Nodes) {
                    this.treeGrupi.Nodes.Add((TreeNode)node.Clone());
                }
                this.treeGrupi.ExpandAll();
            }
            catch (Exception exc) {
                MessageBox.Show(exc.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// The chosen group is handed on at once (StokiForm takes it as the good's group) and its
        /// goods are listed as "reg_number. ime", the text of the goods combos of the documents.
        /// </summary>
        private void treeGrupi_AfterSelect(object sender, TreeViewEventArgs e) {
            try {
                // Set on every selection, so GlobalVars.stoki.groupa keeps the last node selected
                // even when the form is closed without choosing a good.
                GlobalVars.stoki.groupa = e.Node.Text;
                // Cleared so that goods of the previously selected group do not remain in the
                // list.
                this.listStoki.Items.Clear();
                using (OdbcConnection con = new OdbcConnection(GlobalVars.DataBase.conStr))
                using (OdbcCommand cmd = new OdbcCommand("select s.reg_number||'. '||s.ime stoka from stoki s, stoki_vid sv where s.stoki_vid_fk = sv.pk and sv.reg_number = ? and s.is_del = '0' order by s.ime", con)) {
                    // The group is found by the reg_number that StringToReg takes from the node
                    // text, not by the node's place in the tree.
                    cmd.Parameters.AddWithValue("@reg", DataManip.ConvertPK.StringToReg(e.Node.Text));
                    con.Open();
                    OdbcDataReader reader = cmd.ExecuteReader();
                    while (reader.Read()) {
                        this.listStoki.Items.Add((string)reader["stoka"]);
                    }
                    reader.Close();
                }
            }
            catch (Exception exc) {
                MessageBox.Show(exc.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// With no good selected, the form just closes and stokaTree stays as Load left it, empty.
        /// </summary>
        private void buttonIzberi_Click(object sender, EventArgs e) {
            if (this.listStoki.SelectedIndex > -1) {
                GlobalVars.Prodajbi.stokaTree = this.listStoki.SelectedItem.ToString();
            }
            this.Close();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.treeGrupi = new TreeView();
            this.listStoki = new ListBox();
            this.buttonIzberi = new Button();
            this.label1 = new Label();
            this.label2 = new Label();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Text = "Групи";
            this.treeGrupi.HideSelection = false;
            this.treeGrupi.Location = new Point(12, 25);
            this.treeGrupi.Name = "treeGrupi";
            this.treeGrupi.Size = new Size(220, 320);
            this.treeGrupi.TabIndex = 0;
            this.treeGrupi.AfterSelect += new TreeViewEventHandler(this.treeGrupi_AfterSelect);
            this.label2.AutoSize = true;
            this.label2.Location = new Point(244, 9);
            this.label2.Name = "label2";
            this.label2.Text = "Стоки в групата";
            this.listStoki.Location = new Point(244, 25);
            this.listStoki.Name = "listStoki";
            this.listStoki.Size = new Size(280, 320);
            this.listStoki.TabIndex = 1;
            this.listStoki.DoubleClick += new EventHandler(this.buttonIzberi_Click);
            this.buttonIzberi.Location = new Point(424, 355);
            this.buttonIzberi.Name = "buttonIzberi";
            this.buttonIzberi.Size = new Size(100, 30);
            this.buttonIzberi.TabIndex = 2;
            this.buttonIzberi.Text = "Избери";
            this.buttonIzberi.Click += new EventHandler(this.buttonIzberi_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(536, 397);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.treeGrupi);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.listStoki);
            base.Controls.Add(this.buttonIzberi);
            base.Name = "ProdajbaStokiGroup";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Групи стоки";
            base.Load += new EventHandler(this.ProdajbaStokiGroup_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
