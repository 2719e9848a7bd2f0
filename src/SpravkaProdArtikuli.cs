/*
 * Builds a report over sold and delivered goods. The filter, sort and grouping tabs become one
 * Firebird SQL text, which DA fills into a DataSet. The grid shows that DataSet,
 * GlobalVars.DataTypes.DS keeps it for the export, and the chart draws it. buttonMake_Click lists
 * single lines when no grouping box is ticked and sums and averages otherwise, joining sales and
 * deliveries with union all when both kinds are ticked. sortFunction reads the sort combos only by
 * index, so it depends on addSorings having filled them with the matching list. The Load handler
 * must run first: it sets con's connection string and fills the filter lists.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Drawing;
namespace EvteLin
{
    /// <summary>
    /// Report window whose state lives mostly in its controls. A few fields carry the rest: grouped
    /// tells the double-click handler which kind of result the grid holds, Group_fk and Model hold
    /// the group and model filters chosen in their combos, and SumKol, SumCena and SumCenaDds are
    /// scratch totals for a detail run.
    /// </summary>
    public class SpravkaProdArtikuli : Form
    {
    	#region designer
    	/// <summary>
    	/// Container handed to Dispose; InitializeComponent never assigns it, so it stays null and
    	/// Dispose goes straight to the base call.
    	/// </summary>
    	private System.ComponentModel.IContainer components = null;
        private MenuStrip menuStrip;
        private ToolStripMenuItem GotoviToolStripMenuItem;
        /// <summary>
        /// Holds the three option tabs: filters (tabFiltri1), sorting (tabSort) and grouping
        /// (tabPage1). The SizeChanged handler stretches it to the form width.
        /// </summary>
        private TabControl tabGroup;
        private TabPage tabFiltri1;
        private TabPage tabSort;
        private TabPage tabPage1;
        /// <summary>
        /// Read-only result grid bound to the first table of the last DataSet. After each bind its
        /// column names are lowercased, so lookups such as Cells["prodajba"] or Columns["broi"]
        /// find them.
        /// </summary>
        private DataGridView dataGridView;
        private GroupBox groupBox1;
        /// <summary>
        /// Together with checkProd, chooses which documents the report reads. Продадени selects
        /// sale lines and Доставени delivery lines; with both ticked, a union all puts a column
        /// naming each row's kind first. If neither is ticked, buttonMake_Click ticks Продадени
        /// before building the query.
        /// </summary>
        private CheckBox checkDost;
        private CheckBox checkProd;
        /// <summary>
        /// Line pk filter. When the text passes RegExChecks.isStrInteger it is compared with
        /// prodajbi_list.pk or dostavki_list.pk; any other text is ignored without a message.
        /// </summary>
        private TextBox textProdList;
        /// <summary>
        /// Document pk filter, compared with the sale or delivery pk under the same integer check
        /// as the line filter.
        /// </summary>
        private TextBox textProd;
        private Label label4;
        private Label label3;
        private Label label2;
        private Label label1;
        /// <summary>
        /// Date range. The Text of both pickers, in the dd.MM.yyyy format set at Load, goes into
        /// the SQL between clause exactly as shown.
        /// </summary>
        private DateTimePicker dateTo;
        private DateTimePicker dateFrom;
        private GroupBox groupBox2;
        /// <summary>
        /// Editable combo whose suggest list offers names only. Enter picks an item through
        /// comboKontragenti_KeyDown, and the query reads the number before the first '. ' of the
        /// chosen item.
        /// </summary>
        private ComboBox comboKontragent;
        private Label label6;
        /// <summary>
        /// Editable goods combo, filled like the partner combo; Enter searches it in
        /// comboStroka_KeyDown and textFindStoka can select in it by code.
        /// </summary>
        private ComboBox comboStoka;
        private Label label5;
        private ComboBox comboSlujitel;
        private ComboBox comboMagazin;
        private Label label9;
        private Label label8;
        private Label label7;
        private ComboBox comboBox5;
        private GroupBox groupBox3;
        /// <summary>
        /// Together with checkSdds, picks which of four price columns the min and max bounds test:
        /// unit price or line price, each with or without VAT.
        /// </summary>
        private CheckBox checkCenaEdinichna;
        private CheckBox checkSdds;
        private Label label11;
        private Label label10;
        /// <summary>
        /// Upper price bound, at most 15 characters. It is applied only when it passes
        /// RegExChecks.isStrNumber, and then goes into the SQL quoted as typed.
        /// </summary>
        private TextBox textCenaMax;
        /// <summary>
        /// Lower price bound, checked and applied like the upper one.
        /// </summary>
        private TextBox textCenaMin;
        private Button buttonMake;
        private Label label12;
        /// <summary>
        /// Currency filter. Index 0, Всички, adds no condition; any other item's text is compared
        /// with valuti.iniciali.
        /// </summary>
        private ComboBox comboValuta;
        private Label label15;
        private Button buttonMake2;
        private Label label14;
        private Label label13;
        private ComboBox comboSort3;
        private ComboBox comboSort2;
        /// <summary>
        /// The sort combos are read by sortFunction by index only; addSorings decides which labels
        /// those indices carry.
        /// </summary>
        private ComboBox comboSort1;
        /// <summary>
        /// The Направи справката button on the grouping tab; its Click runs the same report as the
        /// filter tab's button.
        /// </summary>
        private Button b;
        /// <summary>
        /// Connection used by DA and by the Load handler's command. Its connection string is set
        /// only in the Load handler, so no report can run before the form has loaded.
        /// </summary>
        private OdbcConnection con;
        private OdbcCommand odbcSelectCommand1;
        private OdbcCommand odbcInsertCommand1;
        private OdbcCommand odbcUpdateCommand1;
        private OdbcCommand odbcDeleteCommand1;
        /// <summary>
        /// Adapter whose SelectCommand uses con; buttonMake_Click writes the new query text into
        /// that command before each Fill.
        /// </summary>
        private OdbcDataAdapter DA;
        private ToolStripMenuItem naiStokaToolStripMenuItem;
        private ToolStripMenuItem naiStokaKlientiПоКлиентиToolStripMenuItem;
        private ToolStripMenuItem naiStokaMagaziniToolStripMenuItem;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private CheckBox checkGroupGodina;
        private CheckBox checkGroupMesec;
        private ToolStripMenuItem справкаToolStripMenuItem;
        private ToolStripMenuItem ExportExcelToolStripMenuItem;
        /// <summary>
        /// Payment filter with three fixed items. The query writes its index minus one as the
        /// platena value, so Неплатени (index 1) gives '0' and Платени (index 2) gives '1'.
        /// </summary>
        private ComboBox comboPlatena;
        private Label label16;
        private CheckBox checkGroupSlujitel;
        private CheckBox checkGroupData;
        private CheckBox checkGroupMagazin;
        private CheckBox checkGroupKontr;
        private CheckBox checkGroupProd;
        private CheckBox checkGroupStoki;
        /// <summary>
        /// Hidden until a grouped run with Покажи графика ticked. chartStyle sets its look once at
        /// Load, and addChartSeries adds one stacked column series per ticked measure.
        /// </summary>
        private System.Windows.Forms.DataVisualization.Charting.Chart chartProdajbi;
        private GroupBox groupBox5;
        private CheckBox checkShowGraphic;
        private GroupBox groupBox4;
        private CheckBox checkBroi;
        private CheckBox checkAvgSmetka;
        private CheckBox checkCenaDDS;
        private CheckBox checkSumEdCenaDDS;
        private CheckBox checkAvgSmetkaDDS;
        private CheckBox checkAvgCenaDDSTO;
        private CheckBox checkSumCenaDDSTO;
        private CheckBox checkGroupGStoki;
        private CheckBox checkGroupGKontr;
        private ToolStripMenuItem SoftFiltersAlphabetToolStripMenuItem;
        private ToolStripMenuItem SortFiltersNumberToolStripMenuItem;
        private TextBox textFindStoka;
        /// <summary>
        /// Без партида: adds a condition on the serial column of each line, written one way for
        /// sale lines and another for delivery lines.
        /// </summary>
        private CheckBox checkBezSerien;
        private CheckBox checkNeplateni;
        /// <summary>
        /// Both payment boxes start ticked. The sales query gets a platena condition only when
        /// exactly one of the two is ticked.
        /// </summary>
        private CheckBox checkPlateni;
        /// <summary>
        /// Model filter. Its handler copies the chosen text into Model, and Всички clears it.
        /// </summary>
        private ComboBox comboBoxModel;
        private Label label18;
        /// <summary>
        /// Goods kind filter with items 'reg_number. ime' from stoki_vid. Its handler stores
        /// DataManip.ConvertPK.StringToPK of the item text in Group_fk.
        /// </summary>
        private ComboBox comboBoxGroup;
        private Label label17;
        /// <summary>
        /// Set to true by a grouped run; the double-click handler opens a document only while it is
        /// false.
        /// </summary>
        private bool grouped;
        /// <summary>
        /// Totals labels. They are updated only by the detail branch; a grouped run leaves the last
        /// values in place.
        /// </summary>
        private Label labelAllKol;
        private Label labelallCena;
        private Label labelAllCenaDds;
        /// <summary>
        /// Родител стоки: when ticked, buttonMake_Click ignores every other option and shows the
        /// sum_kol_lista result for the date range.
        /// </summary>
        private CheckBox checkRoditel;
        /// <summary>
        /// Starts ticked. It sets the N2 format, two decimals, on the price columns of either
        /// result, or clears it so raw values show.
        /// </summary>
        private CheckBox checkBoxDo2Znak;
        /// <summary>
        /// Running totals for the detail branch. They are fields, so buttonMake_Click zeroes them
        /// right after writing the labels; otherwise the next run would add onto the last one.
        /// </summary>
        private double SumKol = 0;
        private double SumCena = 0;
        private double SumCenaDds = 0;
        private Label labelAllSuma;
        
        /// <summary>
        /// Disposes the components container when disposing is true, then lets Form dispose the
        /// controls it holds.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out every control, wires the event handlers and links DA's
        /// SelectCommand to con. Several defaults matter to the query builder: Продадени, Платени,
        /// Неплатени and the two-decimal box start ticked, and the chart starts invisible. The year
        /// grouping box, label9 and comboBox5 are hidden. The grid sits at y 188 under the tabs and
        /// is anchored on all four sides.
        /// </summary>
        private void InitializeComponent()
        {
        	System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
        	System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
        	System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
        	System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
        	System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
        	System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpravkaProdArtikuli));
        	this.menuStrip = new System.Windows.Forms.MenuStrip();
        	this.GotoviToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        	this.naiStokaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        	this.naiStokaKlientiПоКлиентиToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        	this.naiStokaMagaziniToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        	this.справкаToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        	this.ExportExcelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        	this.SoftFiltersAlphabetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        	this.SortFiltersNumberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        	this.tabGroup = new System.Windows.Forms.TabControl();
        	this.tabFiltri1 = new System.Windows.Forms.TabPage();
        	this.checkBoxDo2Znak = new System.Windows.Forms.CheckBox();
        	this.labelAllSuma = new System.Windows.Forms.Label();
        	this.labelAllCenaDds = new System.Windows.Forms.Label();
        	this.labelallCena = new System.Windows.Forms.Label();
        	this.labelAllKol = new System.Windows.Forms.Label();
        	this.checkNeplateni = new System.Windows.Forms.CheckBox();
        	this.checkPlateni = new System.Windows.Forms.CheckBox();
        	this.label9 = new System.Windows.Forms.Label();
        	this.buttonMake = new System.Windows.Forms.Button();
        	this.label12 = new System.Windows.Forms.Label();
        	this.comboValuta = new System.Windows.Forms.ComboBox();
        	this.comboBox5 = new System.Windows.Forms.ComboBox();
        	this.groupBox3 = new System.Windows.Forms.GroupBox();
        	this.checkCenaEdinichna = new System.Windows.Forms.CheckBox();
        	this.checkSdds = new System.Windows.Forms.CheckBox();
        	this.label11 = new System.Windows.Forms.Label();
        	this.label10 = new System.Windows.Forms.Label();
        	this.textCenaMax = new System.Windows.Forms.TextBox();
        	this.textCenaMin = new System.Windows.Forms.TextBox();
        	this.groupBox2 = new System.Windows.Forms.GroupBox();
        	this.checkBezSerien = new System.Windows.Forms.CheckBox();
        	this.textFindStoka = new System.Windows.Forms.TextBox();
        	this.comboPlatena = new System.Windows.Forms.ComboBox();
        	this.label16 = new System.Windows.Forms.Label();
        	this.label8 = new System.Windows.Forms.Label();
        	this.label7 = new System.Windows.Forms.Label();
        	this.comboSlujitel = new System.Windows.Forms.ComboBox();
        	this.comboMagazin = new System.Windows.Forms.ComboBox();
        	this.comboKontragent = new System.Windows.Forms.ComboBox();
        	this.label6 = new System.Windows.Forms.Label();
        	this.comboStoka = new System.Windows.Forms.ComboBox();
        	this.label5 = new System.Windows.Forms.Label();
        	this.groupBox1 = new System.Windows.Forms.GroupBox();
        	this.label4 = new System.Windows.Forms.Label();
        	this.label3 = new System.Windows.Forms.Label();
        	this.label2 = new System.Windows.Forms.Label();
        	this.label1 = new System.Windows.Forms.Label();
        	this.dateTo = new System.Windows.Forms.DateTimePicker();
        	this.dateFrom = new System.Windows.Forms.DateTimePicker();
        	this.textProdList = new System.Windows.Forms.TextBox();
        	this.textProd = new System.Windows.Forms.TextBox();
        	this.checkDost = new System.Windows.Forms.CheckBox();
        	this.checkProd = new System.Windows.Forms.CheckBox();
        	this.comboBoxModel = new System.Windows.Forms.ComboBox();
        	this.label18 = new System.Windows.Forms.Label();
        	this.comboBoxGroup = new System.Windows.Forms.ComboBox();
        	this.label17 = new System.Windows.Forms.Label();
        	this.tabSort = new System.Windows.Forms.TabPage();
        	this.label15 = new System.Windows.Forms.Label();
        	this.label14 = new System.Windows.Forms.Label();
        	this.label13 = new System.Windows.Forms.Label();
        	this.comboSort3 = new System.Windows.Forms.ComboBox();
        	this.comboSort2 = new System.Windows.Forms.ComboBox();
        	this.comboSort1 = new System.Windows.Forms.ComboBox();
        	this.buttonMake2 = new System.Windows.Forms.Button();
        	this.tabPage1 = new System.Windows.Forms.TabPage();
        	this.groupBox5 = new System.Windows.Forms.GroupBox();
        	this.checkAvgCenaDDSTO = new System.Windows.Forms.CheckBox();
        	this.checkSumCenaDDSTO = new System.Windows.Forms.CheckBox();
        	this.checkAvgSmetkaDDS = new System.Windows.Forms.CheckBox();
        	this.checkAvgSmetka = new System.Windows.Forms.CheckBox();
        	this.checkCenaDDS = new System.Windows.Forms.CheckBox();
        	this.checkSumEdCenaDDS = new System.Windows.Forms.CheckBox();
        	this.checkBroi = new System.Windows.Forms.CheckBox();
        	this.checkShowGraphic = new System.Windows.Forms.CheckBox();
        	this.groupBox4 = new System.Windows.Forms.GroupBox();
        	this.checkRoditel = new System.Windows.Forms.CheckBox();
        	this.checkGroupGStoki = new System.Windows.Forms.CheckBox();
        	this.checkGroupGKontr = new System.Windows.Forms.CheckBox();
        	this.checkGroupStoki = new System.Windows.Forms.CheckBox();
        	this.checkGroupGodina = new System.Windows.Forms.CheckBox();
        	this.checkGroupProd = new System.Windows.Forms.CheckBox();
        	this.checkGroupMesec = new System.Windows.Forms.CheckBox();
        	this.checkGroupKontr = new System.Windows.Forms.CheckBox();
        	this.checkGroupSlujitel = new System.Windows.Forms.CheckBox();
        	this.checkGroupMagazin = new System.Windows.Forms.CheckBox();
        	this.checkGroupData = new System.Windows.Forms.CheckBox();
        	this.b = new System.Windows.Forms.Button();
        	this.dataGridView = new System.Windows.Forms.DataGridView();
        	this.con = new System.Data.Odbc.OdbcConnection();
        	this.odbcSelectCommand1 = new System.Data.Odbc.OdbcCommand();
        	this.odbcInsertCommand1 = new System.Data.Odbc.OdbcCommand();
        	this.odbcUpdateCommand1 = new System.Data.Odbc.OdbcCommand();
        	this.odbcDeleteCommand1 = new System.Data.Odbc.OdbcCommand();
        	this.DA = new System.Data.Odbc.OdbcDataAdapter();
        	this.statusStrip1 = new System.Windows.Forms.StatusStrip();
        	this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
        	this.chartProdajbi = new System.Windows.Forms.DataVisualization.Charting.Chart();
        	this.menuStrip.SuspendLayout();
        	this.tabGroup.SuspendLayout();
        	this.tabFiltri1.SuspendLayout();
        	this.groupBox3.SuspendLayout();
        	this.groupBox2.SuspendLayout();
        	this.groupBox1.SuspendLayout();
        	this.tabSort.SuspendLayout();
        	this.tabPage1.SuspendLayout();
        	this.groupBox5.SuspendLayout();
        	this.groupBox4.SuspendLayout();
        	((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
        	this.statusStrip1.SuspendLayout();
        	((System.ComponentModel.ISupportInitialize)(this.chartProdajbi)).BeginInit();
        	this.SuspendLayout();
        	// 
        	// menuStrip
        	// 
        	this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.GotoviToolStripMenuItem,
			this.справкаToolStripMenuItem});
        	this.menuStrip.Location = new System.Drawing.Point(0, 0);
        	this.menuStrip.Name = "menuStrip";
        	this.menuStrip.Size = new System.Drawing.Size(1134, 24);
        	this.menuStrip.TabIndex = 0;
        	this.menuStrip.Text = "menuStrip1";
        	this.menuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menuStrip_ItemClicked);
        	// 
        	// GotoviToolStripMenuItem
        	// 
        	this.GotoviToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.naiStokaToolStripMenuItem,
			this.naiStokaKlientiПоКлиентиToolStripMenuItem,
			this.naiStokaMagaziniToolStripMenuItem});
        	this.GotoviToolStripMenuItem.Name = "GotoviToolStripMenuItem";
        	this.GotoviToolStripMenuItem.Size = new System.Drawing.Size(105, 20);
        	this.GotoviToolStripMenuItem.Text = "Готови справки";
        	// 
        	// naiStokaToolStripMenuItem
        	// 
        	this.naiStokaToolStripMenuItem.Name = "naiStokaToolStripMenuItem";
        	this.naiStokaToolStripMenuItem.Size = new System.Drawing.Size(264, 22);
        	this.naiStokaToolStripMenuItem.Text = "Най-продавана стока";
        	// 
        	// naiStokaKlientiПоКлиентиToolStripMenuItem
        	// 
        	this.naiStokaKlientiПоКлиентиToolStripMenuItem.Name = "naiStokaKlientiПоКлиентиToolStripMenuItem";
        	this.naiStokaKlientiПоКлиентиToolStripMenuItem.Size = new System.Drawing.Size(264, 22);
        	this.naiStokaKlientiПоКлиентиToolStripMenuItem.Text = "Най-продавана стока по клиенти";
        	// 
        	// naiStokaMagaziniToolStripMenuItem
        	// 
        	this.naiStokaMagaziniToolStripMenuItem.Name = "naiStokaMagaziniToolStripMenuItem";
        	this.naiStokaMagaziniToolStripMenuItem.Size = new System.Drawing.Size(264, 22);
        	this.naiStokaMagaziniToolStripMenuItem.Text = "Най-продавана стока по магазини";
        	// 
        	// справкаToolStripMenuItem
        	// 
        	this.справкаToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ExportExcelToolStripMenuItem,
			this.SoftFiltersAlphabetToolStripMenuItem,
			this.SortFiltersNumberToolStripMenuItem});
        	this.справкаToolStripMenuItem.Name = "справкаToolStripMenuItem";
        	this.справкаToolStripMenuItem.Size = new System.Drawing.Size(65, 20);
        	this.справкаToolStripMenuItem.Text = "Справка";
        	// 
        	// ExportExcelToolStripMenuItem
        	// 
        	this.ExportExcelToolStripMenuItem.Name = "ExportExcelToolStripMenuItem";
        	this.ExportExcelToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
        	this.ExportExcelToolStripMenuItem.Text = "Експорт към Excel";
        	this.ExportExcelToolStripMenuItem.Click += new System.EventHandler(this.ExportExcelToolStripMenuItem_Click);
        	// 
        	// SoftFiltersAlphabetToolStripMenuItem
        	// 
        	this.SoftFiltersAlphabetToolStripMenuItem.Name = "SoftFiltersAlphabetToolStripMenuItem";
        	this.SoftFiltersAlphabetToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
        	this.SoftFiltersAlphabetToolStripMenuItem.Text = "Сортирай филтри по азбичен ред";
        	this.SoftFiltersAlphabetToolStripMenuItem.Click += new System.EventHandler(this.SoftFiltersAlphabetToolStripMenuItem_Click);
        	// 
        	// SortFiltersNumberToolStripMenuItem
        	// 
        	this.SortFiltersNumberToolStripMenuItem.Name = "SortFiltersNumberToolStripMenuItem";
        	this.SortFiltersNumberToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
        	this.SortFiltersNumberToolStripMenuItem.Text = "Сортирай филтри по номер";
        	this.SortFiltersNumberToolStripMenuItem.Click += new System.EventHandler(this.SortFiltersNumberToolStripMenuItem_Click);
        	// 
        	// tabGroup
        	// 
        	this.tabGroup.Controls.Add(this.tabFiltri1);
        	this.tabGroup.Controls.Add(this.tabSort);
        	this.tabGroup.Controls.Add(this.tabPage1);
        	this.tabGroup.Location = new System.Drawing.Point(0, 23);
        	this.tabGroup.Name = "tabGroup";
        	this.tabGroup.SelectedIndex = 0;
        	this.tabGroup.Size = new System.Drawing.Size(1132, 165);
        	this.tabGroup.TabIndex = 1;
        	// 
        	// tabFiltri1
        	// 
        	this.tabFiltri1.Controls.Add(this.checkBoxDo2Znak);
        	this.tabFiltri1.Controls.Add(this.labelAllSuma);
        	this.tabFiltri1.Controls.Add(this.labelAllCenaDds);
        	this.tabFiltri1.Controls.Add(this.labelallCena);
        	this.tabFiltri1.Controls.Add(this.labelAllKol);
        	this.tabFiltri1.Controls.Add(this.checkNeplateni);
        	this.tabFiltri1.Controls.Add(this.checkPlateni);
        	this.tabFiltri1.Controls.Add(this.label9);
        	this.tabFiltri1.Controls.Add(this.buttonMake);
        	this.tabFiltri1.Controls.Add(this.label12);
        	this.tabFiltri1.Controls.Add(this.comboValuta);
        	this.tabFiltri1.Controls.Add(this.comboBox5);
        	this.tabFiltri1.Controls.Add(this.groupBox3);
        	this.tabFiltri1.Controls.Add(this.groupBox2);
        	this.tabFiltri1.Controls.Add(this.groupBox1);
        	this.tabFiltri1.Controls.Add(this.comboBoxModel);
        	this.tabFiltri1.Controls.Add(this.label18);
        	this.tabFiltri1.Controls.Add(this.comboBoxGroup);
        	this.tabFiltri1.Controls.Add(this.label17);
        	this.tabFiltri1.Location = new System.Drawing.Point(4, 22);
        	this.tabFiltri1.Name = "tabFiltri1";
        	this.tabFiltri1.Padding = new System.Windows.Forms.Padding(3);
        	this.tabFiltri1.Size = new System.Drawing.Size(1124, 139);
        	this.tabFiltri1.TabIndex = 0;
        	this.tabFiltri1.Text = "Филтри 1";
        	this.tabFiltri1.UseVisualStyleBackColor = true;
        	this.tabFiltri1.Click += new System.EventHandler(this.tabFiltri1_Click);
        	// 
        	// checkBoxDo2Znak
        	// 
        	this.checkBoxDo2Znak.AutoSize = true;
        	this.checkBoxDo2Znak.Checked = true;
        	this.checkBoxDo2Znak.CheckState = System.Windows.Forms.CheckState.Checked;
        	this.checkBoxDo2Znak.Location = new System.Drawing.Point(979, 26);
        	this.checkBoxDo2Znak.Name = "checkBoxDo2Znak";
        	this.checkBoxDo2Znak.Size = new System.Drawing.Size(144, 17);
        	this.checkBoxDo2Znak.TabIndex = 14;
        	this.checkBoxDo2Znak.Text = "Закръгление до 2 знак";
        	this.checkBoxDo2Znak.UseVisualStyleBackColor = true;
        	// 
        	// labelAllSuma
        	// 
        	this.labelAllSuma.AutoSize = true;
        	this.labelAllSuma.Location = new System.Drawing.Point(979, 6);
        	this.labelAllSuma.Name = "labelAllSuma";
        	this.labelAllSuma.Size = new System.Drawing.Size(70, 13);
        	this.labelAllSuma.TabIndex = 13;
        	this.labelAllSuma.Text = "Обща сума: ";
        	// 
        	// labelAllCenaDds
        	// 
        	this.labelAllCenaDds.AutoSize = true;
        	this.labelAllCenaDds.Location = new System.Drawing.Point(979, 80);
        	this.labelAllCenaDds.Name = "labelAllCenaDds";
        	this.labelAllCenaDds.Size = new System.Drawing.Size(106, 13);
        	this.labelAllCenaDds.TabIndex = 12;
        	this.labelAllCenaDds.Text = "Обща цена с ДДС: ";
        	// 
        	// labelallCena
        	// 
        	this.labelallCena.AutoSize = true;
        	this.labelallCena.Location = new System.Drawing.Point(979, 64);
        	this.labelallCena.Name = "labelallCena";
        	this.labelallCena.Size = new System.Drawing.Size(69, 13);
        	this.labelallCena.TabIndex = 12;
        	this.labelallCena.Text = "Обща цена: ";
        	// 
        	// labelAllKol
        	// 
        	this.labelAllKol.AutoSize = true;
        	this.labelAllKol.Location = new System.Drawing.Point(979, 49);
        	this.labelAllKol.Name = "labelAllKol";
        	this.labelAllKol.Size = new System.Drawing.Size(103, 13);
        	this.labelAllKol.TabIndex = 12;
        	this.labelAllKol.Text = "Общо количество: ";
        	// 
        	// checkNeplateni
        	// 
        	this.checkNeplateni.AutoSize = true;
        	this.checkNeplateni.Checked = true;
        	this.checkNeplateni.CheckState = System.Windows.Forms.CheckState.Checked;
        	this.checkNeplateni.Location = new System.Drawing.Point(781, 114);
        	this.checkNeplateni.Name = "checkNeplateni";
        	this.checkNeplateni.Size = new System.Drawing.Size(81, 17);
        	this.checkNeplateni.TabIndex = 11;
        	this.checkNeplateni.Text = "Неплатени";
        	this.checkNeplateni.UseVisualStyleBackColor = true;
        	// 
        	// checkPlateni
        	// 
        	this.checkPlateni.AutoSize = true;
        	this.checkPlateni.Checked = true;
        	this.checkPlateni.CheckState = System.Windows.Forms.CheckState.Checked;
        	this.checkPlateni.Location = new System.Drawing.Point(781, 97);
        	this.checkPlateni.Name = "checkPlateni";
        	this.checkPlateni.Size = new System.Drawing.Size(69, 17);
        	this.checkPlateni.TabIndex = 10;
        	this.checkPlateni.Text = "Платени";
        	this.checkPlateni.UseVisualStyleBackColor = true;
        	// 
        	// label9
        	// 
        	this.label9.AutoSize = true;
        	this.label9.Location = new System.Drawing.Point(778, 54);
        	this.label9.Name = "label9";
        	this.label9.Size = new System.Drawing.Size(35, 13);
        	this.label9.TabIndex = 9;
        	this.label9.Text = "label9";
        	this.label9.Visible = false;
        	// 
        	// buttonMake
        	// 
        	this.buttonMake.Image = global::EvteLin.Properties.Resources.bar_chart;
        	this.buttonMake.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        	this.buttonMake.Location = new System.Drawing.Point(739, 3);
        	this.buttonMake.Name = "buttonMake";
        	this.buttonMake.Size = new System.Drawing.Size(101, 42);
        	this.buttonMake.TabIndex = 5;
        	this.buttonMake.Text = "Направи   справката";
        	this.buttonMake.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        	this.buttonMake.UseVisualStyleBackColor = true;
        	this.buttonMake.Click += new System.EventHandler(this.buttonMake_Click);
        	// 
        	// label12
        	// 
        	this.label12.AutoSize = true;
        	this.label12.Location = new System.Drawing.Point(715, 57);
        	this.label12.Name = "label12";
        	this.label12.Size = new System.Drawing.Size(42, 13);
        	this.label12.TabIndex = 4;
        	this.label12.Text = "Валута";
        	// 
        	// comboValuta
        	// 
        	this.comboValuta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        	this.comboValuta.FormattingEnabled = true;
        	this.comboValuta.Location = new System.Drawing.Point(763, 75);
        	this.comboValuta.Name = "comboValuta";
        	this.comboValuta.Size = new System.Drawing.Size(71, 21);
        	this.comboValuta.TabIndex = 3;
        	// 
        	// comboBox5
        	// 
        	this.comboBox5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        	this.comboBox5.FormattingEnabled = true;
        	this.comboBox5.Location = new System.Drawing.Point(760, 51);
        	this.comboBox5.Name = "comboBox5";
        	this.comboBox5.Size = new System.Drawing.Size(74, 21);
        	this.comboBox5.TabIndex = 6;
        	this.comboBox5.Visible = false;
        	// 
        	// groupBox3
        	// 
        	this.groupBox3.Controls.Add(this.checkCenaEdinichna);
        	this.groupBox3.Controls.Add(this.checkSdds);
        	this.groupBox3.Controls.Add(this.label11);
        	this.groupBox3.Controls.Add(this.label10);
        	this.groupBox3.Controls.Add(this.textCenaMax);
        	this.groupBox3.Controls.Add(this.textCenaMin);
        	this.groupBox3.Location = new System.Drawing.Point(598, 3);
        	this.groupBox3.Name = "groupBox3";
        	this.groupBox3.Size = new System.Drawing.Size(111, 134);
        	this.groupBox3.TabIndex = 2;
        	this.groupBox3.TabStop = false;
        	this.groupBox3.Text = "Цена";
        	// 
        	// checkCenaEdinichna
        	// 
        	this.checkCenaEdinichna.AutoSize = true;
        	this.checkCenaEdinichna.Location = new System.Drawing.Point(6, 116);
        	this.checkCenaEdinichna.Name = "checkCenaEdinichna";
        	this.checkCenaEdinichna.Size = new System.Drawing.Size(74, 17);
        	this.checkCenaEdinichna.TabIndex = 5;
        	this.checkCenaEdinichna.Text = "Единична";
        	this.checkCenaEdinichna.UseVisualStyleBackColor = true;
        	// 
        	// checkSdds
        	// 
        	this.checkSdds.AutoSize = true;
        	this.checkSdds.Location = new System.Drawing.Point(6, 100);
        	this.checkSdds.Name = "checkSdds";
        	this.checkSdds.Size = new System.Drawing.Size(60, 17);
        	this.checkSdds.TabIndex = 4;
        	this.checkSdds.Text = "с ДДС";
        	this.checkSdds.UseVisualStyleBackColor = true;
        	// 
        	// label11
        	// 
        	this.label11.AutoSize = true;
        	this.label11.Location = new System.Drawing.Point(6, 58);
        	this.label11.Name = "label11";
        	this.label11.Size = new System.Drawing.Size(72, 13);
        	this.label11.TabIndex = 3;
        	this.label11.Text = "Максимална";
        	// 
        	// label10
        	// 
        	this.label10.AutoSize = true;
        	this.label10.Location = new System.Drawing.Point(6, 18);
        	this.label10.Name = "label10";
        	this.label10.Size = new System.Drawing.Size(66, 13);
        	this.label10.TabIndex = 2;
        	this.label10.Text = "Минимална";
        	// 
        	// textCenaMax
        	// 
        	this.textCenaMax.Location = new System.Drawing.Point(6, 74);
        	this.textCenaMax.MaxLength = 15;
        	this.textCenaMax.Name = "textCenaMax";
        	this.textCenaMax.Size = new System.Drawing.Size(100, 20);
        	this.textCenaMax.TabIndex = 1;
        	// 
        	// textCenaMin
        	// 
        	this.textCenaMin.Location = new System.Drawing.Point(6, 34);
        	this.textCenaMin.MaxLength = 15;
        	this.textCenaMin.Name = "textCenaMin";
        	this.textCenaMin.Size = new System.Drawing.Size(100, 20);
        	this.textCenaMin.TabIndex = 0;
        	// 
        	// groupBox2
        	// 
        	this.groupBox2.Controls.Add(this.checkBezSerien);
        	this.groupBox2.Controls.Add(this.textFindStoka);
        	this.groupBox2.Controls.Add(this.comboPlatena);
        	this.groupBox2.Controls.Add(this.label16);
        	this.groupBox2.Controls.Add(this.label8);
        	this.groupBox2.Controls.Add(this.label7);
        	this.groupBox2.Controls.Add(this.comboSlujitel);
        	this.groupBox2.Controls.Add(this.comboMagazin);
        	this.groupBox2.Controls.Add(this.comboKontragent);
        	this.groupBox2.Controls.Add(this.label6);
        	this.groupBox2.Controls.Add(this.comboStoka);
        	this.groupBox2.Controls.Add(this.label5);
        	this.groupBox2.Location = new System.Drawing.Point(199, 3);
        	this.groupBox2.Name = "groupBox2";
        	this.groupBox2.Size = new System.Drawing.Size(393, 134);
        	this.groupBox2.TabIndex = 1;
        	this.groupBox2.TabStop = false;
        	this.groupBox2.Text = "Конкретни";
        	// 
        	// checkBezSerien
        	// 
        	this.checkBezSerien.AutoSize = true;
        	this.checkBezSerien.Location = new System.Drawing.Point(9, 74);
        	this.checkBezSerien.Name = "checkBezSerien";
        	this.checkBezSerien.Size = new System.Drawing.Size(89, 17);
        	this.checkBezSerien.TabIndex = 12;
        	this.checkBezSerien.Text = "Без партида";
        	this.checkBezSerien.UseVisualStyleBackColor = true;
        	// 
        	// textFindStoka
        	// 
        	this.textFindStoka.Location = new System.Drawing.Point(9, 52);
        	this.textFindStoka.Name = "textFindStoka";
        	this.textFindStoka.Size = new System.Drawing.Size(137, 20);
        	this.textFindStoka.TabIndex = 11;
        	this.textFindStoka.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textFindStoka_KeyPress);
        	// 
        	// comboPlatena
        	// 
        	this.comboPlatena.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        	this.comboPlatena.FormattingEnabled = true;
        	this.comboPlatena.Location = new System.Drawing.Point(161, 112);
        	this.comboPlatena.Name = "comboPlatena";
        	this.comboPlatena.Size = new System.Drawing.Size(226, 21);
        	this.comboPlatena.TabIndex = 10;
        	// 
        	// label16
        	// 
        	this.label16.AutoSize = true;
        	this.label16.Location = new System.Drawing.Point(158, 98);
        	this.label16.Name = "label16";
        	this.label16.Size = new System.Drawing.Size(54, 13);
        	this.label16.TabIndex = 9;
        	this.label16.Text = "Плащане";
        	// 
        	// label8
        	// 
        	this.label8.AutoSize = true;
        	this.label8.Location = new System.Drawing.Point(158, 56);
        	this.label8.Name = "label8";
        	this.label8.Size = new System.Drawing.Size(56, 13);
        	this.label8.TabIndex = 8;
        	this.label8.Text = "Служител";
        	// 
        	// label7
        	// 
        	this.label7.AutoSize = true;
        	this.label7.Location = new System.Drawing.Point(12, 94);
        	this.label7.Name = "label7";
        	this.label7.Size = new System.Drawing.Size(51, 13);
        	this.label7.TabIndex = 7;
        	this.label7.Text = "Магазин";
        	// 
        	// comboSlujitel
        	// 
        	this.comboSlujitel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        	this.comboSlujitel.FormattingEnabled = true;
        	this.comboSlujitel.Location = new System.Drawing.Point(161, 74);
        	this.comboSlujitel.Name = "comboSlujitel";
        	this.comboSlujitel.Size = new System.Drawing.Size(226, 21);
        	this.comboSlujitel.TabIndex = 5;
        	// 
        	// comboMagazin
        	// 
        	this.comboMagazin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        	this.comboMagazin.FormattingEnabled = true;
        	this.comboMagazin.Location = new System.Drawing.Point(15, 112);
        	this.comboMagazin.Name = "comboMagazin";
        	this.comboMagazin.Size = new System.Drawing.Size(137, 21);
        	this.comboMagazin.TabIndex = 4;
        	// 
        	// comboKontragent
        	// 
        	this.comboKontragent.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
        	this.comboKontragent.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
        	this.comboKontragent.DropDownWidth = 200;
        	this.comboKontragent.FormattingEnabled = true;
        	this.comboKontragent.Location = new System.Drawing.Point(161, 32);
        	this.comboKontragent.Name = "comboKontragent";
        	this.comboKontragent.Size = new System.Drawing.Size(226, 21);
        	this.comboKontragent.TabIndex = 3;
        	this.comboKontragent.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboKontragenti_KeyDown);
        	// 
        	// label6
        	// 
        	this.label6.AutoSize = true;
        	this.label6.Location = new System.Drawing.Point(158, 16);
        	this.label6.Name = "label6";
        	this.label6.Size = new System.Drawing.Size(65, 13);
        	this.label6.TabIndex = 2;
        	this.label6.Text = "Контрагент";
        	// 
        	// comboStoka
        	// 
        	this.comboStoka.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
        	this.comboStoka.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
        	this.comboStoka.DropDownWidth = 250;
        	this.comboStoka.FormattingEnabled = true;
        	this.comboStoka.Location = new System.Drawing.Point(9, 32);
        	this.comboStoka.Name = "comboStoka";
        	this.comboStoka.Size = new System.Drawing.Size(137, 21);
        	this.comboStoka.TabIndex = 1;
        	this.comboStoka.SelectedIndexChanged += new System.EventHandler(this.comboStoka_SelectedIndexChanged);
        	this.comboStoka.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboStroka_KeyDown);
        	// 
        	// label5
        	// 
        	this.label5.AutoSize = true;
        	this.label5.Location = new System.Drawing.Point(6, 16);
        	this.label5.Name = "label5";
        	this.label5.Size = new System.Drawing.Size(37, 13);
        	this.label5.TabIndex = 0;
        	this.label5.Text = "Стока";
        	// 
        	// groupBox1
        	// 
        	this.groupBox1.Controls.Add(this.label4);
        	this.groupBox1.Controls.Add(this.label3);
        	this.groupBox1.Controls.Add(this.label2);
        	this.groupBox1.Controls.Add(this.label1);
        	this.groupBox1.Controls.Add(this.dateTo);
        	this.groupBox1.Controls.Add(this.dateFrom);
        	this.groupBox1.Controls.Add(this.textProdList);
        	this.groupBox1.Controls.Add(this.textProd);
        	this.groupBox1.Controls.Add(this.checkDost);
        	this.groupBox1.Controls.Add(this.checkProd);
        	this.groupBox1.Location = new System.Drawing.Point(6, 3);
        	this.groupBox1.Name = "groupBox1";
        	this.groupBox1.Size = new System.Drawing.Size(187, 134);
        	this.groupBox1.TabIndex = 0;
        	this.groupBox1.TabStop = false;
        	this.groupBox1.Text = "Основни данни";
        	// 
        	// label4
        	// 
        	this.label4.AutoSize = true;
        	this.label4.Location = new System.Drawing.Point(95, 90);
        	this.label4.Name = "label4";
        	this.label4.Size = new System.Drawing.Size(48, 13);
        	this.label4.TabIndex = 9;
        	this.label4.Text = "До дата";
        	// 
        	// label3
        	// 
        	this.label3.AutoSize = true;
        	this.label3.Location = new System.Drawing.Point(6, 90);
        	this.label3.Name = "label3";
        	this.label3.Size = new System.Drawing.Size(46, 13);
        	this.label3.TabIndex = 8;
        	this.label3.Text = "От дата";
        	// 
        	// label2
        	// 
        	this.label2.AutoSize = true;
        	this.label2.Location = new System.Drawing.Point(95, 46);
        	this.label2.Name = "label2";
        	this.label2.Size = new System.Drawing.Size(85, 13);
        	this.label2.TabIndex = 7;
        	this.label2.Text = "Номер Артикул";
        	// 
        	// label1
        	// 
        	this.label1.AutoSize = true;
        	this.label1.Location = new System.Drawing.Point(6, 46);
        	this.label1.Name = "label1";
        	this.label1.Size = new System.Drawing.Size(65, 13);
        	this.label1.TabIndex = 6;
        	this.label1.Text = "Номер док.";
        	// 
        	// dateTo
        	// 
        	this.dateTo.Location = new System.Drawing.Point(98, 106);
        	this.dateTo.Name = "dateTo";
        	this.dateTo.Size = new System.Drawing.Size(75, 20);
        	this.dateTo.TabIndex = 5;
        	// 
        	// dateFrom
        	// 
        	this.dateFrom.Location = new System.Drawing.Point(6, 106);
        	this.dateFrom.Name = "dateFrom";
        	this.dateFrom.Size = new System.Drawing.Size(75, 20);
        	this.dateFrom.TabIndex = 4;
        	// 
        	// textProdList
        	// 
        	this.textProdList.Location = new System.Drawing.Point(98, 62);
        	this.textProdList.MaxLength = 19;
        	this.textProdList.Name = "textProdList";
        	this.textProdList.Size = new System.Drawing.Size(75, 20);
        	this.textProdList.TabIndex = 3;
        	// 
        	// textProd
        	// 
        	this.textProd.Location = new System.Drawing.Point(6, 62);
        	this.textProd.MaxLength = 19;
        	this.textProd.Name = "textProd";
        	this.textProd.Size = new System.Drawing.Size(75, 20);
        	this.textProd.TabIndex = 2;
        	// 
        	// checkDost
        	// 
        	this.checkDost.AutoSize = true;
        	this.checkDost.Location = new System.Drawing.Point(91, 19);
        	this.checkDost.Name = "checkDost";
        	this.checkDost.Size = new System.Drawing.Size(82, 17);
        	this.checkDost.TabIndex = 1;
        	this.checkDost.Text = "Доставени";
        	this.checkDost.UseVisualStyleBackColor = true;
        	// 
        	// checkProd
        	// 
        	this.checkProd.AutoSize = true;
        	this.checkProd.Checked = true;
        	this.checkProd.CheckState = System.Windows.Forms.CheckState.Checked;
        	this.checkProd.Location = new System.Drawing.Point(6, 19);
        	this.checkProd.Name = "checkProd";
        	this.checkProd.Size = new System.Drawing.Size(82, 17);
        	this.checkProd.TabIndex = 0;
        	this.checkProd.Text = "Продадени";
        	this.checkProd.UseVisualStyleBackColor = true;
        	// 
        	// comboBoxModel
        	// 
        	this.comboBoxModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        	this.comboBoxModel.DropDownWidth = 250;
        	this.comboBoxModel.FormattingEnabled = true;
        	this.comboBoxModel.Location = new System.Drawing.Point(846, 65);
        	this.comboBoxModel.Name = "comboBoxModel";
        	this.comboBoxModel.Size = new System.Drawing.Size(127, 21);
        	this.comboBoxModel.TabIndex = 1;
        	this.comboBoxModel.SelectedIndexChanged += new System.EventHandler(this.comboBoxModel_SelectedIndexChanged);
        	// 
        	// label18
        	// 
        	this.label18.AutoSize = true;
        	this.label18.Location = new System.Drawing.Point(843, 49);
        	this.label18.Name = "label18";
        	this.label18.Size = new System.Drawing.Size(40, 13);
        	this.label18.TabIndex = 0;
        	this.label18.Text = "Модел";
        	// 
        	// comboBoxGroup
        	// 
        	this.comboBoxGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        	this.comboBoxGroup.DropDownWidth = 250;
        	this.comboBoxGroup.FormattingEnabled = true;
        	this.comboBoxGroup.Location = new System.Drawing.Point(846, 22);
        	this.comboBoxGroup.Name = "comboBoxGroup";
        	this.comboBoxGroup.Size = new System.Drawing.Size(127, 21);
        	this.comboBoxGroup.TabIndex = 1;
        	this.comboBoxGroup.SelectedIndexChanged += new System.EventHandler(this.comboBoxGroup_SelectedIndexChanged);
        	// 
        	// label17
        	// 
        	this.label17.AutoSize = true;
        	this.label17.Location = new System.Drawing.Point(843, 6);
        	this.label17.Name = "label17";
        	this.label17.Size = new System.Drawing.Size(36, 13);
        	this.label17.TabIndex = 0;
        	this.label17.Text = "Група";
        	// 
        	// tabSort
        	// 
        	this.tabSort.Controls.Add(this.label15);
        	this.tabSort.Controls.Add(this.label14);
        	this.tabSort.Controls.Add(this.label13);
        	this.tabSort.Controls.Add(this.comboSort3);
        	this.tabSort.Controls.Add(this.comboSort2);
        	this.tabSort.Controls.Add(this.comboSort1);
        	this.tabSort.Controls.Add(this.buttonMake2);
        	this.tabSort.Location = new System.Drawing.Point(4, 22);
        	this.tabSort.Name = "tabSort";
        	this.tabSort.Padding = new System.Windows.Forms.Padding(3);
        	this.tabSort.Size = new System.Drawing.Size(1124, 139);
        	this.tabSort.TabIndex = 2;
        	this.tabSort.Text = "Подреждане";
        	this.tabSort.UseVisualStyleBackColor = true;
        	// 
        	// label15
        	// 
        	this.label15.AutoSize = true;
        	this.label15.Location = new System.Drawing.Point(433, 16);
        	this.label15.Name = "label15";
        	this.label15.Size = new System.Drawing.Size(60, 13);
        	this.label15.TabIndex = 5;
        	this.label15.Text = "Признак 3";
        	// 
        	// label14
        	// 
        	this.label14.AutoSize = true;
        	this.label14.Location = new System.Drawing.Point(216, 16);
        	this.label14.Name = "label14";
        	this.label14.Size = new System.Drawing.Size(60, 13);
        	this.label14.TabIndex = 4;
        	this.label14.Text = "Признак 2";
        	// 
        	// label13
        	// 
        	this.label13.AutoSize = true;
        	this.label13.Location = new System.Drawing.Point(6, 16);
        	this.label13.Name = "label13";
        	this.label13.Size = new System.Drawing.Size(60, 13);
        	this.label13.TabIndex = 3;
        	this.label13.Text = "Признак 1";
        	// 
        	// comboSort3
        	// 
        	this.comboSort3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        	this.comboSort3.FormattingEnabled = true;
        	this.comboSort3.Location = new System.Drawing.Point(436, 32);
        	this.comboSort3.Name = "comboSort3";
        	this.comboSort3.Size = new System.Drawing.Size(197, 21);
        	this.comboSort3.TabIndex = 2;
        	// 
        	// comboSort2
        	// 
        	this.comboSort2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        	this.comboSort2.FormattingEnabled = true;
        	this.comboSort2.Location = new System.Drawing.Point(219, 32);
        	this.comboSort2.Name = "comboSort2";
        	this.comboSort2.Size = new System.Drawing.Size(197, 21);
        	this.comboSort2.TabIndex = 1;
        	// 
        	// comboSort1
        	// 
        	this.comboSort1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        	this.comboSort1.FormattingEnabled = true;
        	this.comboSort1.Location = new System.Drawing.Point(6, 32);
        	this.comboSort1.Name = "comboSort1";
        	this.comboSort1.Size = new System.Drawing.Size(197, 21);
        	this.comboSort1.TabIndex = 0;
        	// 
        	// buttonMake2
        	// 
        	this.buttonMake2.Image = global::EvteLin.Properties.Resources.bar_chart;
        	this.buttonMake2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        	this.buttonMake2.Location = new System.Drawing.Point(645, 6);
        	this.buttonMake2.Name = "buttonMake2";
        	this.buttonMake2.Size = new System.Drawing.Size(101, 42);
        	this.buttonMake2.TabIndex = 6;
        	this.buttonMake2.Text = "Направи   справката";
        	this.buttonMake2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        	this.buttonMake2.UseVisualStyleBackColor = true;
        	// 
        	// tabPage1
        	// 
        	this.tabPage1.Controls.Add(this.groupBox5);
        	this.tabPage1.Controls.Add(this.groupBox4);
        	this.tabPage1.Controls.Add(this.b);
        	this.tabPage1.Location = new System.Drawing.Point(4, 22);
        	this.tabPage1.Name = "tabPage1";
        	this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
        	this.tabPage1.Size = new System.Drawing.Size(1124, 139);
        	this.tabPage1.TabIndex = 3;
        	this.tabPage1.Text = "Групирай по";
        	this.tabPage1.UseVisualStyleBackColor = true;
        	// 
        	// groupBox5
        	// 
        	this.groupBox5.Controls.Add(this.checkAvgCenaDDSTO);
        	this.groupBox5.Controls.Add(this.checkSumCenaDDSTO);
        	this.groupBox5.Controls.Add(this.checkAvgSmetkaDDS);
        	this.groupBox5.Controls.Add(this.checkAvgSmetka);
        	this.groupBox5.Controls.Add(this.checkCenaDDS);
        	this.groupBox5.Controls.Add(this.checkSumEdCenaDDS);
        	this.groupBox5.Controls.Add(this.checkBroi);
        	this.groupBox5.Controls.Add(this.checkShowGraphic);
        	this.groupBox5.Location = new System.Drawing.Point(298, 0);
        	this.groupBox5.Name = "groupBox5";
        	this.groupBox5.Size = new System.Drawing.Size(341, 137);
        	this.groupBox5.TabIndex = 18;
        	this.groupBox5.TabStop = false;
        	this.groupBox5.Text = "Графика";
        	// 
        	// checkAvgCenaDDSTO
        	// 
        	this.checkAvgCenaDDSTO.AutoSize = true;
        	this.checkAvgCenaDDSTO.Location = new System.Drawing.Point(162, 90);
        	this.checkAvgCenaDDSTO.Name = "checkAvgCenaDDSTO";
        	this.checkAvgCenaDDSTO.Size = new System.Drawing.Size(154, 17);
        	this.checkAvgCenaDDSTO.TabIndex = 9;
        	this.checkAvgCenaDDSTO.Text = "Средно цена с ДДС и ТО";
        	this.checkAvgCenaDDSTO.UseVisualStyleBackColor = true;
        	// 
        	// checkSumCenaDDSTO
        	// 
        	this.checkSumCenaDDSTO.AutoSize = true;
        	this.checkSumCenaDDSTO.Location = new System.Drawing.Point(162, 67);
        	this.checkSumCenaDDSTO.Name = "checkSumCenaDDSTO";
        	this.checkSumCenaDDSTO.Size = new System.Drawing.Size(143, 17);
        	this.checkSumCenaDDSTO.TabIndex = 7;
        	this.checkSumCenaDDSTO.Text = "Сума цена с ДДС и ТО";
        	this.checkSumCenaDDSTO.UseVisualStyleBackColor = true;
        	// 
        	// checkAvgSmetkaDDS
        	// 
        	this.checkAvgSmetkaDDS.AutoSize = true;
        	this.checkAvgSmetkaDDS.Location = new System.Drawing.Point(162, 43);
        	this.checkAvgSmetkaDDS.Name = "checkAvgSmetkaDDS";
        	this.checkAvgSmetkaDDS.Size = new System.Drawing.Size(127, 17);
        	this.checkAvgSmetkaDDS.TabIndex = 5;
        	this.checkAvgSmetkaDDS.Text = "Средно цена с ДДС";
        	this.checkAvgSmetkaDDS.UseVisualStyleBackColor = true;
        	// 
        	// checkAvgSmetka
        	// 
        	this.checkAvgSmetka.AutoSize = true;
        	this.checkAvgSmetka.Location = new System.Drawing.Point(162, 19);
        	this.checkAvgSmetka.Name = "checkAvgSmetka";
        	this.checkAvgSmetka.Size = new System.Drawing.Size(145, 17);
        	this.checkAvgSmetka.TabIndex = 4;
        	this.checkAvgSmetka.Text = "Средно ед. цена с ДДС";
        	this.checkAvgSmetka.UseVisualStyleBackColor = true;
        	// 
        	// checkCenaDDS
        	// 
        	this.checkCenaDDS.AutoSize = true;
        	this.checkCenaDDS.Location = new System.Drawing.Point(6, 89);
        	this.checkCenaDDS.Name = "checkCenaDDS";
        	this.checkCenaDDS.Size = new System.Drawing.Size(116, 17);
        	this.checkCenaDDS.TabIndex = 3;
        	this.checkCenaDDS.Text = "Сума цена с ДДС";
        	this.checkCenaDDS.UseVisualStyleBackColor = true;
        	// 
        	// checkSumEdCenaDDS
        	// 
        	this.checkSumEdCenaDDS.AutoSize = true;
        	this.checkSumEdCenaDDS.Location = new System.Drawing.Point(6, 66);
        	this.checkSumEdCenaDDS.Name = "checkSumEdCenaDDS";
        	this.checkSumEdCenaDDS.Size = new System.Drawing.Size(134, 17);
        	this.checkSumEdCenaDDS.TabIndex = 2;
        	this.checkSumEdCenaDDS.Text = "Сума ед. цена с ДДС";
        	this.checkSumEdCenaDDS.UseVisualStyleBackColor = true;
        	// 
        	// checkBroi
        	// 
        	this.checkBroi.AutoSize = true;
        	this.checkBroi.Location = new System.Drawing.Point(6, 43);
        	this.checkBroi.Name = "checkBroi";
        	this.checkBroi.Size = new System.Drawing.Size(51, 17);
        	this.checkBroi.TabIndex = 1;
        	this.checkBroi.Text = "Брой";
        	this.checkBroi.UseVisualStyleBackColor = true;
        	// 
        	// checkShowGraphic
        	// 
        	this.checkShowGraphic.AutoSize = true;
        	this.checkShowGraphic.Location = new System.Drawing.Point(6, 19);
        	this.checkShowGraphic.Name = "checkShowGraphic";
        	this.checkShowGraphic.Size = new System.Drawing.Size(112, 17);
        	this.checkShowGraphic.TabIndex = 0;
        	this.checkShowGraphic.Text = "Покажи графика";
        	this.checkShowGraphic.UseVisualStyleBackColor = true;
        	// 
        	// groupBox4
        	// 
        	this.groupBox4.Controls.Add(this.checkRoditel);
        	this.groupBox4.Controls.Add(this.checkGroupGStoki);
        	this.groupBox4.Controls.Add(this.checkGroupGKontr);
        	this.groupBox4.Controls.Add(this.checkGroupStoki);
        	this.groupBox4.Controls.Add(this.checkGroupGodina);
        	this.groupBox4.Controls.Add(this.checkGroupProd);
        	this.groupBox4.Controls.Add(this.checkGroupMesec);
        	this.groupBox4.Controls.Add(this.checkGroupKontr);
        	this.groupBox4.Controls.Add(this.checkGroupSlujitel);
        	this.groupBox4.Controls.Add(this.checkGroupMagazin);
        	this.groupBox4.Controls.Add(this.checkGroupData);
        	this.groupBox4.Location = new System.Drawing.Point(3, 0);
        	this.groupBox4.Name = "groupBox4";
        	this.groupBox4.Size = new System.Drawing.Size(289, 137);
        	this.groupBox4.TabIndex = 17;
        	this.groupBox4.TabStop = false;
        	this.groupBox4.Text = "Групирай по";
        	// 
        	// checkRoditel
        	// 
        	this.checkRoditel.AutoSize = true;
        	this.checkRoditel.Location = new System.Drawing.Point(185, 66);
        	this.checkRoditel.Name = "checkRoditel";
        	this.checkRoditel.Size = new System.Drawing.Size(100, 17);
        	this.checkRoditel.TabIndex = 18;
        	this.checkRoditel.Text = "Родител стоки";
        	this.checkRoditel.UseVisualStyleBackColor = true;
        	// 
        	// checkGroupGStoki
        	// 
        	this.checkGroupGStoki.AutoSize = true;
        	this.checkGroupGStoki.Location = new System.Drawing.Point(185, 43);
        	this.checkGroupGStoki.Name = "checkGroupGStoki";
        	this.checkGroupGStoki.Size = new System.Drawing.Size(87, 17);
        	this.checkGroupGStoki.TabIndex = 18;
        	this.checkGroupGStoki.Text = "Групи стоки";
        	this.checkGroupGStoki.UseVisualStyleBackColor = true;
        	this.checkGroupGStoki.CheckedChanged += new System.EventHandler(this.checkGroupGStoki_CheckedChanged);
        	// 
        	// checkGroupGKontr
        	// 
        	this.checkGroupGKontr.AutoSize = true;
        	this.checkGroupGKontr.Location = new System.Drawing.Point(185, 20);
        	this.checkGroupGKontr.Name = "checkGroupGKontr";
        	this.checkGroupGKontr.Size = new System.Drawing.Size(90, 17);
        	this.checkGroupGKontr.TabIndex = 17;
        	this.checkGroupGKontr.Text = "Групи контр.";
        	this.checkGroupGKontr.UseVisualStyleBackColor = true;
        	this.checkGroupGKontr.CheckedChanged += new System.EventHandler(this.checkGroupGKontr_CheckedChanged);
        	// 
        	// checkGroupStoki
        	// 
        	this.checkGroupStoki.AutoSize = true;
        	this.checkGroupStoki.Location = new System.Drawing.Point(6, 20);
        	this.checkGroupStoki.Name = "checkGroupStoki";
        	this.checkGroupStoki.Size = new System.Drawing.Size(56, 17);
        	this.checkGroupStoki.TabIndex = 8;
        	this.checkGroupStoki.Text = "Стоки";
        	this.checkGroupStoki.UseVisualStyleBackColor = true;
        	this.checkGroupStoki.CheckedChanged += new System.EventHandler(this.checkGroupStoki_CheckedChanged);
        	// 
        	// checkGroupGodina
        	// 
        	this.checkGroupGodina.AutoSize = true;
        	this.checkGroupGodina.Location = new System.Drawing.Point(114, 66);
        	this.checkGroupGodina.Name = "checkGroupGodina";
        	this.checkGroupGodina.Size = new System.Drawing.Size(62, 17);
        	this.checkGroupGodina.TabIndex = 16;
        	this.checkGroupGodina.Text = "Години";
        	this.checkGroupGodina.UseVisualStyleBackColor = true;
        	this.checkGroupGodina.Visible = false;
        	this.checkGroupGodina.CheckedChanged += new System.EventHandler(this.checkGroupGodina_CheckedChanged);
        	// 
        	// checkGroupProd
        	// 
        	this.checkGroupProd.AutoSize = true;
        	this.checkGroupProd.Location = new System.Drawing.Point(6, 43);
        	this.checkGroupProd.Name = "checkGroupProd";
        	this.checkGroupProd.Size = new System.Drawing.Size(78, 17);
        	this.checkGroupProd.TabIndex = 9;
        	this.checkGroupProd.Text = "Продажба";
        	this.checkGroupProd.UseVisualStyleBackColor = true;
        	this.checkGroupProd.CheckedChanged += new System.EventHandler(this.checkGroupProd_CheckedChanged);
        	// 
        	// checkGroupMesec
        	// 
        	this.checkGroupMesec.AutoSize = true;
        	this.checkGroupMesec.Location = new System.Drawing.Point(114, 43);
        	this.checkGroupMesec.Name = "checkGroupMesec";
        	this.checkGroupMesec.Size = new System.Drawing.Size(65, 17);
        	this.checkGroupMesec.TabIndex = 15;
        	this.checkGroupMesec.Text = "Месеци";
        	this.checkGroupMesec.UseVisualStyleBackColor = true;
        	this.checkGroupMesec.CheckedChanged += new System.EventHandler(this.checkGroupMesec_CheckedChanged);
        	// 
        	// checkGroupKontr
        	// 
        	this.checkGroupKontr.AutoSize = true;
        	this.checkGroupKontr.Location = new System.Drawing.Point(6, 112);
        	this.checkGroupKontr.Name = "checkGroupKontr";
        	this.checkGroupKontr.Size = new System.Drawing.Size(84, 17);
        	this.checkGroupKontr.TabIndex = 10;
        	this.checkGroupKontr.Text = "Контрагент";
        	this.checkGroupKontr.UseVisualStyleBackColor = true;
        	this.checkGroupKontr.CheckedChanged += new System.EventHandler(this.checkGroupKontr_CheckedChanged);
        	// 
        	// checkGroupSlujitel
        	// 
        	this.checkGroupSlujitel.AutoSize = true;
        	this.checkGroupSlujitel.Location = new System.Drawing.Point(6, 89);
        	this.checkGroupSlujitel.Name = "checkGroupSlujitel";
        	this.checkGroupSlujitel.Size = new System.Drawing.Size(75, 17);
        	this.checkGroupSlujitel.TabIndex = 14;
        	this.checkGroupSlujitel.Text = "Служител";
        	this.checkGroupSlujitel.UseVisualStyleBackColor = true;
        	this.checkGroupSlujitel.CheckedChanged += new System.EventHandler(this.checkGroupSlujitel_CheckedChanged);
        	// 
        	// checkGroupMagazin
        	// 
        	this.checkGroupMagazin.AutoSize = true;
        	this.checkGroupMagazin.Location = new System.Drawing.Point(6, 66);
        	this.checkGroupMagazin.Name = "checkGroupMagazin";
        	this.checkGroupMagazin.Size = new System.Drawing.Size(70, 17);
        	this.checkGroupMagazin.TabIndex = 11;
        	this.checkGroupMagazin.Text = "Магазин";
        	this.checkGroupMagazin.UseVisualStyleBackColor = true;
        	this.checkGroupMagazin.CheckedChanged += new System.EventHandler(this.checkGroupMagazin_CheckedChanged);
        	// 
        	// checkGroupData
        	// 
        	this.checkGroupData.AutoSize = true;
        	this.checkGroupData.Location = new System.Drawing.Point(114, 20);
        	this.checkGroupData.Name = "checkGroupData";
        	this.checkGroupData.Size = new System.Drawing.Size(52, 17);
        	this.checkGroupData.TabIndex = 12;
        	this.checkGroupData.Text = "Дати";
        	this.checkGroupData.UseVisualStyleBackColor = true;
        	this.checkGroupData.CheckedChanged += new System.EventHandler(this.checkGroupData_CheckedChanged);
        	// 
        	// b
        	// 
        	this.b.Image = global::EvteLin.Properties.Resources.bar_chart;
        	this.b.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        	this.b.Location = new System.Drawing.Point(645, 6);
        	this.b.Name = "b";
        	this.b.Size = new System.Drawing.Size(101, 42);
        	this.b.TabIndex = 7;
        	this.b.Text = "Направи   справката";
        	this.b.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        	this.b.UseVisualStyleBackColor = true;
        	this.b.Click += new System.EventHandler(this.buttonMake3_Click);
        	// 
        	// dataGridView
        	// 
        	this.dataGridView.AllowUserToAddRows = false;
        	this.dataGridView.AllowUserToDeleteRows = false;
        	this.dataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
        	dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        	dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
        	dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        	dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
        	dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        	dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        	dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        	this.dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
        	this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        	dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        	dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
        	dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        	dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
        	dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        	dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        	dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        	this.dataGridView.DefaultCellStyle = dataGridViewCellStyle5;
        	this.dataGridView.Location = new System.Drawing.Point(0, 188);
        	this.dataGridView.Name = "dataGridView";
        	this.dataGridView.ReadOnly = true;
        	dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        	dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
        	dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        	dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
        	dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        	dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        	dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        	this.dataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
        	this.dataGridView.Size = new System.Drawing.Size(1134, 349);
        	this.dataGridView.TabIndex = 2;
        	this.dataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellDoubleClick);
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
        	this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripStatusLabel1});
        	this.statusStrip1.Location = new System.Drawing.Point(0, 540);
        	this.statusStrip1.Name = "statusStrip1";
        	this.statusStrip1.Size = new System.Drawing.Size(1134, 22);
        	this.statusStrip1.TabIndex = 3;
        	this.statusStrip1.Text = "statusStrip1";
        	// 
        	// toolStripStatusLabel1
        	// 
        	this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
        	this.toolStripStatusLabel1.Size = new System.Drawing.Size(238, 17);
        	this.toolStripStatusLabel1.Text = "Справка продадени и доставени артикули";
        	// 
        	// chartProdajbi
        	// 
        	this.chartProdajbi.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
        	chartArea1.Name = "ChartArea1";
        	this.chartProdajbi.ChartAreas.Add(chartArea1);
        	legend1.Name = "Legend1";
        	this.chartProdajbi.Legends.Add(legend1);
        	this.chartProdajbi.Location = new System.Drawing.Point(0, 422);
        	this.chartProdajbi.Name = "chartProdajbi";
        	this.chartProdajbi.Size = new System.Drawing.Size(1134, 118);
        	this.chartProdajbi.TabIndex = 4;
        	this.chartProdajbi.Text = "chart1";
        	this.chartProdajbi.Visible = false;
        	// 
        	// SpravkaProdArtikuli
        	// 
        	this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        	this.ClientSize = new System.Drawing.Size(1134, 562);
        	this.Controls.Add(this.chartProdajbi);
        	this.Controls.Add(this.statusStrip1);
        	this.Controls.Add(this.dataGridView);
        	this.Controls.Add(this.tabGroup);
        	this.Controls.Add(this.menuStrip);
        	this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        	this.MainMenuStrip = this.menuStrip;
        	this.MinimumSize = new System.Drawing.Size(1150, 600);
        	this.Name = "SpravkaProdArtikuli";
        	this.Text = "Справка продадени и доставени артикули";
        	this.Load += new System.EventHandler(this.SpravkaProdArtikuli_Load);
        	this.SizeChanged += new System.EventHandler(this.SpravkaProdArtikuli_SizeChanged);
        	this.menuStrip.ResumeLayout(false);
        	this.menuStrip.PerformLayout();
        	this.tabGroup.ResumeLayout(false);
        	this.tabFiltri1.ResumeLayout(false);
        	this.tabFiltri1.PerformLayout();
        	this.groupBox3.ResumeLayout(false);
        	this.groupBox3.PerformLayout();
        	this.groupBox2.ResumeLayout(false);
        	this.groupBox2.PerformLayout();
        	this.groupBox1.ResumeLayout(false);
        	this.groupBox1.PerformLayout();
        	this.tabSort.ResumeLayout(false);
        	this.tabSort.PerformLayout();
        	this.tabPage1.ResumeLayout(false);
        	this.groupBox5.ResumeLayout(false);
        	this.groupBox5.PerformLayout();
        	this.groupBox4.ResumeLayout(false);
        	this.groupBox4.PerformLayout();
        	((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
        	this.statusStrip1.ResumeLayout(false);
        	this.statusStrip1.PerformLayout();
        	((System.ComponentModel.ISupportInitialize)(this.chartProdajbi)).EndInit();
        	this.ResumeLayout(false);
        	this.PerformLayout();

        }
        #endregion
        /// <summary>
        /// Goods kind key taken from the group combo; it is 0 until a group is chosen. The query
        /// tests the combo index, not this value, before adding the condition, so a stale value
        /// left after returning to Всички is not read.
        /// </summary>
        private long Group_fk = 0;
        /// <summary>
        /// Chosen model text, or empty for no model filter. sqlText escapes it before it goes into
        /// the query.
        /// </summary>
        private string Model = "";
        /// <summary>
        /// Result of the last checkPrava call: empty when the user holds the right, otherwise the
        /// refusal text. Callers only test whether it is empty.
        /// </summary>
        private string allRight = "";
        /// <summary>
        /// Only builds the controls; everything that needs the database waits for the Load handler.
        /// </summary>
        public SpravkaProdArtikuli()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the look of the chart and of its area, which these lines find by the name
        /// ChartArea1 given in InitializeComponent. The Load handler calls this once, at its end.
        /// </summary>
        private void chartStyle() {
        chartProdajbi.BorderSkin.SkinStyle = System.Windows.Forms.DataVisualization.Charting.BorderSkinStyle.Emboss;
        chartProdajbi.BackColor = System.Drawing.ColorTranslator.FromHtml("#D3DFF0");
        chartProdajbi.BorderlineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
        chartProdajbi.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.BrightPastel;
        chartProdajbi.BackSecondaryColor = System.Drawing.Color.White;
        chartProdajbi.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
        chartProdajbi.BorderlineWidth = 2;
        chartProdajbi.BorderlineColor = System.Drawing.Color.FromArgb(26, 59, 105);

        chartProdajbi.ChartAreas["ChartArea1"].Area3DStyle.Rotation = 10;
        chartProdajbi.ChartAreas["ChartArea1"].Area3DStyle.Perspective = 10;
        chartProdajbi.ChartAreas["ChartArea1"].Area3DStyle.Inclination = 15;
        chartProdajbi.ChartAreas["ChartArea1"].Area3DStyle.IsRightAngleAxes = false;
        chartProdajbi.ChartAreas["ChartArea1"].Area3DStyle.WallWidth = 0;
        chartProdajbi.ChartAreas["ChartArea1"].Area3DStyle.IsClustered = false;
        chartProdajbi.ChartAreas["ChartArea1"].AxisY.LineColor = System.Drawing.Color.FromArgb(64, 64, 64, 64);
        chartProdajbi.ChartAreas["ChartArea1"].AxisX.MajorGrid.LineColor = System.Drawing.Color.Transparent;
        chartProdajbi.ChartAreas["ChartArea1"].AxisY.MajorGrid.LineColor = System.Drawing.Color.FromArgb(64, 64, 64, 255);
        chartProdajbi.ChartAreas["ChartArea1"].AxisY.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
    	}
    	
    	/// <summary>
    	/// Adds a stacked column series bound by column name to the chart's DataSource. The second
    	/// argument becomes the X value member and the third the Y value member. So a call such as
    	/// ("Брой продажби", "data", "broi") puts dates on the X axis and counts as bar heights.
    	/// </summary>
    	private void addChartSeries(string name, string y, string x) {
        // Series.Add appends, so Series.Count-1 is the series just added, and each following
        // setting applies to it.
        chartProdajbi.Series.Add(name);
        chartProdajbi.Series[chartProdajbi.Series.Count-1].XValueMember = y;
        chartProdajbi.Series[chartProdajbi.Series.Count-1].YValueMembers = x;
        chartProdajbi.Series[chartProdajbi.Series.Count-1].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.StackedColumn;
        chartProdajbi.Series[chartProdajbi.Series.Count-1].BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.DiagonalLeft;
        chartProdajbi.Series[chartProdajbi.Series.Count-1].BorderColor = System.Drawing.Color.Silver;
    	}
        /// <summary>
        /// Fills the three sort combos with the same list and selects index 0 in each. Ungrouped,
        /// item 0 means no sort and items 1 to 30 are ↑/↓ pairs of detail columns. Grouped, items 1
        /// to 26 are pairs of aggregate columns whose two entries share one label. sortFunction
        /// reads only the indices, so the order of these Add calls is the contract between the two
        /// methods: inserting an item would shift every later mapping.
        /// </summary>
        private void addSorings(bool Grouped)
        {
            try
            {
                // Cleared first, so each call replaces the lists; any choice made before is lost
                // and reset to index 0 below.
                comboSort1.Items.Clear();
                comboSort2.Items.Clear();
                comboSort3.Items.Clear();
                if (!Grouped)
                {
                    // Detail list. Index 1 (↑Номер) maps to a descending sort on the code column
                    // and index 2 (↓Номер) to an ascending one; every later pair follows the same
                    // rule, odd descending and even ascending.
                    comboSort1.Items.Add("Без сортировка");
                    comboSort2.Items.Add("Без сортировка");
                    comboSort3.Items.Add("Без сортировка");

                    comboSort1.Items.Add("↑Номер");
                    comboSort2.Items.Add("↑Номер");
                    comboSort3.Items.Add("↑Номер");

                    comboSort1.Items.Add("↓Номер");
                    comboSort2.Items.Add("↓Номер");
                    comboSort3.Items.Add("↓Номер");

                    comboSort1.Items.Add("↑Стока");
                    comboSort2.Items.Add("↑Стока");
                    comboSort3.Items.Add("↑Стока");

                    comboSort1.Items.Add("↓Стока");
                    comboSort2.Items.Add("↓Стока");
                    comboSort3.Items.Add("↓Стока");

                    comboSort1.Items.Add("↑Продажба");
                    comboSort2.Items.Add("↑Продажба");
                    comboSort3.Items.Add("↑Продажба");

                    comboSort1.Items.Add("↓Продажба");
                    comboSort2.Items.Add("↓Продажба");
                    comboSort3.Items.Add("↓Продажба");

                    comboSort1.Items.Add("↑Дата");
                    comboSort2.Items.Add("↑Дата");
                    comboSort3.Items.Add("↑Дата");

                    comboSort1.Items.Add("↓Дата");
                    comboSort2.Items.Add("↓Дата");
                    comboSort3.Items.Add("↓Дата");

                    comboSort1.Items.Add("↑Контрагент");
                    comboSort2.Items.Add("↑Контрагент");
                    comboSort3.Items.Add("↑Контрагент");

                    comboSort1.Items.Add("↓Контрагент");
                    comboSort2.Items.Add("↓Контрагент");
                    comboSort3.Items.Add("↓Контрагент");

                    comboSort1.Items.Add("↑Магазин");
                    comboSort2.Items.Add("↑Магазин");
                    comboSort3.Items.Add("↑Магазин");

                    comboSort1.Items.Add("↓Магазин");
                    comboSort2.Items.Add("↓Магазин");
                    comboSort3.Items.Add("↓Магазин");

                    comboSort1.Items.Add("↑Ед. цена");
                    comboSort2.Items.Add("↑Ед. цена");
                    comboSort3.Items.Add("↑Ед. цена");

                    comboSort1.Items.Add("↓Ед. цена");
                    comboSort2.Items.Add("↓Ед. цена");
                    comboSort3.Items.Add("↓Ед. цена");

                    comboSort1.Items.Add("↑Ед. цена с ДДС");
                    comboSort2.Items.Add("↑Ед. цена с ДДС");
                    comboSort3.Items.Add("↑Ед. цена с ДДС");

                    comboSort1.Items.Add("↓Ед. цена с ДДС");
                    comboSort2.Items.Add("↓Ед. цена с ДДС");
                    comboSort3.Items.Add("↓Ед. цена с ДДС");

                    // Количество sits at 17/18 although quantity is the third select column;
                    // sortFunction maps 17/18 to column counter+3, so list order and column order
                    // need not agree.
                    comboSort1.Items.Add("↑Количество");
                    comboSort2.Items.Add("↑Количество");
                    comboSort3.Items.Add("↑Количество");

                    comboSort1.Items.Add("↓Количество");
                    comboSort2.Items.Add("↓Количество");
                    comboSort3.Items.Add("↓Количество");

                    comboSort1.Items.Add("↑Цена");
                    comboSort2.Items.Add("↑Цена");
                    comboSort3.Items.Add("↑Цена");

                    comboSort1.Items.Add("↓Цена");
                    comboSort2.Items.Add("↓Цена");
                    comboSort3.Items.Add("↓Цена");

                    comboSort1.Items.Add("↑Цена с ДДС");
                    comboSort2.Items.Add("↑Цена с ДДС");
                    comboSort3.Items.Add("↑Цена с ДДС");

                    comboSort1.Items.Add("↓Цена с ДДС");
                    comboSort2.Items.Add("↓Цена с ДДС");
                    comboSort3.Items.Add("↓Цена с ДДС");

                    comboSort1.Items.Add("↑Валута");
                    comboSort2.Items.Add("↑Валута");
                    comboSort3.Items.Add("↑Валута");

                    comboSort1.Items.Add("↓Валута");
                    comboSort2.Items.Add("↓Валута");
                    comboSort3.Items.Add("↓Валута");
                    
                    comboSort1.Items.Add("↑ТО %");
                    comboSort2.Items.Add("↑ТО %");
                    comboSort3.Items.Add("↑ТО %");

                    comboSort1.Items.Add("↓ТО %");
                    comboSort2.Items.Add("↓ТО %");
                    comboSort3.Items.Add("↓ТО %");
                    
                    comboSort1.Items.Add("↑Цена с ТО");
                    comboSort2.Items.Add("↑Цена с ТО");
                    comboSort3.Items.Add("↑Цена с ТО");

                    comboSort1.Items.Add("↓Цена с ТО");
                    comboSort2.Items.Add("↓Цена с ТО");
                    comboSort3.Items.Add("↓Цена с ТО");
                    
                    comboSort1.Items.Add("↑Цена с ТО с ДДС");
                    comboSort2.Items.Add("↑Цена с ТО с ДДС");
                    comboSort3.Items.Add("↑Цена с ТО с ДДС");

                    comboSort1.Items.Add("↓Цена с ТО с ДДС");
                    comboSort2.Items.Add("↓Цена с ТО с ДДС");
                    comboSort3.Items.Add("↓Цена с ТО с ДДС");

                }
                else
                {

                    // Grouped list. Each label appears twice: the first of a pair sorts descending
                    // and the second ascending, so the second Брой (index 2) gives 'broi asc'.
                    comboSort1.Items.Add("Без сорторовка");
                    comboSort2.Items.Add("Без сорторовка");
                    comboSort3.Items.Add("Без сорторовка");

                    comboSort1.Items.Add("Брой");
                    comboSort2.Items.Add("Брой");
                    comboSort3.Items.Add("Брой");

                    comboSort1.Items.Add("Брой");
                    comboSort2.Items.Add("Брой");
                    comboSort3.Items.Add("Брой");

                    comboSort1.Items.Add("Сума ед. цена");
                    comboSort2.Items.Add("Сума ед. цена");
                    comboSort3.Items.Add("Сума ед. цена");

                    comboSort1.Items.Add("Сума ед. цена");
                    comboSort2.Items.Add("Сума ед. цена");
                    comboSort3.Items.Add("Сума ед. цена");

                    comboSort1.Items.Add("Сума ед. цена с ДДС");
                    comboSort2.Items.Add("Сума ед. цена с ДДС");
                    comboSort3.Items.Add("Сума ед. цена с ДДС");

                    comboSort1.Items.Add("Сума ед. цена с ДДС");
                    comboSort2.Items.Add("Сума ед. цена с ДДС");
                    comboSort3.Items.Add("Сума ед. цена с ДДС");

                    comboSort1.Items.Add("Сума цена");
                    comboSort2.Items.Add("Сума цена");
                    comboSort3.Items.Add("Сума цена");

                    comboSort1.Items.Add("Сума цена");
                    comboSort2.Items.Add("Сума цена");
                    comboSort3.Items.Add("Сума цена");

                    comboSort1.Items.Add("Сума цена с ДДС");
                    comboSort2.Items.Add("Сума цена с ДДС");
                    comboSort3.Items.Add("Сума цена с ДДС");

                    comboSort1.Items.Add("Сума цена с ДДС");
                    comboSort2.Items.Add("Сума цена с ДДС");
                    comboSort3.Items.Add("Сума цена с ДДС");
                    
                    comboSort1.Items.Add("Сума цена с ТО");
                    comboSort2.Items.Add("Сума цена с ТО");
                    comboSort3.Items.Add("Сума цена с ТО");

                    comboSort1.Items.Add("Сума цена с ТО");
                    comboSort2.Items.Add("Сума цена с ТО");
                    comboSort3.Items.Add("Сума цена с ТО");

                    comboSort1.Items.Add("Сума цена с ТО и ДДС");
                    comboSort2.Items.Add("Сума цена с ТО и ДДС");
                    comboSort3.Items.Add("Сума цена с ТО и ДДС");

                    comboSort1.Items.Add("Сума цена с ТО и ДДС");
                    comboSort2.Items.Add("Сума цена с ТО и ДДС");
                    comboSort3.Items.Add("Сума цена с ТО и ДДС");

                    comboSort1.Items.Add("Средна ед. цена");
                    comboSort2.Items.Add("Средна ед. цена");
                    comboSort3.Items.Add("Средна ед. цена");

                    comboSort1.Items.Add("Средна ед. цена");
                    comboSort2.Items.Add("Средна ед. цена");
                    comboSort3.Items.Add("Средна ед. цена");

                    comboSort1.Items.Add("Средна ед. цена с ДДС");
                    comboSort2.Items.Add("Средна ед. цена с ДДС");
                    comboSort3.Items.Add("Средна ед. цена с ДДС");

                    comboSort1.Items.Add("Средна ед. цена с ДДС");
                    comboSort2.Items.Add("Средна ед. цена с ДДС");
                    comboSort3.Items.Add("Средна ед. цена с ДДС");

                    comboSort1.Items.Add("Средна цена");
                    comboSort2.Items.Add("Средна цена");
                    comboSort3.Items.Add("Средна цена");

                    comboSort1.Items.Add("Средна цена");
                    comboSort2.Items.Add("Средна цена");
                    comboSort3.Items.Add("Средна цена");

                    comboSort1.Items.Add("Средна цена с ДДС");
                    comboSort2.Items.Add("Средна цена с ДДС");
                    comboSort3.Items.Add("Средна цена с ДДС");

                    comboSort1.Items.Add("Средна цена с ДДС");
                    comboSort2.Items.Add("Средна цена с ДДС");
                    comboSort3.Items.Add("Средна цена с ДДС");

                    comboSort1.Items.Add("Средна цена с ТО");
                    comboSort2.Items.Add("Средна цена с ТО");
                    comboSort3.Items.Add("Средна цена с ТО");

                    comboSort1.Items.Add("Средна цена с ТО");
                    comboSort2.Items.Add("Средна цена с ТО");
                    comboSort3.Items.Add("Средна цена с ТО");

                    comboSort1.Items.Add("Средна цена с ТО и ДДС");
                    comboSort2.Items.Add("Средна цена с ТО и ДДС");
                    comboSort3.Items.Add("Средна цена с ТО и ДДС");

                    comboSort1.Items.Add("Средна цена с ТО и ДДС");
                    comboSort2.Items.Add("Средна цена с ТО и ДДС");
                    comboSort3.Items.Add("Средна цена с ТО и ДДС");

                }
                // Index 0 is the no-sort item in both lists, so sortFunction returns an empty
                // string until the user picks something.
                comboSort1.SelectedIndex = 0;
                comboSort2.SelectedIndex = 0;
                comboSort3.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                // A failure is shown to the user, and the combos keep whatever was added before
                // it.
                System.Windows.Forms.MessageBox.Show(ex.Message, "Примерна система", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Builds the order by clause from the three sort combos, or returns an empty string when
        /// none is set. Ungrouped, it sorts by column positions of the detail select, shifted by
        /// one when the kind column comes first. Grouped, it sorts by aggregate aliases such as
        /// sum_cena. Callers append the result straight after the query text. Example: in a union,
        /// sort 1 = 7, sort 2 = 0 and sort 3 = 18 give 'order by 7 desc, 4 asc'.
        /// </summary>
        private string sortFunction(bool Grouped)
        {
            try
            {
                // Starts with the keyword. If no case below adds anything, the text is still
                // exactly this, and the method returns empty.
                string sort = "order by ";
                    if (!Grouped)
                    {
                        int counter = checkProd.Checked && checkDost.Checked ? 1 : 0; // the select's column numbers, after the kind of document when both are ticked: Firebird sorts a union by numbers only
                        // Pairs map list items to select columns: 1/2 code, 3/4 goods name, 5/6
                        // document pk, 7/8 date, 9/10 partner, 11/12 shop, 13/14 unit price, 15/16
                        // unit price with VAT, 17/18 quantity, 19/20 price, 21/22 price with VAT,
                        // 23/24 currency, 25/26 ТО percent, 27/28 price with ТО, 29/30 with ТО and
                        // VAT. Index 0, or any index outside 1 to 30, adds nothing.
                        switch (comboSort1.SelectedIndex)
                        {
                            case 1:
                                sort += (counter + 1) + " desc";
                                break;
                            case 2:
                                sort += (counter + 1) + " asc";
                                break;
                            case 3:
                                sort += (counter + 2) + " desc";
                                break;
                            case 4:
                                sort += (counter + 2) + " asc";
                                break;
                            case 5:
                                sort += (counter + 5) + " desc";
                                break;
                            case 6:
                                sort += (counter + 5) + " asc";
                                break;
                            case 7:
                                sort += (counter + 6) + " desc";
                                break;
                            case 8:
                                sort += (counter + 6) + " asc";
                                break;
                            case 9:
                                sort += (counter + 9) + " desc";
                                break;
                            case 10:
                                sort += (counter + 9) + " asc";
                                break;
                            case 11:
                                sort += (counter + 10) + " desc";
                                break;
                            case 12:
                                sort += (counter + 10) + " asc";
                                break;
                            case 13:
                                sort += (counter + 12) + " desc";
                                break;
                            case 14:
                                sort += (counter + 12) + " asc";
                                break;
                            case 15:
                                sort += (counter + 13) + " desc";
                                break;
                            case 16:
                                sort += (counter + 13) + " asc";
                                break;
                            case 17:
                                sort += (counter + 3) + " desc";
                                break;
                            case 18:
                                sort += (counter + 3) + " asc";
                                break;
                            case 19:
                                sort += (counter + 15) + " desc";
                                break;
                            case 20:
                                sort += (counter + 15) + " asc";
                                break;
                            case 21:
                                sort += (counter + 16) + " desc";
                                break;
                            case 22:
                                sort += (counter + 16) + " asc";
                                break;
                            case 23:
                                sort += (counter + 17) + " desc";
                                break;
                            case 24:
                                sort += (counter + 17) + " asc";
                                break;
                            case 25:
                                sort += (counter + 18) + " desc";
                                break;
                            case 26:
                                sort += (counter + 18) + " asc";
                                break;
                            case 27:
                                sort += (counter + 19) + " desc";
                                break;
                            case 28:
                                sort += (counter + 19) + " asc";
                                break;
                            case 29:
                                sort += (counter + 20) + " desc";
                                break;
                            case 30:
                                sort += (counter + 20) + " asc";
                                break;
                        }
                        // A comma is added only when both the first and second keys are set; with
                        // the first at 0, the second key follows 'order by ' directly.
                        if (comboSort2.SelectedIndex > 0 && comboSort1.SelectedIndex > 0) sort += ", ";
                        // The second key uses the same index-to-column mapping as the first.
                        switch (comboSort2.SelectedIndex)
                        {
                            case 1:
                                sort += (counter + 1) + " desc";
                                break;
                            case 2:
                                sort += (counter + 1) + " asc";
                                break;
                            case 3:
                                sort += (counter + 2) + " desc";
                                break;
                            case 4:
                                sort += (counter + 2) + " asc";
                                break;
                            case 5:
                                sort += (counter + 5) + " desc";
                                break;
                            case 6:
                                sort += (counter + 5) + " asc";
                                break;
                            case 7:
                                sort += (counter + 6) + " desc";
                                break;
                            case 8:
                                sort += (counter + 6) + " asc";
                                break;
                            case 9:
                                sort += (counter + 9) + " desc";
                                break;
                            case 10:
                                sort += (counter + 9) + " asc";
                                break;
                            case 11:
                                sort += (counter + 10) + " desc";
                                break;
                            case 12:
                                sort += (counter + 10) + " asc";
                                break;
                            case 13:
                                sort += (counter + 12) + " desc";
                                break;
                            case 14:
                                sort += (counter + 12) + " asc";
                                break;
                            case 15:
                                sort += (counter + 13) + " desc";
                                break;
                            case 16:
                                sort += (counter + 13) + " asc";
                                break;
                            case 17:
                                sort += (counter + 3) + " desc";
                                break;
                            case 18:
                                sort += (counter + 3) + " asc";
                                break;
                            case 19:
                                sort += (counter + 15) + " desc";
                                break;
                            case 20:
                                sort += (counter + 15) + " asc";
                                break;
                            case 21:
                                sort += (counter + 16) + " desc";
                                break;
                            case 22:
                                sort += (counter + 16) + " asc";
                                break;
                            case 23:
                                sort += (counter + 17) + " desc";
                                break;
                            case 24:
                                sort += (counter + 17) + " asc";
                                break;
                            case 25:
                                sort += (counter + 18) + " desc";
                                break;
                            case 26:
                                sort += (counter + 18) + " asc";
                                break;
                            case 27:
                                sort += (counter + 19) + " desc";
                                break;
                            case 28:
                                sort += (counter + 19) + " asc";
                                break;
                            case 29:
                                sort += (counter + 20) + " desc";
                                break;
                            case 30:
                                sort += (counter + 20) + " asc";
                                break;
                            
                        }
                        // The third key needs a comma when either earlier key wrote something. In
                        // a single-kind run, setting only the second (3) and third (6) gives
                        // 'order by 2 desc, 5 asc'.
                        if ((comboSort2.SelectedIndex > 0 || comboSort1.SelectedIndex > 0) && comboSort3.SelectedIndex > 0) sort += ", ";
                        // The third key uses the same mapping again.
                        switch (comboSort3.SelectedIndex)
                        {
                            case 1:
                                sort += (counter + 1) + " desc";
                                break;
                            case 2:
                                sort += (counter + 1) + " asc";
                                break;
                            case 3:
                                sort += (counter + 2) + " desc";
                                break;
                            case 4:
                                sort += (counter + 2) + " asc";
                                break;
                            case 5:
                                sort += (counter + 5) + " desc";
                                break;
                            case 6:
                                sort += (counter + 5) + " asc";
                                break;
                            case 7:
                                sort += (counter + 6) + " desc";
                                break;
                            case 8:
                                sort += (counter + 6) + " asc";
                                break;
                            case 9:
                                sort += (counter + 9) + " desc";
                                break;
                            case 10:
                                sort += (counter + 9) + " asc";
                                break;
                            case 11:
                                sort += (counter + 10) + " desc";
                                break;
                            case 12:
                                sort += (counter + 10) + " asc";
                                break;
                            case 13:
                                sort += (counter + 12) + " desc";
                                break;
                            case 14:
                                sort += (counter + 12) + " asc";
                                break;
                            case 15:
                                sort += (counter + 13) + " desc";
                                break;
                            case 16:
                                sort += (counter + 13) + " asc";
                                break;
                            case 17:
                                sort += (counter + 3) + " desc";
                                break;
                            case 18:
                                sort += (counter + 3) + " asc";
                                break;
                            case 19:
                                sort += (counter + 15) + " desc";
                                break;
                            case 20:
                                sort += (counter + 15) + " asc";
                                break;
                            case 21:
                                sort += (counter + 16) + " desc";
                                break;
                            case 22:
                                sort += (counter + 16) + " asc";
                                break;
                            case 23:
                                sort += (counter + 17) + " desc";
                                break;
                            case 24:
                                sort += (counter + 17) + " asc";
                                break;
                            case 25:
                                sort += (counter + 18) + " desc";
                                break;
                            case 26:
                                sort += (counter + 18) + " asc";
                                break;
                            case 27:
                                sort += (counter + 19) + " desc";
                                break;
                            case 28:
                                sort += (counter + 19) + " asc";
                                break;
                            case 29:
                                sort += (counter + 20) + " desc";
                                break;
                            case 30:
                                sort += (counter + 20) + " asc";
                                break;
                        }
                    }
                    else
                    {
                        // Grouped: aliases from the aggregate select, in the order of the grouped
                        // list: 1/2 broi, 3 to 14 the six sums and 15 to 26 the six averages.
                        // Names work for a grouped union because buttonMake_Click wraps it in a
                        // derived table before appending this clause.
                        switch (comboSort1.SelectedIndex)
                        {
                            case 1:
                                sort += "broi desc";
                                break;
                            case 2:
                                sort += "broi asc";
                                break;
                            case 3:
                                sort += "sum_ed_cena desc";
                                break;
                            case 4:
                                sort += "sum_ed_cena asc";
                                break;
                            case 5:
                                sort += "sum_ed_cena_dds desc";
                                break;
                            case 6:
                                sort += "sum_ed_cena_dds asc";
                                break;
                            case 7:
                                sort += "sum_cena desc";
                                break;
                            case 8:
                                sort += "sum_cena asc";
                                break;
                            case 9:
                                sort += "sum_cena_dds desc";
                                break;
                            case 10:
                                sort += "sum_cena_dds asc";
                                break;
                            case 11:
                                sort += "sum_cena_to desc";
                                break;
                            case 12:
                                sort += "sum_cena_to asc";
                                break;
                            case 13:
                                sort += "sum_cena_to_dds desc";
                                break;
                            case 14:
                                sort += "sum_cena_to_dds asc";
                                break;


                            case 15:
                                sort += "avg_ed_cena desc";
                                break;
                            case 16:
                                sort += "avg_ed_cena asc";
                                break;
                            case 17:
                                sort += "avg_ed_cena_dds desc";
                                break;
                            case 18:
                                sort += "avg_ed_cena_dds asc";
                                break;
                            case 19:
                                sort += "avg_cena desc";
                                break;
                            case 20:
                                sort += "avg_cena asc";
                                break;
                            case 21:
                                sort += "avg_cena_dds desc";
                                break;
                            case 22:
                                sort += "avg_cena_dds asc";
                                break;
                            case 23:
                                sort += "avg_cena_to desc";
                                break;
                            case 24:
                                sort += "avg_cena_to asc";
                                break;
                            case 25:
                                sort += "avg_cena_to_dds desc";
                                break;
                            case 26:
                                sort += "avg_cena_to_dds asc";
                                break;
                        }
                        // Comma rules are the same as in the ungrouped branch.
                        if (comboSort1.SelectedIndex > 0 && comboSort2.SelectedIndex > 0) sort += ", ";
                        switch (comboSort2.SelectedIndex)
                        {
                            case 1:
                                sort += "broi desc";
                                break;
                            case 2:
                                sort += "broi asc";
                                break;
                            case 3:
                                sort += "sum_ed_cena desc";
                                break;
                            case 4:
                                sort += "sum_ed_cena asc";
                                break;
                            case 5:
                                sort += "sum_ed_cena_dds desc";
                                break;
                            case 6:
                                sort += "sum_ed_cena_dds asc";
                                break;
                            case 7:
                                sort += "sum_cena desc";
                                break;
                            case 8:
                                sort += "sum_cena asc";
                                break;
                            case 9:
                                sort += "sum_cena_dds desc";
                                break;
                            case 10:
                                sort += "sum_cena_dds asc";
                                break;
                            case 11:
                                sort += "sum_cena_to desc";
                                break;
                            case 12:
                                sort += "sum_cena_to asc";
                                break;
                            case 13:
                                sort += "sum_cena_to_dds desc";
                                break;
                            case 14:
                                sort += "sum_cena_to_dds asc";
                                break;


                            case 15:
                                sort += "avg_ed_cena desc";
                                break;
                            case 16:
                                sort += "avg_ed_cena asc";
                                break;
                            case 17:
                                sort += "avg_ed_cena_dds desc";
                                break;
                            case 18:
                                sort += "avg_ed_cena_dds asc";
                                break;
                            case 19:
                                sort += "avg_cena desc";
                                break;
                            case 20:
                                sort += "avg_cena asc";
                                break;
                            case 21:
                                sort += "avg_cena_dds desc";
                                break;
                            case 22:
                                sort += "avg_cena_dds asc";
                                break;
                            case 23:
                                sort += "avg_cena_to desc";
                                break;
                            case 24:
                                sort += "avg_cena_to asc";
                                break;
                            case 25:
                                sort += "avg_cena_to_dds desc";
                                break;
                            case 26:
                                sort += "avg_cena_to_dds asc";
                                break;
                        }
                        if ((comboSort1.SelectedIndex > 0 || comboSort2.SelectedIndex > 0) && comboSort3.SelectedIndex > 0) sort += ", ";
                        switch (comboSort3.SelectedIndex)
                        {
                            case 1:
                                sort += "broi desc";
                                break;
                            case 2:
                                sort += "broi asc";
                                break;
                            case 3:
                                sort += "sum_ed_cena desc";
                                break;
                            case 4:
                                sort += "sum_ed_cena asc";
                                break;
                            case 5:
                                sort += "sum_ed_cena_dds desc";
                                break;
                            case 6:
                                sort += "sum_ed_cena_dds asc";
                                break;
                            case 7:
                                sort += "sum_cena desc";
                                break;
                            case 8:
                                sort += "sum_cena asc";
                                break;
                            case 9:
                                sort += "sum_cena_dds desc";
                                break;
                            case 10:
                                sort += "sum_cena_dds asc";
                                break;
                            case 11:
                                sort += "sum_cena_to desc";
                                break;
                            case 12:
                                sort += "sum_cena_to asc";
                                break;
                            case 13:
                                sort += "sum_cena_to_dds desc";
                                break;
                            case 14:
                                sort += "sum_cena_to_dds asc";
                                break;


                            case 15:
                                sort += "avg_ed_cena desc";
                                break;
                            case 16:
                                sort += "avg_ed_cena asc";
                                break;
                            case 17:
                                sort += "avg_ed_cena_dds desc";
                                break;
                            case 18:
                                sort += "avg_ed_cena_dds asc";
                                break;
                            case 19:
                                sort += "avg_cena desc";
                                break;
                            case 20:
                                sort += "avg_cena asc";
                                break;
                            case 21:
                                sort += "avg_cena_dds desc";
                                break;
                            case 22:
                                sort += "avg_cena_dds asc";
                                break;
                            case 23:
                                sort += "avg_cena_to desc";
                                break;
                            case 24:
                                sort += "avg_cena_to asc";
                                break;
                            case 25:
                                sort += "avg_cena_to_dds desc";
                                break;
                            case 26:
                                sort += "avg_cena_to_dds asc";
                                break;

                        }
                    }
                // An untouched clause means no key was chosen; callers then get an empty string
                // and append nothing.
                if (sort == "order by ") return ""; else return sort;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Примерна система", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // On any exception the user sees the message and the query runs unsorted.
                return "";
            }
        }
        /// <summary>
        /// Checks whether the current user's group holds the right with code kod through a link
        /// whose is_del is '0'. Returns an empty string when the count is above zero and a refusal
        /// text otherwise. The callers here only test for a non-empty result and then narrow the
        /// query, rather than refuse the report.
        /// </summary>
        private string checkPrava(string kod)
        {
            // Joins user to group, group to its rights links and links to right kinds. kod and
            // GlobalVars.potrebiteli.UserPK are written straight into the text; callers in this
            // class pass fixed codes.
            if (DataManip.SelectInt(@"select count(*) from potrebiteli_grupi pg ,potr_grupi_prava pgp, vidove_prava vp, potrebiteli p 
                                                   where pgp.potr_grupi_fk = pg.pk and pgp.vidove_prava_fk = vp.pk and vp.kod = '" + kod +
                                             @"' and p.potr_grupi_fk = pg.pk and p.pk = '" + GlobalVars.potrebiteli.UserPK +
                                             @"' and pgp.is_del = '0'") > 0)
                {
                    return "";
                }
                else
                {
                    return "Вашите права на достъп не позволяват да работите с този модул.";
                }
        }
        /// <summary>
        /// Prepares a value for a quoted SQL literal by doubling each single quote; null becomes an
        /// empty string. Example: a'b becomes a''b.
        /// </summary>
        private static string sqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
        /// <summary>
        /// On Enter with some text typed, selects an item whose text contains it. The loop does not
        /// stop at a match, so the last matching item wins: typing 'Алфа' with items '3. Алфа' and
        /// '7. Алфа Бета' selects '7. Алфа Бета'. The search is case-sensitive, and with no match
        /// the selection stays as it was.
        /// </summary>
        private void comboKontragenti_KeyDown(object sender, KeyEventArgs e)
        {
            if (comboKontragent.Text != "" && e.KeyCode == Keys.Return)
            {
                for (int i = 0; i < comboKontragent.Items.Count; i++)
                {
                    if (comboKontragent.Items[i].ToString().IndexOf(comboKontragent.Text) >= 0)
                    {
                        comboKontragent.SelectedIndex = i;
                    }
                }
            }
        }
        /// <summary>
        /// Same Enter search over the goods combo; again the last item containing the text ends up
        /// selected.
        /// </summary>
        private void comboStroka_KeyDown(object sender, KeyEventArgs e)
        {
            if (comboStoka.Text != "" && e.KeyCode == Keys.Return)
            {
                for (int i = 0; i < comboStoka.Items.Count; i++)
                {
                    if (comboStoka.Items[i].ToString().IndexOf(comboStoka.Text) >= 0)
                    {
                        comboStoka.SelectedIndex = i;
                    }
                }
            }
        }
        /// <summary>
        /// Fills every filter list and prepares the form, in an order later steps depend on. con
        /// gets its connection string before the first query, and the sort lists and chart style
        /// come last. Group and model lists come through DataManip.arrString; the rest come through
        /// one command on con, and each list starts with Всички. Any failure shows its message and
        /// leaves the lists filled up to that point.
        /// </summary>
        private void SpravkaProdArtikuli_Load(object sender, EventArgs e)
        {
            try
            {
                // Maximizing changes the size, so the SizeChanged handler stretches the grid and
                // tabs right away.
                WindowState = FormWindowState.Maximized;
                // Всички is added and selected before the group and model lists load, so index 0
                // means no filter. Selecting it in the model combo runs that combo's handler,
                // which sets Model to empty.
                comboBoxGroup.Items.Add("Всички");
                comboBoxModel.Items.Add("Всички");
                comboBoxGroup.SelectedIndex = 0;
                comboBoxModel.SelectedIndex = 0;
                // Each item reads 'reg_number. ime', the text that
                // comboBoxGroup_SelectedIndexChanged passes to StringToPK.
                string[] allGroups = DataManip.arrString("select sv.reg_number||'. '||sv.ime grupa from stoki_vid sv");
                foreach (string x in allGroups) {
                	comboBoxGroup.Items.Add(x);
                }
                allGroups = DataManip.arrString("select distinct di.model from drehi_info di");
                foreach (string x in allGroups) {
                	comboBoxModel.Items.Add(x);
                }
                // The dd.MM.yyyy format matters beyond display: buttonMake_Click puts
                // dateFrom.Text and dateTo.Text into the SQL between clause as the date values.
                dateFrom.CustomFormat = "dd.MM.yyyy";
                dateFrom.Format = DateTimePickerFormat.Custom;
                dateTo.CustomFormat = "dd.MM.yyyy";
                dateTo.Format = DateTimePickerFormat.Custom;
                // From here on, con and DA can reach the database.
                con.ConnectionString = GlobalVars.DataBase.conStr;
                OdbcCommand com = new OdbcCommand("", con);
                AutoCompleteStringCollection auto = new AutoCompleteStringCollection();
                // Opened by hand because ExecuteReader needs an open connection, unlike DA.Fill,
                // which opens and closes its own.
                if (com.Connection.State == System.Data.ConnectionState.Closed) com.Connection.Open();
                // Ordered by name; the two Сортирай филтри menu items can later reload this list
                // by name or by pk.
                com.CommandText = "select reg_number, ime from stoki where is_del = '0' order by ime";
                OdbcDataReader reader = com.ExecuteReader();
                // Всички is added but not selected, so the goods combo starts at index -1.
                // buttonMake_Click tests SelectedIndex > 0, so -1 and 0 both mean no goods filter.
                comboStoka.Items.Add("Всички");
                while (reader.Read())
                {
                    // The 'reg_number. ime' shape is the contract with the query builder, which
                    // takes the text before the first '. ' as the reg_number. The casts to string
                    // throw if either column holds NULL, and the catch then shows the message.
                    comboStoka.Items.Add((string)reader["reg_number"] + ". " + (string)reader["ime"]);
                    // The suggest list holds names only, without the number prefix.
                    auto.Add((string)reader["ime"]);
                }
                comboStoka.AutoCompleteCustomSource = auto;
                reader.Close();
                com.CommandText = "select reg_number, ime from magazini where is_del = '0'";
                reader = com.ExecuteReader();
                comboMagazin.Items.Add("Всички");
                comboMagazin.SelectedIndex = 0;
                while (reader.Read())
                {
                    comboMagazin.Items.Add((string)reader["reg_number"] + ". " + (string)reader["ime"]);
                }
                reader.Close();
                AutoCompleteStringCollection autoComplete = new AutoCompleteStringCollection();
                // The connection is still open from the goods query; this check reopens it only if
                // it has been closed in between.
                if (com.Connection.State == System.Data.ConnectionState.Closed) com.Connection.Open();
                com.CommandText = "Select reg_number, ime from Kontragenti where is_del=0 order by ime";
                reader = com.ExecuteReader();
                // As with goods, Всички is not selected, so the partner combo stays at index -1
                // until the user picks.
                comboKontragent.Items.Add("Всички");
                while (reader.Read())
                {
                    comboKontragent.Items.Add((string)reader["reg_number"] + ". " + (string)reader["ime"]);
                    autoComplete.Add((string)reader["ime"]);
                }
                comboKontragent.AutoCompleteCustomSource = autoComplete;
                reader.Close();
                com.CommandText = "select reg_number, mime, fime from slujiteli where is_del = '0'";
                reader = com.ExecuteReader();
                comboSlujitel.Items.Add("Всички");
                comboSlujitel.SelectedIndex = 0;
                while (reader.Read())
                {
                    // Employees show as number, first name field and last name field; the query
                    // still reads only the number before '. '.
                    comboSlujitel.Items.Add((string)reader["reg_number"] + ". " + (string)reader["mime"] + " " + (string)reader["fime"]);
                }
                reader.Close();
                // The currency list holds bare iniciali, so the query compares comboValuta.Text
                // directly with v.iniciali.
                com.CommandText = "select iniciali from valuti where is_del = '0'";
                reader = com.ExecuteReader();
                comboValuta.Items.Add("Всички");
                comboValuta.SelectedIndex = 0;
                while (reader.Read())
                {
                    comboValuta.Items.Add((string)reader["iniciali"]);
                }
                // The payment items follow a fixed order that the query relies on when it
                // subtracts one from the index.
                comboPlatena.Items.Add("Всички");
                comboPlatena.Items.Add("Неплатени");
                comboPlatena.Items.Add("Платени");
                comboPlatena.SelectedIndex = 0;
                reader.Close();
                // Closed after the last reader; DA.Fill later opens and closes the connection on
                // its own.
                com.Connection.Close();
                // Detail sort list first, since no grouping box is ticked at start.
                addSorings(false);
                chartStyle();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Примерна система", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Builds, runs and lays out the report, on one of three paths. Родител стоки calls
        /// sum_kol_lista and returns. With no grouping box ticked and a valid date range, it lists
        /// each line and fills the total labels. Otherwise it groups by the ticked columns and
        /// shows sums and averages, with an optional chart. Both halves apply the same filters to
        /// their own tables, and rights checks narrow what a user lacking a right sees. Any
        /// exception, including SQL errors, ends in one message box.
        /// </summary>
        private void buttonMake_Click(object sender, EventArgs e)
        {
            try
            {
                // Returns early, so no other filter, sort or grouping option applies to this
                // result.
                if(checkRoditel.Checked){
                	// A separate connection used for this query only; daBG.Fill opens and closes
                	// it.
                	OdbcConnection conBG = new OdbcConnection(GlobalVars.DataBase.conStr);
                	OdbcDataAdapter daBG = new OdbcDataAdapter("", conBG);
                	DataSet DSBG = new DataSet();
                	// sum_kol_lista is called as a selectable procedure with both dates as
                	// dd.MM.yyyy strings; its three columns get their headers by position below.
                	daBG.SelectCommand.CommandText = "select RODITEL_NAME, SUM_KOLICHESTVO, SUM_CENA from sum_kol_lista('"+dateFrom.Value.ToString("dd.MM.yyyy")+"', '"+dateTo.Value.ToString("dd.MM.yyyy")+"')";
                	daBG.Fill(DSBG);
                	dataGridView.DataSource = DSBG.Tables[0].DefaultView;
                	dataGridView.Columns[0].HeaderText = "Група";
                    dataGridView.Columns[0].Width = 100;
                	dataGridView.Columns[1].HeaderText = "Количество";
                    dataGridView.Columns[1].Width = 100;
                    dataGridView.Columns[2].HeaderText = "Цена";
                    dataGridView.Columns[2].Width = 100;
                	return;
                }
                string query = "";
                string where = "";
                string group = "";
                // Reset before building, so the double-click handler treats the grid as a detail
                // list unless the grouped branch sets this again.
                grouped = false;
                // A report needs at least one document kind, so an empty choice falls back to
                // sales, and the box shows the change.
                if (!checkProd.Checked && !checkDost.Checked)
                {
                    checkProd.Checked = true;
                }
                // Detail branch: runs when no grouping box is ticked and the range is not
                // reversed. A from date later than the to date sends the run to the grouped branch
                // even with no grouping box ticked; it then groups only by currency, systav and
                // model.
                if (!checkGroupData.Checked && !checkGroupMesec.Checked && !checkGroupGodina.Checked && !checkGroupKontr.Checked && !checkGroupMagazin.Checked && !checkGroupProd.Checked && !checkGroupSlujitel.Checked && !checkGroupGStoki.Checked && !checkRoditel.Checked && !checkGroupStoki.Checked && dateFrom.Value <= dateTo.Value)
                {
                    if (checkProd.Checked)
                    {
                    	// With both kinds ticked, a literal first column names the kind of each
                    	// row. It shifts every other column by one, which sortFunction and the
                    	// header code below account for.
                    	if (checkDost.Checked) query = "select 'Продадени' dokument_vid, "; else query = "select ";
                        // Column order here is fixed: sortFunction sorts by these positions, and
                        // the header code names columns by index. The delivery select must list
                        // its columns in the same order and number, because union all pairs them
                        // by position. The empty 'vid' column stands where deliveries put
                        // dostavki_vid.
                        query += @"s.kod, s.ime stoka, pl.kolichestvo, me.iniciali, p.pk prodajba, p.data data, p.""TIME"", k.pk kontr_nomer, k.ime kontragent, m.ime magazin, sl.mime||' '||sl.fime, pl.ed_cena, pl.ed_cena_dds, pl.dds_procent, pl.cena, pl.cena_dds, v.iniciali, pl.otstypka_procent otst_procent, pl.cena_otstypka, pl.cena_dds_otstypka, pl.serien_nomer, p.nomer_dokument, '' vid, di.systav, di.model from stoki_vid sv, stoki s left join drehi_info di on di.stoki_fk = s.pk, prodajbi p, prodajbi_list pl, kontragenti k, magazini m, valuti v, slujiteli sl, stoki_merni_ed sm, merni_edinici me ";
                        where = "where sv.pk = s.stoki_vid_fk and pl.prodajbi_fk = p.pk and p.kontragenti_fk = k.pk and p.magazini_fk = m.pk and pl.stoki_fk = s.pk and pl.valuti_fk = v.pk and p.slujiteli_fk = sl.pk and pl.stoki_merni_ed_fk = sm.pk and sm.merni_edinici_fk = me.pk and p.is_del = '0' and pl.is_del ='0' ";
                        // A user without right 7R2P1 gets an extra condition that leaves out sales
                        // listed, with is_del 0, in skriti_prodajbi. A user with the right sees
                        // those sales too.
                        allRight = checkPrava("7R2P1");
                        if (allRight != "")
                        {
                            where += " and p.pk not in (select sp.prodajbi_fk from skriti_prodajbi sp where sp.is_del = 0) ";
                        }
                        where += "and (p.data between '" +
                                 dateFrom.Text + "' and '" + dateTo.Text + "') ";
                        // Non-integer text is skipped silently; integer text is quoted and
                        // compared with the sale pk.
                        if (textProd.Text != "" && RegExChecks.isStrInteger(textProd.Text))
                        {
                            where += "and p.pk = '" + textProd.Text + "' ";
                        }
                        if (textProdList.Text != "" && RegExChecks.isStrInteger(textProdList.Text))
                        {
                            where += "and pl.pk = '" + textProdList.Text + "' ";
                        }
                        // The reg_number is the text before the first '. ' of the item, so '105.
                        // Чаша' gives 105; sqlText escapes it before it goes into the query.
                        if (comboStoka.SelectedIndex > 0)
                        {
                            where += "and s.reg_number = '" + sqlText(comboStoka.Text.Substring(0, comboStoka.Text.IndexOf(". "))) + "' ";
                        }
                        // The partner uses the same prefix rule, compared with
                        // kontragenti.reg_number.
                        if (comboKontragent.SelectedIndex > 0)
                        {
                            where += "and k.reg_number = '" + sqlText(comboKontragent.Text.Substring(0, comboKontragent.Text.IndexOf(". "))) + "' ";
                        }
                        // Shop and employee filters follow the same prefix rule against their own
                        // reg_number columns.
                        if (comboMagazin.SelectedIndex > 0)
                        {
                            where += "and m.reg_number = '" + sqlText(comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". "))) + "' ";
                        }
                        if (comboSlujitel.SelectedIndex > 0)
                        {
                            where += "and sl.reg_number = '" + sqlText(comboSlujitel.Text.Substring(0, comboSlujitel.Text.IndexOf(". "))) + "' ";
                        }
                        // This combo condition is separate from the two payment boxes; both can
                        // add a platena condition to the same query.
                        if (comboPlatena.SelectedIndex > 0)
                        {
                            where += "and p.platena = '" + (comboPlatena.SelectedIndex - 1) + "' ";
                        }
                        if (comboValuta.SelectedIndex > 0)
                        {
                            where += "and v.iniciali = '" + sqlText(comboValuta.Text) + "' ";
                        }
                        // The condition is added by combo index and uses the key the group handler
                        // stored in Group_fk.
                        if (comboBoxGroup.SelectedIndex > 0)
                        {
                            where += "and s.stoki_vid_fk = '" + Group_fk + "' ";
                        }
                        // Model is empty for Всички, so no model condition is added then.
                        if (Model != "")
                        {
                            where += "and di.model = '" + sqlText(Model) + "' ";
                        }
                        if (checkBezSerien.Checked)
                        {
                            where += "and pl.serien_nomer = '' ";
                        }
                        // The outer test only checks that at least one usable bound exists; each
                        // bound is tested again below and added on its own. Example: min '10', max
                        // empty, с ДДС ticked and Единична unticked add only pl.cena_dds >= '10'.
                        if ((textCenaMin.Text != "" && RegExChecks.isStrNumber(textCenaMin.Text)) || (textCenaMax.Text != "" && RegExChecks.isStrNumber(textCenaMax.Text)))
                        {
                            if (textCenaMin.Text != "" && RegExChecks.isStrNumber(textCenaMin.Text))
                            {
                                // с ДДС picks the VAT-inclusive columns and Единична the per-unit
                                // ones, giving four possible columns for each bound.
                                if (checkSdds.Checked)
                                {
                                    if (checkCenaEdinichna.Checked)
                                    {
                                        where += "and pl.ed_cena_dds >= '" + textCenaMin.Text + "' ";
                                    }
                                    else
                                    {
                                        where += "and pl.cena_dds >= '" + textCenaMin.Text + "' ";
                                    }
                                }
                                else
                                {
                                    if (checkCenaEdinichna.Checked)
                                    {
                                        where += "and pl.ed_cena >= '" + textCenaMin.Text + "' ";
                                    }
                                    else
                                    {
                                        where += "and pl.cena >= '" + textCenaMin.Text + "' ";
                                    }
                                }
                            }
                            // The upper bound makes the same four-way choice; with both bounds set
                            // on the same column, the result is a closed range.
                            if (textCenaMax.Text != "" && RegExChecks.isStrNumber(textCenaMax.Text))
                            {
                                if (checkSdds.Checked)
                                {
                                    if (checkCenaEdinichna.Checked)
                                    {
                                        where += "and pl.ed_cena_dds <= '" + textCenaMax.Text + "' ";
                                    }
                                    else
                                    {
                                        where += "and pl.cena_dds <= '" + textCenaMax.Text + "' ";
                                    }
                                }
                                else
                                {
                                    if (checkCenaEdinichna.Checked)
                                    {
                                        where += "and pl.ed_cena <= '" + textCenaMax.Text + "' ";
                                    }
                                    else
                                    {
                                        where += "and pl.cena <= '" + textCenaMax.Text + "' ";
                                    }
                                }
                            }
                        }
                        // Only sales get this pair of boxes. Exactly one box ticked adds a
                        // condition; both or neither add none.
                        if (checkPlateni.Checked && !checkNeplateni.Checked) where += " and platena = '1'"; else if (!checkPlateni.Checked && checkNeplateni.Checked) where += " and platena = '0'";
                        query += where;
                        // With deliveries also ticked, the sort is held back: it has to follow the
                        // whole union, after the delivery select.
                        if (!checkDost.Checked) query += sortFunction(false);
                    }
                    // Delivery half: the same columns and filters over dostavki and dostavki_list,
                    // with d.rabotnici_fk as the employee link and dostavki_vid where the sale
                    // half has its empty column.
                    if (checkDost.Checked)
                    {
                        if (checkProd.Checked)
                        {
                            // union all keeps duplicate rows, and the sale rows come first unless
                            // an order by reorders them.
                            query += " union all select 'Доставени' dokument_vid, ";
                        }
                        else
                        {
                            // Deliveries only: query is still empty here, because the sale block
                            // was skipped.
                            query += "select ";
                        }
                        // d.pk also takes the alias prodajba, so the double-click handler reads
                        // the document pk from one column name for either kind.
                        query += @"s.kod, s.ime stoka, dl.kolichestvo, me.iniciali, d.pk prodajba, d.data data, d.""TIME"", k.pk kontr_nomer, k.ime kontragent, m.ime magazin, sl.mime||' '||sl.fime, dl.ed_cena, dl.ed_cena_dds, dl.dds_procent, dl.cena cena, dl.cena_dds, v.iniciali, dl.otstypka_procent otst_procent, dl.cena_otstypka, dl.cena_otstypka_dds, dl.serien_nomer, d.nomer_dokument, d.dostavki_vid, di.systav, di.model from stoki_vid sv, stoki s left join drehi_info di on di.stoki_fk = s.pk, dostavki d, dostavki_list dl, kontragenti k, magazini m, valuti v, slujiteli sl, stoki_merni_ed sm, merni_edinici me ";
                        where = "where sv.pk = s.stoki_vid_fk and dl.dostavki_fk = d.pk and d.kontragenti_fk = k.pk and d.magazini_fk = m.pk and dl.stoki_fk = s.pk and dl.valuti_fk = v.pk and d.rabotnici_fk = sl.pk and dl.stoki_merni_ed_fk = sm.pk and sm.merni_edinici_fk = me.pk and d.is_del = '0' and dl.is_del = '0' ";
                        where += "and (d.data between '" +
                                 dateFrom.Text + "' and '" + dateTo.Text + "') ";
                        // The delivery filters repeat the sale ones on d and dl, under the same
                        // integer, prefix and number checks.
                        if (textProd.Text != "" && RegExChecks.isStrInteger(textProd.Text))
                        {
                            where += "and d.pk = '" + textProd.Text + "' ";
                        }
                        if (textProdList.Text != "" && RegExChecks.isStrInteger(textProdList.Text))
                        {
                            where += "and dl.pk = '" + textProdList.Text + "' ";
                        }
                        if (comboStoka.SelectedIndex > 0)
                        {
                            where += "and s.reg_number = '" + sqlText(comboStoka.Text.Substring(0, comboStoka.Text.IndexOf(". "))) + "' ";
                        }
                        if (comboKontragent.SelectedIndex > 0)
                        {
                            where += "and k.reg_number = '" + sqlText(comboKontragent.Text.Substring(0, comboKontragent.Text.IndexOf(". "))) + "' ";
                        }
                        if (comboMagazin.SelectedIndex > 0)
                        {
                            where += "and m.reg_number = '" + sqlText(comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". "))) + "' ";
                        }
                        if (comboSlujitel.SelectedIndex > 0)
                        {
                            where += "and sl.reg_number = '" + sqlText(comboSlujitel.Text.Substring(0, comboSlujitel.Text.IndexOf(". "))) + "' ";
                        }
                        if (comboValuta.SelectedIndex > 0)
                        {
                            where += "and v.iniciali = '" + sqlText(comboValuta.Text) + "' ";
                        }
                        if (comboBoxGroup.SelectedIndex > 0)
                        {
                            where += "and s.stoki_vid_fk = '" + Group_fk + "' ";
                        }
                        if (Model != "")
                        {
                            where += "and di.model = '" + sqlText(Model) + "' ";
                        }
                        // Delivery payment uses d.platena with the same index-minus-one value.
                        if (comboPlatena.SelectedIndex > 0)
                        {
                            where += "and d.platena = '" + (comboPlatena.SelectedIndex - 1) + "' ";
                        }
                        if (checkBezSerien.Checked)
                        {
                            where += "and dl.serien_nomer is null ";
                        }
                        if ((textCenaMin.Text != "" && RegExChecks.isStrNumber(textCenaMin.Text)) || (textCenaMax.Text != "" && RegExChecks.isStrNumber(textCenaMax.Text)))
                        {
                            if (textCenaMin.Text != "" && RegExChecks.isStrNumber(textCenaMin.Text))
                            {
                                if (checkSdds.Checked)
                                {
                                    if (checkCenaEdinichna.Checked)
                                    {
                                        where += "and dl.ed_cena_dds >= '" + textCenaMin.Text + "' ";
                                    }
                                    else
                                    {
                                        where += "and dl.cena_dds >= '" + textCenaMin.Text + "' ";
                                    }
                                }
                                else
                                {
                                    if (checkCenaEdinichna.Checked)
                                    {
                                        where += "and dl.ed_cena >= '" + textCenaMin.Text + "' ";
                                    }
                                    else
                                    {
                                        where += "and dl.cena >= '" + textCenaMin.Text + "' ";
                                    }
                                }
                            }
                            if (textCenaMax.Text != "" && RegExChecks.isStrNumber(textCenaMax.Text))
                            {
                                if (checkSdds.Checked)
                                {
                                    if (checkCenaEdinichna.Checked)
                                    {
                                        where += "and dl.ed_cena_dds <= '" + textCenaMax.Text + "' ";
                                    }
                                    else
                                    {
                                        where += "and dl.cena_dds <= '" + textCenaMax.Text + "' ";
                                    }
                                }
                                else
                                {
                                    if (checkCenaEdinichna.Checked)
                                    {
                                        where += "and dl.ed_cena <= '" + textCenaMax.Text + "' ";
                                    }
                                    else
                                    {
                                        where += "and dl.cena <= '" + textCenaMax.Text + "' ";
                                    }
                                }
                            }
                        }
                        // A local of the same name hides the field here. A user without right
                        // 6R4P1 sees only deliveries whose potrebiteli_fk equals their own user
                        // pk.
                        string allRight = checkPrava("6R4P1");
                        if (allRight != "")
                        {
                            where += " and d.potrebiteli_fk = " + GlobalVars.potrebiteli.UserPK;
                        }
                        query += where;
                        // This sort closes the whole statement, so it orders the union when there
                        // is one.
                        query += sortFunction(false);
                    }
                    DataSet ds = new DataSet();
                    DA.SelectCommand.CommandText = query;
                    ds.Clear();
                    // Fill opens con if needed, runs the text and closes it again; the rows land
                    // in ds.Tables[0].
                    DA.Fill(ds);
                    // Kept globally so the export works on the same rows the grid shows.
                    GlobalVars.DataTypes.DS = ds;
                    // counter is 1 when the kind column leads and 0 otherwise; every column index
                    // below is offset by it.
                    int counter = 0;
                    dataGridView.DataSource = ds.Tables[0].DefaultView;
                    foreach (DataGridViewColumn col in dataGridView.Columns) col.Name = col.Name.ToLower(); // Mono finds columns by name case-sensitively

                    if (checkDost.Checked && checkProd.Checked)
                    {
                        dataGridView.Columns[counter].HeaderText = "Прод/Дост";
                        dataGridView.Columns[counter].Width = 70;
                        // DisplayIndex 0 keeps the kind column leftmost on screen.
                        dataGridView.Columns["dokument_vid"].DisplayIndex = 0;
                        counter++;
                    }
                    Convertirane convert = new Convertirane();
                    for (int i = 0; i < dataGridView.Rows.Count; i++)
                    {
                        // Column counter+2 is the quantity column in either half.
                        SumKol += Convert.ToDouble(dataGridView.Rows[i].Cells[counter + 2].Value);
                        SumCena += Convert.ToDouble(dataGridView.Rows[i].Cells["cena_otstypka"].Value);
    					SumCenaDds += Convert.ToDouble(dataGridView.Rows[i].Cells[counter + 19].Value);
                    }
                    labelAllKol.Text = "Общо количество: " + SumKol;
                    // doubleToMoney with 2 formats the price totals for the labels; the quantity
                    // total is shown unformatted.
                    labelallCena.Text = "Обща цена: " + convert.doubleToMoney(SumCena, 2);
    				labelAllCenaDds.Text = "Обща цена с ДДС: " + convert.doubleToMoney(SumCenaDds, 2);
                    // Zeroed after use because the totals are fields shared across runs.
                    SumKol = 0;
                    SumCena = 0;
    				SumCenaDds = 0;
                    // Headers by position follow the select column order, from counter, the code
                    // column, to counter+21, the document number.
                    dataGridView.Columns[counter].HeaderText = "Номер";
                    dataGridView.Columns[counter].Width = 70;
                    dataGridView.Columns[counter].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dataGridView.Columns[counter + 1].HeaderText = "Стока";
                    dataGridView.Columns[counter + 1].Width = 200;
                    dataGridView.Columns[counter + 2].HeaderText = "Кол.";
                    dataGridView.Columns[counter + 2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dataGridView.Columns[counter + 2].Width = 55;
                    dataGridView.Columns[counter + 3].HeaderText = "МЕ";
                    dataGridView.Columns[counter + 3].Width = 45;
                    dataGridView.Columns[counter + 4].HeaderText = "Към прод/дост";
                    dataGridView.Columns[counter + 4].Width = 80;
                    dataGridView.Columns[counter + 5].HeaderText = "Дата";
                    dataGridView.Columns[counter + 5].Width = 75;
                    dataGridView.Columns[counter + 6].HeaderText = "Час";
                    dataGridView.Columns[counter + 6].Width = 55;
                    dataGridView.Columns[counter + 7].HeaderText = "Контр. номер";
                    dataGridView.Columns[counter + 7].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dataGridView.Columns[counter + 7].Width = 40;
                    dataGridView.Columns[counter + 8].HeaderText = "Контрагент";
                    dataGridView.Columns[counter + 8].Width = 100;
                    dataGridView.Columns[counter + 9].HeaderText = "Магазин";
                    dataGridView.Columns[counter + 9].Width = 100;
                    dataGridView.Columns[counter + 10].HeaderText = "Служител";
                    dataGridView.Columns[counter + 10].Width = 80;
                    dataGridView.Columns[counter + 11].HeaderText = "Ед. цена";
                    // The two-decimal format is set or cleared on every run, so changing the box
                    // takes effect with the next report.
                    if(checkBoxDo2Znak.Checked) dataGridView.Columns[counter + 11].DefaultCellStyle.Format = "N2"; else dataGridView.Columns[counter + 11].DefaultCellStyle.Format = "";
                    dataGridView.Columns[counter + 11].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dataGridView.Columns[counter + 11].Width = 70;
                    dataGridView.Columns[counter + 12].HeaderText = "Ед. цена с ДДС";
                    dataGridView.Columns[counter + 12].Width = 70;
                    dataGridView.Columns[counter + 12].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    if(checkBoxDo2Znak.Checked) dataGridView.Columns[counter + 12].DefaultCellStyle.Format = "N2"; else dataGridView.Columns[counter + 12].DefaultCellStyle.Format = "";
                    dataGridView.Columns[counter + 13].HeaderText = "ДДС %";
                    dataGridView.Columns[counter + 13].Width = 60;
                    dataGridView.Columns[counter + 13].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dataGridView.Columns[counter + 14].HeaderText = "Цена";
                    dataGridView.Columns[counter + 14].Width = 70;
                    dataGridView.Columns[counter + 14].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    if(checkBoxDo2Znak.Checked) dataGridView.Columns[counter + 14].DefaultCellStyle.Format = "N2"; else dataGridView.Columns[counter + 14].DefaultCellStyle.Format = "";
                    dataGridView.Columns[counter + 15].HeaderText = "Цена ДДС";
                    dataGridView.Columns[counter + 15].Width = 70;
                    dataGridView.Columns[counter + 15].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    if(checkBoxDo2Znak.Checked) dataGridView.Columns[counter + 15].DefaultCellStyle.Format = "N2"; else dataGridView.Columns[counter + 15].DefaultCellStyle.Format = "";
                    dataGridView.Columns[counter + 16].HeaderText = "Валута";
                    dataGridView.Columns[counter + 16].Width = 60;
                    dataGridView.Columns[counter + 17].HeaderText = "ТО%";
                    dataGridView.Columns[counter + 17].Width = 55;
                    dataGridView.Columns[counter + 17].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dataGridView.Columns[counter + 18].HeaderText = "Цена с ТО";
                    dataGridView.Columns[counter + 18].Width = 70;
                    dataGridView.Columns[counter + 18].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    if(checkBoxDo2Znak.Checked) dataGridView.Columns[counter + 18].DefaultCellStyle.Format = "N2"; else dataGridView.Columns[counter + 18].DefaultCellStyle.Format = "";
                    dataGridView.Columns[counter + 19].HeaderText = "Цена с ТО и ДДС ";
                    dataGridView.Columns[counter + 19].Width = 70;
                    dataGridView.Columns[counter + 19].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    // The price with ТО and VAT is the only column shown in bold.
                    dataGridView.Columns[counter + 19].DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 9, System.Drawing.FontStyle.Bold);
                    if(checkBoxDo2Znak.Checked) dataGridView.Columns[counter + 19].DefaultCellStyle.Format = "N2"; else dataGridView.Columns[counter + 19].DefaultCellStyle.Format = "";
                    dataGridView.Columns[counter + 20].HeaderText = "Сериен номер";
                    dataGridView.Columns[counter + 20].Width = 70;
                    dataGridView.Columns[counter + 21].HeaderText = "Номер документ";
                    dataGridView.Columns[counter + 21].Width = 70;
                    // In a deliveries-only run the kind column is named dostavki_vid. With sales
                    // in the run it keeps the sales alias vid and gets its header in the loop at
                    // the end.
                    if (!checkProd.Checked)
                    {
                        dataGridView.Columns["dostavki_vid"].HeaderText = "Доставки вид";
                        dataGridView.Columns["dostavki_vid"].Width = 70;
                    }
                }
                else
                {
                    // Grouped branch: each ticked grouping box adds its column to the select and
                    // to the group by, and the sums and averages follow. The grouping columns come
                    // in a fixed order, and the header code below walks them in that same order.
                    grouped = true;
                    group = "";
                    if (checkProd.Checked)
                    {
                    	if (checkDost.Checked) query = "select 'Продадени' dokument_vid, "; else query = "select ";
                        if (checkGroupData.Checked)
                        {
                            query += "p.data data, ";
                            // The first grouping column opens 'group by ', and each later one adds
                            // ', name'. Дати then Контрагент give 'group by data , kontragent'.
                            if (group.Length == 0) group += "group by data "; else group += ", data";
                        }
                        if (checkGroupMesec.Checked)
                        {
                            // Month label built in SQL, month number first, so month 3 gives '3 м.
                            // ' followed by the year and ' г.'. Grouping on this text gives one
                            // row per calendar month.
                            query += "extract(month from p.data)||' м. '||extract(year from p.data)||' г.' mesec, ";
                            if (group.Length == 0) group += "group by mesec "; else group += ", mesec";
                        }
                        if (checkGroupGodina.Checked)
                        {
                            query += "extract(year from p.data) godina, ";
                            if (group.Length == 0) group += "group by godina "; else group += ", godina";
                        }
                        if (checkGroupKontr.Checked)
                        {
                            query += "k.ime kontragent, ";
                            if (group.Length == 0) group += "group by kontragent "; else group += ", kontragent";
                        }
                        if (checkGroupMagazin.Checked)
                        {
                            query += "m.ime magazin, ";
                            if (group.Length == 0) group += "group by magazin "; else group += ", magazin";
                        }
                        if (checkGroupProd.Checked)
                        {
                            query += "p.pk prodajba, ";
                            if (group.Length == 0) group += "group by prodajba "; else group += ", prodajba";
                        }
                        if (checkGroupSlujitel.Checked)
                        {
                            query += "sl.mime||' '||sl.fime slujitel, ";
                            if (group.Length == 0) group += "group by slujitel "; else group += ", slujitel";
                        }
                        if (checkGroupStoki.Checked)
                        {
                            query += "s.ime stoka, ";
                            if (group.Length == 0) group += "group by stoka "; else group += ", stoka";
                        }
                        if (checkGroupGStoki.Checked)
                        {
                            query += "sv.reg_number||'. '||sv.ime stoki_vid, ";
                            if (group.Length == 0) group += "group by stoki_vid "; else group += ", stoki_vid";
                        }
                        if (checkRoditel.Checked) {
                        	if(query.IndexOf("sv.reg_number||'. '||sv.ime stoki_vid, ") == -1) {
                        		query += "sv.reg_number||'. '||sv.ime stoki_vid, ";
                            	if (group.Length == 0) group += "group by stoki_vid "; else group += ", stoki_vid";
                        	}
                        }
                        // Aggregates over sale lines. The select ends with the currency, systav
                        // and model columns, so these also have to join the group by.
                        query += @"sum(pl.kolichestvo) broi, sum(pl.ed_cena) sum_ed_cena, sum(pl.ed_cena_dds) sum_ed_cena_dds, sum(pl.cena) sum_cena, sum(pl.cena_dds) sum_cena_dds, sum(pl.cena_otstypka) sum_cena_to, sum(pl.cena_dds_otstypka) sum_cena_to_dds, avg(pl.ed_cena) avg_ed_cena, avg(pl.ed_cena_dds) avg_ed_cena_dds, avg(pl.cena) avg_cena, avg(pl.cena_dds) avg_cena_dds, avg(pl.cena_otstypka) avg_cena_to, avg(pl.cena_dds_otstypka) avg_cena_to_dds, v.iniciali valuta, di.systav, di.model from stoki s left join drehi_info di on di.stoki_fk = s.pk, prodajbi p, prodajbi_list pl, slujiteli sl, magazini m, kontragenti k, valuti v, stoki_vid sv ";
                        if(!checkRoditel.Checked) {
                        	// With Групи стоки ticked, only goods kinds whose rgt is exactly one
                        	// more than lft are kept.
                        	if(!checkGroupGStoki.Checked)
                        		where = "where sv.pk = s.stoki_vid_fk and s.stoki_vid_fk = sv.pk and pl.prodajbi_fk = p.pk and pl.stoki_fk = s.pk and p.slujiteli_fk = sl.pk and p.magazini_fk = m.pk and p.kontragenti_fk = k.pk and pl.valuti_fk = v.pk and pl.is_del = '0' and p.is_del = '0' ";
                        	else
                        		where = "where sv.lft - sv.rgt = -1 and sv.pk = s.stoki_vid_fk and s.stoki_vid_fk = sv.pk and pl.prodajbi_fk = p.pk and pl.stoki_fk = s.pk and p.slujiteli_fk = sl.pk and p.magazini_fk = m.pk and p.kontragenti_fk = k.pk and pl.valuti_fk = v.pk and pl.is_del = '0' and p.is_del = '0' ";
                        }
                        else
                        	if(!checkGroupGStoki.Checked)
                        		where = "where sv.lft - sv.rgt != -1 and sv.pk = s.stoki_vid_fk and s.stoki_vid_fk = sv.pk and pl.prodajbi_fk = p.pk and pl.stoki_fk = s.pk and p.slujiteli_fk = sl.pk and p.magazini_fk = m.pk and p.kontragenti_fk = k.pk and pl.valuti_fk = v.pk and pl.is_del = '0' and p.is_del = '0' ";
                        	else
                        		where = "where sv.pk = s.stoki_vid_fk and s.stoki_vid_fk = sv.pk and pl.prodajbi_fk = p.pk and pl.stoki_fk = s.pk and p.slujiteli_fk = sl.pk and p.magazini_fk = m.pk and p.kontragenti_fk = k.pk and pl.valuti_fk = v.pk and pl.is_del = '0' and p.is_del = '0' ";
                        where += "and (p.data between '" +
                                 dateFrom.Text + "' and '" + dateTo.Text + "') ";
                        // Same hidden-sales rule as in the detail branch.
                        allRight = checkPrava("7R2P1");
                        if (allRight != "")
                        {
                            where += " and p.pk not in (select sp.prodajbi_fk from skriti_prodajbi sp where sp.is_del = 0) ";
                        }
                        if (textProd.Text != "" && RegExChecks.isStrInteger(textProd.Text))
                        {
                            where += "and p.pk = '" + textProd.Text + "' ";
                        }
                        if (textProdList.Text != "" && RegExChecks.isStrInteger(textProdList.Text))
                        {
                            where += "and pl.pk = '" + textProdList.Text + "' ";
                        }
                        if (comboStoka.SelectedIndex > 0)
                        {
                            where += "and s.reg_number = '" + sqlText(comboStoka.Text.Substring(0, comboStoka.Text.IndexOf(". "))) + "' ";
                        }
                        if (comboKontragent.SelectedIndex > 0)
                        {
                            where += "and k.reg_number = '" + sqlText(comboKontragent.Text.Substring(0, comboKontragent.Text.IndexOf(". "))) + "' ";
                        }
                        if (comboMagazin.SelectedIndex > 0)
                        {
                            where += "and m.reg_number = '" + sqlText(comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". "))) + "' ";
                        }
                        if (comboSlujitel.SelectedIndex > 0)
                        {
                            where += "and sl.reg_number = '" + sqlText(comboSlujitel.Text.Substring(0, comboSlujitel.Text.IndexOf(". "))) + "' ";
                        }
                        if (comboValuta.SelectedIndex > 0)
                        {
                            where += "and v.iniciali = '" + sqlText(comboValuta.Text) + "' ";
                        }
                        if (comboBoxGroup.SelectedIndex > 0)
                        {
                            where += "and s.stoki_vid_fk = '" + Group_fk + "' ";
                        }
                        if (Model != "")
                        {
                            where += "and di.model = '" + sqlText(Model) + "' ";
                        }
                        if (comboPlatena.SelectedIndex > 0)
                        {
                            where += "and p.platena = '" + (comboPlatena.SelectedIndex - 1) + "' ";
                        }
                        if ((textCenaMin.Text != "" && RegExChecks.isStrNumber(textCenaMin.Text)) || (textCenaMax.Text != "" && RegExChecks.isStrNumber(textCenaMax.Text)))
                        {
                            if (textCenaMin.Text != "" && RegExChecks.isStrNumber(textCenaMin.Text))
                            {
                                if (checkSdds.Checked)
                                {
                                    if (checkCenaEdinichna.Checked)
                                    {
                                        where += "and pl.ed_cena_dds >= '" + textCenaMin.Text + "' ";
                                    }
                                    else
                                    {
                                        where += "and pl.cena_dds >= '" + textCenaMin.Text + "' ";
                                    }
                                }
                                else
                                {
                                    if (checkCenaEdinichna.Checked)
                                    {
                                        where += "and pl.ed_cena >= '" + textCenaMin.Text + "' ";
                                    }
                                    else
                                    {
                                        where += "and pl.cena >= '" + textCenaMin.Text + "' ";
                                    }
                                }
                            }
                            if (textCenaMax.Text != "" && RegExChecks.isStrNumber(textCenaMax.Text))
                            {
                                if (checkSdds.Checked)
                                {
                                    if (checkCenaEdinichna.Checked)
                                    {
                                        where += "and pl.ed_cena_dds <= '" + textCenaMax.Text + "' ";
                                    }
                                    else
                                    {
                                        where += "and pl.cena_dds <= '" + textCenaMax.Text + "' ";
                                    }
                                }
                                else
                                {
                                    if (checkCenaEdinichna.Checked)
                                    {
                                        where += "and pl.ed_cena <= '" + textCenaMax.Text + "' ";
                                    }
                                    else
                                    {
                                        where += "and pl.cena <= '" + textCenaMax.Text + "' ";
                                    }
                                }
                            }
                        }
                    }
                    // Delivery half of the grouped report.
                    if (checkDost.Checked)
                    {
                        if (checkProd.Checked)
                        {
                            // Ends the sale half with its where and group by, then valuta, systav
                            // and model, and opens the delivery select. With Магазин ticked, for
                            // example: 'group by magazin , valuta, di.systav, di.model union all
                            // select …'. group is reset so the delivery half builds its own
                            // clause.
                            query += where + (group.Length == 0 ? "group by valuta" : group + ", valuta") + ", di.systav, di.model union all select 'Доставени' dokument_vid, ";
                            group = "";
                        }
                        else
                            query = "select ";
                        // The delivery grouping columns follow the same order as the first eight
                        // on the sale side, because union all pairs columns by position.
                        if (checkGroupData.Checked)
                        {
                            query += "d.data data, ";
                            if (group.Length == 0) group += "group by data "; else group += ", data";
                        }
                        if (checkGroupMesec.Checked)
                        {
                            query += "extract(month from d.data)||' м. '||extract(year from d.data)||' г.' mesec, ";
                            if (group.Length == 0) group += "group by mesec "; else group += ", mesec";
                        }
                        if (checkGroupGodina.Checked)
                        {
                            query += "extract(year from d.data) godina, ";
                            if (group.Length == 0) group += "group by godina "; else group += ", godina";
                        }
                        if (checkGroupKontr.Checked)
                        {
                            query += "k.ime kontragent, ";
                            if (group.Length == 0) group += "group by kontragent "; else group += ", kontragent";
                        }
                        if (checkGroupMagazin.Checked)
                        {
                            query += "m.ime magazin, ";
                            if (group.Length == 0) group += "group by magazin "; else group += ", magazin";
                        }
                        if (checkGroupProd.Checked)
                        {
                            // d.pk takes the alias prodajba too, so the column keeps one name
                            // across the union.
                            query += "d.pk prodajba, ";
                            if (group.Length == 0) group += "group by prodajba "; else group += ", prodajba";
                        }
                        if (checkGroupSlujitel.Checked)
                        {
                            query += "sl.mime||' '||sl.fime slujitel, ";
                            if (group.Length == 0) group += "group by slujitel "; else group += ", slujitel";
                        }
                        if (checkGroupStoki.Checked)
                        {
                            query += "s.ime stoka, ";
                            if (group.Length == 0) group += "group by stoka "; else group += ", stoka";
                        }
                        // The delivery aggregates mirror the sale list, using cena_otstypka_dds
                        // where the sales use cena_dds_otstypka.
                        query += @"sum(dl.kolichestvo) broi, sum(dl.ed_cena) sum_ed_cena, sum(dl.ed_cena_dds) sum_ed_cena_dds, sum(dl.cena) sum_cena, sum(dl.cena_dds) sum_cena_dds, sum(dl.cena_otstypka) sum_cena_to, sum(dl.cena_otstypka_dds) sum_cena_to_dds, avg(dl.ed_cena) avg_ed_cena, avg(dl.ed_cena_dds) avg_ed_cena_dds, avg(dl.cena) avg_cena, avg(dl.cena_dds) avg_cena_dds, avg(dl.cena_otstypka) avg_cena_to, avg(dl.cena_otstypka_dds) avg_cena_to_dds, v.iniciali valuta, di.systav, di.model from stoki_vid sv, stoki s left join drehi_info di on di.stoki_fk = s.pk, dostavki d, dostavki_list dl, slujiteli sl, magazini m, kontragenti k, valuti v ";
                        where = "where sv.pk = s.stoki_vid_fk and dl.dostavki_fk = d.pk and dl.stoki_fk = s.pk and d.rabotnici_fk = sl.pk and d.magazini_fk = m.pk and d.kontragenti_fk = k.pk and dl.valuti_fk = v.pk and dl.is_del = '0' and d.is_del = '0' ";
                        where += "and (d.data between '" +
                                 dateFrom.Text + "' and '" + dateTo.Text + "') ";
                        if (textProd.Text != "" && RegExChecks.isStrInteger(textProd.Text))
                        {
                            where += "and d.pk = '" + textProd.Text + "' ";
                        }
                        if (textProdList.Text != "" && RegExChecks.isStrInteger(textProdList.Text))
                        {
                            where += "and dl.pk = '" + textProdList.Text + "' ";
                        }
                        if (comboStoka.SelectedIndex > 0)
                        {
                            where += "and s.reg_number = '" + sqlText(comboStoka.Text.Substring(0, comboStoka.Text.IndexOf(". "))) + "' ";
                        }
                        if (comboKontragent.SelectedIndex > 0)
                        {
                            where += "and k.reg_number = '" + sqlText(comboKontragent.Text.Substring(0, comboKontragent.Text.IndexOf(". "))) + "' ";
                        }
                        if (comboMagazin.SelectedIndex > 0)
                        {
                            where += "and m.reg_number = '" + sqlText(comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". "))) + "' ";
                        }
                        if (comboSlujitel.SelectedIndex > 0)
                        {
                            where += "and sl.reg_number = '" + sqlText(comboSlujitel.Text.Substring(0, comboSlujitel.Text.IndexOf(". "))) + "' ";
                        }
                        if (comboValuta.SelectedIndex > 0)
                        {
                            where += "and v.iniciali = '" + sqlText(comboValuta.Text) + "' ";
                        }
                        if (comboBoxGroup.SelectedIndex > 0)
                        {
                            where += "and s.stoki_vid_fk = '" + Group_fk + "' ";
                        }
                        if (Model != "")
                        {
                            where += "and di.model = '" + sqlText(Model) + "' ";
                        }
                        if (comboPlatena.SelectedIndex > 0)
                        {
                            where += "and d.platena = '" + (comboPlatena.SelectedIndex - 1) + "' ";
                        }
                        if ((textCenaMin.Text != "" && RegExChecks.isStrNumber(textCenaMin.Text)) || (textCenaMax.Text != "" && RegExChecks.isStrNumber(textCenaMax.Text)))
                        {
                            if (textCenaMin.Text != "" && RegExChecks.isStrNumber(textCenaMin.Text))
                            {
                                if (checkSdds.Checked)
                                {
                                    if (checkCenaEdinichna.Checked)
                                    {
                                        where += "and dl.ed_cena_dds >= '" + textCenaMin.Text + "' ";
                                    }
                                    else
                                    {
                                        where += "and dl.cena_dds >= '" + textCenaMin.Text + "' ";
                                    }
                                }
                                else
                                {
                                    if (checkCenaEdinichna.Checked)
                                    {
                                        where += "and dl.ed_cena >= '" + textCenaMin.Text + "' ";
                                    }
                                    else
                                    {
                                        where += "and dl.cena >= '" + textCenaMin.Text + "' ";
                                    }
                                }
                            }
                            if (textCenaMax.Text != "" && RegExChecks.isStrNumber(textCenaMax.Text))
                            {
                                if (checkSdds.Checked)
                                {
                                    if (checkCenaEdinichna.Checked)
                                    {
                                        where += "and dl.ed_cena_dds <= '" + textCenaMax.Text + "' ";
                                    }
                                    else
                                    {
                                        where += "and dl.cena_dds <= '" + textCenaMax.Text + "' ";
                                    }
                                }
                                else
                                {
                                    if (checkCenaEdinichna.Checked)
                                    {
                                        where += "and dl.ed_cena <= '" + textCenaMax.Text + "' ";
                                    }
                                    else
                                    {
                                        where += "and dl.cena <= '" + textCenaMax.Text + "' ";
                                    }
                                }
                            }
                        }
                    }
                    // The group by of the last half always ends with valuta, since valuta is a
                    // plain column beside the aggregates.
                    if (group.Length == 0) group += "group by valuta "; else group += ", valuta";
                    query = query + where + group;
                    // The selects built above list di.systav and di.model, so this adds them to
                    // the group by as well. A sales-only run with Месеци ends '… group by mesec ,
                    // valuta, di.systav, di.model'.
                    if(query.IndexOf("di.systav, di.model") > 0) {
                    	query += ", di.systav, di.model";
                    }
                    if (checkProd.Checked && checkDost.Checked) query = "select * from (" + query + ")"; // Firebird sorts a union by column numbers only, a derived table by names too
                    // The leading space separates the clause from a group by list that may end
                    // without one.
                    query += " " + sortFunction(true);
                    DA.SelectCommand.CommandText = query;
                    DataSet ds = new DataSet();
                    ds.Clear();
                    DA.Fill(ds);
                    GlobalVars.DataTypes.DS = ds;
                    dataGridView.DataSource = ds.Tables[0].DefaultView;
                    foreach (DataGridViewColumn col in dataGridView.Columns) col.Name = col.Name.ToLower(); // Mono finds columns by name case-sensitively
                    // counter now counts display positions. Each block below sets DisplayIndex by
                    // column name and the header by the same index; the two only agree because the
                    // blocks follow the select's column order.
                    int counter = 0;
                    if (checkDost.Checked && checkProd.Checked)
                    {
                          // The header Продадени covers the whole kind column, delivery rows
                          // included.
                          dataGridView.Columns["dokument_vid"].DisplayIndex = counter;
                          dataGridView.Columns[counter].HeaderText = "Продадени";
                          dataGridView.Columns[counter].Width = 70;
                          counter++;
                    }
                    if (checkGroupData.Checked)
                    {
                        dataGridView.Columns["data"].DisplayIndex = counter;
                        dataGridView.Columns[counter].HeaderText = "Дата";
                        dataGridView.Columns[counter].Width = 70;
                        counter++;
                        // The chart uses this grouping column as its X axis. Each later ticked
                        // grouping block clears the series and binds again, so the last ticked
                        // block decides the axis; with Покажи графика unticked, each block hides
                        // the chart.
                        if (checkShowGraphic.Checked)
                        {
                            // The series are cleared first, so repeated runs and later blocks do
                            // not stack old series.
                            chartProdajbi.Series.Clear();
                            // The chart reads the same table the grid shows, by column name.
                            chartProdajbi.DataSource = ds.Tables[0];
                            chartProdajbi.Visible = true;
                            if (checkBroi.Checked)
                            {
                                addChartSeries("Брой продажби", "data", "broi");
                            }
                            if (checkCenaDDS.Checked)
                            {
                                addChartSeries("Сума цена", "data", "sum_cena_dds");
                            }
                            if (checkSumEdCenaDDS.Checked)
                            {
                                addChartSeries("Сума цена с ДДС", "data", "sum_ed_cena_dds");
                            }
                            if (checkAvgSmetka.Checked)
                            {
                                addChartSeries("Средно цена", "data", "avg_cena");
                            }
                            if (checkAvgSmetkaDDS.Checked)
                            {
                                addChartSeries("Средно цена с ДДС", "data", "avg_cena_dds");
                            }
                            if (checkSumCenaDDSTO.Checked)
                            {
                                addChartSeries("Сума цена с ДДС и ТО", "data", "sum_cena_to_dds");
                            }
                            if (checkAvgCenaDDSTO.Checked)
                            {
                                addChartSeries("Средно цена с ДДС и ТО", "data", "avg_cena_to_dds");
                            }
                        }
                        else
                        {
                            chartProdajbi.Visible = false;
                        }
                    }
                    // Month grouping: the same chart steps, with mesec as the X column.
                    if (checkGroupMesec.Checked)
                    {
                        dataGridView.Columns["mesec"].DisplayIndex = counter;
                        dataGridView.Columns[counter].HeaderText = "Месец";
                        dataGridView.Columns[counter].Width = 70;
                        counter++;
                        if (checkShowGraphic.Checked)
                        {
                            chartProdajbi.Series.Clear();
                            chartProdajbi.DataSource = ds.Tables[0];
                            chartProdajbi.Visible = true;
                            if (checkBroi.Checked)
                            {
                                addChartSeries("Брой продажби", "mesec", "broi");
                            }
                            if (checkCenaDDS.Checked)
                            {
                                addChartSeries("Сума цена", "mesec", "sum_cena_dds");
                            }
                            if(checkSumEdCenaDDS.Checked) {
                                addChartSeries("Сума цена с ДДС", "mesec", "sum_ed_cena_dds");
                            }
                            if (checkAvgSmetka.Checked)
                            {
                                addChartSeries("Средно цена", "mesec", "avg_cena");
                            }
                            if(checkAvgSmetkaDDS.Checked) {
                                addChartSeries("Средно цена с ДДС", "mesec", "avg_cena_dds");
                            }
                            if(checkSumCenaDDSTO.Checked) {
                                addChartSeries("Сума цена с ДДС и ТО", "mesec", "sum_cena_to_dds");
                            }
                            if(checkAvgCenaDDSTO.Checked) {
                                addChartSeries("Средно цена с ДДС и ТО", "mesec", "avg_cena_to_dds");
                            }
                        }
                        else
                        {
                            chartProdajbi.Visible = false;
                        }
                    }
                    // Year grouping: the same steps, with godina as the X column.
                    if (checkGroupGodina.Checked)
                    {
                        dataGridView.Columns["godina"].DisplayIndex = counter;
                        dataGridView.Columns[counter].HeaderText = "Година";
                        dataGridView.Columns[counter].Width = 70;
                        counter++;
                        if (checkShowGraphic.Checked)
                        {
                            chartProdajbi.Series.Clear();
                            chartProdajbi.DataSource = ds.Tables[0];
                            chartProdajbi.Visible = true;
                            if (checkBroi.Checked)
                            {
                                addChartSeries("Брой продажби", "godina", "broi");
                            }
                            if (checkCenaDDS.Checked)
                            {
                                addChartSeries("Сума цена", "godina", "sum_cena_dds");
                            }
                            if (checkSumEdCenaDDS.Checked)
                            {
                                addChartSeries("Сума цена с ДДС", "godina", "sum_ed_cena_dds");
                            }
                            if (checkAvgSmetka.Checked)
                            {
                                addChartSeries("Средно цена", "godina", "avg_cena");
                            }
                            if (checkAvgSmetkaDDS.Checked)
                            {
                                addChartSeries("Средно цена с ДДС", "godina", "avg_cena_dds");
                            }
                            if (checkSumCenaDDSTO.Checked)
                            {
                                addChartSeries("Сума цена с ДДС и ТО", "godina", "sum_cena_to_dds");
                            }
                            if (checkAvgCenaDDSTO.Checked)
                            {
                                addChartSeries("Средно цена с ДДС и ТО", "godina", "avg_cena_to_dds");
                            }
                        }
                        else
                        {
                            chartProdajbi.Visible = false;
                        }
                    }
                    // Partner grouping: the same steps, keyed on kontragent.
                    if (checkGroupKontr.Checked)
                    {
                        dataGridView.Columns["kontragent"].DisplayIndex = counter;
                        dataGridView.Columns[counter].HeaderText = "Контрагент";
                        dataGridView.Columns[counter].Width = 90;
                        counter++;
                        if (checkShowGraphic.Checked)
                        {
                            chartProdajbi.Series.Clear();
                            chartProdajbi.DataSource = ds.Tables[0];
                            chartProdajbi.Visible = true;
                            if (checkBroi.Checked)
                            {
                                addChartSeries("Брой продажби", "kontragent", "broi");
                            }
                            if (checkCenaDDS.Checked)
                            {
                                addChartSeries("Сума цена", "kontragent", "sum_cena_dds");
                            }
                            if (checkSumEdCenaDDS.Checked)
                            {
                                addChartSeries("Сума цена с ДДС", "kontragent", "sum_ed_cena_dds");
                            }
                            if (checkAvgSmetka.Checked)
                            {
                                addChartSeries("Средно цена", "kontragent", "avg_cena");
                            }
                            if (checkAvgSmetkaDDS.Checked)
                            {
                                addChartSeries("Средно цена с ДДС", "kontragent", "avg_cena_dds");
                            }
                            if (checkSumCenaDDSTO.Checked)
                            {
                                addChartSeries("Сума цена с ДДС и ТО", "kontragent", "sum_cena_to_dds");
                            }
                            if (checkAvgCenaDDSTO.Checked)
                            {
                                addChartSeries("Средно цена с ДДС и ТО", "kontragent", "avg_cena_to_dds");
                            }
                        }
                        else
                        {
                            chartProdajbi.Visible = false;
                        }
                    }
                    // Shop grouping: the same steps, keyed on magazin.
                    if (checkGroupMagazin.Checked)
                    {
                        dataGridView.Columns["magazin"].DisplayIndex = counter;
                        dataGridView.Columns[counter].HeaderText = "Магазин";
                        dataGridView.Columns[counter].Width = 85;
                        counter++;
                        if (checkShowGraphic.Checked)
                        {
                            chartProdajbi.Series.Clear();
                            chartProdajbi.DataSource = ds.Tables[0];
                            chartProdajbi.Visible = true;
                            if (checkBroi.Checked)
                            {
                                addChartSeries("Брой продажби", "magazin", "broi");
                            }
                            if (checkCenaDDS.Checked)
                            {
                                addChartSeries("Сума цена", "magazin", "sum_cena_dds");
                            }
                            if (checkSumEdCenaDDS.Checked)
                            {
                                addChartSeries("Сума цена с ДДС", "magazin", "sum_ed_cena_dds");
                            }
                            if (checkAvgSmetka.Checked)
                            {
                                addChartSeries("Средно цена", "magazin", "avg_cena");
                            }
                            if (checkAvgSmetkaDDS.Checked)
                            {
                                addChartSeries("Средно цена с ДДС", "magazin", "avg_cena_dds");
                            }
                            if (checkSumCenaDDSTO.Checked)
                            {
                                addChartSeries("Сума цена с ДДС и ТО", "magazin", "sum_cena_to_dds");
                            }
                            if (checkAvgCenaDDSTO.Checked)
                            {
                                addChartSeries("Средно цена с ДДС и ТО", "magazin", "avg_cena_to_dds");
                            }
                        }
                        else
                        {
                            chartProdajbi.Visible = false;
                        }
                    }
                    // Document grouping: the same steps, keyed on prodajba, which holds the sale
                    // or delivery pk.
                    if (checkGroupProd.Checked)
                    {
                        dataGridView.Columns["prodajba"].DisplayIndex = counter;
                        dataGridView.Columns[counter].HeaderText = "Продажба";
                        dataGridView.Columns[counter].Width = 75;
                        counter++;
                        if (checkShowGraphic.Checked)
                        {
                            chartProdajbi.Series.Clear();
                            chartProdajbi.DataSource = ds.Tables[0];
                            chartProdajbi.Visible = true;
                            if (checkBroi.Checked)
                            {
                                addChartSeries("Брой продажби", "prodajba", "broi");
                            }
                            if (checkCenaDDS.Checked)
                            {
                                addChartSeries("Сума цена", "prodajba", "sum_cena_dds");
                            }
                            if (checkSumEdCenaDDS.Checked)
                            {
                                addChartSeries("Сума цена с ДДС", "prodajba", "sum_ed_cena_dds");
                            }
                            if (checkAvgSmetka.Checked)
                            {
                                addChartSeries("Средно цена", "prodajba", "avg_cena");
                            }
                            if (checkAvgSmetkaDDS.Checked)
                            {
                                addChartSeries("Средно цена с ДДС", "prodajba", "avg_cena_dds");
                            }
                            if (checkSumCenaDDSTO.Checked)
                            {
                                addChartSeries("Сума цена с ДДС и ТО", "prodajba", "sum_cena_to_dds");
                            }
                            if (checkAvgCenaDDSTO.Checked)
                            {
                                addChartSeries("Средно цена с ДДС и ТО", "prodajba", "avg_cena_to_dds");
                            }
                        }
                        else
                        {
                            chartProdajbi.Visible = false;
                        }
                    }
                    // Employee grouping: the same steps, keyed on slujitel.
                    if (checkGroupSlujitel.Checked)
                    {
                        dataGridView.Columns["slujitel"].DisplayIndex = counter;
                        dataGridView.Columns[counter].HeaderText = "Служител";
                        dataGridView.Columns[counter].Width = 80;
                        counter++;
                        if (checkShowGraphic.Checked)
                        {
                            chartProdajbi.Series.Clear();
                            chartProdajbi.DataSource = ds.Tables[0];
                            chartProdajbi.Visible = true;
                            if (checkBroi.Checked)
                            {
                                addChartSeries("Брой продажби", "slujitel", "broi");
                            }
                            if (checkCenaDDS.Checked)
                            {
                                addChartSeries("Сума цена", "slujitel", "sum_cena_dds");
                            }
                            if (checkSumEdCenaDDS.Checked)
                            {
                                addChartSeries("Сума цена с ДДС", "slujitel", "sum_ed_cena_dds");
                            }
                            if (checkAvgSmetka.Checked)
                            {
                                addChartSeries("Средно цена", "slujitel", "avg_cena");
                            }
                            if (checkAvgSmetkaDDS.Checked)
                            {
                                addChartSeries("Средно цена с ДДС", "slujitel", "avg_cena_dds");
                            }
                            if (checkSumCenaDDSTO.Checked)
                            {
                                addChartSeries("Сума цена с ДДС и ТО", "slujitel", "sum_cena_to_dds");
                            }
                            if (checkAvgCenaDDSTO.Checked)
                            {
                                addChartSeries("Средно цена с ДДС и ТО", "slujitel", "avg_cena_to_dds");
                            }
                        }
                        else
                        {
                            chartProdajbi.Visible = false;
                        }
                    }
                    // Goods grouping: the same steps, keyed on stoka.
                    if (checkGroupStoki.Checked)
                    {
                        dataGridView.Columns["stoka"].DisplayIndex = counter;
                        dataGridView.Columns[counter].HeaderText = "Стока";
                        dataGridView.Columns[counter].Width = 70;
                        counter++;
                        if (checkShowGraphic.Checked)
                        {
                            chartProdajbi.Series.Clear();
                            chartProdajbi.DataSource = ds.Tables[0];
                            chartProdajbi.Visible = true;
                            if (checkBroi.Checked)
                            {
                                addChartSeries("Брой продажби", "stoka", "broi");
                            }
                            if (checkCenaDDS.Checked)
                            {
                                addChartSeries("Сума цена", "stoka", "sum_cena_dds");
                            }
                            if (checkSumEdCenaDDS.Checked)
                            {
                                addChartSeries("Сума цена с ДДС", "stoka", "sum_ed_cena_dds");
                            }
                            if (checkAvgSmetka.Checked)
                            {
                                addChartSeries("Средно цена", "stoka", "avg_cena");
                            }
                            if (checkAvgSmetkaDDS.Checked)
                            {
                                addChartSeries("Средно цена с ДДС", "stoka", "avg_cena_dds");
                            }
                            if (checkSumCenaDDSTO.Checked)
                            {
                                addChartSeries("Сума цена с ДДС и ТО", "stoka", "sum_cena_to_dds");
                            }
                            if (checkAvgCenaDDSTO.Checked)
                            {
                                addChartSeries("Средно цена с ДДС и ТО", "stoka", "avg_cena_to_dds");
                            }
                        }
                        else
                        {
                            chartProdajbi.Visible = false;
                        }
                    }
                    // Goods kind grouping: the column is named stoki_vid and holds the kind's
                    // number and name.
                    if (checkGroupGStoki.Checked || checkRoditel.Checked || (checkGroupGStoki.Checked && checkRoditel.Checked))
                    {
                        dataGridView.Columns["stoki_vid"].DisplayIndex = counter;
                        dataGridView.Columns[counter].HeaderText = "Вид стока";
                        dataGridView.Columns[counter].Width = 90;
                        counter++;
                        if (checkShowGraphic.Checked)
                        {
                            chartProdajbi.Series.Clear();
                            chartProdajbi.DataSource = ds.Tables[0];
                            chartProdajbi.Visible = true;
                            if (checkBroi.Checked)
                            {
                                addChartSeries("Брой продажби", "stoki_vid", "broi");
                            }
                            if (checkCenaDDS.Checked)
                            {
                                addChartSeries("Сума цена", "stoki_vid", "sum_cena_dds");
                            }
                            if (checkSumEdCenaDDS.Checked)
                            {
                                addChartSeries("Сума цена с ДДС", "stoki_vid", "sum_ed_cena_dds");
                            }
                            if (checkAvgSmetka.Checked)
                            {
                                addChartSeries("Средно цена", "stoki_vid", "avg_cena");
                            }
                            if (checkAvgSmetkaDDS.Checked)
                            {
                                addChartSeries("Средно цена с ДДС", "stoki_vid", "avg_cena_dds");
                            }
                            if (checkSumCenaDDSTO.Checked)
                            {
                                addChartSeries("Сума цена с ДДС и ТО", "stoki_vid", "sum_cena_to_dds");
                            }
                            if (checkAvgCenaDDSTO.Checked)
                            {
                                addChartSeries("Средно цена с ДДС и ТО", "stoki_vid", "avg_cena_to_dds");
                            }
                        }
                        else
                        {
                            chartProdajbi.Visible = false;
                        }
                    }
                    // The aggregate columns follow the grouping columns in select order: broi, six
                    // sums, six averages, then valuta.
                    dataGridView.Columns["broi"].DisplayIndex = counter;
                    dataGridView.Columns[counter].HeaderText = "Брой";
                    dataGridView.Columns[counter].Width = 55;
                    counter++;
                    dataGridView.Columns["sum_ed_cena"].DisplayIndex = counter;
                    dataGridView.Columns[counter].HeaderText = "Сума ед. цена";
                    dataGridView.Columns[counter].Width = 60;
                    // Here N2 is set by column name, whereas the detail branch sets it by index.
                    if(checkBoxDo2Znak.Checked) dataGridView.Columns["sum_ed_cena"].DefaultCellStyle.Format = "N2"; else dataGridView.Columns["sum_ed_cena"].DefaultCellStyle.Format = "";
                    counter++;
                    dataGridView.Columns["sum_ed_cena_dds"].DisplayIndex = counter;
                    dataGridView.Columns[counter].HeaderText = "Сума ед. цена с ДДС";
                    dataGridView.Columns[counter].Width = 60;
                    if(checkBoxDo2Znak.Checked) dataGridView.Columns["sum_ed_cena_dds"].DefaultCellStyle.Format = "N2"; else dataGridView.Columns["sum_ed_cena_dds"].DefaultCellStyle.Format = "";
                    counter++;
                    dataGridView.Columns["sum_cena"].DisplayIndex = counter;
                    dataGridView.Columns[counter].HeaderText = "Сума цена";
                    dataGridView.Columns[counter].Width = 60;
                    if(checkBoxDo2Znak.Checked) dataGridView.Columns["sum_cena"].DefaultCellStyle.Format = "N2"; else dataGridView.Columns["sum_cena"].DefaultCellStyle.Format = "";
                    counter++;
                    dataGridView.Columns["sum_cena_dds"].DisplayIndex = counter;
                    dataGridView.Columns[counter].HeaderText = "Сума цена с ДДС";
                    dataGridView.Columns[counter].Width = 60;
                    if(checkBoxDo2Znak.Checked) dataGridView.Columns["sum_cena_dds"].DefaultCellStyle.Format = "N2"; else dataGridView.Columns["sum_cena_dds"].DefaultCellStyle.Format = "";
                    counter++;
                    dataGridView.Columns["sum_cena_to"].DisplayIndex = counter;
                    dataGridView.Columns[counter].HeaderText = "Сума цена с ТО";
                    dataGridView.Columns[counter].Width = 60;
                    if(checkBoxDo2Znak.Checked) dataGridView.Columns["sum_cena_to"].DefaultCellStyle.Format = "N2"; else dataGridView.Columns["sum_cena_to"].DefaultCellStyle.Format = "";
                    counter++;
                    dataGridView.Columns["sum_cena_to_dds"].DisplayIndex = counter;
                    dataGridView.Columns[counter].HeaderText = "Сума цена с ТО и ДДС";
                    dataGridView.Columns[counter].Width = 60;
                    if(checkBoxDo2Znak.Checked) dataGridView.Columns["sum_cena_to_dds"].DefaultCellStyle.Format = "N2"; else dataGridView.Columns["sum_cena_to_dds"].DefaultCellStyle.Format = "";
                    counter++;
                    dataGridView.Columns["avg_ed_cena"].DisplayIndex = counter;
                    dataGridView.Columns[counter].HeaderText = "Средна ед. цена";
                    dataGridView.Columns[counter].Width = 60;
                    if(checkBoxDo2Znak.Checked) dataGridView.Columns["avg_ed_cena"].DefaultCellStyle.Format = "N2"; else dataGridView.Columns["avg_ed_cena"].DefaultCellStyle.Format = "";
                    counter++;
                    dataGridView.Columns["avg_ed_cena_dds"].DisplayIndex = counter;
                    dataGridView.Columns[counter].HeaderText = "Средна ед. цена с ДДС";
                    dataGridView.Columns[counter].Width = 60;
                    if(checkBoxDo2Znak.Checked) dataGridView.Columns["avg_ed_cena_dds"].DefaultCellStyle.Format = "N2"; else dataGridView.Columns["avg_ed_cena_dds"].DefaultCellStyle.Format = "";
                    counter++;
                    dataGridView.Columns["avg_cena"].DisplayIndex = counter;
                    dataGridView.Columns[counter].HeaderText = "Средна цена";
                    dataGridView.Columns[counter].Width = 60;
                    if(checkBoxDo2Znak.Checked) dataGridView.Columns["avg_cena"].DefaultCellStyle.Format = "N2"; else dataGridView.Columns["avg_cena"].DefaultCellStyle.Format = "";
                    counter++;
                    dataGridView.Columns["avg_cena_dds"].DisplayIndex = counter;
                    dataGridView.Columns[counter].HeaderText = "Средна цена с ДДС";
                    dataGridView.Columns[counter].Width = 60;
                    if(checkBoxDo2Znak.Checked) dataGridView.Columns["avg_cena_dds"].DefaultCellStyle.Format = "N2"; else dataGridView.Columns["avg_cena_dds"].DefaultCellStyle.Format = "";
                    counter++;
                    dataGridView.Columns["avg_cena_to"].DisplayIndex = counter;
                    dataGridView.Columns[counter].HeaderText = "Средна цена с ТО";
                    dataGridView.Columns[counter].Width = 60;
                    if(checkBoxDo2Znak.Checked) dataGridView.Columns["avg_cena_to"].DefaultCellStyle.Format = "N2"; else dataGridView.Columns["avg_cena_to"].DefaultCellStyle.Format = "";
                    counter++;
                    dataGridView.Columns["avg_cena_to_dds"].DisplayIndex = counter;
                    dataGridView.Columns[counter].HeaderText = "Средна цена с ТО и ДДС";
                    dataGridView.Columns[counter].Width = 60;
                    if(checkBoxDo2Znak.Checked) dataGridView.Columns["avg_cena_to_dds"].DefaultCellStyle.Format = "N2"; else dataGridView.Columns["avg_cena_to_dds"].DefaultCellStyle.Format = "";
                    counter++;
                    // Currency is the last column set here; systav and model after it get their
                    // headers in the loop below.
                    dataGridView.Columns["valuta"].DisplayIndex = counter;
                    dataGridView.Columns[counter].HeaderText = "Валута";
                    dataGridView.Columns[counter].Width = 45;
                    counter++;
                }
                // Runs for both branches. Columns not renamed above still show the data set's own
                // names as header text, in upper case, so these three get readable headers and a
                // width of 100.
                for(int i = 0; i < dataGridView.Columns.Count; i++) {
                	if(dataGridView.Columns[i].HeaderText == "VID") {
                		dataGridView.Columns[i].HeaderText = "Вид";
                		dataGridView.Columns[i].Width = 100;
                	}
					if(dataGridView.Columns[i].HeaderText == "SYSTAV") {
                		dataGridView.Columns[i].HeaderText = "Състав";
                		dataGridView.Columns[i].Width = 100;
                	}                    	
					if(dataGridView.Columns[i].HeaderText == "MODEL") {
                		dataGridView.Columns[i].HeaderText = "Модел";
                		dataGridView.Columns[i].Width = 100;
                	}
                }
            }
            catch (Exception ex)
            {
                // One message box for any failure; the grid may already show new rows when a later
                // step throws.
                System.Windows.Forms.MessageBox.Show(ex.Message, "Примерна система", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Opens the document behind a detail row: a sale in ProdajbaForm, a delivery in
        /// DostavkaForm. In both cases the pk from the prodajba column is written into GlobalVars
        /// before the form is created. Grouped results do nothing. Double-clicking a header gives
        /// RowIndex -1, which throws and ends in the message box.
        /// </summary>
        private void dataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (!grouped)
                {
                    // A row counts as a sale when its first cell is the literal 'Продадени' or
                    // when only sales are ticked. In a deliveries-only run the first cell is the
                    // goods code, so the else branch opens a delivery; with both ticked, a
                    // 'Доставени' row opens its delivery.
                    if (dataGridView.Rows[e.RowIndex].Cells[0].Value.ToString() == "Продадени" || (checkProd.Checked && !checkDost.Checked))
                    {
                        if (MessageBox.Show("Желаете ли да заредите продажбата към който принадлежи този артикул?", "Примерна фирма",
                                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // nova = false selects an existing sale, and the pk comes from the
                            // prodajba column, which holds p.pk.
                            GlobalVars.Prodajbi.nova = false;
                            GlobalVars.Prodajbi.staraProdPK = Convert.ToInt64(dataGridView.Rows[e.RowIndex].Cells["prodajba"].Value.ToString());
                            ProdajbaForm PF = new ProdajbaForm();
                            PF.Show();
                            // pokajiMain is cleared after the sale form is shown; this report form
                            // stays open.
                            GlobalVars.mainVars.pokajiMain = false;
                        }
                    }
                    else
                    {
                        if (MessageBox.Show("Желаете ли да заредите доставката към който принадлежи този артикул?", "Примерна фирма",
                                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            GlobalVars.Dostavki.nova = false;
                            // Deliveries alias d.pk as prodajba too, so the same column gives the
                            // delivery pk.
                            GlobalVars.Dostavki.staraDostPK = Convert.ToInt64(dataGridView.Rows[e.RowIndex].Cells["prodajba"].Value.ToString());
                            DostavkaForm DF = new DostavkaForm();
                            DF.Show();
                            // Unlike the sale path, this form closes once the delivery form is
                            // shown.
                            this.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Примерна система", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Shared handler for the grouping boxes. When none of the ten listed boxes is ticked, the
        /// sort combos get the detail list; otherwise they get the grouped list. Either way
        /// addSorings resets all three sort choices to index 0. Other handlers call it with null
        /// arguments, which it never reads.
        /// </summary>
        private void checkGroupStoki_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (!checkGroupData.Checked && !checkGroupKontr.Checked && !checkGroupMesec.Checked && !checkGroupGodina.Checked && !checkGroupMagazin.Checked && !checkGroupProd.Checked && !checkGroupSlujitel.Checked && !checkGroupStoki.Checked && !checkGroupGKontr.Checked && !checkGroupGStoki.Checked)
                {
                    addSorings(false);
                }
                else
                {
                    addSorings(true);
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Примерна система", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Only refreshes the sort lists.
        /// </summary>
        private void checkGroupProd_CheckedChanged(object sender, EventArgs e)
        {
            checkGroupStoki_CheckedChanged(null, null);
        }
        /// <summary>
        /// Дати, Месеци and Години exclude one another: ticking Дати unticks the other two. Each
        /// untick fires that box's own handler, which refreshes the sort lists before this one
        /// does, so the final refresh sees the settled state.
        /// </summary>
        private void checkGroupData_CheckedChanged(object sender, EventArgs e)
        {
        	if(checkGroupData.Checked) {
        		checkGroupMesec.Checked = false;
        		checkGroupGodina.Checked = false;
        	}
            checkGroupStoki_CheckedChanged(null, null);
        }
        private void checkGroupKontr_CheckedChanged(object sender, EventArgs e)
        {
            checkGroupStoki_CheckedChanged(null, null);
        }
        private void checkGroupMagazin_CheckedChanged(object sender, EventArgs e)
        {
            checkGroupStoki_CheckedChanged(null, null);
        }
        private void checkGroupSlujitel_CheckedChanged(object sender, EventArgs e)
        {
            checkGroupStoki_CheckedChanged(null, null);
        }
        /// <summary>
        /// The grouping tab's button runs the same report as the filter tab's.
        /// </summary>
        private void buttonMake3_Click(object sender, EventArgs e)
        {
            buttonMake_Click(null, null);
        }
        /// <summary>
        /// Sizes the grid and tabs from the form size. At the minimum form size of 1150 by 600 the
        /// grid gets 1134 by 349, its size in InitializeComponent, and the tabs keep a height of
        /// 165.
        /// </summary>
        private void SpravkaProdArtikuli_SizeChanged(object sender, EventArgs e)
        {
            dataGridView.Size = new Size(this.Size.Width - 16, this.Size.Height - 251);
            tabGroup.Size = new Size(this.Size.Width - 16, 164 + 1);
        }
        /// <summary>
        /// Ticking Месеци unticks Дати and Години, just as the other two date boxes do.
        /// </summary>
        private void checkGroupMesec_CheckedChanged(object sender, EventArgs e)
        {
            if (checkGroupMesec.Checked)
            {
                checkGroupData.Checked = false;
                checkGroupGodina.Checked = false;
            }
            checkGroupStoki_CheckedChanged(null, null);
        }
        /// <summary>
        /// Години excludes the other two date boxes in the same way.
        /// </summary>
        private void checkGroupGodina_CheckedChanged(object sender, EventArgs e)
        {
             if (checkGroupGodina.Checked)
            {
                checkGroupData.Checked = false;
                checkGroupMesec.Checked = false;
            }
            checkGroupStoki_CheckedChanged(null, null);
        }
        /// <summary>
        /// Prepares the last result for SpravkiExportForm. It adds string columns dataSonita, the
        /// data column as yyyyMMdd, and timeSonita, the TIME column in TimeSpan's 'c' format such
        /// as 09:05:30. It then builds a header array and hands both over through GlobalVars. The
        /// rows need data and TIME values, so this fits detail results; on a grouped table with
        /// rows, one of those lookups throws and the message box shows it.
        /// </summary>
        private void ExportExcelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                int counter = 0;
                // The Contains checks let a second export of the same DataSet reuse these columns;
                // adding the same name again would throw.
                if (!GlobalVars.DataTypes.DS.Tables[0].Columns.Contains("dataSonita")) GlobalVars.DataTypes.DS.Tables[0].Columns.Add("dataSonita", typeof(string));
                if (!GlobalVars.DataTypes.DS.Tables[0].Columns.Contains("timeSonita")) GlobalVars.DataTypes.DS.Tables[0].Columns.Add("timeSonita", typeof(string));
                // Sized after the two columns are added, so there is room for them: a 25-column
                // detail table gives 27 headers.
                string[] headers = new string[GlobalVars.DataTypes.DS.Tables[0].Columns.Count];
                for (int i = 0; i < GlobalVars.DataTypes.DS.Tables[0].Rows.Count; i++) {
                    GlobalVars.DataTypes.DS.Tables[0].Rows[i]["dataSonita"] = ((DateTime)GlobalVars.DataTypes.DS.Tables[0].Rows[i]["data"]).ToString("yyyyMMdd");
                    GlobalVars.DataTypes.DS.Tables[0].Rows[i]["timeSonita"] = ((TimeSpan)GlobalVars.DataTypes.DS.Tables[0].Rows[i]["TIME"]).ToString("c");
                }
                // Grid header texts come first, in grid column order; the loop after it fills any
                // places the grid has no column for with the table's column names.
                foreach (DataGridViewColumn x in dataGridView.Columns)
                {
                    headers[counter++] = x.HeaderText;
                }
                // .NET's bound grid shows the columns added to its table under their names, Mono's does not: take those names.
                for (; counter < headers.Length; counter++) headers[counter] = GlobalVars.DataTypes.DS.Tables[0].Columns[counter].ColumnName;
                // Both the rows in DS and the headers in cols are set before the export form is
                // created and shown.
                GlobalVars.DataTypes.cols = headers;
                SpravkiExportForm WF = new SpravkiExportForm();
                WF.Show();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Примерна система", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Групи контр. counts toward the grouped sort list here.
        /// </summary>
        private void checkGroupGKontr_CheckedChanged(object sender, EventArgs e)
        {
            checkGroupStoki_CheckedChanged(null, null);
        }
        /// <summary>
        /// Групи стоки refreshes the sort lists like the other grouping boxes.
        /// </summary>
        private void checkGroupGStoki_CheckedChanged(object sender, EventArgs e)
        {
            checkGroupStoki_CheckedChanged(null, null);
        }
        /// <summary>
        /// Reloads the goods, shop, partner and employee combos sorted by name, on a connection of
        /// its own. Each list is cleared and restarts with Всички selected, so any filter chosen
        /// before is dropped. The suggest lists set at Load stay as they were.
        /// </summary>
        private void SoftFiltersAlphabetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                OdbcConnection con = new OdbcConnection(GlobalVars.DataBase.conStr);
                OdbcCommand com = new OdbcCommand("", con);
                comboStoka.Items.Clear();
                com.CommandText = "select reg_number, ime from stoki where is_del = '0' order by ime";
                com.Connection.Open();
                OdbcDataReader reader = com.ExecuteReader();
                comboStoka.Items.Add("Всички");
                comboStoka.SelectedIndex = 0;
                while (reader.Read())
                {
                    comboStoka.Items.Add((string)reader["reg_number"] + ". " + (string)reader["ime"]);
                }
                reader.Close();
                comboMagazin.Items.Clear();
                com.CommandText = "select reg_number, ime from magazini where is_del = '0' order by ime";
                reader = com.ExecuteReader();
                comboMagazin.Items.Add("Всички");
                comboMagazin.SelectedIndex = 0;
                while (reader.Read())
                {
                    comboMagazin.Items.Add((string)reader["reg_number"] + ". " + (string)reader["ime"]);
                }
                reader.Close();
                comboKontragent.Items.Clear();
                com.CommandText = "select reg_number, ime from kontragenti where is_del = '0' order by ime";
                reader = com.ExecuteReader();
                comboKontragent.Items.Add("Всички");
                comboKontragent.SelectedIndex = 0;
                while (reader.Read())
                {
                    comboKontragent.Items.Add((string)reader["reg_number"] + ". " + (string)reader["ime"]);
                }
                reader.Close();
                comboSlujitel.Items.Clear();
                com.CommandText = "select reg_number, mime, fime from slujiteli where is_del = '0' order by mime, fime";
                reader = com.ExecuteReader();
                comboSlujitel.Items.Add("Всички");
                comboSlujitel.SelectedIndex = 0;
                while (reader.Read())
                {
                    comboSlujitel.Items.Add((string)reader["reg_number"] + ". " + (string)reader["mime"] + " " + (string)reader["fime"]);
                }
                com.Connection.Close();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Примерна система", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Same reload as the alphabetical one, ordered by pk instead of by name.
        /// </summary>
        private void SortFiltersNumberToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                OdbcConnection con = new OdbcConnection(GlobalVars.DataBase.conStr);
                OdbcCommand com = new OdbcCommand("", con);
                comboStoka.Items.Clear();
                com.CommandText = "select reg_number, ime from stoki where is_del = '0' order by pk";
                com.Connection.Open();
                OdbcDataReader reader = com.ExecuteReader();
                comboStoka.Items.Add("Всички");
                comboStoka.SelectedIndex = 0;
                while (reader.Read())
                {
                    comboStoka.Items.Add((string)reader["reg_number"] + ". " + (string)reader["ime"]);
                }
                reader.Close();
                comboMagazin.Items.Clear();
                com.CommandText = "select reg_number, ime from magazini where is_del = '0' order by pk";
                reader = com.ExecuteReader();
                comboMagazin.Items.Add("Всички");
                comboMagazin.SelectedIndex = 0;
                while (reader.Read())
                {
                    comboMagazin.Items.Add((string)reader["reg_number"] + ". " + (string)reader["ime"]);
                }
                reader.Close();
                comboKontragent.Items.Clear();
                com.CommandText = "select reg_number, ime from kontragenti where is_del = '0' order by pk";
                reader = com.ExecuteReader();
                comboKontragent.Items.Add("Всички");
                comboKontragent.SelectedIndex = 0;
                while (reader.Read())
                {
                    comboKontragent.Items.Add((string)reader["reg_number"] + ". " + (string)reader["ime"]);
                }
                reader.Close();
                comboSlujitel.Items.Clear();
                com.CommandText = "select reg_number, mime, fime from slujiteli where is_del = '0' order by pk";
                reader = com.ExecuteReader();
                comboSlujitel.Items.Add("Всички");
                comboSlujitel.SelectedIndex = 0;
                while (reader.Read())
                {
                    comboSlujitel.Items.Add((string)reader["reg_number"] + ". " + (string)reader["mime"] + " " + (string)reader["fime"]);
                }
                com.Connection.Close();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Примерна система", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// On Enter, looks the text up through FindInData.FindStoka.byKodBarkod and selects the
        /// first goods item equal to the returned string. Whole item texts are compared, so only a
        /// result in the 'reg_number. ime' shape can match; any other result leaves the selection
        /// unchanged.
        /// </summary>
        private void textFindStoka_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (textFindStoka.Text != "" && e.KeyChar == '\r')
                {
                    FindInData.FindStoka findStoka = new FindInData.FindStoka();
                    string res = findStoka.byKodBarkod(textFindStoka.Text);
                    for (int i = 0; i < comboStoka.Items.Count; i++)
                    {
                        if (comboStoka.Items[i].ToString() == res)
                        {
                            comboStoka.SelectedIndex = i;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Примерна система", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Index 0 leaves Group_fk untouched; any other index stores the key parsed from the item
        /// text.
        /// </summary>
        private void comboBoxGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxGroup.SelectedIndex > 0)
            {
                Group_fk = DataManip.ConvertPK.StringToPK(comboBoxGroup.Text);
            }
        }
        /// <summary>
        /// Model becomes the item text, or empty for Всички, which turns the model condition off.
        /// </summary>
        private void comboBoxModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxModel.SelectedIndex > 0) Model = comboBoxModel.SelectedItem.ToString(); else Model = "";
        }
        private void comboStoka_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

        private void tabFiltri1_Click(object sender, EventArgs e)
        {
        }

        private void menuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
        }
    }
}
