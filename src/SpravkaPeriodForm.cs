/*
 * A base form for period reports. A subclass passes the form and grid names, the title, a query
 * with two "?" marks, and the headers and widths of its columns. The button runs the query with
 * the two dates, without their time, and binds the first result table to the grid. It then sets
 * each column's header and width by position. Resizing the form resizes the grid with it.
 */
namespace EvteLin {
    using System;
    using System.Data;
    using System.Data.Odbc;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// A list of the rows between two dates, laid out as SpravkaVryshtForm: the filters group with
    /// the two dates and the button, a status strip and a grid that follows the form's size. The
    /// button fills the grid from the form's query (its two parameters are the dates) and names
    /// and sizes its columns. SpravkaPorDos and SpravkaPorychki are made on it.
    /// </summary>
    public class SpravkaPeriodForm : Form {
        private GroupBox groupBox1;
        private Button buttonMake;
        private Label label2;
        private Label label1;
        private DateTimePicker dateTo;
        private DateTimePicker dateFrom;
        private StatusStrip statusStrip1;
        /// <summary>
        /// Protected so subclasses can reach the grid; its name comes from the constructor.
        /// </summary>
        protected DataGridView grid;
        private readonly string query;
        private readonly string[] headers;
        /// <summary>
        /// Read in step with headers, so it needs at least as many entries as headers.
        /// </summary>
        private readonly int[] widths;

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent(string name, string text, string gridName) {
            this.groupBox1 = new GroupBox();
            this.buttonMake = new Button();
            this.label2 = new Label();
            this.label1 = new Label();
            this.dateTo = new DateTimePicker();
            this.dateFrom = new DateTimePicker();
            this.statusStrip1 = new StatusStrip();
            this.grid = new DataGridView();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.grid).BeginInit();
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
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid.Location = new Point(12, 0x54);
            this.grid.Name = gridName;
            this.grid.ReadOnly = true;
            this.grid.Size = new Size(760, 0x1c5);
            this.grid.TabIndex = 2;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x310, 0x232);
            base.Controls.Add(this.grid);
            base.Controls.Add(this.statusStrip1);
            base.Controls.Add(this.groupBox1);
            base.Name = name;
            this.Text = text;
            base.SizeChanged += new EventHandler(this.SpravkaPeriodForm_SizeChanged);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.grid).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The form named name with the title text and the grid named gridName, whose button lists
        /// what query selects between the two dates under the columns' headers and widths.
        /// </summary>
        protected SpravkaPeriodForm(string name, string text, string gridName, string query, string[] headers, int[] widths) {
            this.query = query;
            this.headers = headers;
            this.widths = widths;
            this.InitializeComponent(name, text, gridName);
        }

        private void buttonMake_Click(object sender, EventArgs e) {
            try {
                OdbcConnection conn = new OdbcConnection(GlobalVars.DataBase.conStr);
                OdbcDataAdapter ds = new OdbcDataAdapter(this.query, conn);
                // The dates fill the query's two "?" marks by position, start date first.
                ds.SelectCommand.Parameters.AddWithValue("@ot", this.dateFrom.Value.Date);
                ds.SelectCommand.Parameters.AddWithValue("@do", this.dateTo.Value.Date);
                DataSet dta = new DataSet();
                ds.Fill(dta);
                this.grid.DataSource = dta.Tables[0].DefaultView;
                // The loop runs over headers. If headers is longer than the result's columns,
                // Columns[i] throws; if it is longer than widths, widths[i] throws. Either way the
                // catch shows the error.
                for (int i = 0; i < this.headers.Length; i++) {
                    this.grid.Columns[i].HeaderText = this.headers[i];
                    this.grid.Columns[i].Width = this.widths[i];
                }
            } catch (Exception X) {
                MessageBox.Show(X.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void SpravkaPeriodForm_SizeChanged(object sender, EventArgs e) {
            // Keeps the grid 40 pixels narrower and 143 (0x8f) pixels shorter than the form's
            // outer size, so a form made 100 pixels wider gives a grid 100 pixels wider.
            this.grid.Size = new Size((this.Size.Width - 40), (this.Size.Height - 0x8f));
        }
    }
}
