/*
 * Lists, adds and removes the substitutes of the good GlobalVars.zamenki.stoka, and lets one of
 * them be chosen. Load sets the heading, fills the combo with every undeleted good and calls
 * loadZamenki. loadZamenki rebuilds the grid from stoki_zamenqemi with two procedure calls and one
 * price query per substitute. Adding inserts a link row for the combo's good, and removing marks
 * the current row's link deleted; each is followed by a fresh loadZamenki. Choosing copies the
 * current row's good text to GlobalVars.Prodajbi.stokaTree and closes, and the GlobalVars.zamenki
 * fields must be set before the form loads.
 */
namespace EvteLin {
    using System;
    using System.Collections.Generic;
    using System.Data.Odbc;
    using System.Drawing;
    using System.Windows.Forms;

    // Zamenqemi stoki na stokata GlobalVars.zamenki.stoka: nalichnost v sklada zamenki.sklad i
    // cena za kontragenta i magazina (zamenki.kontragent, zamenki.magazin). Izbranata zamenka
    // ("reg. ime") se predava v GlobalVars.Prodajbi.stokaTree, koqto dokumentite chetat v FormClosed.
    public class ProdZamenqemiForm : Form {
        private Label labelStoka;
        /// <summary>
        /// Four columns, in the order loadZamenki adds cells: the hidden reg_number of the
        /// stoki_zamenqemi link row, which buttonPremahni_Click deletes by; the good as "reg. ime",
        /// which buttonIzberi_Click hands on; the stock; and the price.
        /// </summary>
        private DataGridView dataZamenki;
        private ComboBox comboStoki;
        private Button buttonDobavi;
        private Button buttonPremahni;
        private Button buttonIzberi;
        private System.ComponentModel.IContainer components = null;

        public ProdZamenqemiForm() {
            this.InitializeComponent();
        }

        private void ProdZamenqemiForm_Load(object sender, EventArgs e) {
            try {
                // Cleared first so that closing without a choice hands back an empty string
                // instead of a good chosen earlier.
                GlobalVars.Prodajbi.stokaTree = "";
                using (OdbcConnection con = new OdbcConnection(GlobalVars.DataBase.conStr))
                using (OdbcCommand cmd = new OdbcCommand("select reg_number||'. '||ime from stoki where pk = ?", con)) {
                    cmd.Parameters.AddWithValue("@stoka", GlobalVars.zamenki.stoka);
                    con.Open();
                    // ExecuteScalar returns null when no good has that pk, and string
                    // concatenation turns null into an empty string, so only the heading prefix
                    // shows.
                    this.labelStoka.Text = "Заменки на: " + cmd.ExecuteScalar();
                }
                foreach (string stoka in DataManip.arrString("select reg_number||'. '||ime stoka from stoki where is_del = '0' order by ime")) {
                    this.comboStoki.Items.Add(stoka);
                }
                this.loadZamenki();
            }
            catch (Exception exc) {
                MessageBox.Show(exc.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// One row per substitute: the good, its stock in the warehouse in its basic unit, and its
        /// price for the counterparty in the shop after the trade discount.
        /// </summary>
        private void loadZamenki() {
            this.dataZamenki.Rows.Clear();
            // The link rows are buffered and the reader closed before the same command is reused
            // for the per-good calls below.
            List<object[]> zamenki = new List<object[]>();
            using (OdbcConnection con = new OdbcConnection(GlobalVars.DataBase.conStr))
            using (OdbcCommand cmd = new OdbcCommand("select z.reg_number, s.pk, s.reg_number||'. '||s.ime stoka from stoki_zamenqemi z, stoki s where z.zamenqema_fk = s.pk and z.stoki_fk = ? and z.is_del = '0' and s.is_del = '0' order by s.ime", con)) {
                cmd.Parameters.AddWithValue("@stoka", GlobalVars.zamenki.stoka);
                con.Open();
                OdbcDataReader reader = cmd.ExecuteReader();
                while (reader.Read()) {
                    zamenki.Add(new object[] { reader["reg_number"], reader["pk"], reader["stoka"] });
                }
                reader.Close();
                foreach (object[] z in zamenki) {
                    cmd.Parameters.Clear();
                    cmd.CommandText = "execute procedure osnovna_merna_ed(?)";
                    cmd.Parameters.AddWithValue("@stoka", z[1]);
                    object merna = cmd.ExecuteScalar();
                    // Parameters are not cleared here. ODBC binds ? markers by position, so the
                    // good added for osnovna_merna_ed stays first, and gen_nalichnosti receives
                    // the good, the warehouse and the unit in that order.
                    cmd.CommandText = "execute procedure gen_nalichnosti(current_date, ?, ?, ?)";
                    cmd.Parameters.AddWithValue("@sklad", GlobalVars.zamenki.sklad);
                    cmd.Parameters.AddWithValue("@merna", merna);
                    object nalichni = cmd.ExecuteScalar();
                    // Cleared now because the price function takes a different set of four values,
                    // starting again with the good.
                    cmd.Parameters.Clear();
                    cmd.CommandText = "select first 1 cena from zaredi_cena_to(?, ?, ?, ?)";
                    cmd.Parameters.AddWithValue("@stoka", z[1]);
                    cmd.Parameters.AddWithValue("@kontragent", GlobalVars.zamenki.kontragent);
                    cmd.Parameters.AddWithValue("@magazin", GlobalVars.zamenki.magazin);
                    cmd.Parameters.AddWithValue("@merna", merna.ToString());
                    // When zaredi_cena_to yields no row, ExecuteScalar returns null and the price
                    // cell is left empty.
                    this.dataZamenki.Rows.Add(z[0], z[2], nalichni, cmd.ExecuteScalar());
                }
            }
        }

        private void buttonDobavi_Click(object sender, EventArgs e) {
            try {
                if (this.comboStoki.SelectedIndex > -1) {
                    long pk = DataManip.pkGen("stoki_zamenqemi");
                    using (OdbcConnection con = new OdbcConnection(GlobalVars.DataBase.conStr))
                    using (OdbcCommand cmd = new OdbcCommand("insert into stoki_zamenqemi (pk, is_del, reg_number, stoki_fk, zamenqema_fk) values (?, 0, ?, ?, (select pk from stoki where reg_number = ?))", con)) {
                        cmd.Parameters.AddWithValue("@pk", pk);
                        cmd.Parameters.AddWithValue("@reg", DataManip.ConvertPK.PkToReg(pk));
                        cmd.Parameters.AddWithValue("@stoka", GlobalVars.zamenki.stoka);
                        cmd.Parameters.AddWithValue("@zamenqema", DataManip.ConvertPK.StringToReg(this.comboStoki.Text));
                        con.Open();
                        cmd.ExecuteNonQuery();
                    }
                    this.loadZamenki();
                }
                else {
                    MessageBox.Show("Не сте избрали стоката, която да добавите като заменка.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception exc) {
                MessageBox.Show(exc.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void buttonPremahni_Click(object sender, EventArgs e) {
            try {
                if (this.dataZamenki.CurrentRow != null) {
                    using (OdbcConnection con = new OdbcConnection(GlobalVars.DataBase.conStr))
                    using (OdbcCommand cmd = new OdbcCommand("update stoki_zamenqemi set is_del = '1' where reg_number = ?", con)) {
                        cmd.Parameters.AddWithValue("@reg", this.dataZamenki.CurrentRow.Cells[0].Value.ToString());
                        con.Open();
                        cmd.ExecuteNonQuery();
                    }
                    this.loadZamenki();
                }
            }
            catch (Exception exc) {
                MessageBox.Show(exc.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Also the grid's double-click handler. With no current row it closes with stokaTree still
        /// empty from Load.
        /// </summary>
        private void buttonIzberi_Click(object sender, EventArgs e) {
            if (this.dataZamenki.CurrentRow != null) {
                GlobalVars.Prodajbi.stokaTree = this.dataZamenki.CurrentRow.Cells[1].Value.ToString();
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
            this.labelStoka = new Label();
            this.dataZamenki = new DataGridView();
            this.comboStoki = new ComboBox();
            this.buttonDobavi = new Button();
            this.buttonPremahni = new Button();
            this.buttonIzberi = new Button();
            ((System.ComponentModel.ISupportInitialize)this.dataZamenki).BeginInit();
            base.SuspendLayout();
            this.labelStoka.AutoSize = true;
            this.labelStoka.Location = new Point(12, 9);
            this.labelStoka.Name = "labelStoka";
            this.dataZamenki.AllowUserToAddRows = false;
            this.dataZamenki.AllowUserToDeleteRows = false;
            this.dataZamenki.ReadOnly = true;
            this.dataZamenki.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataZamenki.Columns.Add("reg_number", "Номер");
            this.dataZamenki.Columns.Add("stoka", "Стока");
            this.dataZamenki.Columns.Add("nalichnost", "Наличност");
            this.dataZamenki.Columns.Add("cena", "Цена");
            this.dataZamenki.Columns[0].Visible = false;
            this.dataZamenki.Columns[1].Width = 250;
            this.dataZamenki.Location = new Point(12, 30);
            this.dataZamenki.Name = "dataZamenki";
            this.dataZamenki.Size = new Size(510, 250);
            this.dataZamenki.TabIndex = 0;
            this.dataZamenki.DoubleClick += new EventHandler(this.buttonIzberi_Click);
            this.comboStoki.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboStoki.Location = new Point(12, 292);
            this.comboStoki.Name = "comboStoki";
            this.comboStoki.Size = new Size(280, 21);
            this.comboStoki.TabIndex = 1;
            this.buttonDobavi.Location = new Point(302, 288);
            this.buttonDobavi.Name = "buttonDobavi";
            this.buttonDobavi.Size = new Size(100, 28);
            this.buttonDobavi.TabIndex = 2;
            this.buttonDobavi.Text = "Добави";
            this.buttonDobavi.Click += new EventHandler(this.buttonDobavi_Click);
            this.buttonPremahni.Location = new Point(422, 288);
            this.buttonPremahni.Name = "buttonPremahni";
            this.buttonPremahni.Size = new Size(100, 28);
            this.buttonPremahni.TabIndex = 3;
            this.buttonPremahni.Text = "Премахни";
            this.buttonPremahni.Click += new EventHandler(this.buttonPremahni_Click);
            this.buttonIzberi.Location = new Point(422, 326);
            this.buttonIzberi.Name = "buttonIzberi";
            this.buttonIzberi.Size = new Size(100, 30);
            this.buttonIzberi.TabIndex = 4;
            this.buttonIzberi.Text = "Избери";
            this.buttonIzberi.Click += new EventHandler(this.buttonIzberi_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(534, 368);
            base.Controls.Add(this.labelStoka);
            base.Controls.Add(this.dataZamenki);
            base.Controls.Add(this.comboStoki);
            base.Controls.Add(this.buttonDobavi);
            base.Controls.Add(this.buttonPremahni);
            base.Controls.Add(this.buttonIzberi);
            base.Name = "ProdZamenqemiForm";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Заменяеми стоки";
            base.Load += new EventHandler(this.ProdZamenqemiForm_Load);
            ((System.ComponentModel.ISupportInitialize)this.dataZamenki).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
