/*
 * Records one payment against the account behind a sale and can send that sale to a fiscal
 * printer. On load the form fills the currency, store and till lists, asks the stored procedure
 * sel_sum_plashtaniq for the paid and remaining sums, and restores the store, till and receipt
 * choice from conf\Plashtane.fennerel. The pay button validates the amount, stores a plashtaniq
 * row, marks the sale and account paid on a full payment, then branches on the printer name from
 * conf\FiscalPrinter.fennerel. Datecs printers get one command over serPort, and
 * serPort_DataReceived prints the receipt when the printer answers, sharing prod_list,
 * prod_list_count and avans_sum with the pay button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using System.Data.Odbc;
using EvteLin.Properties;
using System.IO;
using static EvteLin.FiscalPrinters;

namespace EvteLin
{
    /// <summary>
    /// The form reads its sale and account keys from GlobalVars.Prodajbi and writes the rate
    /// dialog's inputs to GlobalVars.prodPlasht, so the Prodajbi values must be set before the form
    /// loads. FormClosed sets parent.Enabled back to true, so the parent becomes usable again
    /// however this form ends.
    /// </summary>
    public class ProdajbaPlashtaFastForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// One sale line prepared for a fiscal printer. ed_cena is the unit price after conversion
        /// to the sale currency and, in most paths, after the line discount. to_procent keeps the
        /// discount separately for the Tremol path of the pay button, which passes it to the
        /// printer itself. valutaIni holds the sale currency's initials, used to look up its pk
        /// when a rate has to be entered.
        /// </summary>
        private struct produkti
        {
            public string ime;
            public double ed_cena;
            public double kolichestvo;
            public string merni_ed;
            public string valutaIni;
            public double to_procent;
        }

        private System.Windows.Forms.DateTimePicker dateTimePicker;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox textOstSuma;
        private System.Windows.Forms.TextBox textPredPlasht;
        private System.Windows.Forms.TextBox textSmetka;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox textPlashtSuma;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textResto;
        private System.Windows.Forms.TextBox textVBroi;
        private System.Windows.Forms.Button buttonPlati;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.ComboBox comboValuta;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.RadioButton radioVbroi;
        private System.Windows.Forms.RadioButton radioSkarta;
        private System.Windows.Forms.RadioButton radioBankTransfer;
        private System.Data.Odbc.OdbcConnection con;
        private System.Windows.Forms.ComboBox comboMagazini;
        private System.Windows.Forms.ComboBox comboKasi;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.CheckBox checkKasovaBelejka;
        private System.IO.Ports.SerialPort serPort;
        /// <summary>
        /// Set back to Enabled by the close button, by FormClosed and after a completed payment.
        /// </summary>
        private ProdajbaFastForm parent;
        private long smetkaVal;
        /// <summary>
        /// Initials of the sale's currency, loaded in Load before the currency combo gets a
        /// selection. comboValuta_SelectedIndexChanged compares it with the chosen currency to
        /// decide whether an exchange rate is needed.
        /// </summary>
        private string smetkaValStr;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Fixed buffer of 100 sale lines. Each printer path of the pay button and
        /// serPort_DataReceived refill it from index 0, and prod_list_count says how many entries
        /// belong to the current fill. A sale with more than 100 lines makes the fill loop throw
        /// IndexOutOfRangeException. The entries are reused structs, so a field not set during a
        /// fill keeps the value from an earlier fill.
        /// </summary>
        private produkti[] prod_list = new produkti[100];
        private int prod_list_count = 0;
        /// <summary>
        /// -1 marks that no advance was found. The pay button replaces it with the account's
        /// remaining sum only when the account has rows in oferti. When the value is above zero,
        /// serPort_DataReceived prints one summary line for that sum instead of the sale's items;
        /// zero or below prints the items.
        /// </summary>
        double avans_sum = -1;

        /// <summary>
        /// When false, serPort_DataReceived first reads a 34-byte status reply and refuses to print
        /// when certain bits are set. When true it skips the status read and prints at once.
        /// </summary>
        bool direktenPechat = false;

        /// <summary>
        /// Disposes the designer container, which owns serPort because the port was created with
        /// this.components. The base form then disposes its controls.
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
        /// Designer layout. It builds the controls and wires the handlers for Load, FormClosed,
        /// both buttons, both combo boxes, the textResto click and serPort.DataReceived. The logic
        /// relies on these defaults: the cash radio button starts checked, the summary boxes and
        /// the sum box are disabled, textVBroi accepts at most 15 characters, and the combo boxes
        /// are drop-down lists, so their Text is always one of the loaded items or empty.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProdajbaPlashtaFastForm));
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
            // ProdajbaPlashtaFastForm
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
            this.Name = "ProdajbaPlashtaFastForm";
            this.Text = "Плащане към продажба";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ProdajbaPlashtaFastForm_FormClosed);
            this.Load += new System.EventHandler(this.ProdajbaPlashtaFastForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Only stores the parent. All database work waits for the Load event, so
        /// GlobalVars.Prodajbi can still be filled between construction and Show.
        /// </summary>
        public ProdajbaPlashtaFastForm(ProdajbaFastForm form)
        {
            InitializeComponent();
            parent = form;
        }
        /// <summary>
        /// FormClosed handler for the FiscKursoveZadai rate dialog. The pay path disables this form
        /// before calling ShowDialog, and this handler turns it back on when the dialog closes.
        /// </summary>
        private void formEnable2(object sender, FormClosedEventArgs e)
        {
            this.Enabled = true;
        }
        /// <summary>
        /// Close handler that also re-reads the sums. The count query has no parentheses, and
        /// because SQL AND binds tighter than OR it counts rates stored as val1/val2 or as
        /// val2/val1, on any date. With at least one such rate, the sums are reloaded for the
        /// chosen currency and the picker date. Otherwise the currency selection is cleared, and
        /// the pay button then refuses to pay.
        /// </summary>
        private void formEnable(object sender, FormClosedEventArgs e)
        {
            this.Enabled = true;
            if (DataManip.SelectInt("select count(*) from valutni_kursove where pyrva_valuti_fk = '" + GlobalVars.Prodajbi.val1 + "' and vtora_valuti_fk = '" + GlobalVars.Prodajbi.val2 + "' or pyrva_valuti_fk = '" + GlobalVars.Prodajbi.val2 + "' and vtora_valuti_fk = '" + GlobalVars.Prodajbi.val1 + "'") > 0)
            {
                OdbcDataReader read;
                OdbcCommand srch = new OdbcCommand("execute procedure sel_sum_plashtaniq('" + GlobalVars.Prodajbi.smetki_fk +
                                                   "', '" + DataManip.SelectInt64("select pk from valuti where iniciali = '" + comboValuta.Text + "'") +
                                                   "', '" + dateTimePicker.Text + "')", con);
                // srch.Connection is the shared con. It must be closed again before any other
                // method opens it, because opening an OdbcConnection that is already open throws
                // InvalidOperationException.
                srch.Connection.Open();
                read = srch.ExecuteReader();
                read.Read();

                Convertirane conv = new Convertirane();

                // sum_plashtaniq is the amount already paid and ostatyk the amount remaining, so
                // the account total shown is their sum: paid 30.00 and remaining 70.00 give
                // 100.00. The direct (double) casts need both columns to come back as double; a
                // NULL throws InvalidCastException.
                textPredPlasht.Text = conv.doubleToMoney((double)read["sum_plashtaniq"], 2);
                textOstSuma.Text = conv.doubleToMoney((double)read["ostatyk"], 2);
                textSmetka.Text = conv.doubleToMoney((double)read["sum_plashtaniq"] + (double)read["ostatyk"], 2);
                // The amount box and the sum box both start at the remaining sum, so by default
                // the user pays everything that is left.
                textVBroi.Text = textOstSuma.Text;
                textPlashtSuma.Text = textOstSuma.Text;

                read.Close();
                srch.Connection.Close();
            }
            else
            {
                comboValuta.SelectedIndex = -1;
            }
        }
        /// <summary>
        /// Convert.ToString follows the current culture, so under a comma-decimal culture 12.5
        /// becomes "12,5". The Replace turns it into "12.5".
        /// </summary>
        private string doubleToString(double chislo)
        {
            string conv_chislo;
            conv_chislo = Convert.ToString(chislo);
            conv_chislo = conv_chislo.Replace(',', '.');
            return conv_chislo;
        }
        private double stringToDouble(string str)
        {
            double conv_chislo;
            char decimal_separator = Convert.ToChar(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            conv_chislo = Convert.ToDouble(str.Replace(',', '.').Replace('.', decimal_separator));
            return conv_chislo;
        }

        private void ProdajbaPlashtaFastForm_Load(object sender, EventArgs e)
        {
            try
            {
                // dateTimePicker.Text is pasted into the SQL below as a date literal. This
                // dd.MM.yyyy format matches the one this form uses for DateTime.Now and for the
                // rate dates, so changing it changes every query that uses the picker text.
                dateTimePicker.CustomFormat = "dd.MM.yyyy";
                dateTimePicker.Format = DateTimePickerFormat.Custom;

                con.ConnectionString = GlobalVars.DataBase.conStr;
                OdbcDataReader read;
                OdbcCommand srch = new OdbcCommand("select iniciali from valuti where is_del = '0'", con);

                srch.Connection.Open();
                read = srch.ExecuteReader();
                while (read.Read())
                {
                    comboValuta.Items.Add((string)read["iniciali"]);
                }
                read.Close();
                
                // The first sums use the sale's currency pk from GlobalVars.Prodajbi.valuta and
                // the picker's date, which is the current date at load. The currency reader is
                // closed first because the same command and connection are reused.
                srch.CommandText = "execute procedure sel_sum_plashtaniq('" + GlobalVars.Prodajbi.smetki_fk + "', '" + GlobalVars.Prodajbi.valuta + "', '" + dateTimePicker.Text + "')";
                read = srch.ExecuteReader();
                read.Read();

                Convertirane conv = new Convertirane();

                textPredPlasht.Text = conv.doubleToMoney((double)read["sum_plashtaniq"], 2);
                textOstSuma.Text = conv.doubleToMoney((double)read["ostatyk"], 2);
                textSmetka.Text = conv.doubleToMoney((double)read["sum_plashtaniq"] + (double)read["ostatyk"], 2);
                textVBroi.Text = textOstSuma.Text;
                textPlashtSuma.Text = textOstSuma.Text;
                read.Close();

                // Items are built as "reg_number. ime". Later code takes the text before the first
                // ". " as the store's reg number, so that separator must stay in the format.
                srch.CommandText = "select reg_number, ime from magazini where is_del = '0'";
                read = srch.ExecuteReader();
                while (read.Read())
                {
                    comboMagazini.Items.Add((string)read["reg_number"] + ". " + (string)read["ime"]);
                }
                srch.Connection.Close();

                // The sale's currency is read both as a pk and as initials. smetkaValStr has to be
                // set before the currency selection below, because selecting an item fires
                // comboValuta_SelectedIndexChanged, which compares against it.
                smetkaVal = DataManip.SelectInt64(@"select p.valuti_fk from prodajbi p where p.pk = '" + GlobalVars.Prodajbi.prodPK + @"'");
                smetkaValStr = DataManip.SelectString(@"select v.iniciali from prodajbi p, valuti v where p.valuti_fk = v.pk and p.pk = '" + GlobalVars.Prodajbi.prodPK + @"'");

                int i = 0;

                // Finds the item whose pk equals the sale's currency, with one database lookup per
                // item. Setting SelectedIndex fires comboValuta_SelectedIndexChanged, which
                // reloads the same sums. If no item matches, the combo stays at -1 and the pay
                // button refuses with the missing-currency message.
                for (i = 0; i < comboValuta.Items.Count; i++)
                {
                    if (GlobalVars.Prodajbi.valuta == DataManip.SelectInt64("select pk from valuti where iniciali = '" + comboValuta.Items[i].ToString() + "'"))
                    {
                        comboValuta.SelectedIndex = i;
                        break;
                    }
                }

                //zaredi nastrojcji
                
                StreamReader fs = new System.IO.StreamReader(@"conf\Plashtane.fennerel");
                // conf\Plashtane.fennerel is read as key lines, each followed by one value line:
                // "-Magazin" then a store reg number, "-Kasa" then a till reg number, "-Avtomat"
                // then "1" to tick the receipt box. Other lines are skipped one at a time.
                // Selecting the store fills comboKasi through comboMagazini_SelectedIndexChanged,
                // so "-Kasa" finds a till only if it comes after "-Magazin". A missing file
                // throws; the catch shows the message and the autoPlati step is skipped.
                string line = fs.ReadLine();

                while(line != null)
                {
                    switch (line)
                    {
                        case "-Magazin":
                            line = fs.ReadLine();
                            for (i = 0; i < comboMagazini.Items.Count; i++)
                            {
                                // Compares only the reg-number part of each item. A value with no
                                // match leaves the current selection unchanged.
                                if (line == comboMagazini.Items[i].ToString().Substring(0, comboMagazini.Items[i].ToString().IndexOf(". ")))
                                {
                                    comboMagazini.SelectedIndex = i;
                                    break;
                                }
                            }
                            line = fs.ReadLine();
                            break;
                        case "-Kasa":
                            line = fs.ReadLine();
                            for (i = 0; i < comboKasi.Items.Count; i++)
                            {
                                if (line == comboKasi.Items[i].ToString().Substring(0, comboKasi.Items[i].ToString().IndexOf(". ")))
                                {
                                    comboKasi.SelectedIndex = i;
                                    break;
                                }
                            }
                            line = fs.ReadLine();
                            break;
                        case "-Avtomat":
                            line = fs.ReadLine();
                            // Any value other than "1", including a missing line (null), unticks
                            // the box.
                            if (line == "1")
                                checkKasovaBelejka.Checked = true;
                            else
                                checkKasovaBelejka.Checked = false;

                            line = fs.ReadLine();
                            break;
                        default:
                            line = fs.ReadLine();
                            break;
                    }
                }

                fs.Close();

                // With autoPlati set, the payment runs inside Load with the amount prefilled to
                // the full remaining sum. In the paths where the pay button closes the form, the
                // form closes before it is ever shown.
                if (GlobalVars.Prodajbi.autoPlati) buttonPlati_Click(null, null);
            }
            catch (Exception except)
            {
                MessageBox.Show(except.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// FormClosed repeats the parent re-enable, so both paths leave the parent usable.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            try
            {
                parent.Enabled = true;
                Close();
            }
            catch ( Exception except)
            {
                MessageBox.Show(except.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


        }
        /// <summary>
        /// Pay handler; Load also calls it with null arguments. The steps run in order: validate,
        /// optionally look up the advance, set the paid flags, insert the payment, optionally
        /// print, and finally close the form in the paths that finish printing here. The database
        /// writes happen before printing, so a printer failure still leaves the payment stored. Any
        /// exception ends in the catch message.
        /// </summary>
        private void buttonPlati_Click(object sender, EventArgs e)
        {
            try
            {
                // Payment goes ahead only with a selected currency, a non-empty amount no larger
                // than the remaining sum, and a chosen till. Because && short-circuits, the empty
                // check runs before stringToDouble. A non-numeric amount still makes
                // stringToDouble throw here, so the catch message appears instead of the format
                // message below.
                if (comboValuta.SelectedIndex != -1 && textVBroi.Text != "" && 
                    stringToDouble(textVBroi.Text) <= stringToDouble(textOstSuma.Text) &&
                    comboKasi.SelectedIndex > -1)
                {
                    if (RegExChecks.isStrMoney(textVBroi.Text)){
                        int platenoS;

                        // Numeric payment kind stored in plashtaniq: cash 1, card 3, bank transfer
                        // 2. Cash is the fallback when no radio button is checked.
                        if (radioVbroi.Checked)
                            platenoS = 1;
                        else if (radioSkarta.Checked)
                            platenoS = 3;
                        else if (radioBankTransfer.Checked)
                            platenoS = 2;
                        else
                            platenoS = 1;
                        // the fiscal receipt is closed by card when the sale is paid by card
                        GlobalVars.prodPlasht.karta = radioSkarta.Checked;

                        // When the account has rows in oferti, avans_sum takes the remaining sum
                        // in the chosen currency as of today (DateTime.Now, not the picker date).
                        // serPort_DataReceived then prints one line for that amount. Otherwise
                        // avans_sum keeps its value, which is -1 on a fresh form.
                        if (DataManip.SelectInt(@"select count(o.pk) from oferti o, smetki s where o.smetki_fk = s.pk and s.pk = '" + GlobalVars.Prodajbi.smetki_fk + @"'") > 0)
                        {
                            OdbcCommand cmd = new OdbcCommand("", con);

                            cmd.CommandText = "execute procedure sel_sum_plashtaniq('" + GlobalVars.Prodajbi.smetki_fk +
                                          "', '" + DataManip.SelectInt64("select pk from valuti where iniciali = '" + comboValuta.Text + "'") +
                                          "', '" + DateTime.Now.ToString("dd.MM.yyyy") + "')";

                            cmd.Connection.Open();
                            OdbcDataReader read = cmd.ExecuteReader();
                            if (read.Read())
                            {
                                avans_sum = (double)read["ostatyk"];
                            }
                            cmd.Connection.Close();
                        }
                        // The sale and the account are marked paid only when the amount equals the
                        // sum box, which holds the remaining sum. With 70.00 remaining, paying
                        // 70.00 marks both; paying 50.00 leaves both unpaid.
                        if (stringToDouble(textVBroi.Text) == stringToDouble(textPlashtSuma.Text))
                        {
                            DataManip.EditRecord("update prodajbi set platena = '1' where pk = '" + GlobalVars.Prodajbi.prodPK + "'");
                            DataManip.EditRecord("update smetki set platena = '1' where pk = '" + GlobalVars.Prodajbi.smetki_fk + "'");
                        }
                        // A new key comes from the gen_pk procedure, and PkToReg derives its reg
                        // number from that key.
                        long pk = DataManip.SelectInt64("execute procedure gen_pk('plashtaniq')");
                        string regNumber = DataManip.ConvertPK.PkToReg(pk);

                        // The insert has no column list, so the values follow the table's column
                        // order: key, '0', reg number, account, null, picker date, current time,
                        // grid rows plus one, payment kind, amount with a dot decimal, till key,
                        // user key, currency key, store key, null. The till and store keys come
                        // from taking the reg number before ". " in each combo's text and passing
                        // it to RegToPK.
                        DataManip.EditRecord("insert into plashtaniq values('" + pk + "', '0', '" + 
                                        regNumber + "', '" + GlobalVars.Prodajbi.smetki_fk + "', null, '" + 
                                        dateTimePicker.Value.ToString("dd.MM.yyyy") + "', '" + DateTime.Now.ToString("HH:mm:ss") + "', '" +
                                        (dataGridView1.Rows.Count + 1).ToString() + "', '" + platenoS + "', '" + textVBroi.Text.Replace(',', '.') + "', '" + 
                                        DataManip.ConvertPK.RegToPK(comboKasi.Text.Substring(0, comboKasi.Text.IndexOf(". "))) + "', '" + 
                                        GlobalVars.potrebiteli.UserPK + "', '" + DataManip.SelectInt64("select pk from valuti where iniciali = '" + 
                                        comboValuta.Text + "'") + "', '" + DataManip.ConvertPK.RegToPK(comboMagazini.Text.Substring(0, comboMagazini.Text.IndexOf(". ")))
                                        + "', null)");

                        // frPrinter and printer decide, at the end of this method, whether the
                        // form closes.
                        bool frPrinter = false;
                        string printer = "";
                        if (checkKasovaBelejka.Checked && radioVbroi.Enabled)
                        {
                            frPrinter = true;
                            
                            // conf\FiscalPrinter.fennerel alternates a skipped line with a value
                            // line: printer name, serial port, baud rate, operator code, operator
                            // password and till number, in that order. A non-numeric baud rate
                            // makes Convert.ToInt32 throw before anything is printed, but after
                            // the payment has been stored.
                            StreamReader fiscalSet = File.OpenText("conf\\FiscalPrinter.fennerel");
                            fiscalSet.ReadLine();
                            printer = fiscalSet.ReadLine();
                            fiscalSet.ReadLine();
                            string port = fiscalSet.ReadLine();
                            fiscalSet.ReadLine();
                            int baudRate = Convert.ToInt32(fiscalSet.ReadLine());
                            fiscalSet.ReadLine();
                            string operatorCode = fiscalSet.ReadLine();
                            fiscalSet.ReadLine();
                            string operatorPass = fiscalSet.ReadLine();
                            fiscalSet.ReadLine();
                            string tillNumber = fiscalSet.ReadLine();

                            fiscalSet.Close();

                            // serPort is opened only for names outside this list, which means the
                            // Datecs models and any unknown name. The FPrint and Eltrade paths get
                            // a path instead, Tremol opens its own SerialPort, and the Daisy path
                            // uses none.
                            if (printer != "FPrint" && printer != "Daisy" && printer != "Eltrade" && printer != "Tremol")
                            {
                                serPort.PortName = port;
                                serPort.BaudRate = baudRate;
                                serPort.Open();
                            }

                            // The Datecs paths act only when the amount covers the remaining sum.
                            // Each writes a single command built by izpratiKomanda(62, 32). The
                            // printer's reply raises serPort_DataReceived, which checks the status
                            // and prints the receipt. The form is not closed here;
                            // serPort_DataReceived closes it after a Datecs receipt.
                            if (printer == "Datecs FP-1000")
                            {
                                if (stringToDouble(textVBroi.Text) >= stringToDouble(textOstSuma.Text))
                                {
                                    
                                    DatecsFP1000 fp = new DatecsFP1000();
                                    serPort.Write(fp.izpratiKomanda(62, 32), 0, fp.izpratiKomanda(62, 32).Length);                                 
                                }
                            }
                            else if (printer == "Datecs FP-60")
                            {
                                if (stringToDouble(textVBroi.Text) >= stringToDouble(textOstSuma.Text))
                                {
                                    DatecsFP60 fp = new DatecsFP60();
                                    serPort.Write(fp.izpratiKomanda(62, 32), 0, fp.izpratiKomanda(62, 32).Length);
                                }
                            }
                            else if (printer == "FPrint")
                            {
                                // FPrint prints only for a full payment. For a partial payment the
                                // method returns at once and skips the close at the end, so the
                                // form stays open with the payment already stored.
                                if (stringToDouble(textVBroi.Text) >= stringToDouble(textOstSuma.Text))
                                {
                                    OdbcCommand cmd = new OdbcCommand("", con);

                                    // One row per sale line: sale date, the line's currency
                                    // (iniciali), the sale's currency (ini2), unit initials, goods
                                    // name, quantity, ed_cena_dds and otstypka_procent. The
                                    // Tremol, Eltrade and serPort_DataReceived paths run the same
                                    // query.
                                    cmd.CommandText = "select p.data, v.iniciali, v2.iniciali ini2, me.iniciali merni_ed, s.ime, pl.kolichestvo, pl.ed_cena_dds, pl.otstypka_procent from valuti v, valuti v2, prodajbi_list pl, prodajbi p, stoki s, merni_edinici me, stoki_merni_ed sm where p.valuti_fk = v2.pk and pl.prodajbi_fk = p.pk and pl.stoki_fk = s.pk and pl.valuti_fk = v.pk and pl.stoki_merni_ed_fk = sm.pk and sm.merni_edinici_fk = me.pk and p.pk = '" + GlobalVars.Prodajbi.prodPK + "'";

                                    cmd.Connection.Open();
                                    OdbcDataReader reader = cmd.ExecuteReader();

                                    int fpPort = 1;
                                    string path = "";

                                    // conf\FPrint.fennerel holds the port number on its second
                                    // line and the path on its fourth; both go to the FPrint calls
                                    // below. The Tremol and Eltrade paths read this same file.
                                    StreamReader fsPrinter = File.OpenText("conf\\FPrint.fennerel");
                                    fsPrinter.ReadLine();
                                    fpPort = Convert.ToInt32(fsPrinter.ReadLine());
                                    fsPrinter.ReadLine();
                                    path = fsPrinter.ReadLine();

                                    FPrint kkm = new FPrint();

                                    prod_list_count = 0;
                                    while (reader.Read())
                                    {
                                        // Tabs are stripped from the name before it goes to the
                                        // printer.
                                        prod_list[prod_list_count].ime = reader["ime"].ToString().Replace("\t", "");
                                        prod_list[prod_list_count].valutaIni = (string)reader["ini2"];
                                        prod_list[prod_list_count].kolichestvo = (double)reader["kolichestvo"];
                                        prod_list[prod_list_count].merni_ed = (string)reader["merni_ed"];
                                        // Same currency: the price is only reduced by the
                                        // discount. 10.00 with otstypka_procent 15 gives 10.00 -
                                        // 0.15 × 10.00 = 8.50. The division by 100 runs in float,
                                        // so the result can differ from 8.50 in the last digits.
                                        if ((string)reader["ini2"] == (string)reader["iniciali"])
                                        {
                                            prod_list[prod_list_count].ed_cena = (double)reader["ed_cena_dds"];
                                            prod_list[prod_list_count].ed_cena = prod_list[prod_list_count].ed_cena - ((float)reader["otstypka_procent"] / 100.0f * prod_list[prod_list_count].ed_cena);
                                        }
                                        else
                                        {
                                            // Different currency: a rate on the sale date is
                                            // looked up in valutni_kursove in both directions. If
                                            // none exists, FiscKursoveZadai opens modally with
                                            // val1, val2, dataProd and rabMqsto in
                                            // GlobalVars.prodPlasht so a rate can be entered. A
                                            // row with the line currency in pyrva_valuti_fk
                                            // multiplies the price by kurs_prodava (10.00 × 2 =
                                            // 20.00). A row with the sale currency there divides
                                            // it (10.00 / 2 = 5.00). When both rows exist,
                                            // multiplication wins.
                                            DateTime valutaDate = (DateTime)reader["data"];
                                            if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and b.iniciali = '" + (string)reader["ini2"] + "' and c.iniciali ='" + (string)reader["iniciali"] + "'and a.data = '" + valutaDate.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") == 0)
                                            {
                                                if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)reader["ini2"] + "' and b.iniciali ='" + (string)reader["iniciali"] + "'and a.data = '" + valutaDate.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") == 0)
                                                {
                                                    GlobalVars.prodPlasht.val1 = DataManip.SelectInt64("select pk from valuti where iniciali = '" + prod_list[prod_list_count].valutaIni + "'");
                                                    GlobalVars.prodPlasht.val2 = DataManip.SelectInt64("select pk from valuti where iniciali = '" + (string)reader["iniciali"] + "'");
                                                    GlobalVars.prodPlasht.dataProd = valutaDate;
                                                    // rabMqsto is looked up from the till chosen in
                                                    // comboKasi, using its reg number before ". ".
                                                    GlobalVars.prodPlasht.rabMqsto = DataManip.SelectInt64("select rm.pk from rabotni_mesta rm, kasi k where k.rab_mesta_fk = rm.pk and k.reg_number = '" + comboKasi.Text.Substring(0, comboKasi.Text.IndexOf(". ")) + "'");
                                                    FiscKursoveZadai kursForm = new FiscKursoveZadai();
                                                    kursForm.FormClosed += new FormClosedEventHandler(formEnable2);
                                                    this.Enabled = false;
                                                    // ShowDialog blocks until the dialog closes, so the
                                                    // rate checks below already see any rate entered
                                                    // there.
                                                    kursForm.ShowDialog();

                                                }
                                                if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)reader["ini2"] + "' and b.iniciali ='" + (string)reader["iniciali"] + "'and a.data = '" + valutaDate.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") > 0)
                                                {
                                                    prod_list[prod_list_count].ed_cena = (double)reader["ed_cena_dds"] * DataManip.SelectDouble("select a.kurs_prodava from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)reader["ini2"] + "' and b.iniciali ='" + (string)reader["iniciali"] + "'and a.data = '" + valutaDate.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'");
                                                }
                                                else if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)reader["iniciali"] + "' and b.iniciali ='" + (string)reader["ini2"] + "'and a.data = '" + valutaDate.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") > 0)
                                                {
                                                    prod_list[prod_list_count].ed_cena = (double)reader["ed_cena_dds"] / DataManip.SelectDouble("select a.kurs_prodava from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)reader["iniciali"] + "' and b.iniciali ='" + (string)reader["ini2"] + "'and a.data = '" + valutaDate.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'");
                                                }
                                            }
                                            else if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)reader["ini2"] + "' and b.iniciali ='" + (string)reader["iniciali"] + "'and a.data = '" + valutaDate.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") > 0)
                                            {
                                                prod_list[prod_list_count].ed_cena = (double)reader["ed_cena_dds"] * DataManip.SelectDouble("select a.kurs_prodava from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)reader["ini2"] + "' and b.iniciali ='" + (string)reader["iniciali"] + "'and a.data = '" + valutaDate.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'");
                                            }
                                            else if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)reader["iniciali"] + "' and b.iniciali ='" + (string)reader["ini2"] + "'and a.data = '" + valutaDate.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") > 0)
                                            {
                                                prod_list[prod_list_count].ed_cena = (double)reader["ed_cena_dds"] / DataManip.SelectDouble("select a.kurs_prodava from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)reader["iniciali"] + "' and b.iniciali ='" + (string)reader["ini2"] + "'and a.data = '" + valutaDate.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'");
                                            }

                                            // The discount is applied after conversion, so it
                                            // reduces the converted price.
                                            prod_list[prod_list_count].ed_cena = prod_list[prod_list_count].ed_cena - ((float)reader["otstypka_procent"] / 100.0f * prod_list[prod_list_count].ed_cena);
                                        }
                                        prod_list_count++;
                                    }
                                    reader.Close();
                                    cmd.Connection.Close();

                                    // Each line becomes one FPrint command string built from the
                                    // name, the operator code, the converted price, the quantity
                                    // and the port. prodajba then sends the whole list through the
                                    // configured path and port.
                                    string[] strFP = new string[prod_list_count];

                                    for (int i = 0; i < prod_list_count; i++)
                                    {
                                        strFP[i] = kkm.ProdaiArtikul(prod_list[i].ime, operatorCode, prod_list[i].ed_cena, prod_list[i].kolichestvo, fpPort, 0);
                                    }
                                    kkm.prodajba(path, strFP, fpPort);

                                }
                                else
                                    return;
                            }

                            else if (printer == "Tremol")
                            {
                                // The Tremol path has its own try/catch. A printer error shows its
                                // message and execution continues to the close at the end of the
                                // handler, with the payment already stored.
                                try
                                {
                                    Tremol.FP fp;

                                    OdbcCommand cmd = new OdbcCommand("", con);

                                    cmd.CommandText = "select p.data, v.iniciali, v2.iniciali ini2, me.iniciali merni_ed, s.ime, pl.kolichestvo, pl.ed_cena_dds, pl.otstypka_procent from valuti v, valuti v2, prodajbi_list pl, prodajbi p, stoki s, merni_edinici me, stoki_merni_ed sm where p.valuti_fk = v2.pk and pl.prodajbi_fk = p.pk and pl.stoki_fk = s.pk and pl.valuti_fk = v.pk and pl.stoki_merni_ed_fk = sm.pk and sm.merni_edinici_fk = me.pk and p.pk = '" + GlobalVars.Prodajbi.prodPK + "'";

                                    cmd.Connection.Open();
                                    OdbcDataReader reader = cmd.ExecuteReader();

                                    int fpPort = 1;
                                    string path = "";

                                    StreamReader fsPrinter = File.OpenText("conf\\FPrint.fennerel");
                                    fsPrinter.ReadLine();
                                    fpPort = Convert.ToInt32(fsPrinter.ReadLine());
                                    fsPrinter.ReadLine();
                                    path = fsPrinter.ReadLine();

                                    FPrint kkm = new FPrint();

                                    prod_list_count = 0;
                                    while (reader.Read())
                                    {
                                        prod_list[prod_list_count].ime = reader["ime"].ToString().Replace("\t", "");
                                        prod_list[prod_list_count].valutaIni = (string)reader["ini2"];
                                        prod_list[prod_list_count].kolichestvo = (double)reader["kolichestvo"];
                                        prod_list[prod_list_count].merni_ed = (string)reader["merni_ed"];
                                        // Tremol keeps the discount in to_procent, and for
                                        // same-currency lines it leaves ed_cena at the full price;
                                        // SellItem receives the discount as a negated value.
                                        prod_list[prod_list_count].to_procent = Convert.ToDouble((float)reader["otstypka_procent"]);
                                        if ((string)reader["ini2"] == (string)reader["iniciali"])
                                        {
                                            prod_list[prod_list_count].ed_cena = (double)reader["ed_cena_dds"];
                                        }
                                        else
                                        {
                                            DateTime valutaDate = (DateTime)reader["data"];
                                            // Same rate search as the FPrint path, except that
                                            // after the rate dialog only a row with the line
                                            // currency in pyrva_valuti_fk is used, by
                                            // multiplication.
                                            if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and b.iniciali = '" + (string)reader["ini2"] + "' and c.iniciali ='" + (string)reader["iniciali"] + "'and a.data = '" + valutaDate.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") == 0)
                                            {
                                                if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)reader["ini2"] + "' and b.iniciali ='" + (string)reader["iniciali"] + "'and a.data = '" + valutaDate.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") == 0)
                                                {
                                                    GlobalVars.prodPlasht.val1 = DataManip.SelectInt64("select pk from valuti where iniciali = '" + prod_list[prod_list_count].valutaIni + "'");
                                                    GlobalVars.prodPlasht.val2 = DataManip.SelectInt64("select pk from valuti where iniciali = '" + (string)reader["iniciali"] + "'");
                                                    GlobalVars.prodPlasht.dataProd = valutaDate;
                                                    GlobalVars.prodPlasht.rabMqsto = DataManip.SelectInt64("select rm.pk from rabotni_mesta rm, kasi k where k.rab_mesta_fk = rm.pk and k.reg_number = '" + comboKasi.Text.Substring(0, comboKasi.Text.IndexOf(". ")) + "'");
                                                    FiscKursoveZadai kursForm = new FiscKursoveZadai();
                                                    kursForm.FormClosed += new FormClosedEventHandler(formEnable2);
                                                    this.Enabled = false;
                                                    kursForm.ShowDialog();

                                                }
                                                if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)reader["ini2"] + "' and b.iniciali ='" + (string)reader["iniciali"] + "'and a.data = '" + valutaDate.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") > 0)
                                                {
                                                    prod_list[prod_list_count].ed_cena = (double)reader["ed_cena_dds"] * DataManip.SelectDouble("select a.kurs_prodava from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)reader["ini2"] + "' and b.iniciali ='" + (string)reader["iniciali"] + "'and a.data = '" + valutaDate.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'");
                                                }
                                            }
                                            else
                                            {
                                                if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)reader["ini2"] + "' and b.iniciali ='" + (string)reader["iniciali"] + "'and a.data = '" + valutaDate.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") > 0)
                                                {
                                                    prod_list[prod_list_count].ed_cena = (double)reader["ed_cena_dds"] * DataManip.SelectDouble("select a.kurs_prodava from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)reader["ini2"] + "' and b.iniciali ='" + (string)reader["iniciali"] + "'and a.data = '" + valutaDate.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'");
                                                }
                                                else if(DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)reader["iniciali"] + "' and b.iniciali ='" + (string)reader["ini2"] + "'and a.data = '" + valutaDate.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") > 0)
                                                {
                                                    prod_list[prod_list_count].ed_cena = (double)reader["ed_cena_dds"] / DataManip.SelectDouble("select a.kurs_prodava from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)reader["iniciali"] + "' and b.iniciali ='" + (string)reader["ini2"] + "'and a.data = '" + valutaDate.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'");
                                                }
                                            }

                                            prod_list[prod_list_count].ed_cena = prod_list[prod_list_count].ed_cena - ((float)reader["otstypka_procent"] / 100.0f * prod_list[prod_list_count].ed_cena);
                                        }
                                        prod_list_count++;
                                    }
                                    reader.Close();
                                    cmd.Connection.Close();

                                    string[] strPrint = new string[prod_list_count];

                                    fp = new Tremol.FP();
                                    // A new SerialPort opened on the port and baud rate from
                                    // FiscalPrinter.fennerel. serPort was not opened for Tremol,
                                    // so only this port uses the line. It is closed after
                                    // ClosePort if it is still open.
                                    System.IO.Ports.SerialPort SP = new System.IO.Ports.SerialPort(port, baudRate);
                                    SP.Open();
                                    fp.OpenPort(SP, 5);
                                    // Convert.ToInt32 on operatorPass throws for a non-numeric
                                    // password, and this path's catch reports it.
                                    fp.OpenFiscalReceipt(Convert.ToInt32(operatorPass), tillNumber, false, false, true);

                                    for (int i = 0; i < prod_list_count; i++)
                                    {
                                        // One SellItem per line, with the converted price, the
                                        // quantity and the negated discount, under the fixed
                                        // character 'Б'.
                                        fp.SellItem(prod_list[i].ime, 'Б', Convert.ToDecimal(prod_list[i].ed_cena), Convert.ToDecimal(prod_list[i].kolichestvo), Convert.ToDecimal(-prod_list[i].to_procent), true);
                                    }
                                    // A cash payment of exactly the remaining sum closes the
                                    // receipt in cash. A smaller amount asks whether the rest goes
                                    // on card: with 70.00 remaining and 50.00 entered, yes gives a
                                    // cash payment of 50.00 and a card payment of 20.00 before
                                    // closing. Answering no adds no payment and does not close the
                                    // receipt here. A card sale of the full sum records a card
                                    // payment with -1 as the amount, then closes.
                                    if (GlobalVars.prodPlasht.karta == false && stringToDouble(textVBroi.Text) == stringToDouble(textOstSuma.Text))
                                    {
                                        fp.CloseReceiptInCash();
                                    }
                                    else
                                    {
                                        if (stringToDouble(textVBroi.Text) < stringToDouble(textOstSuma.Text))
                                        {
                                            if (MessageBox.Show("Желаете ли остатъка да се плати с карта?", "Garrimex ERP", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                                            {
                                                fp.Payment(Tremol.FPPaymentType.Cash, Convert.ToDecimal(stringToDouble(textVBroi.Text)), true, Tremol.FPChangeType.SameAsPayment);
                                                fp.Payment(Tremol.FPPaymentType.Card, Convert.ToDecimal(stringToDouble(textOstSuma.Text) - stringToDouble(textVBroi.Text)), true, Tremol.FPChangeType.SameAsPayment);
                                                fp.CloseFiscalReceipt();
                                            }
                                        }

                                        else
                                        {
                                            fp.Payment(Tremol.FPPaymentType.Card, Convert.ToDecimal(-1), true, Tremol.FPChangeType.SameAsPayment);
                                            fp.CloseFiscalReceipt();
                                        }
                                    }

                                    fp.PaperCut();
                                    fp.ClosePort();
                                    if (SP.IsOpen)
                                    {
                                        SP.Close();
                                    }
                                }
                                catch (Exception exs)
                                {
                                    MessageBox.Show(exs.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                            else if (printer == "Daisy")
                            {

                            }
                            else if (printer == "Eltrade")
                            {
                                // Eltrade prints for any amount, without the full-payment check
                                // that FPrint and the Datecs models apply. It takes the path from
                                // FPrint.fennerel.
                                OdbcCommand cmd = new OdbcCommand("", con);

                                cmd.CommandText = "select p.data, v.iniciali, v2.iniciali ini2, me.iniciali merni_ed, s.ime, pl.kolichestvo, pl.ed_cena_dds, pl.otstypka_procent from valuti v, valuti v2, prodajbi_list pl, prodajbi p, stoki s, merni_edinici me, stoki_merni_ed sm where p.valuti_fk = v2.pk and pl.prodajbi_fk = p.pk and pl.stoki_fk = s.pk and pl.valuti_fk = v.pk and pl.stoki_merni_ed_fk = sm.pk and sm.merni_edinici_fk = me.pk and p.pk = '" + GlobalVars.Prodajbi.prodPK + "'";

                                cmd.Connection.Open();
                                OdbcDataReader reader = cmd.ExecuteReader();

                                int fpPort = 1;
                                string path = "";

                                StreamReader fsPrinter = File.OpenText("conf\\FPrint.fennerel");
                                fsPrinter.ReadLine();
                                fpPort = Convert.ToInt32(fsPrinter.ReadLine());
                                fsPrinter.ReadLine();
                                path = fsPrinter.ReadLine();

                                Eltrade eltFP = new Eltrade();

                                prod_list_count = 0;
                                while (reader.Read())
                                {
                                    // Unlike the FPrint path, tabs are kept in the name.
                                    prod_list[prod_list_count].ime = (string)reader["ime"];
                                    prod_list[prod_list_count].valutaIni = (string)reader["ini2"];
                                    prod_list[prod_list_count].kolichestvo = (double)reader["kolichestvo"];
                                    prod_list[prod_list_count].merni_ed = (string)reader["merni_ed"];
                                    if ((string)reader["ini2"] == (string)reader["iniciali"])
                                    {
                                        prod_list[prod_list_count].ed_cena = (double)reader["ed_cena_dds"];
                                        prod_list[prod_list_count].ed_cena = prod_list[prod_list_count].ed_cena - ((float)reader["otstypka_procent"] / 100.0f * prod_list[prod_list_count].ed_cena);
                                    }
                                    else
                                    {
                                        DateTime valutaDate = (DateTime)reader["data"];
                                        if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and b.iniciali = '" + (string)reader["ini2"] + "' and c.iniciali ='" + (string)reader["iniciali"] + "'and a.data = '" + valutaDate.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") == 0)
                                        {
                                            if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)reader["ini2"] + "' and b.iniciali ='" + (string)reader["iniciali"] + "'and a.data = '" + valutaDate.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") == 0)
                                            {
                                                GlobalVars.prodPlasht.val1 = DataManip.SelectInt64("select pk from valuti where iniciali = '" + prod_list[prod_list_count].valutaIni + "'");
                                                GlobalVars.prodPlasht.val2 = DataManip.SelectInt64("select pk from valuti where iniciali = '" + (string)reader["iniciali"] + "'");
                                                GlobalVars.prodPlasht.dataProd = valutaDate;
                                                GlobalVars.prodPlasht.rabMqsto = DataManip.SelectInt64("select rm.pk from rabotni_mesta rm, kasi k where k.rab_mesta_fk = rm.pk and k.reg_number = '" + comboKasi.Text.Substring(0, comboKasi.Text.IndexOf(". ")) + "'");
                                                FiscKursoveZadai kursForm = new FiscKursoveZadai();
                                                kursForm.FormClosed += new FormClosedEventHandler(formEnable2);
                                                this.Enabled = false;
                                                kursForm.ShowDialog();

                                            }
                                            if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)reader["ini2"] + "' and b.iniciali ='" + (string)reader["iniciali"] + "'and a.data = '" + valutaDate.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") > 0)
                                            {
                                                prod_list[prod_list_count].ed_cena = (double)reader["ed_cena_dds"] * DataManip.SelectDouble("select a.kurs_prodava from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)reader["ini2"] + "' and b.iniciali ='" + (string)reader["iniciali"] + "'and a.data = '" + valutaDate.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'");
                                            }
                                            else if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)reader["iniciali"] + "' and b.iniciali ='" + (string)reader["ini2"] + "'and a.data = '" + valutaDate.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") > 0)
                                            {
                                                prod_list[prod_list_count].ed_cena = (double)reader["ed_cena_dds"] / DataManip.SelectDouble("select a.kurs_prodava from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)reader["iniciali"] + "' and b.iniciali ='" + (string)reader["ini2"] + "'and a.data = '" + valutaDate.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'");
                                            }
                                        }
                                        else if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)reader["ini2"] + "' and b.iniciali ='" + (string)reader["iniciali"] + "'and a.data = '" + valutaDate.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") > 0)
                                        {
                                            prod_list[prod_list_count].ed_cena = (double)reader["ed_cena_dds"] * DataManip.SelectDouble("select a.kurs_prodava from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)reader["ini2"] + "' and b.iniciali ='" + (string)reader["iniciali"] + "'and a.data = '" + valutaDate.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'");
                                        }
                                        else if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)reader["iniciali"] + "' and b.iniciali ='" + (string)reader["ini2"] + "'and a.data = '" + valutaDate.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") > 0)
                                        {
                                            prod_list[prod_list_count].ed_cena = (double)reader["ed_cena_dds"] / DataManip.SelectDouble("select a.kurs_prodava from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)reader["iniciali"] + "' and b.iniciali ='" + (string)reader["ini2"] + "'and a.data = '" + valutaDate.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'");
                                        }

                                        prod_list[prod_list_count].ed_cena = prod_list[prod_list_count].ed_cena - ((float)reader["otstypka_procent"] / 100.0f * prod_list[prod_list_count].ed_cena);
                                    }
                                    prod_list_count++;
                                }
                                reader.Close();
                                cmd.Connection.Close();

                                string[] strEltrade = new string[prod_list_count];

                                for (int i = 0; i < prod_list_count; i++)
                                {
                                    string name = "";
                                    // Names longer than 22 characters are cut to their first 22,
                                    // so a 30-character name keeps characters 0 to 21.
                                    if (prod_list[i].ime.Length > 22)
                                    {
                                        name = prod_list[i].ime.Substring(0, 22);
                                    }
                                    else
                                    {
                                        name = prod_list[i].ime;
                                    }

                                    // Sale commands are numbered from 1 and use the converted,
                                    // discounted price and the fixed character 'Б'.
                                    // napraviProdajba sends the list through the configured path.
                                    strEltrade[i] = eltFP.createSaleCommand(i + 1, name, prod_list[i].ed_cena, prod_list[i].kolichestvo, 'Б');
                                }

                                eltFP.napraviProdajba(path, strEltrade);
                            }
                        }
                        else
                        {
                            // Reached when no receipt was requested or the cash radio button is
                            // disabled. The comparison is between the two texts, not numbers, so
                            // "70" against "70.00" shows the notice even though the amounts are
                            // equal. The payment is already stored either way.
                            if (textVBroi.Text != textPlashtSuma.Text)
                            {
                                MessageBox.Show("Не можете да издадете касов бон, без да сте платили цалата сметка по продажбата.", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }

                        // The form closes, re-enabling the parent, when no receipt was printed or
                        // the printer was FPrint, Eltrade or Tremol. For the Datecs models it
                        // stays open until serPort_DataReceived closes it; Daisy and unknown
                        // printer names leave it open.
                        if (!frPrinter || printer == "FPrint" || printer == "Eltrade" || printer == "Tremol")
                        {
                            parent.Enabled = true;
                            this.Close();
                        }
                    }
                    else
                    {
                        MessageBox.Show("Стойността в полето сума е неправилно, моля въведете цяло или дробно число, с най-много две цифри след десеттичната запетая.", "Garrimex софт", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                }
                else
                {
                    // Each failed condition is reported separately, so several messages can appear
                    // in a row. With an empty amount, the stringToDouble call below throws after
                    // the first message, and the catch shows the exception text.
                    if (comboValuta.Text == "")
                        MessageBox.Show("Не сте въвели валутата.", "Garrimex софт", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    if (textVBroi.Text == "")
                        MessageBox.Show("Въведете сума за плащане.", "Garrimex софт", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // This compares against the sum box, while the check above used the
                    // remaining-sum box; every reload sets both to the same value.
                    if (stringToDouble(textVBroi.Text) > stringToDouble(textPlashtSuma.Text))
                    {
                        MessageBox.Show("Моля въведете сума между 0.01 и " + textPlashtSuma.Text + ".", "Garrimex софт", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    if (comboKasi.SelectedIndex == -1)
                    {
                        MessageBox.Show("Моля въведете касата в която ще се извърши плащането.", "Garrimex софт", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception except)
            {
                MessageBox.Show(except.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            


        }
        /// <summary>
        /// Reloads the sums in the chosen currency. If that currency differs from the sale's, a
        /// rate on the picker date must exist in valutni_kursove in either direction. Without one
        /// the method returns, and the boxes keep the previous currency's figures, which the pay
        /// button then compares against.
        /// </summary>
        private void comboValuta_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboValuta.SelectedIndex > -1)
            {
                OdbcDataReader read;
                OdbcCommand srch;

                if (smetkaValStr != comboValuta.Text)
                {
                    if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and b.iniciali = '" + comboValuta.Text + "' and c.iniciali ='" + smetkaValStr + "'and a.data = '" + dateTimePicker.Text + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") == 0)
                    {
                        if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + comboValuta.Text + "' and b.iniciali ='" + smetkaValStr + "'and a.data = '" + dateTimePicker.Text + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") == 0)
                        {
                            return;
                        }
                    }
                }

                // The procedure receives the chosen currency's pk and the picker date. textVBroi
                // and textPlashtSuma are reset to the new remaining sum, which discards any amount
                // typed before the currency changed.
                srch = new OdbcCommand("execute procedure sel_sum_plashtaniq('" + GlobalVars.Prodajbi.smetki_fk + 
                                       "', '" +DataManip.SelectInt64("select pk from valuti where iniciali = '" + comboValuta.Text + "'") +
                                       "', '" + dateTimePicker.Text + "')", con);
                srch.Connection.Open();
                read = srch.ExecuteReader();
                read.Read();

                Convertirane conv = new Convertirane();

                textPredPlasht.Text = conv.doubleToMoney((double)read["sum_plashtaniq"], 2);
                textOstSuma.Text = conv.doubleToMoney((double)read["ostatyk"], 2);
                textSmetka.Text = conv.doubleToMoney((double)read["sum_plashtaniq"] + (double)read["ostatyk"], 2);
                textVBroi.Text = textOstSuma.Text;
                textPlashtSuma.Text = textOstSuma.Text;
                
                read.Close();
                srch.Connection.Close();
            }
        }
        /// <summary>
        /// Runs on every close, including the Invoke from serPort_DataReceived, so the parent is
        /// re-enabled however this form ends.
        /// </summary>
        private void ProdajbaPlashtaFastForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            parent.Enabled = true;
        }
        /// <summary>
        /// Rebuilds comboKasi when a store is chosen. Clearing the items drops the till selection,
        /// so after changing the store a till must be picked again. Every till with is_del '0' is
        /// listed as "reg_number. nomer", and later code cuts at that ". " to get the till's reg
        /// number.
        /// </summary>
        private void comboMagazini_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                
                if (comboMagazini.SelectedIndex > -1)
                {
                    comboKasi.Items.Clear();

                    OdbcCommand cmd = new OdbcCommand(@"select reg_number, nomer from kasi where is_del = '0'", con);
                    cmd.Connection.Open();
                    OdbcDataReader red = cmd.ExecuteReader();

                    while (red.Read())
                    {
                        // The cast requires nomer to come back as an int. Any other type, or a
                        // NULL, throws InvalidCastException, which the catch reports.
                        comboKasi.Items.Add((string)red["reg_number"] + ". " + (int)red["nomer"]);
                    }

                    red.Close();


                    cmd.Connection.Close();

                }
            }
            catch (Exception Except)
            {
                MessageBox.Show(Except.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Reply handler for serPort. SerialPort raises DataReceived on a secondary thread, which
        /// is why the rate dialog and the form close go through Invoke. After a 50 ms pause,
        /// ReadByte blocks until each of the 34 bytes arrives or ReadTimeout passes. Byte 24
        /// carries the flags: bit 2 sets preplalnenaHartiq, bit 4 sets preZapylnenaLenta and bit 0
        /// sets nqmaHartiq. A value of 5 sets the first and the last.
        /// </summary>
        private void serPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            bool preplalnenaHartiq = false;
            bool preZapylnenaLenta = false;
            bool nqmaHartiq = false;
            
            if (!direktenPechat)
            {

                System.Threading.Thread.Sleep(50);
                byte[] cmd4 = new byte[34];

                for (int i = 0; i < 34; i++)
                    cmd4[i] = Convert.ToByte(serPort.ReadByte());

                if ((cmd4[24] & (1 << 2)) != 0)
                {
                    preplalnenaHartiq = true;
                }
                if ((cmd4[24] & (1 << 4)) != 0)
                {
                    preZapylnenaLenta = true;
                }
                if ((cmd4[24] & 1) != 0)
                {
                    nqmaHartiq = true;
                }
            }
            
            // Printing goes ahead when neither preplalnenaHartiq nor nqmaHartiq is set, or when
            // the status read was skipped. preZapylnenaLenta alone does not stop it.
            if (((!preplalnenaHartiq) && (!nqmaHartiq)) || direktenPechat)
            {
                OdbcCommand cmd = new OdbcCommand("", con);

                cmd.CommandText = "select p.data, v.iniciali, v2.iniciali ini2, me.iniciali merni_ed, s.ime, pl.kolichestvo, pl.ed_cena_dds, pl.otstypka_procent from valuti v, valuti v2, prodajbi_list pl, prodajbi p, stoki s, merni_edinici me, stoki_merni_ed sm where p.valuti_fk = v2.pk and pl.prodajbi_fk = p.pk and pl.stoki_fk = s.pk and pl.valuti_fk = v.pk and pl.stoki_merni_ed_fk = sm.pk and sm.merni_edinici_fk = me.pk and p.pk = '" + GlobalVars.Prodajbi.prodPK + "'";

                cmd.Connection.Open();
                OdbcDataReader reader = cmd.ExecuteReader();

                // Re-reads FiscalPrinter.fennerel, with the same layout as in the pay button, for
                // the model name, operator code, password and till number.
                StreamReader fs = File.OpenText("conf\\FiscalPrinter.fennerel");
                fs.ReadLine();
                string fsPrinter = fs.ReadLine();
                fs.ReadLine();
                string port = fs.ReadLine();
                fs.ReadLine();
                int baudRate = Convert.ToInt32(fs.ReadLine());
                fs.ReadLine();
                string operatorCode = fs.ReadLine();
                fs.ReadLine();
                string operatorPass = fs.ReadLine();
                fs.ReadLine();
                string tillnumber = fs.ReadLine();

                fs.Close();

                // Same fill and currency conversion as the FPrint path of the pay button, but on
                // the serial thread, and names keep their tabs.
                prod_list_count = 0;
                while (reader.Read())
                {
                    prod_list[prod_list_count].ime = (string)reader["ime"];
                    prod_list[prod_list_count].valutaIni = (string)reader["ini2"];
                    prod_list[prod_list_count].kolichestvo = (double)reader["kolichestvo"];
                    prod_list[prod_list_count].merni_ed = (string)reader["merni_ed"];
                    if ((string)reader["ini2"] == (string)reader["iniciali"])
                    {
                        prod_list[prod_list_count].ed_cena = (double)reader["ed_cena_dds"];
                        prod_list[prod_list_count].ed_cena = prod_list[prod_list_count].ed_cena - ((float)reader["otstypka_procent"] / 100.0f * prod_list[prod_list_count].ed_cena);
                    }
                    else
                    {
                        DateTime valutaDate = (DateTime)reader["data"];
                        if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and b.iniciali = '" + (string)reader["ini2"] + "' and c.iniciali ='" + (string)reader["iniciali"] + "'and a.data = '" + valutaDate.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") == 0)
                        {
                            if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)reader["ini2"] + "' and b.iniciali ='" + (string)reader["iniciali"] + "'and a.data = '" + valutaDate.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") == 0)
                            {
                                GlobalVars.prodPlasht.val1 = DataManip.SelectInt64("select pk from valuti where iniciali = '" + prod_list[prod_list_count].valutaIni + "'");
                                GlobalVars.prodPlasht.val2 = DataManip.SelectInt64("select pk from valuti where iniciali = '" + (string)reader["iniciali"] + "'");
                                GlobalVars.prodPlasht.dataProd = valutaDate;
                                // The comboKasi read and the rate dialog run on the UI thread
                                // through Invoke. Invoke waits until the dialog closes, so the
                                // rate checks below see a newly entered rate.
                                this.Invoke((MethodInvoker) delegate
                                {
                                GlobalVars.prodPlasht.rabMqsto = DataManip.SelectInt64("select rm.pk from rabotni_mesta rm, kasi k where k.rab_mesta_fk = rm.pk and k.reg_number = '" + comboKasi.Text.Substring(0, comboKasi.Text.IndexOf(". ")) + "'");
                                FiscKursoveZadai kursForm = new FiscKursoveZadai();
                                kursForm.FormClosed += new FormClosedEventHandler(formEnable2);
                                this.Enabled = false;
                                kursForm.ShowDialog();
                                });

                            }
                            if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)reader["ini2"] + "' and b.iniciali ='" + (string)reader["iniciali"] + "'and a.data = '" + valutaDate.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") > 0)
                            {
                                prod_list[prod_list_count].ed_cena = (double)reader["ed_cena_dds"] * DataManip.SelectDouble("select a.kurs_prodava from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)reader["ini2"] + "' and b.iniciali ='" + (string)reader["iniciali"] + "'and a.data = '" + valutaDate.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'");
                            }
                            else if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)reader["iniciali"] + "' and b.iniciali ='" + (string)reader["ini2"] + "'and a.data = '" + valutaDate.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") > 0)
                            {
                                prod_list[prod_list_count].ed_cena = (double)reader["ed_cena_dds"] / DataManip.SelectDouble("select a.kurs_prodava from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)reader["iniciali"] + "' and b.iniciali ='" + (string)reader["ini2"] + "'and a.data = '" + valutaDate.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'");
                            }
                        }
                        else if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)reader["ini2"] + "' and b.iniciali ='" + (string)reader["iniciali"] + "'and a.data = '" + valutaDate.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") > 0)
                        {
                            prod_list[prod_list_count].ed_cena = (double)reader["ed_cena_dds"] * DataManip.SelectDouble("select a.kurs_prodava from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)reader["ini2"] + "' and b.iniciali ='" + (string)reader["iniciali"] + "'and a.data = '" + valutaDate.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'");
                        }
                        else if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)reader["iniciali"] + "' and b.iniciali ='" + (string)reader["ini2"] + "'and a.data = '" + valutaDate.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") > 0)
                        {
                            prod_list[prod_list_count].ed_cena = (double)reader["ed_cena_dds"] / DataManip.SelectDouble("select a.kurs_prodava from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + (string)reader["iniciali"] + "' and b.iniciali ='" + (string)reader["ini2"] + "'and a.data = '" + valutaDate.Date.ToString("dd.MM.yyyy") + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'");
                        }

                        prod_list[prod_list_count].ed_cena = prod_list[prod_list_count].ed_cena - ((float)reader["otstypka_procent"] / 100.0f * prod_list[prod_list_count].ed_cena);
                    }
                    prod_list_count++;
                }

                if (fsPrinter == "Datecs FP-60" || fsPrinter == "Datecs FP-1000")
                {
                    // Both Datecs names use the DatecsFP60 builder here. The command order is:
                    // open a sale with the operator code, the password and "1"; one sale command
                    // per line; a payment command; a close command. The sleeps space the writes
                    // apart.
                    DatecsFP60 fp = new DatecsFP60();
                    serPort.Write(fp.otvoriProdajba(operatorCode, operatorPass, "1"), 0, fp.otvoriProdajba(operatorCode, operatorPass, "1").Length);
                    System.Threading.Thread.Sleep(100);
                    // taxGroup starts at 33 and goes up by one after each sale command and after
                    // the payment. Three lines use 33, 34 and 35, the payment 36 and the close 37.
                    // With an advance, the single line and the payment both use 33 and the close
                    // uses 34.
                    byte taxGroup = 33;
                    if (avans_sum <= 0)
                    {
                        for (int i = 0; i < prod_list_count; i++)
                        {
                            // The printed name is "name - unit", cut to 30 characters for this
                            // model.
                            string name = prod_list[i].ime + " - " + prod_list[i].merni_ed;
                            if (name.Length > 30)
                                name = name.Substring(0, 30);
                            serPort.Write(fp.prodaiArtikul(name, tillnumber, "+", prod_list[i].ed_cena, prod_list[i].kolichestvo, taxGroup), 0, fp.prodaiArtikul(name, tillnumber, "+", prod_list[i].ed_cena, prod_list[i].kolichestvo, taxGroup).Length);
                            taxGroup++;
                            System.Threading.Thread.Sleep(60);
                        }
                    }
                    else
                    {
                        // With an advance, the items are replaced by one line of quantity 1,
                        // priced at avans_sum and named with the account's reg number.
                        serPort.Write(fp.prodaiArtikul("Плащане по сметка: " + DataManip.SelectString("select s.reg_number from smetki s where s.pk = '" + GlobalVars.Prodajbi.smetki_fk + "'"), tillnumber, "+", avans_sum, 1, taxGroup), 0, fp.prodaiArtikul("Плащане по сметка: " + DataManip.SelectString("select s.reg_number from smetki s where s.pk = '" + GlobalVars.Prodajbi.smetki_fk + "'"), tillnumber, "+", avans_sum, 1, taxGroup).Length);

                    }
                    System.Threading.Thread.Sleep(80);
                    serPort.Write(fp.platiProdajba(taxGroup), 0, fp.platiProdajba(taxGroup).Length);
                    System.Threading.Thread.Sleep(200);
                    taxGroup++;
                    serPort.Write(fp.zatvoriProdajba(taxGroup), 0, fp.zatvoriProdajba(taxGroup).Length);
                    // Closing serPort and the connection here, then closing the form through
                    // Invoke, ends the Datecs flow; FormClosed then re-enables the parent.
                    serPort.Close();
                    cmd.Connection.Close();
                    // InvokeRequired is true on the serial thread, so the close is marshalled to
                    // the UI thread; when this runs on the UI thread, nothing closes here.
                    if (this.InvokeRequired)
                    {
                        MethodInvoker inv = delegate
                        {                        
                            this.Close();
                        };
                        this.Invoke(inv);

                    }
                }
                else if (fsPrinter == "Tremol")
                {
                    // This Tremol path writes the sale commands and a close command, with names
                    // cut to 36 characters. It sends no open or payment command and leaves
                    // serPort, the connection and the form open.
                    FiscalPrinters.Tremol fp = new FiscalPrinters.Tremol();
                    byte taxGroup = 33;
                    if (avans_sum <= 0)
                    {
                        for (int i = 0; i < prod_list_count; i++)
                        {
                            string name = prod_list[i].ime + " - " + prod_list[i].merni_ed;
                            if (name.Length > 36)
                                name = name.Substring(0, 36);
                            serPort.Write(fp.prodaiArtikul(name, tillnumber, "+", prod_list[i].ed_cena, prod_list[i].kolichestvo, taxGroup), 0, fp.prodaiArtikul(name, tillnumber, "+", prod_list[i].ed_cena, prod_list[i].kolichestvo, taxGroup).Length);
                            taxGroup++;
                            System.Threading.Thread.Sleep(60);
                        }
                    }
                    else
                    {
                        serPort.Write(fp.prodaiArtikul("Плащане по сметка: " + DataManip.SelectString("select s.reg_number from smetki s where s.pk = '" + GlobalVars.Prodajbi.smetki_fk + "'"), tillnumber, "+", avans_sum, 1, taxGroup), 0, fp.prodaiArtikul("Плащане по сметка: " + DataManip.SelectString("select s.reg_number from smetki s where s.pk = '" + GlobalVars.Prodajbi.smetki_fk + "'"), tillnumber, "+", avans_sum, 1, taxGroup).Length);
                    }
                    System.Threading.Thread.Sleep(80);
                    serPort.Write(fp.zatvoriProdajba(taxGroup), 0, fp.zatvoriProdajba(taxGroup).Length);
                }
                

                
            }
            else
            {
                // preplalnenaHartiq takes precedence when both flags are set. The messages are
                // shown from the serial thread and nothing is printed, while the payment row
                // stored by the pay button remains.
                if (preplalnenaHartiq)
                {
                    MessageBox.Show("Не можетe да издадете касов бон, поради запълване на електронната контролна лента. Нужно е да направите отчет с нулиране - Z и след това ще можете да издавате касови бонове.", "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (nqmaHartiq)
                {
                    MessageBox.Show("Не можете да издадете касов бон, защото във фискалния принтер няма хартия. Моля сложете нова ролка.", "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            
        }

        /// <summary>
        /// Shows the remaining sum minus the entered amount, computed only when textResto is
        /// clicked. With 70.00 remaining and 50.00 entered it shows 20.00; any exception ends in
        /// the catch message.
        /// </summary>
        private void textResto_Click(object sender, EventArgs e)
        {
            try
            {
                double ostat, plat, resto;
                Convertirane helper = new Convertirane();

                ostat = helper.stringToDouble(textOstSuma.Text);
                plat = helper.stringToDouble(textVBroi.Text);

                resto = ostat - plat;
                textResto.Text = helper.doubleToMoney(resto, 2);               

            }
            catch (Exception exce)
            {
                MessageBox.Show(exce.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
