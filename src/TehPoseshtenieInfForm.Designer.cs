namespace EvteLin
{
    partial class TehPoseshtenieInfForm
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

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.comboOtgovornik = new System.Windows.Forms.ComboBox();
            this.comboPomoshtnik = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboAvtomobil = new System.Windows.Forms.ComboBox();
            this.comboTelefon_Klient = new System.Windows.Forms.ComboBox();
            this.comboAdres_Klient = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.comboIme_Klient = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.buttonSave = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.Date = new System.Windows.Forms.DateTimePicker();
            this.Time = new System.Windows.Forms.DateTimePicker();
            this.label9 = new System.Windows.Forms.Label();
            this.comboVYТ_TQLO_M1_FK = new System.Windows.Forms.ComboBox();
            this.comboVYT_TQLO_M2_FK = new System.Windows.Forms.ComboBox();
            this.comboVYT_TQLO_M3_FK = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.comboVYN_TQLO_M1_FK = new System.Windows.Forms.ComboBox();
            this.comboVYN_TQLO_M2_FK = new System.Windows.Forms.ComboBox();
            this.comboVYN_TQLO_M3_FK = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.dateTimePicker3 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker4 = new System.Windows.Forms.DateTimePicker();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.comboBoxDU_1 = new System.Windows.Forms.ComboBox();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.comboBoxDU_11 = new System.Windows.Forms.ComboBox();
            this.comboBoxDU_6 = new System.Windows.Forms.ComboBox();
            this.comboBoxDU_10 = new System.Windows.Forms.ComboBox();
            this.comboBoxDU_12 = new System.Windows.Forms.ComboBox();
            this.comboBoxDU_2 = new System.Windows.Forms.ComboBox();
            this.comboBoxDU_5 = new System.Windows.Forms.ComboBox();
            this.comboBoxDU_13 = new System.Windows.Forms.ComboBox();
            this.comboBoxDU_18 = new System.Windows.Forms.ComboBox();
            this.comboBoxDU_7 = new System.Windows.Forms.ComboBox();
            this.comboBoxDU_9 = new System.Windows.Forms.ComboBox();
            this.comboBoxDU_14 = new System.Windows.Forms.ComboBox();
            this.comboBoxDU_17 = new System.Windows.Forms.ComboBox();
            this.comboBoxDU_3 = new System.Windows.Forms.ComboBox();
            this.comboBoxDU_4 = new System.Windows.Forms.ComboBox();
            this.comboBoxDU_15 = new System.Windows.Forms.ComboBox();
            this.comboBoxDU_16 = new System.Windows.Forms.ComboBox();
            this.comboBoxDU_8 = new System.Windows.Forms.ComboBox();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.ComboRZI_3 = new System.Windows.Forms.ComboBox();
            this.label25 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.ComboRZI_1 = new System.Windows.Forms.ComboBox();
            this.ComboRZI_2 = new System.Windows.Forms.ComboBox();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.ComboIR_3 = new System.Windows.Forms.ComboBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.ComboIR_1 = new System.Windows.Forms.ComboBox();
            this.ComboIR_2 = new System.Windows.Forms.ComboBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Отговорник";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(62, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Помощник";
            // 
            // comboOtgovornik
            // 
            this.comboOtgovornik.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboOtgovornik.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboOtgovornik.FormattingEnabled = true;
            this.comboOtgovornik.Location = new System.Drawing.Point(126, 13);
            this.comboOtgovornik.MaxLength = 20;
            this.comboOtgovornik.Name = "comboOtgovornik";
            this.comboOtgovornik.Size = new System.Drawing.Size(295, 21);
            this.comboOtgovornik.TabIndex = 1;
            // 
            // comboPomoshtnik
            // 
            this.comboPomoshtnik.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboPomoshtnik.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboPomoshtnik.FormattingEnabled = true;
            this.comboPomoshtnik.Location = new System.Drawing.Point(126, 40);
            this.comboPomoshtnik.MaxLength = 20;
            this.comboPomoshtnik.Name = "comboPomoshtnik";
            this.comboPomoshtnik.Size = new System.Drawing.Size(295, 21);
            this.comboPomoshtnik.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(5, 70);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(63, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Автомобил";
            // 
            // comboAvtomobil
            // 
            this.comboAvtomobil.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboAvtomobil.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboAvtomobil.FormattingEnabled = true;
            this.comboAvtomobil.Location = new System.Drawing.Point(126, 67);
            this.comboAvtomobil.MaxLength = 30;
            this.comboAvtomobil.Name = "comboAvtomobil";
            this.comboAvtomobil.Size = new System.Drawing.Size(295, 21);
            this.comboAvtomobil.TabIndex = 3;
            // 
            // comboTelefon_Klient
            // 
            this.comboTelefon_Klient.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboTelefon_Klient.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboTelefon_Klient.FormattingEnabled = true;
            this.comboTelefon_Klient.Location = new System.Drawing.Point(126, 67);
            this.comboTelefon_Klient.MaxLength = 20;
            this.comboTelefon_Klient.Name = "comboTelefon_Klient";
            this.comboTelefon_Klient.Size = new System.Drawing.Size(295, 21);
            this.comboTelefon_Klient.TabIndex = 6;
            // 
            // comboAdres_Klient
            // 
            this.comboAdres_Klient.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboAdres_Klient.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboAdres_Klient.FormattingEnabled = true;
            this.comboAdres_Klient.Location = new System.Drawing.Point(126, 40);
            this.comboAdres_Klient.MaxLength = 200;
            this.comboAdres_Klient.Name = "comboAdres_Klient";
            this.comboAdres_Klient.Size = new System.Drawing.Size(295, 21);
            this.comboAdres_Klient.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(5, 70);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(52, 13);
            this.label6.TabIndex = 6;
            this.label6.Text = "Телефон";
            // 
            // comboIme_Klient
            // 
            this.comboIme_Klient.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboIme_Klient.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboIme_Klient.FormattingEnabled = true;
            this.comboIme_Klient.Location = new System.Drawing.Point(126, 13);
            this.comboIme_Klient.MaxLength = 20;
            this.comboIme_Klient.Name = "comboIme_Klient";
            this.comboIme_Klient.Size = new System.Drawing.Size(295, 21);
            this.comboIme_Klient.TabIndex = 4;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(5, 43);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(38, 13);
            this.label7.TabIndex = 5;
            this.label7.Text = "Адрес";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 16);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(29, 13);
            this.label8.TabIndex = 4;
            this.label8.Text = "Име";
            // 
            // buttonSave
            // 
            this.buttonSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonSave.ForeColor = System.Drawing.Color.OliveDrab;
            this.buttonSave.Location = new System.Drawing.Point(694, 525);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(104, 38);
            this.buttonSave.TabIndex = 10;
            this.buttonSave.Text = "Запиши";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 16);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(33, 13);
            this.label11.TabIndex = 4;
            this.label11.Text = "Дата";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(5, 43);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(27, 13);
            this.label12.TabIndex = 5;
            this.label12.Text = "Час";
            // 
            // Date
            // 
            this.Date.Location = new System.Drawing.Point(129, 10);
            this.Date.Name = "Date";
            this.Date.Size = new System.Drawing.Size(295, 20);
            this.Date.TabIndex = 12;
            // 
            // Time
            // 
            this.Time.CustomFormat = "HH:mm часа";
            this.Time.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.Time.Location = new System.Drawing.Point(129, 36);
            this.Time.Name = "Time";
            this.Time.ShowUpDown = true;
            this.Time.Size = new System.Drawing.Size(295, 20);
            this.Time.TabIndex = 12;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(5, 65);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(118, 13);
            this.label9.TabIndex = 5;
            this.label9.Text = "Допълнителни услуги";
            // 
            // comboVYТ_TQLO_M1_FK
            // 
            this.comboVYТ_TQLO_M1_FK.AccessibleName = "1";
            this.comboVYТ_TQLO_M1_FK.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboVYТ_TQLO_M1_FK.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboVYТ_TQLO_M1_FK.FormattingEnabled = true;
            this.comboVYТ_TQLO_M1_FK.Location = new System.Drawing.Point(85, 13);
            this.comboVYТ_TQLO_M1_FK.Name = "comboVYТ_TQLO_M1_FK";
            this.comboVYТ_TQLO_M1_FK.Size = new System.Drawing.Size(248, 21);
            this.comboVYТ_TQLO_M1_FK.TabIndex = 9;
            this.comboVYТ_TQLO_M1_FK.SelectedIndexChanged += new System.EventHandler(this.combo_SelectedIndexChanged);
            // 
            // comboVYT_TQLO_M2_FK
            // 
            this.comboVYT_TQLO_M2_FK.AccessibleName = "1";
            this.comboVYT_TQLO_M2_FK.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboVYT_TQLO_M2_FK.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboVYT_TQLO_M2_FK.FormattingEnabled = true;
            this.comboVYT_TQLO_M2_FK.Location = new System.Drawing.Point(85, 40);
            this.comboVYT_TQLO_M2_FK.Name = "comboVYT_TQLO_M2_FK";
            this.comboVYT_TQLO_M2_FK.Size = new System.Drawing.Size(248, 21);
            this.comboVYT_TQLO_M2_FK.TabIndex = 10;
            this.comboVYT_TQLO_M2_FK.SelectedIndexChanged += new System.EventHandler(this.combo_SelectedIndexChanged);
            // 
            // comboVYT_TQLO_M3_FK
            // 
            this.comboVYT_TQLO_M3_FK.AccessibleName = "1";
            this.comboVYT_TQLO_M3_FK.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboVYT_TQLO_M3_FK.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboVYT_TQLO_M3_FK.FormattingEnabled = true;
            this.comboVYT_TQLO_M3_FK.Location = new System.Drawing.Point(85, 67);
            this.comboVYT_TQLO_M3_FK.Name = "comboVYT_TQLO_M3_FK";
            this.comboVYT_TQLO_M3_FK.Size = new System.Drawing.Size(248, 21);
            this.comboVYT_TQLO_M3_FK.TabIndex = 13;
            this.comboVYT_TQLO_M3_FK.SelectedIndexChanged += new System.EventHandler(this.combo_SelectedIndexChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(6, 16);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(49, 13);
            this.label15.TabIndex = 0;
            this.label15.Text = "Модел 1";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(6, 43);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(49, 13);
            this.label16.TabIndex = 0;
            this.label16.Text = "Модел 2";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(6, 70);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(49, 13);
            this.label17.TabIndex = 0;
            this.label17.Text = "Модел 3";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(6, 16);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(49, 13);
            this.label18.TabIndex = 0;
            this.label18.Text = "Модел 1";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(6, 43);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(49, 13);
            this.label19.TabIndex = 0;
            this.label19.Text = "Модел 2";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(6, 70);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(49, 13);
            this.label20.TabIndex = 0;
            this.label20.Text = "Модел 3";
            // 
            // comboVYN_TQLO_M1_FK
            // 
            this.comboVYN_TQLO_M1_FK.AccessibleName = "1";
            this.comboVYN_TQLO_M1_FK.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboVYN_TQLO_M1_FK.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboVYN_TQLO_M1_FK.FormattingEnabled = true;
            this.comboVYN_TQLO_M1_FK.Location = new System.Drawing.Point(85, 13);
            this.comboVYN_TQLO_M1_FK.Name = "comboVYN_TQLO_M1_FK";
            this.comboVYN_TQLO_M1_FK.Size = new System.Drawing.Size(248, 21);
            this.comboVYN_TQLO_M1_FK.TabIndex = 14;
            this.comboVYN_TQLO_M1_FK.SelectedIndexChanged += new System.EventHandler(this.combo_SelectedIndexChanged);
            // 
            // comboVYN_TQLO_M2_FK
            // 
            this.comboVYN_TQLO_M2_FK.AccessibleName = "1";
            this.comboVYN_TQLO_M2_FK.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboVYN_TQLO_M2_FK.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboVYN_TQLO_M2_FK.FormattingEnabled = true;
            this.comboVYN_TQLO_M2_FK.Location = new System.Drawing.Point(85, 40);
            this.comboVYN_TQLO_M2_FK.Name = "comboVYN_TQLO_M2_FK";
            this.comboVYN_TQLO_M2_FK.Size = new System.Drawing.Size(248, 21);
            this.comboVYN_TQLO_M2_FK.TabIndex = 15;
            this.comboVYN_TQLO_M2_FK.SelectedIndexChanged += new System.EventHandler(this.combo_SelectedIndexChanged);
            // 
            // comboVYN_TQLO_M3_FK
            // 
            this.comboVYN_TQLO_M3_FK.AccessibleName = "1";
            this.comboVYN_TQLO_M3_FK.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboVYN_TQLO_M3_FK.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboVYN_TQLO_M3_FK.FormattingEnabled = true;
            this.comboVYN_TQLO_M3_FK.Location = new System.Drawing.Point(85, 67);
            this.comboVYN_TQLO_M3_FK.Name = "comboVYN_TQLO_M3_FK";
            this.comboVYN_TQLO_M3_FK.Size = new System.Drawing.Size(248, 21);
            this.comboVYN_TQLO_M3_FK.TabIndex = 16;
            this.comboVYN_TQLO_M3_FK.SelectedIndexChanged += new System.EventHandler(this.combo_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.comboOtgovornik);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.comboPomoshtnik);
            this.groupBox1.Controls.Add(this.comboAvtomobil);
            this.groupBox1.Location = new System.Drawing.Point(12, 22);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(428, 97);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Данни за фирмата";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.comboIme_Klient);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.comboAdres_Klient);
            this.groupBox2.Controls.Add(this.comboTelefon_Klient);
            this.groupBox2.Location = new System.Drawing.Point(12, 139);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(428, 100);
            this.groupBox2.TabIndex = 14;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Данни за клиента";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.groupBox9);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.groupBox8);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.Time);
            this.groupBox3.Controls.Add(this.Date);
            this.groupBox3.Location = new System.Drawing.Point(12, 245);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(428, 353);
            this.groupBox3.TabIndex = 15;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Данни за посещението";
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.label22);
            this.groupBox9.Controls.Add(this.label23);
            this.groupBox9.Controls.Add(this.label24);
            this.groupBox9.Controls.Add(this.dateTimePicker3);
            this.groupBox9.Controls.Add(this.dateTimePicker4);
            this.groupBox9.Location = new System.Drawing.Point(0, 0);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(428, 353);
            this.groupBox9.TabIndex = 9;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Данни за посещението";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(6, 16);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(33, 13);
            this.label22.TabIndex = 4;
            this.label22.Text = "Дата";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(5, 43);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(27, 13);
            this.label23.TabIndex = 5;
            this.label23.Text = "Час";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(5, 65);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(118, 13);
            this.label24.TabIndex = 5;
            this.label24.Text = "Допълнителни услуги";
            // 
            // dateTimePicker3
            // 
            this.dateTimePicker3.CustomFormat = "HH:mm часа";
            this.dateTimePicker3.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker3.Location = new System.Drawing.Point(129, 36);
            this.dateTimePicker3.Name = "dateTimePicker3";
            this.dateTimePicker3.ShowUpDown = true;
            this.dateTimePicker3.Size = new System.Drawing.Size(295, 20);
            this.dateTimePicker3.TabIndex = 12;
            // 
            // dateTimePicker4
            // 
            this.dateTimePicker4.Location = new System.Drawing.Point(129, 10);
            this.dateTimePicker4.Name = "dateTimePicker4";
            this.dateTimePicker4.Size = new System.Drawing.Size(295, 20);
            this.dateTimePicker4.TabIndex = 12;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.label13);
            this.groupBox8.Controls.Add(this.label14);
            this.groupBox8.Controls.Add(this.label21);
            this.groupBox8.Location = new System.Drawing.Point(0, -106);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(428, 100);
            this.groupBox8.TabIndex = 13;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Данни за клиента";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 16);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(29, 13);
            this.label13.TabIndex = 4;
            this.label13.Text = "Име";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(5, 43);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(38, 13);
            this.label14.TabIndex = 5;
            this.label14.Text = "Адрес";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(5, 70);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(52, 13);
            this.label21.TabIndex = 6;
            this.label21.Text = "Телефон";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.groupBox6);
            this.groupBox4.Controls.Add(this.groupBox5);
            this.groupBox4.Location = new System.Drawing.Point(446, 22);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(352, 225);
            this.groupBox4.TabIndex = 2;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Данни за моделите";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.comboVYN_TQLO_M3_FK);
            this.groupBox6.Controls.Add(this.label18);
            this.groupBox6.Controls.Add(this.label19);
            this.groupBox6.Controls.Add(this.label20);
            this.groupBox6.Controls.Add(this.comboVYN_TQLO_M1_FK);
            this.groupBox6.Controls.Add(this.comboVYN_TQLO_M2_FK);
            this.groupBox6.Location = new System.Drawing.Point(7, 122);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(339, 95);
            this.groupBox6.TabIndex = 17;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Външно тяло";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label15);
            this.groupBox5.Controls.Add(this.label16);
            this.groupBox5.Controls.Add(this.label17);
            this.groupBox5.Controls.Add(this.comboVYТ_TQLO_M1_FK);
            this.groupBox5.Controls.Add(this.comboVYT_TQLO_M2_FK);
            this.groupBox5.Controls.Add(this.comboVYT_TQLO_M3_FK);
            this.groupBox5.Location = new System.Drawing.Point(7, 20);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(339, 96);
            this.groupBox5.TabIndex = 0;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Вътрешно тяло";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.label4);
            this.groupBox7.Controls.Add(this.label5);
            this.groupBox7.Controls.Add(this.label10);
            this.groupBox7.Controls.Add(this.dateTimePicker1);
            this.groupBox7.Controls.Add(this.comboBoxDU_1);
            this.groupBox7.Controls.Add(this.dateTimePicker2);
            this.groupBox7.Controls.Add(this.comboBoxDU_11);
            this.groupBox7.Controls.Add(this.comboBoxDU_6);
            this.groupBox7.Controls.Add(this.comboBoxDU_10);
            this.groupBox7.Controls.Add(this.comboBoxDU_12);
            this.groupBox7.Controls.Add(this.comboBoxDU_2);
            this.groupBox7.Controls.Add(this.comboBoxDU_5);
            this.groupBox7.Controls.Add(this.comboBoxDU_13);
            this.groupBox7.Controls.Add(this.comboBoxDU_18);
            this.groupBox7.Controls.Add(this.comboBoxDU_7);
            this.groupBox7.Controls.Add(this.comboBoxDU_9);
            this.groupBox7.Controls.Add(this.comboBoxDU_14);
            this.groupBox7.Controls.Add(this.comboBoxDU_17);
            this.groupBox7.Controls.Add(this.comboBoxDU_3);
            this.groupBox7.Controls.Add(this.comboBoxDU_4);
            this.groupBox7.Controls.Add(this.comboBoxDU_15);
            this.groupBox7.Controls.Add(this.comboBoxDU_16);
            this.groupBox7.Controls.Add(this.comboBoxDU_8);
            this.groupBox7.Location = new System.Drawing.Point(12, 245);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(428, 324);
            this.groupBox7.TabIndex = 3;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Днани за посещението";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(33, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "Дата";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(5, 43);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(27, 13);
            this.label5.TabIndex = 5;
            this.label5.Text = "Час";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(5, 65);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(118, 13);
            this.label10.TabIndex = 5;
            this.label10.Text = "Допълнителни услуги";
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.CustomFormat = "HH:mm часа";
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker1.Location = new System.Drawing.Point(129, 36);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.ShowUpDown = true;
            this.dateTimePicker1.Size = new System.Drawing.Size(295, 20);
            this.dateTimePicker1.TabIndex = 8;
            // 
            // comboBoxDU_1
            // 
            this.comboBoxDU_1.AccessibleName = "1";
            this.comboBoxDU_1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxDU_1.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxDU_1.FormattingEnabled = true;
            this.comboBoxDU_1.Location = new System.Drawing.Point(8, 82);
            this.comboBoxDU_1.Name = "comboBoxDU_1";
            this.comboBoxDU_1.Size = new System.Drawing.Size(205, 21);
            this.comboBoxDU_1.TabIndex = 0;
            this.comboBoxDU_1.SelectedIndexChanged += new System.EventHandler(this.comboBoxDU_1_SelectedIndexChanged);
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.Location = new System.Drawing.Point(129, 10);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.Size = new System.Drawing.Size(295, 20);
            this.dateTimePicker2.TabIndex = 7;
            // 
            // comboBoxDU_11
            // 
            this.comboBoxDU_11.AccessibleName = "11";
            this.comboBoxDU_11.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxDU_11.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxDU_11.FormattingEnabled = true;
            this.comboBoxDU_11.Location = new System.Drawing.Point(219, 108);
            this.comboBoxDU_11.Name = "comboBoxDU_11";
            this.comboBoxDU_11.Size = new System.Drawing.Size(205, 21);
            this.comboBoxDU_11.TabIndex = 10;
            this.comboBoxDU_11.SelectedIndexChanged += new System.EventHandler(this.comboBoxDU_1_SelectedIndexChanged);
            // 
            // comboBoxDU_6
            // 
            this.comboBoxDU_6.AccessibleName = "6";
            this.comboBoxDU_6.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxDU_6.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxDU_6.FormattingEnabled = true;
            this.comboBoxDU_6.Location = new System.Drawing.Point(8, 216);
            this.comboBoxDU_6.Name = "comboBoxDU_6";
            this.comboBoxDU_6.Size = new System.Drawing.Size(205, 21);
            this.comboBoxDU_6.TabIndex = 5;
            this.comboBoxDU_6.SelectedIndexChanged += new System.EventHandler(this.comboBoxDU_1_SelectedIndexChanged);
            // 
            // comboBoxDU_10
            // 
            this.comboBoxDU_10.AccessibleName = "1";
            this.comboBoxDU_10.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxDU_10.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxDU_10.FormattingEnabled = true;
            this.comboBoxDU_10.Location = new System.Drawing.Point(219, 82);
            this.comboBoxDU_10.Name = "comboBoxDU_10";
            this.comboBoxDU_10.Size = new System.Drawing.Size(205, 21);
            this.comboBoxDU_10.TabIndex = 9;
            this.comboBoxDU_10.SelectedIndexChanged += new System.EventHandler(this.comboBoxDU_1_SelectedIndexChanged);
            // 
            // comboBoxDU_12
            // 
            this.comboBoxDU_12.AccessibleName = "12";
            this.comboBoxDU_12.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxDU_12.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxDU_12.FormattingEnabled = true;
            this.comboBoxDU_12.Location = new System.Drawing.Point(219, 135);
            this.comboBoxDU_12.Name = "comboBoxDU_12";
            this.comboBoxDU_12.Size = new System.Drawing.Size(205, 21);
            this.comboBoxDU_12.TabIndex = 11;
            this.comboBoxDU_12.SelectedIndexChanged += new System.EventHandler(this.comboBoxDU_1_SelectedIndexChanged);
            // 
            // comboBoxDU_2
            // 
            this.comboBoxDU_2.AccessibleName = "2";
            this.comboBoxDU_2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxDU_2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxDU_2.FormattingEnabled = true;
            this.comboBoxDU_2.Location = new System.Drawing.Point(8, 109);
            this.comboBoxDU_2.Name = "comboBoxDU_2";
            this.comboBoxDU_2.Size = new System.Drawing.Size(205, 21);
            this.comboBoxDU_2.TabIndex = 1;
            this.comboBoxDU_2.SelectedIndexChanged += new System.EventHandler(this.comboBoxDU_1_SelectedIndexChanged);
            // 
            // comboBoxDU_5
            // 
            this.comboBoxDU_5.AccessibleName = "5";
            this.comboBoxDU_5.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxDU_5.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxDU_5.FormattingEnabled = true;
            this.comboBoxDU_5.Location = new System.Drawing.Point(8, 189);
            this.comboBoxDU_5.Name = "comboBoxDU_5";
            this.comboBoxDU_5.Size = new System.Drawing.Size(205, 21);
            this.comboBoxDU_5.TabIndex = 4;
            this.comboBoxDU_5.SelectedIndexChanged += new System.EventHandler(this.comboBoxDU_1_SelectedIndexChanged);
            // 
            // comboBoxDU_13
            // 
            this.comboBoxDU_13.AccessibleName = "13";
            this.comboBoxDU_13.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxDU_13.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxDU_13.FormattingEnabled = true;
            this.comboBoxDU_13.Location = new System.Drawing.Point(219, 162);
            this.comboBoxDU_13.Name = "comboBoxDU_13";
            this.comboBoxDU_13.Size = new System.Drawing.Size(205, 21);
            this.comboBoxDU_13.TabIndex = 12;
            this.comboBoxDU_13.SelectedIndexChanged += new System.EventHandler(this.comboBoxDU_1_SelectedIndexChanged);
            // 
            // comboBoxDU_18
            // 
            this.comboBoxDU_18.AccessibleName = "18";
            this.comboBoxDU_18.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxDU_18.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxDU_18.FormattingEnabled = true;
            this.comboBoxDU_18.Location = new System.Drawing.Point(219, 297);
            this.comboBoxDU_18.Name = "comboBoxDU_18";
            this.comboBoxDU_18.Size = new System.Drawing.Size(205, 21);
            this.comboBoxDU_18.TabIndex = 17;
            this.comboBoxDU_18.SelectedIndexChanged += new System.EventHandler(this.comboBoxDU_1_SelectedIndexChanged);
            // 
            // comboBoxDU_7
            // 
            this.comboBoxDU_7.AccessibleName = "7";
            this.comboBoxDU_7.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxDU_7.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxDU_7.FormattingEnabled = true;
            this.comboBoxDU_7.Location = new System.Drawing.Point(8, 243);
            this.comboBoxDU_7.Name = "comboBoxDU_7";
            this.comboBoxDU_7.Size = new System.Drawing.Size(205, 21);
            this.comboBoxDU_7.TabIndex = 6;
            this.comboBoxDU_7.SelectedIndexChanged += new System.EventHandler(this.comboBoxDU_1_SelectedIndexChanged);
            // 
            // comboBoxDU_9
            // 
            this.comboBoxDU_9.AccessibleName = "9";
            this.comboBoxDU_9.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxDU_9.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxDU_9.FormattingEnabled = true;
            this.comboBoxDU_9.Location = new System.Drawing.Point(8, 297);
            this.comboBoxDU_9.Name = "comboBoxDU_9";
            this.comboBoxDU_9.Size = new System.Drawing.Size(205, 21);
            this.comboBoxDU_9.TabIndex = 8;
            this.comboBoxDU_9.SelectedIndexChanged += new System.EventHandler(this.comboBoxDU_1_SelectedIndexChanged);
            // 
            // comboBoxDU_14
            // 
            this.comboBoxDU_14.AccessibleName = "14";
            this.comboBoxDU_14.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxDU_14.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxDU_14.FormattingEnabled = true;
            this.comboBoxDU_14.Location = new System.Drawing.Point(219, 189);
            this.comboBoxDU_14.Name = "comboBoxDU_14";
            this.comboBoxDU_14.Size = new System.Drawing.Size(205, 21);
            this.comboBoxDU_14.TabIndex = 13;
            this.comboBoxDU_14.SelectedIndexChanged += new System.EventHandler(this.comboBoxDU_1_SelectedIndexChanged);
            // 
            // comboBoxDU_17
            // 
            this.comboBoxDU_17.AccessibleName = "17";
            this.comboBoxDU_17.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxDU_17.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxDU_17.FormattingEnabled = true;
            this.comboBoxDU_17.Location = new System.Drawing.Point(219, 270);
            this.comboBoxDU_17.Name = "comboBoxDU_17";
            this.comboBoxDU_17.Size = new System.Drawing.Size(205, 21);
            this.comboBoxDU_17.TabIndex = 16;
            this.comboBoxDU_17.SelectedIndexChanged += new System.EventHandler(this.comboBoxDU_1_SelectedIndexChanged);
            // 
            // comboBoxDU_3
            // 
            this.comboBoxDU_3.AccessibleName = "3";
            this.comboBoxDU_3.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxDU_3.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxDU_3.FormattingEnabled = true;
            this.comboBoxDU_3.Location = new System.Drawing.Point(8, 136);
            this.comboBoxDU_3.Name = "comboBoxDU_3";
            this.comboBoxDU_3.Size = new System.Drawing.Size(205, 21);
            this.comboBoxDU_3.TabIndex = 2;
            this.comboBoxDU_3.SelectedIndexChanged += new System.EventHandler(this.comboBoxDU_1_SelectedIndexChanged);
            // 
            // comboBoxDU_4
            // 
            this.comboBoxDU_4.AccessibleName = "4";
            this.comboBoxDU_4.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxDU_4.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxDU_4.FormattingEnabled = true;
            this.comboBoxDU_4.Location = new System.Drawing.Point(8, 162);
            this.comboBoxDU_4.Name = "comboBoxDU_4";
            this.comboBoxDU_4.Size = new System.Drawing.Size(205, 21);
            this.comboBoxDU_4.TabIndex = 3;
            this.comboBoxDU_4.SelectedIndexChanged += new System.EventHandler(this.comboBoxDU_1_SelectedIndexChanged);
            // 
            // comboBoxDU_15
            // 
            this.comboBoxDU_15.AccessibleName = "15";
            this.comboBoxDU_15.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxDU_15.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxDU_15.FormattingEnabled = true;
            this.comboBoxDU_15.Location = new System.Drawing.Point(219, 216);
            this.comboBoxDU_15.Name = "comboBoxDU_15";
            this.comboBoxDU_15.Size = new System.Drawing.Size(205, 21);
            this.comboBoxDU_15.TabIndex = 14;
            this.comboBoxDU_15.SelectedIndexChanged += new System.EventHandler(this.comboBoxDU_1_SelectedIndexChanged);
            // 
            // comboBoxDU_16
            // 
            this.comboBoxDU_16.AccessibleName = "16";
            this.comboBoxDU_16.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxDU_16.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxDU_16.FormattingEnabled = true;
            this.comboBoxDU_16.Location = new System.Drawing.Point(219, 243);
            this.comboBoxDU_16.Name = "comboBoxDU_16";
            this.comboBoxDU_16.Size = new System.Drawing.Size(205, 21);
            this.comboBoxDU_16.TabIndex = 15;
            this.comboBoxDU_16.SelectedIndexChanged += new System.EventHandler(this.comboBoxDU_1_SelectedIndexChanged);
            // 
            // comboBoxDU_8
            // 
            this.comboBoxDU_8.AccessibleName = "8";
            this.comboBoxDU_8.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxDU_8.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxDU_8.FormattingEnabled = true;
            this.comboBoxDU_8.Location = new System.Drawing.Point(8, 270);
            this.comboBoxDU_8.Name = "comboBoxDU_8";
            this.comboBoxDU_8.Size = new System.Drawing.Size(205, 21);
            this.comboBoxDU_8.TabIndex = 7;
            this.comboBoxDU_8.SelectedIndexChanged += new System.EventHandler(this.comboBoxDU_1_SelectedIndexChanged);
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.ComboRZI_3);
            this.groupBox10.Controls.Add(this.label25);
            this.groupBox10.Controls.Add(this.label26);
            this.groupBox10.Controls.Add(this.label27);
            this.groupBox10.Controls.Add(this.ComboRZI_1);
            this.groupBox10.Controls.Add(this.ComboRZI_2);
            this.groupBox10.Location = new System.Drawing.Point(453, 261);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(339, 95);
            this.groupBox10.TabIndex = 18;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Работи за извършване";
            // 
            // ComboRZI_3
            // 
            this.ComboRZI_3.AccessibleName = "1";
            this.ComboRZI_3.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.ComboRZI_3.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.ComboRZI_3.FormattingEnabled = true;
            this.ComboRZI_3.Location = new System.Drawing.Point(85, 67);
            this.ComboRZI_3.Name = "ComboRZI_3";
            this.ComboRZI_3.Size = new System.Drawing.Size(248, 21);
            this.ComboRZI_3.TabIndex = 16;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(6, 16);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(13, 13);
            this.label25.TabIndex = 0;
            this.label25.Text = "1";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(6, 43);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(13, 13);
            this.label26.TabIndex = 0;
            this.label26.Text = "2";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(6, 70);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(13, 13);
            this.label27.TabIndex = 0;
            this.label27.Text = "3";
            // 
            // ComboRZI_1
            // 
            this.ComboRZI_1.AccessibleName = "1";
            this.ComboRZI_1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.ComboRZI_1.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.ComboRZI_1.FormattingEnabled = true;
            this.ComboRZI_1.Location = new System.Drawing.Point(85, 13);
            this.ComboRZI_1.Name = "ComboRZI_1";
            this.ComboRZI_1.Size = new System.Drawing.Size(248, 21);
            this.ComboRZI_1.TabIndex = 14;
            // 
            // ComboRZI_2
            // 
            this.ComboRZI_2.AccessibleName = "1";
            this.ComboRZI_2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.ComboRZI_2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.ComboRZI_2.FormattingEnabled = true;
            this.ComboRZI_2.Location = new System.Drawing.Point(85, 40);
            this.ComboRZI_2.Name = "ComboRZI_2";
            this.ComboRZI_2.Size = new System.Drawing.Size(248, 21);
            this.ComboRZI_2.TabIndex = 15;
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.ComboIR_3);
            this.groupBox11.Controls.Add(this.label28);
            this.groupBox11.Controls.Add(this.label29);
            this.groupBox11.Controls.Add(this.label30);
            this.groupBox11.Controls.Add(this.ComboIR_1);
            this.groupBox11.Controls.Add(this.ComboIR_2);
            this.groupBox11.Location = new System.Drawing.Point(453, 362);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(339, 95);
            this.groupBox11.TabIndex = 19;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "Извършени работи";
            // 
            // ComboIR_3
            // 
            this.ComboIR_3.AccessibleName = "1";
            this.ComboIR_3.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.ComboIR_3.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.ComboIR_3.FormattingEnabled = true;
            this.ComboIR_3.Location = new System.Drawing.Point(85, 67);
            this.ComboIR_3.Name = "ComboIR_3";
            this.ComboIR_3.Size = new System.Drawing.Size(248, 21);
            this.ComboIR_3.TabIndex = 16;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(6, 16);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(13, 13);
            this.label28.TabIndex = 0;
            this.label28.Text = "1";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(6, 43);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(13, 13);
            this.label29.TabIndex = 0;
            this.label29.Text = "2";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(6, 70);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(13, 13);
            this.label30.TabIndex = 0;
            this.label30.Text = "3";
            // 
            // ComboIR_1
            // 
            this.ComboIR_1.AccessibleName = "1";
            this.ComboIR_1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.ComboIR_1.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.ComboIR_1.FormattingEnabled = true;
            this.ComboIR_1.Location = new System.Drawing.Point(85, 13);
            this.ComboIR_1.Name = "ComboIR_1";
            this.ComboIR_1.Size = new System.Drawing.Size(248, 21);
            this.ComboIR_1.TabIndex = 14;
            // 
            // ComboIR_2
            // 
            this.ComboIR_2.AccessibleName = "1";
            this.ComboIR_2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.ComboIR_2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.ComboIR_2.FormattingEnabled = true;
            this.ComboIR_2.Location = new System.Drawing.Point(85, 40);
            this.ComboIR_2.Name = "ComboIR_2";
            this.ComboIR_2.Size = new System.Drawing.Size(248, 21);
            this.ComboIR_2.TabIndex = 15;
            // 
            // TehPoseshtenieInfForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(808, 569);
            this.Controls.Add(this.groupBox11);
            this.Controls.Add(this.groupBox10);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonSave);
            this.Name = "TehPoseshtenieInfForm";
            this.Text = "Издай техническо посещение";
            this.Load += new System.EventHandler(this.IzdaiPoseshtenieForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboOtgovornik;
        private System.Windows.Forms.ComboBox comboPomoshtnik;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboAvtomobil;
        private System.Windows.Forms.ComboBox comboTelefon_Klient;
        private System.Windows.Forms.ComboBox comboAdres_Klient;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox comboIme_Klient;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.DateTimePicker Date;
        private System.Windows.Forms.DateTimePicker Time;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox comboVYТ_TQLO_M1_FK;
        private System.Windows.Forms.ComboBox comboVYT_TQLO_M2_FK;
        private System.Windows.Forms.ComboBox comboVYT_TQLO_M3_FK;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ComboBox comboVYN_TQLO_M1_FK;
        private System.Windows.Forms.ComboBox comboVYN_TQLO_M2_FK;
        private System.Windows.Forms.ComboBox comboVYN_TQLO_M3_FK;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.DateTimePicker dateTimePicker3;
        private System.Windows.Forms.DateTimePicker dateTimePicker4;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.ComboBox comboBoxDU_1;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        private System.Windows.Forms.ComboBox comboBoxDU_11;
        private System.Windows.Forms.ComboBox comboBoxDU_6;
        private System.Windows.Forms.ComboBox comboBoxDU_10;
        private System.Windows.Forms.ComboBox comboBoxDU_12;
        private System.Windows.Forms.ComboBox comboBoxDU_2;
        private System.Windows.Forms.ComboBox comboBoxDU_5;
        private System.Windows.Forms.ComboBox comboBoxDU_13;
        private System.Windows.Forms.ComboBox comboBoxDU_18;
        private System.Windows.Forms.ComboBox comboBoxDU_7;
        private System.Windows.Forms.ComboBox comboBoxDU_9;
        private System.Windows.Forms.ComboBox comboBoxDU_14;
        private System.Windows.Forms.ComboBox comboBoxDU_17;
        private System.Windows.Forms.ComboBox comboBoxDU_3;
        private System.Windows.Forms.ComboBox comboBoxDU_4;
        private System.Windows.Forms.ComboBox comboBoxDU_15;
        private System.Windows.Forms.ComboBox comboBoxDU_16;
        private System.Windows.Forms.ComboBox comboBoxDU_8;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.ComboBox ComboRZI_3;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.ComboBox ComboRZI_1;
        private System.Windows.Forms.ComboBox ComboRZI_2;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.ComboBox ComboIR_3;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.ComboBox ComboIR_1;
        private System.Windows.Forms.ComboBox ComboIR_2;
    }
}
