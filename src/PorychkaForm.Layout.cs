/*
 * Builds the order form's window: menus, header pickers, a line-entry row, a twelve-column item
 * grid, a totals panel and a barcode box, with control events wired to the form's handlers.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace EvteLin
{
    public partial class PorychkaForm : Form
    {
        /// <summary>
        /// Layout stays suspended while controls are created and added, then resumes once at the
        /// end, so the form lays out once rather than after every change.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PorychkaForm));
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.tekushtaProdajbaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newSaleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadSaleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DostavkaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.doneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.undoneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.spravkiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ZameniToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FindDostToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stokiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.изпълнениеНаПоръчкаToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fakturiraneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.IzdFakturaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PrintToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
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
            this.labelDate = new System.Windows.Forms.Label();
            this.labelMagazin = new System.Windows.Forms.Label();
            this.labelSlujitel = new System.Windows.Forms.Label();
            this.labelSklad = new System.Windows.Forms.Label();
            this.labelRabMqsto = new System.Windows.Forms.Label();
            this.dataGridView = new System.Windows.Forms.DataGridView();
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
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.buttonUndo = new System.Windows.Forms.Button();
            this.buttonNagore = new System.Windows.Forms.Button();
            this.buttonNadolu = new System.Windows.Forms.Button();
            this.buttonSaveArt = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.groupBarkod = new System.Windows.Forms.GroupBox();
            this.checkDobavi = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dateDostKraenSrok = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.dateDostNaiRano = new System.Windows.Forms.DateTimePicker();
            this.dateDostJelanaData = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.ProdajbaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBarkod.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tekushtaProdajbaToolStripMenuItem,
            this.spravkiToolStripMenuItem,
            this.fakturiraneToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(784, 24);
            this.menuStrip.TabIndex = 0;
            this.menuStrip.Text = "menuStrip1";
            // 
            // tekushtaProdajbaToolStripMenuItem
            // 
            this.tekushtaProdajbaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newSaleToolStripMenuItem,
            this.loadSaleToolStripMenuItem,
            this.DostavkaToolStripMenuItem,
            this.doneToolStripMenuItem,
            this.undoneToolStripMenuItem,
            this.closeToolStripMenuItem,
            this.ProdajbaToolStripMenuItem});
            this.tekushtaProdajbaToolStripMenuItem.Name = "tekushtaProdajbaToolStripMenuItem";
            this.tekushtaProdajbaToolStripMenuItem.Size = new System.Drawing.Size(68, 20);
            this.tekushtaProdajbaToolStripMenuItem.Text = "Поръчка";
            // 
            // newSaleToolStripMenuItem
            // 
            this.newSaleToolStripMenuItem.Name = "newSaleToolStripMenuItem";
            this.newSaleToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.newSaleToolStripMenuItem.Text = "Нова поръчка";
            this.newSaleToolStripMenuItem.Click += new System.EventHandler(this.newSaleToolStripMenuItem_Click);
            // 
            // loadSaleToolStripMenuItem
            // 
            this.loadSaleToolStripMenuItem.Name = "loadSaleToolStripMenuItem";
            this.loadSaleToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.loadSaleToolStripMenuItem.Text = "Зареди стара";
            this.loadSaleToolStripMenuItem.Click += new System.EventHandler(this.loadSaleToolStripMenuItem_Click);
            // 
            // DostavkaToolStripMenuItem
            // 
            this.DostavkaToolStripMenuItem.Name = "DostavkaToolStripMenuItem";
            this.DostavkaToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.DostavkaToolStripMenuItem.Text = "Създай доставка по поръчката";
            this.DostavkaToolStripMenuItem.Click += new System.EventHandler(this.DostavkaToolStripMenuItem_Click);
            // 
            // doneToolStripMenuItem
            // 
            this.doneToolStripMenuItem.Name = "doneToolStripMenuItem";
            this.doneToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.doneToolStripMenuItem.Text = "Приключи";
            this.doneToolStripMenuItem.Click += new System.EventHandler(this.doneToolStripMenuItem_Click);
            // 
            // undoneToolStripMenuItem
            // 
            this.undoneToolStripMenuItem.Name = "undoneToolStripMenuItem";
            this.undoneToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.undoneToolStripMenuItem.Text = "Отключи";
            this.undoneToolStripMenuItem.Click += new System.EventHandler(this.undoneToolStripMenuItem_Click);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.closeToolStripMenuItem.Text = "Затвори";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // spravkiToolStripMenuItem
            // 
            this.spravkiToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ZameniToolStripMenuItem,
            this.FindDostToolStripMenuItem,
            this.stokiToolStripMenuItem,
            this.изпълнениеНаПоръчкаToolStripMenuItem});
            this.spravkiToolStripMenuItem.Name = "spravkiToolStripMenuItem";
            this.spravkiToolStripMenuItem.Size = new System.Drawing.Size(66, 20);
            this.spravkiToolStripMenuItem.Text = "Справки";
            // 
            // ZameniToolStripMenuItem
            // 
            this.ZameniToolStripMenuItem.Name = "ZameniToolStripMenuItem";
            this.ZameniToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.ZameniToolStripMenuItem.Text = "Взаимозаменяеми стоки";
            this.ZameniToolStripMenuItem.Click += new System.EventHandler(this.ZameniToolStripMenuItem_Click);
            // 
            // FindDostToolStripMenuItem
            // 
            this.FindDostToolStripMenuItem.Name = "FindDostToolStripMenuItem";
            this.FindDostToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.FindDostToolStripMenuItem.Text = "Намери доставчик";
            this.FindDostToolStripMenuItem.Click += new System.EventHandler(this.FindDostToolStripMenuItem_Click);
            // 
            // stokiToolStripMenuItem
            // 
            this.stokiToolStripMenuItem.Name = "stokiToolStripMenuItem";
            this.stokiToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.stokiToolStripMenuItem.Text = "Стоки";
            this.stokiToolStripMenuItem.Click += new System.EventHandler(this.stokiToolStripMenuItem_Click);
            // 
            // изпълнениеНаПоръчкаToolStripMenuItem
            // 
            this.изпълнениеНаПоръчкаToolStripMenuItem.Name = "изпълнениеНаПоръчкаToolStripMenuItem";
            this.изпълнениеНаПоръчкаToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.изпълнениеНаПоръчкаToolStripMenuItem.Text = "Изпълнение на поръчка";
            this.изпълнениеНаПоръчкаToolStripMenuItem.Click += new System.EventHandler(this.изпълнениеНаПоръчкаToolStripMenuItem_Click);
            // 
            // fakturiraneToolStripMenuItem
            // 
            this.fakturiraneToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.IzdFakturaToolStripMenuItem,
            this.PrintToolStripMenuItem});
            this.fakturiraneToolStripMenuItem.Name = "fakturiraneToolStripMenuItem";
            this.fakturiraneToolStripMenuItem.Size = new System.Drawing.Size(91, 20);
            this.fakturiraneToolStripMenuItem.Text = "Фактуриране";
            // 
            // IzdFakturaToolStripMenuItem
            // 
            this.IzdFakturaToolStripMenuItem.Name = "IzdFakturaToolStripMenuItem";
            this.IzdFakturaToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.IzdFakturaToolStripMenuItem.Text = "Издай данъчна фактура";
            this.IzdFakturaToolStripMenuItem.Visible = false;
            this.IzdFakturaToolStripMenuItem.Click += new System.EventHandler(this.IzdFakturaToolStripMenuItem_Click);
            // 
            // PrintToolStripMenuItem
            // 
            this.PrintToolStripMenuItem.Name = "PrintToolStripMenuItem";
            this.PrintToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.PrintToolStripMenuItem.Text = "Принтирай поръчка";
            this.PrintToolStripMenuItem.Click += new System.EventHandler(this.PrintToolStripMenuItem_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Location = new System.Drawing.Point(0, 542);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(784, 22);
            this.statusStrip.TabIndex = 1;
            this.statusStrip.Text = "statusStrip1";
            // 
            // textNomer
            // 
            this.textNomer.Location = new System.Drawing.Point(12, 41);
            this.textNomer.Name = "textNomer";
            this.textNomer.ReadOnly = true;
            this.textNomer.Size = new System.Drawing.Size(45, 20);
            this.textNomer.TabIndex = 1;
            // 
            // labelNomer
            // 
            this.labelNomer.AutoSize = true;
            this.labelNomer.Location = new System.Drawing.Point(9, 25);
            this.labelNomer.Name = "labelNomer";
            this.labelNomer.Size = new System.Drawing.Size(41, 13);
            this.labelNomer.TabIndex = 16;
            this.labelNomer.Text = "Номер";
            // 
            // dateTime
            // 
            this.dateTime.Location = new System.Drawing.Point(78, 40);
            this.dateTime.Name = "dateTime";
            this.dateTime.Size = new System.Drawing.Size(147, 20);
            this.dateTime.TabIndex = 1;
            // 
            // comboKontragent
            // 
            this.comboKontragent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboKontragent.FormattingEnabled = true;
            this.comboKontragent.Location = new System.Drawing.Point(78, 67);
            this.comboKontragent.Name = "comboKontragent";
            this.comboKontragent.Size = new System.Drawing.Size(147, 21);
            this.comboKontragent.TabIndex = 2;
            this.comboKontragent.SelectedIndexChanged += new System.EventHandler(this.comboKontragent_SelectedIndexChanged);
            // 
            // comboMagazin
            // 
            this.comboMagazin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMagazin.FormattingEnabled = true;
            this.comboMagazin.Location = new System.Drawing.Point(300, 39);
            this.comboMagazin.Name = "comboMagazin";
            this.comboMagazin.Size = new System.Drawing.Size(142, 21);
            this.comboMagazin.TabIndex = 3;
            this.comboMagazin.SelectedIndexChanged += new System.EventHandler(this.comboMagazin_SelectedIndexChanged);
            // 
            // comboSlujitel
            // 
            this.comboSlujitel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSlujitel.FormattingEnabled = true;
            this.comboSlujitel.Location = new System.Drawing.Point(300, 67);
            this.comboSlujitel.Name = "comboSlujitel";
            this.comboSlujitel.Size = new System.Drawing.Size(142, 21);
            this.comboSlujitel.TabIndex = 4;
            this.comboSlujitel.SelectedIndexChanged += new System.EventHandler(this.comboSlujitel_SelectedIndexChanged);
            // 
            // comboSklad
            // 
            this.comboSklad.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSklad.FormattingEnabled = true;
            this.comboSklad.Location = new System.Drawing.Point(539, 39);
            this.comboSklad.Name = "comboSklad";
            this.comboSklad.Size = new System.Drawing.Size(121, 21);
            this.comboSklad.TabIndex = 5;
            this.comboSklad.SelectedIndexChanged += new System.EventHandler(this.comboSklad_SelectedIndexChanged);
            // 
            // comboRabMqsto
            // 
            this.comboRabMqsto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRabMqsto.FormattingEnabled = true;
            this.comboRabMqsto.Location = new System.Drawing.Point(539, 67);
            this.comboRabMqsto.Name = "comboRabMqsto";
            this.comboRabMqsto.Size = new System.Drawing.Size(121, 21);
            this.comboRabMqsto.TabIndex = 6;
            this.comboRabMqsto.SelectedIndexChanged += new System.EventHandler(this.comboBox5_SelectedIndexChanged);
            // 
            // labelKontragent
            // 
            this.labelKontragent.AutoSize = true;
            this.labelKontragent.Location = new System.Drawing.Point(12, 70);
            this.labelKontragent.Name = "labelKontragent";
            this.labelKontragent.Size = new System.Drawing.Size(65, 13);
            this.labelKontragent.TabIndex = 10;
            this.labelKontragent.Text = "Контрагент";
            // 
            // labelDate
            // 
            this.labelDate.AutoSize = true;
            this.labelDate.Location = new System.Drawing.Point(75, 25);
            this.labelDate.Name = "labelDate";
            this.labelDate.Size = new System.Drawing.Size(33, 13);
            this.labelDate.TabIndex = 11;
            this.labelDate.Text = "Дата";
            // 
            // labelMagazin
            // 
            this.labelMagazin.AutoSize = true;
            this.labelMagazin.Location = new System.Drawing.Point(243, 44);
            this.labelMagazin.Name = "labelMagazin";
            this.labelMagazin.Size = new System.Drawing.Size(51, 13);
            this.labelMagazin.TabIndex = 12;
            this.labelMagazin.Text = "Магазин";
            this.labelMagazin.Click += new System.EventHandler(this.label1_Click);
            // 
            // labelSlujitel
            // 
            this.labelSlujitel.AutoSize = true;
            this.labelSlujitel.Location = new System.Drawing.Point(238, 70);
            this.labelSlujitel.Name = "labelSlujitel";
            this.labelSlujitel.Size = new System.Drawing.Size(56, 13);
            this.labelSlujitel.TabIndex = 13;
            this.labelSlujitel.Text = "Служител";
            // 
            // labelSklad
            // 
            this.labelSklad.AutoSize = true;
            this.labelSklad.Location = new System.Drawing.Point(495, 44);
            this.labelSklad.Name = "labelSklad";
            this.labelSklad.Size = new System.Drawing.Size(38, 13);
            this.labelSklad.TabIndex = 14;
            this.labelSklad.Text = "Склад";
            // 
            // labelRabMqsto
            // 
            this.labelRabMqsto.AutoSize = true;
            this.labelRabMqsto.Location = new System.Drawing.Point(450, 70);
            this.labelRabMqsto.Name = "labelRabMqsto";
            this.labelRabMqsto.Size = new System.Drawing.Size(83, 13);
            this.labelRabMqsto.TabIndex = 15;
            this.labelRabMqsto.Text = "Работно място";
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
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
            this.cena_dds_to});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView.Location = new System.Drawing.Point(0, 153);
            this.dataGridView.Name = "dataGridView";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView.Size = new System.Drawing.Size(784, 298);
            this.dataGridView.TabIndex = 19;
            this.dataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellValueChanged);
            // 
            // stoka
            // 
            this.stoka.HeaderText = "Стоки";
            this.stoka.Name = "stoka";
            // 
            // Kolichestvo
            // 
            this.Kolichestvo.HeaderText = "Кол.";
            this.Kolichestvo.Name = "Kolichestvo";
            this.Kolichestvo.Width = 35;
            // 
            // merna_edinica
            // 
            this.merna_edinica.HeaderText = "Мерна ед.";
            this.merna_edinica.Name = "merna_edinica";
            this.merna_edinica.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.merna_edinica.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.merna_edinica.Width = 50;
            // 
            // Ed_cena
            // 
            this.Ed_cena.HeaderText = "Ед. цена без ДДС";
            this.Ed_cena.Name = "Ed_cena";
            // 
            // DDS_procent
            // 
            this.DDS_procent.HeaderText = "ДДС%";
            this.DDS_procent.Name = "DDS_procent";
            this.DDS_procent.Width = 45;
            // 
            // ed_cena_dds
            // 
            this.ed_cena_dds.HeaderText = "Ед. Цена с ДДС";
            this.ed_cena_dds.Name = "ed_cena_dds";
            // 
            // valuta
            // 
            this.valuta.HeaderText = "Валута";
            this.valuta.Name = "valuta";
            this.valuta.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.valuta.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.valuta.Width = 50;
            // 
            // TO
            // 
            this.TO.HeaderText = "ТО%";
            this.TO.Name = "TO";
            this.TO.Width = 35;
            // 
            // cena
            // 
            this.cena.HeaderText = "Цена";
            this.cena.Name = "cena";
            // 
            // cena_dds
            // 
            this.cena_dds.HeaderText = "Цена с ДДС";
            this.cena_dds.Name = "cena_dds";
            // 
            // cena_TO
            // 
            this.cena_TO.HeaderText = "Цена с ТО";
            this.cena_TO.Name = "cena_TO";
            // 
            // cena_dds_to
            // 
            this.cena_dds_to.HeaderText = "Цена с ДДС и ТО";
            this.cena_dds_to.Name = "cena_dds_to";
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
            this.panel.Location = new System.Drawing.Point(0, 451);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(784, 91);
            this.panel.TabIndex = 17;
            // 
            // labelDone
            // 
            this.labelDone.AutoSize = true;
            this.labelDone.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelDone.Location = new System.Drawing.Point(498, 16);
            this.labelDone.Name = "labelDone";
            this.labelDone.Size = new System.Drawing.Size(142, 24);
            this.labelDone.TabIndex = 26;
            this.labelDone.Text = "Неприключена";
            // 
            // dateDeadLinePick
            // 
            this.dateDeadLinePick.Location = new System.Drawing.Point(395, 21);
            this.dateDeadLinePick.Name = "dateDeadLinePick";
            this.dateDeadLinePick.Size = new System.Drawing.Size(91, 20);
            this.dateDeadLinePick.TabIndex = 23;
            // 
            // labelDeadLine
            // 
            this.labelDeadLine.AutoSize = true;
            this.labelDeadLine.Location = new System.Drawing.Point(392, 6);
            this.labelDeadLine.Name = "labelDeadLine";
            this.labelDeadLine.Size = new System.Drawing.Size(95, 13);
            this.labelDeadLine.TabIndex = 13;
            this.labelDeadLine.Text = "Срок за плащане";
            // 
            // labelValuta
            // 
            this.labelValuta.AutoSize = true;
            this.labelValuta.Location = new System.Drawing.Point(322, 6);
            this.labelValuta.Name = "labelValuta";
            this.labelValuta.Size = new System.Drawing.Size(42, 13);
            this.labelValuta.TabIndex = 12;
            this.labelValuta.Text = "Валута";
            // 
            // comboObshtoValuta
            // 
            this.comboObshtoValuta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboObshtoValuta.FormattingEnabled = true;
            this.comboObshtoValuta.Location = new System.Drawing.Point(325, 21);
            this.comboObshtoValuta.Name = "comboObshtoValuta";
            this.comboObshtoValuta.Size = new System.Drawing.Size(45, 21);
            this.comboObshtoValuta.TabIndex = 22;
            this.comboObshtoValuta.SelectedIndexChanged += new System.EventHandler(this.comboObshtoValuta_SelectedIndexChanged);
            // 
            // labelTotal
            // 
            this.labelTotal.AutoSize = true;
            this.labelTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelTotal.Location = new System.Drawing.Point(390, 52);
            this.labelTotal.Name = "labelTotal";
            this.labelTotal.Size = new System.Drawing.Size(80, 29);
            this.labelTotal.TabIndex = 10;
            this.labelTotal.Text = "Общо";
            // 
            // buttonPay
            // 
            this.buttonPay.Image = global::EvteLin.Properties.Resources.money4;
            this.buttonPay.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonPay.Location = new System.Drawing.Point(646, 48);
            this.buttonPay.Name = "buttonPay";
            this.buttonPay.Size = new System.Drawing.Size(126, 33);
            this.buttonPay.TabIndex = 25;
            this.buttonPay.Text = "Плащане      ";
            this.buttonPay.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonPay.UseVisualStyleBackColor = true;
            this.buttonPay.Click += new System.EventHandler(this.buttonPay_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Image = global::EvteLin.Properties.Resources.save;
            this.buttonSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSave.Location = new System.Drawing.Point(646, 9);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(126, 33);
            this.buttonSave.TabIndex = 24;
            this.buttonSave.Text = "Запази         ";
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
            this.labelDDS.TabIndex = 7;
            this.labelDDS.Text = "ДДС";
            // 
            // labelTO
            // 
            this.labelTO.AutoSize = true;
            this.labelTO.Location = new System.Drawing.Point(162, 6);
            this.labelTO.Name = "labelTO";
            this.labelTO.Size = new System.Drawing.Size(112, 13);
            this.labelTO.TabIndex = 6;
            this.labelTO.Text = "Търговска отстъпка";
            // 
            // textStoinostDDS
            // 
            this.textStoinostDDS.Location = new System.Drawing.Point(165, 61);
            this.textStoinostDDS.Name = "textStoinostDDS";
            this.textStoinostDDS.ReadOnly = true;
            this.textStoinostDDS.Size = new System.Drawing.Size(138, 20);
            this.textStoinostDDS.TabIndex = 5;
            // 
            // textTyrgOtstypka
            // 
            this.textTyrgOtstypka.Location = new System.Drawing.Point(165, 22);
            this.textTyrgOtstypka.Name = "textTyrgOtstypka";
            this.textTyrgOtstypka.ReadOnly = true;
            this.textTyrgOtstypka.Size = new System.Drawing.Size(138, 20);
            this.textTyrgOtstypka.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Цена с ДДС";
            // 
            // labelCena
            // 
            this.labelCena.AutoSize = true;
            this.labelCena.Location = new System.Drawing.Point(6, 6);
            this.labelCena.Name = "labelCena";
            this.labelCena.Size = new System.Drawing.Size(82, 13);
            this.labelCena.TabIndex = 2;
            this.labelCena.Text = "Цена без ДДС";
            // 
            // textSmetkaDDS
            // 
            this.textSmetkaDDS.Location = new System.Drawing.Point(9, 61);
            this.textSmetkaDDS.Name = "textSmetkaDDS";
            this.textSmetkaDDS.ReadOnly = true;
            this.textSmetkaDDS.Size = new System.Drawing.Size(138, 20);
            this.textSmetkaDDS.TabIndex = 1;
            // 
            // textSmetka
            // 
            this.textSmetka.Location = new System.Drawing.Point(9, 22);
            this.textSmetka.Name = "textSmetka";
            this.textSmetka.ReadOnly = true;
            this.textSmetka.Size = new System.Drawing.Size(138, 20);
            this.textSmetka.TabIndex = 0;
            // 
            // textKolichestvo
            // 
            this.textKolichestvo.Location = new System.Drawing.Point(140, 126);
            this.textKolichestvo.MaxLength = 15;
            this.textKolichestvo.Name = "textKolichestvo";
            this.textKolichestvo.Size = new System.Drawing.Size(35, 20);
            this.textKolichestvo.TabIndex = 13;
            this.textKolichestvo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // comboStoki
            // 
            this.comboStoki.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboStoki.DropDownWidth = 360;
            this.comboStoki.Enabled = false;
            this.comboStoki.FormattingEnabled = true;
            this.comboStoki.Location = new System.Drawing.Point(10, 126);
            this.comboStoki.Name = "comboStoki";
            this.comboStoki.Size = new System.Drawing.Size(129, 21);
            this.comboStoki.TabIndex = 12;
            this.comboStoki.SelectedIndexChanged += new System.EventHandler(this.comboStoki_SelectedIndexChanged);
            // 
            // comboMerniEd
            // 
            this.comboMerniEd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMerniEd.FormattingEnabled = true;
            this.comboMerniEd.Location = new System.Drawing.Point(176, 126);
            this.comboMerniEd.Name = "comboMerniEd";
            this.comboMerniEd.Size = new System.Drawing.Size(49, 21);
            this.comboMerniEd.TabIndex = 14;
            this.comboMerniEd.SelectedIndexChanged += new System.EventHandler(this.comboMerniEd_SelectedIndexChanged);
            // 
            // comboValuti
            // 
            this.comboValuti.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboValuti.FormattingEnabled = true;
            this.comboValuti.Location = new System.Drawing.Point(472, 126);
            this.comboValuti.Name = "comboValuti";
            this.comboValuti.Size = new System.Drawing.Size(48, 21);
            this.comboValuti.TabIndex = 18;
            // 
            // textEdCena
            // 
            this.textEdCena.Location = new System.Drawing.Point(226, 126);
            this.textEdCena.MaxLength = 15;
            this.textEdCena.Name = "textEdCena";
            this.textEdCena.Size = new System.Drawing.Size(100, 20);
            this.textEdCena.TabIndex = 15;
            this.textEdCena.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textDDSprocent
            // 
            this.textDDSprocent.Location = new System.Drawing.Point(326, 126);
            this.textDDSprocent.MaxLength = 7;
            this.textDDSprocent.Name = "textDDSprocent";
            this.textDDSprocent.Size = new System.Drawing.Size(45, 20);
            this.textDDSprocent.TabIndex = 16;
            this.textDDSprocent.Text = "20";
            this.textDDSprocent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textEd_cena_dds
            // 
            this.textEd_cena_dds.Location = new System.Drawing.Point(372, 126);
            this.textEd_cena_dds.MaxLength = 15;
            this.textEd_cena_dds.Name = "textEd_cena_dds";
            this.textEd_cena_dds.Size = new System.Drawing.Size(99, 20);
            this.textEd_cena_dds.TabIndex = 17;
            this.textEd_cena_dds.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textTO
            // 
            this.textTO.Location = new System.Drawing.Point(521, 126);
            this.textTO.MaxLength = 7;
            this.textTO.Name = "textTO";
            this.textTO.Size = new System.Drawing.Size(34, 20);
            this.textTO.TabIndex = 19;
            this.textTO.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textTO.TextChanged += new System.EventHandler(this.textBox4_TextChanged);
            // 
            // Command
            // 
            this.Command.Connection = this.con;
            // 
            // buttonAdd
            // 
            this.buttonAdd.Image = global::EvteLin.Properties.Resources.add_small;
            this.buttonAdd.Location = new System.Drawing.Point(556, 120);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(27, 27);
            this.buttonAdd.TabIndex = 20;
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonRemove
            // 
            this.buttonRemove.Image = global::EvteLin.Properties.Resources.remove_small;
            this.buttonRemove.Location = new System.Drawing.Point(589, 120);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(27, 27);
            this.buttonRemove.TabIndex = 21;
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // buttonUndo
            // 
            this.buttonUndo.Image = global::EvteLin.Properties.Resources.undo_small;
            this.buttonUndo.Location = new System.Drawing.Point(622, 120);
            this.buttonUndo.Name = "buttonUndo";
            this.buttonUndo.Size = new System.Drawing.Size(27, 27);
            this.buttonUndo.TabIndex = 19;
            this.buttonUndo.UseVisualStyleBackColor = true;
            this.buttonUndo.Visible = false;
            this.buttonUndo.Click += new System.EventHandler(this.button1_Click);
            // 
            // buttonNagore
            // 
            this.buttonNagore.Image = global::EvteLin.Properties.Resources.move_down;
            this.buttonNagore.Location = new System.Drawing.Point(655, 120);
            this.buttonNagore.Name = "buttonNagore";
            this.buttonNagore.Size = new System.Drawing.Size(27, 27);
            this.buttonNagore.TabIndex = 20;
            this.buttonNagore.UseVisualStyleBackColor = true;
            this.buttonNagore.Visible = false;
            // 
            // buttonNadolu
            // 
            this.buttonNadolu.Image = global::EvteLin.Properties.Resources.move_up;
            this.buttonNadolu.Location = new System.Drawing.Point(689, 120);
            this.buttonNadolu.Name = "buttonNadolu";
            this.buttonNadolu.Size = new System.Drawing.Size(27, 27);
            this.buttonNadolu.TabIndex = 21;
            this.buttonNadolu.UseVisualStyleBackColor = true;
            this.buttonNadolu.Visible = false;
            // 
            // buttonSaveArt
            // 
            this.buttonSaveArt.Image = global::EvteLin.Properties.Resources.save_small;
            this.buttonSaveArt.Location = new System.Drawing.Point(722, 120);
            this.buttonSaveArt.Name = "buttonSaveArt";
            this.buttonSaveArt.Size = new System.Drawing.Size(27, 27);
            this.buttonSaveArt.TabIndex = 22;
            this.buttonSaveArt.UseVisualStyleBackColor = true;
            this.buttonSaveArt.Visible = false;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Image = global::EvteLin.Properties.Resources.delete;
            this.buttonCancel.Location = new System.Drawing.Point(755, 120);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(27, 27);
            this.buttonCancel.TabIndex = 23;
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Visible = false;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(6, 16);
            this.textBox1.MaxLength = 50;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(84, 20);
            this.textBox1.TabIndex = 8;
            this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
            this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(9, 39);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(80, 22);
            this.pictureBox1.TabIndex = 25;
            this.pictureBox1.TabStop = false;
            // 
            // groupBarkod
            // 
            this.groupBarkod.Controls.Add(this.checkDobavi);
            this.groupBarkod.Controls.Add(this.pictureBox1);
            this.groupBarkod.Controls.Add(this.textBox1);
            this.groupBarkod.Location = new System.Drawing.Point(676, 27);
            this.groupBarkod.Name = "groupBarkod";
            this.groupBarkod.Size = new System.Drawing.Size(97, 86);
            this.groupBarkod.TabIndex = 0;
            this.groupBarkod.TabStop = false;
            this.groupBarkod.Text = "Баркод";
            // 
            // checkDobavi
            // 
            this.checkDobavi.AutoSize = true;
            this.checkDobavi.Location = new System.Drawing.Point(5, 67);
            this.checkDobavi.Name = "checkDobavi";
            this.checkDobavi.Size = new System.Drawing.Size(92, 17);
            this.checkDobavi.TabIndex = 7;
            this.checkDobavi.Text = "Авто. добави";
            this.checkDobavi.UseVisualStyleBackColor = true;
            this.checkDobavi.CheckedChanged += new System.EventHandler(this.checkDobavi_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 98);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 13);
            this.label1.TabIndex = 24;
            this.label1.Text = "Краен срок";
            // 
            // dateDostKraenSrok
            // 
            this.dateDostKraenSrok.Location = new System.Drawing.Point(78, 94);
            this.dateDostKraenSrok.Name = "dateDostKraenSrok";
            this.dateDostKraenSrok.Size = new System.Drawing.Size(147, 20);
            this.dateDostKraenSrok.TabIndex = 9;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(229, 100);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 13);
            this.label3.TabIndex = 26;
            this.label3.Text = "Не по-рано от";
            // 
            // dateDostNaiRano
            // 
            this.dateDostNaiRano.Location = new System.Drawing.Point(312, 94);
            this.dateDostNaiRano.Name = "dateDostNaiRano";
            this.dateDostNaiRano.Size = new System.Drawing.Size(142, 20);
            this.dateDostNaiRano.TabIndex = 10;
            // 
            // dateDostJelanaData
            // 
            this.dateDostJelanaData.Location = new System.Drawing.Point(539, 94);
            this.dateDostJelanaData.Name = "dateDostJelanaData";
            this.dateDostJelanaData.Size = new System.Drawing.Size(121, 20);
            this.dateDostJelanaData.TabIndex = 11;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(460, 98);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(74, 13);
            this.label4.TabIndex = 29;
            this.label4.Text = "Желана дата";
            // 
            // ProdajbaToolStripMenuItem
            // 
            this.ProdajbaToolStripMenuItem.Name = "ProdajbaToolStripMenuItem";
            this.ProdajbaToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.ProdajbaToolStripMenuItem.Text = "Създай продажба по пръчката";
            this.ProdajbaToolStripMenuItem.Click += new System.EventHandler(this.ProdajbaToolStripMenuItem_Click);
            // 
            // PorychkaForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(784, 564);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.dateDostJelanaData);
            this.Controls.Add(this.dateDostNaiRano);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.dateDostKraenSrok);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBarkod);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSaveArt);
            this.Controls.Add(this.buttonNadolu);
            this.Controls.Add(this.buttonNagore);
            this.Controls.Add(this.buttonUndo);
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
            this.Controls.Add(this.labelDate);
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
            this.Name = "PorychkaForm";
            this.Load += new System.EventHandler(this.PorychkaForm_Load);
            this.SizeChanged += new System.EventHandler(this.PorychkaForm_SizeChanged);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBarkod.ResumeLayout(false);
            this.groupBarkod.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
