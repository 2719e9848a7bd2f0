namespace EvteLin {
    using System;
    using System.Data;
    using System.Data.Odbc;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The orders made between two dates; a double-clicked order is loaded into PorychkaForm.
    /// </summary>
    public class SpravkaPorychki : Form {
        private GroupBox groupBox1;
        private Button buttonMake;
        private Label label2;
        private Label label1;
        private DateTimePicker dateTo;
        private DateTimePicker dateFrom;
        private StatusStrip statusStrip1;
        private DataGridView dataPorychki;

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.groupBox1 = new GroupBox();
            this.buttonMake = new Button();
            this.label2 = new Label();
            this.label1 = new Label();
            this.dateTo = new DateTimePicker();
            this.dateFrom = new DateTimePicker();
            this.statusStrip1 = new StatusStrip();
            this.dataPorychki = new DataGridView();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.dataPorychki).BeginInit();
            base.SuspendLayout();
            this.groupBox1.Controls.Add(this.buttonMake);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.dateTo);
            this.groupBox1.Controls.Add(this.dateFrom);
            this.groupBox1.Location = new Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(760, 0x42);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Филтри";
            this.buttonMake.Image = EvteLin.Properties.Resources.bar_chart;
            this.buttonMake.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonMake.Location = new Point(0x28c, 0x11);
            this.buttonMake.Name = "buttonMake";
            this.buttonMake.Size = new Size(0x66, 0x29);
            this.buttonMake.TabIndex = 4;
            this.buttonMake.Text = "Направи  справка";
            this.buttonMake.TextAlign = ContentAlignment.MiddleRight;
            this.buttonMake.UseVisualStyleBackColor = true;
            this.buttonMake.Click += new EventHandler(this.buttonMake_Click);
            this.label2.AutoSize = true;
            this.label2.Location = new Point(0x127, 0x1f);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x30, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "До дата";
            this.label1.AutoSize = true;
            this.label1.Location = new Point(0x11, 0x1f);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x2e, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "От дата";
            this.dateTo.Location = new Point(0x15d, 0x19);
            this.dateTo.Name = "dateTo";
            this.dateTo.Size = new Size(200, 20);
            this.dateTo.TabIndex = 1;
            this.dateFrom.Location = new Point(0x45, 0x19);
            this.dateFrom.Name = "dateFrom";
            this.dateFrom.Size = new Size(200, 20);
            this.dateFrom.TabIndex = 0;
            this.statusStrip1.Location = new Point(0, 540);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(0x310, 0x16);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            this.dataPorychki.AllowUserToAddRows = false;
            this.dataPorychki.AllowUserToDeleteRows = false;
            this.dataPorychki.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataPorychki.Location = new Point(12, 0x54);
            this.dataPorychki.Name = "dataPorychki";
            this.dataPorychki.ReadOnly = true;
            this.dataPorychki.Size = new Size(760, 0x1c5);
            this.dataPorychki.TabIndex = 2;
            this.dataPorychki.CellDoubleClick += new DataGridViewCellEventHandler(this.dataPorychki_CellDoubleClick);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x310, 0x232);
            base.Controls.Add(this.dataPorychki);
            base.Controls.Add(this.statusStrip1);
            base.Controls.Add(this.groupBox1);
            base.Name = "SpravkaPorychki";
            this.Text = "Справка поръчки";
            base.SizeChanged += new EventHandler(this.SpravkaPorychki_SizeChanged);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.dataPorychki).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;

        public SpravkaPorychki() {
            this.InitializeComponent();
        }

        private void buttonMake_Click(object sender, EventArgs e) {
            try {
                OdbcConnection conn = new OdbcConnection(GlobalVars.DataBase.conStr);
                OdbcDataAdapter ds = new OdbcDataAdapter("select p.pk, p.data, k.ime kontragent, m.ime magazin, p.smetka_dds, v.iniciali valuta, pl.text_bg platena, pr.text_bg prikliuchena " +
                    "from porychki p join kontragenti k on p.kontragenti_fk = k.pk join magazini m on p.magazini_fk = m.pk join valuti v on p.valuti_fk = v.pk " +
                    "left join yes_no pl on pl.pk = p.platena left join yes_no pr on pr.pk = p.prikliuchena " +
                    "where p.is_del = 0 and p.data between ? and ? order by p.pk", conn);
                ds.SelectCommand.Parameters.AddWithValue("@ot", this.dateFrom.Value.Date);
                ds.SelectCommand.Parameters.AddWithValue("@do", this.dateTo.Value.Date);
                DataSet dta = new DataSet();
                ds.Fill(dta);
                this.dataPorychki.DataSource = dta.Tables[0].DefaultView;
                this.dataPorychki.Columns[0].HeaderText = "Номер";
                this.dataPorychki.Columns[0].Width = 75;
                this.dataPorychki.Columns[1].HeaderText = "Дата";
                this.dataPorychki.Columns[1].Width = 70;
                this.dataPorychki.Columns[2].HeaderText = "Контрагент";
                this.dataPorychki.Columns[2].Width = 150;
                this.dataPorychki.Columns[3].HeaderText = "Магазин";
                this.dataPorychki.Columns[3].Width = 100;
                this.dataPorychki.Columns[4].HeaderText = "Сума";
                this.dataPorychki.Columns[4].Width = 75;
                this.dataPorychki.Columns[5].HeaderText = "Вал.";
                this.dataPorychki.Columns[5].Width = 35;
                this.dataPorychki.Columns[6].HeaderText = "Платена";
                this.dataPorychki.Columns[6].Width = 60;
                this.dataPorychki.Columns[7].HeaderText = "Приключена";
                this.dataPorychki.Columns[7].Width = 70;
            } catch (Exception X) {
                MessageBox.Show(X.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void dataPorychki_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            try {
                if (e.RowIndex > -1 && MessageBox.Show("Искате ли да заредите избраната от вас поръчка?", "Екстрийм ERP", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                    GlobalVars.Porychki.nova = false;
                    GlobalVars.Porychki.staraPorPK = Convert.ToInt64(this.dataPorychki.Rows[e.RowIndex].Cells[0].Value);
                    PorychkaForm frm = new PorychkaForm();
                    frm.Show();
                    // The order takes this screen's place; the main form waits for it.
                    GlobalVars.mainVars.pokajiMain = false;
                    this.Close();
                }
            } catch (Exception X) {
                MessageBox.Show(X.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void SpravkaPorychki_SizeChanged(object sender, EventArgs e) {
            this.dataPorychki.Size = new Size((this.Size.Width - 40), (this.Size.Height - 0x8f));
        }
    }
}
