/*
 * Imports stock quantities from an .xls sheet into stocktake records. The user picks a file, loads
 * its sheet names, picks a sheet, and gives each sheet column one of four roles in the grid. The
 * import button then reads the sheet row by row, using those roles as column ordinals. Rows are
 * grouped under stocktake headers by runs of warehouse numbers, and each row whose code matches a
 * live article adds one stocktake line under the current header. The fields skladchek and rev_pL1
 * carry that grouping from one row to the next.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace EvteLin
{
    public class ImportNalichnosti : System.Windows.Forms.Form
    {
        /// <summary>
        /// Warehouse number of the previous imported row; a change against it opens a new
        /// stocktake. Being a field, it keeps its value between imports made on the same form.
        /// </summary>
        long skladchek = 0;
        /// <summary>
        /// Key of the stocktake header that new lines are attached to; 0 means none has been opened
        /// yet in this import.
        /// </summary>
        long rev_pL1 = 0;

        public ImportNalichnosti()
        {
            this.InitializeComponent();
        }

        #region Excel

        private string[] getSheets()
        {
            // Jet 4.0 with Excel 8.0 reads .xls files; HDR=Yes takes the first row as column names
            // and IMEX=1 reads mixed-type columns as text.
            OleDbConnection connection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + textFilePath.Text + ";Extended Properties=\"Excel 8.0;HDR=Yes;IMEX=1\"");
            DataTable dt = new DataTable();

            connection.Open();
            // The Tables schema gives one row per worksheet or named range, with its name in
            // TABLE_NAME; these names are what the import later puts inside the brackets of its
            // select.
            dt = connection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
            if (dt == null)
                return null;
            String[] excelSheets = new String[dt.Rows.Count];
            int i = 0;
            foreach (DataRow row in dt.Rows)
            {
                excelSheets[i++] = row["TABLE_NAME"].ToString();
            }
            connection.Close();
            return excelSheets;
        }

        private string[] getColumnNames(string tableName)
        {

            OleDbConnection connection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + textFilePath.Text + ";Extended Properties=\"Excel 8.0;HDR=Yes;IMEX=1\"");
            OleDbCommand cmd = new OleDbCommand("select * from [" + tableName + "]", connection);
            cmd.Connection.Open();
            DataTable oTable = new DataTable();
            OleDbDataReader reader = cmd.ExecuteReader(CommandBehavior.KeyInfo);
            // GetSchemaTable returns one row per result column in ordinal order, so the array
            // index of each name equals that column's ordinal in a later select * on the same
            // sheet.
            oTable = reader.GetSchemaTable();
            reader.Close();
            connection.Close();
            string[] cols = new string[oTable.Rows.Count];
            int i = 0;
            foreach (DataRow row in oTable.Rows)
            {
                cols[i++] = row["columnname"].ToString();
            }

            return cols;
        }

        #endregion



        private void buttonLoadFile_Click(object sender, EventArgs e)
        {
            try
            {
                string[] sheets = this.getSheets();
                for (int i = 0; i < sheets.Length; i++)
                {
                    string sheet = sheets[i];
                    if (sheet != null)
                        comboSheets.Items.Add(sheet);
                }
                // With a single sheet it is selected at once, which raises SelectedIndexChanged
                // and fills the column grid without a further click.
                if (comboSheets.Items.Count == 1)
                {
                    comboSheets.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }



        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                // The path changes only when the user confirms; cancelling keeps the previous one.
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    textFilePath.Text = openFileDialog.FileName;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void comboSheets_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string[] cols = this.getColumnNames(comboSheets.Text);
                dataGridCols.Rows.Clear();
                for (int i = 0; i < cols.Length; i++)
                {
                    string col = cols[i];
                    DataGridViewComboBoxCell comboBox = new DataGridViewComboBoxCell();
                    // These four strings must match the cases of the switch in buttonImport_Click
                    // exactly, or the choice is ignored there.
                    comboBox.Items.Add("Име");
                    comboBox.Items.Add("Код");
                    comboBox.Items.Add("Наличност");
                    comboBox.Items.Add("Склад");

                    dataGridCols.Rows.Add(col);
                    // The combo cell replaces the text cell in column 1 of the row just added, so
                    // each sheet column gets its own role list.
                    dataGridCols.Rows[dataGridCols.Rows.Count - 1].Cells[1] = comboBox;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void dataGridCols_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void ImportNalichnosti_Load(object sender, EventArgs e)
        {

        }

        private void buttonImport_Click(object sender, EventArgs e)
        {
            try
            {
                OleDbConnection connection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + textFilePath.Text + ";Extended Properties=\"Excel 8.0;HDR=Yes;IMEX=1\"");
                OleDbCommand cmd = new OleDbCommand("select * from [" + comboSheets.Text + "]", connection);
                cmd.Connection.Open();
                OleDbDataReader reader = cmd.ExecuteReader();
                // -1 marks a role that no grid row chose. If the same role is chosen on several
                // rows, the loop keeps the last one.
                int nameNum = -1;
                int codeNum = -1;
                int avNum = -1;
                int skladNum = -1;
                // The grid row index i is used directly as the reader ordinal, which holds because
                // the grid was filled from the same sheet's schema in order.
                for (int i = 0; i < dataGridCols.Rows.Count; i++)
                {
                    if (dataGridCols.Rows[i].Cells[1].Value != null)
                    {
                        string info = dataGridCols.Rows[i].Cells[1].Value.ToString();
                        switch (info)
                        {
                            case "Име":
                                nameNum = i;
                                break;
                            case "Код":
                                codeNum = i;
                                break;
                            case "Наличност":
                                avNum = i;
                                break;
                            case "Склад":
                                skladNum = i;
                                break;
                        }
                    }
                }

                
                // Each import starts a stocktake of its own at its first row.
                rev_pL1 = 0;
                while (reader.Read())
                {
                    string zname = "";
                    string zcode = "";
                    // Stays 0 when no column has the warehouse role, so every row then counts as
                    // warehouse 0.
                    long zSkl = 0;
                    double zAV = 0;
                    if (nameNum != -1)
                    {
                        zname = reader[nameNum].ToString();
                        // Names longer than 120 characters are cut; for example, a 130-character
                        // name keeps its first 120.
                        if (zname.Length > 120)
                            zname = zname.Substring(0, 120);
                    }

                    if (codeNum != -1)
                    {
                        zcode = reader[codeNum].ToString();
                        // Codes are cut to 40 characters the same way.
                        if (zcode.Length > 40)
                            zcode = zcode.Substring(0, 40);
                    }

                    if (avNum != -1)
                    {
                        Convertirane c = new Convertirane();
                        zAV = c.stringToDouble(reader[avNum].ToString());
                    }

                    // A row without a warehouse number is skipped, as a row whose code is not found.
                    if (skladNum != -1 && !long.TryParse(reader[skladNum].ToString(), out zSkl))
                    {
                        continue;
                    }

                    


                    // A header is opened when the warehouse differs from the previous row's or
                    // none exists yet, and only if a quantity column is mapped. Example: warehouse
                    // values 3, 3, 5, 3 open headers at rows 1, 3 and 4, since only a change from
                    // the row directly before counts, not whether that warehouse was seen earlier.
                    if (skladchek != zSkl || rev_pL1 == 0)
                        if (avNum > -1)
                        {
                            // A new stocktake for each warehouse; the rows after it in the same
                            // warehouse go to the same one.
                            rev_pL1 = DataManip.pkGen("REVIZII");
                            //create new rev of the new store
                            DataManip.EditRecord("insert into revizii values ('" + rev_pL1 + "', '0', '" +
                                DataManip.ConvertPK.PkToReg(rev_pL1) + "', '" + DateTime.Now.ToString("dd.MM.yyyy") + "', '" +
                                DateTime.Now.ToString("HH:mm:ss") + "', '" + zSkl + "', '1', '1', '" +
                                GlobalVars.potrebiteli.UserPK + "', '1', '', '');");
                        }
                    // Updated on every row that reaches here, whether or not a header was opened.
                    skladchek = zSkl;

                    // Doubling apostrophes keeps the code inside its SQL literal; for example,
                    // AB'C becomes AB''C.
                    string zcodeSql = zcode.Replace("'", "''");
                    // Only non-deleted articles match; a null result leaves the row without a
                    // stocktake line.
                    object zStokaPK = DataManip.SelectObject("select s.pk from stoki s where s.kod='" + zcodeSql + "' and s.is_del=0");
                    if (zStokaPK != null)
                    {
                        // The unboxing cast needs the key to come back as a 64-bit integer.
                        long stokaPK = (long)zStokaPK;
                        // Picks the article's base unit of measure (osnovna = 1) for the line.
                        long zeMed = DataManip.SelectInt64("select sme.pk from stoki s, stoki_merni_ed sme where sme.stoki_FK = s.PK and s.is_del = 0 and s.kod='" + zcodeSql + "' and sme.osnovna = 1");
                        Convertirane convertC = new Convertirane();
                        // Each line gets its own key and points at the current header through
                        // rev_pL1.
                        long rev_pL2 = DataManip.pkGen("REVIZII_LIST");
                        DataManip.EditRecord("insert into revizii_list values ('" + rev_pL2 + "', '0', '" +
                            DataManip.ConvertPK.PkToReg(rev_pL2) + "', '" + rev_pL1 + "', '" + stokaPK + "', '0', '" + convertC.doubleToString(zAV) + "', null, '" + zeMed + "', null, null, '2', '1', null);");
                    }

                }
                reader.Close();
                connection.Close();

                // Reached only when every row was processed without an exception; any failure goes
                // to the catch and shows its message instead.
                MessageBox.Show("Импортът е успешен!", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }


            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.textFilePath = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.buttonLoadFile = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.comboSheets = new System.Windows.Forms.ComboBox();
            this.dataGridCols = new System.Windows.Forms.DataGridView();
            this.kolona = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.opisanie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.buttonImport = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridCols)).BeginInit();
            this.SuspendLayout();
            // 
            // textFilePath
            // 
            this.textFilePath.Location = new System.Drawing.Point(12, 36);
            this.textFilePath.Name = "textFilePath";
            this.textFilePath.Size = new System.Drawing.Size(222, 20);
            this.textFilePath.TabIndex = 0;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(251, 33);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(83, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "Намери";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // buttonLoadFile
            // 
            this.buttonLoadFile.Location = new System.Drawing.Point(340, 33);
            this.buttonLoadFile.Name = "buttonLoadFile";
            this.buttonLoadFile.Size = new System.Drawing.Size(33, 23);
            this.buttonLoadFile.TabIndex = 4;
            this.buttonLoadFile.UseVisualStyleBackColor = true;
            this.buttonLoadFile.Click += new System.EventHandler(this.buttonLoadFile_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(385, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(51, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Шийтове";
            // 
            // comboSheets
            // 
            this.comboSheets.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSheets.FormattingEnabled = true;
            this.comboSheets.Location = new System.Drawing.Point(388, 35);
            this.comboSheets.Name = "comboSheets";
            this.comboSheets.Size = new System.Drawing.Size(121, 21);
            this.comboSheets.TabIndex = 10;
            this.comboSheets.SelectedIndexChanged += new System.EventHandler(this.comboSheets_SelectedIndexChanged);
            // 
            // dataGridCols
            // 
            this.dataGridCols.AllowUserToAddRows = false;
            this.dataGridCols.AllowUserToDeleteRows = false;
            this.dataGridCols.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridCols.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.kolona,
            this.opisanie});
            this.dataGridCols.Location = new System.Drawing.Point(12, 62);
            this.dataGridCols.Name = "dataGridCols";
            this.dataGridCols.Size = new System.Drawing.Size(620, 290);
            this.dataGridCols.TabIndex = 12;
            this.dataGridCols.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridCols_CellContentClick);
            // 
            // kolona
            // 
            this.kolona.HeaderText = "Колона";
            this.kolona.Name = "kolona";
            this.kolona.Width = 200;
            // 
            // opisanie
            // 
            this.opisanie.HeaderText = "Описание";
            this.opisanie.Name = "opisanie";
            this.opisanie.Width = 200;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 13);
            this.label1.TabIndex = 13;
            this.label1.Text = "Файл";
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "Документи на Excel|*.xls";
            // 
            // buttonImport
            // 
            this.buttonImport.Location = new System.Drawing.Point(535, 358);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new System.Drawing.Size(85, 34);
            this.buttonImport.TabIndex = 14;
            this.buttonImport.Text = "Импортиране";
            this.buttonImport.UseVisualStyleBackColor = true;
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // ImportNalichnosti
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(644, 423);
            this.Controls.Add(this.buttonImport);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dataGridCols);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboSheets);
            this.Controls.Add(this.buttonLoadFile);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.textFilePath);
            this.Name = "ImportNalichnosti";
            this.Text = "Импорт на наличности";
            this.Load += new System.EventHandler(this.ImportNalichnosti_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridCols)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Members

        private TextBox textFilePath;
        private Button button1;
        private Button buttonLoadFile;
        private Label label2;
        private ComboBox comboSheets;
        /// <summary>
        /// Column 0 shows the sheet column name and column 1 holds the role chosen for it;
        /// AllowUserToAddRows is off, so the row count equals the sheet's column count.
        /// </summary>
        private DataGridView dataGridCols;
        private Label label1;
        private DataGridViewTextBoxColumn kolona;
        private DataGridViewTextBoxColumn opisanie;
        /// <summary>
        /// Its filter offers only .xls files, the format the Jet connection string reads.
        /// </summary>
        private OpenFileDialog openFileDialog;
        private Button buttonImport;
        private System.ComponentModel.IContainer components = null;
        #endregion
    }
}
