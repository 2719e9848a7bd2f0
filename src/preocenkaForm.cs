/*
 * Shows a good's current sale price and replaces it with a newly typed one. Load reads the good's
 * name and, by key, its first type-1 price. Save parses the new price, leaves it in
 * GlobalVars.preocenka.newPrice, writes it to each live type-1 price row of the good and closes
 * the form. Both steps call poDDS, which queries the firm's VAT number each time, to convert
 * between the stored price without VAT and the shown price with VAT.
 */
namespace EvteLin {
    using System;
    using System.Data.Odbc;
    using System.Drawing;
    using System.Windows.Forms;

    // Preocenka: nova prodajna cena (ceni_vid_fk = 1) na stoka. Cenite se pazqt i pokazvat kakto
    // v StokiForm: bez DDS, a za firma po DDS se vyvejdat i pokazvat s DDS (x 6/5).
    public class preocenkaForm : Form {
        private Label labelStoka;
        private Label label1;
        private Label label2;
        private TextBox textStaraCena;
        private TextBox textNovaCena;
        private Button buttonSave;
        private long stokaPK;
        private System.ComponentModel.IContainer components = null;

        public preocenkaForm(long star) {
            this.stokaPK = star;
            this.InitializeComponent();
        }

        /// <summary>
        /// Any dds_nomer other than the text "няма" counts as a VAT-registered firm.
        /// </summary>
        private bool poDDS() {
            return DataManip.SelectString("select dds_nomer from nasha_firma_info") != "няма";
        }

        private void preocenkaForm_Load(object sender, EventArgs e) {
            try {
                using (OdbcConnection con = new OdbcConnection(GlobalVars.DataBase.conStr))
                using (OdbcCommand cmd = new OdbcCommand("select s.reg_number||'. '||s.ime stoka, (select first 1 c.cena from ceni c where c.stoki_fk = s.pk and c.ceni_vid_fk = '1' and c.is_del = '0' order by c.pk) cena from stoki s where s.pk = ?", con)) {
                    cmd.Parameters.AddWithValue("@stoka", this.stokaPK);
                    con.Open();
                    OdbcDataReader reader = cmd.ExecuteReader();
                    // An unknown key leaves both the label and the old price blank.
                    if (reader.Read()) {
                        this.labelStoka.Text = (string)reader["stoka"];
                        if (reader["cena"] != DBNull.Value) {
                            double cena = (double)reader["cena"];
                            // cena / 5 adds 20%, so a stored 10 shows as 12.
                            this.textStaraCena.Text = (this.poDDS() ? cena + cena / 5 : cena).ToString();
                        }
                    }
                    reader.Close();
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonSave_Click(object sender, EventArgs e) {
            try {
                double nova;
                // Commas become dots and the invariant culture parses the text, so both 12,50 and
                // 12.50 give 12.5. Anything unparsable stops the save.
                if (!double.TryParse(this.textNovaCena.Text.Replace(",", "."), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out nova)) {
                    MessageBox.Show("Не сте въвели новата цена.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                GlobalVars.preocenka.newPrice = nova;
                // The update changes every live type-1 row of the good, while the load shows only
                // the first of them by pk.
                using (OdbcConnection con = new OdbcConnection(GlobalVars.DataBase.conStr))
                using (OdbcCommand cmd = new OdbcCommand("update ceni set cena = ? where stoki_fk = ? and ceni_vid_fk = '1' and is_del = '0'", con)) {
                    // Multiplying by 5/6 undoes the 6/5 applied on load, so 12 typed is stored as
                    // 10.
                    cmd.Parameters.AddWithValue("@cena", this.poDDS() ? nova * 5 / 6 : nova);
                    cmd.Parameters.AddWithValue("@stoka", this.stokaPK);
                    con.Open();
                    cmd.ExecuteNonQuery();
                }
                MessageBox.Show("Цената е променена успешно.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Close();
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.labelStoka = new Label();
            this.label1 = new Label();
            this.label2 = new Label();
            this.textStaraCena = new TextBox();
            this.textNovaCena = new TextBox();
            this.buttonSave = new Button();
            base.SuspendLayout();
            this.labelStoka.AutoSize = true;
            this.labelStoka.Location = new Point(12, 12);
            this.labelStoka.Name = "labelStoka";
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 43);
            this.label1.Name = "label1";
            this.label1.Text = "Стара цена";
            this.textStaraCena.Location = new Point(110, 40);
            this.textStaraCena.Name = "textStaraCena";
            this.textStaraCena.ReadOnly = true;
            this.textStaraCena.Size = new Size(120, 20);
            this.textStaraCena.TabIndex = 0;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 71);
            this.label2.Name = "label2";
            this.label2.Text = "Нова цена";
            this.textNovaCena.Location = new Point(110, 68);
            this.textNovaCena.Name = "textNovaCena";
            this.textNovaCena.Size = new Size(120, 20);
            this.textNovaCena.TabIndex = 1;
            this.buttonSave.Location = new Point(130, 100);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new Size(100, 28);
            this.buttonSave.TabIndex = 2;
            this.buttonSave.Text = "Запиши";
            this.buttonSave.Click += new EventHandler(this.buttonSave_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(244, 140);
            base.Controls.Add(this.labelStoka);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.textStaraCena);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.textNovaCena);
            base.Controls.Add(this.buttonSave);
            base.Name = "preocenkaForm";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Преоценка";
            base.Load += new EventHandler(this.preocenkaForm_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
