namespace EvteLin
{
    partial class telefonenUkazForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(telefonenUkazForm));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.buttonDeleteLice = new System.Windows.Forms.Button();
            this.dataLica = new System.Windows.Forms.DataGridView();
            this.textKontr = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.textDlyjnost = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.textZabelejka = new System.Windows.Forms.TextBox();
            this.textKomentar = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.textObrazovanie = new System.Windows.Forms.TextBox();
            this.textAdresPoshta = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.buttonSaveLice = new System.Windows.Forms.Button();
            this.textGrad = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textAdresJivee = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textAdresRabota = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textEmail = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkMpsD = new System.Windows.Forms.CheckBox();
            this.checkMpsC = new System.Windows.Forms.CheckBox();
            this.checkMpsB = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textImeF = new System.Windows.Forms.TextBox();
            this.textImeB = new System.Windows.Forms.TextBox();
            this.textImeL = new System.Windows.Forms.TextBox();
            this.textKontr2 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.radioStac = new System.Windows.Forms.RadioButton();
            this.radioMob = new System.Windows.Forms.RadioButton();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.textTelDyrjava = new System.Windows.Forms.TextBox();
            this.textTelGrad = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.textOperator = new System.Windows.Forms.TextBox();
            this.textTelefon = new System.Windows.Forms.TextBox();
            this.buttonSaveTelefon = new System.Windows.Forms.Button();
            this.comboLice = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.buttonLoad = new System.Windows.Forms.Button();
            this.dataTelefoni = new System.Windows.Forms.DataGridView();
            this.label14 = new System.Windows.Forms.Label();
            this.comboKontr = new System.Windows.Forms.ComboBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.buttonPhoneDelete = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataLica)).BeginInit();
            this.tabPage4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataTelefoni)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new System.Drawing.Point(2, 2);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(622, 415);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.buttonDeleteLice);
            this.tabPage1.Controls.Add(this.dataLica);
            this.tabPage1.Controls.Add(this.textKontr);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(614, 389);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Лица за връзка";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // buttonDeleteLice
            // 
            this.buttonDeleteLice.Image = global::EvteLin.Properties.Resources.remove_small;
            this.buttonDeleteLice.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonDeleteLice.Location = new System.Drawing.Point(510, 343);
            this.buttonDeleteLice.Name = "buttonDeleteLice";
            this.buttonDeleteLice.Size = new System.Drawing.Size(96, 40);
            this.buttonDeleteLice.TabIndex = 3;
            this.buttonDeleteLice.Text = "Изтрий  ";
            this.buttonDeleteLice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonDeleteLice.UseVisualStyleBackColor = true;
            this.buttonDeleteLice.Click += new System.EventHandler(this.buttonDeleteLice_Click);
            // 
            // dataLica
            // 
            this.dataLica.AllowUserToAddRows = false;
            this.dataLica.AllowUserToDeleteRows = false;
            this.dataLica.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataLica.Location = new System.Drawing.Point(6, 50);
            this.dataLica.Name = "dataLica";
            this.dataLica.ReadOnly = true;
            this.dataLica.Size = new System.Drawing.Size(600, 287);
            this.dataLica.TabIndex = 2;
            // 
            // textKontr
            // 
            this.textKontr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.textKontr.Location = new System.Drawing.Point(6, 22);
            this.textKontr.Name = "textKontr";
            this.textKontr.ReadOnly = true;
            this.textKontr.Size = new System.Drawing.Size(165, 22);
            this.textKontr.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Контрагент";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.textDlyjnost);
            this.tabPage4.Controls.Add(this.label20);
            this.tabPage4.Controls.Add(this.label13);
            this.tabPage4.Controls.Add(this.textZabelejka);
            this.tabPage4.Controls.Add(this.textKomentar);
            this.tabPage4.Controls.Add(this.label12);
            this.tabPage4.Controls.Add(this.label11);
            this.tabPage4.Controls.Add(this.textObrazovanie);
            this.tabPage4.Controls.Add(this.textAdresPoshta);
            this.tabPage4.Controls.Add(this.label10);
            this.tabPage4.Controls.Add(this.buttonSaveLice);
            this.tabPage4.Controls.Add(this.textGrad);
            this.tabPage4.Controls.Add(this.label9);
            this.tabPage4.Controls.Add(this.textAdresJivee);
            this.tabPage4.Controls.Add(this.label8);
            this.tabPage4.Controls.Add(this.textAdresRabota);
            this.tabPage4.Controls.Add(this.label7);
            this.tabPage4.Controls.Add(this.textEmail);
            this.tabPage4.Controls.Add(this.label6);
            this.tabPage4.Controls.Add(this.groupBox2);
            this.tabPage4.Controls.Add(this.groupBox1);
            this.tabPage4.Controls.Add(this.textKontr2);
            this.tabPage4.Controls.Add(this.label2);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(614, 389);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Добавяне на лице за връзка";
            this.tabPage4.UseVisualStyleBackColor = true;
            this.tabPage4.Click += new System.EventHandler(this.tabPage4_Click);
            // 
            // textDlyjnost
            // 
            this.textDlyjnost.Location = new System.Drawing.Point(191, 214);
            this.textDlyjnost.MaxLength = 40;
            this.textDlyjnost.Name = "textDlyjnost";
            this.textDlyjnost.Size = new System.Drawing.Size(266, 20);
            this.textDlyjnost.TabIndex = 23;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(190, 198);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(60, 13);
            this.label20.TabIndex = 22;
            this.label20.Text = "Длъжност";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 332);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(64, 13);
            this.label13.TabIndex = 21;
            this.label13.Text = "Забележка";
            // 
            // textZabelejka
            // 
            this.textZabelejka.Location = new System.Drawing.Point(7, 348);
            this.textZabelejka.MaxLength = 80;
            this.textZabelejka.Name = "textZabelejka";
            this.textZabelejka.Size = new System.Drawing.Size(346, 20);
            this.textZabelejka.TabIndex = 20;
            // 
            // textKomentar
            // 
            this.textKomentar.Location = new System.Drawing.Point(7, 302);
            this.textKomentar.MaxLength = 80;
            this.textKomentar.Name = "textKomentar";
            this.textKomentar.Size = new System.Drawing.Size(346, 20);
            this.textKomentar.TabIndex = 19;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 286);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(57, 13);
            this.label12.TabIndex = 18;
            this.label12.Text = "Коментар";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(280, 237);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(75, 13);
            this.label11.TabIndex = 17;
            this.label11.Text = "Образование";
            // 
            // textObrazovanie
            // 
            this.textObrazovanie.Location = new System.Drawing.Point(283, 253);
            this.textObrazovanie.MaxLength = 80;
            this.textObrazovanie.Name = "textObrazovanie";
            this.textObrazovanie.Size = new System.Drawing.Size(241, 20);
            this.textObrazovanie.TabIndex = 16;
            // 
            // textAdresPoshta
            // 
            this.textAdresPoshta.Location = new System.Drawing.Point(7, 253);
            this.textAdresPoshta.MaxLength = 60;
            this.textAdresPoshta.Name = "textAdresPoshta";
            this.textAdresPoshta.Size = new System.Drawing.Size(241, 20);
            this.textAdresPoshta.TabIndex = 15;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(4, 237);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(68, 13);
            this.label10.TabIndex = 14;
            this.label10.Text = "Адрес поща";
            // 
            // buttonSaveLice
            // 
            this.buttonSaveLice.Image = global::EvteLin.Properties.Resources.save;
            this.buttonSaveLice.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSaveLice.Location = new System.Drawing.Point(488, 327);
            this.buttonSaveLice.Name = "buttonSaveLice";
            this.buttonSaveLice.Size = new System.Drawing.Size(101, 41);
            this.buttonSaveLice.TabIndex = 13;
            this.buttonSaveLice.Text = "Запиши  ";
            this.buttonSaveLice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSaveLice.UseVisualStyleBackColor = true;
            this.buttonSaveLice.Click += new System.EventHandler(this.buttonSaveLice_Click);
            // 
            // textGrad
            // 
            this.textGrad.Location = new System.Drawing.Point(469, 175);
            this.textGrad.MaxLength = 30;
            this.textGrad.Name = "textGrad";
            this.textGrad.Size = new System.Drawing.Size(129, 20);
            this.textGrad.TabIndex = 12;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(466, 159);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(31, 13);
            this.label9.TabIndex = 11;
            this.label9.Text = "Град";
            // 
            // textAdresJivee
            // 
            this.textAdresJivee.Location = new System.Drawing.Point(190, 175);
            this.textAdresJivee.MaxLength = 60;
            this.textAdresJivee.Name = "textAdresJivee";
            this.textAdresJivee.Size = new System.Drawing.Size(267, 20);
            this.textAdresJivee.TabIndex = 10;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(190, 159);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(126, 13);
            this.label8.TabIndex = 9;
            this.label8.Text = "Адрес местожителство";
            // 
            // textAdresRabota
            // 
            this.textAdresRabota.Location = new System.Drawing.Point(191, 133);
            this.textAdresRabota.MaxLength = 60;
            this.textAdresRabota.Name = "textAdresRabota";
            this.textAdresRabota.Size = new System.Drawing.Size(266, 20);
            this.textAdresRabota.TabIndex = 8;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(190, 116);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(107, 13);
            this.label7.TabIndex = 7;
            this.label7.Text = "Адрес месторабота";
            // 
            // textEmail
            // 
            this.textEmail.Location = new System.Drawing.Point(190, 93);
            this.textEmail.MaxLength = 40;
            this.textEmail.Name = "textEmail";
            this.textEmail.Size = new System.Drawing.Size(267, 20);
            this.textEmail.TabIndex = 6;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(188, 77);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(35, 13);
            this.label6.TabIndex = 5;
            this.label6.Text = "Е-mail";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.checkMpsD);
            this.groupBox2.Controls.Add(this.checkMpsC);
            this.groupBox2.Controls.Add(this.checkMpsB);
            this.groupBox2.Location = new System.Drawing.Point(463, 61);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(135, 94);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Свидетелство за";
            // 
            // checkMpsD
            // 
            this.checkMpsD.AutoSize = true;
            this.checkMpsD.Location = new System.Drawing.Point(6, 71);
            this.checkMpsD.Name = "checkMpsD";
            this.checkMpsD.Size = new System.Drawing.Size(89, 17);
            this.checkMpsD.TabIndex = 2;
            this.checkMpsD.Text = "D категория";
            this.checkMpsD.UseVisualStyleBackColor = true;
            // 
            // checkMpsC
            // 
            this.checkMpsC.AutoSize = true;
            this.checkMpsC.Location = new System.Drawing.Point(6, 48);
            this.checkMpsC.Name = "checkMpsC";
            this.checkMpsC.Size = new System.Drawing.Size(88, 17);
            this.checkMpsC.TabIndex = 1;
            this.checkMpsC.Text = "C категория";
            this.checkMpsC.UseVisualStyleBackColor = true;
            // 
            // checkMpsB
            // 
            this.checkMpsB.AutoSize = true;
            this.checkMpsB.Location = new System.Drawing.Point(6, 25);
            this.checkMpsB.Name = "checkMpsB";
            this.checkMpsB.Size = new System.Drawing.Size(88, 17);
            this.checkMpsB.TabIndex = 0;
            this.checkMpsB.Text = "B категория";
            this.checkMpsB.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.textImeF);
            this.groupBox1.Controls.Add(this.textImeB);
            this.groupBox1.Controls.Add(this.textImeL);
            this.groupBox1.Location = new System.Drawing.Point(9, 59);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(175, 152);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Име";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(13, 100);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(56, 13);
            this.label5.TabIndex = 5;
            this.label5.Text = "Фамилно";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(13, 58);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(47, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "Бащино";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(38, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Лично";
            // 
            // textImeF
            // 
            this.textImeF.Location = new System.Drawing.Point(16, 116);
            this.textImeF.MaxLength = 20;
            this.textImeF.Name = "textImeF";
            this.textImeF.Size = new System.Drawing.Size(142, 20);
            this.textImeF.TabIndex = 2;
            // 
            // textImeB
            // 
            this.textImeB.Location = new System.Drawing.Point(16, 74);
            this.textImeB.MaxLength = 20;
            this.textImeB.Name = "textImeB";
            this.textImeB.Size = new System.Drawing.Size(142, 20);
            this.textImeB.TabIndex = 1;
            // 
            // textImeL
            // 
            this.textImeL.Location = new System.Drawing.Point(16, 34);
            this.textImeL.MaxLength = 20;
            this.textImeL.Name = "textImeL";
            this.textImeL.Size = new System.Drawing.Size(142, 20);
            this.textImeL.TabIndex = 0;
            // 
            // textKontr2
            // 
            this.textKontr2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.textKontr2.Location = new System.Drawing.Point(9, 34);
            this.textKontr2.Name = "textKontr2";
            this.textKontr2.ReadOnly = true;
            this.textKontr2.Size = new System.Drawing.Size(165, 22);
            this.textKontr2.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Към контрагент";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox3);
            this.tabPage2.Controls.Add(this.label19);
            this.tabPage2.Controls.Add(this.label18);
            this.tabPage2.Controls.Add(this.textTelDyrjava);
            this.tabPage2.Controls.Add(this.textTelGrad);
            this.tabPage2.Controls.Add(this.label17);
            this.tabPage2.Controls.Add(this.label16);
            this.tabPage2.Controls.Add(this.textOperator);
            this.tabPage2.Controls.Add(this.textTelefon);
            this.tabPage2.Controls.Add(this.buttonSaveTelefon);
            this.tabPage2.Controls.Add(this.comboLice);
            this.tabPage2.Controls.Add(this.label15);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(614, 389);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Телефони";
            this.tabPage2.UseVisualStyleBackColor = true;
            this.tabPage2.Enter += new System.EventHandler(this.tabPage2_Enter);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.radioStac);
            this.groupBox3.Controls.Add(this.radioMob);
            this.groupBox3.Location = new System.Drawing.Point(19, 183);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(121, 72);
            this.groupBox3.TabIndex = 11;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Вид";
            // 
            // radioStac
            // 
            this.radioStac.AutoSize = true;
            this.radioStac.Location = new System.Drawing.Point(6, 42);
            this.radioStac.Name = "radioStac";
            this.radioStac.Size = new System.Drawing.Size(91, 17);
            this.radioStac.TabIndex = 1;
            this.radioStac.Text = "Стационарен";
            this.radioStac.UseVisualStyleBackColor = true;
            // 
            // radioMob
            // 
            this.radioMob.AutoSize = true;
            this.radioMob.Checked = true;
            this.radioMob.Location = new System.Drawing.Point(6, 19);
            this.radioMob.Name = "radioMob";
            this.radioMob.Size = new System.Drawing.Size(70, 17);
            this.radioMob.TabIndex = 0;
            this.radioMob.TabStop = true;
            this.radioMob.Text = "Мобилен";
            this.radioMob.UseVisualStyleBackColor = true;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(134, 125);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(55, 13);
            this.label19.TabIndex = 10;
            this.label19.Text = "Държава";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(16, 125);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(31, 13);
            this.label18.TabIndex = 9;
            this.label18.Text = "Град";
            // 
            // textTelDyrjava
            // 
            this.textTelDyrjava.Location = new System.Drawing.Point(137, 141);
            this.textTelDyrjava.MaxLength = 30;
            this.textTelDyrjava.Name = "textTelDyrjava";
            this.textTelDyrjava.Size = new System.Drawing.Size(100, 20);
            this.textTelDyrjava.TabIndex = 8;
            // 
            // textTelGrad
            // 
            this.textTelGrad.Location = new System.Drawing.Point(19, 141);
            this.textTelGrad.MaxLength = 40;
            this.textTelGrad.Name = "textTelGrad";
            this.textTelGrad.Size = new System.Drawing.Size(100, 20);
            this.textTelGrad.TabIndex = 7;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(134, 72);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(56, 13);
            this.label17.TabIndex = 6;
            this.label17.Text = "Оператор";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(16, 72);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(52, 13);
            this.label16.TabIndex = 5;
            this.label16.Text = "Телефон";
            // 
            // textOperator
            // 
            this.textOperator.Location = new System.Drawing.Point(137, 88);
            this.textOperator.MaxLength = 30;
            this.textOperator.Name = "textOperator";
            this.textOperator.Size = new System.Drawing.Size(100, 20);
            this.textOperator.TabIndex = 4;
            // 
            // textTelefon
            // 
            this.textTelefon.Location = new System.Drawing.Point(19, 88);
            this.textTelefon.MaxLength = 40;
            this.textTelefon.Name = "textTelefon";
            this.textTelefon.Size = new System.Drawing.Size(100, 20);
            this.textTelefon.TabIndex = 3;
            // 
            // buttonSaveTelefon
            // 
            this.buttonSaveTelefon.Image = global::EvteLin.Properties.Resources.save;
            this.buttonSaveTelefon.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSaveTelefon.Location = new System.Drawing.Point(19, 327);
            this.buttonSaveTelefon.Name = "buttonSaveTelefon";
            this.buttonSaveTelefon.Size = new System.Drawing.Size(96, 39);
            this.buttonSaveTelefon.TabIndex = 2;
            this.buttonSaveTelefon.Text = "Запази  ";
            this.buttonSaveTelefon.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSaveTelefon.UseVisualStyleBackColor = true;
            this.buttonSaveTelefon.Click += new System.EventHandler(this.buttonSaveTelefon_Click);
            // 
            // comboLice
            // 
            this.comboLice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLice.FormattingEnabled = true;
            this.comboLice.Location = new System.Drawing.Point(19, 34);
            this.comboLice.Name = "comboLice";
            this.comboLice.Size = new System.Drawing.Size(121, 21);
            this.comboLice.TabIndex = 1;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(16, 18);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(88, 13);
            this.label15.TabIndex = 0;
            this.label15.Text = "Лице за връзка";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.buttonPhoneDelete);
            this.tabPage3.Controls.Add(this.buttonLoad);
            this.tabPage3.Controls.Add(this.dataTelefoni);
            this.tabPage3.Controls.Add(this.label14);
            this.tabPage3.Controls.Add(this.comboKontr);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(614, 389);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Телефонен указател";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // buttonLoad
            // 
            this.buttonLoad.Image = global::EvteLin.Properties.Resources.bar_chart;
            this.buttonLoad.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonLoad.Location = new System.Drawing.Point(508, 3);
            this.buttonLoad.Name = "buttonLoad";
            this.buttonLoad.Size = new System.Drawing.Size(98, 41);
            this.buttonLoad.TabIndex = 3;
            this.buttonLoad.Text = "Направи  справка";
            this.buttonLoad.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonLoad.UseVisualStyleBackColor = true;
            this.buttonLoad.Click += new System.EventHandler(this.buttonLoad_Click);
            // 
            // dataTelefoni
            // 
            this.dataTelefoni.AllowUserToAddRows = false;
            this.dataTelefoni.AllowUserToDeleteRows = false;
            this.dataTelefoni.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataTelefoni.Location = new System.Drawing.Point(6, 50);
            this.dataTelefoni.Name = "dataTelefoni";
            this.dataTelefoni.ReadOnly = true;
            this.dataTelefoni.Size = new System.Drawing.Size(600, 299);
            this.dataTelefoni.TabIndex = 2;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(3, 7);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(65, 13);
            this.label14.TabIndex = 1;
            this.label14.Text = "Контрагент";
            // 
            // comboKontr
            // 
            this.comboKontr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboKontr.FormattingEnabled = true;
            this.comboKontr.Location = new System.Drawing.Point(6, 23);
            this.comboKontr.Name = "comboKontr";
            this.comboKontr.Size = new System.Drawing.Size(162, 21);
            this.comboKontr.TabIndex = 0;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new System.Drawing.Point(0, 420);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(624, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // buttonPhoneDelete
            // 
            this.buttonPhoneDelete.Location = new System.Drawing.Point(531, 355);
            this.buttonPhoneDelete.Name = "buttonPhoneDelete";
            this.buttonPhoneDelete.Size = new System.Drawing.Size(75, 23);
            this.buttonPhoneDelete.TabIndex = 4;
            this.buttonPhoneDelete.Text = "Изтрий";
            this.buttonPhoneDelete.UseVisualStyleBackColor = true;
            this.buttonPhoneDelete.Click += new System.EventHandler(this.buttonPhoneDelete_Click);
            // 
            // telefonenUkazForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 442);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.tabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "telefonenUkazForm";
            this.Text = "Телефонен указател";
            this.Load += new System.EventHandler(this.telefonenUkazForm_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataLica)).EndInit();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataTelefoni)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.DataGridView dataLica;
        private System.Windows.Forms.TextBox textKontr;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TextBox textKontr2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox checkMpsD;
        private System.Windows.Forms.CheckBox checkMpsC;
        private System.Windows.Forms.CheckBox checkMpsB;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textImeF;
        private System.Windows.Forms.TextBox textImeB;
        private System.Windows.Forms.TextBox textImeL;
        private System.Windows.Forms.TextBox textAdresJivee;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textAdresRabota;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textEmail;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textGrad;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button buttonSaveLice;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox textObrazovanie;
        private System.Windows.Forms.TextBox textAdresPoshta;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button buttonDeleteLice;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox textZabelejka;
        private System.Windows.Forms.TextBox textKomentar;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button buttonLoad;
        private System.Windows.Forms.DataGridView dataTelefoni;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox comboKontr;
        private System.Windows.Forms.ComboBox comboLice;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Button buttonSaveTelefon;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton radioStac;
        private System.Windows.Forms.RadioButton radioMob;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox textTelDyrjava;
        private System.Windows.Forms.TextBox textTelGrad;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox textOperator;
        private System.Windows.Forms.TextBox textTelefon;
        private System.Windows.Forms.TextBox textDlyjnost;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Button buttonPhoneDelete;
    }
}
