#pragma warning disable 1591

namespace EvteLin
{
    partial class SpravkaDylgoveForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpravkaDylgoveForm));
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.справкаToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExportExcelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabFiltri = new System.Windows.Forms.TabPage();
            this.checkBoxDo2Znak = new System.Windows.Forms.CheckBox();
            this.labelAllSuma = new System.Windows.Forms.Label();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.textNomer = new System.Windows.Forms.TextBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.comboZakysnenie = new System.Windows.Forms.ComboBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.comboValuta = new System.Windows.Forms.ComboBox();
            this.buttonMake = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.textDylgMax = new System.Windows.Forms.TextBox();
            this.textPlateniMax = new System.Windows.Forms.TextBox();
            this.textSmtkaMax = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textDylgMin = new System.Windows.Forms.TextBox();
            this.textPlateniMin = new System.Windows.Forms.TextBox();
            this.textSmetkaMin = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.comboMagazin = new System.Windows.Forms.ComboBox();
            this.comboSlujitel = new System.Windows.Forms.ComboBox();
            this.comboKontragent = new System.Windows.Forms.ComboBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.checkZaemi = new System.Windows.Forms.CheckBox();
            this.checkDostavki = new System.Windows.Forms.CheckBox();
            this.checkProdajbi = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dateTo = new System.Windows.Forms.DateTimePicker();
            this.dateFrom = new System.Windows.Forms.DateTimePicker();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkNashi = new System.Windows.Forms.CheckBox();
            this.checkKontr = new System.Windows.Forms.CheckBox();
            this.tabFilters2 = new System.Windows.Forms.TabPage();
            this.buttonMake2 = new System.Windows.Forms.Button();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.textDylfProcentMax = new System.Windows.Forms.TextBox();
            this.textDylgProcentMin = new System.Windows.Forms.TextBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.comboZakysMax = new System.Windows.Forms.ComboBox();
            this.comboZakysMin = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.textZakysMax = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.textZakysMin = new System.Windows.Forms.TextBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.checkSrok = new System.Windows.Forms.CheckBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.dateSrokTo = new System.Windows.Forms.DateTimePicker();
            this.dateSrokFrom = new System.Windows.Forms.DateTimePicker();
            this.tabSortirane = new System.Windows.Forms.TabPage();
            this.buttonMake3 = new System.Windows.Forms.Button();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.tabGrupirane = new System.Windows.Forms.TabPage();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.checkKontragent = new System.Windows.Forms.CheckBox();
            this.checkDokument = new System.Windows.Forms.CheckBox();
            this.checkMagazin = new System.Windows.Forms.CheckBox();
            this.checkData = new System.Windows.Forms.CheckBox();
            this.buttonMake4 = new System.Windows.Forms.Button();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.con = new System.Data.Odbc.OdbcConnection();
            this.odbcSelectCommand1 = new System.Data.Odbc.OdbcCommand();
            this.odbcInsertCommand1 = new System.Data.Odbc.OdbcCommand();
            this.odbcUpdateCommand1 = new System.Data.Odbc.OdbcCommand();
            this.odbcDeleteCommand1 = new System.Data.Odbc.OdbcCommand();
            this.DA = new System.Data.Odbc.OdbcDataAdapter();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.chartProdajbi = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.menuStrip.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabFiltri.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabFilters2.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.tabSortirane.SuspendLayout();
            this.tabGrupirane.SuspendLayout();
            this.groupBox12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartProdajbi)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.справкаToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(904, 24);
            this.menuStrip.TabIndex = 0;
            this.menuStrip.Text = "menuStrip1";
            // 
            // справкаToolStripMenuItem
            // 
            this.справкаToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ExportExcelToolStripMenuItem});
            this.справкаToolStripMenuItem.Name = "справкаToolStripMenuItem";
            this.справкаToolStripMenuItem.Size = new System.Drawing.Size(65, 20);
            this.справкаToolStripMenuItem.Text = "Справка";
            // 
            // ExportExcelToolStripMenuItem
            // 
            this.ExportExcelToolStripMenuItem.Name = "ExportExcelToolStripMenuItem";
            this.ExportExcelToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.ExportExcelToolStripMenuItem.Text = "Експорт към Excel";
            this.ExportExcelToolStripMenuItem.Click += new System.EventHandler(this.ExportExcelToolStripMenuItem_Click);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabFiltri);
            this.tabControl.Controls.Add(this.tabFilters2);
            this.tabControl.Controls.Add(this.tabSortirane);
            this.tabControl.Controls.Add(this.tabGrupirane);
            this.tabControl.Location = new System.Drawing.Point(0, 27);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(906, 172);
            this.tabControl.TabIndex = 1;
            // 
            // tabFiltri
            // 
            this.tabFiltri.Controls.Add(this.checkBoxDo2Znak);
            this.tabFiltri.Controls.Add(this.labelAllSuma);
            this.tabFiltri.Controls.Add(this.groupBox11);
            this.tabFiltri.Controls.Add(this.groupBox7);
            this.tabFiltri.Controls.Add(this.groupBox6);
            this.tabFiltri.Controls.Add(this.buttonMake);
            this.tabFiltri.Controls.Add(this.groupBox5);
            this.tabFiltri.Controls.Add(this.groupBox4);
            this.tabFiltri.Controls.Add(this.groupBox3);
            this.tabFiltri.Controls.Add(this.groupBox2);
            this.tabFiltri.Controls.Add(this.groupBox1);
            this.tabFiltri.Location = new System.Drawing.Point(4, 22);
            this.tabFiltri.Name = "tabFiltri";
            this.tabFiltri.Padding = new System.Windows.Forms.Padding(3);
            this.tabFiltri.Size = new System.Drawing.Size(898, 146);
            this.tabFiltri.TabIndex = 0;
            this.tabFiltri.Text = "Фитлтри";
            this.tabFiltri.UseVisualStyleBackColor = true;
            // 
            // checkBoxDo2Znak
            // 
            this.checkBoxDo2Znak.AutoSize = true;
            this.checkBoxDo2Znak.Checked = true;
            this.checkBoxDo2Znak.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxDo2Znak.Location = new System.Drawing.Point(751, 26);
            this.checkBoxDo2Znak.Name = "checkBoxDo2Znak";
            this.checkBoxDo2Znak.Size = new System.Drawing.Size(144, 17);
            this.checkBoxDo2Znak.TabIndex = 16;
            this.checkBoxDo2Znak.Text = "Закръгление до 2 знак";
            this.checkBoxDo2Znak.UseVisualStyleBackColor = true;
            this.checkBoxDo2Znak.CheckedChanged += new System.EventHandler(this.checkBoxDo2Znak_CheckedChanged);
            // 
            // labelAllSuma
            // 
            this.labelAllSuma.AutoSize = true;
            this.labelAllSuma.Location = new System.Drawing.Point(752, 10);
            this.labelAllSuma.Name = "labelAllSuma";
            this.labelAllSuma.Size = new System.Drawing.Size(70, 13);
            this.labelAllSuma.TabIndex = 14;
            this.labelAllSuma.Text = "Обща сума: ";
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.textNomer);
            this.groupBox11.Location = new System.Drawing.Point(650, 98);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(95, 42);
            this.groupBox11.TabIndex = 13;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "Док. номер";
            // 
            // textNomer
            // 
            this.textNomer.Location = new System.Drawing.Point(5, 18);
            this.textNomer.Name = "textNomer";
            this.textNomer.Size = new System.Drawing.Size(84, 20);
            this.textNomer.TabIndex = 12;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.comboZakysnenie);
            this.groupBox7.Location = new System.Drawing.Point(134, 93);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(136, 47);
            this.groupBox7.TabIndex = 11;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Закъснение";
            // 
            // comboZakysnenie
            // 
            this.comboZakysnenie.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboZakysnenie.FormattingEnabled = true;
            this.comboZakysnenie.Location = new System.Drawing.Point(9, 19);
            this.comboZakysnenie.Name = "comboZakysnenie";
            this.comboZakysnenie.Size = new System.Drawing.Size(121, 21);
            this.comboZakysnenie.TabIndex = 0;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.comboValuta);
            this.groupBox6.Location = new System.Drawing.Point(650, 54);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(96, 43);
            this.groupBox6.TabIndex = 10;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Валута";
            // 
            // comboValuta
            // 
            this.comboValuta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboValuta.FormattingEnabled = true;
            this.comboValuta.Location = new System.Drawing.Point(9, 13);
            this.comboValuta.Name = "comboValuta";
            this.comboValuta.Size = new System.Drawing.Size(63, 21);
            this.comboValuta.TabIndex = 9;
            // 
            // buttonMake
            // 
            this.buttonMake.Image = global::EvteLin.Properties.Resources.bar_chart;
            this.buttonMake.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonMake.Location = new System.Drawing.Point(650, 8);
            this.buttonMake.Name = "buttonMake";
            this.buttonMake.Size = new System.Drawing.Size(96, 40);
            this.buttonMake.TabIndex = 8;
            this.buttonMake.Text = "Направи  справка";
            this.buttonMake.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonMake.UseVisualStyleBackColor = true;
            this.buttonMake.Click += new System.EventHandler(this.buttonMake_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label10);
            this.groupBox5.Controls.Add(this.label9);
            this.groupBox5.Controls.Add(this.label8);
            this.groupBox5.Controls.Add(this.label7);
            this.groupBox5.Controls.Add(this.textDylgMax);
            this.groupBox5.Controls.Add(this.textPlateniMax);
            this.groupBox5.Controls.Add(this.textSmtkaMax);
            this.groupBox5.Controls.Add(this.label6);
            this.groupBox5.Controls.Add(this.textDylgMin);
            this.groupBox5.Controls.Add(this.textPlateniMin);
            this.groupBox5.Controls.Add(this.textSmetkaMin);
            this.groupBox5.Location = new System.Drawing.Point(434, 6);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(201, 107);
            this.groupBox5.TabIndex = 7;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Сметка";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(3, 82);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(34, 13);
            this.label10.TabIndex = 11;
            this.label10.Text = "Дълг";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(3, 57);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(50, 13);
            this.label9.TabIndex = 10;
            this.label9.Text = "Платени";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(3, 32);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(45, 13);
            this.label8.TabIndex = 9;
            this.label8.Text = "Сметка";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(127, 11);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(61, 13);
            this.label7.TabIndex = 8;
            this.label7.Text = "Максимум";
            // 
            // textDylgMax
            // 
            this.textDylgMax.Location = new System.Drawing.Point(130, 79);
            this.textDylgMax.Name = "textDylgMax";
            this.textDylgMax.Size = new System.Drawing.Size(62, 20);
            this.textDylgMax.TabIndex = 7;
            // 
            // textPlateniMax
            // 
            this.textPlateniMax.Location = new System.Drawing.Point(130, 54);
            this.textPlateniMax.Name = "textPlateniMax";
            this.textPlateniMax.Size = new System.Drawing.Size(62, 20);
            this.textPlateniMax.TabIndex = 6;
            // 
            // textSmtkaMax
            // 
            this.textSmtkaMax.Location = new System.Drawing.Point(130, 29);
            this.textSmtkaMax.Name = "textSmtkaMax";
            this.textSmtkaMax.Size = new System.Drawing.Size(62, 20);
            this.textSmtkaMax.TabIndex = 5;
            this.textSmtkaMax.TextChanged += new System.EventHandler(this.textBox4_TextChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(59, 11);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(55, 13);
            this.label6.TabIndex = 4;
            this.label6.Text = "Минимум";
            // 
            // textDylgMin
            // 
            this.textDylgMin.Location = new System.Drawing.Point(62, 79);
            this.textDylgMin.Name = "textDylgMin";
            this.textDylgMin.Size = new System.Drawing.Size(62, 20);
            this.textDylgMin.TabIndex = 2;
            // 
            // textPlateniMin
            // 
            this.textPlateniMin.Location = new System.Drawing.Point(62, 54);
            this.textPlateniMin.Name = "textPlateniMin";
            this.textPlateniMin.Size = new System.Drawing.Size(62, 20);
            this.textPlateniMin.TabIndex = 1;
            // 
            // textSmetkaMin
            // 
            this.textSmetkaMin.Location = new System.Drawing.Point(62, 29);
            this.textSmetkaMin.Name = "textSmetkaMin";
            this.textSmetkaMin.Size = new System.Drawing.Size(62, 20);
            this.textSmetkaMin.TabIndex = 0;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Controls.Add(this.comboMagazin);
            this.groupBox4.Controls.Add(this.comboSlujitel);
            this.groupBox4.Controls.Add(this.comboKontragent);
            this.groupBox4.Location = new System.Drawing.Point(276, 6);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(152, 134);
            this.groupBox4.TabIndex = 6;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Направен от";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 94);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(60, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "В магазин";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 54);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Служител";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 14);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Контрагент";
            // 
            // comboMagazin
            // 
            this.comboMagazin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMagazin.FormattingEnabled = true;
            this.comboMagazin.Location = new System.Drawing.Point(6, 109);
            this.comboMagazin.Name = "comboMagazin";
            this.comboMagazin.Size = new System.Drawing.Size(140, 21);
            this.comboMagazin.TabIndex = 7;
            // 
            // comboSlujitel
            // 
            this.comboSlujitel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSlujitel.FormattingEnabled = true;
            this.comboSlujitel.Location = new System.Drawing.Point(6, 70);
            this.comboSlujitel.Name = "comboSlujitel";
            this.comboSlujitel.Size = new System.Drawing.Size(140, 21);
            this.comboSlujitel.TabIndex = 6;
            // 
            // comboKontragent
            // 
            this.comboKontragent.DropDownHeight = 250;
            this.comboKontragent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboKontragent.FormattingEnabled = true;
            this.comboKontragent.IntegralHeight = false;
            this.comboKontragent.Location = new System.Drawing.Point(6, 30);
            this.comboKontragent.Name = "comboKontragent";
            this.comboKontragent.Size = new System.Drawing.Size(140, 21);
            this.comboKontragent.TabIndex = 5;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.checkZaemi);
            this.groupBox3.Controls.Add(this.checkDostavki);
            this.groupBox3.Controls.Add(this.checkProdajbi);
            this.groupBox3.Location = new System.Drawing.Point(134, 5);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(136, 86);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Дългове по";
            // 
            // checkZaemi
            // 
            this.checkZaemi.AutoSize = true;
            this.checkZaemi.Location = new System.Drawing.Point(6, 64);
            this.checkZaemi.Name = "checkZaemi";
            this.checkZaemi.Size = new System.Drawing.Size(59, 17);
            this.checkZaemi.TabIndex = 2;
            this.checkZaemi.Text = "Заеми";
            this.checkZaemi.UseVisualStyleBackColor = true;
            // 
            // checkDostavki
            // 
            this.checkDostavki.AutoSize = true;
            this.checkDostavki.Location = new System.Drawing.Point(6, 41);
            this.checkDostavki.Name = "checkDostavki";
            this.checkDostavki.Size = new System.Drawing.Size(76, 17);
            this.checkDostavki.TabIndex = 1;
            this.checkDostavki.Text = "Доставки";
            this.checkDostavki.UseVisualStyleBackColor = true;
            // 
            // checkProdajbi
            // 
            this.checkProdajbi.AutoSize = true;
            this.checkProdajbi.Location = new System.Drawing.Point(6, 18);
            this.checkProdajbi.Name = "checkProdajbi";
            this.checkProdajbi.Size = new System.Drawing.Size(78, 17);
            this.checkProdajbi.TabIndex = 0;
            this.checkProdajbi.Text = "Продажби";
            this.checkProdajbi.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.dateTo);
            this.groupBox2.Controls.Add(this.dateFrom);
            this.groupBox2.Location = new System.Drawing.Point(6, 70);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(122, 70);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Направено на дата";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(0, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(22, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "До";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(20, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "От";
            // 
            // dateTo
            // 
            this.dateTo.Location = new System.Drawing.Point(23, 45);
            this.dateTo.Name = "dateTo";
            this.dateTo.Size = new System.Drawing.Size(93, 20);
            this.dateTo.TabIndex = 1;
            // 
            // dateFrom
            // 
            this.dateFrom.Location = new System.Drawing.Point(23, 19);
            this.dateFrom.Name = "dateFrom";
            this.dateFrom.Size = new System.Drawing.Size(93, 20);
            this.dateFrom.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkNashi);
            this.groupBox1.Controls.Add(this.checkKontr);
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(122, 63);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Задължения на";
            // 
            // checkNashi
            // 
            this.checkNashi.AutoSize = true;
            this.checkNashi.Location = new System.Drawing.Point(6, 38);
            this.checkNashi.Name = "checkNashi";
            this.checkNashi.Size = new System.Drawing.Size(46, 17);
            this.checkNashi.TabIndex = 0;
            this.checkNashi.Text = "Нас";
            this.checkNashi.UseVisualStyleBackColor = true;
            this.checkNashi.CheckedChanged += new System.EventHandler(this.checkNashi_CheckedChanged);
            // 
            // checkKontr
            // 
            this.checkKontr.AutoSize = true;
            this.checkKontr.Location = new System.Drawing.Point(6, 15);
            this.checkKontr.Name = "checkKontr";
            this.checkKontr.Size = new System.Drawing.Size(90, 17);
            this.checkKontr.TabIndex = 1;
            this.checkKontr.Text = "Контрагенти";
            this.checkKontr.UseVisualStyleBackColor = true;
            this.checkKontr.CheckedChanged += new System.EventHandler(this.checkKontr_CheckedChanged);
            // 
            // tabFilters2
            // 
            this.tabFilters2.Controls.Add(this.buttonMake2);
            this.tabFilters2.Controls.Add(this.groupBox10);
            this.tabFilters2.Controls.Add(this.groupBox9);
            this.tabFilters2.Controls.Add(this.groupBox8);
            this.tabFilters2.Location = new System.Drawing.Point(4, 22);
            this.tabFilters2.Name = "tabFilters2";
            this.tabFilters2.Padding = new System.Windows.Forms.Padding(3);
            this.tabFilters2.Size = new System.Drawing.Size(898, 146);
            this.tabFilters2.TabIndex = 1;
            this.tabFilters2.Text = "Филтри 2";
            this.tabFilters2.UseVisualStyleBackColor = true;
            // 
            // buttonMake2
            // 
            this.buttonMake2.Image = global::EvteLin.Properties.Resources.bar_chart;
            this.buttonMake2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonMake2.Location = new System.Drawing.Point(650, 8);
            this.buttonMake2.Name = "buttonMake2";
            this.buttonMake2.Size = new System.Drawing.Size(96, 40);
            this.buttonMake2.TabIndex = 11;
            this.buttonMake2.Text = "Направи  справка";
            this.buttonMake2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonMake2.UseVisualStyleBackColor = true;
            this.buttonMake2.Click += new System.EventHandler(this.buttonMake2_Click);
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.label16);
            this.groupBox10.Controls.Add(this.label15);
            this.groupBox10.Controls.Add(this.textDylfProcentMax);
            this.groupBox10.Controls.Add(this.textDylgProcentMin);
            this.groupBox10.Location = new System.Drawing.Point(201, 3);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(176, 71);
            this.groupBox10.TabIndex = 2;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Дълг в % спрямо сметката";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(6, 45);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(72, 13);
            this.label16.TabIndex = 3;
            this.label16.Text = "Максимален";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(6, 19);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(66, 13);
            this.label15.TabIndex = 2;
            this.label15.Text = "Минимален";
            // 
            // textDylfProcentMax
            // 
            this.textDylfProcentMax.Location = new System.Drawing.Point(84, 42);
            this.textDylfProcentMax.Name = "textDylfProcentMax";
            this.textDylfProcentMax.Size = new System.Drawing.Size(86, 20);
            this.textDylfProcentMax.TabIndex = 1;
            // 
            // textDylgProcentMin
            // 
            this.textDylgProcentMin.Location = new System.Drawing.Point(84, 16);
            this.textDylgProcentMin.Name = "textDylgProcentMin";
            this.textDylgProcentMin.Size = new System.Drawing.Size(86, 20);
            this.textDylgProcentMin.TabIndex = 0;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.comboZakysMax);
            this.groupBox9.Controls.Add(this.comboZakysMin);
            this.groupBox9.Controls.Add(this.label14);
            this.groupBox9.Controls.Add(this.textZakysMax);
            this.groupBox9.Controls.Add(this.label13);
            this.groupBox9.Controls.Add(this.textZakysMin);
            this.groupBox9.Location = new System.Drawing.Point(201, 75);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(208, 68);
            this.groupBox9.TabIndex = 1;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Закъснели с:";
            // 
            // comboZakysMax
            // 
            this.comboZakysMax.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboZakysMax.FormattingEnabled = true;
            this.comboZakysMax.Location = new System.Drawing.Point(134, 39);
            this.comboZakysMax.Name = "comboZakysMax";
            this.comboZakysMax.Size = new System.Drawing.Size(68, 21);
            this.comboZakysMax.TabIndex = 5;
            // 
            // comboZakysMin
            // 
            this.comboZakysMin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboZakysMin.FormattingEnabled = true;
            this.comboZakysMin.Location = new System.Drawing.Point(134, 16);
            this.comboZakysMin.Name = "comboZakysMin";
            this.comboZakysMin.Size = new System.Drawing.Size(68, 21);
            this.comboZakysMin.TabIndex = 4;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(6, 43);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(61, 13);
            this.label14.TabIndex = 3;
            this.label14.Text = "Максимум";
            // 
            // textZakysMax
            // 
            this.textZakysMax.Location = new System.Drawing.Point(68, 40);
            this.textZakysMax.Name = "textZakysMax";
            this.textZakysMax.Size = new System.Drawing.Size(60, 20);
            this.textZakysMax.TabIndex = 2;
            this.textZakysMax.TextChanged += new System.EventHandler(this.textBox8_TextChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 20);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(55, 13);
            this.label13.TabIndex = 1;
            this.label13.Text = "Минимум";
            // 
            // textZakysMin
            // 
            this.textZakysMin.Location = new System.Drawing.Point(68, 17);
            this.textZakysMin.Name = "textZakysMin";
            this.textZakysMin.Size = new System.Drawing.Size(60, 20);
            this.textZakysMin.TabIndex = 0;
            this.textZakysMin.TextChanged += new System.EventHandler(this.textZakysMin_TextChanged);
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.checkSrok);
            this.groupBox8.Controls.Add(this.label12);
            this.groupBox8.Controls.Add(this.label11);
            this.groupBox8.Controls.Add(this.dateSrokTo);
            this.groupBox8.Controls.Add(this.dateSrokFrom);
            this.groupBox8.Location = new System.Drawing.Point(6, 3);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(189, 93);
            this.groupBox8.TabIndex = 0;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Срок за издължаване";
            // 
            // checkSrok
            // 
            this.checkSrok.AutoSize = true;
            this.checkSrok.Location = new System.Drawing.Point(11, 15);
            this.checkSrok.Name = "checkSrok";
            this.checkSrok.Size = new System.Drawing.Size(138, 17);
            this.checkSrok.TabIndex = 4;
            this.checkSrok.Text = "Използвай справката";
            this.checkSrok.UseVisualStyleBackColor = true;
            this.checkSrok.CheckedChanged += new System.EventHandler(this.checkSrok_CheckedChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(8, 70);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(22, 13);
            this.label12.TabIndex = 3;
            this.label12.Text = "До";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(8, 44);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(20, 13);
            this.label11.TabIndex = 2;
            this.label11.Text = "От";
            // 
            // dateSrokTo
            // 
            this.dateSrokTo.Enabled = false;
            this.dateSrokTo.Location = new System.Drawing.Point(34, 64);
            this.dateSrokTo.Name = "dateSrokTo";
            this.dateSrokTo.Size = new System.Drawing.Size(149, 20);
            this.dateSrokTo.TabIndex = 1;
            // 
            // dateSrokFrom
            // 
            this.dateSrokFrom.Enabled = false;
            this.dateSrokFrom.Location = new System.Drawing.Point(34, 38);
            this.dateSrokFrom.Name = "dateSrokFrom";
            this.dateSrokFrom.Size = new System.Drawing.Size(149, 20);
            this.dateSrokFrom.TabIndex = 0;
            // 
            // tabSortirane
            // 
            this.tabSortirane.Controls.Add(this.buttonMake3);
            this.tabSortirane.Controls.Add(this.label19);
            this.tabSortirane.Controls.Add(this.label18);
            this.tabSortirane.Controls.Add(this.label17);
            this.tabSortirane.Controls.Add(this.comboBox3);
            this.tabSortirane.Controls.Add(this.comboBox2);
            this.tabSortirane.Controls.Add(this.comboBox1);
            this.tabSortirane.Location = new System.Drawing.Point(4, 22);
            this.tabSortirane.Name = "tabSortirane";
            this.tabSortirane.Padding = new System.Windows.Forms.Padding(3);
            this.tabSortirane.Size = new System.Drawing.Size(898, 146);
            this.tabSortirane.TabIndex = 2;
            this.tabSortirane.Text = "Подреждане";
            this.tabSortirane.UseVisualStyleBackColor = true;
            // 
            // buttonMake3
            // 
            this.buttonMake3.Image = global::EvteLin.Properties.Resources.bar_chart;
            this.buttonMake3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonMake3.Location = new System.Drawing.Point(650, 9);
            this.buttonMake3.Name = "buttonMake3";
            this.buttonMake3.Size = new System.Drawing.Size(96, 40);
            this.buttonMake3.TabIndex = 10;
            this.buttonMake3.Text = "Направи  справка";
            this.buttonMake3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonMake3.UseVisualStyleBackColor = true;
            this.buttonMake3.Click += new System.EventHandler(this.buttonMake3_Click);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(388, 12);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(60, 13);
            this.label19.TabIndex = 5;
            this.label19.Text = "Признак 3";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(195, 12);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(60, 13);
            this.label18.TabIndex = 4;
            this.label18.Text = "Признак 2";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(3, 12);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(60, 13);
            this.label17.TabIndex = 3;
            this.label17.Text = "Признак 1";
            // 
            // comboBox3
            // 
            this.comboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox3.FormattingEnabled = true;
            this.comboBox3.Location = new System.Drawing.Point(391, 28);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new System.Drawing.Size(176, 21);
            this.comboBox3.TabIndex = 2;
            // 
            // comboBox2
            // 
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new System.Drawing.Point(198, 28);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(176, 21);
            this.comboBox2.TabIndex = 1;
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(6, 28);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(176, 21);
            this.comboBox1.TabIndex = 0;
            // 
            // tabGrupirane
            // 
            this.tabGrupirane.Controls.Add(this.groupBox13);
            this.tabGrupirane.Controls.Add(this.groupBox12);
            this.tabGrupirane.Controls.Add(this.buttonMake4);
            this.tabGrupirane.Location = new System.Drawing.Point(4, 22);
            this.tabGrupirane.Name = "tabGrupirane";
            this.tabGrupirane.Padding = new System.Windows.Forms.Padding(3);
            this.tabGrupirane.Size = new System.Drawing.Size(898, 146);
            this.tabGrupirane.TabIndex = 3;
            this.tabGrupirane.Text = "Групиране";
            this.tabGrupirane.UseVisualStyleBackColor = true;
            // 
            // groupBox13
            // 
            this.groupBox13.Location = new System.Drawing.Point(110, 6);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(171, 134);
            this.groupBox13.TabIndex = 15;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "Графика";
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.checkKontragent);
            this.groupBox12.Controls.Add(this.checkDokument);
            this.groupBox12.Controls.Add(this.checkMagazin);
            this.groupBox12.Controls.Add(this.checkData);
            this.groupBox12.Location = new System.Drawing.Point(8, 6);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(96, 113);
            this.groupBox12.TabIndex = 14;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "Групиране по";
            // 
            // checkKontragent
            // 
            this.checkKontragent.AutoSize = true;
            this.checkKontragent.Location = new System.Drawing.Point(6, 87);
            this.checkKontragent.Name = "checkKontragent";
            this.checkKontragent.Size = new System.Drawing.Size(84, 17);
            this.checkKontragent.TabIndex = 13;
            this.checkKontragent.Text = "Контрагент";
            this.checkKontragent.UseVisualStyleBackColor = true;
            // 
            // checkDokument
            // 
            this.checkDokument.AutoSize = true;
            this.checkDokument.Location = new System.Drawing.Point(6, 18);
            this.checkDokument.Name = "checkDokument";
            this.checkDokument.Size = new System.Drawing.Size(77, 17);
            this.checkDokument.TabIndex = 10;
            this.checkDokument.Text = "Документ";
            this.checkDokument.UseVisualStyleBackColor = true;
            // 
            // checkMagazin
            // 
            this.checkMagazin.AutoSize = true;
            this.checkMagazin.Location = new System.Drawing.Point(6, 64);
            this.checkMagazin.Name = "checkMagazin";
            this.checkMagazin.Size = new System.Drawing.Size(70, 17);
            this.checkMagazin.TabIndex = 12;
            this.checkMagazin.Text = "Магазин";
            this.checkMagazin.UseVisualStyleBackColor = true;
            // 
            // checkData
            // 
            this.checkData.AutoSize = true;
            this.checkData.Location = new System.Drawing.Point(6, 41);
            this.checkData.Name = "checkData";
            this.checkData.Size = new System.Drawing.Size(52, 17);
            this.checkData.TabIndex = 11;
            this.checkData.Text = "Дата";
            this.checkData.UseVisualStyleBackColor = true;
            // 
            // buttonMake4
            // 
            this.buttonMake4.Image = global::EvteLin.Properties.Resources.bar_chart;
            this.buttonMake4.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonMake4.Location = new System.Drawing.Point(650, 15);
            this.buttonMake4.Name = "buttonMake4";
            this.buttonMake4.Size = new System.Drawing.Size(96, 40);
            this.buttonMake4.TabIndex = 9;
            this.buttonMake4.Text = "Направи  справка";
            this.buttonMake4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonMake4.UseVisualStyleBackColor = true;
            this.buttonMake4.Click += new System.EventHandler(this.buttonMake4_Click);
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Location = new System.Drawing.Point(0, 197);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.Size = new System.Drawing.Size(904, 340);
            this.dataGridView.TabIndex = 3;
            // 
            // odbcSelectCommand1
            // 
            this.odbcSelectCommand1.Connection = this.con;
            // 
            // DA
            // 
            this.DA.DeleteCommand = this.odbcDeleteCommand1;
            this.DA.InsertCommand = this.odbcInsertCommand1;
            this.DA.SelectCommand = this.odbcSelectCommand1;
            this.DA.UpdateCommand = this.odbcUpdateCommand1;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new System.Drawing.Point(0, 540);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(904, 22);
            this.statusStrip1.TabIndex = 4;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // chartProdajbi
            // 
            chartArea1.Name = "ChartArea1";
            this.chartProdajbi.ChartAreas.Add(chartArea1);
            legend1.Name = "Legend1";
            this.chartProdajbi.Legends.Add(legend1);
            this.chartProdajbi.Location = new System.Drawing.Point(0, 419);
            this.chartProdajbi.Name = "chartProdajbi";
            this.chartProdajbi.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.Pastel;
            this.chartProdajbi.Size = new System.Drawing.Size(902, 118);
            this.chartProdajbi.TabIndex = 5;
            this.chartProdajbi.Text = "chart1";
            this.chartProdajbi.Visible = false;
            // 
            // SpravkaDylgoveForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(904, 562);
            this.Controls.Add(this.chartProdajbi);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.menuStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip;
            this.Name = "SpravkaDylgoveForm";
            this.Text = "Справка дългове";
            this.Load += new System.EventHandler(this.SpravkaDylgoveForm_Load);
            this.SizeChanged += new System.EventHandler(this.SpravkaDylgoveForm_SizeChanged);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tabFiltri.ResumeLayout(false);
            this.tabFiltri.PerformLayout();
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabFilters2.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.tabSortirane.ResumeLayout(false);
            this.tabSortirane.PerformLayout();
            this.tabGrupirane.ResumeLayout(false);
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartProdajbi)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabFiltri;
        private System.Windows.Forms.TabPage tabFilters2;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkNashi;
        private System.Windows.Forms.CheckBox checkKontr;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dateTo;
        private System.Windows.Forms.DateTimePicker dateFrom;
        private System.Windows.Forms.CheckBox checkZaemi;
        private System.Windows.Forms.CheckBox checkDostavki;
        private System.Windows.Forms.CheckBox checkProdajbi;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboMagazin;
        private System.Windows.Forms.ComboBox comboSlujitel;
        private System.Windows.Forms.ComboBox comboKontragent;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textDylgMin;
        private System.Windows.Forms.TextBox textPlateniMin;
        private System.Windows.Forms.TextBox textSmetkaMin;
        private System.Windows.Forms.Button buttonMake;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textDylgMax;
        private System.Windows.Forms.TextBox textPlateniMax;
        private System.Windows.Forms.TextBox textSmtkaMax;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.ComboBox comboValuta;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.ComboBox comboZakysnenie;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox textZakysMax;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox textZakysMin;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.DateTimePicker dateSrokTo;
        private System.Windows.Forms.DateTimePicker dateSrokFrom;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox textDylfProcentMax;
        private System.Windows.Forms.TextBox textDylgProcentMin;
        private System.Windows.Forms.ComboBox comboZakysMax;
        private System.Windows.Forms.ComboBox comboZakysMin;
        private System.Windows.Forms.TabPage tabSortirane;
        private System.Windows.Forms.TabPage tabGrupirane;
        private System.Windows.Forms.ComboBox comboBox3;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Data.Odbc.OdbcConnection con;
        private System.Data.Odbc.OdbcCommand odbcSelectCommand1;
        private System.Data.Odbc.OdbcCommand odbcInsertCommand1;
        private System.Data.Odbc.OdbcCommand odbcUpdateCommand1;
        private System.Data.Odbc.OdbcCommand odbcDeleteCommand1;
        private System.Data.Odbc.OdbcDataAdapter DA;
        private System.Windows.Forms.CheckBox checkSrok;
        private System.Windows.Forms.Button buttonMake2;
        private System.Windows.Forms.Button buttonMake3;
        private System.Windows.Forms.Button buttonMake4;
        private System.Windows.Forms.CheckBox checkKontragent;
        private System.Windows.Forms.CheckBox checkMagazin;
        private System.Windows.Forms.CheckBox checkData;
        private System.Windows.Forms.CheckBox checkDokument;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.TextBox textNomer;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripMenuItem справкаToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ExportExcelToolStripMenuItem;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartProdajbi;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.Label labelAllSuma;
        private System.Windows.Forms.CheckBox checkBoxDo2Znak;
    }
}

#pragma warning restore 1591
