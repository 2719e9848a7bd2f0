namespace EvteLin
{
    partial class SpravkaPlashtForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpravkaPlashtForm));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.checkBoxDo2Znak = new System.Windows.Forms.CheckBox();
            this.labelAllSuma = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.comboBankovaSmetka = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.comboKasa = new System.Windows.Forms.ComboBox();
            this.buttonMake = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.textSumaMax = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.comboNacinPlasht = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textSumaMin = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.comboKontr = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.comboMagazini = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.dateTo = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dateFrom = new System.Windows.Forms.DateTimePicker();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkRazhodi = new System.Windows.Forms.CheckBox();
            this.label16 = new System.Windows.Forms.Label();
            this.textNomer = new System.Windows.Forms.TextBox();
            this.checkMesteneKasi = new System.Windows.Forms.CheckBox();
            this.checkVryshtaniq = new System.Windows.Forms.CheckBox();
            this.checkZaemi = new System.Windows.Forms.CheckBox();
            this.checkPorychka = new System.Windows.Forms.CheckBox();
            this.checkOferta = new System.Windows.Forms.CheckBox();
            this.checkDostavka = new System.Windows.Forms.CheckBox();
            this.checkProdajba = new System.Windows.Forms.CheckBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.comboSort3 = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.comboSort2 = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.comboSort1 = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.buttonMake2 = new System.Windows.Forms.Button();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.checkAvgPlasht = new System.Windows.Forms.CheckBox();
            this.checkSumPlasht = new System.Windows.Forms.CheckBox();
            this.checkChartShow = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkKontr = new System.Windows.Forms.CheckBox();
            this.checkSmetka = new System.Windows.Forms.CheckBox();
            this.checkGodina = new System.Windows.Forms.CheckBox();
            this.checkData = new System.Windows.Forms.CheckBox();
            this.checkMesec = new System.Windows.Forms.CheckBox();
            this.checkNachin = new System.Windows.Forms.CheckBox();
            this.checkKasa = new System.Windows.Forms.CheckBox();
            this.checkSlujitel = new System.Windows.Forms.CheckBox();
            this.checkMagazin = new System.Windows.Forms.CheckBox();
            this.buttonMake3 = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.справкаToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExportExcelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteRazhodToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.con = new System.Data.Odbc.OdbcConnection();
            this.com = new System.Data.Odbc.OdbcCommand();
            this.odbcSelectCommand1 = new System.Data.Odbc.OdbcCommand();
            this.odbcInsertCommand1 = new System.Data.Odbc.OdbcCommand();
            this.odbcUpdateCommand1 = new System.Data.Odbc.OdbcCommand();
            this.odbcDeleteCommand1 = new System.Data.Odbc.OdbcCommand();
            this.DA = new System.Data.Odbc.OdbcDataAdapter();
            this.dataGridSumi = new System.Windows.Forms.DataGridView();
            this.chartPlashtaniq = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridSumi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartPlashtaniq)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new System.Drawing.Point(12, 27);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(915, 169);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.checkBoxDo2Znak);
            this.tabPage1.Controls.Add(this.labelAllSuma);
            this.tabPage1.Controls.Add(this.groupBox5);
            this.tabPage1.Controls.Add(this.buttonMake);
            this.tabPage1.Controls.Add(this.groupBox4);
            this.tabPage1.Controls.Add(this.groupBox3);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(907, 143);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Филтри";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // checkBoxDo2Znak
            // 
            this.checkBoxDo2Znak.AutoSize = true;
            this.checkBoxDo2Znak.Checked = true;
            this.checkBoxDo2Znak.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxDo2Znak.Location = new System.Drawing.Point(759, 22);
            this.checkBoxDo2Znak.Name = "checkBoxDo2Znak";
            this.checkBoxDo2Znak.Size = new System.Drawing.Size(144, 17);
            this.checkBoxDo2Znak.TabIndex = 15;
            this.checkBoxDo2Znak.Text = "Закръгление до 2 знак";
            this.checkBoxDo2Znak.UseVisualStyleBackColor = true;
            this.checkBoxDo2Znak.CheckedChanged += new System.EventHandler(this.checkBoxDo2Znak_CheckedChanged);
            // 
            // labelAllSuma
            // 
            this.labelAllSuma.AutoSize = true;
            this.labelAllSuma.Location = new System.Drawing.Point(756, 4);
            this.labelAllSuma.Name = "labelAllSuma";
            this.labelAllSuma.Size = new System.Drawing.Size(70, 13);
            this.labelAllSuma.TabIndex = 6;
            this.labelAllSuma.Text = "Обща сума: ";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.comboBankovaSmetka);
            this.groupBox5.Controls.Add(this.label12);
            this.groupBox5.Controls.Add(this.label11);
            this.groupBox5.Controls.Add(this.comboKasa);
            this.groupBox5.Location = new System.Drawing.Point(620, 42);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(129, 96);
            this.groupBox5.TabIndex = 5;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Платено в:";
            // 
            // comboBankovaSmetka
            // 
            this.comboBankovaSmetka.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBankovaSmetka.FormattingEnabled = true;
            this.comboBankovaSmetka.Location = new System.Drawing.Point(6, 73);
            this.comboBankovaSmetka.Name = "comboBankovaSmetka";
            this.comboBankovaSmetka.Size = new System.Drawing.Size(117, 21);
            this.comboBankovaSmetka.TabIndex = 7;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 57);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(90, 13);
            this.label12.TabIndex = 6;
            this.label12.Text = "Банкова сметка";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 20);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(32, 13);
            this.label11.TabIndex = 5;
            this.label11.Text = "Каса";
            // 
            // comboKasa
            // 
            this.comboKasa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboKasa.FormattingEnabled = true;
            this.comboKasa.Location = new System.Drawing.Point(6, 35);
            this.comboKasa.Name = "comboKasa";
            this.comboKasa.Size = new System.Drawing.Size(117, 21);
            this.comboKasa.TabIndex = 4;
            // 
            // buttonMake
            // 
            this.buttonMake.Image = global::EvteLin.Properties.Resources.bar_chart;
            this.buttonMake.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonMake.Location = new System.Drawing.Point(651, 3);
            this.buttonMake.Name = "buttonMake";
            this.buttonMake.Size = new System.Drawing.Size(98, 39);
            this.buttonMake.TabIndex = 3;
            this.buttonMake.Text = "Направи  справка";
            this.buttonMake.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonMake.UseVisualStyleBackColor = true;
            this.buttonMake.Click += new System.EventHandler(this.buttonMake_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label10);
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Controls.Add(this.textSumaMax);
            this.groupBox4.Controls.Add(this.label8);
            this.groupBox4.Controls.Add(this.comboNacinPlasht);
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Controls.Add(this.textSumaMin);
            this.groupBox4.Location = new System.Drawing.Point(453, 3);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(161, 135);
            this.groupBox4.TabIndex = 2;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Сума";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(9, 61);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(22, 13);
            this.label10.TabIndex = 8;
            this.label10.Text = "До";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(9, 36);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(20, 13);
            this.label9.TabIndex = 7;
            this.label9.Text = "От";
            // 
            // textSumaMax
            // 
            this.textSumaMax.Location = new System.Drawing.Point(35, 59);
            this.textSumaMax.Name = "textSumaMax";
            this.textSumaMax.Size = new System.Drawing.Size(62, 20);
            this.textSumaMax.TabIndex = 6;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 82);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(101, 13);
            this.label8.TabIndex = 5;
            this.label8.Text = "Начин на плащане";
            // 
            // comboNacinPlasht
            // 
            this.comboNacinPlasht.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboNacinPlasht.FormattingEnabled = true;
            this.comboNacinPlasht.Location = new System.Drawing.Point(12, 98);
            this.comboNacinPlasht.Name = "comboNacinPlasht";
            this.comboNacinPlasht.Size = new System.Drawing.Size(138, 21);
            this.comboNacinPlasht.TabIndex = 4;
            this.comboNacinPlasht.SelectedIndexChanged += new System.EventHandler(this.comboNacinPlasht_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(32, 14);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(33, 13);
            this.label6.TabIndex = 1;
            this.label6.Text = "Сума";
            // 
            // textSumaMin
            // 
            this.textSumaMin.Location = new System.Drawing.Point(35, 33);
            this.textSumaMin.Name = "textSumaMin";
            this.textSumaMin.Size = new System.Drawing.Size(62, 20);
            this.textSumaMin.TabIndex = 0;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.comboKontr);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.comboMagazini);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.dateTo);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.dateFrom);
            this.groupBox3.Location = new System.Drawing.Point(238, 3);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(209, 135);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Основни филтри";
            // 
            // comboKontr
            // 
            this.comboKontr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboKontr.DropDownWidth = 200;
            this.comboKontr.FormattingEnabled = true;
            this.comboKontr.Location = new System.Drawing.Point(63, 105);
            this.comboKontr.Name = "comboKontr";
            this.comboKontr.Size = new System.Drawing.Size(141, 21);
            this.comboKontr.TabIndex = 8;
            this.comboKontr.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(0, 108);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 13);
            this.label5.TabIndex = 7;
            this.label5.Text = "Контрагент";
            this.label5.Visible = false;
            // 
            // comboMagazini
            // 
            this.comboMagazini.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMagazini.FormattingEnabled = true;
            this.comboMagazini.Location = new System.Drawing.Point(63, 79);
            this.comboMagazini.Name = "comboMagazini";
            this.comboMagazini.Size = new System.Drawing.Size(141, 21);
            this.comboMagazini.TabIndex = 6;
            this.comboMagazini.SelectedIndexChanged += new System.EventHandler(this.comboMagazini_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 82);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(51, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "Магазин";
            // 
            // dateTo
            // 
            this.dateTo.Location = new System.Drawing.Point(52, 54);
            this.dateTo.Name = "dateTo";
            this.dateTo.Size = new System.Drawing.Size(151, 20);
            this.dateTo.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(24, 59);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(22, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "До";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(26, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(20, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "От";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(49, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Дата";
            // 
            // dateFrom
            // 
            this.dateFrom.Location = new System.Drawing.Point(52, 28);
            this.dateFrom.Name = "dateFrom";
            this.dateFrom.Size = new System.Drawing.Size(151, 20);
            this.dateFrom.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkRazhodi);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.textNomer);
            this.groupBox1.Controls.Add(this.checkMesteneKasi);
            this.groupBox1.Controls.Add(this.checkVryshtaniq);
            this.groupBox1.Controls.Add(this.checkZaemi);
            this.groupBox1.Controls.Add(this.checkPorychka);
            this.groupBox1.Controls.Add(this.checkOferta);
            this.groupBox1.Controls.Add(this.checkDostavka);
            this.groupBox1.Controls.Add(this.checkProdajba);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(229, 135);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Справка от документи";
            // 
            // checkRazhodi
            // 
            this.checkRazhodi.AutoSize = true;
            this.checkRazhodi.Location = new System.Drawing.Point(90, 42);
            this.checkRazhodi.Name = "checkRazhodi";
            this.checkRazhodi.Size = new System.Drawing.Size(68, 17);
            this.checkRazhodi.TabIndex = 10;
            this.checkRazhodi.Text = "Разходи";
            this.checkRazhodi.UseVisualStyleBackColor = true;
            this.checkRazhodi.CheckedChanged += new System.EventHandler(this.checkRazhodi_CheckedChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(87, 89);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(93, 13);
            this.label16.TabIndex = 9;
            this.label16.Text = "Документ номер";
            // 
            // textNomer
            // 
            this.textNomer.Location = new System.Drawing.Point(90, 105);
            this.textNomer.Name = "textNomer";
            this.textNomer.Size = new System.Drawing.Size(79, 20);
            this.textNomer.TabIndex = 8;
            // 
            // checkMesteneKasi
            // 
            this.checkMesteneKasi.AutoSize = true;
            this.checkMesteneKasi.Location = new System.Drawing.Point(90, 65);
            this.checkMesteneKasi.Name = "checkMesteneKasi";
            this.checkMesteneKasi.Size = new System.Drawing.Size(139, 17);
            this.checkMesteneKasi.TabIndex = 7;
            this.checkMesteneKasi.Text = "Местения между каси";
            this.checkMesteneKasi.UseVisualStyleBackColor = true;
            // 
            // checkVryshtaniq
            // 
            this.checkVryshtaniq.AutoSize = true;
            this.checkVryshtaniq.Location = new System.Drawing.Point(90, 19);
            this.checkVryshtaniq.Name = "checkVryshtaniq";
            this.checkVryshtaniq.Size = new System.Drawing.Size(79, 17);
            this.checkVryshtaniq.TabIndex = 5;
            this.checkVryshtaniq.Text = "Връщания";
            this.checkVryshtaniq.UseVisualStyleBackColor = true;
            // 
            // checkZaemi
            // 
            this.checkZaemi.AutoSize = true;
            this.checkZaemi.Location = new System.Drawing.Point(6, 111);
            this.checkZaemi.Name = "checkZaemi";
            this.checkZaemi.Size = new System.Drawing.Size(59, 17);
            this.checkZaemi.TabIndex = 4;
            this.checkZaemi.Text = "Заеми";
            this.checkZaemi.UseVisualStyleBackColor = true;
            // 
            // checkPorychka
            // 
            this.checkPorychka.AutoSize = true;
            this.checkPorychka.Location = new System.Drawing.Point(6, 88);
            this.checkPorychka.Name = "checkPorychka";
            this.checkPorychka.Size = new System.Drawing.Size(70, 17);
            this.checkPorychka.TabIndex = 3;
            this.checkPorychka.Text = "Поръчки";
            this.checkPorychka.UseVisualStyleBackColor = true;
            // 
            // checkOferta
            // 
            this.checkOferta.AutoSize = true;
            this.checkOferta.Location = new System.Drawing.Point(6, 65);
            this.checkOferta.Name = "checkOferta";
            this.checkOferta.Size = new System.Drawing.Size(65, 17);
            this.checkOferta.TabIndex = 2;
            this.checkOferta.Text = "Оферти";
            this.checkOferta.UseVisualStyleBackColor = true;
            // 
            // checkDostavka
            // 
            this.checkDostavka.AutoSize = true;
            this.checkDostavka.Location = new System.Drawing.Point(6, 42);
            this.checkDostavka.Name = "checkDostavka";
            this.checkDostavka.Size = new System.Drawing.Size(76, 17);
            this.checkDostavka.TabIndex = 1;
            this.checkDostavka.Text = "Доставки";
            this.checkDostavka.UseVisualStyleBackColor = true;
            // 
            // checkProdajba
            // 
            this.checkProdajba.AutoSize = true;
            this.checkProdajba.Checked = true;
            this.checkProdajba.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkProdajba.Location = new System.Drawing.Point(6, 19);
            this.checkProdajba.Name = "checkProdajba";
            this.checkProdajba.Size = new System.Drawing.Size(78, 17);
            this.checkProdajba.TabIndex = 0;
            this.checkProdajba.Text = "Продажби";
            this.checkProdajba.UseVisualStyleBackColor = true;
            this.checkProdajba.CheckedChanged += new System.EventHandler(this.checkProdajba_CheckedChanged);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.comboSort3);
            this.tabPage2.Controls.Add(this.label15);
            this.tabPage2.Controls.Add(this.comboSort2);
            this.tabPage2.Controls.Add(this.label14);
            this.tabPage2.Controls.Add(this.comboSort1);
            this.tabPage2.Controls.Add(this.label13);
            this.tabPage2.Controls.Add(this.buttonMake2);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(907, 143);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Подреждане";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // comboSort3
            // 
            this.comboSort3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSort3.FormattingEnabled = true;
            this.comboSort3.Location = new System.Drawing.Point(413, 30);
            this.comboSort3.Name = "comboSort3";
            this.comboSort3.Size = new System.Drawing.Size(192, 21);
            this.comboSort3.TabIndex = 5;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(410, 14);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(54, 13);
            this.label15.TabIndex = 4;
            this.label15.Text = "Пизнак 3";
            // 
            // comboSort2
            // 
            this.comboSort2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSort2.FormattingEnabled = true;
            this.comboSort2.Location = new System.Drawing.Point(212, 30);
            this.comboSort2.Name = "comboSort2";
            this.comboSort2.Size = new System.Drawing.Size(195, 21);
            this.comboSort2.TabIndex = 3;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(209, 14);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(60, 13);
            this.label14.TabIndex = 2;
            this.label14.Text = "Признак 2";
            // 
            // comboSort1
            // 
            this.comboSort1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSort1.FormattingEnabled = true;
            this.comboSort1.Location = new System.Drawing.Point(9, 30);
            this.comboSort1.Name = "comboSort1";
            this.comboSort1.Size = new System.Drawing.Size(197, 21);
            this.comboSort1.TabIndex = 1;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 14);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(60, 13);
            this.label13.TabIndex = 0;
            this.label13.Text = "Признак 1";
            // 
            // buttonMake2
            // 
            this.buttonMake2.Image = global::EvteLin.Properties.Resources.bar_chart;
            this.buttonMake2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonMake2.Location = new System.Drawing.Point(648, 6);
            this.buttonMake2.Name = "buttonMake2";
            this.buttonMake2.Size = new System.Drawing.Size(98, 39);
            this.buttonMake2.TabIndex = 4;
            this.buttonMake2.Text = "Направи  справка";
            this.buttonMake2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonMake2.UseVisualStyleBackColor = true;
            this.buttonMake2.Click += new System.EventHandler(this.buttonMake2_Click);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.groupBox6);
            this.tabPage3.Controls.Add(this.groupBox2);
            this.tabPage3.Controls.Add(this.buttonMake3);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(907, 143);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Групирай по";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.checkAvgPlasht);
            this.groupBox6.Controls.Add(this.checkSumPlasht);
            this.groupBox6.Controls.Add(this.checkChartShow);
            this.groupBox6.Location = new System.Drawing.Point(218, 0);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(130, 105);
            this.groupBox6.TabIndex = 18;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Графика";
            // 
            // checkAvgPlasht
            // 
            this.checkAvgPlasht.AutoSize = true;
            this.checkAvgPlasht.Location = new System.Drawing.Point(6, 79);
            this.checkAvgPlasht.Name = "checkAvgPlasht";
            this.checkAvgPlasht.Size = new System.Drawing.Size(111, 17);
            this.checkAvgPlasht.TabIndex = 2;
            this.checkAvgPlasht.Text = "Средно плащане";
            this.checkAvgPlasht.UseVisualStyleBackColor = true;
            // 
            // checkSumPlasht
            // 
            this.checkSumPlasht.AutoSize = true;
            this.checkSumPlasht.Location = new System.Drawing.Point(6, 56);
            this.checkSumPlasht.Name = "checkSumPlasht";
            this.checkSumPlasht.Size = new System.Drawing.Size(106, 17);
            this.checkSumPlasht.TabIndex = 1;
            this.checkSumPlasht.Text = "Сума плащания";
            this.checkSumPlasht.UseVisualStyleBackColor = true;
            // 
            // checkChartShow
            // 
            this.checkChartShow.AutoSize = true;
            this.checkChartShow.Location = new System.Drawing.Point(6, 19);
            this.checkChartShow.Name = "checkChartShow";
            this.checkChartShow.Size = new System.Drawing.Size(112, 17);
            this.checkChartShow.TabIndex = 0;
            this.checkChartShow.Text = "Покажи графика";
            this.checkChartShow.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.checkKontr);
            this.groupBox2.Controls.Add(this.checkSmetka);
            this.groupBox2.Controls.Add(this.checkGodina);
            this.groupBox2.Controls.Add(this.checkData);
            this.groupBox2.Controls.Add(this.checkMesec);
            this.groupBox2.Controls.Add(this.checkNachin);
            this.groupBox2.Controls.Add(this.checkKasa);
            this.groupBox2.Controls.Add(this.checkSlujitel);
            this.groupBox2.Controls.Add(this.checkMagazin);
            this.groupBox2.Location = new System.Drawing.Point(3, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(209, 134);
            this.groupBox2.TabIndex = 17;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Групирай по";
            // 
            // checkKontr
            // 
            this.checkKontr.AutoSize = true;
            this.checkKontr.Location = new System.Drawing.Point(6, 56);
            this.checkKontr.Name = "checkKontr";
            this.checkKontr.Size = new System.Drawing.Size(84, 17);
            this.checkKontr.TabIndex = 17;
            this.checkKontr.Text = "Контрагент";
            this.checkKontr.UseVisualStyleBackColor = true;
            this.checkKontr.CheckedChanged += new System.EventHandler(this.checkKontr_CheckedChanged);
            // 
            // checkSmetka
            // 
            this.checkSmetka.AutoSize = true;
            this.checkSmetka.Location = new System.Drawing.Point(6, 117);
            this.checkSmetka.Name = "checkSmetka";
            this.checkSmetka.Size = new System.Drawing.Size(109, 17);
            this.checkSmetka.TabIndex = 14;
            this.checkSmetka.Text = "Банкова сметка";
            this.checkSmetka.UseVisualStyleBackColor = true;
            this.checkSmetka.Visible = false;
            this.checkSmetka.CheckedChanged += new System.EventHandler(this.checkSmetka_CheckedChanged);
            // 
            // checkGodina
            // 
            this.checkGodina.AutoSize = true;
            this.checkGodina.Location = new System.Drawing.Point(139, 56);
            this.checkGodina.Name = "checkGodina";
            this.checkGodina.Size = new System.Drawing.Size(62, 17);
            this.checkGodina.TabIndex = 16;
            this.checkGodina.Text = "Година";
            this.checkGodina.UseVisualStyleBackColor = true;
            this.checkGodina.CheckedChanged += new System.EventHandler(this.checkGodina_CheckedChanged);
            // 
            // checkData
            // 
            this.checkData.AutoSize = true;
            this.checkData.Location = new System.Drawing.Point(139, 17);
            this.checkData.Name = "checkData";
            this.checkData.Size = new System.Drawing.Size(52, 17);
            this.checkData.TabIndex = 9;
            this.checkData.Text = "Дата";
            this.checkData.UseVisualStyleBackColor = true;
            this.checkData.CheckedChanged += new System.EventHandler(this.checkData_CheckedChanged);
            // 
            // checkMesec
            // 
            this.checkMesec.AutoSize = true;
            this.checkMesec.Location = new System.Drawing.Point(139, 37);
            this.checkMesec.Name = "checkMesec";
            this.checkMesec.Size = new System.Drawing.Size(59, 17);
            this.checkMesec.TabIndex = 15;
            this.checkMesec.Text = "Месец";
            this.checkMesec.UseVisualStyleBackColor = true;
            this.checkMesec.CheckedChanged += new System.EventHandler(this.checkMesec_CheckedChanged);
            // 
            // checkNachin
            // 
            this.checkNachin.AutoSize = true;
            this.checkNachin.Location = new System.Drawing.Point(6, 17);
            this.checkNachin.Name = "checkNachin";
            this.checkNachin.Size = new System.Drawing.Size(105, 17);
            this.checkNachin.TabIndex = 10;
            this.checkNachin.Text = "Начин плащане";
            this.checkNachin.UseVisualStyleBackColor = true;
            this.checkNachin.CheckedChanged += new System.EventHandler(this.checkNachin_CheckedChanged);
            // 
            // checkKasa
            // 
            this.checkKasa.AutoSize = true;
            this.checkKasa.Location = new System.Drawing.Point(6, 37);
            this.checkKasa.Name = "checkKasa";
            this.checkKasa.Size = new System.Drawing.Size(51, 17);
            this.checkKasa.TabIndex = 11;
            this.checkKasa.Text = "Каса";
            this.checkKasa.UseVisualStyleBackColor = true;
            this.checkKasa.CheckedChanged += new System.EventHandler(this.checkKasa_CheckedChanged);
            // 
            // checkSlujitel
            // 
            this.checkSlujitel.AutoSize = true;
            this.checkSlujitel.Location = new System.Drawing.Point(6, 97);
            this.checkSlujitel.Name = "checkSlujitel";
            this.checkSlujitel.Size = new System.Drawing.Size(75, 17);
            this.checkSlujitel.TabIndex = 12;
            this.checkSlujitel.Text = "Служител";
            this.checkSlujitel.UseVisualStyleBackColor = true;
            this.checkSlujitel.CheckedChanged += new System.EventHandler(this.checkSlujitel_CheckedChanged);
            // 
            // checkMagazin
            // 
            this.checkMagazin.AutoSize = true;
            this.checkMagazin.Location = new System.Drawing.Point(6, 76);
            this.checkMagazin.Name = "checkMagazin";
            this.checkMagazin.Size = new System.Drawing.Size(70, 17);
            this.checkMagazin.TabIndex = 13;
            this.checkMagazin.Text = "Магазин";
            this.checkMagazin.UseVisualStyleBackColor = true;
            this.checkMagazin.CheckedChanged += new System.EventHandler(this.checkMagazin_CheckedChanged);
            // 
            // buttonMake3
            // 
            this.buttonMake3.Image = global::EvteLin.Properties.Resources.bar_chart;
            this.buttonMake3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonMake3.Location = new System.Drawing.Point(648, 6);
            this.buttonMake3.Name = "buttonMake3";
            this.buttonMake3.Size = new System.Drawing.Size(98, 39);
            this.buttonMake3.TabIndex = 5;
            this.buttonMake3.Text = "Направи  справка";
            this.buttonMake3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonMake3.UseVisualStyleBackColor = true;
            this.buttonMake3.Click += new System.EventHandler(this.buttonMake3_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.справкаToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(931, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // справкаToolStripMenuItem
            // 
            this.справкаToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ExportExcelToolStripMenuItem,
            this.deleteRazhodToolStripMenuItem});
            this.справкаToolStripMenuItem.Name = "справкаToolStripMenuItem";
            this.справкаToolStripMenuItem.Size = new System.Drawing.Size(65, 20);
            this.справкаToolStripMenuItem.Text = "Справка";
            this.справкаToolStripMenuItem.Click += new System.EventHandler(this.справкаToolStripMenuItem_Click);
            // 
            // ExportExcelToolStripMenuItem
            // 
            this.ExportExcelToolStripMenuItem.Name = "ExportExcelToolStripMenuItem";
            this.ExportExcelToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.ExportExcelToolStripMenuItem.Text = "Експорт към Excel";
            this.ExportExcelToolStripMenuItem.Click += new System.EventHandler(this.ExportExcelToolStripMenuItem_Click);
            // 
            // deleteRazhodToolStripMenuItem
            // 
            this.deleteRazhodToolStripMenuItem.Name = "deleteRazhodToolStripMenuItem";
            this.deleteRazhodToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.deleteRazhodToolStripMenuItem.Text = "Изтриване на разход";
            this.deleteRazhodToolStripMenuItem.Click += new System.EventHandler(this.deleteRazhodToolStripMenuItem_Click);
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Location = new System.Drawing.Point(12, 224);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.Size = new System.Drawing.Size(915, 256);
            this.dataGridView.TabIndex = 2;
            this.dataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellContentClick);
            // 
            // com
            // 
            this.com.Connection = this.con;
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
            // dataGridSumi
            // 
            this.dataGridSumi.AllowUserToAddRows = false;
            this.dataGridSumi.AllowUserToDeleteRows = false;
            this.dataGridSumi.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridSumi.Location = new System.Drawing.Point(12, 486);
            this.dataGridSumi.Name = "dataGridSumi";
            this.dataGridSumi.ReadOnly = true;
            this.dataGridSumi.Size = new System.Drawing.Size(760, 64);
            this.dataGridSumi.TabIndex = 3;
            // 
            // chartPlashtaniq
            // 
            this.chartPlashtaniq.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            chartArea1.Name = "ChartArea1";
            this.chartPlashtaniq.ChartAreas.Add(chartArea1);
            legend1.Name = "Legend1";
            this.chartPlashtaniq.Legends.Add(legend1);
            this.chartPlashtaniq.Location = new System.Drawing.Point(0, 444);
            this.chartPlashtaniq.Name = "chartPlashtaniq";
            this.chartPlashtaniq.Size = new System.Drawing.Size(931, 118);
            this.chartPlashtaniq.TabIndex = 4;
            this.chartPlashtaniq.Text = "o";
            this.chartPlashtaniq.Visible = false;
            this.chartPlashtaniq.Click += new System.EventHandler(this.chartPlashtaniq_Click);
            // 
            // SpravkaPlashtForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(931, 562);
            this.Controls.Add(this.chartPlashtaniq);
            this.Controls.Add(this.dataGridSumi);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "SpravkaPlashtForm";
            this.Text = "Справка плащания";
            this.Load += new System.EventHandler(this.SpravkaPlashtForm_Load);
            this.SizeChanged += new System.EventHandler(this.SpravkaPlashtForm_SizeChanged);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridSumi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartPlashtaniq)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkZaemi;
        private System.Windows.Forms.CheckBox checkPorychka;
        private System.Windows.Forms.CheckBox checkOferta;
        private System.Windows.Forms.CheckBox checkDostavka;
        private System.Windows.Forms.CheckBox checkProdajba;
        private System.Windows.Forms.CheckBox checkMesteneKasi;
        private System.Windows.Forms.CheckBox checkVryshtaniq;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dateFrom;
        private System.Windows.Forms.ComboBox comboMagazini;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker dateTo;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textSumaMin;
        private System.Windows.Forms.Button buttonMake;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox comboNacinPlasht;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textSumaMax;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.ComboBox comboKasa;
        private System.Windows.Forms.ComboBox comboBankovaSmetka;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox comboSort3;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox comboSort2;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox comboSort1;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox textNomer;
        private System.Windows.Forms.CheckBox checkSmetka;
        private System.Windows.Forms.CheckBox checkMagazin;
        private System.Windows.Forms.CheckBox checkSlujitel;
        private System.Windows.Forms.CheckBox checkKasa;
        private System.Windows.Forms.CheckBox checkNachin;
        private System.Windows.Forms.CheckBox checkData;
        private System.Data.Odbc.OdbcConnection con;
        private System.Data.Odbc.OdbcCommand com;
        private System.Data.Odbc.OdbcCommand odbcSelectCommand1;
        private System.Data.Odbc.OdbcCommand odbcInsertCommand1;
        private System.Data.Odbc.OdbcCommand odbcUpdateCommand1;
        private System.Data.Odbc.OdbcCommand odbcDeleteCommand1;
        private System.Data.Odbc.OdbcDataAdapter DA;
        private System.Windows.Forms.Button buttonMake2;
        private System.Windows.Forms.Button buttonMake3;
        private System.Windows.Forms.DataGridView dataGridSumi;
        private System.Windows.Forms.CheckBox checkRazhodi;
        private System.Windows.Forms.CheckBox checkGodina;
        private System.Windows.Forms.CheckBox checkMesec;
        private System.Windows.Forms.ToolStripMenuItem справкаToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ExportExcelToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.CheckBox checkAvgPlasht;
        private System.Windows.Forms.CheckBox checkSumPlasht;
        private System.Windows.Forms.CheckBox checkChartShow;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartPlashtaniq;
        private System.Windows.Forms.ComboBox comboKontr;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox checkKontr;
        private System.Windows.Forms.ToolStripMenuItem deleteRazhodToolStripMenuItem;
        private System.Windows.Forms.Label labelAllSuma;
        private System.Windows.Forms.CheckBox checkBoxDo2Znak;
    }
}
