/*
 * Imports counterparty records from an .xls workbook into database tables through a Windows Forms
 * dialog. The user picks a file and loads its sheet names into a drop-down. Choosing a sheet reads
 * that sheet's header names into a grid, where each column can be mapped to a target field through
 * a combo-box cell. On import the sheet is read again with the same query, and each grid row's
 * index serves as the reader column ordinal for the field chosen in that row. Every data row with
 * a non-blank name becomes a kontragenti insert followed by linked inserts whose tables depend on
 * checkboxes and mapped columns, all written through DataManip, with errors shown in a message
 * box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.Common;
using System.Data;

namespace EvteLin
{
    /// <summary>
    /// The grid's row order links the sheet-selection handler to the import handler: both read the
    /// same sheet with select *, so row i of dataGridCols names reader column i.
    /// </summary>
    public class ImportKontrForm : Form
    {
        /// <summary>
        /// Its text is placed directly into every Jet connection string as the Data Source, so
        /// getSheets, getColumnNames and the import all open whatever path is typed or picked here.
        /// </summary>
        private TextBox textFilePath;
        private Label label1;
        private Button button1;
        private OpenFileDialog openFileDialog;
        private Button buttonLoadFile;
        /// <summary>
        /// Its displayed text becomes the bracketed table name in both select queries, so it must
        /// hold a name exactly as getSheets returned it.
        /// </summary>
        private ComboBox comboSheets;
        /// <summary>
        /// Column 0 holds a sheet header name. Column 1 is replaced in each row by a combo-box cell
        /// whose chosen text selects the target field at import time.
        /// </summary>
        private DataGridView dataGridCols;
        private StatusStrip statusStrip1;
        private DataGridViewTextBoxColumn kolona;
        private DataGridViewTextBoxColumn opisanie;
        private Button buttonImport;
        private GroupBox groupBox1;
        private CheckBox checkTelefoni;
        /// <summary>
        /// When checked, each imported record also gets an ofisi_kontragenti row.
        /// </summary>
        private CheckBox checkOfisi;
        private CheckBox checkFirmi;
        private Label label2;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases designer components only on explicit disposal, then lets the base Form dispose
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and positions the controls and wires the Click, SelectedIndexChanged and Load
        /// handlers. The open dialog is filtered to .xls files, which matches the Excel 8.0 format
        /// named in the connection strings.
        /// </summary>
        private void InitializeComponent()
        {
            this.textFilePath = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.buttonLoadFile = new System.Windows.Forms.Button();
            this.comboSheets = new System.Windows.Forms.ComboBox();
            this.dataGridCols = new System.Windows.Forms.DataGridView();
            this.kolona = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.opisanie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.buttonImport = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkTelefoni = new System.Windows.Forms.CheckBox();
            this.checkOfisi = new System.Windows.Forms.CheckBox();
            this.checkFirmi = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridCols)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // textFilePath
            // 
            this.textFilePath.Location = new System.Drawing.Point(12, 32);
            this.textFilePath.Name = "textFilePath";
            this.textFilePath.Size = new System.Drawing.Size(208, 20);
            this.textFilePath.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Файл";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(226, 30);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "Намери";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "Документи на Excel|*.xls";
            // 
            // buttonLoadFile
            // 
            this.buttonLoadFile.Location = new System.Drawing.Point(307, 30);
            this.buttonLoadFile.Name = "buttonLoadFile";
            this.buttonLoadFile.Size = new System.Drawing.Size(33, 23);
            this.buttonLoadFile.TabIndex = 3;
            this.buttonLoadFile.UseVisualStyleBackColor = true;
            this.buttonLoadFile.Click += new System.EventHandler(this.buttonLoadFile_Click);
            // 
            // comboSheets
            // 
            this.comboSheets.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSheets.FormattingEnabled = true;
            this.comboSheets.Location = new System.Drawing.Point(346, 32);
            this.comboSheets.Name = "comboSheets";
            this.comboSheets.Size = new System.Drawing.Size(121, 21);
            this.comboSheets.TabIndex = 4;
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
            this.dataGridCols.Location = new System.Drawing.Point(12, 79);
            this.dataGridCols.Name = "dataGridCols";
            this.dataGridCols.Size = new System.Drawing.Size(600, 289);
            this.dataGridCols.TabIndex = 5;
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
            // statusStrip1
            // 
            this.statusStrip1.Location = new System.Drawing.Point(0, 420);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(624, 22);
            this.statusStrip1.TabIndex = 6;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // buttonImport
            // 
            this.buttonImport.Location = new System.Drawing.Point(527, 374);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new System.Drawing.Size(85, 34);
            this.buttonImport.TabIndex = 7;
            this.buttonImport.Text = "Импортиране";
            this.buttonImport.UseVisualStyleBackColor = true;
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkTelefoni);
            this.groupBox1.Controls.Add(this.checkOfisi);
            this.groupBox1.Controls.Add(this.checkFirmi);
            this.groupBox1.Location = new System.Drawing.Point(473, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(139, 71);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Таблици";
            // 
            // checkTelefoni
            // 
            this.checkTelefoni.AutoSize = true;
            this.checkTelefoni.Checked = true;
            this.checkTelefoni.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkTelefoni.Location = new System.Drawing.Point(6, 54);
            this.checkTelefoni.Name = "checkTelefoni";
            this.checkTelefoni.Size = new System.Drawing.Size(112, 17);
            this.checkTelefoni.TabIndex = 2;
            this.checkTelefoni.Text = "Телефони офиси";
            this.checkTelefoni.UseVisualStyleBackColor = true;
            // 
            // checkOfisi
            // 
            this.checkOfisi.AutoSize = true;
            this.checkOfisi.Checked = true;
            this.checkOfisi.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkOfisi.Location = new System.Drawing.Point(6, 33);
            this.checkOfisi.Name = "checkOfisi";
            this.checkOfisi.Size = new System.Drawing.Size(63, 17);
            this.checkOfisi.TabIndex = 1;
            this.checkOfisi.Text = " Офиси";
            this.checkOfisi.UseVisualStyleBackColor = true;
            // 
            // checkFirmi
            // 
            this.checkFirmi.AutoSize = true;
            this.checkFirmi.Checked = true;
            this.checkFirmi.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkFirmi.Location = new System.Drawing.Point(6, 14);
            this.checkFirmi.Name = "checkFirmi";
            this.checkFirmi.Size = new System.Drawing.Size(63, 17);
            this.checkFirmi.TabIndex = 0;
            this.checkFirmi.Text = "Фирми";
            this.checkFirmi.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(343, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(51, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "Шийтове";
            // 
            // ImportKontrForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 442);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonImport);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.dataGridCols);
            this.Controls.Add(this.comboSheets);
            this.Controls.Add(this.buttonLoadFile);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textFilePath);
            this.Name = "ImportKontrForm";
            this.Text = "Импорт на контрагенти";
            this.Load += new System.EventHandler(this.ImportKontrForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridCols)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        public ImportKontrForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Returns the TABLE_NAME of every row in the provider's Tables schema. These strings are
        /// later used verbatim inside brackets as the query table name.
        /// </summary>
        private string[] getSheets()
        {
            OleDbConnection ExcelConnection = new OleDbConnection();
            // HDR=Yes makes the first sheet row supply the column names, and IMEX=1 asks the
            // driver to read mixed-type columns as text. The same string is built in
            // getColumnNames and the import, so all three see the same columns.
            ExcelConnection.ConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + textFilePath.Text + ";Extended Properties=\"Excel 8.0;HDR=Yes;IMEX=1\"";
            DataTable table = new DataTable();
            ExcelConnection.Open();
            table = ExcelConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
            if (table == null)
            {
                return null;
            }
            else
            {
                // The array is sized from the row count, so i fills it exactly once per schema
                // row.
                String[] excelSheets = new String[table.Rows.Count];
                int i = 0;
                foreach (DataRow row in table.Rows)
                {
                    excelSheets[i++] = row["TABLE_NAME"].ToString();
                }
                ExcelConnection.Close();
                return excelSheets;
            }
        }
        /// <summary>
        /// Opens the sheet with select * but reads only the reader's schema table, so no data rows
        /// are fetched. Each schema row describes one result column in ordinal order, and the
        /// import later relies on that order.
        /// </summary>
        private string[] getColumnNames(string tableName)
        {
            OleDbConnection conn = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + textFilePath.Text + ";Extended Properties=\"Excel 8.0;HDR=Yes;IMEX=1\"");
            OleDbCommand cmd = new OleDbCommand("select * from [" + tableName + "]", conn);
            cmd.Connection.Open();
            OleDbDataReader reader1;
            DataTable table = new DataTable();
            // CommandBehavior.KeyInfo asks the provider to include key and column metadata in the
            // schema table.
            reader1 = cmd.ExecuteReader(CommandBehavior.KeyInfo);
            table = reader1.GetSchemaTable();
            reader1.Close();
            conn.Close();
            String[] excelColumns = new String[table.Rows.Count];
            int i = 0;
            foreach (DataRow row in table.Rows)
            {
                // DataTable column lookup by name falls back to a case-insensitive match, so
                // "columnname" finds the schema table's ColumnName column. With HDR=Yes these
                // values are the header texts from the sheet's first row.
                excelColumns[i++] = row["columnname"].ToString();
            }
            return excelColumns;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; for example
        /// O'Hara becomes O''Hara. A null value passes through unchanged.
        /// </summary>
        private static string escapeSql(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Copies the chosen path into textFilePath only when the dialog is confirmed; cancelling
        /// leaves any earlier path in place.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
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

        private void buttonLoadFile_Click(object sender, EventArgs e)
        {
            try
            {
                // Every non-null sheet name is appended to whatever the drop-down already holds.
                String[] sheets = getSheets();
                foreach (string sheet in sheets)
                {
                    if (sheet != null)
                        comboSheets.Items.Add(sheet);
                }
                // When there is exactly one sheet it is selected automatically, which raises
                // SelectedIndexChanged and fills the column grid without another click. With
                // several sheets the user must choose one.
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

        /// <summary>
        /// Rebuilds the mapping grid for the chosen sheet. Previous rows are cleared, then one row
        /// per column header is added with a fresh combo-box cell listing the 19 target fields.
        /// </summary>
        private void comboSheets_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                String[] cols = getColumnNames(comboSheets.Text);
                dataGridCols.Rows.Clear();
                foreach (string col in cols)
                {
                    // The option texts must match the case labels in buttonImport_Click character
                    // for character, because the import maps a row by comparing the chosen text to
                    // those labels. A cell left empty maps nothing.
                    DataGridViewComboBoxCell cb1 = new DataGridViewComboBoxCell();
                    cb1.Items.Add("Име");
                    cb1.Items.Add("Описание");
                    cb1.Items.Add("Град");
                    cb1.Items.Add("Допълн. инф.");
                    cb1.Items.Add("Коментар");
                    cb1.Items.Add("Поща адрес");
                    cb1.Items.Add("Електрoнна поща");
                    cb1.Items.Add("Фирма име");
                    cb1.Items.Add("Фирма адрес");
                    cb1.Items.Add("Фирма град");
                    cb1.Items.Add("Фирма ЕИК");
                    cb1.Items.Add("Фирма ИН по ДДС");
                    cb1.Items.Add("Фирма собственик");
                    cb1.Items.Add("Офис адрес");
                    cb1.Items.Add("Офис град");
                    cb1.Items.Add("Офис телефон");
                    cb1.Items.Add("Лице за контакт");
                    cb1.Items.Add("Лице телефон");
                    cb1.Items.Add("МОЛ");

                    // Rows.Add fills only the first cell with the header text. The second cell of
                    // the just-added last row is then replaced by the combo cell.
                    dataGridCols.Rows.Add(col);
                    dataGridCols.Rows[dataGridCols.Rows.Count-1].Cells[1] = cb1; 
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// The column mapping is resolved once from the grid before the read loop. After that, each
        /// sheet row is written into several tables.
        /// </summary>
        private void buttonImport_Click(object sender, EventArgs e)
        {
            try
            {
                OleDbConnection conn = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + textFilePath.Text + ";Extended Properties=\"Excel 8.0;HDR=Yes;IMEX=1\"");
                OleDbCommand cmd = new OleDbCommand("select * from [" + comboSheets.Text + "]", conn);
                cmd.Connection.Open();
                OleDbDataReader reader1;
                reader1 = cmd.ExecuteReader();
                // A value of -1 marks a field with no mapped sheet column. Any field left at -1
                // keeps its empty-string default for every row.
                int col_name = -1, col_opisanie=-1, col_gr=-1, col_dopinf=-1, col_comm=-1, col_postaadr=-1, col_email=-1, col_firma_ime=-1, col_firma_adr=-1, col_firma_grad=-1,
                col_firma_eik=-1, col_firma_inddds=-1, col_firma_sobstvenik=-1, col_ofisa_adr=-1, col_ofisa_grad=-1, col_ofisa_teleon=-1, col_litse_za_kontakt = -1, col_litse_telefon = -1,col_mol = -1;
                // Grid row i is used as reader column ordinal i, which holds because the grid was
                // built from the same select * query's schema in column order. If two rows choose
                // the same field, the later row wins; for example, rows 2 and 5 both set to Град
                // leave col_gr at 5.
                for (int i = 0; i < dataGridCols.Rows.Count; i++)
                {
                    if (dataGridCols.Rows[i].Cells[1].Value != null)
                    {
                        switch (dataGridCols.Rows[i].Cells[1].Value.ToString())
                        {
                            case "Име":
                                col_name = i;
                                break;
                            case "Описание":
                                col_opisanie = i;
                                break;
                            case "Град":
                                col_gr = i;
                                break;
                            case "Допълн. инф.":
                                col_dopinf = i;
                                break;
                            case "Коментар":
                                col_comm = i;
                                break;
                            case "Поща адрес":
                                col_postaadr = i;
                                break;
                            case "Електрoнна поща":
                                col_email = i;
                                break;
                            case "Фирма име":
                                col_firma_ime = i;
                                break;
                            case "Фирма адрес":
                                col_firma_adr = i;
                                break;
                            case "Фирма град":
                                col_firma_grad = i;
                                break;
                            case "Фирма ЕИК":
                                col_firma_eik = i;
                                break;
                            case "Фирма ИН по ДДС":
                                col_firma_inddds = i;
                                break;
                            case "Фирма собственик":
                                col_firma_sobstvenik = i;
                                break;
                            case "Офис адрес":
                                col_ofisa_adr = i;
                                break;
                            case "Офис град":
                                col_ofisa_grad = i;
                                break;
                            case "Офис телефон":
                                col_ofisa_teleon = i;
                                break;
                            case "Лице за контакт":
                                col_litse_za_kontakt = i;
                                break;
                            case "Лице телефон":
                                col_litse_telefon = i;
                                break;
                            case "МОЛ":
                                col_mol = i;
                                break;
                        }
                    }
                }
                while (reader1.Read())
                {
                    // Every value starts empty for each row, so unmapped fields are written as
                    // empty strings instead of carrying over from the previous row.
                    String name = "", opisnanie = "", gr = "", dopinf = "", comment = "", postaadr = "", email = "", firma_ime = "", firma_adr = "", firma_grad = "", firma_eik ="", firma_inddds ="", firma_sobstvenik ="", ofisa_adr="", ofisa_grad="", ofisa_telefon="", mol = "", litse_za_kontakt = "", litse_telefon = "";
                    
                        if (col_name != -1)
                        {
                            // Names are cut to 40 characters before any use, so a 45-character
                            // name keeps only its first 40. Fields below with caps are cut the
                            // same way to their own limits.
                            name = reader1[col_name].ToString();
                            if (name.Length > 40)
                                name = name.Substring(0, 40);
                        }
                        // Rows whose name is empty or only whitespace are skipped entirely, and no
                        // table receives anything for them. If the Име column is not mapped, name
                        // stays empty and every row is skipped.
                        if (name.Trim() == "" || name == null)
                            continue;

                        if (col_gr != -1)
                            gr = reader1[col_gr].ToString();
                        if (col_dopinf != -1)
                        {
                            dopinf = reader1[col_dopinf].ToString();
                            if (dopinf.Length > 80)
                                dopinf = dopinf.Substring(0, 80);
                        }
                        if (col_comm != -1)
                        {
                            comment = reader1[col_comm].ToString();
                            if (comment.Length > 80)
                                comment = comment.Substring(0, 80);
                        }
                        if (col_postaadr != -1)
                            postaadr = reader1[col_postaadr].ToString();
                        if (col_email != -1)
                        {
                            email = reader1[col_email].ToString();
                            if (email.Length > 40)
                                email = email.Substring(0, 40);
                        }
                        if (col_firma_ime != -1)
                        {
                            firma_ime = reader1[col_firma_ime].ToString();
                            if (firma_ime.Length > 50)
                                firma_ime = reader1[col_firma_ime].ToString().Substring(0,50);
                        }
                        if (col_firma_adr != -1)
                        {
                            firma_adr = reader1[col_firma_adr].ToString();
                            if (firma_adr.Length > 50)
                                firma_adr = firma_adr.Substring(0, 50);
                        }
                        if (col_firma_grad != -1)
                        {
                            firma_grad = reader1[col_firma_grad].ToString();
                            if (firma_grad.Length > 40)
                                firma_grad = firma_grad.Substring(0, 40);
                        }
                        if (col_firma_eik != -1)
                            firma_eik = reader1[col_firma_eik].ToString();
                        if (col_firma_inddds != -1)
                            firma_inddds = reader1[col_firma_inddds].ToString();
                        if (col_firma_sobstvenik != -1)
                            firma_sobstvenik = reader1[col_firma_sobstvenik].ToString();
                        if (col_ofisa_adr != -1)
                        {
                            ofisa_adr = reader1[col_ofisa_adr].ToString();
                            if (ofisa_adr.Length > 60)
                                ofisa_adr = ofisa_adr.Substring(0, 60);
                        }
                        if (col_ofisa_grad != -1)
                            ofisa_grad = reader1[col_ofisa_grad].ToString();
                        if (col_ofisa_teleon != -1)
                            ofisa_telefon = reader1[col_ofisa_teleon].ToString();
                        if (col_mol != -1)
                        {
                            // The contact-person value of МОЛ is capped at 20 characters.
                            if (reader1[col_mol].ToString().Length > 20)
                                mol = reader1[col_mol].ToString().Substring(0, 20);
                            else
                                mol = reader1[col_mol].ToString();
                        }
                        if (col_litse_za_kontakt != -1)
                        {
                            litse_za_kontakt = reader1[col_litse_za_kontakt].ToString();
                            if (litse_za_kontakt.Length > 20)
                                litse_za_kontakt = litse_za_kontakt.Substring(0, 20);
                        }
                        if (col_litse_telefon != -1)
                            litse_telefon = reader1[col_litse_telefon].ToString();

                        // The new kontragenti key is kept because the firmi, ofisi_kontragenti,
                        // lica_za_vryzka and mol_kontr inserts below all include it.
                        long pk_kontragenti = DataManip.pkGen("kontragenti");
                        // Values are written positionally, so the literal order must follow the
                        // kontragenti column order. The fixed literals fill columns that this
                        // import does not map.
                        DataManip.EditRecord("insert into kontragenti values('" + pk_kontragenti + "', '0', '"+DataManip.regGen("kontragenti")+"', '" + escapeSql(name)
                            +"', '1', '0', '', '"+escapeSql(dopinf)+"', '"+escapeSql(comment)+"', '3', '"+escapeSql(postaadr)+"', '"+escapeSql(email)+"', null)");
                        // Picks a legal-form code by testing substrings of the possibly truncated
                        // name in the order shown, stopping at the first match, with 1 as the
                        // default. For example, Бета ЕООД fails the first four tests, matches "
                        // ЕООД" and gives 5; a name with no listed marker stays at 1.
                        long fir_fur_veiza_ime = 1;
                        if (name.Contains("ЕТ "))
                            fir_fur_veiza_ime = 1;
                        else if (name.Contains("СД "))
                            fir_fur_veiza_ime = 2;
                        else if (name.Contains("КД"))
                            fir_fur_veiza_ime = 3;
                        else if (name.Contains(" ООД"))
                            fir_fur_veiza_ime = 4;
                        else if (name.Contains(" ЕООД"))
                            fir_fur_veiza_ime = 5;
                        else if (name.Contains(" АД"))
                            fir_fur_veiza_ime = 6;
                        else if (name.Contains(" ЕАД"))
                            fir_fur_veiza_ime = 7;
                        else if (name.Contains("ЗК "))
                            fir_fur_veiza_ime = 9;

                         // A firmi row is inserted for every imported record, linked by
                         // pk_kontragenti and carrying the legal-form code.
                         DataManip.EditRecord("insert into firmi values('" + DataManip.pkGen("firmi") + "', '0', '" + DataManip.regGen("firmi") 
                             + "', '" + escapeSql(firma_ime) + "', '" + fir_fur_veiza_ime + "', '"+pk_kontragenti+"', '" + escapeSql(firma_eik) + "', '"+escapeSql(firma_inddds)+"', '" + escapeSql(firma_sobstvenik) + "', '" + escapeSql(firma_adr)
                             + "', '"+escapeSql(firma_grad)+"', '0')");
                        // Stays 0 unless an office is inserted below. The phone insert tests this
                        // value to know whether an office exists for the current row.
                        long pk_ofisi_kontragenti = 0;
                     
                        if (checkOfisi.Checked)
                        {
                            pk_ofisi_kontragenti = DataManip.pkGen("ofisi_kontragenti");
                             DataManip.EditRecord("insert into ofisi_kontragenti values ('" + pk_ofisi_kontragenti + "', '0', '" + DataManip.regGen("ofisi_kontragenti") + "', '"
                                     +pk_kontragenti +"', '"+escapeSql(ofisa_adr)+"', '" + escapeSql(ofisa_grad) + "', '', '', '1', null, null, null, null, null, null, null, null, null, null, null, null, null, null, null);");
                        }

                        // Phone rows reference the new office key, so a phone is written only when
                        // both boxes are checked. An unchecked Офиси box suppresses phones even
                        // when Телефони is checked.
                        if (checkTelefoni.Checked && pk_ofisi_kontragenti != 0)
                        {
                            DataManip.EditRecord("insert into tel_ofisi_kontr values ('" + DataManip.pkGen("tel_ofisi_kontr") + "', '0', '" + DataManip.regGen("tel_ofisi_kontr") + "', '"
                                + pk_ofisi_kontragenti + "', '"+escapeSql(ofisa_telefon)+"', '', '');");
                        }
                        // A contact key is generated for every row, but the contact insert happens
                        // only when the contact column is mapped. The contact phone row below
                        // stores this same key as its reference.
                        long pk_lica_vryzka = DataManip.pkGen("lica_za_vryzka");
                        if (col_litse_za_kontakt != -1)
                            DataManip.EditRecord("insert into lica_za_vryzka values ('" + pk_lica_vryzka + "', '0', '"+DataManip.ConvertPK.PkToReg(pk_lica_vryzka)+"', '', '', '"+escapeSql(litse_za_kontakt)
                                +"', '', '"+pk_kontragenti+"', '', '', '', '', '', '', '', '', '', null, null, null, '', '');");

                        if (col_litse_telefon != -1)
                        {
                            long pk_telefoni_lice_vryzka = DataManip.pkGen("telefoni_lica_vryzka");
                            DataManip.EditRecord("insert into telefoni_lica_vryzka values ('" + pk_telefoni_lice_vryzka + "', '0', '" + DataManip.ConvertPK.PkToReg(pk_telefoni_lice_vryzka) + "', '" + escapeSql(litse_telefon)
                                    + "', '" + pk_lica_vryzka+ "', '', '', '', null);");
                        }



                        // The mol_kontr row is written whenever the МОЛ column is mapped, even if
                        // this row's cell is empty, and it links back to pk_kontragenti.
                        if (col_mol != -1)
                        {
                            long pk_mol_kontr;
                            string reg_mol_kontr;
                            pk_mol_kontr = DataManip.pkGen("mol_kontr");
                             reg_mol_kontr = DataManip.ConvertPK.PkToReg(pk_mol_kontr);
                             DataManip.EditRecord("insert into mol_kontr values('" + pk_mol_kontr + "', '0', '" + reg_mol_kontr + "', '" + escapeSql(mol) + "', '', '" + pk_kontragenti+ "');");
                        }
                }
                // Reached only after every sheet row has been read.
                reader1.Close();
                conn.Close();
            }
            catch (Exception ex)
            {
                // Any failure, from opening the file to an insert, ends the import at that point
                // and is reported only by the exception's message text.
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ImportKontrForm_Load(object sender, EventArgs e)
        {

        }
    }
}
