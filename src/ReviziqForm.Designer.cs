using System.Windows.Forms;
using EvteLin.Properties;

namespace EvteLin
{
    partial class ReviziqForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReviziqForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.SpravkaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stokiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ревизииToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.сортиранеToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.сортирайСтокиПоАзбученРедToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.сортирайСтокиПоКодToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.принтирайToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ProtokolReviziqToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.dateTime = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.textKomentar = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboSklad = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.comboMagazin = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.comboRabMqsto = new System.Windows.Forms.ComboBox();
            this.comboSlujitel = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.textBarkod = new System.Windows.Forms.TextBox();
            this.comboStoki = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textPrebroeni = new System.Windows.Forms.TextBox();
            this.comboMerniEd = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.textIzchisleni = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.comboVina = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.comboPrichina = new System.Windows.Forms.ComboBox();
            this.checkKorigirai = new System.Windows.Forms.CheckBox();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.dataGrid = new System.Windows.Forms.DataGridView();
            this.stoka = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.prebroeni = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Merni_ed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.izchisleni = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.vina = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.prichina = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.korigiri = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonSave = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.com = new System.Data.Odbc.OdbcCommand();
            this.con = new System.Data.Odbc.OdbcConnection();
            this.menuStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SpravkaToolStripMenuItem,
            this.сортиранеToolStripMenuItem,
            this.принтирайToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(784, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menuStrip1_ItemClicked);
            // 
            // SpravkaToolStripMenuItem
            // 
            this.SpravkaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.stokiToolStripMenuItem,
            this.ревизииToolStripMenuItem});
            this.SpravkaToolStripMenuItem.Name = "SpravkaToolStripMenuItem";
            this.SpravkaToolStripMenuItem.Size = new System.Drawing.Size(65, 20);
            this.SpravkaToolStripMenuItem.Text = "Справка";
            // 
            // stokiToolStripMenuItem
            // 
            this.stokiToolStripMenuItem.Name = "stokiToolStripMenuItem";
            this.stokiToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
            this.stokiToolStripMenuItem.Text = "Стоки";
            this.stokiToolStripMenuItem.Click += new System.EventHandler(this.stokiToolStripMenuItem_Click);
            // 
            // ревизииToolStripMenuItem
            // 
            this.ревизииToolStripMenuItem.Name = "ревизииToolStripMenuItem";
            this.ревизииToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
            this.ревизииToolStripMenuItem.Text = "Ревизии";
            this.ревизииToolStripMenuItem.Click += new System.EventHandler(this.ревизииToolStripMenuItem_Click);
            // 
            // сортиранеToolStripMenuItem
            // 
            this.сортиранеToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.сортирайСтокиПоАзбученРедToolStripMenuItem,
            this.сортирайСтокиПоКодToolStripMenuItem});
            this.сортиранеToolStripMenuItem.Name = "сортиранеToolStripMenuItem";
            this.сортиранеToolStripMenuItem.Size = new System.Drawing.Size(79, 20);
            this.сортиранеToolStripMenuItem.Text = "Сортиране";
            // 
            // сортирайСтокиПоАзбученРедToolStripMenuItem
            // 
            this.сортирайСтокиПоАзбученРедToolStripMenuItem.Name = "сортирайСтокиПоАзбученРедToolStripMenuItem";
            this.сортирайСтокиПоАзбученРедToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
            this.сортирайСтокиПоАзбученРедToolStripMenuItem.Text = "Сортирай стоки по азбучен ред";
            this.сортирайСтокиПоАзбученРедToolStripMenuItem.Click += new System.EventHandler(this.сортирайСтокиПоАзбученРедToolStripMenuItem_Click);
            // 
            // сортирайСтокиПоКодToolStripMenuItem
            // 
            this.сортирайСтокиПоКодToolStripMenuItem.Name = "сортирайСтокиПоКодToolStripMenuItem";
            this.сортирайСтокиПоКодToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
            this.сортирайСтокиПоКодToolStripMenuItem.Text = "Сортирай стоки по код";
            this.сортирайСтокиПоКодToolStripMenuItem.Click += new System.EventHandler(this.сортирайСтокиПоКодToolStripMenuItem_Click);
            // 
            // принтирайToolStripMenuItem
            // 
            this.принтирайToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ProtokolReviziqToolStripMenuItem});
            this.принтирайToolStripMenuItem.Name = "принтирайToolStripMenuItem";
            this.принтирайToolStripMenuItem.Size = new System.Drawing.Size(81, 20);
            this.принтирайToolStripMenuItem.Text = "Принтирай";
            // 
            // ProtokolReviziqToolStripMenuItem
            // 
            this.ProtokolReviziqToolStripMenuItem.Name = "ProtokolReviziqToolStripMenuItem";
            this.ProtokolReviziqToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.ProtokolReviziqToolStripMenuItem.Text = "Протокол за ревизия";
            this.ProtokolReviziqToolStripMenuItem.Click += new System.EventHandler(this.ProtokolReviziqToolStripMenuItem_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(27, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Дата";
            // 
            // dateTime
            // 
            this.dateTime.Location = new System.Drawing.Point(68, 33);
            this.dateTime.Name = "dateTime";
            this.dateTime.Size = new System.Drawing.Size(142, 20);
            this.dateTime.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 63);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Коментар";
            // 
            // textKomentar
            // 
            this.textKomentar.Location = new System.Drawing.Point(68, 60);
            this.textKomentar.MaxLength = 80;
            this.textKomentar.Name = "textKomentar";
            this.textKomentar.Size = new System.Drawing.Size(142, 20);
            this.textKomentar.TabIndex = 2;
            this.textKomentar.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textKomentar_KeyDown);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(234, 39);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(38, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Склад";
            // 
            // comboSklad
            // 
            this.comboSklad.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSklad.FormattingEnabled = true;
            this.comboSklad.Location = new System.Drawing.Point(278, 32);
            this.comboSklad.Name = "comboSklad";
            this.comboSklad.Size = new System.Drawing.Size(140, 21);
            this.comboSklad.TabIndex = 3;
            this.comboSklad.SelectedIndexChanged += new System.EventHandler(this.comboSklad_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(221, 61);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(51, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Магазин";
            // 
            // comboMagazin
            // 
            this.comboMagazin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMagazin.FormattingEnabled = true;
            this.comboMagazin.Location = new System.Drawing.Point(278, 58);
            this.comboMagazin.Name = "comboMagazin";
            this.comboMagazin.Size = new System.Drawing.Size(140, 21);
            this.comboMagazin.TabIndex = 4;
            this.comboMagazin.SelectedIndexChanged += new System.EventHandler(this.comboMagazin_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(441, 35);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(63, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "Раб. място";
            // 
            // comboRabMqsto
            // 
            this.comboRabMqsto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRabMqsto.FormattingEnabled = true;
            this.comboRabMqsto.Location = new System.Drawing.Point(510, 32);
            this.comboRabMqsto.Name = "comboRabMqsto";
            this.comboRabMqsto.Size = new System.Drawing.Size(124, 21);
            this.comboRabMqsto.TabIndex = 5;
            // 
            // comboSlujitel
            // 
            this.comboSlujitel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSlujitel.FormattingEnabled = true;
            this.comboSlujitel.Location = new System.Drawing.Point(510, 59);
            this.comboSlujitel.Name = "comboSlujitel";
            this.comboSlujitel.Size = new System.Drawing.Size(124, 21);
            this.comboSlujitel.TabIndex = 6;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(448, 63);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(0, 13);
            this.label6.TabIndex = 12;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(448, 62);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(56, 13);
            this.label7.TabIndex = 13;
            this.label7.Text = "Служител";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pictureBox1);
            this.groupBox1.Controls.Add(this.textBarkod);
            this.groupBox1.Location = new System.Drawing.Point(649, 22);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(125, 65);
            this.groupBox1.TabIndex = 14;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Баркод";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(25, 42);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(80, 18);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // textBarkod
            // 
            this.textBarkod.Location = new System.Drawing.Point(6, 19);
            this.textBarkod.Name = "textBarkod";
            this.textBarkod.Size = new System.Drawing.Size(112, 20);
            this.textBarkod.TabIndex = 7;
            this.textBarkod.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBarkod_KeyDown);
            this.textBarkod.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBarkod_KeyPress);
            // 
            // comboStoki
            // 
            this.comboStoki.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.comboStoki.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.comboStoki.DropDownWidth = 250;
            this.comboStoki.FormattingEnabled = true;
            this.comboStoki.Location = new System.Drawing.Point(9, 108);
            this.comboStoki.Name = "comboStoki";
            this.comboStoki.Size = new System.Drawing.Size(163, 21);
            this.comboStoki.TabIndex = 8;
            this.comboStoki.SelectedIndexChanged += new System.EventHandler(this.comboStoki_SelectedIndexChanged);
            this.comboStoki.TextChanged += new System.EventHandler(this.comboStoki_TextChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 92);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(37, 13);
            this.label8.TabIndex = 16;
            this.label8.Text = "Стока";
            // 
            // textPrebroeni
            // 
            this.textPrebroeni.Location = new System.Drawing.Point(178, 108);
            this.textPrebroeni.MaxLength = 15;
            this.textPrebroeni.Name = "textPrebroeni";
            this.textPrebroeni.Size = new System.Drawing.Size(57, 20);
            this.textPrebroeni.TabIndex = 9;
            this.textPrebroeni.TextChanged += new System.EventHandler(this.textPrebroeni_TextChanged);
            // 
            // comboMerniEd
            // 
            this.comboMerniEd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMerniEd.FormattingEnabled = true;
            this.comboMerniEd.Location = new System.Drawing.Point(237, 108);
            this.comboMerniEd.Name = "comboMerniEd";
            this.comboMerniEd.Size = new System.Drawing.Size(65, 21);
            this.comboMerniEd.TabIndex = 10;
            this.comboMerniEd.SelectedIndexChanged += new System.EventHandler(this.comboMerniEd_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(175, 92);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(63, 13);
            this.label9.TabIndex = 19;
            this.label9.Text = "Преброени";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(244, 92);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(58, 13);
            this.label10.TabIndex = 20;
            this.label10.Text = "Мерни ед.";
            // 
            // textIzchisleni
            // 
            this.textIzchisleni.Enabled = false;
            this.textIzchisleni.Location = new System.Drawing.Point(303, 108);
            this.textIzchisleni.MaxLength = 15;
            this.textIzchisleni.Name = "textIzchisleni";
            this.textIzchisleni.Size = new System.Drawing.Size(67, 20);
            this.textIzchisleni.TabIndex = 11;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(308, 92);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(62, 13);
            this.label11.TabIndex = 22;
            this.label11.Text = "Изчислени";
            // 
            // comboVina
            // 
            this.comboVina.FormattingEnabled = true;
            this.comboVina.Location = new System.Drawing.Point(376, 108);
            this.comboVina.MaxLength = 50;
            this.comboVina.Name = "comboVina";
            this.comboVina.Size = new System.Drawing.Size(130, 21);
            this.comboVina.TabIndex = 12;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(376, 95);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(63, 13);
            this.label12.TabIndex = 24;
            this.label12.Text = "По вина на";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(507, 92);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(121, 13);
            this.label13.TabIndex = 25;
            this.label13.Text = "Причина за разликата";
            // 
            // comboPrichina
            // 
            this.comboPrichina.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPrichina.FormattingEnabled = true;
            this.comboPrichina.Location = new System.Drawing.Point(510, 108);
            this.comboPrichina.Name = "comboPrichina";
            this.comboPrichina.Size = new System.Drawing.Size(110, 21);
            this.comboPrichina.TabIndex = 13;
            // 
            // checkKorigirai
            // 
            this.checkKorigirai.AutoSize = true;
            this.checkKorigirai.Checked = true;
            this.checkKorigirai.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkKorigirai.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.checkKorigirai.Location = new System.Drawing.Point(626, 112);
            this.checkKorigirai.Name = "checkKorigirai";
            this.checkKorigirai.Size = new System.Drawing.Size(89, 17);
            this.checkKorigirai.TabIndex = 14;
            this.checkKorigirai.Text = "Коригирай";
            this.checkKorigirai.UseVisualStyleBackColor = true;
            // 
            // buttonAdd
            // 
            this.buttonAdd.Image = global::EvteLin.Properties.Resources.add_small;
            this.buttonAdd.Location = new System.Drawing.Point(719, 106);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(27, 27);
            this.buttonAdd.TabIndex = 15;
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.SizeChanged += new System.EventHandler(this.buttonAdd_SizeChanged);
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonRemove
            // 
            this.buttonRemove.Image = global::EvteLin.Properties.Resources.remove_small;
            this.buttonRemove.Location = new System.Drawing.Point(752, 106);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(27, 27);
            this.buttonRemove.TabIndex = 16;
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // dataGrid
            // 
            this.dataGrid.AllowUserToAddRows = false;
            this.dataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.stoka,
            this.prebroeni,
            this.Merni_ed,
            this.izchisleni,
            this.vina,
            this.prichina,
            this.korigiri});
            this.dataGrid.Location = new System.Drawing.Point(0, 135);
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.Size = new System.Drawing.Size(784, 347);
            this.dataGrid.TabIndex = 30;
            this.dataGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGrid_CellContentClick);
            // 
            // stoka
            // 
            this.stoka.HeaderText = "Стока";
            this.stoka.Name = "stoka";
            this.stoka.Width = 130;
            // 
            // prebroeni
            // 
            this.prebroeni.HeaderText = "Преброени";
            this.prebroeni.Name = "prebroeni";
            this.prebroeni.Width = 70;
            // 
            // Merni_ed
            // 
            this.Merni_ed.HeaderText = "Мерни ед.";
            this.Merni_ed.Name = "Merni_ed";
            this.Merni_ed.Width = 60;
            // 
            // izchisleni
            // 
            this.izchisleni.HeaderText = "Изчислени";
            this.izchisleni.Name = "izchisleni";
            this.izchisleni.Width = 65;
            // 
            // vina
            // 
            this.vina.HeaderText = "Вина";
            this.vina.Name = "vina";
            this.vina.Width = 130;
            // 
            // prichina
            // 
            this.prichina.HeaderText = "Прчина";
            this.prichina.Name = "prichina";
            this.prichina.Width = 120;
            // 
            // korigiri
            // 
            this.korigiri.HeaderText = "Коригирай";
            this.korigiri.Name = "korigiri";
            this.korigiri.Width = 85;
            // 
            // buttonSave
            // 
            this.buttonSave.Image = global::EvteLin.Properties.Resources.save;
            this.buttonSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSave.Location = new System.Drawing.Point(674, 488);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(105, 37);
            this.buttonSave.TabIndex = 17;
            this.buttonSave.Text = "Запази   ";
            this.buttonSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.SizeChanged += new System.EventHandler(this.buttonSave_SizeChanged);
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new System.Drawing.Point(0, 540);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(784, 22);
            this.statusStrip1.TabIndex = 32;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // con
            // 
            this.com.Connection = con;
            // 
            // ReviziqForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.dataGrid);
            this.Controls.Add(this.buttonRemove);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.checkKorigirai);
            this.Controls.Add(this.comboPrichina);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.comboVina);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.textIzchisleni);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.comboMerniEd);
            this.Controls.Add(this.textPrebroeni);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.comboStoki);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.comboSlujitel);
            this.Controls.Add(this.comboRabMqsto);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.comboMagazin);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.comboSklad);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textKomentar);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dateTime);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "ReviziqForm";
            this.Text = "Ревизия на склад";
            this.Load += new System.EventHandler(this.ReviziqForm_Load);
            this.SizeChanged += new System.EventHandler(this.ReviziqForm_SizeChanged);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private MenuStrip menuStrip1;
        private Label label1;
        private DateTimePicker dateTime;
        private Label label2;
        private TextBox textKomentar;
        private Label label3;
        private ComboBox comboSklad;
        private Label label4;
        private ComboBox comboMagazin;
        private Label label5;
        private ComboBox comboRabMqsto;
        private ComboBox comboSlujitel;
        private Label label6;
        private Label label7;
        private GroupBox groupBox1;
        private PictureBox pictureBox1;
        private TextBox textBarkod;
        private ComboBox comboStoki;
        private Label label8;
        private TextBox textPrebroeni;
        private ComboBox comboMerniEd;
        private Label label9;
        private Label label10;
        private TextBox textIzchisleni;
        private Label label11;
        private ComboBox comboVina;
        private Label label12;
        private Label label13;
        private ComboBox comboPrichina;
        private CheckBox checkKorigirai;
        private Button buttonAdd;
        private Button buttonRemove;
        private DataGridView dataGrid;
        private Button buttonSave;
        private StatusStrip statusStrip1;
        private System.Data.Odbc.OdbcCommand com;
        private System.Data.Odbc.OdbcConnection con;
        private DataGridViewTextBoxColumn stoka;
        private DataGridViewTextBoxColumn prebroeni;
        private DataGridViewTextBoxColumn Merni_ed;
        private DataGridViewTextBoxColumn izchisleni;
        private DataGridViewTextBoxColumn vina;
        private DataGridViewTextBoxColumn prichina;
        private DataGridViewTextBoxColumn korigiri;
        private ToolStripMenuItem SpravkaToolStripMenuItem;
        private ToolStripMenuItem stokiToolStripMenuItem;
        private ToolStripMenuItem ревизииToolStripMenuItem;
        private ToolStripMenuItem сортиранеToolStripMenuItem;
        private ToolStripMenuItem сортирайСтокиПоАзбученРедToolStripMenuItem;
        private ToolStripMenuItem сортирайСтокиПоКодToolStripMenuItem;
        private ToolStripMenuItem принтирайToolStripMenuItem;
        private ToolStripMenuItem ProtokolReviziqToolStripMenuItem;

        public ReviziqForm()
        {
            InitializeComponent();
        }
    }
}
