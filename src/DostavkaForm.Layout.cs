/*
 * Builds the form's menus, header pickers, item-entry row, grid and totals panel, and wires
 * control events to handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Odbc;
using System.Drawing;
using System.Windows.Forms;
using EvteLin.Properties;
using Font = System.Drawing.Font;

namespace EvteLin
{
    public partial class DostavkaForm : Form
    {
        /// <summary>
        /// Layout stays suspended until every control is added; the grid's CellClick and
        /// CellDoubleClick share one handler.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DostavkaForm));
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.tekushtaProdajbaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newSaleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadSaleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.doneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.undoneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.razpredeliRazhodToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LoadFromXMLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.spravkiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stokiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.grupiStokiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ZameniToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FindDostavchikToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.импортНаToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fakturiraneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.IzdFakturaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.цениToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PosledniDostavniToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PromeniProdToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.сортирайToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.сортирайСтокиПоИмеToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.сортирайСтокиПоКодToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AddRazhodToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.textNomer = new System.Windows.Forms.TextBox();
            this.labelNomer = new System.Windows.Forms.Label();
            this.dateTime = new System.Windows.Forms.DateTimePicker();
            this.comboKontragent = new System.Windows.Forms.ComboBox();
            this.comboMagazin = new System.Windows.Forms.ComboBox();
            this.comboSlujitel = new System.Windows.Forms.ComboBox();
            this.comboSklad = new System.Windows.Forms.ComboBox();
            this.comboRabMqsto = new System.Windows.Forms.ComboBox();
            this.labelKontragent = new System.Windows.Forms.Label();
            this.labelMagazin = new System.Windows.Forms.Label();
            this.labelSlujitel = new System.Windows.Forms.Label();
            this.labelSklad = new System.Windows.Forms.Label();
            this.labelRabMqsto = new System.Windows.Forms.Label();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.panel = new System.Windows.Forms.Panel();
            this.labelDone = new System.Windows.Forms.Label();
            this.dateDeadLinePick = new System.Windows.Forms.DateTimePicker();
            this.labelDeadLine = new System.Windows.Forms.Label();
            this.labelValuta = new System.Windows.Forms.Label();
            this.comboObshtoValuta = new System.Windows.Forms.ComboBox();
            this.labelTotal = new System.Windows.Forms.Label();
            this.buttonPay = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.labelDDS = new System.Windows.Forms.Label();
            this.labelTO = new System.Windows.Forms.Label();
            this.textStoinostDDS = new System.Windows.Forms.TextBox();
            this.textTyrgOtstypka = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.labelCena = new System.Windows.Forms.Label();
            this.textSmetkaDDS = new System.Windows.Forms.TextBox();
            this.textSmetka = new System.Windows.Forms.TextBox();
            this.textKolichestvo = new System.Windows.Forms.TextBox();
            this.comboStoki = new System.Windows.Forms.ComboBox();
            this.comboMerniEd = new System.Windows.Forms.ComboBox();
            this.comboValuti = new System.Windows.Forms.ComboBox();
            this.textEdCena = new System.Windows.Forms.TextBox();
            this.textDDSprocent = new System.Windows.Forms.TextBox();
            this.textEd_cena_dds = new System.Windows.Forms.TextBox();
            this.textTO = new System.Windows.Forms.TextBox();
            this.con = new System.Data.Odbc.OdbcConnection();
            this.Command = new System.Data.Odbc.OdbcCommand();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.groupBarkod = new System.Windows.Forms.GroupBox();
            this.checkDobavi = new System.Windows.Forms.CheckBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.textPoDok = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.comboVid = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.stoka = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Kolichestvo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.merna_edinica = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Ed_cena = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DDS_procent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed_cena_dds = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.valuta = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.TO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cena = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cena_dds = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cena_TO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cena_dds_to = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SerialNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Kod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.menuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.panel.SuspendLayout();
            this.groupBarkod.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new ToolStripItem[] {
            this.tekushtaProdajbaToolStripMenuItem,
            this.spravkiToolStripMenuItem,
            this.fakturiraneToolStripMenuItem,
            this.цениToolStripMenuItem,
            this.сортирайToolStripMenuItem,
            this.AddRazhodToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(787, 24);
            this.menuStrip.TabIndex = 22;
            this.menuStrip.Text = "menuStrip1";
            // 
            // tekushtaProdajbaToolStripMenuItem
            // 
            this.tekushtaProdajbaToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.newSaleToolStripMenuItem,
            this.loadSaleToolStripMenuItem,
            this.doneToolStripMenuItem,
            this.undoneToolStripMenuItem,
            this.razpredeliRazhodToolStripMenuItem,
            this.LoadFromXMLToolStripMenuItem,
            this.closeToolStripMenuItem});
            this.tekushtaProdajbaToolStripMenuItem.Name = "tekushtaProdajbaToolStripMenuItem";
            this.tekushtaProdajbaToolStripMenuItem.Size = new System.Drawing.Size(69, 20);
            this.tekushtaProdajbaToolStripMenuItem.Text = "Доставка";
            // 
            // newSaleToolStripMenuItem
            // 
            this.newSaleToolStripMenuItem.Name = "newSaleToolStripMenuItem";
            this.newSaleToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.newSaleToolStripMenuItem.Text = "Нова доставка";
            this.newSaleToolStripMenuItem.Click += new System.EventHandler(this.newSaleToolStripMenuItem_Click);
            // 
            // loadSaleToolStripMenuItem
            // 
            this.loadSaleToolStripMenuItem.Name = "loadSaleToolStripMenuItem";
            this.loadSaleToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.loadSaleToolStripMenuItem.Text = "Зареди стара";
            this.loadSaleToolStripMenuItem.Click += new System.EventHandler(this.loadSaleToolStripMenuItem_Click);
            // 
            // doneToolStripMenuItem
            // 
            this.doneToolStripMenuItem.Name = "doneToolStripMenuItem";
            this.doneToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.doneToolStripMenuItem.Text = "Приключи";
            this.doneToolStripMenuItem.Click += new System.EventHandler(this.doneToolStripMenuItem_Click);
            // 
            // undoneToolStripMenuItem
            // 
            this.undoneToolStripMenuItem.Name = "undoneToolStripMenuItem";
            this.undoneToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.undoneToolStripMenuItem.Text = "Отключи";
            this.undoneToolStripMenuItem.Click += new System.EventHandler(this.undoneToolStripMenuItem_Click);
            // 
            // razpredeliRazhodToolStripMenuItem
            // 
            this.razpredeliRazhodToolStripMenuItem.Name = "razpredeliRazhodToolStripMenuItem";
            this.razpredeliRazhodToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.razpredeliRazhodToolStripMenuItem.Text = "Разпредели разход";
            this.razpredeliRazhodToolStripMenuItem.Click += new System.EventHandler(this.razpredeliRazhodToolStripMenuItem_Click);
            // 
            // LoadFromXMLToolStripMenuItem
            // 
            this.LoadFromXMLToolStripMenuItem.Name = "LoadFromXMLToolStripMenuItem";
            this.LoadFromXMLToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.LoadFromXMLToolStripMenuItem.Text = "Зареди от XML";
            this.LoadFromXMLToolStripMenuItem.Click += new System.EventHandler(this.LoadFromXMLToolStripMenuItem_Click);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.closeToolStripMenuItem.Text = "Затвори";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // spravkiToolStripMenuItem
            // 
            this.spravkiToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.stokiToolStripMenuItem,
            this.grupiStokiToolStripMenuItem,
            this.ZameniToolStripMenuItem,
            this.FindDostavchikToolStripMenuItem,
            this.импортНаToolStripMenuItem});
            this.spravkiToolStripMenuItem.Name = "spravkiToolStripMenuItem";
            this.spravkiToolStripMenuItem.Size = new System.Drawing.Size(66, 20);
            this.spravkiToolStripMenuItem.Text = "Справки";
            // 
            // stokiToolStripMenuItem
            // 
            this.stokiToolStripMenuItem.Name = "stokiToolStripMenuItem";
            this.stokiToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.stokiToolStripMenuItem.Text = "Стоки";
            this.stokiToolStripMenuItem.Click += new System.EventHandler(this.stokiToolStripMenuItem_Click);
            // 
            // grupiStokiToolStripMenuItem
            // 
            this.grupiStokiToolStripMenuItem.Name = "grupiStokiToolStripMenuItem";
            this.grupiStokiToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.grupiStokiToolStripMenuItem.Text = "Групи стоки";
            this.grupiStokiToolStripMenuItem.Click += new System.EventHandler(this.grupiStokiToolStripMenuItem_Click);
            // 
            // ZameniToolStripMenuItem
            // 
            this.ZameniToolStripMenuItem.Name = "ZameniToolStripMenuItem";
            this.ZameniToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.ZameniToolStripMenuItem.Text = "Взаимозаменяеми стоки";
            this.ZameniToolStripMenuItem.Click += new System.EventHandler(this.ZameniToolStripMenuItem_Click);
            // 
            // FindDostavchikToolStripMenuItem
            // 
            this.FindDostavchikToolStripMenuItem.Name = "FindDostavchikToolStripMenuItem";
            this.FindDostavchikToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.FindDostavchikToolStripMenuItem.Text = "Намери доставчик";
            this.FindDostavchikToolStripMenuItem.Click += new System.EventHandler(this.намериДоставчикToolStripMenuItem_Click);
            // 
            // импортНаToolStripMenuItem
            // 
            this.импортНаToolStripMenuItem.Name = "импортНаToolStripMenuItem";
            this.импортНаToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.импортНаToolStripMenuItem.Text = "Импорт чрез устройство";
            this.импортНаToolStripMenuItem.Click += new System.EventHandler(this.импортНаToolStripMenuItem_Click);
            // 
            // fakturiraneToolStripMenuItem
            // 
            this.fakturiraneToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.IzdFakturaToolStripMenuItem});
            this.fakturiraneToolStripMenuItem.Name = "fakturiraneToolStripMenuItem";
            this.fakturiraneToolStripMenuItem.Size = new System.Drawing.Size(81, 20);
            this.fakturiraneToolStripMenuItem.Text = "Принтирай";
            // 
            // IzdFakturaToolStripMenuItem
            // 
            this.IzdFakturaToolStripMenuItem.Name = "IzdFakturaToolStripMenuItem";
            this.IzdFakturaToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.IzdFakturaToolStripMenuItem.Text = "Издай Стокова Разписка";
            this.IzdFakturaToolStripMenuItem.Click += new System.EventHandler(this.IzdFakturaToolStripMenuItem_Click);
            // 
            // цениToolStripMenuItem
            // 
            this.цениToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.PosledniDostavniToolStripMenuItem,
            this.PromeniProdToolStripMenuItem});
            this.цениToolStripMenuItem.Name = "цениToolStripMenuItem";
            this.цениToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
            this.цениToolStripMenuItem.Text = "Цени";
            // 
            // PosledniDostavniToolStripMenuItem
            // 
            this.PosledniDostavniToolStripMenuItem.Name = "PosledniDostavniToolStripMenuItem";
            this.PosledniDostavniToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.PosledniDostavniToolStripMenuItem.Text = "Последни 5 доставни";
            this.PosledniDostavniToolStripMenuItem.Click += new System.EventHandler(this.PosledniDostavniToolStripMenuItem_Click);
            // 
            // PromeniProdToolStripMenuItem
            // 
            this.PromeniProdToolStripMenuItem.Name = "PromeniProdToolStripMenuItem";
            this.PromeniProdToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.PromeniProdToolStripMenuItem.Text = "Промени продажна";
            this.PromeniProdToolStripMenuItem.Click += new System.EventHandler(this.PromeniProdToolStripMenuItem_Click);
            // 
            // сортирайToolStripMenuItem
            // 
            this.сортирайToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.сортирайСтокиПоИмеToolStripMenuItem,
            this.сортирайСтокиПоКодToolStripMenuItem});
            this.сортирайToolStripMenuItem.Name = "сортирайToolStripMenuItem";
            this.сортирайToolStripMenuItem.Size = new System.Drawing.Size(73, 20);
            this.сортирайToolStripMenuItem.Text = "Сортирай";
            // 
            // сортирайСтокиПоИмеToolStripMenuItem
            // 
            this.сортирайСтокиПоИмеToolStripMenuItem.Name = "сортирайСтокиПоИмеToolStripMenuItem";
            this.сортирайСтокиПоИмеToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.сортирайСтокиПоИмеToolStripMenuItem.Text = "Сортирай стоки по име";
            this.сортирайСтокиПоИмеToolStripMenuItem.Click += new System.EventHandler(this.сортирайСтокиПоИмеToolStripMenuItem_Click);
            // 
            // сортирайСтокиПоКодToolStripMenuItem
            // 
            this.сортирайСтокиПоКодToolStripMenuItem.Name = "сортирайСтокиПоКодToolStripMenuItem";
            this.сортирайСтокиПоКодToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.сортирайСтокиПоКодToolStripMenuItem.Text = "Сортирай стоки по код";
            this.сортирайСтокиПоКодToolStripMenuItem.Click += new System.EventHandler(this.сортирайСтокиПоКодToolStripMenuItem_Click);
            // 
            // AddRazhodToolStripMenuItem
            // 
            this.AddRazhodToolStripMenuItem.Name = "AddRazhodToolStripMenuItem";
            this.AddRazhodToolStripMenuItem.Size = new System.Drawing.Size(99, 20);
            this.AddRazhodToolStripMenuItem.Text = "Добави разход";
            this.AddRazhodToolStripMenuItem.Click += new System.EventHandler(this.AddRazhodToolStripMenuItem_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Location = new System.Drawing.Point(0, 489);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(787, 22);
            this.statusStrip.TabIndex = 1;
            this.statusStrip.Text = "statusStrip1";
            // 
            // textNomer
            // 
            this.textNomer.Enabled = false;
            this.textNomer.Location = new System.Drawing.Point(12, 33);
            this.textNomer.Name = "textNomer";
            this.textNomer.Size = new System.Drawing.Size(45, 20);
            this.textNomer.TabIndex = 1;
            this.textNomer.Visible = false;
            // 
            // labelNomer
            // 
            this.labelNomer.AutoSize = true;
            this.labelNomer.Location = new System.Drawing.Point(10, 36);
            this.labelNomer.Name = "labelNomer";
            this.labelNomer.Size = new System.Drawing.Size(26, 13);
            this.labelNomer.TabIndex = 0;
            this.labelNomer.Text = "Вид";
            this.labelNomer.Visible = false;
            // 
            // dateTime
            // 
            this.dateTime.Location = new System.Drawing.Point(110, 32);
            this.dateTime.Name = "dateTime";
            this.dateTime.Size = new System.Drawing.Size(147, 20);
            this.dateTime.TabIndex = 0;
            // 
            // comboKontragent
            // 
            this.comboKontragent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboKontragent.FormattingEnabled = true;
            this.comboKontragent.Location = new System.Drawing.Point(110, 59);
            this.comboKontragent.Name = "comboKontragent";
            this.comboKontragent.Size = new System.Drawing.Size(147, 21);
            this.comboKontragent.TabIndex = 1;
            this.comboKontragent.SelectedIndexChanged += new System.EventHandler(this.comboKontragent_SelectedIndexChanged);
            // 
            // comboMagazin
            // 
            this.comboMagazin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMagazin.FormattingEnabled = true;
            this.comboMagazin.Location = new System.Drawing.Point(324, 31);
            this.comboMagazin.Name = "comboMagazin";
            this.comboMagazin.Size = new System.Drawing.Size(142, 21);
            this.comboMagazin.TabIndex = 2;
            this.comboMagazin.SelectedIndexChanged += new System.EventHandler(this.comboMagazin_SelectedIndexChanged);
            // 
            // comboSlujitel
            // 
            this.comboSlujitel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSlujitel.FormattingEnabled = true;
            this.comboSlujitel.Location = new System.Drawing.Point(324, 59);
            this.comboSlujitel.Name = "comboSlujitel";
            this.comboSlujitel.Size = new System.Drawing.Size(142, 21);
            this.comboSlujitel.TabIndex = 3;
            this.comboSlujitel.SelectedIndexChanged += new System.EventHandler(this.comboSlujitel_SelectedIndexChanged);
            // 
            // comboSklad
            // 
            this.comboSklad.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSklad.FormattingEnabled = true;
            this.comboSklad.Location = new System.Drawing.Point(539, 31);
            this.comboSklad.Name = "comboSklad";
            this.comboSklad.Size = new System.Drawing.Size(121, 21);
            this.comboSklad.TabIndex = 4;
            this.comboSklad.SelectedIndexChanged += new System.EventHandler(this.comboSklad_SelectedIndexChanged);
            // 
            // comboRabMqsto
            // 
            this.comboRabMqsto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRabMqsto.FormattingEnabled = true;
            this.comboRabMqsto.Location = new System.Drawing.Point(539, 59);
            this.comboRabMqsto.Name = "comboRabMqsto";
            this.comboRabMqsto.Size = new System.Drawing.Size(121, 21);
            this.comboRabMqsto.TabIndex = 5;
            this.comboRabMqsto.SelectedIndexChanged += new System.EventHandler(this.comboBox5_SelectedIndexChanged);
            // 
            // labelKontragent
            // 
            this.labelKontragent.AutoSize = true;
            this.labelKontragent.Location = new System.Drawing.Point(42, 62);
            this.labelKontragent.Name = "labelKontragent";
            this.labelKontragent.Size = new System.Drawing.Size(62, 13);
            this.labelKontragent.TabIndex = 0;
            this.labelKontragent.Text = "Доставчик";
            // 
            // labelMagazin
            // 
            this.labelMagazin.AutoSize = true;
            this.labelMagazin.Location = new System.Drawing.Point(267, 36);
            this.labelMagazin.Name = "labelMagazin";
            this.labelMagazin.Size = new System.Drawing.Size(51, 13);
            this.labelMagazin.TabIndex = 0;
            this.labelMagazin.Text = "Магазин";
            this.labelMagazin.Click += new System.EventHandler(this.label1_Click);
            // 
            // labelSlujitel
            // 
            this.labelSlujitel.AutoSize = true;
            this.labelSlujitel.Location = new System.Drawing.Point(262, 62);
            this.labelSlujitel.Name = "labelSlujitel";
            this.labelSlujitel.Size = new System.Drawing.Size(56, 13);
            this.labelSlujitel.TabIndex = 0;
            this.labelSlujitel.Text = "Служител";
            // 
            // labelSklad
            // 
            this.labelSklad.AutoSize = true;
            this.labelSklad.Location = new System.Drawing.Point(495, 36);
            this.labelSklad.Name = "labelSklad";
            this.labelSklad.Size = new System.Drawing.Size(38, 13);
            this.labelSklad.TabIndex = 0;
            this.labelSklad.Text = "Склад";
            // 
            // labelRabMqsto
            // 
            this.labelRabMqsto.AutoSize = true;
            this.labelRabMqsto.Location = new System.Drawing.Point(469, 62);
            this.labelRabMqsto.Name = "labelRabMqsto";
            this.labelRabMqsto.Size = new System.Drawing.Size(63, 13);
            this.labelRabMqsto.TabIndex = 0;
            this.labelRabMqsto.Text = "Раб. място";
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new DataGridViewColumn[] {
            this.stoka,
            this.Kolichestvo,
            this.merna_edinica,
            this.Ed_cena,
            this.DDS_procent,
            this.ed_cena_dds,
            this.valuta,
            this.TO,
            this.cena,
            this.cena_dds,
            this.cena_TO,
            this.cena_dds_to,
            this.SerialNumber,
            this.Kod});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView.Location = new System.Drawing.Point(0, 131);
            this.dataGridView.Name = "dataGridView";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView.RowHeadersWidth = 53;
            this.dataGridView.Size = new System.Drawing.Size(787, 267);
            this.dataGridView.TabIndex = 0;
            this.dataGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellDoubleClick);
            this.dataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellDoubleClick);
            this.dataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellValueChanged);
            // 
            // panel
            // 
            this.panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel.Controls.Add(this.labelDone);
            this.panel.Controls.Add(this.dateDeadLinePick);
            this.panel.Controls.Add(this.labelDeadLine);
            this.panel.Controls.Add(this.labelValuta);
            this.panel.Controls.Add(this.comboObshtoValuta);
            this.panel.Controls.Add(this.labelTotal);
            this.panel.Controls.Add(this.buttonPay);
            this.panel.Controls.Add(this.buttonSave);
            this.panel.Controls.Add(this.labelDDS);
            this.panel.Controls.Add(this.labelTO);
            this.panel.Controls.Add(this.textStoinostDDS);
            this.panel.Controls.Add(this.textTyrgOtstypka);
            this.panel.Controls.Add(this.label2);
            this.panel.Controls.Add(this.labelCena);
            this.panel.Controls.Add(this.textSmetkaDDS);
            this.panel.Controls.Add(this.textSmetka);
            this.panel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel.Location = new System.Drawing.Point(0, 398);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(787, 91);
            this.panel.TabIndex = 17;
            // 
            // labelDone
            // 
            this.labelDone.AutoSize = true;
            this.labelDone.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelDone.Location = new System.Drawing.Point(498, 16);
            this.labelDone.Name = "labelDone";
            this.labelDone.Size = new System.Drawing.Size(142, 24);
            this.labelDone.TabIndex = 0;
            this.labelDone.Text = "Неприключена";
            // 
            // dateDeadLinePick
            // 
            this.dateDeadLinePick.Location = new System.Drawing.Point(395, 21);
            this.dateDeadLinePick.Name = "dateDeadLinePick";
            this.dateDeadLinePick.Size = new System.Drawing.Size(91, 20);
            this.dateDeadLinePick.TabIndex = 19;
            // 
            // labelDeadLine
            // 
            this.labelDeadLine.AutoSize = true;
            this.labelDeadLine.Location = new System.Drawing.Point(392, 6);
            this.labelDeadLine.Name = "labelDeadLine";
            this.labelDeadLine.Size = new System.Drawing.Size(95, 13);
            this.labelDeadLine.TabIndex = 0;
            this.labelDeadLine.Text = "Срок за плащане";
            // 
            // labelValuta
            // 
            this.labelValuta.AutoSize = true;
            this.labelValuta.Location = new System.Drawing.Point(322, 6);
            this.labelValuta.Name = "labelValuta";
            this.labelValuta.Size = new System.Drawing.Size(42, 13);
            this.labelValuta.TabIndex = 0;
            this.labelValuta.Text = "Валута";
            // 
            // comboObshtoValuta
            // 
            this.comboObshtoValuta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboObshtoValuta.FormattingEnabled = true;
            this.comboObshtoValuta.Location = new System.Drawing.Point(325, 21);
            this.comboObshtoValuta.Name = "comboObshtoValuta";
            this.comboObshtoValuta.Size = new System.Drawing.Size(45, 21);
            this.comboObshtoValuta.TabIndex = 18;
            this.comboObshtoValuta.SelectedIndexChanged += new System.EventHandler(this.comboObshtoValuta_SelectedIndexChanged);
            this.comboObshtoValuta.MouseClick += new System.Windows.Forms.MouseEventHandler(this.comboObshtoValuta_MouseClick);
            // 
            // labelTotal
            // 
            this.labelTotal.AutoSize = true;
            this.labelTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelTotal.Location = new System.Drawing.Point(390, 52);
            this.labelTotal.Name = "labelTotal";
            this.labelTotal.Size = new System.Drawing.Size(80, 29);
            this.labelTotal.TabIndex = 0;
            this.labelTotal.Text = "Общо";
            // 
            // buttonPay
            // 
            this.buttonPay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonPay.ForeColor = System.Drawing.Color.Green;
            this.buttonPay.Image = global::EvteLin.Properties.Resources.money4;
            this.buttonPay.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonPay.Location = new System.Drawing.Point(646, 48);
            this.buttonPay.Name = "buttonPay";
            this.buttonPay.Size = new System.Drawing.Size(126, 33);
            this.buttonPay.TabIndex = 21;
            this.buttonPay.Text = "ПЛАЩАНЕ   ";
            this.buttonPay.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonPay.UseVisualStyleBackColor = true;
            this.buttonPay.Click += new System.EventHandler(this.buttonPay_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonSave.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.buttonSave.Image = global::EvteLin.Properties.Resources.save;
            this.buttonSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSave.Location = new System.Drawing.Point(646, 9);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(126, 33);
            this.buttonSave.TabIndex = 20;
            this.buttonSave.Text = "ЗАПАЗИ    ";
            this.buttonSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // labelDDS
            // 
            this.labelDDS.AutoSize = true;
            this.labelDDS.Location = new System.Drawing.Point(162, 45);
            this.labelDDS.Name = "labelDDS";
            this.labelDDS.Size = new System.Drawing.Size(32, 13);
            this.labelDDS.TabIndex = 0;
            this.labelDDS.Text = "ДДС";
            // 
            // labelTO
            // 
            this.labelTO.AutoSize = true;
            this.labelTO.Location = new System.Drawing.Point(162, 6);
            this.labelTO.Name = "labelTO";
            this.labelTO.Size = new System.Drawing.Size(112, 13);
            this.labelTO.TabIndex = 0;
            this.labelTO.Text = "Търговска отстъпка";
            // 
            // textStoinostDDS
            // 
            this.textStoinostDDS.Enabled = false;
            this.textStoinostDDS.Location = new System.Drawing.Point(165, 61);
            this.textStoinostDDS.Name = "textStoinostDDS";
            this.textStoinostDDS.Size = new System.Drawing.Size(138, 20);
            this.textStoinostDDS.TabIndex = 0;
            // 
            // textTyrgOtstypka
            // 
            this.textTyrgOtstypka.Enabled = false;
            this.textTyrgOtstypka.Location = new System.Drawing.Point(165, 22);
            this.textTyrgOtstypka.Name = "textTyrgOtstypka";
            this.textTyrgOtstypka.Size = new System.Drawing.Size(138, 20);
            this.textTyrgOtstypka.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Цена с ДДС";
            // 
            // labelCena
            // 
            this.labelCena.AutoSize = true;
            this.labelCena.Location = new System.Drawing.Point(6, 6);
            this.labelCena.Name = "labelCena";
            this.labelCena.Size = new System.Drawing.Size(82, 13);
            this.labelCena.TabIndex = 0;
            this.labelCena.Text = "Цена без ДДС";
            // 
            // textSmetkaDDS
            // 
            this.textSmetkaDDS.Enabled = false;
            this.textSmetkaDDS.Location = new System.Drawing.Point(9, 61);
            this.textSmetkaDDS.Name = "textSmetkaDDS";
            this.textSmetkaDDS.Size = new System.Drawing.Size(138, 20);
            this.textSmetkaDDS.TabIndex = 0;
            // 
            // textSmetka
            // 
            this.textSmetka.Enabled = false;
            this.textSmetka.Location = new System.Drawing.Point(9, 22);
            this.textSmetka.Name = "textSmetka";
            this.textSmetka.Size = new System.Drawing.Size(138, 20);
            this.textSmetka.TabIndex = 0;
            // 
            // textKolichestvo
            // 
            this.textKolichestvo.Location = new System.Drawing.Point(140, 104);
            this.textKolichestvo.Name = "textKolichestvo";
            this.textKolichestvo.Size = new System.Drawing.Size(35, 20);
            this.textKolichestvo.TabIndex = 9;
            this.textKolichestvo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // comboStoki
            // 
            this.comboStoki.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboStoki.DropDownWidth = 500;
            this.comboStoki.Enabled = false;
            this.comboStoki.FormattingEnabled = true;
            this.comboStoki.Location = new System.Drawing.Point(10, 104);
            this.comboStoki.Name = "comboStoki";
            this.comboStoki.Size = new System.Drawing.Size(129, 21);
            this.comboStoki.TabIndex = 8;
            this.comboStoki.SelectedIndexChanged += new System.EventHandler(this.comboStoki_SelectedIndexChanged);
            // 
            // comboMerniEd
            // 
            this.comboMerniEd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMerniEd.FormattingEnabled = true;
            this.comboMerniEd.Location = new System.Drawing.Point(176, 104);
            this.comboMerniEd.Name = "comboMerniEd";
            this.comboMerniEd.Size = new System.Drawing.Size(49, 21);
            this.comboMerniEd.TabIndex = 10;
            this.comboMerniEd.SelectedIndexChanged += new System.EventHandler(this.comboMerniEd_SelectedIndexChanged);
            // 
            // comboValuti
            // 
            this.comboValuti.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboValuti.FormattingEnabled = true;
            this.comboValuti.Location = new System.Drawing.Point(472, 104);
            this.comboValuti.Name = "comboValuti";
            this.comboValuti.Size = new System.Drawing.Size(48, 21);
            this.comboValuti.TabIndex = 14;
            // 
            // textEdCena
            // 
            this.textEdCena.Location = new System.Drawing.Point(226, 104);
            this.textEdCena.MaxLength = 15;
            this.textEdCena.Name = "textEdCena";
            this.textEdCena.Size = new System.Drawing.Size(100, 20);
            this.textEdCena.TabIndex = 11;
            this.textEdCena.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textDDSprocent
            // 
            this.textDDSprocent.Location = new System.Drawing.Point(326, 104);
            this.textDDSprocent.MaxLength = 4;
            this.textDDSprocent.Name = "textDDSprocent";
            this.textDDSprocent.Size = new System.Drawing.Size(45, 20);
            this.textDDSprocent.TabIndex = 12;
            this.textDDSprocent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textEd_cena_dds
            // 
            this.textEd_cena_dds.Location = new System.Drawing.Point(372, 104);
            this.textEd_cena_dds.MaxLength = 15;
            this.textEd_cena_dds.Name = "textEd_cena_dds";
            this.textEd_cena_dds.Size = new System.Drawing.Size(99, 20);
            this.textEd_cena_dds.TabIndex = 13;
            this.textEd_cena_dds.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textTO
            // 
            this.textTO.Location = new System.Drawing.Point(521, 104);
            this.textTO.MaxLength = 7;
            this.textTO.Name = "textTO";
            this.textTO.Size = new System.Drawing.Size(34, 20);
            this.textTO.TabIndex = 15;
            this.textTO.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textTO.TextChanged += new System.EventHandler(this.textBox4_TextChanged);
            // 
            // Command
            // 
            this.Command.Connection = this.con;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(6, 16);
            this.textBox1.MaxLength = 50;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(84, 20);
            this.textBox1.TabIndex = 6;
            this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
            this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            // 
            // groupBarkod
            // 
            this.groupBarkod.Controls.Add(this.checkDobavi);
            this.groupBarkod.Controls.Add(this.pictureBox1);
            this.groupBarkod.Controls.Add(this.textBox1);
            this.groupBarkod.Location = new System.Drawing.Point(676, 27);
            this.groupBarkod.Name = "groupBarkod";
            this.groupBarkod.Size = new System.Drawing.Size(97, 70);
            this.groupBarkod.TabIndex = 0;
            this.groupBarkod.TabStop = false;
            this.groupBarkod.Text = "Баркод";
            // 
            // checkDobavi
            // 
            this.checkDobavi.AutoSize = true;
            this.checkDobavi.Location = new System.Drawing.Point(4, 48);
            this.checkDobavi.Name = "checkDobavi";
            this.checkDobavi.Size = new System.Drawing.Size(92, 17);
            this.checkDobavi.TabIndex = 7;
            this.checkDobavi.Text = "Авто. добави";
            this.checkDobavi.UseVisualStyleBackColor = true;
            this.checkDobavi.CheckedChanged += new System.EventHandler(this.checkDobavi_CheckedChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(9, 39);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(80, 10);
            this.pictureBox1.TabIndex = 25;
            this.pictureBox1.TabStop = false;
            // 
            // textPoDok
            // 
            this.textPoDok.Location = new System.Drawing.Point(676, 103);
            this.textPoDok.MaxLength = 30;
            this.textPoDok.Name = "textPoDok";
            this.textPoDok.Size = new System.Drawing.Size(100, 20);
            this.textPoDok.TabIndex = 23;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(625, 106);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 13);
            this.label1.TabIndex = 24;
            this.label1.Text = "По док.";
            // 
            // buttonRemove
            // 
            this.buttonRemove.Image = global::EvteLin.Properties.Resources.remove_small;
            this.buttonRemove.Location = new System.Drawing.Point(589, 98);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(27, 27);
            this.buttonRemove.TabIndex = 17;
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Image = global::EvteLin.Properties.Resources.add_small;
            this.buttonAdd.Location = new System.Drawing.Point(556, 98);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(27, 27);
            this.buttonAdd.TabIndex = 16;
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // comboVid
            // 
            this.comboVid.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboVid.DropDownWidth = 100;
            this.comboVid.FormattingEnabled = true;
            this.comboVid.Location = new System.Drawing.Point(42, 32);
            this.comboVid.Name = "comboVid";
            this.comboVid.Size = new System.Drawing.Size(62, 21);
            this.comboVid.TabIndex = 25;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 88);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(37, 13);
            this.label3.TabIndex = 26;
            this.label3.Text = "Стока";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(140, 88);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 13);
            this.label4.TabIndex = 27;
            this.label4.Text = "Кол.";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(181, 88);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(23, 13);
            this.label5.TabIndex = 28;
            this.label5.Text = "МЕ";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(223, 88);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(99, 13);
            this.label6.TabIndex = 29;
            this.label6.Text = "Ед. цена без ДДС";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(330, 88);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(40, 13);
            this.label7.TabIndex = 30;
            this.label7.Text = "ДДС%";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(371, 88);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(87, 13);
            this.label8.TabIndex = 31;
            this.label8.Text = "Ед. цена с ДДС";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(470, 88);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(42, 13);
            this.label9.TabIndex = 32;
            this.label9.Text = "Валута";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(520, 88);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(30, 13);
            this.label10.TabIndex = 33;
            this.label10.Text = "ТО%";
            // 
            // stoka
            // 
            this.stoka.HeaderText = "Стоки";
            this.stoka.Name = "stoka";
            this.stoka.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Kolichestvo
            // 
            this.Kolichestvo.HeaderText = "Кол.";
            this.Kolichestvo.Name = "Kolichestvo";
            this.Kolichestvo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Kolichestvo.Width = 35;
            // 
            // merna_edinica
            // 
            this.merna_edinica.HeaderText = "Мерна ед.";
            this.merna_edinica.Name = "merna_edinica";
            this.merna_edinica.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.merna_edinica.Width = 50;
            // 
            // Ed_cena
            // 
            this.Ed_cena.HeaderText = "Ед. цена без ДДС";
            this.Ed_cena.Name = "Ed_cena";
            this.Ed_cena.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // DDS_procent
            // 
            this.DDS_procent.HeaderText = "ДДС%";
            this.DDS_procent.Name = "DDS_procent";
            this.DDS_procent.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DDS_procent.Width = 45;
            // 
            // ed_cena_dds
            // 
            this.ed_cena_dds.HeaderText = "Ед. Цена с ДДС";
            this.ed_cena_dds.Name = "ed_cena_dds";
            this.ed_cena_dds.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // valuta
            // 
            this.valuta.HeaderText = "Валута";
            this.valuta.Name = "valuta";
            this.valuta.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.valuta.Width = 50;
            // 
            // TO
            // 
            this.TO.HeaderText = "ТО%";
            this.TO.Name = "TO";
            this.TO.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.TO.Width = 35;
            // 
            // cena
            // 
            this.cena.HeaderText = "Цена";
            this.cena.Name = "cena";
            this.cena.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // cena_dds
            // 
            this.cena_dds.HeaderText = "Цена с ДДС";
            this.cena_dds.Name = "cena_dds";
            this.cena_dds.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // cena_TO
            // 
            this.cena_TO.HeaderText = "Цена с ТО";
            this.cena_TO.Name = "cena_TO";
            this.cena_TO.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // cena_dds_to
            // 
            this.cena_dds_to.HeaderText = "Цена с ДДС и ТО";
            this.cena_dds_to.Name = "cena_dds_to";
            this.cena_dds_to.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // SerialNumber
            // 
            this.SerialNumber.HeaderText = "Сериен Номер";
            this.SerialNumber.Name = "SerialNumber";
            this.SerialNumber.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.SerialNumber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Kod
            // 
            this.Kod.HeaderText = "Код";
            this.Kod.Name = "Kod";
            // 
            // DostavkaForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(787, 511);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comboVid);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textPoDok);
            this.Controls.Add(this.groupBarkod);
            this.Controls.Add(this.buttonRemove);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.textTO);
            this.Controls.Add(this.textEd_cena_dds);
            this.Controls.Add(this.textDDSprocent);
            this.Controls.Add(this.textEdCena);
            this.Controls.Add(this.comboValuti);
            this.Controls.Add(this.comboMerniEd);
            this.Controls.Add(this.comboStoki);
            this.Controls.Add(this.textKolichestvo);
            this.Controls.Add(this.panel);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.labelRabMqsto);
            this.Controls.Add(this.labelSklad);
            this.Controls.Add(this.labelSlujitel);
            this.Controls.Add(this.labelMagazin);
            this.Controls.Add(this.labelKontragent);
            this.Controls.Add(this.comboRabMqsto);
            this.Controls.Add(this.comboSklad);
            this.Controls.Add(this.comboSlujitel);
            this.Controls.Add(this.comboMagazin);
            this.Controls.Add(this.comboKontragent);
            this.Controls.Add(this.dateTime);
            this.Controls.Add(this.labelNomer);
            this.Controls.Add(this.textNomer);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip;
            this.Name = "DostavkaForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DostavkaForm_FormClosing);
            this.Load += new System.EventHandler(this.DostavkaForm_Load);
            this.SizeChanged += new System.EventHandler(this.DostavkaForm_SizeChanged);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.groupBarkod.ResumeLayout(false);
            this.groupBarkod.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
