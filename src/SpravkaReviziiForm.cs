/*
 * Fills a read-only grid with the lines of the stock checks dated between the two pickers when the
 * button is pressed, and keeps the grid sized to the window. The click handler builds the query,
 * binds its result to a new DataSet each time and then renames the columns in the order of the
 * select. Resizing touches only the grid.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Drawing;
using System.Windows.Forms;

namespace EvteLin
{
    /// <summary>
    /// The stock checks made between two dates, one row for each counted good: the computed and
    /// the counted quantity, their difference and whether the stock was corrected by it.
    /// </summary>
    public class SpravkaReviziiForm : Form
    {
        private GroupBox groupBox1;
        private Button buttonMake;
        private Label label2;
        private Label label1;
        private DateTimePicker dateTo;
        private DateTimePicker dateFrom;
        private DataGridView dataRevizii;
        private System.ComponentModel.IContainer components = null;

        public SpravkaReviziiForm()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.buttonMake = new Button();
            this.label2 = new Label();
            this.label1 = new Label();
            this.dateTo = new DateTimePicker();
            this.dateFrom = new DateTimePicker();
            this.dataRevizii = new DataGridView();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.dataRevizii).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonMake);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.dateTo);
            this.groupBox1.Controls.Add(this.dateFrom);
            this.groupBox1.Location = new Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(760, 66);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Филтри";
            // 
            // buttonMake
            // 
            this.buttonMake.Location = new Point(652, 17);
            this.buttonMake.Name = "buttonMake";
            this.buttonMake.Size = new Size(102, 41);
            this.buttonMake.TabIndex = 4;
            this.buttonMake.Text = "Направи  справка";
            this.buttonMake.UseVisualStyleBackColor = true;
            this.buttonMake.Click += new EventHandler(this.buttonMake_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(17, 31);
            this.label1.Name = "label1";
            this.label1.Text = "От дата";
            // 
            // dateFrom
            // 
            this.dateFrom.Location = new Point(69, 25);
            this.dateFrom.Name = "dateFrom";
            this.dateFrom.Size = new Size(200, 20);
            this.dateFrom.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(295, 31);
            this.label2.Name = "label2";
            this.label2.Text = "До дата";
            // 
            // dateTo
            // 
            this.dateTo.Location = new Point(349, 25);
            this.dateTo.Name = "dateTo";
            this.dateTo.Size = new Size(200, 20);
            this.dateTo.TabIndex = 1;
            // 
            // dataRevizii
            // 
            this.dataRevizii.AllowUserToAddRows = false;
            this.dataRevizii.AllowUserToDeleteRows = false;
            this.dataRevizii.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataRevizii.Location = new Point(12, 84);
            this.dataRevizii.Name = "dataRevizii";
            this.dataRevizii.ReadOnly = true;
            this.dataRevizii.Size = new Size(760, 453);
            this.dataRevizii.TabIndex = 2;
            // 
            // SpravkaReviziiForm
            // 
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(784, 562);
            this.Controls.Add(this.dataRevizii);
            this.Controls.Add(this.groupBox1);
            this.Name = "SpravkaReviziiForm";
            this.Text = "Справка ревизии";
            this.SizeChanged += new EventHandler(this.SpravkaReviziiForm_SizeChanged);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.dataRevizii).EndInit();
            this.ResumeLayout(false);
        }

        private void buttonMake_Click(object sender, EventArgs e)
        {
            try
            {
                OdbcConnection conn = new OdbcConnection(GlobalVars.DataBase.conStr);
                // razlika is counted minus computed, so 10 computed and 8 counted gives -2. The
                // left joins keep a line whose warehouse, good or unit is not found.
                OdbcDataAdapter ds = new OdbcDataAdapter("select r.reg_number, r.data, sk.ime sklad, s.ime stoka, me.iniciali, l.izchisleni, l.prebroeni, " +
                    "l.prebroeni - l.izchisleni razlika, iif(l.korigirani = 1, 'Да', 'Не') korigirani, l.vina " +
                    "from revizii r join revizii_list l on l.revizii_fk = r.pk left join skaldove sk on sk.pk = r.skladove_fk left join stoki s on s.pk = l.stoki_fk " +
                    "left join stoki_merni_ed sme on sme.pk = l.stoki_merni_ed_fk left join merni_edinici me on me.pk = sme.merni_edinici_fk " +
                    "where r.is_del = 0 and l.is_del = 0 and r.data between ? and ? order by r.data, r.pk, l.pk", conn);
                // ODBC binds the "?" placeholders by position, not by these names, so the
                // from-date must be added before the to-date. Both dates go as dd.MM.yyyy text.
                ds.SelectCommand.Parameters.AddWithValue("@ot", this.dateFrom.Value.ToString("dd.MM.yyyy"));
                ds.SelectCommand.Parameters.AddWithValue("@do", this.dateTo.Value.ToString("dd.MM.yyyy"));
                DataSet dta = new DataSet();
                // Fill opens the closed connection itself and closes it again when done.
                ds.Fill(dta);
                this.dataRevizii.DataSource = dta.Tables[0].DefaultView;
                // Headers are set by index and match the ten columns of the select in order, so a
                // change to the select needs the same change here.
                string[] headers = { "Номер", "Дата", "Склад", "Стока", "Мерна ед.", "Изчислени", "Преброени", "Разлика", "Коригирани", "Вина" };
                for (int i = 0; i < headers.Length; i++)
                {
                    this.dataRevizii.Columns[i].HeaderText = headers[i];
                }
            }
            catch (Exception X)
            {
                MessageBox.Show(X.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void SpravkaReviziiForm_SizeChanged(object sender, EventArgs e)
        {
            // The offsets keep fixed margins around the grid: an outer size of 800 by 596 gives a
            // 760 by 453 grid, its designed size.
            this.dataRevizii.Size = new Size(this.Size.Width - 40, this.Size.Height - 143);
        }
    }
}
