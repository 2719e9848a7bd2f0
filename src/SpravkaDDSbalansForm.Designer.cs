namespace EvteLin
{
    partial class SpravkaDDSbalansForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpravkaDDSbalansForm));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.dataGridView2 = new System.Windows.Forms.DataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dateTimeTo = new System.Windows.Forms.DateTimePicker();
            this.dateTimeFrom = new System.Windows.Forms.DateTimePicker();
            this.buttonMake = new System.Windows.Forms.Button();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.comboRazhodVid = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.checkRazhodi = new System.Windows.Forms.CheckBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.checkVryshtaniq = new System.Windows.Forms.CheckBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.checkPorPlat = new System.Windows.Forms.CheckBox();
            this.checkPorFakt = new System.Windows.Forms.CheckBox();
            this.checkPorychki = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.checkOfertaPlat = new System.Windows.Forms.CheckBox();
            this.checkOfertaFakt = new System.Windows.Forms.CheckBox();
            this.checkOferti = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.checkDostFakt = new System.Windows.Forms.CheckBox();
            this.checkDostPlat = new System.Windows.Forms.CheckBox();
            this.checkDost = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkProdFisc = new System.Windows.Forms.CheckBox();
            this.checkProdFakt = new System.Windows.Forms.CheckBox();
            this.checkProdPlat = new System.Windows.Forms.CheckBox();
            this.checkProdajbi = new System.Windows.Forms.CheckBox();
            this.checkBoxDo2Znak = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(2, 138);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.Size = new System.Drawing.Size(930, 339);
            this.dataGridView1.TabIndex = 0;
            // 
            // dataGridView2
            // 
            this.dataGridView2.AllowUserToAddRows = false;
            this.dataGridView2.AllowUserToDeleteRows = false;
            this.dataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView2.Location = new System.Drawing.Point(2, 483);
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.ReadOnly = true;
            this.dataGridView2.Size = new System.Drawing.Size(930, 76);
            this.dataGridView2.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.dateTimeTo);
            this.groupBox1.Controls.Add(this.dateTimeFrom);
            this.groupBox1.Controls.Add(this.buttonMake);
            this.groupBox1.Controls.Add(this.groupBox7);
            this.groupBox1.Controls.Add(this.groupBox6);
            this.groupBox1.Controls.Add(this.groupBox5);
            this.groupBox1.Controls.Add(this.groupBox4);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Location = new System.Drawing.Point(2, 1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(780, 131);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Филтри";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(599, 105);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 13);
            this.label2.TabIndex = 13;
            this.label2.Text = "До дата";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(601, 76);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 13);
            this.label1.TabIndex = 12;
            this.label1.Text = "От дата";
            // 
            // dateTimeTo
            // 
            this.dateTimeTo.Location = new System.Drawing.Point(647, 99);
            this.dateTimeTo.Name = "dateTimeTo";
            this.dateTimeTo.Size = new System.Drawing.Size(123, 20);
            this.dateTimeTo.TabIndex = 11;
            // 
            // dateTimeFrom
            // 
            this.dateTimeFrom.Location = new System.Drawing.Point(647, 71);
            this.dateTimeFrom.Name = "dateTimeFrom";
            this.dateTimeFrom.Size = new System.Drawing.Size(123, 20);
            this.dateTimeFrom.TabIndex = 0;
            // 
            // buttonMake
            // 
            this.buttonMake.Image = global::EvteLin.Properties.Resources.bar_chart;
            this.buttonMake.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonMake.Location = new System.Drawing.Point(676, 19);
            this.buttonMake.Name = "buttonMake";
            this.buttonMake.Size = new System.Drawing.Size(94, 37);
            this.buttonMake.TabIndex = 10;
            this.buttonMake.Text = "Направи  справка";
            this.buttonMake.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonMake.UseVisualStyleBackColor = true;
            this.buttonMake.Click += new System.EventHandler(this.buttonMake_Click);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.comboRazhodVid);
            this.groupBox7.Controls.Add(this.label3);
            this.groupBox7.Controls.Add(this.checkRazhodi);
            this.groupBox7.Location = new System.Drawing.Point(493, 11);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(91, 90);
            this.groupBox7.TabIndex = 9;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Разходи";
            // 
            // comboRazhodVid
            // 
            this.comboRazhodVid.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRazhodVid.FormattingEnabled = true;
            this.comboRazhodVid.Location = new System.Drawing.Point(0, 62);
            this.comboRazhodVid.Name = "comboRazhodVid";
            this.comboRazhodVid.Size = new System.Drawing.Size(85, 21);
            this.comboRazhodVid.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(0, 46);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(26, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Вид";
            // 
            // checkRazhodi
            // 
            this.checkRazhodi.AutoSize = true;
            this.checkRazhodi.Location = new System.Drawing.Point(6, 22);
            this.checkRazhodi.Name = "checkRazhodi";
            this.checkRazhodi.Size = new System.Drawing.Size(64, 17);
            this.checkRazhodi.TabIndex = 0;
            this.checkRazhodi.Text = "Включи";
            this.checkRazhodi.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.checkVryshtaniq);
            this.groupBox6.Location = new System.Drawing.Point(590, 11);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(80, 47);
            this.groupBox6.TabIndex = 8;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Връщания";
            // 
            // checkVryshtaniq
            // 
            this.checkVryshtaniq.AutoSize = true;
            this.checkVryshtaniq.Location = new System.Drawing.Point(12, 22);
            this.checkVryshtaniq.Name = "checkVryshtaniq";
            this.checkVryshtaniq.Size = new System.Drawing.Size(64, 17);
            this.checkVryshtaniq.TabIndex = 4;
            this.checkVryshtaniq.Text = "Включи";
            this.checkVryshtaniq.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.checkPorPlat);
            this.groupBox5.Controls.Add(this.checkPorFakt);
            this.groupBox5.Controls.Add(this.checkPorychki);
            this.groupBox5.Location = new System.Drawing.Point(377, 11);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(110, 114);
            this.groupBox5.TabIndex = 7;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Поръчки";
            // 
            // checkPorPlat
            // 
            this.checkPorPlat.AutoSize = true;
            this.checkPorPlat.Location = new System.Drawing.Point(6, 65);
            this.checkPorPlat.Name = "checkPorPlat";
            this.checkPorPlat.Size = new System.Drawing.Size(97, 17);
            this.checkPorPlat.TabIndex = 5;
            this.checkPorPlat.Text = "Само платени";
            this.checkPorPlat.UseVisualStyleBackColor = true;
            // 
            // checkPorFakt
            // 
            this.checkPorFakt.AutoSize = true;
            this.checkPorFakt.Location = new System.Drawing.Point(6, 42);
            this.checkPorFakt.Name = "checkPorFakt";
            this.checkPorFakt.Size = new System.Drawing.Size(88, 17);
            this.checkPorFakt.TabIndex = 4;
            this.checkPorFakt.Text = "Само с фак.";
            this.checkPorFakt.UseVisualStyleBackColor = true;
            // 
            // checkPorychki
            // 
            this.checkPorychki.AutoSize = true;
            this.checkPorychki.Location = new System.Drawing.Point(6, 19);
            this.checkPorychki.Name = "checkPorychki";
            this.checkPorychki.Size = new System.Drawing.Size(64, 17);
            this.checkPorychki.TabIndex = 3;
            this.checkPorychki.Text = "Включи";
            this.checkPorychki.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.checkOfertaPlat);
            this.groupBox4.Controls.Add(this.checkOfertaFakt);
            this.groupBox4.Controls.Add(this.checkOferti);
            this.groupBox4.Location = new System.Drawing.Point(265, 11);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(106, 114);
            this.groupBox4.TabIndex = 6;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Оферти";
            // 
            // checkOfertaPlat
            // 
            this.checkOfertaPlat.AutoSize = true;
            this.checkOfertaPlat.Location = new System.Drawing.Point(6, 65);
            this.checkOfertaPlat.Name = "checkOfertaPlat";
            this.checkOfertaPlat.Size = new System.Drawing.Size(97, 17);
            this.checkOfertaPlat.TabIndex = 4;
            this.checkOfertaPlat.Text = "Само платени";
            this.checkOfertaPlat.UseVisualStyleBackColor = true;
            // 
            // checkOfertaFakt
            // 
            this.checkOfertaFakt.AutoSize = true;
            this.checkOfertaFakt.Location = new System.Drawing.Point(6, 42);
            this.checkOfertaFakt.Name = "checkOfertaFakt";
            this.checkOfertaFakt.Size = new System.Drawing.Size(88, 17);
            this.checkOfertaFakt.TabIndex = 3;
            this.checkOfertaFakt.Text = "Само с фак.";
            this.checkOfertaFakt.UseVisualStyleBackColor = true;
            // 
            // checkOferti
            // 
            this.checkOferti.AutoSize = true;
            this.checkOferti.Location = new System.Drawing.Point(6, 21);
            this.checkOferti.Name = "checkOferti";
            this.checkOferti.Size = new System.Drawing.Size(64, 17);
            this.checkOferti.TabIndex = 2;
            this.checkOferti.Text = "Включи";
            this.checkOferti.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.checkDostFakt);
            this.groupBox3.Controls.Add(this.checkDostPlat);
            this.groupBox3.Controls.Add(this.checkDost);
            this.groupBox3.Location = new System.Drawing.Point(156, 11);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(103, 114);
            this.groupBox3.TabIndex = 5;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Доставки";
            // 
            // checkDostFakt
            // 
            this.checkDostFakt.AutoSize = true;
            this.checkDostFakt.Location = new System.Drawing.Point(6, 65);
            this.checkDostFakt.Name = "checkDostFakt";
            this.checkDostFakt.Size = new System.Drawing.Size(88, 17);
            this.checkDostFakt.TabIndex = 6;
            this.checkDostFakt.Text = "Само с фак.";
            this.checkDostFakt.UseVisualStyleBackColor = true;
            // 
            // checkDostPlat
            // 
            this.checkDostPlat.AutoSize = true;
            this.checkDostPlat.Location = new System.Drawing.Point(6, 42);
            this.checkDostPlat.Name = "checkDostPlat";
            this.checkDostPlat.Size = new System.Drawing.Size(97, 17);
            this.checkDostPlat.TabIndex = 2;
            this.checkDostPlat.Text = "Само платени";
            this.checkDostPlat.UseVisualStyleBackColor = true;
            // 
            // checkDost
            // 
            this.checkDost.AutoSize = true;
            this.checkDost.Location = new System.Drawing.Point(6, 19);
            this.checkDost.Name = "checkDost";
            this.checkDost.Size = new System.Drawing.Size(64, 17);
            this.checkDost.TabIndex = 1;
            this.checkDost.Text = "Включи";
            this.checkDost.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.checkProdFisc);
            this.groupBox2.Controls.Add(this.checkProdFakt);
            this.groupBox2.Controls.Add(this.checkProdPlat);
            this.groupBox2.Controls.Add(this.checkProdajbi);
            this.groupBox2.Location = new System.Drawing.Point(6, 11);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(146, 114);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Продажби";
            // 
            // checkProdFisc
            // 
            this.checkProdFisc.AutoSize = true;
            this.checkProdFisc.Location = new System.Drawing.Point(6, 88);
            this.checkProdFisc.Name = "checkProdFisc";
            this.checkProdFisc.Size = new System.Drawing.Size(140, 17);
            this.checkProdFisc.TabIndex = 3;
            this.checkProdFisc.Text = "Само с изд. касов бон";
            this.checkProdFisc.UseVisualStyleBackColor = true;
            // 
            // checkProdFakt
            // 
            this.checkProdFakt.AutoSize = true;
            this.checkProdFakt.Location = new System.Drawing.Point(6, 65);
            this.checkProdFakt.Name = "checkProdFakt";
            this.checkProdFakt.Size = new System.Drawing.Size(131, 17);
            this.checkProdFakt.TabIndex = 2;
            this.checkProdFakt.Text = "Само с фак. към тях";
            this.checkProdFakt.UseVisualStyleBackColor = true;
            // 
            // checkProdPlat
            // 
            this.checkProdPlat.AutoSize = true;
            this.checkProdPlat.Location = new System.Drawing.Point(6, 42);
            this.checkProdPlat.Name = "checkProdPlat";
            this.checkProdPlat.Size = new System.Drawing.Size(97, 17);
            this.checkProdPlat.TabIndex = 1;
            this.checkProdPlat.Text = "Само платени";
            this.checkProdPlat.UseVisualStyleBackColor = true;
            // 
            // checkProdajbi
            // 
            this.checkProdajbi.AutoSize = true;
            this.checkProdajbi.Location = new System.Drawing.Point(6, 19);
            this.checkProdajbi.Name = "checkProdajbi";
            this.checkProdajbi.Size = new System.Drawing.Size(64, 17);
            this.checkProdajbi.TabIndex = 0;
            this.checkProdajbi.Text = "Включи";
            this.checkProdajbi.UseVisualStyleBackColor = true;
            // 
            // checkBoxDo2Znak
            // 
            this.checkBoxDo2Znak.AutoSize = true;
            this.checkBoxDo2Znak.Checked = true;
            this.checkBoxDo2Znak.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxDo2Znak.Location = new System.Drawing.Point(788, 12);
            this.checkBoxDo2Znak.Name = "checkBoxDo2Znak";
            this.checkBoxDo2Znak.Size = new System.Drawing.Size(144, 17);
            this.checkBoxDo2Znak.TabIndex = 16;
            this.checkBoxDo2Znak.Text = "Закръгление до 2 знак";
            this.checkBoxDo2Znak.UseVisualStyleBackColor = true;
            // 
            // SpravkaDDSbalansForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(931, 562);
            this.Controls.Add(this.checkBoxDo2Znak);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.dataGridView2);
            this.Controls.Add(this.dataGridView1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "SpravkaDDSbalansForm";
            this.Text = "Справка баланс по ДДС";
            this.Load += new System.EventHandler(this.SpravkaDDSbalansForm_Load);
            this.SizeChanged += new System.EventHandler(this.SpravkaDDSbalansForm_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridView dataGridView2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox checkProdajbi;
        private System.Windows.Forms.CheckBox checkPorychki;
        private System.Windows.Forms.CheckBox checkOferti;
        private System.Windows.Forms.CheckBox checkDost;
        private System.Windows.Forms.CheckBox checkVryshtaniq;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox checkProdFisc;
        private System.Windows.Forms.CheckBox checkProdFakt;
        private System.Windows.Forms.CheckBox checkProdPlat;
        private System.Windows.Forms.CheckBox checkDostFakt;
        private System.Windows.Forms.CheckBox checkDostPlat;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.CheckBox checkPorFakt;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox checkOfertaFakt;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Button buttonMake;
        private System.Windows.Forms.CheckBox checkRazhodi;
        private System.Windows.Forms.CheckBox checkOfertaPlat;
        private System.Windows.Forms.CheckBox checkPorPlat;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dateTimeTo;
        private System.Windows.Forms.DateTimePicker dateTimeFrom;
        private System.Windows.Forms.ComboBox comboRazhodVid;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox checkBoxDo2Znak;
    }
}
