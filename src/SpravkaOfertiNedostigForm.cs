/*
 * Finds the goods of one offer that the chosen warehouse cannot cover today. A grouped query sums
 * the offer's quantities per good and unit. The rows are read into a list and the reader is
 * closed. The same command then asks gen_nalichnosti for each good's stock today, in that
 * warehouse and unit. Only rows whose stock is below the offered quantity go into the fixed
 * five-column grid, with the shortfall shown.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Drawing;
using System.Windows.Forms;

namespace EvteLin
{
    /// <summary>
    /// The goods of the offer in GlobalVars.OfertaFaktura.ofertaPK that the warehouse in
    /// GlobalVars.Oferti.sklad holds less of today than the offer gives, with the quantity short.
    /// </summary>
    public class SpravkaOfertiNedostigForm : Form
    {
        private DataGridView dataNedostig;
        private DataGridViewTextBoxColumn stoka;
        private DataGridViewTextBoxColumn merna_ed;
        private DataGridViewTextBoxColumn kolichestvo;
        private DataGridViewTextBoxColumn nalichnost;
        /// <summary>
        /// Holds offered quantity minus stock, which is always positive, because only rows that are
        /// short are added.
        /// </summary>
        private DataGridViewTextBoxColumn nedostig;
        private System.ComponentModel.IContainer components = null;

        public SpravkaOfertiNedostigForm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dataNedostig = new DataGridView();
            this.stoka = new DataGridViewTextBoxColumn();
            this.merna_ed = new DataGridViewTextBoxColumn();
            this.kolichestvo = new DataGridViewTextBoxColumn();
            this.nalichnost = new DataGridViewTextBoxColumn();
            this.nedostig = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)this.dataNedostig).BeginInit();
            this.SuspendLayout();
            // 
            // dataNedostig
            // 
            this.dataNedostig.AllowUserToAddRows = false;
            this.dataNedostig.AllowUserToDeleteRows = false;
            this.dataNedostig.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataNedostig.Columns.AddRange(new DataGridViewColumn[] { this.stoka, this.merna_ed, this.kolichestvo, this.nalichnost, this.nedostig });
            this.dataNedostig.Dock = DockStyle.Fill;
            this.dataNedostig.Location = new Point(0, 0);
            this.dataNedostig.Name = "dataNedostig";
            this.dataNedostig.ReadOnly = true;
            this.dataNedostig.Size = new Size(584, 362);
            this.dataNedostig.TabIndex = 0;
            // 
            // columns
            // 
            this.stoka.HeaderText = "Стока";
            this.stoka.Name = "stoka";
            this.stoka.Width = 220;
            this.merna_ed.HeaderText = "Мерна ед.";
            this.merna_ed.Name = "merna_ed";
            this.merna_ed.Width = 60;
            this.kolichestvo.HeaderText = "По оферта";
            this.kolichestvo.Name = "kolichestvo";
            this.kolichestvo.Width = 80;
            this.nalichnost.HeaderText = "Наличност";
            this.nalichnost.Name = "nalichnost";
            this.nalichnost.Width = 80;
            this.nedostig.HeaderText = "Недостиг";
            this.nedostig.Name = "nedostig";
            this.nedostig.Width = 80;
            // 
            // SpravkaOfertiNedostigForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(584, 362);
            this.Controls.Add(this.dataNedostig);
            this.Name = "SpravkaOfertiNedostigForm";
            this.Text = "Стоки с недостигащи наличности";
            this.Load += new EventHandler(this.SpravkaOfertiNedostigForm_Load);
            ((System.ComponentModel.ISupportInitialize)this.dataNedostig).EndInit();
            this.ResumeLayout(false);
        }

        private void SpravkaOfertiNedostigForm_Load(object sender, EventArgs e)
        {
            try
            {
                Convertirane conv = new Convertirane();
                OdbcConnection conn = new OdbcConnection(GlobalVars.DataBase.conStr);
                // Grouping by good and unit adds up repeated lines, so a good offered as 3 and 2
                // in the same unit is checked as 5. The same good in two different units gives two
                // rows.
                OdbcCommand com = new OdbcCommand("select s.pk, s.reg_number||'. '||s.ime stoka, ol.stoki_merni_ed_fk, me.iniciali, sum(ol.kolichestvo) kolichestvo " +
                    "from oferti_list ol, stoki s, stoki_merni_ed sm, merni_edinici me where ol.stoki_fk = s.pk and ol.stoki_merni_ed_fk = sm.pk " +
                    "and sm.merni_edinici_fk = me.pk and ol.is_del = 0 and ol.oferti_fk = ? " +
                    "group by s.pk, s.reg_number, s.ime, ol.stoki_merni_ed_fk, me.iniciali order by s.ime", conn);
                com.Parameters.AddWithValue("@pk", GlobalVars.OfertaFaktura.ofertaPK);
                com.Connection.Open();
                // The rows are kept in a list so the reader can be closed before the same command
                // runs the stock procedure for each of them.
                List<object[]> redove = new List<object[]>();
                OdbcDataReader reader = com.ExecuteReader();
                while (reader.Read())
                    redove.Add(new object[] { reader["pk"], reader["stoka"], reader["stoki_merni_ed_fk"], reader["iniciali"], Convert.ToDouble(reader["kolichestvo"]) });
                reader.Close();

                // The stock of each good in its unit in the warehouse at the end of today.
                com.CommandText = "execute procedure gen_nalichnosti(?, ?, ?, ?)";
                foreach (object[] red in redove)
                {
                    com.Parameters.Clear();
                    com.Parameters.AddWithValue("@data", DateTime.Today);
                    com.Parameters.AddWithValue("@stoka", red[0]);
                    com.Parameters.AddWithValue("@sklad", GlobalVars.Oferti.sklad);
                    com.Parameters.AddWithValue("@sme", red[2]);
                    // For example, offered 10 with stock 7 adds a row showing 10, 7 and 3; a stock
                    // of 10 or more adds no row.
                    double nalichni = Convert.ToDouble(com.ExecuteScalar());
                    double kolichestvo = (double)red[4];
                    if (nalichni < kolichestvo)
                        dataNedostig.Rows.Add(red[1], red[3], conv.doubleToString(kolichestvo), conv.doubleToString(nalichni), conv.doubleToString(kolichestvo - nalichni));
                }
                com.Connection.Close();
            }
            catch (Exception X)
            {
                MessageBox.Show(X.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
