/*
 * Builds a price report for one warehouse, optionally narrowed to one article, by calling the
 * database function FOUR_PRICES over ODBC and showing its rows in a read-only grid. Load fills
 * both combo boxes with "reg_number. name" strings, which button1_Click turns back into keys
 * through DataManip.ConvertPK.StringToPK. The shared DataSet DS holds the last result, and the two
 * check boxes change it after loading: checkDDS rewrites the stored price values, and
 * checkBoxDo2Znak changes only how double columns are displayed. Both handlers do nothing until a
 * first report has created a table. Two more buttons look up an article in SearchArtForm or open
 * StokiForm for the selected row.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.Odbc;

namespace EvteLin
{
    public class SpravkaChetiriCeni : Form
    {
    #region Private fields.

        private Button button1;
        private ComboBox comboSklad;
        private Label label1;
        private OdbcConnection con;
        private DataGridView dataGridSpravka;
        private CheckBox checkDDS;
        /// <summary>
        /// Shared by every handler; it has no table until the first successful Fill, and each later
        /// report is loaded into the same table.
        /// </summary>
        private DataSet DS = new DataSet();
        private int DDS_znak = 0;
        private CheckBox checkBoxDo2Znak;
        private ComboBox comboStoka;
        private Label label2;
        private Button buttonSearch;
        private Button buttonStokiForm;
        private System.ComponentModel.IContainer components = null;

    #endregion

        public SpravkaChetiriCeni()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Index 0 of comboStoka is the entry "Без", which means no article filter; the article
        /// entries come after it, so the index of an article is its position in the query result
        /// plus one.
        /// </summary>
        private void SpravkaChetiriCeni_Load(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Maximized;
            string[] SArtikuli = DataManip.arrString("select sk.reg_number||'. '||sk.ime sklad from skaldove sk where sk.is_del=0");
            foreach (string art in SArtikuli)
            {
                comboSklad.Items.Add(art);
            }
            comboStoka.Items.Add("Без");
            comboStoka.SelectedIndex = 0;

            SArtikuli = DataManip.arrString("select s.reg_number||'. '||s.ime stoki from stoki s where s.is_del=0");
            foreach (string art in SArtikuli)
            {
                comboStoka.Items.Add(art);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                // Both combos are drop-down lists, so an empty Text means no warehouse has been
                // chosen yet.
                if (comboSklad.Text == "")
                {
                    MessageBox.Show("Не сте избрали склад моля изберете го!", "Екстрийм ERP");
                    return;
                }
                OdbcConnection con = new OdbcConnection(GlobalVars.DataBase.conStr);
                OdbcCommand cmd = new OdbcCommand("", con);
                OdbcDataAdapter da = new OdbcDataAdapter("", con);
                string StokaPK = "";
                // Index 0 is turned into the SQL literal null; for example, a warehouse key of 3
                // with no article gives "select * from FOUR_PRICES(3, null)".
                if (comboStoka.SelectedIndex == 0)
                {
                    StokaPK = "null";
                }
                else
                {
                    StokaPK = DataManip.ConvertPK.StringToPK(comboStoka.Text).ToString(); 
                }
                da.SelectCommand.CommandText = "select * from FOUR_PRICES(" +
                        DataManip.ConvertPK.StringToPK(comboSklad.Text) + ", " + StokaPK + ")";
                
                // Clear removes the previous report's rows so that Fill does not add new rows
                // after them.
                DS.Clear();
                da.Fill(DS);
                // Freshly loaded prices are raw, so an already ticked VAT box is applied to them.
                if (checkDDS.CheckState == CheckState.Checked)
                    checkDDS_CheckedChanged(null, null);
                // The column settings below look columns up by the names FOUR_PRICES returns; if a
                // name is missing, the lookup yields null and the exception is reported by the
                // catch below.
                dataGridSpravka.DataSource = DS.Tables[0].DefaultView;

                dataGridSpravka.Columns["STOKA_FK"].HeaderText = "№";
                dataGridSpravka.Columns["STOKA_FK"].Width = 50;
                dataGridSpravka.Columns["STOKA_IME"].HeaderText = "Наименование";
                dataGridSpravka.Columns["STOKA_IME"].Width = 240;
                dataGridSpravka.Columns["STOKA_KOD"].HeaderText = "Код";
                dataGridSpravka.Columns["STOKA_KOD"].Width = 50;
                dataGridSpravka.Columns["POKUPNA_CENA"].HeaderText = "Покупна цена";
                dataGridSpravka.Columns["POKUPNA_CENA"].Width = 75;
                dataGridSpravka.Columns["NALICHNI"].HeaderText = "Налични";
                dataGridSpravka.Columns["NALICHNI"].Width = 75;
                dataGridSpravka.Columns["CENA_1"].HeaderText = "Цена Ех";
                dataGridSpravka.Columns["CENA_1"].Width = 75;
                dataGridSpravka.Columns["CENA_2"].HeaderText = "Цена Tr";
                dataGridSpravka.Columns["CENA_2"].Width = 75;
                dataGridSpravka.Columns["CENA_3"].HeaderText = "Цена M";
                dataGridSpravka.Columns["CENA_3"].Width = 75;
                dataGridSpravka.Columns["CENA_4"].HeaderText = "Цена S";
                dataGridSpravka.Columns["CENA_4"].Width = 75;
                dataGridSpravka.Columns["OBSHTO_DOSTAVENI"].HeaderText = "Общо доставки";
                dataGridSpravka.Columns["OBSHTO_DOSTAVENI"].Width = 75;
                dataGridSpravka.Columns["OBSHTO_PRODADENI"].HeaderText = "Общо продадени";
                dataGridSpravka.Columns["OBSHTO_PRODADENI"].Width = 75;

                // Number formatting is applied again after binding so that the grid's double
                // columns follow the current state of the two-decimal box.
                checkBoxDo2Znak_CheckedChanged(null, null);
            }
            catch (Exception w)
            {
                // Any database or binding error is shown as a message, and the grid keeps whatever
                // it showed before.
                MessageBox.Show(w.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Changes the values stored in DS itself rather than their display, for the purchase price
        /// and CENA_1 through CENA_4. When the box is checked, a + a/5 adds 20% (10 becomes 12);
        /// when it is unchecked, a - a/6 removes that again (12 becomes 10). Because each toggle
        /// works on the current values, ticking and unticking must alternate to get back the
        /// fetched prices, and a new report starts again from the raw values. Each cell must hold a
        /// boxed double; a DBNull or another type makes the cast throw, and this handler does not
        /// catch it.
        /// </summary>
        private void checkDDS_CheckedChanged(object sender, EventArgs e)
        {
            if (DS.Tables.Count == 0)
                return;
            double a;
            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                if (checkDDS.CheckState == CheckState.Checked)
                {
                    a = (double)DS.Tables[0].Rows[i]["POKUPNA_CENA"];
                    DS.Tables[0].Rows[i]["POKUPNA_CENA"] = (double)(a + a / 5);
                }
                else
                {
                    a = (double)DS.Tables[0].Rows[i]["POKUPNA_CENA"];
                    DS.Tables[0].Rows[i]["POKUPNA_CENA"] = (double)(a - a / 6);
                }
                if (checkDDS.CheckState == CheckState.Checked)
                {
                    a = (double)DS.Tables[0].Rows[i]["CENA_1"];
                    DS.Tables[0].Rows[i]["CENA_1"] = (double)(a + a / 5);
                }
                else
                {
                    a = (double)DS.Tables[0].Rows[i]["CENA_1"];
                    DS.Tables[0].Rows[i]["CENA_1"] = (double)(a - a / 6);
                }
                if (checkDDS.CheckState == CheckState.Checked)
                {
                    a = (double)DS.Tables[0].Rows[i]["CENA_2"];
                    DS.Tables[0].Rows[i]["CENA_2"] = (double)(a + a / 5);
                }
                else
                {
                    a = (double)DS.Tables[0].Rows[i]["CENA_2"];
                    DS.Tables[0].Rows[i]["CENA_2"] = (double)(a - a / 6);
                }
                if (checkDDS.CheckState == CheckState.Checked)
                {
                    a = (double)DS.Tables[0].Rows[i]["CENA_3"];
                    DS.Tables[0].Rows[i]["CENA_3"] = (double)(a + a / 5);
                }
                else
                {
                    a = (double)DS.Tables[0].Rows[i]["CENA_3"];
                    DS.Tables[0].Rows[i]["CENA_3"] = (double)(a - a / 6);
                }
                if (checkDDS.CheckState == CheckState.Checked)
                {
                    a = (double)DS.Tables[0].Rows[i]["CENA_4"];
                    DS.Tables[0].Rows[i]["CENA_4"] = (double)(a + a / 5);
                }
                else
                {
                    a = (double)DS.Tables[0].Rows[i]["CENA_4"];
                    DS.Tables[0].Rows[i]["CENA_4"] = (double)(a - a / 6);
                }
            }
            dataGridSpravka.DataSource = DS.Tables[0];
        }

        /// <summary>
        /// After the modal search closes, it rebuilds the "reg_number. name" text from
        /// SearchArtForm's static getters, the same format as the combo items, so that it can
        /// select the matching entry.
        /// </summary>
        private void buttonSearch_Click(object sender, EventArgs e)
        {
            SearchArtForm SAF = new SearchArtForm();
            SAF.ShowDialog();
            string s =DataManip.ConvertPK.PkToReg(SearchArtForm.GetStokaPK()) + ". " + SearchArtForm.GetStokaName();
            comboStoka.SelectedItem = s;
        }

        /// <summary>
        /// Walks the table's columns and uses the same index into the grid, which depends on the
        /// grid columns matching the table columns one for one. Only double columns are changed:
        /// "N2" shows two decimals with group separators (12.3456 shows as 12.35), while ""
        /// restores the default format, and the stored values keep full precision.
        /// </summary>
        private void checkBoxDo2Znak_CheckedChanged(object sender, EventArgs e)
        {
            if (DS.Tables.Count == 0)
                return;
            for (int i = 0; i < DS.Tables[0].Columns.Count; i++)
            {
                if (dataGridSpravka.Columns[i].ValueType == typeof(double))
                {
                    if (checkBoxDo2Znak.CheckState == CheckState.Checked)
                    {
                        dataGridSpravka.Columns[i].DefaultCellStyle.Format = "N2";
                    }
                    else
                    {
                        dataGridSpravka.Columns[i].DefaultCellStyle.Format = "";
                    }
                }
            }
        }

        /// <summary>
        /// StokiForm opens without blocking, and then it gets the current row's first cell
        /// (STOKA_FK), which must hold a boxed long for the cast to succeed.
        /// </summary>
        private void buttonStokiForm_Click(object sender, EventArgs e)
        {
            StokiForm sf = new StokiForm();
            sf.Show();
            if (dataGridSpravka.CurrentRow != null)
                sf.OtCheteriCeni((long)dataGridSpravka.Rows[dataGridSpravka.CurrentRow.Index].Cells[0].Value);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.button1 = new System.Windows.Forms.Button();
            this.comboSklad = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.con = new System.Data.Odbc.OdbcConnection();
            this.dataGridSpravka = new System.Windows.Forms.DataGridView();
            this.checkDDS = new System.Windows.Forms.CheckBox();
            this.checkBoxDo2Znak = new System.Windows.Forms.CheckBox();
            this.comboStoka = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonSearch = new System.Windows.Forms.Button();
            this.buttonStokiForm = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridSpravka)).BeginInit();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Location = new System.Drawing.Point(429, 13);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "Справка";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // comboSklad
            // 
            this.comboSklad.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSklad.FormattingEnabled = true;
            this.comboSklad.Location = new System.Drawing.Point(74, 12);
            this.comboSklad.Name = "comboSklad";
            this.comboSklad.Size = new System.Drawing.Size(171, 21);
            this.comboSklad.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Склад";
            // 
            // dataGridSpravka
            // 
            this.dataGridSpravka.AllowUserToAddRows = false;
            this.dataGridSpravka.AllowUserToDeleteRows = false;
            this.dataGridSpravka.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridSpravka.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridSpravka.Location = new System.Drawing.Point(12, 66);
            this.dataGridSpravka.Name = "dataGridSpravka";
            this.dataGridSpravka.ReadOnly = true;
            this.dataGridSpravka.Size = new System.Drawing.Size(630, 351);
            this.dataGridSpravka.TabIndex = 3;
            // 
            // checkDDS
            // 
            this.checkDDS.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.checkDDS.AutoSize = true;
            this.checkDDS.Location = new System.Drawing.Point(356, 13);
            this.checkDDS.Name = "checkDDS";
            this.checkDDS.Size = new System.Drawing.Size(51, 17);
            this.checkDDS.TabIndex = 4;
            this.checkDDS.Text = "ДДС";
            this.checkDDS.UseVisualStyleBackColor = true;
            this.checkDDS.CheckedChanged += new System.EventHandler(this.checkDDS_CheckedChanged);
            // 
            // checkBoxDo2Znak
            // 
            this.checkBoxDo2Znak.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxDo2Znak.AutoSize = true;
            this.checkBoxDo2Znak.Checked = true;
            this.checkBoxDo2Znak.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxDo2Znak.Location = new System.Drawing.Point(510, 11);
            this.checkBoxDo2Znak.Name = "checkBoxDo2Znak";
            this.checkBoxDo2Znak.Size = new System.Drawing.Size(144, 17);
            this.checkBoxDo2Znak.TabIndex = 8;
            this.checkBoxDo2Znak.Text = "Закръгление до 2 знак";
            this.checkBoxDo2Znak.UseVisualStyleBackColor = true;
            this.checkBoxDo2Znak.CheckedChanged += new System.EventHandler(this.checkBoxDo2Znak_CheckedChanged);
            // 
            // comboStoka
            // 
            this.comboStoka.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboStoka.FormattingEnabled = true;
            this.comboStoka.Location = new System.Drawing.Point(74, 39);
            this.comboStoka.Name = "comboStoka";
            this.comboStoka.Size = new System.Drawing.Size(171, 21);
            this.comboStoka.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(37, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Стока";
            // 
            // buttonSearch
            // 
            this.buttonSearch.Location = new System.Drawing.Point(252, 39);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(74, 23);
            this.buttonSearch.TabIndex = 9;
            this.buttonSearch.Text = "Търсене";
            this.buttonSearch.UseVisualStyleBackColor = true;
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // buttonStokiForm
            // 
            this.buttonStokiForm.Location = new System.Drawing.Point(567, 42);
            this.buttonStokiForm.Name = "buttonStokiForm";
            this.buttonStokiForm.Size = new System.Drawing.Size(75, 23);
            this.buttonStokiForm.TabIndex = 10;
            this.buttonStokiForm.Text = "Стоки";
            this.buttonStokiForm.UseVisualStyleBackColor = true;
            this.buttonStokiForm.Click += new System.EventHandler(this.buttonStokiForm_Click);
            // 
            // SpravkaChetiriCeni
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(654, 429);
            this.Controls.Add(this.buttonStokiForm);
            this.Controls.Add(this.buttonSearch);
            this.Controls.Add(this.checkBoxDo2Znak);
            this.Controls.Add(this.checkDDS);
            this.Controls.Add(this.dataGridSpravka);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboStoka);
            this.Controls.Add(this.comboSklad);
            this.Controls.Add(this.button1);
            this.MinimumSize = new System.Drawing.Size(670, 300);
            this.Name = "SpravkaChetiriCeni";
            this.Text = "Справка четири цени";
            this.Load += new System.EventHandler(this.SpravkaChetiriCeni_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridSpravka)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
