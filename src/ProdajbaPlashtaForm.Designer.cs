using System.ComponentModel;
using System.Data.Odbc;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;

namespace EvteLin
{
    partial class ProdajbaPlashtaForm
    {
        private IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProdajbaPlashtaForm));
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
            this.dateTimePicker.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 13);
            this.label1.TabIndex = 1;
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
            this.groupBox2.Location = new System.Drawing.Point(145, 273);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(131, 107);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Плащане";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 64);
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
            this.label7.Size = new System.Drawing.Size(0, 13);
            this.label7.TabIndex = 4;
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
            this.textResto.Location = new System.Drawing.Point(6, 80);
            this.textResto.Name = "textResto";
            this.textResto.ReadOnly = true;
            this.textResto.Size = new System.Drawing.Size(119, 20);
            this.textResto.TabIndex = 2;
            this.textResto.Click += new System.EventHandler(this.textResto_Click);
            // 
            // textVBroi
            // 
            this.textVBroi.Location = new System.Drawing.Point(6, 40);
            this.textVBroi.MaxLength = 15;
            this.textVBroi.Name = "textVBroi";
            this.textVBroi.Size = new System.Drawing.Size(119, 20);
            this.textVBroi.TabIndex = 6;
            // 
            // buttonPlati
            // 
            this.buttonPlati.Image = global::EvteLin.Properties.Resources.money4;
            this.buttonPlati.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonPlati.Location = new System.Drawing.Point(9, 386);
            this.buttonPlati.Name = "buttonPlati";
            this.buttonPlati.Size = new System.Drawing.Size(93, 33);
            this.buttonPlati.TabIndex = 7;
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
            this.comboValuta.TabIndex = 2;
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
            this.radioVbroi.TabIndex = 3;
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
            this.radioSkarta.TabIndex = 4;
            this.radioSkarta.Text = "С карта";
            this.radioSkarta.UseVisualStyleBackColor = true;
            // 
            // radioBankTransfer
            // 
            this.radioBankTransfer.AutoSize = true;
            this.radioBankTransfer.Location = new System.Drawing.Point(147, 32);
            this.radioBankTransfer.Name = "radioBankTransfer";
            this.radioBankTransfer.Size = new System.Drawing.Size(102, 17);
            this.radioBankTransfer.TabIndex = 5;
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
            // ProdajbaPlashtaForm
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
            this.Name = "ProdajbaPlashtaForm";
            this.Text = "Плащане към продажба";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ProdajbaPlashtaForm_FormClosed);
            this.Load += new System.EventHandler(this.ProdajbaPlashtaForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DateTimePicker dateTimePicker;
        private Label label1;
        private DataGridView dataGridView1;
        private Label label2;
        private GroupBox groupBox1;
        private TextBox textOstSuma;
        private TextBox textPredPlasht;
        private TextBox textSmetka;
        private Label label5;
        private Label label4;
        private Label label3;
        private GroupBox groupBox2;
        private Label label8;
        private Label label7;
        private Label label6;
        private TextBox textResto;
        private TextBox textVBroi;
        private Button buttonPlati;
        private Button buttonClose;
        private ComboBox comboValuta;
        private Label label9;
        private RadioButton radioVbroi;
        private RadioButton radioSkarta;
        private RadioButton radioBankTransfer;
        private OdbcConnection con;
        private ComboBox comboMagazini;
        private ComboBox comboKasi;
        private Label label10;
        private Label label11;
        private CheckBox checkKasovaBelejka;
        private SerialPort serPort;
    }
}
