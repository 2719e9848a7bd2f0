namespace EvteLin
{
    partial class ProdajbaForm
    {
        /// <summary>
        /// Builds the sale form; grid content clicks and cell entry share dataGridView_CellEnter.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProdajbaForm));
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.tekushtaProdajbaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newSaleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadSaleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.doneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.undoneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AddKomentarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExportToXMLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.високоНивоНаДостъпToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.запазиКатоКонсигнацияToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.spravkiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FindKontrToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.GrupiStokiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analizToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stokiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.взаимозаменяемиСтокиToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PosledniDostToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ShowPricesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.StokiPoDostavchikToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.импортОтБаркодЧетецToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fakturiraneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.IzdFakturaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FakturaEzikToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FiscBonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FiscOtchetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.KDizvestieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolSertifikat = new System.Windows.Forms.ToolStripMenuItem();
            this.ekspedicionenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.proformaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.гаранционнаКартаToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.техническоПосещениеToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.приемоПредавателенПротоколToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.консигнационенПротоколToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sortiraiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.сортирайСтокиПоИмеToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.сортирайСтокиПоКодToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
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
            this.SerialNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Kod = new System.Windows.Forms.DataGridViewTextBoxColumn();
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
            this.groupBarkod = new System.Windows.Forms.GroupBox();
            this.checkDobavi = new System.Windows.Forms.CheckBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.serPort = new System.IO.Ports.SerialPort(this.components);
            this.textNalichni = new System.Windows.Forms.TextBox();
            this.buttonNalichni = new System.Windows.Forms.Button();
            this.toolTipComboStoki = new System.Windows.Forms.ToolTip(this.components);
            this.buttonVezna = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.buttonSearch = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.menuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.panel.SuspendLayout();
            this.groupBarkod.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tekushtaProdajbaToolStripMenuItem,
            this.spravkiToolStripMenuItem,
            this.fakturiraneToolStripMenuItem,
            this.sortiraiToolStripMenuItem});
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
            this.doneToolStripMenuItem,
            this.undoneToolStripMenuItem,
            this.AddKomentarToolStripMenuItem,
            this.ExportToXMLToolStripMenuItem,
            this.високоНивоНаДостъпToolStripMenuItem,
            this.запазиКатоКонсигнацияToolStripMenuItem,
            this.closeToolStripMenuItem});
            this.tekushtaProdajbaToolStripMenuItem.Name = "tekushtaProdajbaToolStripMenuItem";
            this.tekushtaProdajbaToolStripMenuItem.Size = new System.Drawing.Size(76, 20);
            this.tekushtaProdajbaToolStripMenuItem.Text = "Продажба";
            // 
            // newSaleToolStripMenuItem
            // 
            this.newSaleToolStripMenuItem.Name = "newSaleToolStripMenuItem";
            this.newSaleToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
            this.newSaleToolStripMenuItem.Text = "Нова продажба";
            this.newSaleToolStripMenuItem.Click += new System.EventHandler(this.newSaleToolStripMenuItem_Click);
            // 
            // loadSaleToolStripMenuItem
            // 
            this.loadSaleToolStripMenuItem.Name = "loadSaleToolStripMenuItem";
            this.loadSaleToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
            this.loadSaleToolStripMenuItem.Text = "Зареди стара";
            this.loadSaleToolStripMenuItem.Click += new System.EventHandler(this.loadSaleToolStripMenuItem_Click);
            // 
            // doneToolStripMenuItem
            // 
            this.doneToolStripMenuItem.Name = "doneToolStripMenuItem";
            this.doneToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
            this.doneToolStripMenuItem.Text = "Приключи";
            this.doneToolStripMenuItem.Click += new System.EventHandler(this.doneToolStripMenuItem_Click);
            // 
            // undoneToolStripMenuItem
            // 
            this.undoneToolStripMenuItem.Name = "undoneToolStripMenuItem";
            this.undoneToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
            this.undoneToolStripMenuItem.Text = "Отключи";
            this.undoneToolStripMenuItem.Click += new System.EventHandler(this.undoneToolStripMenuItem_Click);
            // 
            // AddKomentarToolStripMenuItem
            // 
            this.AddKomentarToolStripMenuItem.Name = "AddKomentarToolStripMenuItem";
            this.AddKomentarToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
            this.AddKomentarToolStripMenuItem.Text = "Добави коментар";
            this.AddKomentarToolStripMenuItem.Click += new System.EventHandler(this.AddKomentarToolStripMenuItem_Click);
            // 
            // ExportToXMLToolStripMenuItem
            // 
            this.ExportToXMLToolStripMenuItem.Name = "ExportToXMLToolStripMenuItem";
            this.ExportToXMLToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
            this.ExportToXMLToolStripMenuItem.Text = "Експорт към XML";
            this.ExportToXMLToolStripMenuItem.Click += new System.EventHandler(this.ExportToXMLToolStripMenuItem_Click);
            // 
            // високоНивоНаДостъпToolStripMenuItem
            // 
            this.високоНивоНаДостъпToolStripMenuItem.Name = "високоНивоНаДостъпToolStripMenuItem";
            this.високоНивоНаДостъпToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
            this.високоНивоНаДостъпToolStripMenuItem.Text = "Високо ниво на достъп";
            this.високоНивоНаДостъпToolStripMenuItem.Visible = false;
            this.високоНивоНаДостъпToolStripMenuItem.Click += new System.EventHandler(this.високоНивоНаДостъпToolStripMenuItem_Click);
            // 
            // запазиКатоКонсигнацияToolStripMenuItem
            // 
            this.запазиКатоКонсигнацияToolStripMenuItem.Name = "запазиКатоКонсигнацияToolStripMenuItem";
            this.запазиКатоКонсигнацияToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
            this.запазиКатоКонсигнацияToolStripMenuItem.Text = "Запази като консигнация";
            this.запазиКатоКонсигнацияToolStripMenuItem.Visible = false;
            this.запазиКатоКонсигнацияToolStripMenuItem.Click += new System.EventHandler(this.запазиКатоКонсигнацияToolStripMenuItem_Click);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
            this.closeToolStripMenuItem.Text = "Затвори";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // spravkiToolStripMenuItem
            // 
            this.spravkiToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FindKontrToolStripMenuItem,
            this.GrupiStokiToolStripMenuItem,
            this.zToolStripMenuItem,
            this.analizToolStripMenuItem,
            this.stokiToolStripMenuItem,
            this.взаимозаменяемиСтокиToolStripMenuItem,
            this.PosledniDostToolStripMenuItem,
            this.ShowPricesToolStripMenuItem,
            this.StokiPoDostavchikToolStripMenuItem,
            this.импортОтБаркодЧетецToolStripMenuItem});
            this.spravkiToolStripMenuItem.Name = "spravkiToolStripMenuItem";
            this.spravkiToolStripMenuItem.Size = new System.Drawing.Size(66, 20);
            this.spravkiToolStripMenuItem.Text = "Справки";
            this.spravkiToolStripMenuItem.Click += new System.EventHandler(this.spravkiToolStripMenuItem_Click);
            // 
            // FindKontrToolStripMenuItem
            // 
            this.FindKontrToolStripMenuItem.Name = "FindKontrToolStripMenuItem";
            this.FindKontrToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
            this.FindKontrToolStripMenuItem.Text = "Намери контрагент";
            this.FindKontrToolStripMenuItem.Click += new System.EventHandler(this.FindKontrToolStripMenuItem_Click);
            // 
            // GrupiStokiToolStripMenuItem
            // 
            this.GrupiStokiToolStripMenuItem.Name = "GrupiStokiToolStripMenuItem";
            this.GrupiStokiToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
            this.GrupiStokiToolStripMenuItem.Text = "Групи стоки";
            this.GrupiStokiToolStripMenuItem.Click += new System.EventHandler(this.groupStokiToolStripMenuItem_Click);
            // 
            // zToolStripMenuItem
            // 
            this.zToolStripMenuItem.Name = "zToolStripMenuItem";
            this.zToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
            this.zToolStripMenuItem.Text = "Зареди клиентска карта";
            this.zToolStripMenuItem.Click += new System.EventHandler(this.zToolStripMenuItem_Click);
            // 
            // analizToolStripMenuItem
            // 
            this.analizToolStripMenuItem.Name = "analizToolStripMenuItem";
            this.analizToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
            this.analizToolStripMenuItem.Text = "Анализ на продажбата";
            this.analizToolStripMenuItem.Click += new System.EventHandler(this.analizToolStripMenuItem_Click);
            // 
            // stokiToolStripMenuItem
            // 
            this.stokiToolStripMenuItem.Name = "stokiToolStripMenuItem";
            this.stokiToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
            this.stokiToolStripMenuItem.Text = "Стоки   (F1)";
            this.stokiToolStripMenuItem.Click += new System.EventHandler(this.stokiToolStripMenuItem_Click);
            // 
            // взаимозаменяемиСтокиToolStripMenuItem
            // 
            this.взаимозаменяемиСтокиToolStripMenuItem.Name = "взаимозаменяемиСтокиToolStripMenuItem";
            this.взаимозаменяемиСтокиToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
            this.взаимозаменяемиСтокиToolStripMenuItem.Text = "Взаимозаменяеми стоки";
            this.взаимозаменяемиСтокиToolStripMenuItem.Click += new System.EventHandler(this.VzaimoToolStripMenuItem_Click);
            // 
            // PosledniDostToolStripMenuItem
            // 
            this.PosledniDostToolStripMenuItem.Name = "PosledniDostToolStripMenuItem";
            this.PosledniDostToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
            this.PosledniDostToolStripMenuItem.Text = "Последни доставни цени";
            this.PosledniDostToolStripMenuItem.Click += new System.EventHandler(this.PosledniDostToolStripMenuItem_Click);
            // 
            // ShowPricesToolStripMenuItem
            // 
            this.ShowPricesToolStripMenuItem.Name = "ShowPricesToolStripMenuItem";
            this.ShowPricesToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
            this.ShowPricesToolStripMenuItem.Text = "Покажи всички цени";
            this.ShowPricesToolStripMenuItem.Click += new System.EventHandler(this.ShowPricesToolStripMenuItem_Click);
            // 
            // StokiPoDostavchikToolStripMenuItem
            // 
            this.StokiPoDostavchikToolStripMenuItem.Name = "StokiPoDostavchikToolStripMenuItem";
            this.StokiPoDostavchikToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
            this.StokiPoDostavchikToolStripMenuItem.Text = "Стоки по доставчик";
            this.StokiPoDostavchikToolStripMenuItem.Click += new System.EventHandler(this.StokiPoDostavchikToolStripMenuItem_Click);
            // 
            // импортОтБаркодЧетецToolStripMenuItem
            // 
            this.импортОтБаркодЧетецToolStripMenuItem.Name = "импортОтБаркодЧетецToolStripMenuItem";
            this.импортОтБаркодЧетецToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
            this.импортОтБаркодЧетецToolStripMenuItem.Text = "Импорт от баркод четец";
            this.импортОтБаркодЧетецToolStripMenuItem.Click += new System.EventHandler(this.импортОтБаркодЧетецToolStripMenuItem_Click);
            // 
            // fakturiraneToolStripMenuItem
            // 
            this.fakturiraneToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.IzdFakturaToolStripMenuItem,
            this.FakturaEzikToolStripMenuItem,
            this.FiscBonToolStripMenuItem,
            this.FiscOtchetToolStripMenuItem,
            this.KDizvestieToolStripMenuItem,
            this.toolStripMenuItem1,
            this.toolSertifikat,
            this.ekspedicionenToolStripMenuItem,
            this.proformaToolStripMenuItem,
            this.гаранционнаКартаToolStripMenuItem,
            this.техническоПосещениеToolStripMenuItem,
            this.приемоПредавателенПротоколToolStripMenuItem,
            this.консигнационенПротоколToolStripMenuItem});
            this.fakturiraneToolStripMenuItem.Name = "fakturiraneToolStripMenuItem";
            this.fakturiraneToolStripMenuItem.Size = new System.Drawing.Size(77, 20);
            this.fakturiraneToolStripMenuItem.Text = "Отпечатай";
            this.fakturiraneToolStripMenuItem.Click += new System.EventHandler(this.fakturiraneToolStripMenuItem_Click);
            // 
            // IzdFakturaToolStripMenuItem
            // 
            this.IzdFakturaToolStripMenuItem.Name = "IzdFakturaToolStripMenuItem";
            this.IzdFakturaToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
            this.IzdFakturaToolStripMenuItem.Text = "Данъчна фактура";
            this.IzdFakturaToolStripMenuItem.Click += new System.EventHandler(this.IzdFakturaToolStripMenuItem_Click);
            // 
            // FakturaEzikToolStripMenuItem
            // 
            this.FakturaEzikToolStripMenuItem.Name = "FakturaEzikToolStripMenuItem";
            this.FakturaEzikToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
            this.FakturaEzikToolStripMenuItem.Text = "Фактура на чужд език";
            this.FakturaEzikToolStripMenuItem.Click += new System.EventHandler(this.FakturaEzikToolStripMenuItem_Click);
            // 
            // FiscBonToolStripMenuItem
            // 
            this.FiscBonToolStripMenuItem.Name = "FiscBonToolStripMenuItem";
            this.FiscBonToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
            this.FiscBonToolStripMenuItem.Text = "Фискален бон по текущ. прод.";
            this.FiscBonToolStripMenuItem.Visible = false;
            this.FiscBonToolStripMenuItem.Click += new System.EventHandler(this.FiscBonToolStripMenuItem_Click);
            // 
            // FiscOtchetToolStripMenuItem
            // 
            this.FiscOtchetToolStripMenuItem.Name = "FiscOtchetToolStripMenuItem";
            this.FiscOtchetToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
            this.FiscOtchetToolStripMenuItem.Text = "Фискален отчет";
            this.FiscOtchetToolStripMenuItem.Click += new System.EventHandler(this.FiscOtchetToolStripMenuItem_Click);
            // 
            // KDizvestieToolStripMenuItem
            // 
            this.KDizvestieToolStripMenuItem.Name = "KDizvestieToolStripMenuItem";
            this.KDizvestieToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
            this.KDizvestieToolStripMenuItem.Text = "Дебитно известие";
            this.KDizvestieToolStripMenuItem.Click += new System.EventHandler(this.KDizvestieToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(261, 22);
            this.toolStripMenuItem1.Text = "Стокова разписка";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // toolSertifikat
            // 
            this.toolSertifikat.Name = "toolSertifikat";
            this.toolSertifikat.Size = new System.Drawing.Size(261, 22);
            this.toolSertifikat.Text = "Сертификат за стоки";
            this.toolSertifikat.Click += new System.EventHandler(this.toolSertifikat_Click);
            // 
            // ekspedicionenToolStripMenuItem
            // 
            this.ekspedicionenToolStripMenuItem.Name = "ekspedicionenToolStripMenuItem";
            this.ekspedicionenToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
            this.ekspedicionenToolStripMenuItem.Text = "Експедиционен протокол";
            this.ekspedicionenToolStripMenuItem.Click += new System.EventHandler(this.ekspedicionenToolStripMenuItem_Click);
            // 
            // proformaToolStripMenuItem
            // 
            this.proformaToolStripMenuItem.Name = "proformaToolStripMenuItem";
            this.proformaToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
            this.proformaToolStripMenuItem.Text = "Проформа";
            this.proformaToolStripMenuItem.Click += new System.EventHandler(this.proformaToolStripMenuItem_Click);
            // 
            // гаранционнаКартаToolStripMenuItem
            // 
            this.гаранционнаКартаToolStripMenuItem.Name = "гаранционнаКартаToolStripMenuItem";
            this.гаранционнаКартаToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
            this.гаранционнаКартаToolStripMenuItem.Text = "Гаранционна карта";
            this.гаранционнаКартаToolStripMenuItem.Click += new System.EventHandler(this.гаранционнаКартаToolStripMenuItem_Click);
            // 
            // техническоПосещениеToolStripMenuItem
            // 
            this.техническоПосещениеToolStripMenuItem.Name = "техническоПосещениеToolStripMenuItem";
            this.техническоПосещениеToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
            this.техническоПосещениеToolStripMenuItem.Text = "Техническо посещение";
            this.техническоПосещениеToolStripMenuItem.Visible = false;
            this.техническоПосещениеToolStripMenuItem.Click += new System.EventHandler(this.техническоПосещениеToolStripMenuItem_Click);
            // 
            // приемоПредавателенПротоколToolStripMenuItem
            // 
            this.приемоПредавателенПротоколToolStripMenuItem.Name = "приемоПредавателенПротоколToolStripMenuItem";
            this.приемоПредавателенПротоколToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
            this.приемоПредавателенПротоколToolStripMenuItem.Text = "Приемо - предавателен протокол";
            this.приемоПредавателенПротоколToolStripMenuItem.Click += new System.EventHandler(this.приемоПредавателенПротоколToolStripMenuItem_Click);
            // 
            // консигнационенПротоколToolStripMenuItem
            // 
            this.консигнационенПротоколToolStripMenuItem.Name = "консигнационенПротоколToolStripMenuItem";
            this.консигнационенПротоколToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
            this.консигнационенПротоколToolStripMenuItem.Text = "Консигнационен протокол";
            this.консигнационенПротоколToolStripMenuItem.Visible = false;
            this.консигнационенПротоколToolStripMenuItem.Click += new System.EventHandler(this.консигнационенПротоколToolStripMenuItem_Click);
            // 
            // sortiraiToolStripMenuItem
            // 
            this.sortiraiToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.сортирайСтокиПоИмеToolStripMenuItem,
            this.сортирайСтокиПоКодToolStripMenuItem});
            this.sortiraiToolStripMenuItem.Name = "sortiraiToolStripMenuItem";
            this.sortiraiToolStripMenuItem.Size = new System.Drawing.Size(73, 20);
            this.sortiraiToolStripMenuItem.Text = "Сортирай";
            this.sortiraiToolStripMenuItem.Visible = false;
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
            // statusStrip
            // 
            this.statusStrip.Location = new System.Drawing.Point(0, 540);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(784, 22);
            this.statusStrip.TabIndex = 1;
            this.statusStrip.Text = "statusStrip1";
            // 
            // textNomer
            // 
            this.textNomer.Location = new System.Drawing.Point(12, 33);
            this.textNomer.Name = "textNomer";
            this.textNomer.ReadOnly = true;
            this.textNomer.Size = new System.Drawing.Size(45, 20);
            this.textNomer.TabIndex = 1;
            this.textNomer.Visible = false;
            // 
            // labelNomer
            // 
            this.labelNomer.AutoSize = true;
            this.labelNomer.Location = new System.Drawing.Point(7, 37);
            this.labelNomer.Name = "labelNomer";
            this.labelNomer.Size = new System.Drawing.Size(41, 13);
            this.labelNomer.TabIndex = 16;
            this.labelNomer.Text = "Номер";
            this.labelNomer.Visible = false;
            // 
            // dateTime
            // 
            this.dateTime.Location = new System.Drawing.Point(78, 32);
            this.dateTime.Name = "dateTime";
            this.dateTime.Size = new System.Drawing.Size(147, 20);
            this.dateTime.TabIndex = 1;
            // 
            // comboKontragent
            // 
            this.comboKontragent.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboKontragent.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.comboKontragent.DropDownWidth = 300;
            this.comboKontragent.FormattingEnabled = true;
            this.comboKontragent.Location = new System.Drawing.Point(78, 59);
            this.comboKontragent.Name = "comboKontragent";
            this.comboKontragent.Size = new System.Drawing.Size(147, 21);
            this.comboKontragent.TabIndex = 2;
            this.comboKontragent.SelectedIndexChanged += new System.EventHandler(this.comboKontragent_SelectedIndexChanged);
            this.comboKontragent.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboKontragent_KeyDown);
            // 
            // comboMagazin
            // 
            this.comboMagazin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMagazin.FormattingEnabled = true;
            this.comboMagazin.Location = new System.Drawing.Point(300, 31);
            this.comboMagazin.Name = "comboMagazin";
            this.comboMagazin.Size = new System.Drawing.Size(142, 21);
            this.comboMagazin.TabIndex = 3;
            this.comboMagazin.SelectedIndexChanged += new System.EventHandler(this.comboMagazin_SelectedIndexChanged);
            // 
            // comboSlujitel
            // 
            this.comboSlujitel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSlujitel.FormattingEnabled = true;
            this.comboSlujitel.Location = new System.Drawing.Point(300, 59);
            this.comboSlujitel.Name = "comboSlujitel";
            this.comboSlujitel.Size = new System.Drawing.Size(142, 21);
            this.comboSlujitel.TabIndex = 4;
            this.comboSlujitel.SelectedIndexChanged += new System.EventHandler(this.comboSlujitel_SelectedIndexChanged);
            // 
            // comboSklad
            // 
            this.comboSklad.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSklad.FormattingEnabled = true;
            this.comboSklad.Location = new System.Drawing.Point(539, 31);
            this.comboSklad.Name = "comboSklad";
            this.comboSklad.Size = new System.Drawing.Size(121, 21);
            this.comboSklad.TabIndex = 5;
            this.comboSklad.SelectedIndexChanged += new System.EventHandler(this.comboSklad_SelectedIndexChanged);
            // 
            // comboRabMqsto
            // 
            this.comboRabMqsto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRabMqsto.FormattingEnabled = true;
            this.comboRabMqsto.Location = new System.Drawing.Point(539, 59);
            this.comboRabMqsto.Name = "comboRabMqsto";
            this.comboRabMqsto.Size = new System.Drawing.Size(121, 21);
            this.comboRabMqsto.TabIndex = 6;
            this.comboRabMqsto.SelectedIndexChanged += new System.EventHandler(this.comboBox5_SelectedIndexChanged);
            // 
            // labelKontragent
            // 
            this.labelKontragent.AutoSize = true;
            this.labelKontragent.Location = new System.Drawing.Point(24, 62);
            this.labelKontragent.Name = "labelKontragent";
            this.labelKontragent.Size = new System.Drawing.Size(43, 13);
            this.labelKontragent.TabIndex = 10;
            this.labelKontragent.Text = "Клиент";
            // 
            // labelDate
            // 
            this.labelDate.AutoSize = true;
            this.labelDate.Location = new System.Drawing.Point(39, 36);
            this.labelDate.Name = "labelDate";
            this.labelDate.Size = new System.Drawing.Size(33, 13);
            this.labelDate.TabIndex = 11;
            this.labelDate.Text = "Дата";
            // 
            // labelMagazin
            // 
            this.labelMagazin.AutoSize = true;
            this.labelMagazin.Location = new System.Drawing.Point(243, 36);
            this.labelMagazin.Name = "labelMagazin";
            this.labelMagazin.Size = new System.Drawing.Size(51, 13);
            this.labelMagazin.TabIndex = 12;
            this.labelMagazin.Text = "Магазин";
            // 
            // labelSlujitel
            // 
            this.labelSlujitel.AutoSize = true;
            this.labelSlujitel.Location = new System.Drawing.Point(238, 62);
            this.labelSlujitel.Name = "labelSlujitel";
            this.labelSlujitel.Size = new System.Drawing.Size(56, 13);
            this.labelSlujitel.TabIndex = 13;
            this.labelSlujitel.Text = "Служител";
            // 
            // labelSklad
            // 
            this.labelSklad.AutoSize = true;
            this.labelSklad.Location = new System.Drawing.Point(495, 36);
            this.labelSklad.Name = "labelSklad";
            this.labelSklad.Size = new System.Drawing.Size(38, 13);
            this.labelSklad.TabIndex = 14;
            this.labelSklad.Text = "Склад";
            // 
            // labelRabMqsto
            // 
            this.labelRabMqsto.AutoSize = true;
            this.labelRabMqsto.Location = new System.Drawing.Point(450, 62);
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
            this.dataGridView.Size = new System.Drawing.Size(783, 318);
            this.dataGridView.TabIndex = 19;
            this.dataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellEnter);
            this.dataGridView.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellEnter);
            this.dataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellValueChanged);
            // 
            // stoka
            // 
            this.stoka.HeaderText = "Стоки";
            this.stoka.Name = "stoka";
            this.stoka.ReadOnly = true;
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
            this.ed_cena_dds.HeaderText = "Ед. цена с ДДС";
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
            this.SerialNumber.HeaderText = "Сериен номер";
            this.SerialNumber.MaxInputLength = 30;
            this.SerialNumber.Name = "SerialNumber";
            this.SerialNumber.ReadOnly = true;
            this.SerialNumber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Kod
            // 
            this.Kod.HeaderText = "Код";
            this.Kod.Name = "Kod";
            this.Kod.ReadOnly = true;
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
            this.panel.Location = new System.Drawing.Point(0, 449);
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
            this.dateDeadLinePick.TabIndex = 20;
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
            this.comboObshtoValuta.TabIndex = 19;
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
            this.buttonPay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonPay.ForeColor = System.Drawing.Color.Green;
            this.buttonPay.Image = global::EvteLin.Properties.Resources.money4;
            this.buttonPay.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonPay.Location = new System.Drawing.Point(646, 48);
            this.buttonPay.Name = "buttonPay";
            this.buttonPay.Size = new System.Drawing.Size(126, 33);
            this.buttonPay.TabIndex = 22;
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
            this.buttonSave.TabIndex = 21;
            this.buttonSave.Text = "ЗАПАЗИ     ";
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
            this.textKolichestvo.Location = new System.Drawing.Point(34, 105);
            this.textKolichestvo.MaxLength = 15;
            this.textKolichestvo.Name = "textKolichestvo";
            this.textKolichestvo.Size = new System.Drawing.Size(71, 20);
            this.textKolichestvo.TabIndex = 10;
            this.textKolichestvo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textKolichestvo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textKolichestvo_KeyPress);
            // 
            // comboStoki
            // 
            this.comboStoki.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.comboStoki.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.comboStoki.DropDownWidth = 360;
            this.comboStoki.FormattingEnabled = true;
            this.comboStoki.Location = new System.Drawing.Point(396, 4);
            this.comboStoki.Name = "comboStoki";
            this.comboStoki.Size = new System.Drawing.Size(307, 21);
            this.comboStoki.TabIndex = 9;
            this.comboStoki.SelectedIndexChanged += new System.EventHandler(this.comboStoki_SelectedIndexChanged);
            this.comboStoki.TextChanged += new System.EventHandler(this.comboStoki_TextChanged);
            this.comboStoki.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboStoki_KeyDown);
            this.comboStoki.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboStoki_KeyPress);
            this.comboStoki.MouseClick += new System.Windows.Forms.MouseEventHandler(this.comboStoki_MouseClick);
            this.comboStoki.MouseEnter += new System.EventHandler(this.comboStoki_MouseEnter);
            // 
            // comboMerniEd
            // 
            this.comboMerniEd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMerniEd.FormattingEnabled = true;
            this.comboMerniEd.Location = new System.Drawing.Point(114, 105);
            this.comboMerniEd.Name = "comboMerniEd";
            this.comboMerniEd.Size = new System.Drawing.Size(81, 21);
            this.comboMerniEd.TabIndex = 11;
            this.comboMerniEd.SelectedIndexChanged += new System.EventHandler(this.comboMerniEd_SelectedIndexChanged);
            // 
            // comboValuti
            // 
            this.comboValuti.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboValuti.FormattingEnabled = true;
            this.comboValuti.Location = new System.Drawing.Point(472, 104);
            this.comboValuti.Name = "comboValuti";
            this.comboValuti.Size = new System.Drawing.Size(48, 21);
            this.comboValuti.TabIndex = 15;
            // 
            // textEdCena
            // 
            this.textEdCena.Location = new System.Drawing.Point(201, 105);
            this.textEdCena.MaxLength = 15;
            this.textEdCena.Name = "textEdCena";
            this.textEdCena.Size = new System.Drawing.Size(119, 20);
            this.textEdCena.TabIndex = 12;
            this.textEdCena.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textDDSprocent
            // 
            this.textDDSprocent.Location = new System.Drawing.Point(326, 104);
            this.textDDSprocent.MaxLength = 7;
            this.textDDSprocent.Name = "textDDSprocent";
            this.textDDSprocent.Size = new System.Drawing.Size(45, 20);
            this.textDDSprocent.TabIndex = 13;
            this.textDDSprocent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textEd_cena_dds
            // 
            this.textEd_cena_dds.Location = new System.Drawing.Point(372, 104);
            this.textEd_cena_dds.Name = "textEd_cena_dds";
            this.textEd_cena_dds.Size = new System.Drawing.Size(99, 20);
            this.textEd_cena_dds.TabIndex = 14;
            this.textEd_cena_dds.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textTO
            // 
            this.textTO.Location = new System.Drawing.Point(521, 104);
            this.textTO.MaxLength = 7;
            this.textTO.Name = "textTO";
            this.textTO.Size = new System.Drawing.Size(34, 20);
            this.textTO.TabIndex = 16;
            this.textTO.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Command
            // 
            this.Command.Connection = this.con;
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
            this.groupBarkod.Text = "Баркод/Име";
            // 
            // checkDobavi
            // 
            this.checkDobavi.AutoSize = true;
            this.checkDobavi.Checked = true;
            this.checkDobavi.CheckState = System.Windows.Forms.CheckState.Checked;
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
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(6, 16);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(84, 20);
            this.textBox1.TabIndex = 8;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
            this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            // 
            // serPort
            // 
            this.serPort.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.serPort_DataReceived);
            // 
            // textNalichni
            // 
            this.textNalichni.BackColor = System.Drawing.Color.LightCyan;
            this.textNalichni.Location = new System.Drawing.Point(706, 103);
            this.textNalichni.MaxLength = 20;
            this.textNalichni.Name = "textNalichni";
            this.textNalichni.ReadOnly = true;
            this.textNalichni.Size = new System.Drawing.Size(68, 20);
            this.textNalichni.TabIndex = 20;
            this.textNalichni.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // buttonNalichni
            // 
            this.buttonNalichni.Location = new System.Drawing.Point(642, 102);
            this.buttonNalichni.Name = "buttonNalichni";
            this.buttonNalichni.Size = new System.Drawing.Size(58, 21);
            this.buttonNalichni.TabIndex = 21;
            this.buttonNalichni.Text = "Налични";
            this.buttonNalichni.UseVisualStyleBackColor = true;
            this.buttonNalichni.Click += new System.EventHandler(this.buttonNalichni_Click);
            // 
            // toolTipComboStoki
            // 
            this.toolTipComboStoki.ShowAlways = true;
            this.toolTipComboStoki.UseFading = false;
            // 
            // buttonVezna
            // 
            this.buttonVezna.Location = new System.Drawing.Point(34, 83);
            this.buttonVezna.Name = "buttonVezna";
            this.buttonVezna.Size = new System.Drawing.Size(71, 22);
            this.buttonVezna.TabIndex = 22;
            this.buttonVezna.Text = "От везна";
            this.buttonVezna.UseVisualStyleBackColor = true;
            this.buttonVezna.Click += new System.EventHandler(this.buttonVezna_Click);
            // 
            // buttonRemove
            // 
            this.buttonRemove.Image = global::EvteLin.Properties.Resources.remove_small;
            this.buttonRemove.Location = new System.Drawing.Point(589, 98);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(27, 27);
            this.buttonRemove.TabIndex = 18;
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Image = global::EvteLin.Properties.Resources.add_small;
            this.buttonAdd.Location = new System.Drawing.Point(556, 98);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(27, 27);
            this.buttonAdd.TabIndex = 17;
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(353, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 13);
            this.label1.TabIndex = 23;
            this.label1.Text = "Стока";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(119, 90);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(23, 13);
            this.label3.TabIndex = 24;
            this.label3.Text = "МЕ";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(202, 90);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(99, 13);
            this.label4.TabIndex = 25;
            this.label4.Text = "Ед. цена без ДДС";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(331, 88);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 13);
            this.label5.TabIndex = 26;
            this.label5.Text = "ДДС%";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(384, 88);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(87, 13);
            this.label6.TabIndex = 27;
            this.label6.Text = "Ед. цена с ДДС";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(477, 88);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(42, 13);
            this.label7.TabIndex = 28;
            this.label7.Text = "Валута";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(525, 88);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(30, 13);
            this.label8.TabIndex = 29;
            this.label8.Text = "ТО%";
            // 
            // buttonSearch
            // 
            this.buttonSearch.Location = new System.Drawing.Point(312, 7);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(35, 15);
            this.buttonSearch.TabIndex = 22;
            this.buttonSearch.Text = "* * *";
            this.buttonSearch.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonSearch.UseVisualStyleBackColor = true;
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(3, 109);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(29, 13);
            this.label9.TabIndex = 30;
            this.label9.Text = "Кол.";
            // 
            // ProdajbaForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonSearch);
            this.Controls.Add(this.buttonVezna);
            this.Controls.Add(this.buttonNalichni);
            this.Controls.Add(this.textNalichni);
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
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "ProdajbaForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ProdajbaForm_FormClosed);
            this.Load += new System.EventHandler(this.ProdajbaForm_Load);
            this.SizeChanged += new System.EventHandler(this.ProdajbaForm_SizeChanged);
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
