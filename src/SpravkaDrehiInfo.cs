/*
 * Lists every undeleted garment record together with its good and that good's stock today. The
 * rows come from one query. Then, for each row, one call finds the good's base unit and a second
 * asks gen_nalichnosti for the quantity in that unit, passing null as the third argument. Each
 * quantity goes into an added nalichnost column. The table is bound to the grid only after every
 * row has been filled.
 */
namespace EvteLin {
    using System;
    using System.Data;
    using System.Data.Odbc;
    using System.Drawing;
    using System.Windows.Forms;

    // Spravka za drehite (drehi_info): model, razmer, cvqt i systav na vsqka dreha s nalichnostta
    // j vyv vsichki skladove, v osnovnata j merna edinica.
    public class SpravkaDrehiInfo : Form {
        private DataGridView dataDrehi;
        private System.ComponentModel.IContainer components = null;

        public SpravkaDrehiInfo() {
            this.InitializeComponent();
        }

        private void SpravkaDrehiInfo_Load(object sender, EventArgs e) {
            try {
                DataTable drehi = new DataTable();
                using (OdbcConnection con = new OdbcConnection(GlobalVars.DataBase.conStr))
                using (OdbcDataAdapter da = new OdbcDataAdapter("select s.pk, s.reg_number||'. '||s.ime stoka, di.model, di.razmer, di.cvqt, di.systav from drehi_info di, stoki s where di.stoki_fk = s.pk and di.is_del = '0' and s.is_del = '0' order by di.model, di.razmer, di.cvqt", con)) {
                    da.Fill(drehi);
                    // The column is added after Fill so the query's six columns keep positions 0
                    // to 5 and nalichnost lands at 6, matching the headers array below.
                    drehi.Columns.Add("nalichnost", typeof(double));
                    OdbcCommand cmd = new OdbcCommand("", con);
                    // Fill opens and closes the connection on its own, but the per-row commands
                    // need it open, so it is opened here; the using block closes it.
                    con.Open();
                    foreach (DataRow row in drehi.Rows) {
                        // One command serves both calls. Parameters are cleared once per row, so
                        // the first call sees only @stoka. The second then adds @merna after it,
                        // matching its two "?" in the order good, unit.
                        cmd.Parameters.Clear();
                        cmd.CommandText = "execute procedure osnovna_merna_ed(?)";
                        cmd.Parameters.AddWithValue("@stoka", row["pk"]);
                        object merna = cmd.ExecuteScalar();
                        cmd.CommandText = "execute procedure gen_nalichnosti(current_date, ?, null, ?)";
                        cmd.Parameters.AddWithValue("@merna", merna);
                        row["nalichnost"] = cmd.ExecuteScalar();
                    }
                }
                this.dataDrehi.DataSource = drehi.DefaultView;
                string[] headers = { "", "Стока", "Модел", "Размер", "Цвят", "Състав", "Наличност" };
                for (int i = 0; i < headers.Length; i++) {
                    this.dataDrehi.Columns[i].HeaderText = headers[i];
                }
                // Column 0 is the good's key, which the per-row calls need but the user does not.
                this.dataDrehi.Columns[0].Visible = false;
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
            this.dataDrehi = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)this.dataDrehi).BeginInit();
            base.SuspendLayout();
            this.dataDrehi.AllowUserToAddRows = false;
            this.dataDrehi.AllowUserToDeleteRows = false;
            this.dataDrehi.Dock = DockStyle.Fill;
            this.dataDrehi.Name = "dataDrehi";
            this.dataDrehi.ReadOnly = true;
            this.dataDrehi.TabIndex = 0;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(700, 400);
            base.Controls.Add(this.dataDrehi);
            base.Name = "SpravkaDrehiInfo";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Справка дрехи";
            base.Load += new EventHandler(this.SpravkaDrehiInfo_Load);
            ((System.ComponentModel.ISupportInitialize)this.dataDrehi).EndInit();
            base.ResumeLayout(false);
        }
    }
}
