namespace EvteLin
{
    partial class DostValKursoveZadai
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DostValKursoveZadai));
            this.dateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.labelDate = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textbroi1 = new System.Windows.Forms.TextBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.labelKupuva = new System.Windows.Forms.Label();
            this.textKupuva = new System.Windows.Forms.TextBox();
            this.labelProdava = new System.Windows.Forms.Label();
            this.textProdava = new System.Windows.Forms.TextBox();
            this.labelKomentar = new System.Windows.Forms.Label();
            this.textKomentar = new System.Windows.Forms.TextBox();
            this.buttonEnter = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelInfo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // dateTimePicker
            // 
            this.dateTimePicker.Location = new System.Drawing.Point(12, 31);
            this.dateTimePicker.Name = "dateTimePicker";
            this.dateTimePicker.Size = new System.Drawing.Size(78, 20);
            this.dateTimePicker.TabIndex = 1;
            // 
            // labelDate
            // 
            this.labelDate.AutoSize = true;
            this.labelDate.Location = new System.Drawing.Point(12, 15);
            this.labelDate.Name = "labelDate";
            this.labelDate.Size = new System.Drawing.Size(33, 13);
            this.labelDate.TabIndex = 0;
            this.labelDate.Text = "Дата";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 74);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Цена за";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(164, 74);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(13, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "в";
            // 
            // textbroi1
            // 
            this.textbroi1.Location = new System.Drawing.Point(66, 71);
            this.textbroi1.MaxLength = 10;
            this.textbroi1.Name = "textbroi1";
            this.textbroi1.Size = new System.Drawing.Size(38, 20);
            this.textbroi1.TabIndex = 2;
            this.textbroi1.Text = "1";
            this.textbroi1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(110, 71);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(48, 21);
            this.comboBox1.TabIndex = 3;
            // 
            // comboBox2
            // 
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new System.Drawing.Point(183, 71);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(50, 21);
            this.comboBox2.TabIndex = 4;
            // 
            // labelKupuva
            // 
            this.labelKupuva.AutoSize = true;
            this.labelKupuva.Location = new System.Drawing.Point(9, 108);
            this.labelKupuva.Name = "labelKupuva";
            this.labelKupuva.Size = new System.Drawing.Size(68, 13);
            this.labelKupuva.TabIndex = 0;
            this.labelKupuva.Text = "Курс купува";
            // 
            // textKupuva
            // 
            this.textKupuva.Location = new System.Drawing.Point(12, 125);
            this.textKupuva.MaxLength = 15;
            this.textKupuva.Name = "textKupuva";
            this.textKupuva.Size = new System.Drawing.Size(115, 20);
            this.textKupuva.TabIndex = 5;
            // 
            // labelProdava
            // 
            this.labelProdava.AutoSize = true;
            this.labelProdava.Location = new System.Drawing.Point(130, 108);
            this.labelProdava.Name = "labelProdava";
            this.labelProdava.Size = new System.Drawing.Size(76, 13);
            this.labelProdava.TabIndex = 0;
            this.labelProdava.Text = "Курс продава";
            // 
            // textProdava
            // 
            this.textProdava.Location = new System.Drawing.Point(133, 124);
            this.textProdava.MaxLength = 15;
            this.textProdava.Name = "textProdava";
            this.textProdava.Size = new System.Drawing.Size(119, 20);
            this.textProdava.TabIndex = 6;
            // 
            // labelKomentar
            // 
            this.labelKomentar.AutoSize = true;
            this.labelKomentar.Location = new System.Drawing.Point(9, 152);
            this.labelKomentar.Name = "labelKomentar";
            this.labelKomentar.Size = new System.Drawing.Size(57, 13);
            this.labelKomentar.TabIndex = 0;
            this.labelKomentar.Text = "Коментар";
            // 
            // textKomentar
            // 
            this.textKomentar.Location = new System.Drawing.Point(12, 168);
            this.textKomentar.MaxLength = 80;
            this.textKomentar.Name = "textKomentar";
            this.textKomentar.Size = new System.Drawing.Size(240, 20);
            this.textKomentar.TabIndex = 7;
            // 
            // buttonEnter
            // 
            this.buttonEnter.Location = new System.Drawing.Point(10, 194);
            this.buttonEnter.Name = "buttonEnter";
            this.buttonEnter.Size = new System.Drawing.Size(56, 23);
            this.buttonEnter.TabIndex = 8;
            this.buttonEnter.Text = "Въведи";
            this.buttonEnter.UseVisualStyleBackColor = true;
            this.buttonEnter.Click += new System.EventHandler(this.buttonEnter_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(195, 194);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(57, 23);
            this.buttonCancel.TabIndex = 9;
            this.buttonCancel.Text = "Затвори";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // labelInfo
            // 
            this.labelInfo.AutoSize = true;
            this.labelInfo.Location = new System.Drawing.Point(107, 15);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(0, 13);
            this.labelInfo.TabIndex = 15;
            this.labelInfo.Click += new System.EventHandler(this.labelInfo_Click);
            // 
            // DostValKursoveZadai
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(264, 232);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonEnter);
            this.Controls.Add(this.textKomentar);
            this.Controls.Add(this.labelKomentar);
            this.Controls.Add(this.textProdava);
            this.Controls.Add(this.labelProdava);
            this.Controls.Add(this.textKupuva);
            this.Controls.Add(this.labelKupuva);
            this.Controls.Add(this.comboBox2);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.textbroi1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelDate);
            this.Controls.Add(this.dateTimePicker);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DostValKursoveZadai";
            this.Text = "Валутни курсове";
            this.Load += new System.EventHandler(this.DostValKursoveZadai_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DostValKursoveZadai_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DateTimePicker dateTimePicker;
        private System.Windows.Forms.Label labelDate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textbroi1;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.Label labelKupuva;
        private System.Windows.Forms.TextBox textKupuva;
        private System.Windows.Forms.Label labelProdava;
        private System.Windows.Forms.TextBox textProdava;
        private System.Windows.Forms.Label labelKomentar;
        private System.Windows.Forms.TextBox textKomentar;
        private System.Windows.Forms.Button buttonEnter;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label labelInfo;
    }
}
