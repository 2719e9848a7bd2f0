namespace EvteLin
{
    partial class SpravkaProdajbi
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpravkaProdajbi));
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonMultiple = new System.Windows.Forms.Button();
            this.textNomera = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.comboValuti = new System.Windows.Forms.ComboBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.check_S_DDS = new System.Windows.Forms.CheckBox();
            this.label15 = new System.Windows.Forms.Label();
            this.textDoSmetka = new System.Windows.Forms.TextBox();
            this.textOtSmetka = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.checkNeprikliucheni = new System.Windows.Forms.CheckBox();
            this.checkPrikliucheni = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.checkNeplateni = new System.Windows.Forms.CheckBox();
            this.checkPlateni = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.comboKontragenti = new System.Windows.Forms.ComboBox();
            this.comboMagazin = new System.Windows.Forms.ComboBox();
            this.comboSlujitel = new System.Windows.Forms.ComboBox();
            this.comboRabMqsto = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkProdVryshtaniq = new System.Windows.Forms.CheckBox();
            this.checkDostVryshtaniq = new System.Windows.Forms.CheckBox();
            this.dateTimeStart = new System.Windows.Forms.DateTimePicker();
            this.checkProd = new System.Windows.Forms.CheckBox();
            this.checkDost = new System.Windows.Forms.CheckBox();
            this.dateTimeEnd = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.textProdNomer = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonLoadSpravka = new System.Windows.Forms.Button();
            this.comboSort3 = new System.Windows.Forms.ComboBox();
            this.comboSort2 = new System.Windows.Forms.ComboBox();
            this.comboSort1 = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.contextDataGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.LoadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkGroupDate = new System.Windows.Forms.CheckBox();
            this.checkGroupMagazin = new System.Windows.Forms.CheckBox();
            this.checkGroupSlujitel = new System.Windows.Forms.CheckBox();
            this.checkGroupRabMesta = new System.Windows.Forms.CheckBox();
            this.checkGroupKontr = new System.Windows.Forms.CheckBox();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.gotoviSpravkiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.naiKlientToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.naiMagazinToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.naiSlujitelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ZarediToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.StaraProdToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.VryshtaneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fakturaNqkolkoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PlashtaneDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.checkKraenSrok = new System.Windows.Forms.CheckBox();
            this.label12 = new System.Windows.Forms.Label();
            this.dateKraenSrokOt = new System.Windows.Forms.DateTimePicker();
            this.dateKraenSrokDo = new System.Windows.Forms.DateTimePicker();
            this.label13 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.button2 = new System.Windows.Forms.Button();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.checkBroi = new System.Windows.Forms.CheckBox();
            this.checkAvgSmetkaDDS = new System.Windows.Forms.CheckBox();
            this.checkAvgSmetka = new System.Windows.Forms.CheckBox();
            this.checkSumSmetkiDDS = new System.Windows.Forms.CheckBox();
            this.checkSumSmetki = new System.Windows.Forms.CheckBox();
            this.checkShowGraphic = new System.Windows.Forms.CheckBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.checkGroupGKontr = new System.Windows.Forms.CheckBox();
            this.checkGroupGodina = new System.Windows.Forms.CheckBox();
            this.checkGroupMesec = new System.Windows.Forms.CheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.checkNDok = new System.Windows.Forms.CheckBox();
            this.checkRabMqsto = new System.Windows.Forms.CheckBox();
            this.checkSlujitel = new System.Windows.Forms.CheckBox();
            this.checkPrikliuchen = new System.Windows.Forms.CheckBox();
            this.checkKrSrok = new System.Windows.Forms.CheckBox();
            this.checkValita = new System.Windows.Forms.CheckBox();
            this.checkSmetkaDDS = new System.Windows.Forms.CheckBox();
            this.checkSmetki = new System.Windows.Forms.CheckBox();
            this.checkPlat = new System.Windows.Forms.CheckBox();
            this.checkMagazin = new System.Windows.Forms.CheckBox();
            this.checkKontr = new System.Windows.Forms.CheckBox();
            this.checkKontrN = new System.Windows.Forms.CheckBox();
            this.checkChas = new System.Windows.Forms.CheckBox();
            this.checkData = new System.Windows.Forms.CheckBox();
            this.checkNomer = new System.Windows.Forms.CheckBox();
            this.button3 = new System.Windows.Forms.Button();
            this.checkBoxDo2Znak = new System.Windows.Forms.CheckBox();
            this.labelAllSuma = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.chartProdajbi = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.panel1.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.contextDataGrid.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartProdajbi)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.buttonMultiple);
            this.panel1.Controls.Add(this.textNomera);
            this.panel1.Controls.Add(this.label16);
            this.panel1.Controls.Add(this.comboValuti);
            this.panel1.Controls.Add(this.groupBox6);
            this.panel1.Controls.Add(this.groupBox5);
            this.panel1.Controls.Add(this.groupBox4);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.buttonLoadSpravka);
            this.panel1.Location = new System.Drawing.Point(0, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(915, 144);
            this.panel1.TabIndex = 0;
            // 
            // buttonMultiple
            // 
            this.buttonMultiple.Location = new System.Drawing.Point(772, 91);
            this.buttonMultiple.Name = "buttonMultiple";
            this.buttonMultiple.Size = new System.Drawing.Size(126, 24);
            this.buttonMultiple.TabIndex = 23;
            this.buttonMultiple.Text = "Маркирай няколко";
            this.buttonMultiple.UseVisualStyleBackColor = true;
            this.buttonMultiple.Click += new System.EventHandler(this.buttonMultiple_Click);
            // 
            // textNomera
            // 
            this.textNomera.Location = new System.Drawing.Point(772, 118);
            this.textNomera.Name = "textNomera";
            this.textNomera.Size = new System.Drawing.Size(126, 20);
            this.textNomera.TabIndex = 22;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(776, 48);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(42, 13);
            this.label16.TabIndex = 21;
            this.label16.Text = "Валута";
            // 
            // comboValuti
            // 
            this.comboValuti.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboValuti.FormattingEnabled = true;
            this.comboValuti.Location = new System.Drawing.Point(779, 64);
            this.comboValuti.Name = "comboValuti";
            this.comboValuti.Size = new System.Drawing.Size(57, 21);
            this.comboValuti.TabIndex = 20;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.check_S_DDS);
            this.groupBox6.Controls.Add(this.label15);
            this.groupBox6.Controls.Add(this.textDoSmetka);
            this.groupBox6.Controls.Add(this.textOtSmetka);
            this.groupBox6.Controls.Add(this.label14);
            this.groupBox6.Location = new System.Drawing.Point(648, 6);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(118, 132);
            this.groupBox6.TabIndex = 19;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Сметка - размер";
            // 
            // check_S_DDS
            // 
            this.check_S_DDS.AutoSize = true;
            this.check_S_DDS.Location = new System.Drawing.Point(6, 105);
            this.check_S_DDS.Name = "check_S_DDS";
            this.check_S_DDS.Size = new System.Drawing.Size(60, 17);
            this.check_S_DDS.TabIndex = 4;
            this.check_S_DDS.Text = "с ДДС";
            this.check_S_DDS.UseVisualStyleBackColor = true;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(6, 61);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(71, 13);
            this.label15.TabIndex = 3;
            this.label15.Text = "максимална";
            // 
            // textDoSmetka
            // 
            this.textDoSmetka.Location = new System.Drawing.Point(6, 79);
            this.textDoSmetka.Name = "textDoSmetka";
            this.textDoSmetka.Size = new System.Drawing.Size(100, 20);
            this.textDoSmetka.TabIndex = 2;
            // 
            // textOtSmetka
            // 
            this.textOtSmetka.Location = new System.Drawing.Point(6, 36);
            this.textOtSmetka.Name = "textOtSmetka";
            this.textOtSmetka.Size = new System.Drawing.Size(102, 20);
            this.textOtSmetka.TabIndex = 1;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(6, 18);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(65, 13);
            this.label14.TabIndex = 0;
            this.label14.Text = "минимална";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.checkNeprikliucheni);
            this.groupBox5.Controls.Add(this.checkPrikliucheni);
            this.groupBox5.Location = new System.Drawing.Point(535, 70);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(107, 68);
            this.groupBox5.TabIndex = 18;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Приключена";
            // 
            // checkNeprikliucheni
            // 
            this.checkNeprikliucheni.AutoSize = true;
            this.checkNeprikliucheni.Checked = true;
            this.checkNeprikliucheni.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkNeprikliucheni.Location = new System.Drawing.Point(6, 41);
            this.checkNeprikliucheni.Name = "checkNeprikliucheni";
            this.checkNeprikliucheni.Size = new System.Drawing.Size(101, 17);
            this.checkNeprikliucheni.TabIndex = 1;
            this.checkNeprikliucheni.Text = "Неприключени";
            this.checkNeprikliucheni.UseVisualStyleBackColor = true;
            // 
            // checkPrikliucheni
            // 
            this.checkPrikliucheni.AutoSize = true;
            this.checkPrikliucheni.Checked = true;
            this.checkPrikliucheni.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkPrikliucheni.Location = new System.Drawing.Point(6, 19);
            this.checkPrikliucheni.Name = "checkPrikliucheni";
            this.checkPrikliucheni.Size = new System.Drawing.Size(89, 17);
            this.checkPrikliucheni.TabIndex = 0;
            this.checkPrikliucheni.Text = "Приключени";
            this.checkPrikliucheni.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.checkNeplateni);
            this.groupBox4.Controls.Add(this.checkPlateni);
            this.groupBox4.Location = new System.Drawing.Point(535, 6);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(107, 63);
            this.groupBox4.TabIndex = 17;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Платена";
            // 
            // checkNeplateni
            // 
            this.checkNeplateni.AutoSize = true;
            this.checkNeplateni.Checked = true;
            this.checkNeplateni.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkNeplateni.Location = new System.Drawing.Point(6, 40);
            this.checkNeplateni.Name = "checkNeplateni";
            this.checkNeplateni.Size = new System.Drawing.Size(81, 17);
            this.checkNeplateni.TabIndex = 1;
            this.checkNeplateni.Text = "Неплатени";
            this.checkNeplateni.UseVisualStyleBackColor = true;
            // 
            // checkPlateni
            // 
            this.checkPlateni.AutoSize = true;
            this.checkPlateni.Checked = true;
            this.checkPlateni.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkPlateni.Location = new System.Drawing.Point(6, 16);
            this.checkPlateni.Name = "checkPlateni";
            this.checkPlateni.Size = new System.Drawing.Size(69, 17);
            this.checkPlateni.TabIndex = 0;
            this.checkPlateni.Text = "Платени";
            this.checkPlateni.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.comboKontragenti);
            this.groupBox2.Controls.Add(this.comboMagazin);
            this.groupBox2.Controls.Add(this.comboSlujitel);
            this.groupBox2.Controls.Add(this.comboRabMqsto);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Location = new System.Drawing.Point(196, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(339, 135);
            this.groupBox2.TabIndex = 12;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Конкретни данни";
            // 
            // comboKontragenti
            // 
            this.comboKontragenti.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.comboKontragenti.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.comboKontragenti.DropDownWidth = 250;
            this.comboKontragenti.FormattingEnabled = true;
            this.comboKontragenti.Location = new System.Drawing.Point(75, 20);
            this.comboKontragenti.Name = "comboKontragenti";
            this.comboKontragenti.Size = new System.Drawing.Size(258, 21);
            this.comboKontragenti.TabIndex = 2;
            this.comboKontragenti.SelectedIndexChanged += new System.EventHandler(this.comboKontragent_SelectedIndexChanged);
            this.comboKontragenti.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboKontragenti_KeyDown);
            // 
            // comboMagazin
            // 
            this.comboMagazin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMagazin.FormattingEnabled = true;
            this.comboMagazin.Location = new System.Drawing.Point(75, 44);
            this.comboMagazin.Name = "comboMagazin";
            this.comboMagazin.Size = new System.Drawing.Size(258, 21);
            this.comboMagazin.TabIndex = 3;
            this.comboMagazin.SelectedIndexChanged += new System.EventHandler(this.comboMagazin_SelectedIndexChanged);
            // 
            // comboSlujitel
            // 
            this.comboSlujitel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSlujitel.FormattingEnabled = true;
            this.comboSlujitel.Location = new System.Drawing.Point(75, 71);
            this.comboSlujitel.Name = "comboSlujitel";
            this.comboSlujitel.Size = new System.Drawing.Size(258, 21);
            this.comboSlujitel.TabIndex = 4;
            // 
            // comboRabMqsto
            // 
            this.comboRabMqsto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRabMqsto.FormattingEnabled = true;
            this.comboRabMqsto.Location = new System.Drawing.Point(75, 96);
            this.comboRabMqsto.Name = "comboRabMqsto";
            this.comboRabMqsto.Size = new System.Drawing.Size(258, 21);
            this.comboRabMqsto.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 23);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Контрагент";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 99);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(63, 13);
            this.label7.TabIndex = 9;
            this.label7.Text = "Раб. място";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 50);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(51, 13);
            this.label5.TabIndex = 7;
            this.label5.Text = "Магазин";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 74);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(56, 13);
            this.label6.TabIndex = 8;
            this.label6.Text = "Служител";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkProdVryshtaniq);
            this.groupBox1.Controls.Add(this.checkDostVryshtaniq);
            this.groupBox1.Controls.Add(this.dateTimeStart);
            this.groupBox1.Controls.Add(this.checkProd);
            this.groupBox1.Controls.Add(this.checkDost);
            this.groupBox1.Controls.Add(this.dateTimeEnd);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.textProdNomer);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new System.Drawing.Point(4, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(186, 132);
            this.groupBox1.TabIndex = 14;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Основни данни";
            // 
            // checkProdVryshtaniq
            // 
            this.checkProdVryshtaniq.AutoSize = true;
            this.checkProdVryshtaniq.Location = new System.Drawing.Point(81, 15);
            this.checkProdVryshtaniq.Name = "checkProdVryshtaniq";
            this.checkProdVryshtaniq.Size = new System.Drawing.Size(99, 17);
            this.checkProdVryshtaniq.TabIndex = 11;
            this.checkProdVryshtaniq.Text = "Върнати прод.";
            this.checkProdVryshtaniq.UseVisualStyleBackColor = true;
            // 
            // checkDostVryshtaniq
            // 
            this.checkDostVryshtaniq.AutoSize = true;
            this.checkDostVryshtaniq.Location = new System.Drawing.Point(81, 36);
            this.checkDostVryshtaniq.Name = "checkDostVryshtaniq";
            this.checkDostVryshtaniq.Size = new System.Drawing.Size(98, 17);
            this.checkDostVryshtaniq.TabIndex = 10;
            this.checkDostVryshtaniq.Text = "Върнати дост.";
            this.checkDostVryshtaniq.UseVisualStyleBackColor = true;
            // 
            // dateTimeStart
            // 
            this.dateTimeStart.Location = new System.Drawing.Point(6, 104);
            this.dateTimeStart.Name = "dateTimeStart";
            this.dateTimeStart.Size = new System.Drawing.Size(78, 20);
            this.dateTimeStart.TabIndex = 4;
            // 
            // checkProd
            // 
            this.checkProd.AutoSize = true;
            this.checkProd.Checked = true;
            this.checkProd.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkProd.Location = new System.Drawing.Point(6, 15);
            this.checkProd.Name = "checkProd";
            this.checkProd.Size = new System.Drawing.Size(78, 17);
            this.checkProd.TabIndex = 0;
            this.checkProd.Text = "Продажби";
            this.checkProd.UseVisualStyleBackColor = true;
            this.checkProd.CheckedChanged += new System.EventHandler(this.checkProd_CheckedChanged);
            // 
            // checkDost
            // 
            this.checkDost.AutoSize = true;
            this.checkDost.Location = new System.Drawing.Point(6, 36);
            this.checkDost.Name = "checkDost";
            this.checkDost.Size = new System.Drawing.Size(76, 17);
            this.checkDost.TabIndex = 1;
            this.checkDost.Text = "Доставки";
            this.checkDost.UseVisualStyleBackColor = true;
            this.checkDost.CheckedChanged += new System.EventHandler(this.checkDost_CheckedChanged);
            // 
            // dateTimeEnd
            // 
            this.dateTimeEnd.Location = new System.Drawing.Point(99, 104);
            this.dateTimeEnd.Name = "dateTimeEnd";
            this.dateTimeEnd.Size = new System.Drawing.Size(79, 20);
            this.dateTimeEnd.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 90);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "От дата";
            // 
            // textProdNomer
            // 
            this.textProdNomer.Location = new System.Drawing.Point(53, 63);
            this.textProdNomer.Name = "textProdNomer";
            this.textProdNomer.Size = new System.Drawing.Size(78, 20);
            this.textProdNomer.TabIndex = 8;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(96, 90);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "До дата";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 66);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Номер";
            // 
            // buttonLoadSpravka
            // 
            this.buttonLoadSpravka.Image = global::EvteLin.Properties.Resources.bar_chart;
            this.buttonLoadSpravka.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonLoadSpravka.Location = new System.Drawing.Point(779, 6);
            this.buttonLoadSpravka.Name = "buttonLoadSpravka";
            this.buttonLoadSpravka.Size = new System.Drawing.Size(100, 41);
            this.buttonLoadSpravka.TabIndex = 3;
            this.buttonLoadSpravka.Text = "Направи    Справка    ";
            this.buttonLoadSpravka.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonLoadSpravka.UseVisualStyleBackColor = true;
            this.buttonLoadSpravka.Click += new System.EventHandler(this.buttonLoadSpravka_Click);
            // 
            // comboSort3
            // 
            this.comboSort3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSort3.FormattingEnabled = true;
            this.comboSort3.Location = new System.Drawing.Point(415, 25);
            this.comboSort3.Name = "comboSort3";
            this.comboSort3.Size = new System.Drawing.Size(197, 21);
            this.comboSort3.TabIndex = 5;
            // 
            // comboSort2
            // 
            this.comboSort2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSort2.FormattingEnabled = true;
            this.comboSort2.Location = new System.Drawing.Point(212, 25);
            this.comboSort2.Name = "comboSort2";
            this.comboSort2.Size = new System.Drawing.Size(197, 21);
            this.comboSort2.TabIndex = 4;
            // 
            // comboSort1
            // 
            this.comboSort1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSort1.FormattingEnabled = true;
            this.comboSort1.Location = new System.Drawing.Point(6, 25);
            this.comboSort1.Name = "comboSort1";
            this.comboSort1.Size = new System.Drawing.Size(197, 21);
            this.comboSort1.TabIndex = 3;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(412, 9);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(60, 13);
            this.label10.TabIndex = 2;
            this.label10.Text = "Признак 3";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(212, 9);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(60, 13);
            this.label9.TabIndex = 1;
            this.label9.Text = "Признак 2";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 9);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(60, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "Признак 1";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.ContextMenuStrip = this.contextDataGrid;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.Location = new System.Drawing.Point(0, 196);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView1.Size = new System.Drawing.Size(931, 341);
            this.dataGridView1.TabIndex = 2;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            // 
            // contextDataGrid
            // 
            this.contextDataGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.LoadToolStripMenuItem,
            this.DeleteToolStripMenuItem});
            this.contextDataGrid.Name = "contextDataGrid";
            this.contextDataGrid.Size = new System.Drawing.Size(170, 48);
            // 
            // LoadToolStripMenuItem
            // 
            this.LoadToolStripMenuItem.Name = "LoadToolStripMenuItem";
            this.LoadToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.LoadToolStripMenuItem.Text = "Зареди документ";
            this.LoadToolStripMenuItem.Click += new System.EventHandler(this.LoadToolStripMenuItem_Click);
            // 
            // DeleteToolStripMenuItem
            // 
            this.DeleteToolStripMenuItem.Name = "DeleteToolStripMenuItem";
            this.DeleteToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.DeleteToolStripMenuItem.Text = "Изтрий документ";
            this.DeleteToolStripMenuItem.Click += new System.EventHandler(this.DeleteToolStripMenuItem_Click);
            // 
            // checkGroupDate
            // 
            this.checkGroupDate.AutoSize = true;
            this.checkGroupDate.Location = new System.Drawing.Point(126, 19);
            this.checkGroupDate.Name = "checkGroupDate";
            this.checkGroupDate.Size = new System.Drawing.Size(52, 17);
            this.checkGroupDate.TabIndex = 5;
            this.checkGroupDate.Text = "Дати";
            this.checkGroupDate.UseVisualStyleBackColor = true;
            this.checkGroupDate.CheckedChanged += new System.EventHandler(this.checkGroupDate_CheckedChanged);
            // 
            // checkGroupMagazin
            // 
            this.checkGroupMagazin.AutoSize = true;
            this.checkGroupMagazin.Location = new System.Drawing.Point(6, 19);
            this.checkGroupMagazin.Name = "checkGroupMagazin";
            this.checkGroupMagazin.Size = new System.Drawing.Size(70, 17);
            this.checkGroupMagazin.TabIndex = 6;
            this.checkGroupMagazin.Text = "Магазин";
            this.checkGroupMagazin.UseVisualStyleBackColor = true;
            this.checkGroupMagazin.CheckedChanged += new System.EventHandler(this.checkGroupMagazin_CheckedChanged);
            // 
            // checkGroupSlujitel
            // 
            this.checkGroupSlujitel.AutoSize = true;
            this.checkGroupSlujitel.Location = new System.Drawing.Point(6, 42);
            this.checkGroupSlujitel.Name = "checkGroupSlujitel";
            this.checkGroupSlujitel.Size = new System.Drawing.Size(81, 17);
            this.checkGroupSlujitel.TabIndex = 7;
            this.checkGroupSlujitel.Text = "Служители";
            this.checkGroupSlujitel.UseVisualStyleBackColor = true;
            this.checkGroupSlujitel.CheckedChanged += new System.EventHandler(this.checkGroupSlujitel_CheckedChanged);
            // 
            // checkGroupRabMesta
            // 
            this.checkGroupRabMesta.AutoSize = true;
            this.checkGroupRabMesta.Location = new System.Drawing.Point(6, 65);
            this.checkGroupRabMesta.Name = "checkGroupRabMesta";
            this.checkGroupRabMesta.Size = new System.Drawing.Size(102, 17);
            this.checkGroupRabMesta.TabIndex = 8;
            this.checkGroupRabMesta.Text = "Работни места";
            this.checkGroupRabMesta.UseVisualStyleBackColor = true;
            this.checkGroupRabMesta.CheckedChanged += new System.EventHandler(this.checkGroupRabMesta_CheckedChanged);
            // 
            // checkGroupKontr
            // 
            this.checkGroupKontr.AutoSize = true;
            this.checkGroupKontr.Location = new System.Drawing.Point(6, 88);
            this.checkGroupKontr.Name = "checkGroupKontr";
            this.checkGroupKontr.Size = new System.Drawing.Size(90, 17);
            this.checkGroupKontr.TabIndex = 9;
            this.checkGroupKontr.Text = "Контрагенти";
            this.checkGroupKontr.UseVisualStyleBackColor = true;
            this.checkGroupKontr.CheckedChanged += new System.EventHandler(this.checkGroupKontr_CheckedChanged);
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.gotoviSpravkiToolStripMenuItem,
            this.ZarediToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(931, 24);
            this.menuStrip.TabIndex = 10;
            this.menuStrip.Text = "menuStrip1";
            // 
            // gotoviSpravkiToolStripMenuItem
            // 
            this.gotoviSpravkiToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.naiKlientToolStripMenuItem,
            this.naiMagazinToolStripMenuItem,
            this.naiSlujitelToolStripMenuItem});
            this.gotoviSpravkiToolStripMenuItem.Name = "gotoviSpravkiToolStripMenuItem";
            this.gotoviSpravkiToolStripMenuItem.Size = new System.Drawing.Size(105, 20);
            this.gotoviSpravkiToolStripMenuItem.Text = "Готови справки";
            // 
            // naiKlientToolStripMenuItem
            // 
            this.naiKlientToolStripMenuItem.Name = "naiKlientToolStripMenuItem";
            this.naiKlientToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.naiKlientToolStripMenuItem.Text = "Най-активен клиент";
            this.naiKlientToolStripMenuItem.Click += new System.EventHandler(this.naiKlientToolStripMenuItem_Click);
            // 
            // naiMagazinToolStripMenuItem
            // 
            this.naiMagazinToolStripMenuItem.Name = "naiMagazinToolStripMenuItem";
            this.naiMagazinToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.naiMagazinToolStripMenuItem.Text = "Най-продаващ магазин";
            this.naiMagazinToolStripMenuItem.Click += new System.EventHandler(this.naiMagazinToolStripMenuItem_Click);
            // 
            // naiSlujitelToolStripMenuItem
            // 
            this.naiSlujitelToolStripMenuItem.Name = "naiSlujitelToolStripMenuItem";
            this.naiSlujitelToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.naiSlujitelToolStripMenuItem.Text = "Най-оборотен служител";
            this.naiSlujitelToolStripMenuItem.Click += new System.EventHandler(this.naiSlujitelToolStripMenuItem_Click);
            // 
            // ZarediToolStripMenuItem
            // 
            this.ZarediToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StaraProdToolStripMenuItem,
            this.VryshtaneToolStripMenuItem,
            this.DelToolStripMenuItem,
            this.ExportToolStripMenuItem,
            this.fakturaNqkolkoToolStripMenuItem,
            this.PlashtaneDataToolStripMenuItem});
            this.ZarediToolStripMenuItem.Name = "ZarediToolStripMenuItem";
            this.ZarediToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
            this.ZarediToolStripMenuItem.Text = "Опции";
            // 
            // StaraProdToolStripMenuItem
            // 
            this.StaraProdToolStripMenuItem.Name = "StaraProdToolStripMenuItem";
            this.StaraProdToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.StaraProdToolStripMenuItem.Text = "Зареди документ";
            this.StaraProdToolStripMenuItem.Click += new System.EventHandler(this.StaraProdToolStripMenuItem_Click);
            // 
            // VryshtaneToolStripMenuItem
            // 
            this.VryshtaneToolStripMenuItem.Name = "VryshtaneToolStripMenuItem";
            this.VryshtaneToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.VryshtaneToolStripMenuItem.Text = "Ново връщане и рекламация";
            this.VryshtaneToolStripMenuItem.Click += new System.EventHandler(this.VryshtaneToolStripMenuItem_Click);
            // 
            // DelToolStripMenuItem
            // 
            this.DelToolStripMenuItem.Name = "DelToolStripMenuItem";
            this.DelToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.DelToolStripMenuItem.Text = "Изтриване на документ";
            this.DelToolStripMenuItem.Click += new System.EventHandler(this.DelToolStripMenuItem_Click);
            // 
            // ExportToolStripMenuItem
            // 
            this.ExportToolStripMenuItem.Name = "ExportToolStripMenuItem";
            this.ExportToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.ExportToolStripMenuItem.Text = "Експорт на справка към Excel";
            this.ExportToolStripMenuItem.Click += new System.EventHandler(this.ExportToolStripMenuItem_Click);
            // 
            // fakturaNqkolkoToolStripMenuItem
            // 
            this.fakturaNqkolkoToolStripMenuItem.Name = "fakturaNqkolkoToolStripMenuItem";
            this.fakturaNqkolkoToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.fakturaNqkolkoToolStripMenuItem.Text = "Фактура по няколко продажби";
            this.fakturaNqkolkoToolStripMenuItem.Click += new System.EventHandler(this.fakturaNqkolkoToolStripMenuItem_Click_1);
            // 
            // PlashtaneDataToolStripMenuItem
            // 
            this.PlashtaneDataToolStripMenuItem.Name = "PlashtaneDataToolStripMenuItem";
            this.PlashtaneDataToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.PlashtaneDataToolStripMenuItem.Text = "Плащане на док. от дата до дата";
            this.PlashtaneDataToolStripMenuItem.Click += new System.EventHandler(this.PlashtaneDataToolStripMenuItem_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Location = new System.Drawing.Point(0, 27);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(931, 173);
            this.tabControl1.TabIndex = 11;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.panel1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(923, 147);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Филтри";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.groupBox3);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(923, 147);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Филтри 2";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.checkKraenSrok);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.dateKraenSrokOt);
            this.groupBox3.Controls.Add(this.dateKraenSrokDo);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Location = new System.Drawing.Point(3, 8);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(105, 132);
            this.groupBox3.TabIndex = 15;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Плащане";
            // 
            // checkKraenSrok
            // 
            this.checkKraenSrok.AutoSize = true;
            this.checkKraenSrok.Location = new System.Drawing.Point(6, 19);
            this.checkKraenSrok.Name = "checkKraenSrok";
            this.checkKraenSrok.Size = new System.Drawing.Size(82, 17);
            this.checkKraenSrok.TabIndex = 14;
            this.checkKraenSrok.Text = "Използвай";
            this.checkKraenSrok.UseVisualStyleBackColor = true;
            this.checkKraenSrok.CheckedChanged += new System.EventHandler(this.checkKraenSrok_CheckedChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 43);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(78, 13);
            this.label12.TabIndex = 12;
            this.label12.Text = "краен срок от";
            // 
            // dateKraenSrokOt
            // 
            this.dateKraenSrokOt.Enabled = false;
            this.dateKraenSrokOt.Location = new System.Drawing.Point(9, 59);
            this.dateKraenSrokOt.Name = "dateKraenSrokOt";
            this.dateKraenSrokOt.Size = new System.Drawing.Size(86, 20);
            this.dateKraenSrokOt.TabIndex = 10;
            // 
            // dateKraenSrokDo
            // 
            this.dateKraenSrokDo.Enabled = false;
            this.dateKraenSrokDo.Location = new System.Drawing.Point(9, 100);
            this.dateKraenSrokDo.Name = "dateKraenSrokDo";
            this.dateKraenSrokDo.Size = new System.Drawing.Size(86, 20);
            this.dateKraenSrokDo.TabIndex = 11;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 84);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(19, 13);
            this.label13.TabIndex = 13;
            this.label13.Text = "до";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.button2);
            this.tabPage2.Controls.Add(this.label8);
            this.tabPage2.Controls.Add(this.comboSort1);
            this.tabPage2.Controls.Add(this.comboSort3);
            this.tabPage2.Controls.Add(this.label10);
            this.tabPage2.Controls.Add(this.comboSort2);
            this.tabPage2.Controls.Add(this.label9);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(923, 147);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Подреждане";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.Image = global::EvteLin.Properties.Resources.bar_chart;
            this.button2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button2.Location = new System.Drawing.Point(646, 9);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(100, 41);
            this.button2.TabIndex = 13;
            this.button2.Text = "Направи    Справка    ";
            this.button2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.groupBox8);
            this.tabPage3.Controls.Add(this.groupBox7);
            this.tabPage3.Controls.Add(this.button1);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(923, 147);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Групиране";
            this.tabPage3.UseVisualStyleBackColor = true;
            this.tabPage3.Click += new System.EventHandler(this.tabPage3_Click);
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.checkBroi);
            this.groupBox8.Controls.Add(this.checkAvgSmetkaDDS);
            this.groupBox8.Controls.Add(this.checkAvgSmetka);
            this.groupBox8.Controls.Add(this.checkSumSmetkiDDS);
            this.groupBox8.Controls.Add(this.checkSumSmetki);
            this.groupBox8.Controls.Add(this.checkShowGraphic);
            this.groupBox8.Location = new System.Drawing.Point(218, 3);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(266, 91);
            this.groupBox8.TabIndex = 16;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Графика";
            this.groupBox8.Enter += new System.EventHandler(this.groupBox8_Enter);
            // 
            // checkBroi
            // 
            this.checkBroi.AutoSize = true;
            this.checkBroi.Checked = true;
            this.checkBroi.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBroi.Location = new System.Drawing.Point(6, 42);
            this.checkBroi.Name = "checkBroi";
            this.checkBroi.Size = new System.Drawing.Size(51, 17);
            this.checkBroi.TabIndex = 5;
            this.checkBroi.Text = "Брой";
            this.checkBroi.UseVisualStyleBackColor = true;
            // 
            // checkAvgSmetkaDDS
            // 
            this.checkAvgSmetkaDDS.AutoSize = true;
            this.checkAvgSmetkaDDS.Location = new System.Drawing.Point(125, 65);
            this.checkAvgSmetkaDDS.Name = "checkAvgSmetkaDDS";
            this.checkAvgSmetkaDDS.Size = new System.Drawing.Size(140, 17);
            this.checkAvgSmetkaDDS.TabIndex = 4;
            this.checkAvgSmetkaDDS.Text = "Средно сметка с ДДС";
            this.checkAvgSmetkaDDS.UseVisualStyleBackColor = true;
            // 
            // checkAvgSmetka
            // 
            this.checkAvgSmetka.AutoSize = true;
            this.checkAvgSmetka.Location = new System.Drawing.Point(125, 42);
            this.checkAvgSmetka.Name = "checkAvgSmetka";
            this.checkAvgSmetka.Size = new System.Drawing.Size(103, 17);
            this.checkAvgSmetka.TabIndex = 3;
            this.checkAvgSmetka.Text = "Средно сметка";
            this.checkAvgSmetka.UseVisualStyleBackColor = true;
            // 
            // checkSumSmetkiDDS
            // 
            this.checkSumSmetkiDDS.AutoSize = true;
            this.checkSumSmetkiDDS.Location = new System.Drawing.Point(125, 19);
            this.checkSumSmetkiDDS.Name = "checkSumSmetkiDDS";
            this.checkSumSmetkiDDS.Size = new System.Drawing.Size(129, 17);
            this.checkSumSmetkiDDS.TabIndex = 2;
            this.checkSumSmetkiDDS.Text = "Сума сметки с ДДС";
            this.checkSumSmetkiDDS.UseVisualStyleBackColor = true;
            // 
            // checkSumSmetki
            // 
            this.checkSumSmetki.AutoSize = true;
            this.checkSumSmetki.Location = new System.Drawing.Point(6, 65);
            this.checkSumSmetki.Name = "checkSumSmetki";
            this.checkSumSmetki.Size = new System.Drawing.Size(92, 17);
            this.checkSumSmetki.TabIndex = 1;
            this.checkSumSmetki.Text = "Сума сметки";
            this.checkSumSmetki.UseVisualStyleBackColor = true;
            // 
            // checkShowGraphic
            // 
            this.checkShowGraphic.AutoSize = true;
            this.checkShowGraphic.Checked = true;
            this.checkShowGraphic.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkShowGraphic.Location = new System.Drawing.Point(6, 19);
            this.checkShowGraphic.Name = "checkShowGraphic";
            this.checkShowGraphic.Size = new System.Drawing.Size(112, 17);
            this.checkShowGraphic.TabIndex = 0;
            this.checkShowGraphic.Text = "Покажи графика";
            this.checkShowGraphic.UseVisualStyleBackColor = true;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.checkGroupGKontr);
            this.groupBox7.Controls.Add(this.checkGroupMagazin);
            this.groupBox7.Controls.Add(this.checkGroupGodina);
            this.groupBox7.Controls.Add(this.checkGroupSlujitel);
            this.groupBox7.Controls.Add(this.checkGroupMesec);
            this.groupBox7.Controls.Add(this.checkGroupRabMesta);
            this.groupBox7.Controls.Add(this.checkGroupDate);
            this.groupBox7.Controls.Add(this.checkGroupKontr);
            this.groupBox7.Location = new System.Drawing.Point(6, 3);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(206, 141);
            this.groupBox7.TabIndex = 15;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Групиране по";
            // 
            // checkGroupGKontr
            // 
            this.checkGroupGKontr.AutoSize = true;
            this.checkGroupGKontr.Location = new System.Drawing.Point(6, 111);
            this.checkGroupGKontr.Name = "checkGroupGKontr";
            this.checkGroupGKontr.Size = new System.Drawing.Size(121, 17);
            this.checkGroupGKontr.TabIndex = 15;
            this.checkGroupGKontr.Text = "Групи контрагенти";
            this.checkGroupGKontr.UseVisualStyleBackColor = true;
            this.checkGroupGKontr.CheckedChanged += new System.EventHandler(this.checkGroupGKontr_CheckedChanged);
            // 
            // checkGroupGodina
            // 
            this.checkGroupGodina.AutoSize = true;
            this.checkGroupGodina.Location = new System.Drawing.Point(126, 65);
            this.checkGroupGodina.Name = "checkGroupGodina";
            this.checkGroupGodina.Size = new System.Drawing.Size(62, 17);
            this.checkGroupGodina.TabIndex = 14;
            this.checkGroupGodina.Text = "Години";
            this.checkGroupGodina.UseVisualStyleBackColor = true;
            this.checkGroupGodina.CheckedChanged += new System.EventHandler(this.checkGroupGodina_CheckedChanged);
            // 
            // checkGroupMesec
            // 
            this.checkGroupMesec.AutoSize = true;
            this.checkGroupMesec.Location = new System.Drawing.Point(126, 42);
            this.checkGroupMesec.Name = "checkGroupMesec";
            this.checkGroupMesec.Size = new System.Drawing.Size(65, 17);
            this.checkGroupMesec.TabIndex = 13;
            this.checkGroupMesec.Text = "Месеци";
            this.checkGroupMesec.UseVisualStyleBackColor = true;
            this.checkGroupMesec.CheckedChanged += new System.EventHandler(this.checkGroupMesec_CheckedChanged);
            // 
            // button1
            // 
            this.button1.Image = global::EvteLin.Properties.Resources.bar_chart;
            this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button1.Location = new System.Drawing.Point(646, 9);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(100, 41);
            this.button1.TabIndex = 12;
            this.button1.Text = "Направи    Справка    ";
            this.button1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.checkNDok);
            this.tabPage5.Controls.Add(this.checkRabMqsto);
            this.tabPage5.Controls.Add(this.checkSlujitel);
            this.tabPage5.Controls.Add(this.checkPrikliuchen);
            this.tabPage5.Controls.Add(this.checkKrSrok);
            this.tabPage5.Controls.Add(this.checkValita);
            this.tabPage5.Controls.Add(this.checkSmetkaDDS);
            this.tabPage5.Controls.Add(this.checkSmetki);
            this.tabPage5.Controls.Add(this.checkPlat);
            this.tabPage5.Controls.Add(this.checkMagazin);
            this.tabPage5.Controls.Add(this.checkKontr);
            this.tabPage5.Controls.Add(this.checkKontrN);
            this.tabPage5.Controls.Add(this.checkChas);
            this.tabPage5.Controls.Add(this.checkData);
            this.tabPage5.Controls.Add(this.checkNomer);
            this.tabPage5.Controls.Add(this.button3);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(923, 147);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "Полета";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // checkNDok
            // 
            this.checkNDok.AutoSize = true;
            this.checkNDok.Checked = true;
            this.checkNDok.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkNDok.Location = new System.Drawing.Point(202, 51);
            this.checkNDok.Name = "checkNDok";
            this.checkNDok.Size = new System.Drawing.Size(61, 17);
            this.checkNDok.TabIndex = 15;
            this.checkNDok.Text = "№ док.";
            this.checkNDok.UseVisualStyleBackColor = true;
            this.checkNDok.CheckedChanged += new System.EventHandler(this.checkNDok_CheckedChanged);
            // 
            // checkRabMqsto
            // 
            this.checkRabMqsto.AutoSize = true;
            this.checkRabMqsto.Checked = true;
            this.checkRabMqsto.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkRabMqsto.Location = new System.Drawing.Point(202, 28);
            this.checkRabMqsto.Name = "checkRabMqsto";
            this.checkRabMqsto.Size = new System.Drawing.Size(83, 17);
            this.checkRabMqsto.TabIndex = 14;
            this.checkRabMqsto.Text = "Раб. Място";
            this.checkRabMqsto.UseVisualStyleBackColor = true;
            this.checkRabMqsto.CheckedChanged += new System.EventHandler(this.checkRabMqsto_CheckedChanged);
            // 
            // checkSlujitel
            // 
            this.checkSlujitel.AutoSize = true;
            this.checkSlujitel.Checked = true;
            this.checkSlujitel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkSlujitel.Location = new System.Drawing.Point(202, 5);
            this.checkSlujitel.Name = "checkSlujitel";
            this.checkSlujitel.Size = new System.Drawing.Size(75, 17);
            this.checkSlujitel.TabIndex = 13;
            this.checkSlujitel.Text = "Служител";
            this.checkSlujitel.UseVisualStyleBackColor = true;
            this.checkSlujitel.CheckedChanged += new System.EventHandler(this.checkSlujitel_CheckedChanged);
            // 
            // checkPrikliuchen
            // 
            this.checkPrikliuchen.AutoSize = true;
            this.checkPrikliuchen.Checked = true;
            this.checkPrikliuchen.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkPrikliuchen.Location = new System.Drawing.Point(101, 120);
            this.checkPrikliuchen.Name = "checkPrikliuchen";
            this.checkPrikliuchen.Size = new System.Drawing.Size(61, 17);
            this.checkPrikliuchen.TabIndex = 12;
            this.checkPrikliuchen.Text = "Прикл.";
            this.checkPrikliuchen.UseVisualStyleBackColor = true;
            this.checkPrikliuchen.CheckedChanged += new System.EventHandler(this.checkPrikliuchen_CheckedChanged);
            // 
            // checkKrSrok
            // 
            this.checkKrSrok.AutoSize = true;
            this.checkKrSrok.Checked = true;
            this.checkKrSrok.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkKrSrok.Location = new System.Drawing.Point(101, 97);
            this.checkKrSrok.Name = "checkKrSrok";
            this.checkKrSrok.Size = new System.Drawing.Size(90, 17);
            this.checkKrSrok.TabIndex = 11;
            this.checkKrSrok.Text = "Кр. Срок Пл.";
            this.checkKrSrok.UseVisualStyleBackColor = true;
            this.checkKrSrok.CheckedChanged += new System.EventHandler(this.checkKrSrok_CheckedChanged);
            // 
            // checkValita
            // 
            this.checkValita.AutoSize = true;
            this.checkValita.Checked = true;
            this.checkValita.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkValita.Location = new System.Drawing.Point(100, 74);
            this.checkValita.Name = "checkValita";
            this.checkValita.Size = new System.Drawing.Size(61, 17);
            this.checkValita.TabIndex = 10;
            this.checkValita.Text = "Валута";
            this.checkValita.UseVisualStyleBackColor = true;
            this.checkValita.CheckedChanged += new System.EventHandler(this.checkValita_CheckedChanged);
            // 
            // checkSmetkaDDS
            // 
            this.checkSmetkaDDS.AutoSize = true;
            this.checkSmetkaDDS.Checked = true;
            this.checkSmetkaDDS.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkSmetkaDDS.Location = new System.Drawing.Point(100, 51);
            this.checkSmetkaDDS.Name = "checkSmetkaDDS";
            this.checkSmetkaDDS.Size = new System.Drawing.Size(81, 17);
            this.checkSmetkaDDS.TabIndex = 9;
            this.checkSmetkaDDS.Text = "См. с ДДС";
            this.checkSmetkaDDS.UseVisualStyleBackColor = true;
            this.checkSmetkaDDS.CheckedChanged += new System.EventHandler(this.checkSmetkaDDS_CheckedChanged);
            // 
            // checkSmetki
            // 
            this.checkSmetki.AutoSize = true;
            this.checkSmetki.Checked = true;
            this.checkSmetki.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkSmetki.Location = new System.Drawing.Point(100, 28);
            this.checkSmetki.Name = "checkSmetki";
            this.checkSmetki.Size = new System.Drawing.Size(64, 17);
            this.checkSmetki.TabIndex = 8;
            this.checkSmetki.Text = "Сметка";
            this.checkSmetki.UseVisualStyleBackColor = true;
            this.checkSmetki.CheckedChanged += new System.EventHandler(this.checkSmetki_CheckedChanged);
            // 
            // checkPlat
            // 
            this.checkPlat.AutoSize = true;
            this.checkPlat.Checked = true;
            this.checkPlat.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkPlat.Location = new System.Drawing.Point(100, 5);
            this.checkPlat.Name = "checkPlat";
            this.checkPlat.Size = new System.Drawing.Size(69, 17);
            this.checkPlat.TabIndex = 7;
            this.checkPlat.Text = "Платени";
            this.checkPlat.UseVisualStyleBackColor = true;
            this.checkPlat.CheckedChanged += new System.EventHandler(this.checkPlat_CheckedChanged);
            // 
            // checkMagazin
            // 
            this.checkMagazin.AutoSize = true;
            this.checkMagazin.Checked = true;
            this.checkMagazin.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkMagazin.Location = new System.Drawing.Point(8, 120);
            this.checkMagazin.Name = "checkMagazin";
            this.checkMagazin.Size = new System.Drawing.Size(70, 17);
            this.checkMagazin.TabIndex = 6;
            this.checkMagazin.Text = "Магазин";
            this.checkMagazin.UseVisualStyleBackColor = true;
            this.checkMagazin.CheckedChanged += new System.EventHandler(this.checkMagazin_CheckedChanged);
            // 
            // checkKontr
            // 
            this.checkKontr.AutoSize = true;
            this.checkKontr.Checked = true;
            this.checkKontr.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkKontr.Location = new System.Drawing.Point(8, 97);
            this.checkKontr.Name = "checkKontr";
            this.checkKontr.Size = new System.Drawing.Size(84, 17);
            this.checkKontr.TabIndex = 5;
            this.checkKontr.Text = "Контрагент";
            this.checkKontr.UseVisualStyleBackColor = true;
            this.checkKontr.CheckedChanged += new System.EventHandler(this.checkKontr_CheckedChanged);
            // 
            // checkKontrN
            // 
            this.checkKontrN.AutoSize = true;
            this.checkKontrN.Checked = true;
            this.checkKontrN.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkKontrN.Location = new System.Drawing.Point(8, 74);
            this.checkKontrN.Name = "checkKontrN";
            this.checkKontrN.Size = new System.Drawing.Size(73, 17);
            this.checkKontrN.TabIndex = 4;
            this.checkKontrN.Text = "Контр. №";
            this.checkKontrN.UseVisualStyleBackColor = true;
            this.checkKontrN.CheckedChanged += new System.EventHandler(this.checkKontrN_CheckedChanged);
            // 
            // checkChas
            // 
            this.checkChas.AutoSize = true;
            this.checkChas.Checked = true;
            this.checkChas.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkChas.Location = new System.Drawing.Point(8, 51);
            this.checkChas.Name = "checkChas";
            this.checkChas.Size = new System.Drawing.Size(46, 17);
            this.checkChas.TabIndex = 3;
            this.checkChas.Text = "Час";
            this.checkChas.UseVisualStyleBackColor = true;
            this.checkChas.CheckedChanged += new System.EventHandler(this.checkChas_CheckedChanged);
            // 
            // checkData
            // 
            this.checkData.AutoSize = true;
            this.checkData.Checked = true;
            this.checkData.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkData.Location = new System.Drawing.Point(8, 28);
            this.checkData.Name = "checkData";
            this.checkData.Size = new System.Drawing.Size(52, 17);
            this.checkData.TabIndex = 2;
            this.checkData.Text = "Дата";
            this.checkData.UseVisualStyleBackColor = true;
            this.checkData.CheckedChanged += new System.EventHandler(this.checkData_CheckedChanged);
            // 
            // checkNomer
            // 
            this.checkNomer.AutoSize = true;
            this.checkNomer.Checked = true;
            this.checkNomer.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkNomer.Location = new System.Drawing.Point(8, 5);
            this.checkNomer.Name = "checkNomer";
            this.checkNomer.Size = new System.Drawing.Size(60, 17);
            this.checkNomer.TabIndex = 1;
            this.checkNomer.Text = "Номер";
            this.checkNomer.UseVisualStyleBackColor = true;
            this.checkNomer.CheckedChanged += new System.EventHandler(this.checkNomer_CheckedChanged);
            // 
            // button3
            // 
            this.button3.Image = global::EvteLin.Properties.Resources.bar_chart;
            this.button3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button3.Location = new System.Drawing.Point(646, 9);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(100, 41);
            this.button3.TabIndex = 0;
            this.button3.Text = "Направи  Справка";
            this.button3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // checkBoxDo2Znak
            // 
            this.checkBoxDo2Znak.AutoSize = true;
            this.checkBoxDo2Znak.Checked = true;
            this.checkBoxDo2Znak.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxDo2Znak.Location = new System.Drawing.Point(783, 4);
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
            this.labelAllSuma.Location = new System.Drawing.Point(707, 5);
            this.labelAllSuma.Name = "labelAllSuma";
            this.labelAllSuma.Size = new System.Drawing.Size(70, 13);
            this.labelAllSuma.TabIndex = 8;
            this.labelAllSuma.Text = "Обща сума: ";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 540);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(931, 22);
            this.statusStrip1.TabIndex = 12;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(174, 17);
            this.toolStripStatusLabel1.Text = "Справка продажби и доставки";
            // 
            // chartProdajbi
            // 
            this.chartProdajbi.BorderlineColor = System.Drawing.Color.Gray;
            chartArea1.Area3DStyle.Rotation = 10;
            chartArea1.Name = "ChartArea1";
            this.chartProdajbi.ChartAreas.Add(chartArea1);
            this.chartProdajbi.Dock = System.Windows.Forms.DockStyle.Bottom;
            legend1.Name = "Legend1";
            this.chartProdajbi.Legends.Add(legend1);
            this.chartProdajbi.Location = new System.Drawing.Point(0, 422);
            this.chartProdajbi.Name = "chartProdajbi";
            this.chartProdajbi.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.Pastel;
            this.chartProdajbi.Size = new System.Drawing.Size(931, 118);
            this.chartProdajbi.TabIndex = 13;
            this.chartProdajbi.Text = "Графика";
            this.chartProdajbi.Visible = false;
            this.chartProdajbi.VisibleChanged += new System.EventHandler(this.chartProdajbi_VisibleChanged);
            // 
            // SpravkaProdajbi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(931, 562);
            this.Controls.Add(this.checkBoxDo2Znak);
            this.Controls.Add(this.labelAllSuma);
            this.Controls.Add(this.chartProdajbi);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.menuStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip;
            this.Name = "SpravkaProdajbi";
            this.Text = "Справка продажби и доставки";
            this.Load += new System.EventHandler(this.SpravkaProdajbi_Load);
            this.SizeChanged += new System.EventHandler(this.SpravkaProdajbi_SizeChanged);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.contextDataGrid.ResumeLayout(false);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartProdajbi)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dateTimeEnd;
        private System.Windows.Forms.DateTimePicker dateTimeStart;
        private System.Windows.Forms.CheckBox checkDost;
        private System.Windows.Forms.CheckBox checkProd;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textProdNomer;
        private System.Windows.Forms.ComboBox comboKontragenti;
        private System.Windows.Forms.ComboBox comboMagazin;
        private System.Windows.Forms.ComboBox comboSlujitel;
        private System.Windows.Forms.ComboBox comboRabMqsto;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox comboSort3;
        private System.Windows.Forms.ComboBox comboSort2;
        private System.Windows.Forms.ComboBox comboSort1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button buttonLoadSpravka;
        private System.Windows.Forms.CheckBox checkGroupDate;
        private System.Windows.Forms.CheckBox checkGroupMagazin;
        private System.Windows.Forms.CheckBox checkGroupSlujitel;
        private System.Windows.Forms.CheckBox checkGroupRabMesta;
        private System.Windows.Forms.CheckBox checkGroupKontr;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem gotoviSpravkiToolStripMenuItem;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.DateTimePicker dateKraenSrokDo;
        private System.Windows.Forms.DateTimePicker dateKraenSrokOt;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox checkNeprikliucheni;
        private System.Windows.Forms.CheckBox checkPrikliucheni;
        private System.Windows.Forms.CheckBox checkNeplateni;
        private System.Windows.Forms.CheckBox checkPlateni;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.CheckBox check_S_DDS;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox textDoSmetka;
        private System.Windows.Forms.TextBox textOtSmetka;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ComboBox comboValuti;
        private System.Windows.Forms.CheckBox checkKraenSrok;
        private System.Windows.Forms.ToolStripMenuItem ZarediToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem StaraProdToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem VryshtaneToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem naiKlientToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem naiMagazinToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem naiSlujitelToolStripMenuItem;
        private System.Windows.Forms.CheckBox checkGroupGodina;
        private System.Windows.Forms.CheckBox checkGroupMesec;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripMenuItem DelToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextDataGrid;
        private System.Windows.Forms.ToolStripMenuItem LoadToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DeleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ExportToolStripMenuItem;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartProdajbi;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.CheckBox checkShowGraphic;
        private System.Windows.Forms.CheckBox checkAvgSmetkaDDS;
        private System.Windows.Forms.CheckBox checkAvgSmetka;
        private System.Windows.Forms.CheckBox checkSumSmetkiDDS;
        private System.Windows.Forms.CheckBox checkSumSmetki;
        private System.Windows.Forms.CheckBox checkBroi;
        private System.Windows.Forms.CheckBox checkGroupGKontr;
        private System.Windows.Forms.CheckBox checkProdVryshtaniq;
        private System.Windows.Forms.CheckBox checkDostVryshtaniq;
        private System.Windows.Forms.ToolStripMenuItem fakturaNqkolkoToolStripMenuItem;
        private System.Windows.Forms.Button buttonMultiple;
        private System.Windows.Forms.TextBox textNomera;
        private System.Windows.Forms.ToolStripMenuItem PlashtaneDataToolStripMenuItem;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.CheckBox checkNDok;
        private System.Windows.Forms.CheckBox checkRabMqsto;
        private System.Windows.Forms.CheckBox checkSlujitel;
        private System.Windows.Forms.CheckBox checkPrikliuchen;
        private System.Windows.Forms.CheckBox checkKrSrok;
        private System.Windows.Forms.CheckBox checkValita;
        private System.Windows.Forms.CheckBox checkSmetkaDDS;
        private System.Windows.Forms.CheckBox checkSmetki;
        private System.Windows.Forms.CheckBox checkPlat;
        private System.Windows.Forms.CheckBox checkMagazin;
        private System.Windows.Forms.CheckBox checkKontr;
        private System.Windows.Forms.CheckBox checkKontrN;
        private System.Windows.Forms.CheckBox checkChas;
        private System.Windows.Forms.CheckBox checkData;
        private System.Windows.Forms.CheckBox checkNomer;
        private System.Windows.Forms.Label labelAllSuma;
        private System.Windows.Forms.CheckBox checkBoxDo2Znak;
    }
}
