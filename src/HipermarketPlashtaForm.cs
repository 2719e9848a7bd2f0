/*
 * Takes payment for one sale in a Windows Forms dialog. It loads the paid and remaining sums of
 * the sale's account through the sel_sum_plashtaniq procedure and lets the user pick currency,
 * shop, cash register and payment kind. It then records one row in plashtaniq and, when asked,
 * prints a fiscal receipt. Load fills the combos and reads defaults from conf\Plashtane.fennerel;
 * buttonPlati_Click validates the input, marks prodajbi and smetki paid, inserts the payment and
 * dispatches on the printer type read from conf\FiscalPrinter.fennerel. Some printer types are
 * driven inside the click handler, while for others the click only writes a command to serPort and
 * serPort_DataReceived builds and sends the receipt. All handlers share one OdbcConnection, the
 * prod_list buffer, avans_sum and the GlobalVars.Prodajbi values that pick the sale (prodPK) and
 * its account (smetki_fk).
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.Odbc;
using System.IO.Ports;
using System.Threading;
using System.IO;
using System.Globalization;

using static EvteLin.FiscalPrinters;
using Tremol;

namespace EvteLin
{
    public class HipermarketPlashtaForm : Form
    {
        /// <summary>
        /// One sale line as prepared for a fiscal printer, filled from prodajbi_list rows by each
        /// printing path, with the price already moved into the sale's currency.
        /// </summary>
        private struct produkti
        {
            /// <summary>
            /// Item name from stoki; some paths strip tab characters from it, and the printing
            /// loops cut it to a length that depends on the printer.
            /// </summary>
            public string ime;
            /// <summary>
            /// Unit price with VAT in the sale's currency; every path except the one using the
            /// Tremol library also subtracts the line discount from it.
            /// </summary>
            public double ed_cena;
            /// <summary>
            /// Quantity as stored in prodajbi_list, passed on to the printers unchanged.
            /// </summary>
            public double kolichestvo;
            /// <summary>
            /// Unit initials, appended to the name as "name - unit" in the serial receipt path of
            /// serPort_DataReceived.
            /// </summary>
            public string merni_ed;
            /// <summary>
            /// Initials of the sale's currency (column ini2), used to look up its pk when no rate
            /// exists for the sale date.
            /// </summary>
            public string valutaIni;
            /// <summary>
            /// Discount percentage, filled only in the Tremol library path, where it is sent to the
            /// printer instead of being taken off the price.
            /// </summary>
            public double to_procent;
        }

        /// <summary>
        /// Its Text is used as the date in queries, in dd.MM.yyyy form once Load has set the custom
        /// format.
        /// </summary>
        private DateTimePicker dateTimePicker;
        private Label label1;
        /// <summary>
        /// Row count feeds the payment sequence value written into plashtaniq.
        /// </summary>
        private DataGridView dataGridView1;
        private Label label2;
        private GroupBox groupBox1;
        /// <summary>
        /// Remaining sum of the account in the chosen currency, the lower bound the tendered amount
        /// must reach.
        /// </summary>
        private TextBox textOstSuma;
        private TextBox textPredPlasht;
        private TextBox textSmetka;
        private Label label5;
        private Label label4;
        private Label label3;
        private GroupBox groupBox2;
        /// <summary>
        /// Amount to pay; set to the remaining sum on every refresh and written into plashtaniq as
        /// the payment amount.
        /// </summary>
        private TextBox textPlashtSuma;
        private Label label8;
        private Label label7;
        private Label label6;
        private TextBox textResto;
        /// <summary>
        /// Tendered amount typed by the user; each change recomputes the change in textResto.
        /// </summary>
        private TextBox textVBroi;
        private Button buttonPlati;
        private Button buttonClose;
        private ComboBox comboValuta;
        private Label label9;
        private RadioButton radioVbroi;
        private RadioButton radioSkarta;
        private RadioButton radioBankTransfer;
        /// <summary>
        /// The one connection every handler uses; each opens and closes it itself.
        /// OdbcConnection.Open throws on an already open connection, so a handler must close it
        /// before anything it triggers opens it again.
        /// </summary>
        private OdbcConnection con;
        /// <summary>
        /// Items have the form "reg_number. ime"; the code recovers the reg number as the text
        /// before the first ". ", so every item needs that separator or Substring(0, -1) throws.
        /// </summary>
        private ComboBox comboMagazini;
        /// <summary>
        /// Items have the form "reg_number. nomer", filled in comboMagazini_SelectedIndexChanged
        /// and parsed by the same prefix rule.
        /// </summary>
        private ComboBox comboKasi;
        private Label label10;
        private Label label11;
        /// <summary>
        /// When ticked, buttonPlati_Click goes on to print a fiscal receipt; its default comes from
        /// the -Avtomat key of the settings file.
        /// </summary>
        private CheckBox checkKasovaBelejka;
        /// <summary>
        /// Opened in buttonPlati_Click for printer types that do not use their own class; its
        /// DataReceived handler finishes those receipts. Created inside components, so it is
        /// disposed with the form.
        /// </summary>
        private SerialPort serPort;
        private IContainer components = null;
        /// <summary>
        /// The calling form, enabled again on every way this form closes.
        /// </summary>
        private ProdajbaFastForm parent;

        /// <summary>
        /// Fixed buffer reused by each printing path; rows are written from index 0, and a sale
        /// with more than 100 lines throws IndexOutOfRangeException on the 101st.
        /// </summary>
        private produkti[] prod_list = new produkti[100];
        /// <summary>
        /// Number of filled slots in prod_list, reset to 0 before each fill and used as the bound
        /// of every loop that sends lines.
        /// </summary>
        private int prod_list_count = 0;
        /// <summary>
        /// pk of the sale's currency, read in Load.
        /// </summary>
        private long smetkaVal;
        /// <summary>
        /// Initials of the sale's currency, compared with the chosen currency to decide whether the
        /// sums can be recalculated.
        /// </summary>
        private string smetkaValStr;

        /// <summary>
        /// Remaining sum of the account, set only when the account has rows in oferti; the initial
        /// -1 keeps the item-by-item receipt in serPort_DataReceived.
        /// </summary>
        private double avans_sum = -1;
        /// <summary>
        /// When true, serPort_DataReceived skips the status read and prints at once.
        /// </summary>
        private bool direktenPechat = false;

        /// <summary>
        /// Only stores the parent; all loading happens in the Load handler, after the controls
        /// exist.
        /// </summary>
        public HipermarketPlashtaForm(ProdajbaFastForm form)
        {
            InitializeComponent();
            parent = form;
        }

        /// <summary>
        /// Managed components are released only when disposing is true; serPort sits in components,
        /// so the port is disposed together with the form.
        /// </summary>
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
            components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HipermarketPlashtaForm));
            this.dateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textOstSuma = new System.Windows.Forms.TextBox();
            this.textSmetka = new System.Windows.Forms.TextBox();
            this.textPredPlasht = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.textResto = new System.Windows.Forms.TextBox();
            this.textVBroi = new System.Windows.Forms.TextBox();
            this.textPlashtSuma = new System.Windows.Forms.TextBox();
            this.buttonPlati = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.comboValuta = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.radioVbroi = new System.Windows.Forms.RadioButton();
            this.radioSkarta = new System.Windows.Forms.RadioButton();
            this.radioBankTransfer = new System.Windows.Forms.RadioButton();
            this.con = new System.Data.Odbc.OdbcConnection();
            this.comboMagazini = new System.Windows.Forms.ComboBox();
            this.comboKasi = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.checkKasovaBelejka = new System.Windows.Forms.CheckBox();
            this.serPort = new System.IO.Ports.SerialPort(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dateTimePicker
            // 
            this.dateTimePicker.Location = new System.Drawing.Point(45, 6);
            this.dateTimePicker.Name = "dateTimePicker";
            this.dateTimePicker.Size = new System.Drawing.Size(91, 20);
            this.dateTimePicker.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Дата";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.Location = new System.Drawing.Point(9, 143);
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
            this.dataGridView1.Size = new System.Drawing.Size(264, 86);
            this.dataGridView1.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 127);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(107, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Предишни плащаня";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.textOstSuma);
            this.groupBox1.Controls.Add(this.textSmetka);
            this.groupBox1.Controls.Add(this.textPredPlasht);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new System.Drawing.Point(9, 235);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(127, 145);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Текущо състояние";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 103);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(87, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "Оставаща сума";
            // 
            // textOstSuma
            // 
            this.textOstSuma.Enabled = false;
            this.textOstSuma.Location = new System.Drawing.Point(6, 119);
            this.textOstSuma.Name = "textOstSuma";
            this.textOstSuma.Size = new System.Drawing.Size(115, 20);
            this.textOstSuma.TabIndex = 5;
            // 
            // textSmetka
            // 
            this.textSmetka.Enabled = false;
            this.textSmetka.Location = new System.Drawing.Point(6, 38);
            this.textSmetka.Name = "textSmetka";
            this.textSmetka.Size = new System.Drawing.Size(115, 20);
            this.textSmetka.TabIndex = 3;
            // 
            // textPredPlasht
            // 
            this.textPredPlasht.Enabled = false;
            this.textPredPlasht.Location = new System.Drawing.Point(6, 77);
            this.textPredPlasht.Name = "textPredPlasht";
            this.textPredPlasht.Size = new System.Drawing.Size(115, 20);
            this.textPredPlasht.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 61);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(113, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "Предишни плащания";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(45, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Сметка";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.textResto);
            this.groupBox2.Controls.Add(this.textVBroi);
            this.groupBox2.Controls.Add(this.textPlashtSuma);
            this.groupBox2.Location = new System.Drawing.Point(145, 235);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(131, 145);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Плащане";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 103);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(37, 13);
            this.label8.TabIndex = 5;
            this.label8.Text = "Ресто";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 64);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 13);
            this.label7.TabIndex = 4;
            this.label7.Text = "В брой";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 22);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(33, 13);
            this.label6.TabIndex = 3;
            this.label6.Text = "Сума";
            // 
            // textResto
            // 
            this.textResto.Location = new System.Drawing.Point(6, 119);
            this.textResto.Name = "textResto";
            this.textResto.ReadOnly = true;
            this.textResto.Size = new System.Drawing.Size(119, 20);
            this.textResto.TabIndex = 2;
            this.textResto.Click += new System.EventHandler(this.textResto_Click);
            // 
            // textVBroi
            // 
            this.textVBroi.Location = new System.Drawing.Point(6, 80);
            this.textVBroi.MaxLength = 15;
            this.textVBroi.Name = "textVBroi";
            this.textVBroi.Size = new System.Drawing.Size(119, 20);
            this.textVBroi.TabIndex = 6;
            this.textVBroi.TextChanged += new System.EventHandler(this.textVBroi_TextChanged);
            // 
            // textPlashtSuma
            // 
            this.textPlashtSuma.Enabled = false;
            this.textPlashtSuma.Location = new System.Drawing.Point(6, 38);
            this.textPlashtSuma.Name = "textPlashtSuma";
            this.textPlashtSuma.Size = new System.Drawing.Size(119, 20);
            this.textPlashtSuma.TabIndex = 0;
            // 
            // buttonPlati
            // 
            this.buttonPlati.Image = global::EvteLin.Properties.Resources.money4;
            this.buttonPlati.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonPlati.Location = new System.Drawing.Point(9, 386);
            this.buttonPlati.Name = "buttonPlati";
            this.buttonPlati.Size = new System.Drawing.Size(93, 33);
            this.buttonPlati.TabIndex = 0;
            this.buttonPlati.Text = "Извърши ";
            this.buttonPlati.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonPlati.UseVisualStyleBackColor = true;
            this.buttonPlati.Click += new System.EventHandler(this.buttonPlati_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Image = global::EvteLin.Properties.Resources.delete;
            this.buttonClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonClose.Location = new System.Drawing.Point(191, 386);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(85, 33);
            this.buttonClose.TabIndex = 8;
            this.buttonClose.Text = "Затвори   ";
            this.buttonClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // comboValuta
            // 
            this.comboValuta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboValuta.FormattingEnabled = true;
            this.comboValuta.Location = new System.Drawing.Point(208, 6);
            this.comboValuta.Name = "comboValuta";
            this.comboValuta.Size = new System.Drawing.Size(65, 21);
            this.comboValuta.TabIndex = 3;
            this.comboValuta.SelectedIndexChanged += new System.EventHandler(this.comboValuta_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(160, 9);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(42, 13);
            this.label9.TabIndex = 8;
            this.label9.Text = "Валута";
            // 
            // radioVbroi
            // 
            this.radioVbroi.AutoSize = true;
            this.radioVbroi.Checked = true;
            this.radioVbroi.Location = new System.Drawing.Point(12, 32);
            this.radioVbroi.Name = "radioVbroi";
            this.radioVbroi.Size = new System.Drawing.Size(59, 17);
            this.radioVbroi.TabIndex = 4;
            this.radioVbroi.TabStop = true;
            this.radioVbroi.Text = "В брой";
            this.radioVbroi.UseVisualStyleBackColor = true;
            // 
            // radioSkarta
            // 
            this.radioSkarta.AutoSize = true;
            this.radioSkarta.Location = new System.Drawing.Point(77, 32);
            this.radioSkarta.Name = "radioSkarta";
            this.radioSkarta.Size = new System.Drawing.Size(64, 17);
            this.radioSkarta.TabIndex = 5;
            this.radioSkarta.Text = "С карта";
            this.radioSkarta.UseVisualStyleBackColor = true;
            // 
            // radioBankTransfer
            // 
            this.radioBankTransfer.AutoSize = true;
            this.radioBankTransfer.Location = new System.Drawing.Point(147, 32);
            this.radioBankTransfer.Name = "radioBankTransfer";
            this.radioBankTransfer.Size = new System.Drawing.Size(102, 17);
            this.radioBankTransfer.TabIndex = 6;
            this.radioBankTransfer.Text = "Банк трансфер";
            this.radioBankTransfer.UseVisualStyleBackColor = true;
            // 
            // comboMagazini
            // 
            this.comboMagazini.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMagazini.FormattingEnabled = true;
            this.comboMagazini.Location = new System.Drawing.Point(9, 73);
            this.comboMagazini.Name = "comboMagazini";
            this.comboMagazini.Size = new System.Drawing.Size(161, 21);
            this.comboMagazini.TabIndex = 9;
            this.comboMagazini.SelectedIndexChanged += new System.EventHandler(this.comboMagazini_SelectedIndexChanged);
            // 
            // comboKasi
            // 
            this.comboKasi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboKasi.FormattingEnabled = true;
            this.comboKasi.Location = new System.Drawing.Point(176, 73);
            this.comboKasi.Name = "comboKasi";
            this.comboKasi.Size = new System.Drawing.Size(100, 21);
            this.comboKasi.TabIndex = 10;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(9, 57);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(51, 13);
            this.label10.TabIndex = 11;
            this.label10.Text = "Магазин";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(176, 57);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(32, 13);
            this.label11.TabIndex = 12;
            this.label11.Text = "Каса";
            // 
            // checkKasovaBelejka
            // 
            this.checkKasovaBelejka.AutoSize = true;
            this.checkKasovaBelejka.Location = new System.Drawing.Point(9, 100);
            this.checkKasovaBelejka.Name = "checkKasovaBelejka";
            this.checkKasovaBelejka.Size = new System.Drawing.Size(112, 17);
            this.checkKasovaBelejka.TabIndex = 13;
            this.checkKasovaBelejka.Text = "Издай касов бон";
            this.checkKasovaBelejka.UseVisualStyleBackColor = true;
            // 
            // serPort
            // 
            this.serPort.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.serPort_DataReceived);
            // 
            // HipermarketPlashtaForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(288, 425);
            this.Controls.Add(this.checkKasovaBelejka);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.comboKasi);
            this.Controls.Add(this.comboMagazini);
            this.Controls.Add(this.radioBankTransfer);
            this.Controls.Add(this.radioSkarta);
            this.Controls.Add(this.radioVbroi);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.comboValuta);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonPlati);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dateTimePicker);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "HipermarketPlashtaForm";
            this.Text = "Плащане към продажба";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.HipermarketPlashtaForm_FormClosed);
            this.Load += new System.EventHandler(this.HipermarketPlashtaForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Help methods

        /// <summary>
        /// FormClosed handler for the FiscKursoveZadai rate dialog: the form disables itself before
        /// ShowDialog, and this enables it again however the dialog was closed.
        /// </summary>
        private void formEnable2(Object sender, FormClosedEventArgs e)
        {
            this.Enabled = true;
        }

        /// <summary>
        /// Re-enables the form, then refreshes the sums when a rate exists between
        /// GlobalVars.Prodajbi.val1 and val2 in either order; the count has no date filter, so a
        /// rate on any date is enough. Without one, the currency selection is cleared.
        /// </summary>
        private void formEnable(Object sender, FormClosedEventArgs e)
        {
            this.Enabled = true;

            String str = "select count(*) from valutni_kursove where pyrva_valuti_fk = '" + GlobalVars.Prodajbi.val1 + "' and vtora_valuti_fk = '" + GlobalVars.Prodajbi.val2 + "' or pyrva_valuti_fk = '" + GlobalVars.Prodajbi.val2 + "' and vtora_valuti_fk = '" + GlobalVars.Prodajbi.val1 + "'";

            if (DataManip.SelectInt(str) > 0)
            {
                // Same refresh as in Load, but the currency pk is looked up from the initials
                // chosen in comboValuta and the date is the picker's text.
                OdbcCommand cmd = new OdbcCommand("execute procedure sel_sum_plashtaniq('" + GlobalVars.Prodajbi.smetki_fk + "', '" + DataManip.SelectInt64("select pk from valuti where iniciali = '" + comboValuta.Text + "'") + "', '" + dateTimePicker.Text + "')", con);

                cmd.Connection.Open();
                OdbcDataReader dr = cmd.ExecuteReader();

                dr.Read();

                Convertirane conv = new Convertirane();

                textPredPlasht.Text = conv.doubleToMoney(((double)dr["sum_plashtaniq"]), 2);
                textOstSuma.Text = conv.doubleToMoney(((double)dr["ostatyk"]), 2);
                // Account total is paid plus remaining, e.g. 30.00 paid and 70.00 remaining shows
                // 100.00.
                textSmetka.Text = conv.doubleToMoney(((double)dr["sum_plashtaniq"]) + ((double)dr["ostatyk"]), 2);
                // Tendered amount and amount to pay both start at the remaining sum; assigning
                // textVBroi raises TextChanged, which recomputes the change.
                textVBroi.Text = textOstSuma.Text;
                textPlashtSuma.Text = textOstSuma.Text;

                dr.Close();

                cmd.Connection.Close();
            }
            else
            {
                // Setting -1 raises SelectedIndexChanged, whose handler does nothing while nothing
                // is selected.
                comboValuta.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Formats with the current culture, then turns a comma into a point, e.g. 12,5 under a
        /// comma-decimal culture becomes "12.5", the form the SQL literals in this class use.
        /// </summary>
        private String doubleToString(double chislo)
        {
            string str = Convert.ToString(chislo);
            str = str.Replace(',', '.');
            return str;
        }

        private double stringToDouble(String str)
        {
            double chislo;
            char point = Convert.ToChar(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            chislo = Convert.ToDouble(str.Replace(',', '.').Replace('.', point));
            return chislo;
        }

        #endregion

        #region Controls Events

        /// <summary>
        /// The order matters. The picker format is set before any query reads dateTimePicker.Text,
        /// and the connection string before any Open. The connection is also closed before
        /// comboValuta is selected, because that selection runs a handler that opens the same
        /// connection.
        /// </summary>
        private void HipermarketPlashtaForm_Load(object sender, EventArgs e)
        {
            try
            {
                dateTimePicker.CustomFormat = "dd.MM.yyyy";
                dateTimePicker.Format = DateTimePickerFormat.Custom;

                // Every other use of con depends on this assignment, so no database handler can
                // work before Load has run.
                con.ConnectionString = GlobalVars.DataBase.conStr;
                OdbcDataReader dr;

                // Only currencies not marked deleted are offered.
                OdbcCommand cmd = new OdbcCommand("select iniciali from valuti where is_del = '0'", con);
                cmd.Connection.Open();
                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    comboValuta.Items.Add((string)dr["iniciali"]);
                }

                dr.Close();

                // First load of the sums uses GlobalVars.Prodajbi.valuta as the currency pk and
                // the picker's date, which is the current day on a fresh picker.
                cmd.CommandText = "execute procedure sel_sum_plashtaniq('" + GlobalVars.Prodajbi.smetki_fk + "', '" + GlobalVars.Prodajbi.valuta + "', '" + dateTimePicker.Text + "')";

                dr = cmd.ExecuteReader();
                dr.Read();

                Convertirane conv = new Convertirane();

                textPredPlasht.Text = conv.doubleToMoney(((double)dr["sum_plashtaniq"]), 2);
                textOstSuma.Text = conv.doubleToMoney(((double)dr["ostatyk"]), 2);
                // Example: 12.40 already paid and 37.60 left shows an account total of 50.00, and
                // 37.60 goes into both payment fields.
                textSmetka.Text = conv.doubleToMoney(((double)dr["sum_plashtaniq"]) + ((double)dr["ostatyk"]), 2);
                textVBroi.Text = textOstSuma.Text;
                textPlashtSuma.Text = textOstSuma.Text;

                dr.Close();

                // Shops not marked deleted, listed as "reg_number. ime" for the prefix parsing
                // used later.
                cmd.CommandText = "select reg_number, ime from magazini where is_del = '0'";
                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    comboMagazini.Items.Add((string)dr["reg_number"] + ". " + (string)dr["ime"]);
                }

                // Closed here, before the currency loop, because selecting a currency opens con
                // again in comboValuta_SelectedIndexChanged.
                cmd.Connection.Close();

                smetkaVal = DataManip.SelectInt64("select p.valuti_fk from prodajbi p where p.pk = '" + GlobalVars.Prodajbi.prodPK + "'");
                // Initials of the sale's currency through a join on prodajbi.valuti_fk.
                smetkaValStr = DataManip.SelectString("select v.iniciali from prodajbi p, valuti v where p.valuti_fk = v.pk and p.pk = '" + GlobalVars.Prodajbi.prodPK + "'");

                // Selects the entry whose pk equals GlobalVars.Prodajbi.valuta, one query per
                // entry. The selection raises comboValuta_SelectedIndexChanged, which reloads the
                // sums for the picker's date. If nothing matches, no currency is selected and
                // buttonPlati_Click refuses to pay.
                for (int i = 0; i < comboValuta.Items.Count; i++)
                {
                    if (GlobalVars.Prodajbi.valuta == DataManip.SelectInt64("select pk from valuti where iniciali = '" + comboValuta.Items[i].ToString() + "'"))
                    {
                        comboValuta.SelectedIndex = i;
                        break;
                    }
                }

                // Settings file of key lines, each followed by a value line; the path is relative
                // to the current directory. A missing file throws, and the catch shows the message
                // after the combos are already filled.
                StreamReader reader = new StreamReader("conf\\Plashtane.fennerel");

                string str = reader.ReadLine();

                // Each known key consumes its value line and then reads the next line, so str
                // holds a key at the top of the loop; unknown lines are skipped one by one, and
                // the loop ends at end of file.
                while (str != null)
                {
                    switch (str)
                    {
                        // The value is a shop reg number, matched against the prefix before ". ".
                        // A match raises comboMagazini_SelectedIndexChanged, which fills
                        // comboKasi, so -Magazin must come before -Kasa in the file or the
                        // register list is still empty when -Kasa is read.
                        case "-Magazin":
                            str = reader.ReadLine();
                            for (int i = 0; i < comboMagazini.Items.Count; i++)
                            {
                                if (str == comboMagazini.Items[i].ToString().Substring(0, comboMagazini.Items[i].ToString().IndexOf(". ")))
                                {
                                    comboMagazini.SelectedIndex = i;
                                    break;
                                }
                            }

                            str = reader.ReadLine();
                            break;
                        // Matched the same way against the register reg numbers; with no match the
                        // register stays unselected and payment is refused until one is picked.
                        case "-Kasa":
                            str = reader.ReadLine();

                            for (int i = 0; i < comboKasi.Items.Count; i++)
                            {
                                if (str == comboKasi.Items[i].ToString().Substring(0, comboKasi.Items[i].ToString().IndexOf(". ")))
                                {
                                    comboKasi.SelectedIndex = i;
                                    break;
                                }
                            }

                            str = reader.ReadLine();
                            break;
                        // Only the exact value "1" ticks the receipt box; any other value,
                        // including a missing line, clears it.
                        case "-Avtomat":
                            str = reader.ReadLine();
                            if (str == "1")
                                checkKasovaBelejka.Checked = true;
                            else
                                checkKasovaBelejka.Checked = false;

                            str = reader.ReadLine();
                            break;
                        default:
                            str = reader.ReadLine();
                            break;
                    }
                }

                reader.Close();

                // With autoPlati set, payment runs at once with the loaded defaults, as if the
                // button had been pressed; the handler does not read its null arguments.
                if (GlobalVars.Prodajbi.autoPlati)
                    buttonPlati_Click(null, null);
            }
            catch (Exception exc)
            {
                // Any failure in loading ends here, leaving whatever was filled so far on screen.
                MessageBox.Show(exc.Message, "Орион ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Re-enables the parent before closing; HipermarketPlashtaForm_FormClosed does the same
        /// for every other way the form closes.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            try
            {
                parent.Enabled = true;
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Орион ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Pays the remaining sum in one go. It validates the input, marks the sale and account
        /// paid, inserts a plashtaniq row and optionally prints a fiscal receipt. The form is
        /// closed here except for printer types that finish the receipt in serPort_DataReceived.
        /// </summary>
        private void buttonPlati_Click(object sender, EventArgs e)
        {
            try
            {
                // All four conditions must hold: a currency, a non-empty amount, an amount at
                // least the remaining sum, and a register. The empty test comes first because &&
                // stops there, before stringToDouble could throw. Example: with 37.60 remaining,
                // 40 passes and 35 goes to the else branch.
                if (comboValuta.SelectedIndex != -1 && textVBroi.Text != "" && this.stringToDouble(textVBroi.Text) >= this.stringToDouble(textOstSuma.Text) && comboKasi.SelectedIndex > -1)
                {
                    // Format check after the numeric comparison, so text that stringToDouble
                    // cannot parse throws first and ends in the catch message.
                    if (RegExChecks.isStrMoney(textVBroi.Text))
                    {
                        int vid_plashtane;

                        // Maps the radio buttons to the payment kind code stored in plashtaniq:
                        // cash 1, bank transfer 2, card 3, and cash when none is checked.
                        if (radioVbroi.Checked)
                            vid_plashtane = 1;
                        else if (radioSkarta.Checked)
                            vid_plashtane = 3;
                        else if (radioBankTransfer.Checked)
                            vid_plashtane = 2;
                        else
                            vid_plashtane = 1;
                        // the fiscal receipt is closed by card when the sale is paid by card
                        GlobalVars.prodPlasht.karta = radioSkarta.Checked;

                        OdbcCommand cmd;
                        OdbcDataReader dr;

                        // Only accounts with rows in oferti set avans_sum; for the rest it keeps
                        // -1, and the serial receipt lists the individual items.
                        if (DataManip.SelectInt("select count(o.pk) from oferti o, smetki s where o.smetki_fk = s.pk and s.pk = '" + GlobalVars.Prodajbi.smetki_fk + "'") > 0)
                        {
                            cmd = new OdbcCommand("", con);

                            // Uses the current date, not the picker's.
                            cmd.CommandText = "execute procedure sel_sum_plashtaniq('" + GlobalVars.Prodajbi.smetki_fk + "', '" + DataManip.SelectInt64("select pk from valuti where iniciali = '" + comboValuta.Text + "'") + "', '" + DateTime.Now.ToString("dd.MM.yyyy") + "')";

                            cmd.Connection.Open();
                            dr = cmd.ExecuteReader();

                            if (dr.Read())
                            {
                                // Remaining sum of the account before this payment; when positive,
                                // serPort_DataReceived prints it as one line for the whole
                                // account.
                                avans_sum = (double)dr["ostatyk"];
                            }

                            cmd.Connection.Close();
                        }

                        // Marks both the sale and its account paid when the tendered amount covers
                        // textPlashtSuma, which holds the remaining sum after each refresh.
                        if (this.stringToDouble(textVBroi.Text) >= this.stringToDouble(textPlashtSuma.Text))
                        {
                            DataManip.EditRecord("update prodajbi set platena = '1' where pk = '" + GlobalVars.Prodajbi.prodPK + "'");
                            DataManip.EditRecord("update smetki set platena = '1' where pk = '" + GlobalVars.Prodajbi.smetki_fk + "'");
                        }

                        long plashtaniq_pk;
                        // A new key comes from the gen_pk procedure and is converted into the
                        // registration form stored next to it.
                        plashtaniq_pk = DataManip.SelectInt64("execute procedure gen_pk('plashtaniq')");
                        String plashtane_reg = DataManip.ConvertPK.PkToReg(plashtaniq_pk);

                        // Values in insert order: key, '0', reg number, account, null, the
                        // picker's date, current time, dataGridView1.Rows.Count + 1 (1 for an
                        // empty grid), payment kind, amount with a point separator, register,
                        // user, currency, shop, null. The amount stored is textPlashtSuma, not the
                        // tendered cash, so the change never reaches the table.
                        DataManip.EditRecord("insert into plashtaniq values('" + plashtaniq_pk + "', '0', '" + plashtane_reg + "', '" + GlobalVars.Prodajbi.smetki_fk + "', null, '" + dateTimePicker.Value.ToString("dd.MM.yyyy") +
                        "', '" + DateTime.Now.ToString("HH:mm:ss") + "', '" + (dataGridView1.Rows.Count + 1) + "', '" + vid_plashtane + "', '" + textPlashtSuma.Text.Replace(',', '.') + "', '" + DataManip.ConvertPK.RegToPK(comboKasi.Text.Substring(0, comboKasi.Text.IndexOf(". "))) +
                        "', '" + GlobalVars.potrebiteli.UserPK + "', '" + DataManip.SelectInt64("select pk from valuti where iniciali = '" + comboValuta.Text + "'") + "', '" + DataManip.ConvertPK.RegToPK(comboMagazini.Text.Substring(0, comboMagazini.Text.IndexOf(". "))) + "', null)");

                        // check records that the printer branch ran, and smetkiType stays empty
                        // otherwise; both decide at the end whether the form closes now.
                        bool check = false;
                        String smetkiType = "";
                        // Tests radioVbroi.Enabled, not Checked, so card and transfer payments
                        // also print while that button is enabled.
                        if (checkKasovaBelejka.Checked && radioVbroi.Enabled)
                        {
                            check = true;
                            // FiscalPrinter.fennerel holds six header/value line pairs in a fixed
                            // order: type, COM port, baud rate, department, operator number and
                            // operator password; only the value lines are kept. A baud rate that
                            // is not a number throws in Convert.ToInt32.
                            StreamReader fiskPrinter = File.OpenText("conf\\FiscalPrinter.fennerel");

                            fiskPrinter.ReadLine();
                            smetkiType = fiskPrinter.ReadLine();

                            fiskPrinter.ReadLine();
                            String COMport = fiskPrinter.ReadLine();

                            fiskPrinter.ReadLine();
                            int baudrate = Convert.ToInt32(fiskPrinter.ReadLine());

                            fiskPrinter.ReadLine();
                            string saleDep = fiskPrinter.ReadLine();

                            fiskPrinter.ReadLine();
                            string operatorNum = fiskPrinter.ReadLine();

                            fiskPrinter.ReadLine();
                            string operatorPass = fiskPrinter.ReadLine();

                            fiskPrinter.Close();

                            // The listed types reach the printer through their own classes and
                            // ports; all other types use the form's serPort, whose DataReceived
                            // handler continues the receipt.
                            if (smetkiType != "FPrint" && smetkiType != "Daisy" && smetkiType != "Eltrade" && smetkiType != "Tremol")
                            {
                                serPort.PortName = COMport;
                                serPort.BaudRate = baudrate;

                                serPort.Open();
                            }

                            if (smetkiType == "Datecs FP-1000")
                            {
                                if (this.stringToDouble(textVBroi.Text) < this.stringToDouble(textOstSuma.Text))
                                    return;

                                DatecsFP1000 datecsFP = new DatecsFP1000();
                                // Sends one command built by DatecsFP1000 and leaves the rest to
                                // serPort_DataReceived, which reads the printer's 34-byte reply.
                                // izpratiKomanda is called twice, once for the bytes and once for
                                // their length, so it must build the same array each time.
                                serPort.Write(datecsFP.izpratiKomanda(0x3E, 0x20), 0, datecsFP.izpratiKomanda(0x3E, 0x20).Length);
                            }
                            else if (smetkiType == "Datecs FP-60")
                            {
                                if (this.stringToDouble(textVBroi.Text) < this.stringToDouble(textOstSuma.Text))
                                    return;

                                DatecsFP60 datecsFP = new DatecsFP60();
                                // Same single command, built by DatecsFP60 instead; the receipt
                                // itself again comes from serPort_DataReceived.
                                serPort.Write(datecsFP.izpratiKomanda(0x3E, 0x20), 0, datecsFP.izpratiKomanda(0x3E, 0x20).Length);
                            }
                            else if (smetkiType == "FPrint")
                            {
                                if (this.stringToDouble(textVBroi.Text) < this.stringToDouble(textOstSuma.Text))
                                    return;

                                cmd = new OdbcCommand("", con);
                                // Reads every line of the sale with the line's currency
                                // (iniciali), the sale's currency (ini2), unit, name, quantity,
                                // price with VAT and discount percentage.
                                cmd.CommandText = "select p.data, v.iniciali, v2.iniciali ini2, me.iniciali merni_ed, s.ime, pl.kolichestvo, pl.ed_cena_dds, pl.otstypka_procent from valuti v, valuti v2, prodajbi_list pl, prodajbi p, stoki s, merni_edinici me, stoki_merni_ed sm where p.valuti_fk = v2.pk and pl.prodajbi_fk = p.pk and pl.stoki_fk = s.pk and pl.valuti_fk = v.pk and pl.stoki_merni_ed_fk = sm.pk and sm.merni_edinici_fk = me.pk and p.pk = '" + GlobalVars.Prodajbi.prodPK + "'";

                                cmd.Connection.Open();
                                dr = cmd.ExecuteReader();

                                // Defaults before FPrint.fennerel is read: the tax group comes
                                // from its second line and the default department from its fourth.
                                Int32 taxGroup = 1;

                                string defaultSaleDep = "";

                                StreamReader fiscPrinter = File.OpenText("conf\\FPrint.fennerel");

                                fiscPrinter.ReadLine();
                                taxGroup = Convert.ToInt32(fiscPrinter.ReadLine());

                                fiscPrinter.ReadLine();
                                defaultSaleDep = fiscPrinter.ReadLine();

                                FPrint fprint = new FPrint();

                                // prod_list is shared with the other paths, so the count is reset
                                // before refilling from index 0.
                                prod_list_count = 0;
                                while (dr.Read())
                                {
                                    prod_list[prod_list_count].ime = dr["ime"].ToString().Replace("\t", "");
                                    prod_list[prod_list_count].valutaIni = (string)dr["ini2"];
                                    prod_list[prod_list_count].kolichestvo = (double)dr["kolichestvo"];
                                    prod_list[prod_list_count].merni_ed = (string)dr["merni_ed"];

                                    // Line already in the sale's currency: the discount is applied
                                    // directly, e.g. 10.00 with 5 percent gives 10.00 - 0.05 ×
                                    // 10.00 = 9.50.
                                    if ((string)dr["ini2"] == (string)dr["iniciali"])
                                    {
                                        prod_list[prod_list_count].ed_cena = (double)dr["ed_cena_dds"];
                                        prod_list[prod_list_count].ed_cena -= (float)dr["otstypka_procent"] / 100 * prod_list[prod_list_count].ed_cena;
                                    }
                                    else
                                    {
                                        // Different currencies need a selling rate for the sale
                                        // date; the two counts test both directions of the pair,
                                        // with the sale currency first and then second.
                                        DateTime dat = (DateTime)dr["data"];
                                        if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and b.iniciali = '" + (string)dr["ini2"] + "' and c.iniciali ='" + (string)dr["iniciali"] + "'and a.data = '" + dat.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") == 0
                                            && DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)dr["ini2"] + "' and b.iniciali ='" + (string)dr["iniciali"] + "'and a.data = '" + dat.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") == 0)
                                        {
                                            // With no rate in either direction the
                                            // FiscKursoveZadai dialog is shown modally. It is
                                            // given the two currency keys, the sale date and the
                                            // workplace of the chosen register through
                                            // GlobalVars.prodPlasht, and the lookup below runs
                                            // after it closes.
                                            GlobalVars.prodPlasht.val1 = DataManip.SelectInt64("select pk from valuti where iniciali = '" + prod_list[prod_list_count].valutaIni + "'");
                                            GlobalVars.prodPlasht.val2 = DataManip.SelectInt64("select pk from valuti where iniciali = '" + (string)dr["iniciali"] + "'");
                                            GlobalVars.prodPlasht.dataProd = dat;
                                            GlobalVars.prodPlasht.rabMqsto = DataManip.SelectInt64("select rm.pk from rabotni_mesta rm, kasi k where k.rab_mesta_fk = rm.pk and k.reg_number = '" + comboKasi.Text.Substring(0, comboKasi.Text.IndexOf(". ")) + "'");

                                            FiscKursoveZadai fisk = new FiscKursoveZadai();
                                            fisk.FormClosed += new FormClosedEventHandler(this.formEnable2);
                                            // The form disables itself while the dialog is open;
                                            // formEnable2, attached to the dialog's FormClosed,
                                            // enables it again.
                                            this.Enabled = false;
                                            fisk.ShowDialog();
                                        }
                                        {
                                            // A rate stored from line currency to sale currency
                                            // multiplies, e.g. 10.00 at a rate of 2 gives 20.00;
                                            // the reverse pair divides, so 20.00 at 2 gives 10.00.
                                            if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)dr["ini2"] + "' and b.iniciali ='" + (string)dr["iniciali"] + "'and a.data = '" + dat.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") > 0)
                                            {
                                                double kurs = DataManip.SelectDouble("select a.kurs_prodava from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)dr["ini2"] + "' and b.iniciali ='" + (string)dr["iniciali"] + "'and a.data = '" + dat.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'");
                                                prod_list[prod_list_count].ed_cena = (double)dr["ed_cena_dds"] * kurs;
                                            }
                                            else
                                            {
                                                if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)dr["iniciali"] + "' and b.iniciali ='" + (string)dr["ini2"] + "'and a.data = '" + dat.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") > 0)
                                                {
                                                    double kurs = DataManip.SelectDouble("select a.kurs_prodava from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)dr["iniciali"] + "' and b.iniciali ='" + (string)dr["ini2"] + "'and a.data = '" + dat.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'");
                                                    prod_list[prod_list_count].ed_cena = (double)dr["ed_cena_dds"] / kurs;
                                                }
                                            }
                                        }
                                        // The discount is applied after conversion, so the
                                        // percentage works on the converted price, e.g. 20.00 less
                                        // 5 percent is 19.00.
                                        prod_list[prod_list_count].ed_cena -= (float)dr["otstypka_procent"] / 100 * prod_list[prod_list_count].ed_cena;


                                    }

                                    prod_list_count++;
                                }
                                dr.Close();
                                cmd.Connection.Close();

                                // One command string per line, built by ProdaiArtikul with the
                                // department from FiscalPrinter.fennerel and the tax group from
                                // FPrint.fennerel, then sent as a whole by prodajba with the
                                // default department.
                                string[] products = new string[prod_list_count];

                                for (int i = 0; i < prod_list_count; i++)
                                {
                                    products[i] = fprint.ProdaiArtikul(prod_list[i].ime, saleDep, prod_list[i].ed_cena, prod_list[i].kolichestvo, taxGroup, 0);
                                }

                                fprint.prodajba(defaultSaleDep, products, taxGroup);

                            }
                            else if (smetkiType == "Tremol")
                            {
                                // Own try block: a printer error shows its message here, and the
                                // method still goes on to close the form, with the payment already
                                // stored.
                                try
                                {
                                    cmd = new OdbcCommand("", con);
                                    cmd.CommandText = "select p.data, v.iniciali, v2.iniciali ini2, me.iniciali merni_ed, s.ime, pl.kolichestvo, pl.ed_cena_dds, pl.otstypka_procent from valuti v, valuti v2, prodajbi_list pl, prodajbi p, stoki s, merni_edinici me, stoki_merni_ed sm where p.valuti_fk = v2.pk and pl.prodajbi_fk = p.pk and pl.stoki_fk = s.pk and pl.valuti_fk = v.pk and pl.stoki_merni_ed_fk = sm.pk and sm.merni_edinici_fk = me.pk and p.pk = '" + GlobalVars.Prodajbi.prodPK + "'";

                                    cmd.Connection.Open();
                                    dr = cmd.ExecuteReader();

                                    Int32 taxGroup = 1;

                                    string defaultSaleDep = "";

                                    StreamReader fiscPrinter = File.OpenText("conf\\FPrint.fennerel");

                                    fiscPrinter.ReadLine();
                                    taxGroup = Convert.ToInt32(fiscPrinter.ReadLine());

                                    fiscPrinter.ReadLine();
                                    defaultSaleDep = fiscPrinter.ReadLine();

                                    FPrint fprint = new FPrint();

                                    prod_list_count = 0;
                                    while (dr.Read())
                                    {
                                        prod_list[prod_list_count].ime = dr["ime"].ToString().Replace("\t", "");
                                        prod_list[prod_list_count].valutaIni = (string)dr["ini2"];
                                        prod_list[prod_list_count].kolichestvo = (double)dr["kolichestvo"];
                                        prod_list[prod_list_count].merni_ed = (string)dr["merni_ed"];
                                        // The discount is kept apart and the price left as it is,
                                        // because SellItem below gets the percentage negated, e.g.
                                        // 5 becomes -5.
                                        prod_list[prod_list_count].to_procent = Convert.ToDouble((float)dr["otstypka_procent"]);

                                        if ((string)dr["ini2"] == (string)dr["iniciali"])
                                        {
                                            prod_list[prod_list_count].ed_cena = (double)dr["ed_cena_dds"];
                                        }
                                        else
                                        {
                                            DateTime dat = (DateTime)dr["data"];
                                            if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and b.iniciali = '" + (string)dr["ini2"] + "' and c.iniciali ='" + (string)dr["iniciali"] + "'and a.data = '" + dat.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") == 0
                                                && DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)dr["ini2"] + "' and b.iniciali ='" + (string)dr["iniciali"] + "'and a.data = '" + dat.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") == 0)
                                            {
                                                GlobalVars.prodPlasht.val1 = DataManip.SelectInt64("select pk from valuti where iniciali = '" + prod_list[prod_list_count].valutaIni + "'");
                                                GlobalVars.prodPlasht.val2 = DataManip.SelectInt64("select pk from valuti where iniciali = '" + (string)dr["iniciali"] + "'");
                                                GlobalVars.prodPlasht.dataProd = dat;
                                                GlobalVars.prodPlasht.rabMqsto = DataManip.SelectInt64("select rm.pk from rabotni_mesta rm, kasi k where k.rab_mesta_fk = rm.pk and k.reg_number = '" + comboKasi.Text.Substring(0, comboKasi.Text.IndexOf(". ")) + "'");

                                                FiscKursoveZadai fisk = new FiscKursoveZadai();
                                                fisk.FormClosed += new FormClosedEventHandler(this.formEnable2);
                                                this.Enabled = false;
                                                fisk.ShowDialog();
                                            }
                                            {
                                                if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)dr["ini2"] + "' and b.iniciali ='" + (string)dr["iniciali"] + "'and a.data = '" + dat.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") > 0)
                                                {
                                                    double kurs = DataManip.SelectDouble("select a.kurs_prodava from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)dr["ini2"] + "' and b.iniciali ='" + (string)dr["iniciali"] + "'and a.data = '" + dat.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'");
                                                    prod_list[prod_list_count].ed_cena = (double)dr["ed_cena_dds"] * kurs;
                                                }
                                                else
                                                {
                                                    if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)dr["iniciali"] + "' and b.iniciali ='" + (string)dr["ini2"] + "'and a.data = '" + dat.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") > 0)
                                                    {
                                                        double kurs = DataManip.SelectDouble("select a.kurs_prodava from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)dr["iniciali"] + "' and b.iniciali ='" + (string)dr["ini2"] + "'and a.data = '" + dat.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'");
                                                        prod_list[prod_list_count].ed_cena = (double)dr["ed_cena_dds"] / kurs;
                                                    }
                                                }
                                            }
                                        }

                                        prod_list_count++;
                                    }
                                    dr.Close();
                                    cmd.Connection.Close();

                                    // FP from the Tremol library gets its own SerialPort on the
                                    // configured port and baud rate; the form's serPort is not
                                    // opened for this type.
                                    FP fp = new FP();

                                    SerialPort serposrport = new SerialPort(COMport, baudrate);
                                    serposrport.Open();

                                    fp.OpenPort(serposrport, 5);
                                    // The operator number from the config must parse as an
                                    // integer, or Convert.ToInt32 throws and this block's catch
                                    // shows the error.
                                    fp.OpenFiscalReceipt(Convert.ToInt32(operatorNum), operatorPass, false, false, true);

                                    // One SellItem per line with its converted price, quantity and
                                    // negated discount, all passed as decimal.
                                    for (int i = 0; i < prod_list_count; i++)
                                    {
                                        fp.SellItem(prod_list[i].ime, 'Б', Convert.ToDecimal(prod_list[i].ed_cena), Convert.ToDecimal(prod_list[i].kolichestvo), Convert.ToDecimal(-prod_list[i].to_procent), true);
                                    }
                                    

                                    // cash given at or above the sum: the change is handed back, the receipt is closed in cash
                                    if (!GlobalVars.prodPlasht.karta && this.stringToDouble(textVBroi.Text) >= this.stringToDouble(textOstSuma.Text))
                                    {
                                        fp.CloseReceiptInCash();
                                    }
                                    else
                                        if (this.stringToDouble(textVBroi.Text) < this.stringToDouble(textOstSuma.Text))
                                        {
                                            if (MessageBox.Show("Орион ERP", "Желаете ли остатъка да се плати с карта?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                            {
                                                fp.Payment(FPPaymentType.Cash, Convert.ToDecimal(this.stringToDouble(textVBroi.Text)), true, FPChangeType.SameAsPayment);
                                                fp.Payment(FPPaymentType.Cash, Convert.ToDecimal(this.stringToDouble(textVBroi.Text) - this.stringToDouble(textOstSuma.Text)), true, FPChangeType.SameAsPayment);
                                                fp.CloseFiscalReceipt();
                                            }
                                        }
                                        else
                                        {
                                            // Reached for card payments, since the outer guard
                                            // already requires the tendered amount to cover the
                                            // remaining sum.
                                            fp.Payment(FPPaymentType.Card, Convert.ToDecimal(-1), true, FPChangeType.SameAsPayment);
                                            fp.CloseFiscalReceipt();
                                        }

                                    // On every path that gets here without an exception the paper
                                    // is cut and the library port closed; the SerialPort is closed
                                    // only if it is still open.
                                    fp.PaperCut();

                                    fp.ClosePort();

                                    if (serposrport.IsOpen)
                                    {
                                        serposrport.Close();
                                    }

                                }
                                catch (Exception exc)
                                {
                                    MessageBox.Show(exc.Message, "Орион ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                            else if (smetkiType == "Eltrade")
                            {
                                cmd = new OdbcCommand("", con);
                                // Same sale-line query and price derivation as the FPrint path,
                                // except that names keep their tab characters.
                                cmd.CommandText = "select p.data, v.iniciali, v2.iniciali ini2, me.iniciali merni_ed, s.ime, pl.kolichestvo, pl.ed_cena_dds, pl.otstypka_procent from valuti v, valuti v2, prodajbi_list pl, prodajbi p, stoki s, merni_edinici me, stoki_merni_ed sm where p.valuti_fk = v2.pk and pl.prodajbi_fk = p.pk and pl.stoki_fk = s.pk and pl.valuti_fk = v.pk and pl.stoki_merni_ed_fk = sm.pk and sm.merni_edinici_fk = me.pk and p.pk = '" + GlobalVars.Prodajbi.prodPK + "'";

                                cmd.Connection.Open();
                                dr = cmd.ExecuteReader();

                                Int32 taxGroup = 1;

                                string defaultSaleDep = "";

                                StreamReader fiscPrinter = File.OpenText("conf\\FPrint.fennerel");

                                fiscPrinter.ReadLine();
                                taxGroup = Convert.ToInt32(fiscPrinter.ReadLine());

                                fiscPrinter.ReadLine();
                                defaultSaleDep = fiscPrinter.ReadLine();

                                Eltrade el = new Eltrade();

                                prod_list_count = 0;
                                while (dr.Read())
                                {
                                    prod_list[prod_list_count].ime = (string)dr["ime"];
                                    prod_list[prod_list_count].valutaIni = (string)dr["ini2"];
                                    prod_list[prod_list_count].kolichestvo = (double)dr["kolichestvo"];
                                    prod_list[prod_list_count].merni_ed = (string)dr["merni_ed"];

                                    if ((string)dr["ini2"] == (string)dr["iniciali"])
                                    {
                                        prod_list[prod_list_count].ed_cena = (double)dr["ed_cena_dds"];
                                        prod_list[prod_list_count].ed_cena -= (float)dr["otstypka_procent"] / 100 * prod_list[prod_list_count].ed_cena;
                                    }
                                    else
                                    {
                                        DateTime dat = (DateTime)dr["data"];
                                        if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and b.iniciali = '" + (string)dr["ini2"] + "' and c.iniciali ='" + (string)dr["iniciali"] + "'and a.data = '" + dat.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") == 0
                                            && DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)dr["ini2"] + "' and b.iniciali ='" + (string)dr["iniciali"] + "'and a.data = '" + dat.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") == 0)
                                        {
                                            GlobalVars.prodPlasht.val1 = DataManip.SelectInt64("select pk from valuti where iniciali = '" + prod_list[prod_list_count].valutaIni + "'");
                                            GlobalVars.prodPlasht.val2 = DataManip.SelectInt64("select pk from valuti where iniciali = '" + (string)dr["iniciali"] + "'");
                                            GlobalVars.prodPlasht.dataProd = dat;
                                            GlobalVars.prodPlasht.rabMqsto = DataManip.SelectInt64("select rm.pk from rabotni_mesta rm, kasi k where k.rab_mesta_fk = rm.pk and k.reg_number = '" + comboKasi.Text.Substring(0, comboKasi.Text.IndexOf(". ")) + "'");

                                            FiscKursoveZadai fisk = new FiscKursoveZadai();
                                            fisk.FormClosed += new FormClosedEventHandler(this.formEnable2);
                                            this.Enabled = false;
                                            fisk.ShowDialog();
                                        }
                                        {
                                            if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)dr["ini2"] + "' and b.iniciali ='" + (string)dr["iniciali"] + "'and a.data = '" + dat.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") > 0)
                                            {
                                                double kurs = DataManip.SelectDouble("select a.kurs_prodava from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)dr["ini2"] + "' and b.iniciali ='" + (string)dr["iniciali"] + "'and a.data = '" + dat.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'");
                                                prod_list[prod_list_count].ed_cena = (double)dr["ed_cena_dds"] * kurs;
                                            }
                                            else
                                            {
                                                if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)dr["iniciali"] + "' and b.iniciali ='" + (string)dr["ini2"] + "'and a.data = '" + dat.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") > 0)
                                                {
                                                    double kurs = DataManip.SelectDouble("select a.kurs_prodava from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)dr["iniciali"] + "' and b.iniciali ='" + (string)dr["ini2"] + "'and a.data = '" + dat.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'");
                                                    prod_list[prod_list_count].ed_cena = (double)dr["ed_cena_dds"] / kurs;
                                                }
                                            }
                                        }
                                        prod_list[prod_list_count].ed_cena -= (float)dr["otstypka_procent"] / 100 * prod_list[prod_list_count].ed_cena;


                                    }

                                    prod_list_count++;
                                }
                                dr.Close();
                                cmd.Connection.Close();

                                string[] products = new string[prod_list_count];

                                for (int i = 0; i < prod_list_count; i++)
                                {
                                    string str = "";

                                    // Names longer than 22 characters are cut to their first 22;
                                    // the line number passed to createSaleCommand counts from 1.
                                    if (prod_list[i].ime.Length > 22)
                                    {
                                        str = prod_list[i].ime.Substring(0, 22);
                                    }
                                    else
                                    {
                                        str = prod_list[i].ime;
                                    }

                                    products[i] = el.createSaleCommand(i + 1, str, prod_list[i].ed_cena, prod_list[i].kolichestvo, 'Б');
                                }

                                // All item commands go to napraviProdajba together with the
                                // default department from FPrint.fennerel.
                                el.napraviProdajba(defaultSaleDep, products);
                            }
                        }
                        else
                        {
                            // No receipt was requested: the note appears only when the tendered
                            // amount is below the amount to pay, and the payment is already stored
                            // either way.
                            if (this.stringToDouble(textVBroi.Text) < this.stringToDouble(textPlashtSuma.Text))
                                MessageBox.Show("Не можете да издадете касов бон, без да сте платили цалата сметка по продажбата.", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }

                        // Closes now when no receipt was printed or the printer type finished
                        // inside this method; otherwise the form stays open, and for the Datecs
                        // types serPort_DataReceived closes it after sending the receipt.
                        if (!check || smetkiType == "FPrint" || smetkiType == "Eltrade" || smetkiType == "Tremol")
                        {
                            parent.Enabled = true;
                            this.Close();
                        }
                    }
                    else
                    {
                        MessageBox.Show("Стойността в полето сума е неправилно, моля въведете цяло или дробно число, с най-много две цифри след десеттичната запетая.", "Орион софт", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    // Each failed condition gets its own message, so several boxes can appear one
                    // after another.
                    if (comboValuta.Text == "")
                        MessageBox.Show("Не сте въвели валутата.", "Орион софт", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    if (textVBroi.Text == "")
                        MessageBox.Show("Въведете сума за плащане.", "Орион софт", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                        if (this.stringToDouble(textVBroi.Text) < this.stringToDouble(textPlashtSuma.Text))
                        {
                            MessageBox.Show("Моля въведете сума по-голяма или равна на " + textPlashtSuma.Text + ".", "Орион софт", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    if (comboKasi.SelectedIndex == -1)
                    {
                        MessageBox.Show("Моля въведете касата в която ще се извърши плащането.", "Орион софт", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Орион ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Recalculates the sums in the chosen currency when it is the sale's own currency or a
        /// rate exists for the picker's date in either direction; otherwise the fields keep their
        /// previous values. Also runs during Load, when the default currency is selected.
        /// </summary>
        private void comboValuta_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboValuta.SelectedIndex > -1)
            {
                if (smetkaValStr == comboValuta.Text || DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and b.iniciali = '" + comboValuta.Text + "' and c.iniciali ='" + smetkaValStr + "'and a.data = '" + dateTimePicker.Text + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") > 0
                    || DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + comboValuta.Text + "' and b.iniciali ='" + smetkaValStr + "'and a.data = '" + dateTimePicker.Text + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") > 0)
                {
                    OdbcDataReader dr;
                    OdbcCommand cmd;

                    // The procedure gets the account, the chosen currency's pk and the picker's
                    // dd.MM.yyyy date, and returns the paid and remaining sums in that currency.
                    cmd = new OdbcCommand("execute procedure sel_sum_plashtaniq('" + GlobalVars.Prodajbi.smetki_fk + "', '" + DataManip.SelectInt64("select pk from valuti where iniciali = '" + comboValuta.Text + "'") + "', '" + dateTimePicker.Text + "')", con);
                    cmd.Connection.Open();
                    dr = cmd.ExecuteReader();
                    dr.Read();

                    Convertirane conv = new Convertirane();

                    textPredPlasht.Text = conv.doubleToMoney(((double)dr["sum_plashtaniq"]), 2);
                    textOstSuma.Text = conv.doubleToMoney(((double)dr["ostatyk"]), 2);
                    textSmetka.Text = conv.doubleToMoney(((double)dr["sum_plashtaniq"]) + ((double)dr["ostatyk"]), 2);
                    textVBroi.Text = textOstSuma.Text;
                    // Like every refresh, this resets both payment fields to the new remaining
                    // sum, discarding any amount already typed.
                    textPlashtSuma.Text = textOstSuma.Text;

                    dr.Close();
                    cmd.Connection.Close();
                }
            }
        }

        #endregion

        /// <summary>
        /// Runs on every close, including the window's close box, so the parent is never left
        /// disabled.
        /// </summary>
        private void HipermarketPlashtaForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            parent.Enabled = true;
        }

        /// <summary>
        /// Refreshes the register list whenever a shop is selected, including the selection made
        /// from the settings file during Load.
        /// </summary>
        private void comboMagazini_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (comboMagazini.SelectedIndex > -1)
                {
                    // Cleared first so repeated selections do not duplicate entries; this also
                    // drops any register selection.
                    comboKasi.Items.Clear();
                    // Loads every register not marked deleted; the query does not depend on the
                    // chosen shop.
                    OdbcCommand cmd = new OdbcCommand("select reg_number, nomer from kasi where is_del = '0'", con);
                    cmd.Connection.Open();
                    OdbcDataReader dr = cmd.ExecuteReader();

                    while (dr.Read())
                    {
                        // reg_number is read as a string and nomer as an Int32; the item text
                        // joins them with ". " for the prefix parsing elsewhere.
                        comboKasi.Items.Add((string)dr["reg_number"] + ". " + ((Int32)dr["nomer"]));
                    }

                    dr.Close();
                    cmd.Connection.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Орион ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// SerialPort raises this on a secondary thread once data arrives after buttonPlati_Click
        /// has written to serPort, so any form work must go through Invoke. It checks the printer
        /// status, rebuilds the sale lines and writes the whole receipt to serPort.
        /// </summary>
        private void serPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            bool isError = false, isOverflow = false;

            if (!direktenPechat)
            {
                // Short pause so the reply can arrive before 34 bytes are read; ReadByte blocks
                // for each missing byte up to serPort.ReadTimeout.
                Thread.Sleep(50);

                byte[] status = new byte[34];

                for (int i = 0; i < 34; i++)
                    status[i] = Convert.ToByte(serPort.ReadByte());

                // Two bits of byte 24 decide whether printing goes on: 0x04 sets isError and 0x01
                // sets isOverflow.
                if ((status[24] & 0x04) != 0)
                    isError = true;
                if ((status[24] & 0x01) != 0)
                    isOverflow = true;
            }

            // With direktenPechat set, the status read is skipped and printing always proceeds.
            if ((!isError && !isOverflow) || direktenPechat)
            {
                OdbcCommand cmd = new OdbcCommand("", con);
                cmd.CommandText = "select p.data, v.iniciali, v2.iniciali ini2, me.iniciali merni_ed, s.ime, pl.kolichestvo, pl.ed_cena_dds, pl.otstypka_procent from valuti v, valuti v2, prodajbi_list pl, prodajbi p, stoki s, merni_edinici me, stoki_merni_ed sm where p.valuti_fk = v2.pk and pl.prodajbi_fk = p.pk and pl.stoki_fk = s.pk and pl.valuti_fk = v.pk and pl.stoki_merni_ed_fk = sm.pk and sm.merni_edinici_fk = me.pk and p.pk = '" + GlobalVars.Prodajbi.prodPK + "'";

                cmd.Connection.Open();
                OdbcDataReader dr = cmd.ExecuteReader();

                // The config is read again here, since buttonPlati_Click keeps none of its values
                // in fields; the department value is named defaultSaleDep in this method.
                StreamReader fiscPrinter = File.OpenText("conf\\FiscalPrinter.fennerel");

                fiscPrinter.ReadLine();
                string smetkiType = fiscPrinter.ReadLine();

                fiscPrinter.ReadLine();
                String COMport = fiscPrinter.ReadLine();
                
                fiscPrinter.ReadLine();
                int baudrate = Convert.ToInt32(fiscPrinter.ReadLine());

                fiscPrinter.ReadLine();
                string defaultSaleDep = fiscPrinter.ReadLine();

                fiscPrinter.ReadLine();
                string operatorNum = fiscPrinter.ReadLine();

                fiscPrinter.ReadLine();
                string operatorPass = fiscPrinter.ReadLine();

                fiscPrinter.Close();

                // Same price derivation as the click handler's FPrint path, without stripping tabs
                // from names; discounts end up in ed_cena.
                prod_list_count = 0;
                while (dr.Read())
                {
                    prod_list[prod_list_count].ime = (string)dr["ime"];
                    prod_list[prod_list_count].valutaIni = (string)dr["ini2"];
                    prod_list[prod_list_count].kolichestvo = (double)dr["kolichestvo"];
                    prod_list[prod_list_count].merni_ed = (string)dr["merni_ed"];

                    if ((string)dr["ini2"] == (string)dr["iniciali"])
                    {
                        prod_list[prod_list_count].ed_cena = (double)dr["ed_cena_dds"];
                        prod_list[prod_list_count].ed_cena -= (float)dr["otstypka_procent"] / 100 * prod_list[prod_list_count].ed_cena;
                    }
                    else
                    {
                        DateTime dat = (DateTime)dr["data"];
                        if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and b.iniciali = '" + (string)dr["ini2"] + "' and c.iniciali ='" + (string)dr["iniciali"] + "'and a.data = '" + dat.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") == 0
                            && DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)dr["ini2"] + "' and b.iniciali ='" + (string)dr["iniciali"] + "'and a.data = '" + dat.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") == 0)
                        {
                            GlobalVars.prodPlasht.val1 = DataManip.SelectInt64("select pk from valuti where iniciali = '" + prod_list[prod_list_count].valutaIni + "'");
                            GlobalVars.prodPlasht.val2 = DataManip.SelectInt64("select pk from valuti where iniciali = '" + (string)dr["iniciali"] + "'");
                            GlobalVars.prodPlasht.dataProd = dat;
                            // The rate dialog is created and shown on the UI thread through
                            // Invoke, which waits until the dialog closes, so the rate lookup
                            // below already sees any rate saved there.
                            this.Invoke((MethodInvoker) delegate
                            {
                            GlobalVars.prodPlasht.rabMqsto = DataManip.SelectInt64("select rm.pk from rabotni_mesta rm, kasi k where k.rab_mesta_fk = rm.pk and k.reg_number = '" + comboKasi.Text.Substring(0, comboKasi.Text.IndexOf(". ")) + "'");

                            FiscKursoveZadai fisk = new FiscKursoveZadai();
                            fisk.FormClosed += new FormClosedEventHandler(this.formEnable2);
                            this.Enabled = false;
                            fisk.ShowDialog();
                            });
                        }
                        {
                            if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)dr["ini2"] + "' and b.iniciali ='" + (string)dr["iniciali"] + "'and a.data = '" + dat.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") > 0)
                            {
                                double kurs = DataManip.SelectDouble("select a.kurs_prodava from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)dr["ini2"] + "' and b.iniciali ='" + (string)dr["iniciali"] + "'and a.data = '" + dat.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'");
                                prod_list[prod_list_count].ed_cena = (double)dr["ed_cena_dds"] * kurs;
                            }
                            else
                            {
                                if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)dr["iniciali"] + "' and b.iniciali ='" + (string)dr["ini2"] + "'and a.data = '" + dat.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") > 0)
                                {
                                    double kurs = DataManip.SelectDouble("select a.kurs_prodava from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)dr["iniciali"] + "' and b.iniciali ='" + (string)dr["ini2"] + "'and a.data = '" + dat.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'");
                                    prod_list[prod_list_count].ed_cena = (double)dr["ed_cena_dds"] / kurs;
                                }
                            }
                        }

                        prod_list[prod_list_count].ed_cena -= (float)dr["otstypka_procent"] / 100 * prod_list[prod_list_count].ed_cena;
                    }

                    prod_list_count++;
                }

                // Both Datecs types use DatecsFP60 commands here. The receipt is opened with the
                // operator number and password from the config, and each later write is followed
                // by a short sleep that paces the printer.
                if (smetkiType == "Datecs FP-60" || smetkiType == "Datecs FP-1000")
                {
                    DatecsFP60 datecsFP = new DatecsFP60();
                    serPort.Write(datecsFP.otvoriProdajba(operatorNum, operatorPass, "1"), 0, datecsFP.otvoriProdajba(operatorNum, operatorPass, "1").Length);

                    Thread.Sleep(100);

                    // sPlu goes up by one after each item line and after platiProdajba: with two
                    // item lines they use 0x21 and 0x22, platiProdajba gets 0x23 and
                    // zatvoriProdajba 0x24.
                    byte sPlu = 0x21;

                    if (avans_sum <= 0)
                    {
                        for (int i = 0; i < prod_list_count; i++)
                        {
                            // Line text is "name - unit", cut to 30 characters for these printers.
                            string imeProd = prod_list[i].ime + " - " + prod_list[i].merni_ed;

                            if (imeProd.Length > 30)
                                imeProd = imeProd.Substring(0, 30);

                            serPort.Write(datecsFP.prodaiArtikul(imeProd, defaultSaleDep, "+", prod_list[i].ed_cena, prod_list[i].kolichestvo, sPlu), 0, datecsFP.prodaiArtikul(imeProd, defaultSaleDep, "+", prod_list[i].ed_cena, prod_list[i].kolichestvo, sPlu).Length);
                            sPlu++;
                            Thread.Sleep(60);
                        }
                    }
                    else
                    {
                        // With a positive avans_sum the receipt holds one line, a fixed label and
                        // the account's reg number, priced at avans_sum with quantity 1; sPlu is
                        // not raised, so platiProdajba gets 0x21 and zatvoriProdajba 0x22.
                        serPort.Write(datecsFP.prodaiArtikul("Плащане по сметка: " + DataManip.SelectString("select s.reg_number from smetki s where s.pk = '" + GlobalVars.Prodajbi.smetki_fk + "'"), defaultSaleDep, "+", avans_sum, 1, sPlu), 0, datecsFP.prodaiArtikul("Плащане по сметка: " + DataManip.SelectString("select s.reg_number from smetki s where s.pk = '" + GlobalVars.Prodajbi.smetki_fk + "'"), defaultSaleDep, "+", avans_sum, 1, sPlu).Length);
                    }

                    Thread.Sleep(80);

                    serPort.Write(datecsFP.platiProdajba(sPlu), 0, datecsFP.platiProdajba(sPlu).Length);

                    Thread.Sleep(200);
                    sPlu++;

                    serPort.Write(datecsFP.zatvoriProdajba(sPlu), 0, datecsFP.zatvoriProdajba(sPlu).Length);
                    // The port is closed after the last command, and the connection right after
                    // it.
                    serPort.Close();

                    cmd.Connection.Close();

                    MethodInvoker delegat = null;

                    // This handler runs off the UI thread, so Close is passed to the UI thread
                    // through Invoke.
                    if (this.InvokeRequired)
                    {
                        if (delegat == null)
                            delegat = delegate
                            {
                                this.Close();
                            };

                        this.Invoke(delegat);
                    }
                }
                else if (smetkiType == "Tremol")
                {
                    // Serial path built with the FiscalPrinters.Tremol command builder: the same
                    // item loop, with names cut to 36 characters, then a closing command.
                    FiscalPrinters.Tremol tre = new FiscalPrinters.Tremol();

                    byte sPlu = 0x21;

                    if (avans_sum <= 0)
                    {
                        for (int i = 0; i < prod_list_count; i++)
                        {
                            string imeProd = prod_list[i].ime + " - " + prod_list[i].merni_ed;

                            if (imeProd.Length > 36)
                                imeProd = imeProd.Substring(0, 36);

                            serPort.Write(tre.prodaiArtikul(imeProd, defaultSaleDep, "+", prod_list[i].ed_cena, prod_list[i].kolichestvo, sPlu), 0, tre.prodaiArtikul(imeProd, defaultSaleDep, "+", prod_list[i].ed_cena, prod_list[i].kolichestvo, sPlu).Length);
                            sPlu++;
                            Thread.Sleep(60);
                        }
                    }
                    else
                    {
                        serPort.Write(tre.prodaiArtikul("Плащане по сметка: " + DataManip.SelectString("select s.reg_number from smetki s where s.pk = '" + GlobalVars.Prodajbi.smetki_fk + "'"), defaultSaleDep, "+", avans_sum, 1, sPlu), 0, tre.prodaiArtikul("Плащане по сметка: " + DataManip.SelectString("select s.reg_number from smetki s where s.pk = '" + GlobalVars.Prodajbi.smetki_fk + "'"), defaultSaleDep, "+", avans_sum, 1, sPlu).Length);
                    }

                    Thread.Sleep(80);

                    // zatvoriProdajba gets the sPlu value after the last item, e.g. 0x23 after two
                    // lines.
                    serPort.Write(tre.zatvoriProdajba(sPlu), 0, tre.zatvoriProdajba(sPlu).Length);
                }

            }
            else
                if (isError)
                {
                    MessageBox.Show("Не можетe да издадете касов бон, поради запълване на електронната контролна лента. Нужно е да направите отчет с нулиране - Z и след това ще можете да издавате касови бонове.", "Орион ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);

                }
                else
                    if (isOverflow)
                    {
                        MessageBox.Show("Не можете да издадете касов бон, защото във фискалния принтер няма хартия. Моля сложете нова ролка.", "Орион ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

        }

        /// <summary>
        /// Change is the tendered amount minus the remaining sum, e.g. 50 - 37.60 = 12.40; a
        /// tendered amount below the remaining sum gives a negative value. It parses through
        /// Convertirane, not this form's stringToDouble.
        /// </summary>
        private void textResto_Click(object sender, EventArgs e)
        {
            try
            {
                double sum, dadeno, resto;

                Convertirane conv = new Convertirane();

                sum = conv.stringToDouble(textOstSuma.Text);
                dadeno = conv.stringToDouble(textVBroi.Text);

                resto = dadeno - sum;

                textResto.Text = conv.doubleToMoney(resto, 2);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Орион ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }            
        }

        /// <summary>
        /// Recomputes the change on every edit of the tendered amount, including the assignments
        /// made by each sums refresh. An empty field clears the change instead of being parsed.
        /// </summary>
        private void textVBroi_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (textVBroi.Text != "")
                    textResto_Click(null, null);
                else
                    textResto.Text = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Орион ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

    }
}
