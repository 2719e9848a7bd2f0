/*
 * Lets a user scan barcodes into a grid of items and counted quantities, then saves them as one
 * revizii record with one revizii_list row per grid row. The Load handler reads four registration
 * numbers from a configuration file and turns them into primary keys held in fields. The save
 * handler later writes those keys into the revizii header and uses the warehouse key to compute
 * the expected quantity. Pressing Enter in the barcode box either adds a row for the matching item
 * or raises that row's count. If Load fails, the keys keep their starting value of 1.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Data.Common;
using System.Data.SqlClient;
using System.IO;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.Shared;


namespace EvteLin
{
    public class BarkodReviziq : Form
    {
        /// <summary>
        /// Columns 0, 1 and 2 hold barcode, item name and counted quantity. The last row is the
        /// empty new-row placeholder, which the loops skip by stopping at Rows.Count - 1.
        /// </summary>
        private System.Windows.Forms.DataGridView dataBarkodove;
        private System.Windows.Forms.Button Do;
        private System.Windows.Forms.TextBox textbarkod;
        private System.Windows.Forms.DataGridViewTextBoxColumn Barkod;
        private System.Windows.Forms.DataGridViewTextBoxColumn Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn Kolichestvo;
        private double izchisleni = 0;
        /// <summary>
        /// Primary keys looked up in the Load handler from the registration numbers below. They
        /// stay 1 if the configuration file cannot be read.
        /// </summary>
        private long magazini = 1;
        private long skladove = 1;
        private long slyjiteli = 1;
        private long rabotniMesta = 1;
        /// <summary>
        /// Registration numbers read from the configuration file, each taken from the line that
        /// follows its marker.
        /// </summary>
        private string magazin = "";
        private string sklad = "";
        private string slyjitel = "";
        private string rabMqsto = "";

        private System.ComponentModel.IContainer components = null;

        public BarkodReviziq()
        {
            InitializeComponent();
        }

        private void Do_Click(object sender, EventArgs e)
        {
            try
            {
                // One revizii key is generated per save and is shared by the header and every list
                // row the loop writes.
                long revPK = DataManip.pkGen("revizii");
                // A count of 1 means only the placeholder row exists, so nothing is saved and no
                // success message appears.
                if (dataBarkodove.Rows.Count > 1)
                {
                    for (int i = 0; i < dataBarkodove.Rows.Count - 1; i++)
                    {

                        long stPK = DataManip.SelectInt64("select s.pk from stoki s, barkod b, stoki_merni_ed st where st.stoki_fk = s.pk and b.stoki_merni_ed_fk = st.pk and b.barkod = '" + dataBarkodove.Rows[i].Cells[0].Value.ToString().Replace("'", "''") + "'");
                        long stMerPK = DataManip.SelectInt64("select st.pk from barkod b, stoki_merni_ed st where b.stoki_merni_ed_fk = st.pk and b.barkod = '" + dataBarkodove.Rows[i].Cells[0].Value.ToString().Replace("'", "''") + "'");
                        // The stored procedure computes a quantity for today's date, this item,
                        // the configured warehouse key and this unit key. It is stored next to the
                        // counted quantity from column 2.
                        double izQ = DataManip.SelectDouble("execute procedure gen_nalichnosti('" + DateTime.Now.ToString("dd.MM.yyyy") + "','" + stPK + "','" + skladove + "','" + stMerPK + "')");
                        // The header is inserted only while no revizii row with this key exists.
                        // With three scanned rows it is written on the first pass, and the next
                        // two passes only add list rows.
                        if (DataManip.SelectString("select reg_number from revizii where pk =" + revPK) == null)
                        {
                            DataManip.EditRecord("insert into revizii values('" + revPK + "','0','" + DataManip.regGen("revizii") + "','" + DateTime.Now.ToString("dd.MM.yyyy") + "','" + DateTime.Now.ToString("HH:mm:ss") + "','" + skladove + "','" + magazini + "','" + rabotniMesta + "','" + slyjiteli + "','" + slyjiteli + "','','')");
                        }
                        // Each list row gets its own generated key and takes its counted quantity
                        // from column 2.
                        DataManip.EditRecord("insert into revizii_list values('" + DataManip.pkGen("revizii_list") + "','0','" + DataManip.regGen("revizii_list") + "','" + revPK + "','" + stPK + "','" + izQ + "','" + dataBarkodove.Rows[i].Cells[2].Value.ToString().Replace("'", "''") + "',null,'" + stMerPK + "',null,'','2','1',null)");
                    }
                    MessageBox.Show("Ревизията е направена успешно!");
                }
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void textbarkod_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Only Enter (character 13) acts; other keys just type into the box.
                if (e.KeyChar == 13)
                {
                    // A barcode not linked to a non-deleted item shows a message and opens the
                    // item form, leaving the grid unchanged.
                    if (DataManip.SelectString("  select s.reg_number from stoki s , barkod b, stoki_merni_ed st where st.stoki_fk = s.pk and b.stoki_merni_ed_fk = st.pk and s.is_del = 0 and b.barkod = '" + textbarkod.Text.Replace("'", "''") + "'") == null)
                    {
                        MessageBox.Show("Няма стока с този баркод " + textbarkod.Text);
                        StokiForm sF = new StokiForm();
                        sF.Show();
                    }
                    else
                    {
                        string stokaIme = DataManip.SelectString("select s.ime from stoki s , barkod b, stoki_merni_ed st where st.stoki_fk = s.pk and b.stoki_merni_ed_fk = st.pk and s.is_del = 0 and b.barkod = '" + textbarkod.Text.Replace("'", "''") + "'");
                        bool edno = false;
                        int i=0;
                        // Looks for an existing row whose barcode text matches exactly; the break
                        // keeps i at that row's index. Scanning 123 twice gives one row with count
                        // 2 rather than two rows.
                        if (dataBarkodove.Rows.Count > 1)
                        {
                            for (i = 0; i < dataBarkodove.Rows.Count - 1; i++)
                            {
                                if (dataBarkodove.Rows[i].Cells[0].Value.ToString() == textbarkod.Text)
                                {
                                    edno = true;
                                    break;
                                }
                            }
                        }
                        if (edno)
                        {
                            
                            // The count is stored as an int because new rows are added with the
                            // int 1. A value typed by hand is held as text, so the value is
                            // converted before it is incremented.
                            dataBarkodove.Rows[i].Cells[2].Value = Convert.ToInt32(dataBarkodove.Rows[i].Cells[2].Value) + 1;
                        }
                        else
                        {
                            dataBarkodove.Rows.Add(new object[] {textbarkod.Text, stokaIme, 1});
                        }

                    }
                    // The box is cleared after every Enter, whether or not the barcode was found,
                    // ready for the next scan.
                    textbarkod.Clear();
                }
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void BarkodReviziq_Load(object sender, EventArgs e)
        {
            try
            {
                StreamReader conf_Nomenclatures_file = File.OpenText("conf\\Nomenclatures.fennerel");
                // The first line is read and then overwritten, so parsing starts at the second
                // line.
                string line = conf_Nomenclatures_file.ReadLine();
                line = conf_Nomenclatures_file.ReadLine();
                while (line != null)
                {
                    // A marker line is followed by its value line. After taking the value, the
                    // reader moves to the line after it; any other line is skipped. For the lines
                    // header, -Sklad, 01 this sets sklad to 01.
                    switch (line)
                    {
                        case "-Magazin":
                            magazin = conf_Nomenclatures_file.ReadLine();
                            line = conf_Nomenclatures_file.ReadLine();
                            break;
                        case "-Slujitel":
                            slyjitel = conf_Nomenclatures_file.ReadLine();
                            line = conf_Nomenclatures_file.ReadLine();
                            break;
                        case "-Rab. Mqsto":
                            rabMqsto = conf_Nomenclatures_file.ReadLine();
                            line = conf_Nomenclatures_file.ReadLine();
                            break;
                        case "-Sklad":
                            sklad = conf_Nomenclatures_file.ReadLine();
                            line = conf_Nomenclatures_file.ReadLine();
                            break;
                        default:
                            line = conf_Nomenclatures_file.ReadLine();
                            break;
                    }
                }
                conf_Nomenclatures_file.Close();

                // The ?? covers a marker on the last line, where ReadLine returns null for its
                // missing value.
                skladove = DataManip.SelectInt64("select pk from skaldove where reg_number = '" + (sklad ?? "").Replace("'", "''") + "'");
                rabotniMesta = DataManip.SelectInt64("select pk from rabotni_mesta where reg_number = '" + (rabMqsto ?? "").Replace("'", "''") + "'");
                slyjiteli = DataManip.SelectInt64("select pk from slujiteli where reg_number = '" + (slyjitel ?? "").Replace("'", "''") + "'");
                magazini = DataManip.SelectInt64("select pk from magazini where reg_number = '" + (magazin ?? "").Replace("'", "''") + "'");
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, "FENNEREL Soft Грешка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Columns are added in the order barcode, name, count, which fixes the cell indices the
        /// handlers use. The Load, Click and KeyPress handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataBarkodove = new System.Windows.Forms.DataGridView();
            this.Do = new System.Windows.Forms.Button();
            this.textbarkod = new System.Windows.Forms.TextBox();
            this.Barkod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Kolichestvo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataBarkodove)).BeginInit();
            this.SuspendLayout();
            // 
            // dataBarkodove
            // 
            this.dataBarkodove.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataBarkodove.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Barkod,
            this.Name,
            this.Kolichestvo});
            this.dataBarkodove.Location = new System.Drawing.Point(28, 38);
            this.dataBarkodove.Name = "dataBarkodove";
            this.dataBarkodove.Size = new System.Drawing.Size(659, 410);
            this.dataBarkodove.TabIndex = 0;
            // 
            // Do
            // 
            this.Do.Location = new System.Drawing.Point(544, 10);
            this.Do.Name = "Do";
            this.Do.Size = new System.Drawing.Size(143, 23);
            this.Do.TabIndex = 1;
            this.Do.Text = "Запази";
            this.Do.UseVisualStyleBackColor = true;
            this.Do.Click += new System.EventHandler(this.Do_Click);
            // 
            // textbarkod
            // 
            this.textbarkod.Location = new System.Drawing.Point(28, 12);
            this.textbarkod.Name = "textbarkod";
            this.textbarkod.Size = new System.Drawing.Size(100, 20);
            this.textbarkod.TabIndex = 2;
            this.textbarkod.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textbarkod_KeyPress);
            // 
            // Barkod
            // 
            this.Barkod.HeaderText = "Баркод";
            this.Barkod.Name = "Barkod";
            // 
            // Name
            // 
            this.Name.HeaderText = "Име";
            this.Name.Name = "Name";
            this.Name.Width = 250;
            // 
            // Kolichestvo
            // 
            this.Kolichestvo.HeaderText = "Кол.";
            this.Kolichestvo.Name = "Kolichestvo";
            // 
            // BarkodReviziq
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(718, 473);
            this.Controls.Add(this.textbarkod);
            this.Controls.Add(this.Do);
            this.Controls.Add(this.dataBarkodove);
            this.Text = "Ревизия по баркод";
            this.Load += new System.EventHandler(this.BarkodReviziq_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataBarkodove)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
