/*
 * Keeps the list of banks with their names and BIC codes. The form lists the banks not marked
 * deleted and loads one into the edit boxes on request. It writes the boxes back either as a new
 * row or as a change to the loaded row. The field bankaPK carries the choice between insert and
 * update from loading to saving. Every save clears the boxes and rereads the list.
 */
namespace EvteLin {
    using System;
    using System.Data.Odbc;
    using System.Drawing;
    using System.Windows.Forms;

    // Bankite (ime i BIC), v koito sa bankovite smetki na BankSmetkiKontrForm.
    public class BankiForm : Form {
        private ListBox listBanki;
        private Label label1;
        private Label label2;
        private TextBox textIme;
        private TextBox textBic;
        private Button buttonBankAdd;
        private Button buttonBankLoad;
        private Button buttonBankiNew;
        /// <summary>
        /// 0 while a new bank is entered; the key of the bank loaded for a change otherwise.
        /// </summary>
        private long bankaPK = 0;
        private System.ComponentModel.IContainer components = null;

        public BankiForm() {
            this.InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the list from scratch. Each item is the bank's reg_number, a dot and a space,
        /// then its name, and the load handler relies on that leading reg_number to find the row
        /// again.
        /// </summary>
        private void loadBanki() {
            this.listBanki.Items.Clear();
            foreach (string banka in DataManip.arrString("select reg_number||'. '||ime banka from banki where is_del = '0' order by ime")) {
                this.listBanki.Items.Add(banka);
            }
        }

        private void BankiForm_Load(object sender, EventArgs e) {
            try {
                this.loadBanki();
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Only the name is required, so an empty BIC is written as an empty string. The using
        /// blocks dispose the connection and command whichever branch runs.
        /// </summary>
        private void buttonBankAdd_Click(object sender, EventArgs e) {
            try {
                if (this.textIme.Text == "") {
                    MessageBox.Show("Не сте въвели името на банката.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                using (OdbcConnection con = new OdbcConnection(GlobalVars.DataBase.conStr))
                using (OdbcCommand cmd = new OdbcCommand("", con)) {
                    // bankaPK is 0 after construction and after "Нова", so the row is inserted
                    // with a fresh key and the reg_number made from it. A loaded bank changes only
                    // its name and BIC and keeps its key and reg_number.
                    if (this.bankaPK == 0) {
                        long pk = DataManip.pkGen("banki");
                        cmd.CommandText = "insert into banki (pk, is_del, reg_number, ime, bic) values (?, 0, ?, ?, ?)";
                        cmd.Parameters.AddWithValue("@pk", pk);
                        cmd.Parameters.AddWithValue("@reg", DataManip.ConvertPK.PkToReg(pk));
                        cmd.Parameters.AddWithValue("@ime", this.textIme.Text);
                        cmd.Parameters.AddWithValue("@bic", this.textBic.Text);
                    }
                    else {
                        cmd.CommandText = "update banki set ime = ?, bic = ? where pk = ?";
                        cmd.Parameters.AddWithValue("@ime", this.textIme.Text);
                        cmd.Parameters.AddWithValue("@bic", this.textBic.Text);
                        cmd.Parameters.AddWithValue("@pk", this.bankaPK);
                    }
                    con.Open();
                    cmd.ExecuteNonQuery();
                }
                // Resetting after the write returns the form to entry mode. A second press without
                // loading again therefore inserts a new bank instead of overwriting the one just
                // saved.
                this.buttonBankiNew_Click(null, null);
                this.loadBanki();
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs from the load button and from a double-click on the list. With nothing selected it
        /// does nothing.
        /// </summary>
        private void buttonBankLoad_Click(object sender, EventArgs e) {
            try {
                if (this.listBanki.SelectedIndex > -1) {
                    using (OdbcConnection con = new OdbcConnection(GlobalVars.DataBase.conStr))
                    using (OdbcCommand cmd = new OdbcCommand("select pk, ime, bic from banki where reg_number = ?", con)) {
                        // The whole item text, reg_number first, is given to StringToReg to get
                        // the reg number compared in the query.
                        cmd.Parameters.AddWithValue("@reg", DataManip.ConvertPK.StringToReg(this.listBanki.SelectedItem.ToString()));
                        con.Open();
                        OdbcDataReader reader = cmd.ExecuteReader();
                        if (reader.Read()) {
                            // The key is kept so the next save updates this row. If no row
                            // matches, the previous key and box contents stay as they were.
                            this.bankaPK = (long)reader["pk"];
                            this.textIme.Text = reader["ime"].ToString();
                            this.textBic.Text = reader["bic"].ToString();
                        }
                        reader.Close();
                    }
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Key 0 means the next save inserts. The save handler also calls this with null arguments,
        /// which this method does not use.
        /// </summary>
        private void buttonBankiNew_Click(object sender, EventArgs e) {
            this.bankaPK = 0;
            this.textIme.Text = "";
            this.textBic.Text = "";
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.listBanki = new ListBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.textIme = new TextBox();
            this.textBic = new TextBox();
            this.buttonBankAdd = new Button();
            this.buttonBankLoad = new Button();
            this.buttonBankiNew = new Button();
            base.SuspendLayout();
            this.listBanki.Location = new Point(12, 12);
            this.listBanki.Name = "listBanki";
            this.listBanki.Size = new Size(220, 212);
            this.listBanki.TabIndex = 0;
            this.listBanki.DoubleClick += new EventHandler(this.buttonBankLoad_Click);
            this.label1.AutoSize = true;
            this.label1.Location = new Point(244, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Банка";
            this.textIme.Location = new Point(290, 12);
            this.textIme.MaxLength = 200;
            this.textIme.Name = "textIme";
            this.textIme.Size = new Size(180, 20);
            this.textIme.TabIndex = 1;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(244, 43);
            this.label2.Name = "label2";
            this.label2.Text = "BIC";
            this.textBic.Location = new Point(290, 40);
            this.textBic.MaxLength = 20;
            this.textBic.Name = "textBic";
            this.textBic.Size = new Size(180, 20);
            this.textBic.TabIndex = 2;
            this.buttonBankAdd.Location = new Point(370, 72);
            this.buttonBankAdd.Name = "buttonBankAdd";
            this.buttonBankAdd.Size = new Size(100, 28);
            this.buttonBankAdd.TabIndex = 3;
            this.buttonBankAdd.Text = "Запиши";
            this.buttonBankAdd.Click += new EventHandler(this.buttonBankAdd_Click);
            this.buttonBankLoad.Location = new Point(244, 196);
            this.buttonBankLoad.Name = "buttonBankLoad";
            this.buttonBankLoad.Size = new Size(100, 28);
            this.buttonBankLoad.TabIndex = 4;
            this.buttonBankLoad.Text = "Зареди";
            this.buttonBankLoad.Click += new EventHandler(this.buttonBankLoad_Click);
            this.buttonBankiNew.Location = new Point(370, 196);
            this.buttonBankiNew.Name = "buttonBankiNew";
            this.buttonBankiNew.Size = new Size(100, 28);
            this.buttonBankiNew.TabIndex = 5;
            this.buttonBankiNew.Text = "Нова";
            this.buttonBankiNew.Click += new EventHandler(this.buttonBankiNew_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(484, 238);
            base.Controls.Add(this.listBanki);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.textIme);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.textBic);
            base.Controls.Add(this.buttonBankAdd);
            base.Controls.Add(this.buttonBankLoad);
            base.Controls.Add(this.buttonBankiNew);
            base.Name = "BankiForm";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Банки";
            base.Load += new EventHandler(this.BankiForm_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
