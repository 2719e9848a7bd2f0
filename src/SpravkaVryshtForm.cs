/*
 * Shows a report of rows from reklamacii_prod, joined with magazini and slujiteli, for a date
 * range chosen in two pickers. The button runs the query over ODBC, fills a DataSet, binds the
 * grid, and then sets each column's header and width by its position. Double-clicking a row copies
 * its keys into static GlobalVars.Vryshtaniq fields and then opens a VryshtaniqForm. Resizing the
 * form resizes the grid to match.
 */
namespace EvteLin {
    using System;
    using System.Data;
    using System.Data.Odbc;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Drawing.Printing;

    public class SpravkaVryshtForm : Form {
        private GroupBox groupBox1;
        private Button buttonMake;
        private Label label2;
        private Label label1;
        private DateTimePicker dateTo;
        private DateTimePicker dateFrom;
        private StatusStrip statusStrip1;
        private DataGridView dataVryshtaniq;

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls with layout suspended, so positions apply in one pass. It also wires
        /// the button click, the grid double-click, Load and SizeChanged handlers.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpravkaVryshtForm));
            this.groupBox1 = new GroupBox();
            this.buttonMake = new Button();
            this.label2 = new Label();
            this.label1 = new Label();
            this.dateTo = new DateTimePicker();
            this.dateFrom = new DateTimePicker();
            this.statusStrip1 = new StatusStrip();
            this.dataVryshtaniq = new DataGridView();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.dataVryshtaniq).BeginInit();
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
            this.dataVryshtaniq.AllowUserToAddRows = false;
            this.dataVryshtaniq.AllowUserToDeleteRows = false;
            this.dataVryshtaniq.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataVryshtaniq.Location = new Point(12, 0x54);
            this.dataVryshtaniq.Name = "dataVryshtaniq";
            this.dataVryshtaniq.ReadOnly = true;
            this.dataVryshtaniq.Size = new Size(760, 0x1c5);
            this.dataVryshtaniq.TabIndex = 2;
            this.dataVryshtaniq.CellContentDoubleClick += new DataGridViewCellEventHandler(this.dataVryshtaniq_CellContentDoubleClick);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x310, 0x232);
            base.Controls.Add(this.dataVryshtaniq);
            base.Controls.Add(this.statusStrip1);
            base.Controls.Add(this.groupBox1);
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.Name = "SpravkaVryshtForm";
            this.Text = "Справка връщания";
            base.Load += new EventHandler(this.SpravkaVryshtForm_Load);
            base.SizeChanged += new EventHandler(this.SpravkaVryshtForm_SizeChanged);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.dataVryshtaniq).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;

        public SpravkaVryshtForm() {
            this.InitializeComponent();
        }

        private void SpravkaVryshtForm_Load(object sender, EventArgs e) {

        }

        private void buttonMake_Click(object sender, EventArgs e) {
            try {
                OdbcConnection conn = new OdbcConnection(GlobalVars.DataBase.conStr);
                OdbcCommand com = new OdbcCommand("", conn);
                OdbcDataAdapter ds = new OdbcDataAdapter("", conn);
                // Both dates are written as dd.MM.yyyy text, and BETWEEN includes both ends. Only
                // rows with is_del '0' are returned.
                ds.SelectCommand.CommandText = "select r.pk, r.prodajbi_fk, r.data, r.vreme, m.ime magazin, s.mime||' '||s.fime slujitel, r.rab_mesta_fk from reklamacii_prod r, magazini m, slujiteli s where r.magazini_fk = m.pk and r.slujiteli_fk = s.pk and r.is_del = '0' and r.data between '" + this.dateFrom.Value.ToString("dd.MM.yyyy") + "' and '" + this.dateTo.Value.ToString("dd.MM.yyyy") + "' ";
                DataSet dta = new DataSet();
                ds.Fill(dta);
                // The column indexes 0 to 6 below follow the order of the select list. Reordering
                // the query's columns would put the headers on the wrong data.
                this.dataVryshtaniq.DataSource = dta.Tables[0].DefaultView;
                this.dataVryshtaniq.Columns[0].HeaderText = "Номер";
                this.dataVryshtaniq.Columns[0].Width = 75;
                this.dataVryshtaniq.Columns[1].HeaderText = "Продажба";
                this.dataVryshtaniq.Columns[1].Width = 75;
                this.dataVryshtaniq.Columns[2].HeaderText = "Дата";
                this.dataVryshtaniq.Columns[2].Width = 70;
                this.dataVryshtaniq.Columns[3].HeaderText = "Час";
                this.dataVryshtaniq.Columns[3].Width = 70;
                this.dataVryshtaniq.Columns[4].HeaderText = "Магазин";
                this.dataVryshtaniq.Columns[4].Width = 100;
                this.dataVryshtaniq.Columns[5].HeaderText = "Служител";
                this.dataVryshtaniq.Columns[5].Width = 100;
                this.dataVryshtaniq.Columns[6].HeaderText = "Раб. място";
                this.dataVryshtaniq.Columns[6].Width = 70;
            } catch (Exception X) {
                // Any failure here, including a failed connection, shows only a message, and the
                // grid keeps what it showed before.
                MessageBox.Show(X.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void dataVryshtaniq_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e) {
            // A RowIndex of -1 is a header click. A null prodajbi_fk arrives as DBNull, which
            // Convert.ToString turns into an empty string, so that row is ignored.
            if (e.RowIndex < 0 || string.IsNullOrEmpty(Convert.ToString(this.dataVryshtaniq.Rows[e.RowIndex].Cells[1].Value))) {
                return;
            }
            // The static fields are filled before VryshtaniqForm is constructed. Column 0 holds
            // r.pk and column 1 holds prodajbi_fk, and both are parsed to Int64.
            GlobalVars.Vryshtaniq.nov_star = 2;
            GlobalVars.Vryshtaniq.staraReklamPK = Convert.ToInt64(this.dataVryshtaniq.Rows[e.RowIndex].Cells[0].Value.ToString());
            GlobalVars.Vryshtaniq.PrimKey = Convert.ToInt64(this.dataVryshtaniq.Rows[e.RowIndex].Cells[1].Value.ToString());
            GlobalVars.Vryshtaniq.prod_dost = 1;
            VryshtaniqForm frm = new VryshtaniqForm();
            frm.Show();
        }

        private void SpravkaVryshtForm_SizeChanged(object sender, EventArgs e) {
            // Keeps fixed margins around the grid. For example, an 800 by 600 form gives a grid of
            // 760 by 457, because 600 minus 0x8f (143) is 457.
            this.dataVryshtaniq.Size = new Size((this.Size.Width - 40), (this.Size.Height - 0x8f));
        }
    }
}
