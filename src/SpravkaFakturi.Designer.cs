namespace EvteLin
{
    partial class SpravkaFakturi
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpravkaFakturi));
            this.groupKochan = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.comboNachin = new System.Windows.Forms.ComboBox();
            this.checkBoxDo2Znak = new System.Windows.Forms.CheckBox();
            this.radioKreditni = new System.Windows.Forms.RadioButton();
            this.radioFakt = new System.Windows.Forms.RadioButton();
            this.comboKochan = new System.Windows.Forms.ComboBox();
            this.buttonKreditno = new System.Windows.Forms.Button();
            this.buttonLoadFakt = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textPNomer = new System.Windows.Forms.TextBox();
            this.textFNomer = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dateTo = new System.Windows.Forms.DateTimePicker();
            this.dateFrom = new System.Windows.Forms.DateTimePicker();
            this.dataGridFakturi = new System.Windows.Forms.DataGridView();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.buttonMake = new System.Windows.Forms.Button();
            this.groupKochan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridFakturi)).BeginInit();
            this.SuspendLayout();
            // 
            // groupKochan
            // 
            this.groupKochan.Controls.Add(this.label5);
            this.groupKochan.Controls.Add(this.comboNachin);
            this.groupKochan.Controls.Add(this.checkBoxDo2Znak);
            this.groupKochan.Controls.Add(this.radioKreditni);
            this.groupKochan.Controls.Add(this.radioFakt);
            this.groupKochan.Controls.Add(this.comboKochan);
            this.groupKochan.Controls.Add(this.buttonKreditno);
            this.groupKochan.Controls.Add(this.buttonLoadFakt);
            this.groupKochan.Controls.Add(this.label4);
            this.groupKochan.Controls.Add(this.label3);
            this.groupKochan.Controls.Add(this.textPNomer);
            this.groupKochan.Controls.Add(this.textFNomer);
            this.groupKochan.Controls.Add(this.label2);
            this.groupKochan.Controls.Add(this.label1);
            this.groupKochan.Controls.Add(this.dateTo);
            this.groupKochan.Controls.Add(this.dateFrom);
            this.groupKochan.Controls.Add(this.buttonMake);
            this.groupKochan.Location = new System.Drawing.Point(3, 2);
            this.groupKochan.Name = "groupKochan";
            this.groupKochan.Size = new System.Drawing.Size(778, 103);
            this.groupKochan.TabIndex = 0;
            this.groupKochan.TabStop = false;
            this.groupKochan.Text = "Филтри";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(281, 61);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(101, 13);
            this.label5.TabIndex = 18;
            this.label5.Text = "Начин на плащане";
            // 
            // comboNachin
            // 
            this.comboNachin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboNachin.FormattingEnabled = true;
            this.comboNachin.Location = new System.Drawing.Point(284, 77);
            this.comboNachin.Name = "comboNachin";
            this.comboNachin.Size = new System.Drawing.Size(123, 21);
            this.comboNachin.TabIndex = 17;
            // 
            // checkBoxDo2Znak
            // 
            this.checkBoxDo2Znak.AutoSize = true;
            this.checkBoxDo2Znak.Checked = true;
            this.checkBoxDo2Znak.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxDo2Znak.Location = new System.Drawing.Point(520, 13);
            this.checkBoxDo2Znak.Name = "checkBoxDo2Znak";
            this.checkBoxDo2Znak.Size = new System.Drawing.Size(144, 17);
            this.checkBoxDo2Znak.TabIndex = 16;
            this.checkBoxDo2Znak.Text = "Закръгление до 2 знак";
            this.checkBoxDo2Znak.UseVisualStyleBackColor = true;
            // 
            // radioKreditni
            // 
            this.radioKreditni.AutoSize = true;
            this.radioKreditni.Location = new System.Drawing.Point(275, 36);
            this.radioKreditni.Name = "radioKreditni";
            this.radioKreditni.Size = new System.Drawing.Size(123, 17);
            this.radioKreditni.TabIndex = 14;
            this.radioKreditni.Text = "Кредитни известия";
            this.radioKreditni.UseVisualStyleBackColor = true;
            // 
            // radioFakt
            // 
            this.radioFakt.AutoSize = true;
            this.radioFakt.Checked = true;
            this.radioFakt.Location = new System.Drawing.Point(275, 13);
            this.radioFakt.Name = "radioFakt";
            this.radioFakt.Size = new System.Drawing.Size(70, 17);
            this.radioFakt.TabIndex = 13;
            this.radioFakt.TabStop = true;
            this.radioFakt.Text = "Фактури";
            this.radioFakt.UseVisualStyleBackColor = true;
            // 
            // comboKochan
            // 
            this.comboKochan.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboKochan.DropDownWidth = 100;
            this.comboKochan.FormattingEnabled = true;
            this.comboKochan.Location = new System.Drawing.Point(609, 69);
            this.comboKochan.Name = "comboKochan";
            this.comboKochan.Size = new System.Drawing.Size(55, 21);
            this.comboKochan.TabIndex = 12;
            // 
            // buttonKreditno
            // 
            this.buttonKreditno.Location = new System.Drawing.Point(512, 61);
            this.buttonKreditno.Name = "buttonKreditno";
            this.buttonKreditno.Size = new System.Drawing.Size(91, 34);
            this.buttonKreditno.TabIndex = 11;
            this.buttonKreditno.Text = "Издай кредитно";
            this.buttonKreditno.UseVisualStyleBackColor = true;
            this.buttonKreditno.Click += new System.EventHandler(this.buttonKreditno_Click);
            // 
            // buttonLoadFakt
            // 
            this.buttonLoadFakt.Location = new System.Drawing.Point(670, 61);
            this.buttonLoadFakt.Name = "buttonLoadFakt";
            this.buttonLoadFakt.Size = new System.Drawing.Size(102, 34);
            this.buttonLoadFakt.TabIndex = 10;
            this.buttonLoadFakt.Text = "Зареди Фактура";
            this.buttonLoadFakt.UseVisualStyleBackColor = true;
            this.buttonLoadFakt.Click += new System.EventHandler(this.buttonLoadFakt_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(166, 61);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(94, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Номер продажба";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(166, 13);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(86, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Номер фактура";
            // 
            // textPNomer
            // 
            this.textPNomer.Location = new System.Drawing.Point(169, 77);
            this.textPNomer.Name = "textPNomer";
            this.textPNomer.Size = new System.Drawing.Size(100, 20);
            this.textPNomer.TabIndex = 7;
            // 
            // textFNomer
            // 
            this.textFNomer.Location = new System.Drawing.Point(169, 29);
            this.textFNomer.Name = "textFNomer";
            this.textFNomer.Size = new System.Drawing.Size(100, 20);
            this.textFNomer.TabIndex = 6;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 61);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Крайна дата";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Начална дата";
            // 
            // dateTo
            // 
            this.dateTo.Location = new System.Drawing.Point(6, 77);
            this.dateTo.Name = "dateTo";
            this.dateTo.Size = new System.Drawing.Size(147, 20);
            this.dateTo.TabIndex = 3;
            // 
            // dateFrom
            // 
            this.dateFrom.Location = new System.Drawing.Point(6, 29);
            this.dateFrom.Name = "dateFrom";
            this.dateFrom.Size = new System.Drawing.Size(147, 20);
            this.dateFrom.TabIndex = 2;
            // 
            // dataGridFakturi
            // 
            this.dataGridFakturi.AllowUserToAddRows = false;
            this.dataGridFakturi.AllowUserToDeleteRows = false;
            this.dataGridFakturi.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridFakturi.Location = new System.Drawing.Point(3, 111);
            this.dataGridFakturi.Name = "dataGridFakturi";
            this.dataGridFakturi.ReadOnly = true;
            this.dataGridFakturi.Size = new System.Drawing.Size(778, 426);
            this.dataGridFakturi.TabIndex = 1;
            this.dataGridFakturi.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridFakturi_CellContentDoubleClick);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new System.Drawing.Point(0, 540);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(784, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // buttonMake
            // 
            this.buttonMake.Image = global::EvteLin.Properties.Resources.bar_chart;
            this.buttonMake.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonMake.Location = new System.Drawing.Point(670, 10);
            this.buttonMake.Name = "buttonMake";
            this.buttonMake.Size = new System.Drawing.Size(102, 39);
            this.buttonMake.TabIndex = 0;
            this.buttonMake.Text = "Направи  справка";
            this.buttonMake.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonMake.UseVisualStyleBackColor = true;
            this.buttonMake.Click += new System.EventHandler(this.buttonMake_Click);
            // 
            // SpravkaFakturi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.dataGridFakturi);
            this.Controls.Add(this.groupKochan);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SpravkaFakturi";
            this.Text = "Справка фактури";
            this.Load += new System.EventHandler(this.SpravkaFakturi_Load);
            this.SizeChanged += new System.EventHandler(this.SpravkaFakturi_SizeChanged);
            this.groupKochan.ResumeLayout(false);
            this.groupKochan.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridFakturi)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox groupKochan;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textPNomer;
        private System.Windows.Forms.TextBox textFNomer;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dateTo;
        private System.Windows.Forms.DateTimePicker dateFrom;
        private System.Windows.Forms.Button buttonMake;
        private System.Windows.Forms.DataGridView dataGridFakturi;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.Button buttonLoadFakt;
        private System.Windows.Forms.Button buttonKreditno;
        private System.Windows.Forms.ComboBox comboKochan;
        private System.Windows.Forms.RadioButton radioKreditni;
        private System.Windows.Forms.RadioButton radioFakt;
        private System.Windows.Forms.CheckBox checkBoxDo2Znak;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox comboNachin;
    }
}
