namespace EvteLin
{
    partial class KasoviOperaciiForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KasoviOperaciiForm));
            this.comboVid = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dateTime = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.comboKasaEdno = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.comboKasaDve = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboMagazin2 = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.comboMagazin1 = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textKolichestvo = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.comboValuta = new System.Windows.Forms.ComboBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.comboRabotnik = new System.Windows.Forms.ComboBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.comboVzetOt = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textKomentar = new System.Windows.Forms.TextBox();
            this.textPrichina = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.dataGrid = new System.Windows.Forms.DataGridView();
            this.con = new System.Data.Odbc.OdbcConnection();
            this.com = new System.Data.Odbc.OdbcCommand();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.buttonSpravka = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.принтирайToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PrihodenOrderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboVid
            // 
            this.comboVid.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboVid.FormattingEnabled = true;
            this.comboVid.Location = new System.Drawing.Point(6, 35);
            this.comboVid.Name = "comboVid";
            this.comboVid.Size = new System.Drawing.Size(121, 21);
            this.comboVid.TabIndex = 1;
            this.comboVid.SelectedIndexChanged += new System.EventHandler(this.comboVid_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Вид операция";
            // 
            // dateTime
            // 
            this.dateTime.Location = new System.Drawing.Point(6, 78);
            this.dateTime.Name = "dateTime";
            this.dateTime.Size = new System.Drawing.Size(121, 20);
            this.dateTime.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 62);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(33, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Дата";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(142, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Каса едно";
            // 
            // comboKasaEdno
            // 
            this.comboKasaEdno.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboKasaEdno.Enabled = false;
            this.comboKasaEdno.FormattingEnabled = true;
            this.comboKasaEdno.Location = new System.Drawing.Point(145, 36);
            this.comboKasaEdno.Name = "comboKasaEdno";
            this.comboKasaEdno.Size = new System.Drawing.Size(121, 21);
            this.comboKasaEdno.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(142, 63);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Каса две";
            // 
            // comboKasaDve
            // 
            this.comboKasaDve.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboKasaDve.Enabled = false;
            this.comboKasaDve.FormattingEnabled = true;
            this.comboKasaDve.Location = new System.Drawing.Point(145, 78);
            this.comboKasaDve.Name = "comboKasaDve";
            this.comboKasaDve.Size = new System.Drawing.Size(121, 21);
            this.comboKasaDve.TabIndex = 6;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.comboMagazin2);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.comboMagazin1);
            this.groupBox1.Controls.Add(this.comboKasaDve);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.comboKasaEdno);
            this.groupBox1.Location = new System.Drawing.Point(162, 27);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(272, 103);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Информация за каси";
            // 
            // comboMagazin2
            // 
            this.comboMagazin2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMagazin2.Enabled = false;
            this.comboMagazin2.FormattingEnabled = true;
            this.comboMagazin2.Location = new System.Drawing.Point(6, 78);
            this.comboMagazin2.Name = "comboMagazin2";
            this.comboMagazin2.Size = new System.Drawing.Size(133, 21);
            this.comboMagazin2.TabIndex = 5;
            this.comboMagazin2.SelectedIndexChanged += new System.EventHandler(this.comboMagazin2_SelectedIndexChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(3, 63);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(51, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "Магазин";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(3, 20);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(51, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "Магазин";
            // 
            // comboMagazin1
            // 
            this.comboMagazin1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMagazin1.FormattingEnabled = true;
            this.comboMagazin1.Location = new System.Drawing.Point(6, 36);
            this.comboMagazin1.Name = "comboMagazin1";
            this.comboMagazin1.Size = new System.Drawing.Size(133, 21);
            this.comboMagazin1.TabIndex = 3;
            this.comboMagazin1.SelectedIndexChanged += new System.EventHandler(this.comboMagazin1_SelectedIndexChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.textKolichestvo);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.comboValuta);
            this.groupBox2.Location = new System.Drawing.Point(440, 27);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(139, 103);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Сума";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 20);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(93, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Количество пари";
            // 
            // textKolichestvo
            // 
            this.textKolichestvo.Location = new System.Drawing.Point(6, 36);
            this.textKolichestvo.MaxLength = 15;
            this.textKolichestvo.Name = "textKolichestvo";
            this.textKolichestvo.Size = new System.Drawing.Size(121, 20);
            this.textKolichestvo.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 62);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(42, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Валута";
            // 
            // comboValuta
            // 
            this.comboValuta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboValuta.FormattingEnabled = true;
            this.comboValuta.Location = new System.Drawing.Point(6, 78);
            this.comboValuta.Name = "comboValuta";
            this.comboValuta.Size = new System.Drawing.Size(53, 21);
            this.comboValuta.TabIndex = 8;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.comboVid);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.dateTime);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Location = new System.Drawing.Point(12, 27);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(144, 103);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Общо";
            // 
            // comboRabotnik
            // 
            this.comboRabotnik.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRabotnik.FormattingEnabled = true;
            this.comboRabotnik.Location = new System.Drawing.Point(6, 35);
            this.comboRabotnik.Name = "comboRabotnik";
            this.comboRabotnik.Size = new System.Drawing.Size(121, 21);
            this.comboRabotnik.TabIndex = 9;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label12);
            this.groupBox4.Controls.Add(this.comboVzetOt);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Controls.Add(this.comboRabotnik);
            this.groupBox4.Location = new System.Drawing.Point(585, 27);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(137, 103);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Направена от";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 65);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(105, 13);
            this.label12.TabIndex = 0;
            this.label12.Text = "Оборотът е взет от";
            // 
            // comboVzetOt
            // 
            this.comboVzetOt.FormattingEnabled = true;
            this.comboVzetOt.Location = new System.Drawing.Point(6, 81);
            this.comboVzetOt.MaxLength = 60;
            this.comboVzetOt.Name = "comboVzetOt";
            this.comboVzetOt.Size = new System.Drawing.Size(121, 21);
            this.comboVzetOt.TabIndex = 10;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 20);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(56, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Служител";
            // 
            // textKomentar
            // 
            this.textKomentar.Location = new System.Drawing.Point(18, 152);
            this.textKomentar.MaxLength = 80;
            this.textKomentar.Name = "textKomentar";
            this.textKomentar.Size = new System.Drawing.Size(190, 20);
            this.textKomentar.TabIndex = 11;
            // 
            // textPrichina
            // 
            this.textPrichina.Location = new System.Drawing.Point(230, 152);
            this.textPrichina.MaxLength = 80;
            this.textPrichina.Name = "textPrichina";
            this.textPrichina.Size = new System.Drawing.Size(216, 20);
            this.textPrichina.TabIndex = 12;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(18, 136);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(50, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "Причина";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(227, 136);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(57, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = "Коментар";
            // 
            // dataGrid
            // 
            this.dataGrid.AllowUserToAddRows = false;
            this.dataGrid.AllowUserToDeleteRows = false;
            this.dataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGrid.Location = new System.Drawing.Point(0, 185);
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.ReadOnly = true;
            this.dataGrid.Size = new System.Drawing.Size(784, 352);
            this.dataGrid.TabIndex = 0;
            // 
            // buttonAdd
            // 
            this.buttonAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonAdd.Image = global::EvteLin.Properties.Resources.add_small;
            this.buttonAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonAdd.Location = new System.Drawing.Point(464, 143);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(103, 36);
            this.buttonAdd.TabIndex = 13;
            this.buttonAdd.Text = "Добави   ";
            this.buttonAdd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonRemove
            // 
            this.buttonRemove.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonRemove.Image = global::EvteLin.Properties.Resources.remove_small;
            this.buttonRemove.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonRemove.Location = new System.Drawing.Point(573, 143);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(103, 36);
            this.buttonRemove.TabIndex = 14;
            this.buttonRemove.Text = "Премахни";
            this.buttonRemove.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // button1
            // 
            this.button1.Image = global::EvteLin.Properties.Resources.save;
            this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button1.Location = new System.Drawing.Point(682, 143);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(91, 36);
            this.button1.TabIndex = 15;
            this.button1.Text = "Запази ";
            this.button1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new System.Drawing.Point(0, 540);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(784, 22);
            this.statusStrip1.TabIndex = 21;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // buttonSpravka
            // 
            this.buttonSpravka.Location = new System.Drawing.Point(325, 123);
            this.buttonSpravka.Name = "buttonSpravka";
            this.buttonSpravka.Size = new System.Drawing.Size(75, 23);
            this.buttonSpravka.TabIndex = 22;
            this.buttonSpravka.Text = "Справка";
            this.buttonSpravka.UseVisualStyleBackColor = true;
            this.buttonSpravka.Visible = false;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.принтирайToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(784, 24);
            this.menuStrip1.TabIndex = 23;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // принтирайToolStripMenuItem
            // 
            this.принтирайToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PrihodenOrderToolStripMenuItem});
            this.принтирайToolStripMenuItem.Name = "принтирайToolStripMenuItem";
            this.принтирайToolStripMenuItem.Size = new System.Drawing.Size(81, 20);
            this.принтирайToolStripMenuItem.Text = "Принтирай";
            // 
            // PrihodenOrderToolStripMenuItem
            // 
            this.PrihodenOrderToolStripMenuItem.Name = "PrihodenOrderToolStripMenuItem";
            this.PrihodenOrderToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.PrihodenOrderToolStripMenuItem.Text = "Приходен/Разходен ордер";
            this.PrihodenOrderToolStripMenuItem.Click += new System.EventHandler(this.PrihodenOrderToolStripMenuItem_Click);
            // 
            // KasoviOperaciiForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.buttonSpravka);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.buttonRemove);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.dataGrid);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.textPrichina);
            this.Controls.Add(this.textKomentar);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "KasoviOperaciiForm";
            this.Text = "Касови операции";
            this.Load += new System.EventHandler(this.KasoviOperaciiForm_Load);
            this.SizeChanged += new System.EventHandler(this.KasoviOperaciiForm_SizeChanged);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox comboVid;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dateTime;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboKasaEdno;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboKasaDve;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox comboValuta;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textKolichestvo;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ComboBox comboRabotnik;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textKomentar;
        private System.Windows.Forms.TextBox textPrichina;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.DataGridView dataGrid;
        private System.Data.Odbc.OdbcConnection con;
        private System.Data.Odbc.OdbcCommand com;
        private System.Windows.Forms.ComboBox comboMagazin2;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox comboMagazin1;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonRemove;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox comboVzetOt;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.Button buttonSpravka;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem принтирайToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem PrihodenOrderToolStripMenuItem;
    }
}
