namespace EvteLin
{
    partial class StokiForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StokiForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabArr = new System.Windows.Forms.TabControl();
            this.tabSpravka = new System.Windows.Forms.TabPage();
            this.textCenaKolichestvoSpravka = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.buttonPreocenka = new System.Windows.Forms.Button();
            this.textSKODDO = new System.Windows.Forms.TextBox();
            this.textSKODOT = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.checkDDSTS1 = new System.Windows.Forms.CheckBox();
            this.checkBoxDo2Znak = new System.Windows.Forms.CheckBox();
            this.buttonSpravkaInfo = new System.Windows.Forms.Button();
            this.buttonZamen = new System.Windows.Forms.Button();
            this.buttonMake = new System.Windows.Forms.Button();
            this.buttonIztrii = new System.Windows.Forms.Button();
            this.buttonLoad = new System.Windows.Forms.Button();
            this.dataGridSpravka = new System.Windows.Forms.DataGridView();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label34 = new System.Windows.Forms.Label();
            this.textBroiRed = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.radioSerNumbers = new System.Windows.Forms.RadioButton();
            this.comboSkladove = new System.Windows.Forms.ComboBox();
            this.radioKod = new System.Windows.Forms.RadioButton();
            this.checkCeni = new System.Windows.Forms.CheckBox();
            this.radioIme = new System.Windows.Forms.RadioButton();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.buttonSortNum = new System.Windows.Forms.Button();
            this.buttonSortAlph = new System.Windows.Forms.Button();
            this.comboStokaSp = new System.Windows.Forms.ComboBox();
            this.textImeFilter = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.tabStoka = new System.Windows.Forms.TabPage();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.label19 = new System.Windows.Forms.Label();
            this.buttonFindGroup = new System.Windows.Forms.Button();
            this.textGrupa = new System.Windows.Forms.TextBox();
            this.groupBoxBarkod = new System.Windows.Forms.GroupBox();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.btnAddBarkod = new System.Windows.Forms.Button();
            this.label21 = new System.Windows.Forms.Label();
            this.listBarkod = new System.Windows.Forms.ListBox();
            this.txtBarkod = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label25 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.textNalichnost = new System.Windows.Forms.TextBox();
            this.comboSklad = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.comboValuta = new System.Windows.Forms.ComboBox();
            this.txtCena = new System.Windows.Forms.TextBox();
            this.Cena = new System.Windows.Forms.Label();
            this.ME = new System.Windows.Forms.Label();
            this.comboMerna_ed = new System.Windows.Forms.ComboBox();
            this.buttonOpenMerniEd = new System.Windows.Forms.Button();
            this.buttonNew = new System.Windows.Forms.Button();
            this.buttonDreha = new System.Windows.Forms.Button();
            this.buttonGenNomer = new System.Windows.Forms.Button();
            this.comboStoki = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textKomentar = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.buttonChoisPic = new System.Windows.Forms.Button();
            this.textSnimka = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textProizvedV = new System.Windows.Forms.TextBox();
            this.textProizvoditel = new System.Windows.Forms.TextBox();
            this.checkMaterialna = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupVid = new System.Windows.Forms.GroupBox();
            this.radioSurovina = new System.Windows.Forms.RadioButton();
            this.radioProdukt = new System.Windows.Forms.RadioButton();
            this.textTeglo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textKod = new System.Windows.Forms.TextBox();
            this.pictureGoods = new System.Windows.Forms.PictureBox();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.con = new System.Data.Odbc.OdbcConnection();
            this.odbcSelectCommand1 = new System.Data.Odbc.OdbcCommand();
            this.odbcInsertCommand1 = new System.Data.Odbc.OdbcCommand();
            this.odbcUpdateCommand1 = new System.Data.Odbc.OdbcCommand();
            this.odbcDeleteCommand1 = new System.Data.Odbc.OdbcCommand();
            this.DA = new System.Data.Odbc.OdbcDataAdapter();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtImeEng = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.comboMerna_ez = new System.Windows.Forms.ComboBox();
            this.tabArr.SuspendLayout();
            this.tabSpravka.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridSpravka)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.tabStoka.SuspendLayout();
            this.groupBoxBarkod.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupVid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureGoods)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabArr
            // 
            this.tabArr.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabArr.Controls.Add(this.tabSpravka);
            this.tabArr.Controls.Add(this.tabStoka);
            this.tabArr.Location = new System.Drawing.Point(0, 1);
            this.tabArr.Name = "tabArr";
            this.tabArr.SelectedIndex = 0;
            this.tabArr.Size = new System.Drawing.Size(886, 455);
            this.tabArr.TabIndex = 0;
            this.tabArr.Enter += new System.EventHandler(this.tabArr_Enter);
            // 
            // tabSpravka
            // 
            this.tabSpravka.Controls.Add(this.textCenaKolichestvoSpravka);
            this.tabSpravka.Controls.Add(this.label33);
            this.tabSpravka.Controls.Add(this.buttonPreocenka);
            this.tabSpravka.Controls.Add(this.textSKODDO);
            this.tabSpravka.Controls.Add(this.textSKODOT);
            this.tabSpravka.Controls.Add(this.label30);
            this.tabSpravka.Controls.Add(this.label29);
            this.tabSpravka.Controls.Add(this.checkDDSTS1);
            this.tabSpravka.Controls.Add(this.checkBoxDo2Znak);
            this.tabSpravka.Controls.Add(this.buttonSpravkaInfo);
            this.tabSpravka.Controls.Add(this.buttonZamen);
            this.tabSpravka.Controls.Add(this.buttonMake);
            this.tabSpravka.Controls.Add(this.buttonIztrii);
            this.tabSpravka.Controls.Add(this.buttonLoad);
            this.tabSpravka.Controls.Add(this.dataGridSpravka);
            this.tabSpravka.Controls.Add(this.groupBox3);
            this.tabSpravka.Location = new System.Drawing.Point(4, 22);
            this.tabSpravka.Name = "tabSpravka";
            this.tabSpravka.Padding = new System.Windows.Forms.Padding(3);
            this.tabSpravka.Size = new System.Drawing.Size(878, 429);
            this.tabSpravka.TabIndex = 6;
            this.tabSpravka.Text = "Справка";
            this.tabSpravka.UseVisualStyleBackColor = true;
            // 
            // textCenaKolichestvoSpravka
            // 
            this.textCenaKolichestvoSpravka.Location = new System.Drawing.Point(707, 66);
            this.textCenaKolichestvoSpravka.Name = "textCenaKolichestvoSpravka";
            this.textCenaKolichestvoSpravka.Size = new System.Drawing.Size(100, 20);
            this.textCenaKolichestvoSpravka.TabIndex = 20;
            this.textCenaKolichestvoSpravka.Visible = false;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(635, 69);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(66, 13);
            this.label33.TabIndex = 19;
            this.label33.Text = "Количество";
            this.label33.Visible = false;
            // 
            // buttonPreocenka
            // 
            this.buttonPreocenka.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPreocenka.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonPreocenka.Location = new System.Drawing.Point(697, 375);
            this.buttonPreocenka.Name = "buttonPreocenka";
            this.buttonPreocenka.Size = new System.Drawing.Size(76, 38);
            this.buttonPreocenka.TabIndex = 18;
            this.buttonPreocenka.Text = "Преоценка";
            this.buttonPreocenka.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonPreocenka.UseVisualStyleBackColor = true;
            this.buttonPreocenka.Click += new System.EventHandler(this.buttonPreocenka_Click);
            // 
            // textSKODDO
            // 
            this.textSKODDO.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom));
            this.textSKODDO.Location = new System.Drawing.Point(569, 397);
            this.textSKODDO.Name = "textSKODDO";
            this.textSKODDO.Size = new System.Drawing.Size(100, 20);
            this.textSKODDO.TabIndex = 17;
            // 
            // textSKODOT
            // 
            this.textSKODOT.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom));
            this.textSKODOT.Location = new System.Drawing.Point(569, 371);
            this.textSKODOT.Name = "textSKODOT";
            this.textSKODOT.Size = new System.Drawing.Size(100, 20);
            this.textSKODOT.TabIndex = 17;
            // 
            // label30
            // 
            this.label30.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom));
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(490, 400);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(73, 13);
            this.label30.TabIndex = 16;
            this.label30.Text = "Стока код до";
            // 
            // label29
            // 
            this.label29.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom));
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(490, 375);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(72, 13);
            this.label29.TabIndex = 16;
            this.label29.Text = "Стока код от";
            // 
            // checkDDSTS1
            // 
            this.checkDDSTS1.AutoSize = true;
            this.checkDDSTS1.Location = new System.Drawing.Point(625, 29);
            this.checkDDSTS1.Name = "checkDDSTS1";
            this.checkDDSTS1.Size = new System.Drawing.Size(51, 17);
            this.checkDDSTS1.TabIndex = 15;
            this.checkDDSTS1.Text = "ДДС";
            this.checkDDSTS1.UseVisualStyleBackColor = true;
            this.checkDDSTS1.Visible = false;
            this.checkDDSTS1.CheckedChanged += new System.EventHandler(this.checkDDSTS1_CheckedChanged);
            // 
            // checkBoxDo2Znak
            // 
            this.checkBoxDo2Znak.AutoSize = true;
            this.checkBoxDo2Znak.Checked = true;
            this.checkBoxDo2Znak.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxDo2Znak.Location = new System.Drawing.Point(625, 6);
            this.checkBoxDo2Znak.Name = "checkBoxDo2Znak";
            this.checkBoxDo2Znak.Size = new System.Drawing.Size(144, 17);
            this.checkBoxDo2Znak.TabIndex = 13;
            this.checkBoxDo2Znak.Text = "Закръгление до 2 знак";
            this.checkBoxDo2Znak.UseVisualStyleBackColor = true;
            this.checkBoxDo2Znak.CheckedChanged += new System.EventHandler(this.checkBoxDo2Znak_CheckedChanged);
            // 
            // buttonSpravkaInfo
            // 
            this.buttonSpravkaInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom));
            this.buttonSpravkaInfo.Location = new System.Drawing.Point(267, 375);
            this.buttonSpravkaInfo.Name = "buttonSpravkaInfo";
            this.buttonSpravkaInfo.Size = new System.Drawing.Size(86, 38);
            this.buttonSpravkaInfo.TabIndex = 11;
            this.buttonSpravkaInfo.Text = "Справка Дрехи инфо";
            this.buttonSpravkaInfo.UseVisualStyleBackColor = true;
            this.buttonSpravkaInfo.Visible = false;
            this.buttonSpravkaInfo.Click += new System.EventHandler(this.buttonSpravkaInfo_Click_1);
            // 
            // buttonZamen
            // 
            this.buttonZamen.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom));
            this.buttonZamen.Location = new System.Drawing.Point(172, 375);
            this.buttonZamen.Name = "buttonZamen";
            this.buttonZamen.Size = new System.Drawing.Size(89, 38);
            this.buttonZamen.TabIndex = 10;
            this.buttonZamen.Text = "Покажи заменки";
            this.buttonZamen.UseVisualStyleBackColor = true;
            this.buttonZamen.Visible = false;
            this.buttonZamen.Click += new System.EventHandler(this.buttonZamen_Click);
            // 
            // buttonMake
            // 
            this.buttonMake.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonMake.Image = ((System.Drawing.Image)(resources.GetObject("buttonMake.Image")));
            this.buttonMake.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonMake.Location = new System.Drawing.Point(775, 18);
            this.buttonMake.Name = "buttonMake";
            this.buttonMake.Size = new System.Drawing.Size(96, 38);
            this.buttonMake.TabIndex = 9;
            this.buttonMake.Text = "Направи  справка";
            this.buttonMake.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonMake.UseVisualStyleBackColor = true;
            this.buttonMake.Click += new System.EventHandler(this.buttonMake_Click);
            // 
            // buttonIztrii
            // 
            this.buttonIztrii.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonIztrii.Image = ((System.Drawing.Image)(resources.GetObject("buttonIztrii.Image")));
            this.buttonIztrii.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonIztrii.Location = new System.Drawing.Point(779, 375);
            this.buttonIztrii.Name = "buttonIztrii";
            this.buttonIztrii.Size = new System.Drawing.Size(92, 38);
            this.buttonIztrii.TabIndex = 8;
            this.buttonIztrii.Text = "Изтрий  ";
            this.buttonIztrii.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonIztrii.UseVisualStyleBackColor = true;
            this.buttonIztrii.Click += new System.EventHandler(this.buttonIztrii_Click);
            // 
            // buttonLoad
            // 
            this.buttonLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonLoad.Image = ((System.Drawing.Image)(resources.GetObject("buttonLoad.Image")));
            this.buttonLoad.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonLoad.Location = new System.Drawing.Point(6, 375);
            this.buttonLoad.Name = "buttonLoad";
            this.buttonLoad.Size = new System.Drawing.Size(88, 38);
            this.buttonLoad.TabIndex = 6;
            this.buttonLoad.Text = "Зареди за промяна";
            this.buttonLoad.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonLoad.UseVisualStyleBackColor = true;
            this.buttonLoad.Click += new System.EventHandler(this.buttonLoad_Click);
            // 
            // dataGridSpravka
            // 
            this.dataGridSpravka.AllowUserToAddRows = false;
            this.dataGridSpravka.AllowUserToDeleteRows = false;
            this.dataGridSpravka.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridSpravka.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridSpravka.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridSpravka.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridSpravka.Location = new System.Drawing.Point(6, 92);
            this.dataGridSpravka.Name = "dataGridSpravka";
            this.dataGridSpravka.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridSpravka.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridSpravka.ShowCellToolTips = false;
            this.dataGridSpravka.Size = new System.Drawing.Size(865, 277);
            this.dataGridSpravka.TabIndex = 5;
            this.dataGridSpravka.DoubleClick += new System.EventHandler(this.dataGridSpravka_DoubleClick);
            this.dataGridSpravka.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridSpravka_KeyDown);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label34);
            this.groupBox3.Controls.Add(this.textBroiRed);
            this.groupBox3.Controls.Add(this.label31);
            this.groupBox3.Controls.Add(this.radioSerNumbers);
            this.groupBox3.Controls.Add(this.comboSkladove);
            this.groupBox3.Controls.Add(this.radioKod);
            this.groupBox3.Controls.Add(this.checkCeni);
            this.groupBox3.Controls.Add(this.radioIme);
            this.groupBox3.Controls.Add(this.groupBox5);
            this.groupBox3.Controls.Add(this.textImeFilter);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Location = new System.Drawing.Point(6, 6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(613, 80);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Филтри";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(459, 55);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(32, 13);
            this.label34.TabIndex = 21;
            this.label34.Text = "Брой";
            // 
            // textBroiRed
            // 
            this.textBroiRed.Location = new System.Drawing.Point(497, 52);
            this.textBroiRed.Name = "textBroiRed";
            this.textBroiRed.Size = new System.Drawing.Size(100, 20);
            this.textBroiRed.TabIndex = 20;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(214, 55);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(38, 13);
            this.label31.TabIndex = 19;
            this.label31.Text = "Склад";
            // 
            // radioSerNumbers
            // 
            this.radioSerNumbers.AutoSize = true;
            this.radioSerNumbers.Location = new System.Drawing.Point(107, 53);
            this.radioSerNumbers.Name = "radioSerNumbers";
            this.radioSerNumbers.Size = new System.Drawing.Size(97, 17);
            this.radioSerNumbers.TabIndex = 18;
            this.radioSerNumbers.Text = "Сериен номер";
            this.radioSerNumbers.UseVisualStyleBackColor = true;
            this.radioSerNumbers.Visible = false;
            // 
            // comboSkladove
            // 
            this.comboSkladove.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSkladove.DropDownWidth = 150;
            this.comboSkladove.Enabled = false;
            this.comboSkladove.FormattingEnabled = true;
            this.comboSkladove.Location = new System.Drawing.Point(258, 52);
            this.comboSkladove.Name = "comboSkladove";
            this.comboSkladove.Size = new System.Drawing.Size(195, 21);
            this.comboSkladove.TabIndex = 8;
            // 
            // radioKod
            // 
            this.radioKod.AutoSize = true;
            this.radioKod.Location = new System.Drawing.Point(57, 53);
            this.radioKod.Name = "radioKod";
            this.radioKod.Size = new System.Drawing.Size(44, 17);
            this.radioKod.TabIndex = 18;
            this.radioKod.Text = "Код";
            this.radioKod.UseVisualStyleBackColor = true;
            // 
            // checkCeni
            // 
            this.checkCeni.AutoSize = true;
            this.checkCeni.Location = new System.Drawing.Point(217, 22);
            this.checkCeni.Name = "checkCeni";
            this.checkCeni.Size = new System.Drawing.Size(85, 17);
            this.checkCeni.TabIndex = 7;
            this.checkCeni.Text = "Цени и нал.";
            this.checkCeni.UseVisualStyleBackColor = true;
            this.checkCeni.CheckedChanged += new System.EventHandler(this.checkCeni_CheckedChanged);
            // 
            // radioIme
            // 
            this.radioIme.AutoSize = true;
            this.radioIme.Checked = true;
            this.radioIme.Location = new System.Drawing.Point(4, 53);
            this.radioIme.Name = "radioIme";
            this.radioIme.Size = new System.Drawing.Size(47, 17);
            this.radioIme.TabIndex = 18;
            this.radioIme.TabStop = true;
            this.radioIme.Text = "Име";
            this.radioIme.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.buttonSortNum);
            this.groupBox5.Controls.Add(this.buttonSortAlph);
            this.groupBox5.Controls.Add(this.comboStokaSp);
            this.groupBox5.Location = new System.Drawing.Point(522, 12);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(232, 41);
            this.groupBox5.TabIndex = 6;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Стока";
            this.groupBox5.Visible = false;
            // 
            // buttonSortNum
            // 
            this.buttonSortNum.Location = new System.Drawing.Point(180, 13);
            this.buttonSortNum.Name = "buttonSortNum";
            this.buttonSortNum.Size = new System.Drawing.Size(46, 22);
            this.buttonSortNum.TabIndex = 2;
            this.buttonSortNum.Text = "123";
            this.buttonSortNum.UseVisualStyleBackColor = true;
            this.buttonSortNum.Visible = false;
            this.buttonSortNum.Click += new System.EventHandler(this.buttonSortNum_Click);
            // 
            // buttonSortAlph
            // 
            this.buttonSortAlph.Location = new System.Drawing.Point(133, 12);
            this.buttonSortAlph.Name = "buttonSortAlph";
            this.buttonSortAlph.Size = new System.Drawing.Size(41, 23);
            this.buttonSortAlph.TabIndex = 1;
            this.buttonSortAlph.Text = "АБВ";
            this.buttonSortAlph.UseVisualStyleBackColor = true;
            this.buttonSortAlph.Visible = false;
            this.buttonSortAlph.Click += new System.EventHandler(this.buttonSortAlph_Click);
            // 
            // comboStokaSp
            // 
            this.comboStokaSp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboStokaSp.DropDownWidth = 250;
            this.comboStokaSp.FormattingEnabled = true;
            this.comboStokaSp.Location = new System.Drawing.Point(6, 13);
            this.comboStokaSp.Name = "comboStokaSp";
            this.comboStokaSp.Size = new System.Drawing.Size(121, 21);
            this.comboStokaSp.TabIndex = 0;
            // 
            // textImeFilter
            // 
            this.textImeFilter.Location = new System.Drawing.Point(45, 22);
            this.textImeFilter.Name = "textImeFilter";
            this.textImeFilter.Size = new System.Drawing.Size(129, 20);
            this.textImeFilter.TabIndex = 5;
            this.textImeFilter.TextChanged += new System.EventHandler(this.textImeFilter_TextChanged);
            this.textImeFilter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textImeFilter_KeyDown);
            this.textImeFilter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textImeFilter_KeyPress);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(0, 25);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(39, 13);
            this.label12.TabIndex = 4;
            this.label12.Text = "Търси";
            // 
            // tabStoka
            // 
            this.tabStoka.Controls.Add(this.groupBox1);
            this.tabStoka.Controls.Add(this.checkBox1);
            this.tabStoka.Controls.Add(this.buttonSave);
            this.tabStoka.Controls.Add(this.label19);
            this.tabStoka.Controls.Add(this.buttonFindGroup);
            this.tabStoka.Controls.Add(this.textGrupa);
            this.tabStoka.Controls.Add(this.groupBoxBarkod);
            this.tabStoka.Controls.Add(this.groupBox4);
            this.tabStoka.Controls.Add(this.label16);
            this.tabStoka.Controls.Add(this.comboValuta);
            this.tabStoka.Controls.Add(this.txtCena);
            this.tabStoka.Controls.Add(this.Cena);
            this.tabStoka.Controls.Add(this.ME);
            this.tabStoka.Controls.Add(this.comboMerna_ed);
            this.tabStoka.Controls.Add(this.buttonOpenMerniEd);
            this.tabStoka.Controls.Add(this.buttonNew);
            this.tabStoka.Controls.Add(this.buttonDreha);
            this.tabStoka.Controls.Add(this.buttonGenNomer);
            this.tabStoka.Controls.Add(this.comboStoki);
            this.tabStoka.Controls.Add(this.label7);
            this.tabStoka.Controls.Add(this.textKomentar);
            this.tabStoka.Controls.Add(this.label6);
            this.tabStoka.Controls.Add(this.buttonChoisPic);
            this.tabStoka.Controls.Add(this.textSnimka);
            this.tabStoka.Controls.Add(this.label5);
            this.tabStoka.Controls.Add(this.label4);
            this.tabStoka.Controls.Add(this.textProizvedV);
            this.tabStoka.Controls.Add(this.textProizvoditel);
            this.tabStoka.Controls.Add(this.checkMaterialna);
            this.tabStoka.Controls.Add(this.label3);
            this.tabStoka.Controls.Add(this.groupVid);
            this.tabStoka.Controls.Add(this.textTeglo);
            this.tabStoka.Controls.Add(this.label2);
            this.tabStoka.Controls.Add(this.label1);
            this.tabStoka.Controls.Add(this.textKod);
            this.tabStoka.Controls.Add(this.pictureGoods);
            this.tabStoka.Location = new System.Drawing.Point(4, 22);
            this.tabStoka.Name = "tabStoka";
            this.tabStoka.Padding = new System.Windows.Forms.Padding(3);
            this.tabStoka.Size = new System.Drawing.Size(878, 429);
            this.tabStoka.TabIndex = 0;
            this.tabStoka.Text = "Стока";
            this.tabStoka.UseVisualStyleBackColor = true;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(274, 98);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(60, 17);
            this.checkBox1.TabIndex = 33;
            this.checkBox1.Text = "с ДДС";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.Visible = false;
            // 
            // buttonSave
            // 
            this.buttonSave.Image = ((System.Drawing.Image)(resources.GetObject("buttonSave.Image")));
            this.buttonSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSave.Location = new System.Drawing.Point(776, 379);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(94, 38);
            this.buttonSave.TabIndex = 32;
            this.buttonSave.Text = "Запиши  ";
            this.buttonSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(583, 185);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(36, 13);
            this.label19.TabIndex = 2;
            this.label19.Text = "Група";
            // 
            // buttonFindGroup
            // 
            this.buttonFindGroup.Location = new System.Drawing.Point(794, 179);
            this.buttonFindGroup.Name = "buttonFindGroup";
            this.buttonFindGroup.Size = new System.Drawing.Size(76, 23);
            this.buttonFindGroup.TabIndex = 4;
            this.buttonFindGroup.Text = "Избери";
            this.buttonFindGroup.UseVisualStyleBackColor = true;
            this.buttonFindGroup.Click += new System.EventHandler(this.buttonFindGroup_Click);
            // 
            // textGrupa
            // 
            this.textGrupa.Location = new System.Drawing.Point(625, 182);
            this.textGrupa.Name = "textGrupa";
            this.textGrupa.Size = new System.Drawing.Size(154, 20);
            this.textGrupa.TabIndex = 0;
            // 
            // groupBoxBarkod
            // 
            this.groupBoxBarkod.Controls.Add(this.buttonRemove);
            this.groupBoxBarkod.Controls.Add(this.btnAddBarkod);
            this.groupBoxBarkod.Controls.Add(this.label21);
            this.groupBoxBarkod.Controls.Add(this.listBarkod);
            this.groupBoxBarkod.Controls.Add(this.txtBarkod);
            this.groupBoxBarkod.Location = new System.Drawing.Point(17, 254);
            this.groupBoxBarkod.Name = "groupBoxBarkod";
            this.groupBoxBarkod.Size = new System.Drawing.Size(270, 168);
            this.groupBoxBarkod.TabIndex = 31;
            this.groupBoxBarkod.TabStop = false;
            this.groupBoxBarkod.Text = "Баркод";
            // 
            // buttonRemove
            // 
            this.buttonRemove.Image = global::EvteLin.Properties.Resources.remove_small;
            this.buttonRemove.Location = new System.Drawing.Point(233, 15);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(31, 31);
            this.buttonRemove.TabIndex = 34;
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // btnAddBarkod
            // 
            this.btnAddBarkod.Image = ((System.Drawing.Image)(resources.GetObject("btnAddBarkod.Image")));
            this.btnAddBarkod.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddBarkod.Location = new System.Drawing.Point(199, 15);
            this.btnAddBarkod.Name = "btnAddBarkod";
            this.btnAddBarkod.Size = new System.Drawing.Size(31, 31);
            this.btnAddBarkod.TabIndex = 32;
            this.btnAddBarkod.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAddBarkod.UseVisualStyleBackColor = true;
            this.btnAddBarkod.Click += new System.EventHandler(this.btnAddBarkod_Click);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(6, 24);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(44, 13);
            this.label21.TabIndex = 2;
            this.label21.Text = "Баркод";
            // 
            // listBarkod
            // 
            this.listBarkod.FormattingEnabled = true;
            this.listBarkod.HorizontalScrollbar = true;
            this.listBarkod.Location = new System.Drawing.Point(6, 47);
            this.listBarkod.Name = "listBarkod";
            this.listBarkod.Size = new System.Drawing.Size(258, 108);
            this.listBarkod.TabIndex = 1;
            // 
            // txtBarkod
            // 
            this.txtBarkod.Location = new System.Drawing.Point(65, 21);
            this.txtBarkod.Name = "txtBarkod";
            this.txtBarkod.Size = new System.Drawing.Size(129, 20);
            this.txtBarkod.TabIndex = 0;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label25);
            this.groupBox4.Controls.Add(this.label23);
            this.groupBox4.Controls.Add(this.textNalichnost);
            this.groupBox4.Controls.Add(this.comboSklad);
            this.groupBox4.Location = new System.Drawing.Point(578, 72);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(292, 66);
            this.groupBox4.TabIndex = 29;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Избиране на наличностите";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(107, 19);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(38, 13);
            this.label25.TabIndex = 5;
            this.label25.Text = "Склад";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(6, 20);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(29, 13);
            this.label23.TabIndex = 3;
            this.label23.Text = "Кол.";
            // 
            // textNalichnost
            // 
            this.textNalichnost.Location = new System.Drawing.Point(6, 36);
            this.textNalichnost.Name = "textNalichnost";
            this.textNalichnost.Size = new System.Drawing.Size(85, 20);
            this.textNalichnost.TabIndex = 1;
            this.textNalichnost.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // comboSklad
            // 
            this.comboSklad.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSklad.FormattingEnabled = true;
            this.comboSklad.Location = new System.Drawing.Point(107, 35);
            this.comboSklad.Name = "comboSklad";
            this.comboSklad.Size = new System.Drawing.Size(173, 21);
            this.comboSklad.TabIndex = 0;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(340, 99);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(42, 13);
            this.label16.TabIndex = 28;
            this.label16.Text = "Валута";
            // 
            // comboValuta
            // 
            this.comboValuta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboValuta.FormattingEnabled = true;
            this.comboValuta.Location = new System.Drawing.Point(343, 114);
            this.comboValuta.Name = "comboValuta";
            this.comboValuta.Size = new System.Drawing.Size(45, 21);
            this.comboValuta.TabIndex = 27;
            // 
            // txtCena
            // 
            this.txtCena.Location = new System.Drawing.Point(237, 115);
            this.txtCena.Name = "txtCena";
            this.txtCena.Size = new System.Drawing.Size(89, 20);
            this.txtCena.TabIndex = 26;
            // 
            // Cena
            // 
            this.Cena.AutoSize = true;
            this.Cena.Location = new System.Drawing.Point(237, 99);
            this.Cena.Name = "Cena";
            this.Cena.Size = new System.Drawing.Size(33, 13);
            this.Cena.TabIndex = 25;
            this.Cena.Text = "Цена";
            // 
            // ME
            // 
            this.ME.AutoSize = true;
            this.ME.Location = new System.Drawing.Point(470, 13);
            this.ME.Name = "ME";
            this.ME.Size = new System.Drawing.Size(62, 13);
            this.ME.TabIndex = 24;
            this.ME.Text = "Мерна ед.*";
            // 
            // comboMerna_ed
            // 
            this.comboMerna_ed.FormattingEnabled = true;
            this.comboMerna_ed.Location = new System.Drawing.Point(473, 29);
            this.comboMerna_ed.Name = "comboMerna_ed";
            this.comboMerna_ed.Size = new System.Drawing.Size(64, 21);
            this.comboMerna_ed.TabIndex = 23;
            // 
            // buttonOpenMerniEd
            // 
            this.buttonOpenMerniEd.Image = global::EvteLin.Properties.Resources.add_small;
            this.buttonOpenMerniEd.Location = new System.Drawing.Point(539, 29);
            this.buttonOpenMerniEd.Name = "buttonOpenMerniEd";
            this.buttonOpenMerniEd.Size = new System.Drawing.Size(22, 21);
            this.buttonOpenMerniEd.TabIndex = 35;
            this.buttonOpenMerniEd.UseVisualStyleBackColor = true;
            this.buttonOpenMerniEd.Click += new System.EventHandler(this.buttonOpenMerniEd_Click);
            // 
            // buttonNew
            // 
            this.buttonNew.Image = ((System.Drawing.Image)(resources.GetObject("buttonNew.Image")));
            this.buttonNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonNew.Location = new System.Drawing.Point(659, 379);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(94, 38);
            this.buttonNew.TabIndex = 22;
            this.buttonNew.Text = "Изчисти";
            this.buttonNew.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonNew.UseVisualStyleBackColor = true;
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // buttonDreha
            // 
            this.buttonDreha.Location = new System.Drawing.Point(381, 403);
            this.buttonDreha.Name = "buttonDreha";
            this.buttonDreha.Size = new System.Drawing.Size(88, 23);
            this.buttonDreha.TabIndex = 21;
            this.buttonDreha.Text = "Инф. дреха";
            this.buttonDreha.UseVisualStyleBackColor = true;
            this.buttonDreha.Visible = false;
            this.buttonDreha.Click += new System.EventHandler(this.buttonDreha_Click);
            // 
            // buttonGenNomer
            // 
            this.buttonGenNomer.Location = new System.Drawing.Point(343, 70);
            this.buttonGenNomer.Name = "buttonGenNomer";
            this.buttonGenNomer.Size = new System.Drawing.Size(71, 23);
            this.buttonGenNomer.TabIndex = 20;
            this.buttonGenNomer.Text = "Генерирай";
            this.buttonGenNomer.UseVisualStyleBackColor = true;
            this.buttonGenNomer.Click += new System.EventHandler(this.buttonGenNomer_Click);
            // 
            // comboStoki
            // 
            this.comboStoki.FormattingEnabled = true;
            this.comboStoki.Location = new System.Drawing.Point(237, 29);
            this.comboStoki.MaxLength = 120;
            this.comboStoki.Name = "comboStoki";
            this.comboStoki.Size = new System.Drawing.Size(213, 21);
            this.comboStoki.TabIndex = 18;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(7, 212);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(57, 13);
            this.label7.TabIndex = 17;
            this.label7.Text = "Коментар";
            // 
            // textKomentar
            // 
            this.textKomentar.Location = new System.Drawing.Point(6, 228);
            this.textKomentar.MaxLength = 300;
            this.textKomentar.Name = "textKomentar";
            this.textKomentar.Size = new System.Drawing.Size(281, 20);
            this.textKomentar.TabIndex = 16;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(108, 358);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(46, 13);
            this.label6.TabIndex = 15;
            this.label6.Text = "Снимка";
            this.label6.Visible = false;
            // 
            // buttonChoisPic
            // 
            this.buttonChoisPic.Location = new System.Drawing.Point(609, 374);
            this.buttonChoisPic.Name = "buttonChoisPic";
            this.buttonChoisPic.Size = new System.Drawing.Size(75, 23);
            this.buttonChoisPic.TabIndex = 14;
            this.buttonChoisPic.Text = "Избери ...";
            this.buttonChoisPic.UseVisualStyleBackColor = true;
            this.buttonChoisPic.Visible = false;
            this.buttonChoisPic.Click += new System.EventHandler(this.buttonChoisPic_Click);
            // 
            // textSnimka
            // 
            this.textSnimka.Location = new System.Drawing.Point(107, 377);
            this.textSnimka.MaxLength = 60;
            this.textSnimka.Name = "textSnimka";
            this.textSnimka.Size = new System.Drawing.Size(477, 20);
            this.textSnimka.TabIndex = 13;
            this.textSnimka.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(304, 166);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(84, 13);
            this.label5.TabIndex = 12;
            this.label5.Text = "Произведено в";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(7, 166);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(80, 13);
            this.label4.TabIndex = 11;
            this.label4.Text = "Производител";
            // 
            // textProizvedV
            // 
            this.textProizvedV.Location = new System.Drawing.Point(307, 185);
            this.textProizvedV.MaxLength = 40;
            this.textProizvedV.Name = "textProizvedV";
            this.textProizvedV.Size = new System.Drawing.Size(254, 20);
            this.textProizvedV.TabIndex = 10;
            // 
            // textProizvoditel
            // 
            this.textProizvoditel.Location = new System.Drawing.Point(6, 185);
            this.textProizvoditel.MaxLength = 40;
            this.textProizvoditel.Name = "textProizvoditel";
            this.textProizvoditel.Size = new System.Drawing.Size(281, 20);
            this.textProizvoditel.TabIndex = 9;
            // 
            // checkMaterialna
            // 
            this.checkMaterialna.AutoSize = true;
            this.checkMaterialna.Checked = true;
            this.checkMaterialna.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkMaterialna.Location = new System.Drawing.Point(747, 29);
            this.checkMaterialna.Name = "checkMaterialna";
            this.checkMaterialna.Size = new System.Drawing.Size(88, 17);
            this.checkMaterialna.TabIndex = 8;
            this.checkMaterialna.Text = "Материална";
            this.checkMaterialna.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(575, 13);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(63, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Тегло в кг.";
            // 
            // groupVid
            // 
            this.groupVid.Controls.Add(this.radioSurovina);
            this.groupVid.Controls.Add(this.radioProdukt);
            this.groupVid.Location = new System.Drawing.Point(230, 338);
            this.groupVid.Name = "groupVid";
            this.groupVid.Size = new System.Drawing.Size(132, 88);
            this.groupVid.TabIndex = 6;
            this.groupVid.TabStop = false;
            this.groupVid.Text = "Вид";
            this.groupVid.Visible = false;
            // 
            // radioSurovina
            // 
            this.radioSurovina.AutoSize = true;
            this.radioSurovina.Location = new System.Drawing.Point(20, 52);
            this.radioSurovina.Name = "radioSurovina";
            this.radioSurovina.Size = new System.Drawing.Size(73, 17);
            this.radioSurovina.TabIndex = 1;
            this.radioSurovina.Text = "Суровина";
            this.radioSurovina.UseVisualStyleBackColor = true;
            // 
            // radioProdukt
            // 
            this.radioProdukt.AutoSize = true;
            this.radioProdukt.Checked = true;
            this.radioProdukt.Location = new System.Drawing.Point(20, 29);
            this.radioProdukt.Name = "radioProdukt";
            this.radioProdukt.Size = new System.Drawing.Size(67, 17);
            this.radioProdukt.TabIndex = 0;
            this.radioProdukt.TabStop = true;
            this.radioProdukt.Text = "Продукт";
            this.radioProdukt.UseVisualStyleBackColor = true;
            // 
            // textTeglo
            // 
            this.textTeglo.Location = new System.Drawing.Point(578, 29);
            this.textTeglo.MaxLength = 15;
            this.textTeglo.Name = "textTeglo";
            this.textTeglo.Size = new System.Drawing.Size(118, 20);
            this.textTeglo.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(237, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(26, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Код";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(234, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Име*";
            // 
            // textKod
            // 
            this.textKod.Location = new System.Drawing.Point(237, 72);
            this.textKod.MaxLength = 40;
            this.textKod.Name = "textKod";
            this.textKod.Size = new System.Drawing.Size(100, 20);
            this.textKod.TabIndex = 2;
            // 
            // pictureGoods
            // 
            this.pictureGoods.Image = ((System.Drawing.Image)(resources.GetObject("pictureGoods.Image")));
            this.pictureGoods.Location = new System.Drawing.Point(6, 29);
            this.pictureGoods.Name = "pictureGoods";
            this.pictureGoods.Size = new System.Drawing.Size(225, 116);
            this.pictureGoods.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureGoods.TabIndex = 0;
            this.pictureGoods.TabStop = false;
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "openFileDialog1";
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
            this.statusStrip1.Location = new System.Drawing.Point(0, 459);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(886, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.comboMerna_ez);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.txtImeEng);
            this.groupBox1.Location = new System.Drawing.Point(323, 263);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(228, 154);
            this.groupBox1.TabIndex = 34;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Име Английски";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 24);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(29, 13);
            this.label8.TabIndex = 2;
            this.label8.Text = "Име";
            // 
            // txtImeEng
            // 
            this.txtImeEng.Location = new System.Drawing.Point(65, 21);
            this.txtImeEng.Name = "txtImeEng";
            this.txtImeEng.Size = new System.Drawing.Size(129, 20);
            this.txtImeEng.TabIndex = 0;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 61);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(58, 13);
            this.label9.TabIndex = 4;
            this.label9.Text = "Мерна ед.";
            // 
            // comboMerna_ez
            // 
            this.comboMerna_ez.FormattingEnabled = true;
            this.comboMerna_ez.Location = new System.Drawing.Point(65, 58);
            this.comboMerna_ez.Name = "comboMerna_ez";
            this.comboMerna_ez.Size = new System.Drawing.Size(129, 21);
            this.comboMerna_ez.TabIndex = 24;
            // 
            // StokiForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(886, 481);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.tabArr);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(640, 480);
            this.Name = "StokiForm";
            this.Text = "Стоки";
            this.Load += new System.EventHandler(this.StokiForm_Load);
            this.tabArr.ResumeLayout(false);
            this.tabSpravka.ResumeLayout(false);
            this.tabSpravka.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridSpravka)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.tabStoka.ResumeLayout(false);
            this.tabStoka.PerformLayout();
            this.groupBoxBarkod.ResumeLayout(false);
            this.groupBoxBarkod.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupVid.ResumeLayout(false);
            this.groupVid.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureGoods)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl tabArr;
        private System.Windows.Forms.TabPage tabStoka;
        private System.Windows.Forms.PictureBox pictureGoods;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textKod;
        private System.Windows.Forms.GroupBox groupVid;
        private System.Windows.Forms.TextBox textTeglo;
        private System.Windows.Forms.CheckBox checkMaterialna;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton radioSurovina;
        private System.Windows.Forms.RadioButton radioProdukt;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textProizvedV;
        private System.Windows.Forms.TextBox textProizvoditel;
        private System.Windows.Forms.Button buttonChoisPic;
        private System.Windows.Forms.TextBox textSnimka;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textKomentar;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox comboStoki;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.TabPage tabSpravka;
        private System.Windows.Forms.ComboBox comboStokaSp;
        private System.Windows.Forms.DataGridView dataGridSpravka;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button buttonLoad;
        private System.Windows.Forms.Button buttonIztrii;
        private System.Data.Odbc.OdbcConnection con;
        private System.Data.Odbc.OdbcCommand odbcSelectCommand1;
        private System.Data.Odbc.OdbcCommand odbcInsertCommand1;
        private System.Data.Odbc.OdbcCommand odbcUpdateCommand1;
        private System.Data.Odbc.OdbcCommand odbcDeleteCommand1;
        private System.Data.Odbc.OdbcDataAdapter DA;
        private System.Windows.Forms.Button buttonMake;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.TextBox textImeFilter;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button buttonSortAlph;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button buttonSortNum;
        private System.Windows.Forms.Button buttonZamen;
        private System.Windows.Forms.CheckBox checkCeni;
        private System.Windows.Forms.ComboBox comboSkladove;
        private System.Windows.Forms.Button buttonGenNomer;
        private System.Windows.Forms.Button buttonDreha;
        private System.Windows.Forms.Button buttonSpravkaInfo;
        private System.Windows.Forms.CheckBox checkBoxDo2Znak;
        private System.Windows.Forms.CheckBox checkDDSTS1;
        private System.Windows.Forms.TextBox textSKODDO;
        private System.Windows.Forms.TextBox textSKODOT;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.RadioButton radioKod;
        private System.Windows.Forms.RadioButton radioIme;
        private System.Windows.Forms.RadioButton radioSerNumbers;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Button buttonPreocenka;
        private System.Windows.Forms.TextBox textCenaKolichestvoSpravka;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox textBroiRed;
        private System.Windows.Forms.Button buttonNew;
        private System.Windows.Forms.Button buttonFindGroup;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox textGrupa;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox textNalichnost;
        private System.Windows.Forms.ComboBox comboSklad;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ComboBox comboValuta;
        private System.Windows.Forms.TextBox txtCena;
        private System.Windows.Forms.Label Cena;
        private System.Windows.Forms.Label ME;
        private System.Windows.Forms.ComboBox comboMerna_ed;
        private System.Windows.Forms.Button buttonOpenMerniEd;
        private System.Windows.Forms.GroupBox groupBoxBarkod;
        private System.Windows.Forms.ListBox listBarkod;
        private System.Windows.Forms.TextBox txtBarkod;
        private System.Windows.Forms.Button btnAddBarkod;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonRemove;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtImeEng;
        private System.Windows.Forms.ComboBox comboMerna_ez;
        private System.Windows.Forms.Label label9;
    }
}
