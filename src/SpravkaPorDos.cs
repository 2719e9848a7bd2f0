namespace EvteLin {
    using System;
    using System.Data;
    using System.Data.Odbc;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// How the orders made between two dates are fulfilled: each good of an order with the
    /// quantity ordered, the quantity that came in the deliveries made from the order
    /// (porychka_dostavki_link) and what is still to come.
    /// </summary>
    public class SpravkaPorDos : Form {
        private GroupBox groupBox1;
        private Button buttonMake;
        private Label label2;
        private Label label1;
        private DateTimePicker dateTo;
        private DateTimePicker dateFrom;
        private StatusStrip statusStrip1;
        private DataGridView dataPorDos;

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
            this.dataPorDos = new DataGridView();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.dataPorDos).BeginInit();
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
            this.dataPorDos.AllowUserToAddRows = false;
            this.dataPorDos.AllowUserToDeleteRows = false;
            this.dataPorDos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataPorDos.Location = new Point(12, 0x54);
            this.dataPorDos.Name = "dataPorDos";
            this.dataPorDos.ReadOnly = true;
            this.dataPorDos.Size = new Size(760, 0x1c5);
            this.dataPorDos.TabIndex = 2;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x310, 0x232);
            base.Controls.Add(this.dataPorDos);
            base.Controls.Add(this.statusStrip1);
            base.Controls.Add(this.groupBox1);
            base.Name = "SpravkaPorDos";
            this.Text = "Изпълнение на поръчки";
            base.SizeChanged += new EventHandler(this.SpravkaPorDos_SizeChanged);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.dataPorDos).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;

        public SpravkaPorDos() {
            this.InitializeComponent();
        }

        private void buttonMake_Click(object sender, EventArgs e) {
            try {
                OdbcConnection conn = new OdbcConnection(GlobalVars.DataBase.conStr);
                OdbcDataAdapter ds = new OdbcDataAdapter("select x.pk, x.data, x.kontragent, x.stoka, x.porychano, x.dostaveno, x.porychano - x.dostaveno ostava from " +
                    "(select p.pk, p.data, k.ime kontragent, s.ime stoka, sum(pf.kolichestvo) porychano, " +
                    "coalesce((select sum(dl.kolichestvo) from porychka_dostavki_link l, dostavki d, dostavki_list dl where l.porychki_fk = p.pk and l.is_del = 0 " +
                    "and d.pk = l.dostavki_fk and d.is_del = 0 and dl.dostavki_fk = d.pk and dl.stoki_fk = s.pk and dl.is_del = 0), 0) dostaveno " +
                    "from porychki p, porychki_fk pf, kontragenti k, stoki s where pf.porychki_fk = p.pk and p.kontragenti_fk = k.pk and pf.stoki_fk = s.pk " +
                    "and p.is_del = 0 and pf.is_del = 0 and p.data between ? and ? group by p.pk, p.data, k.ime, s.pk, s.ime) x order by x.pk, x.stoka", conn);
                ds.SelectCommand.Parameters.AddWithValue("@ot", this.dateFrom.Value.Date);
                ds.SelectCommand.Parameters.AddWithValue("@do", this.dateTo.Value.Date);
                DataSet dta = new DataSet();
                ds.Fill(dta);
                this.dataPorDos.DataSource = dta.Tables[0].DefaultView;
                this.dataPorDos.Columns[0].HeaderText = "Поръчка";
                this.dataPorDos.Columns[0].Width = 75;
                this.dataPorDos.Columns[1].HeaderText = "Дата";
                this.dataPorDos.Columns[1].Width = 70;
                this.dataPorDos.Columns[2].HeaderText = "Контрагент";
                this.dataPorDos.Columns[2].Width = 150;
                this.dataPorDos.Columns[3].HeaderText = "Стока";
                this.dataPorDos.Columns[3].Width = 150;
                this.dataPorDos.Columns[4].HeaderText = "Поръчано";
                this.dataPorDos.Columns[4].Width = 75;
                this.dataPorDos.Columns[5].HeaderText = "Доставено";
                this.dataPorDos.Columns[5].Width = 75;
                this.dataPorDos.Columns[6].HeaderText = "Остава";
                this.dataPorDos.Columns[6].Width = 75;
            } catch (Exception X) {
                MessageBox.Show(X.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void SpravkaPorDos_SizeChanged(object sender, EventArgs e) {
            this.dataPorDos.Size = new Size((this.Size.Width - 40), (this.Size.Height - 0x8f));
        }
    }
}
