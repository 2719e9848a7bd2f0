namespace EvteLin
{
    partial class VryshtaniqForm
    {
        /// <summary>
        /// Designer variable used to keep track of non-visual components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes resources used by the form.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.radioProd = new System.Windows.Forms.RadioButton();
            this.radioDost = new System.Windows.Forms.RadioButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.принтиранеToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kreditnoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textNomer = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.comboMagazini = new System.Windows.Forms.ComboBox();
            this.comboSlujitel = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboRabMesta = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.buttonVyrni = new System.Windows.Forms.Button();
            this.dataGridView2 = new System.Windows.Forms.DataGridView();
            this.Stoki = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.kolichestvo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.merniEd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SerialNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.prichina = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sklad = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.comboStoki = new System.Windows.Forms.ComboBox();
            this.textKolichestvo = new System.Windows.Forms.TextBox();
            this.comboMerniEd = new System.Windows.Forms.ComboBox();
            this.textSerialNumber = new System.Windows.Forms.TextBox();
            this.textPrichina = new System.Windows.Forms.TextBox();
            this.comboSklad = new System.Windows.Forms.ComboBox();
            this.con = new System.Data.Odbc.OdbcConnection();
            this.odbcSelectCommand1 = new System.Data.Odbc.OdbcCommand();
            this.odbcInsertCommand1 = new System.Data.Odbc.OdbcCommand();
            this.odbcUpdateCommand1 = new System.Data.Odbc.OdbcCommand();
            this.odbcDeleteCommand1 = new System.Data.Odbc.OdbcCommand();
            this.DA = new System.Data.Odbc.OdbcDataAdapter();
            this.dateTime = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            this.SuspendLayout();
            // 
            // radioProd
            // 
            this.radioProd.AutoSize = true;
            this.radioProd.Enabled = false;
            this.radioProd.Location = new System.Drawing.Point(12, 27);
            this.radioProd.Name = "radioProd";
            this.radioProd.Size = new System.Drawing.Size(77, 17);
            this.radioProd.TabIndex = 0;
            this.radioProd.Text = "Продажба";
            this.radioProd.UseVisualStyleBackColor = true;
            // 
            // radioDost
            // 
            this.radioDost.AutoSize = true;
            this.radioDost.Enabled = false;
            this.radioDost.Location = new System.Drawing.Point(95, 27);
            this.radioDost.Name = "radioDost";
            this.radioDost.Size = new System.Drawing.Size(75, 17);
            this.radioDost.TabIndex = 1;
            this.radioDost.TabStop = true;
            this.radioDost.Text = "Доставка";
            this.radioDost.UseVisualStyleBackColor = true;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new System.Drawing.Point(0, 540);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(784, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                                    this.принтиранеToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(784, 24);
            this.menuStrip1.TabIndex = 3;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // принтиранеToolStripMenuItem
            // 
            this.принтиранеToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                                    this.kreditnoToolStripMenuItem});
            this.принтиранеToolStripMenuItem.Name = "принтиранеToolStripMenuItem";
            this.принтиранеToolStripMenuItem.Size = new System.Drawing.Size(87, 20);
            this.принтиранеToolStripMenuItem.Text = "Принтиране";
            // 
            // kreditnoToolStripMenuItem
            // 
            this.kreditnoToolStripMenuItem.Name = "kreditnoToolStripMenuItem";
            this.kreditnoToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.kreditnoToolStripMenuItem.Text = "Кредитно известие";
            this.kreditnoToolStripMenuItem.Click += new System.EventHandler(this.KreditnoToolStripMenuItemClick);
            // 
            // textNomer
            // 
            this.textNomer.Location = new System.Drawing.Point(59, 50);
            this.textNomer.Name = "textNomer";
            this.textNomer.ReadOnly = true;
            this.textNomer.Size = new System.Drawing.Size(101, 20);
            this.textNomer.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 53);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Номер";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(435, 29);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(51, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Магазин";
            // 
            // comboMagazini
            // 
            this.comboMagazini.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMagazini.FormattingEnabled = true;
            this.comboMagazini.Location = new System.Drawing.Point(492, 26);
            this.comboMagazini.Name = "comboMagazini";
            this.comboMagazini.Size = new System.Drawing.Size(150, 21);
            this.comboMagazini.TabIndex = 8;
            this.comboMagazini.SelectedIndexChanged += new System.EventHandler(this.ComboMagaziniSelectedIndexChanged);
            // 
            // comboSlujitel
            // 
            this.comboSlujitel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSlujitel.FormattingEnabled = true;
            this.comboSlujitel.Location = new System.Drawing.Point(238, 54);
            this.comboSlujitel.Name = "comboSlujitel";
            this.comboSlujitel.Size = new System.Drawing.Size(150, 21);
            this.comboSlujitel.TabIndex = 9;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(176, 57);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "Служител";
            // 
            // comboRabMesta
            // 
            this.comboRabMesta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRabMesta.FormattingEnabled = true;
            this.comboRabMesta.Location = new System.Drawing.Point(492, 54);
            this.comboRabMesta.Name = "comboRabMesta";
            this.comboRabMesta.Size = new System.Drawing.Size(150, 21);
            this.comboRabMesta.TabIndex = 11;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(403, 57);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(83, 13);
            this.label4.TabIndex = 12;
            this.label4.Text = "Работно място";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(12, 106);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.Size = new System.Drawing.Size(760, 232);
            this.dataGridView1.TabIndex = 13;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView1CellContentClick);
            // 
            // buttonVyrni
            // 
            this.buttonVyrni.Location = new System.Drawing.Point(12, 82);
            this.buttonVyrni.Name = "buttonVyrni";
            this.buttonVyrni.Size = new System.Drawing.Size(96, 23);
            this.buttonVyrni.TabIndex = 14;
            this.buttonVyrni.Text = "Върни стоката";
            this.buttonVyrni.UseVisualStyleBackColor = true;
            this.buttonVyrni.Click += new System.EventHandler(this.ButtonVyrniClick);
            // 
            // dataGridView2
            // 
            this.dataGridView2.AllowUserToAddRows = false;
            this.dataGridView2.AllowUserToDeleteRows = false;
            this.dataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                                    this.Stoki,
                                    this.kolichestvo,
                                    this.merniEd,
                                    this.SerialNumber,
                                    this.prichina,
                                    this.sklad});
            this.dataGridView2.Location = new System.Drawing.Point(12, 371);
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.Size = new System.Drawing.Size(760, 166);
            this.dataGridView2.TabIndex = 15;
            // 
            // Stoki
            // 
            this.Stoki.HeaderText = "Стока";
            this.Stoki.Name = "Stoki";
            this.Stoki.ReadOnly = true;
            this.Stoki.Width = 130;
            // 
            // kolichestvo
            // 
            this.kolichestvo.HeaderText = "Кол.";
            this.kolichestvo.Name = "kolichestvo";
            this.kolichestvo.Width = 60;
            // 
            // merniEd
            // 
            this.merniEd.HeaderText = "Мерни ед.";
            this.merniEd.Name = "merniEd";
            this.merniEd.ReadOnly = true;
            this.merniEd.Width = 65;
            // 
            // SerialNumber
            // 
            this.SerialNumber.HeaderText = "Сериен номер";
            this.SerialNumber.Name = "SerialNumber";
            this.SerialNumber.Width = 120;
            // 
            // prichina
            // 
            this.prichina.HeaderText = "Причина";
            this.prichina.Name = "prichina";
            this.prichina.Width = 170;
            // 
            // sklad
            // 
            this.sklad.HeaderText = "Склад";
            this.sklad.Name = "sklad";
            this.sklad.Width = 115;
            // 
            // comboStoki
            // 
            this.comboStoki.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboStoki.DropDownWidth = 250;
            this.comboStoki.FormattingEnabled = true;
            this.comboStoki.Location = new System.Drawing.Point(59, 349);
            this.comboStoki.Name = "comboStoki";
            this.comboStoki.Size = new System.Drawing.Size(121, 21);
            this.comboStoki.TabIndex = 18;
            this.comboStoki.SelectedIndexChanged += new System.EventHandler(this.ComboStokiSelectedIndexChanged);
            // 
            // textKolichestvo
            // 
            this.textKolichestvo.Location = new System.Drawing.Point(184, 349);
            this.textKolichestvo.MaxLength = 15;
            this.textKolichestvo.Name = "textKolichestvo";
            this.textKolichestvo.Size = new System.Drawing.Size(55, 20);
            this.textKolichestvo.TabIndex = 19;
            // 
            // comboMerniEd
            // 
            this.comboMerniEd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMerniEd.FormattingEnabled = true;
            this.comboMerniEd.Location = new System.Drawing.Point(245, 349);
            this.comboMerniEd.Name = "comboMerniEd";
            this.comboMerniEd.Size = new System.Drawing.Size(60, 21);
            this.comboMerniEd.TabIndex = 20;
            this.comboMerniEd.SelectedIndexChanged += new System.EventHandler(this.ComboMerniEdSelectedIndexChanged);
            // 
            // textSerialNumber
            // 
            this.textSerialNumber.Location = new System.Drawing.Point(311, 349);
            this.textSerialNumber.MaxLength = 30;
            this.textSerialNumber.Name = "textSerialNumber";
            this.textSerialNumber.Size = new System.Drawing.Size(112, 20);
            this.textSerialNumber.TabIndex = 21;
            // 
            // textPrichina
            // 
            this.textPrichina.Location = new System.Drawing.Point(429, 349);
            this.textPrichina.MaxLength = 80;
            this.textPrichina.Name = "textPrichina";
            this.textPrichina.Size = new System.Drawing.Size(168, 20);
            this.textPrichina.TabIndex = 22;
            // 
            // comboSklad
            // 
            this.comboSklad.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSklad.FormattingEnabled = true;
            this.comboSklad.Location = new System.Drawing.Point(603, 349);
            this.comboSklad.Name = "comboSklad";
            this.comboSklad.Size = new System.Drawing.Size(103, 21);
            this.comboSklad.TabIndex = 23;
            // 
            // DA
            // 
            this.DA.DeleteCommand = this.odbcDeleteCommand1;
            this.DA.InsertCommand = this.odbcInsertCommand1;
            this.DA.SelectCommand = this.odbcSelectCommand1;
            this.DA.UpdateCommand = this.odbcUpdateCommand1;
            // 
            // dateTime
            // 
            this.dateTime.Location = new System.Drawing.Point(238, 29);
            this.dateTime.Name = "dateTime";
            this.dateTime.Size = new System.Drawing.Size(150, 20);
            this.dateTime.TabIndex = 24;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(199, 31);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(33, 13);
            this.label5.TabIndex = 25;
            this.label5.Text = "Дата";
            // 
            // buttonRemove
            // 
            this.buttonRemove.Image = global::EvteLin.Properties.Resources.remove_small;
            this.buttonRemove.Location = new System.Drawing.Point(745, 345);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(27, 27);
            this.buttonRemove.TabIndex = 17;
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.ButtonRemoveClick);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Image = global::EvteLin.Properties.Resources.add_small;
            this.buttonAdd.Location = new System.Drawing.Point(712, 345);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(27, 27);
            this.buttonAdd.TabIndex = 16;
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.ButtonAddClick);
            // 
            // buttonSave
            // 
            this.buttonSave.Image = global::EvteLin.Properties.Resources.save;
            this.buttonSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSave.Location = new System.Drawing.Point(685, 31);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(87, 39);
            this.buttonSave.TabIndex = 7;
            this.buttonSave.Text = "Запиши";
            this.buttonSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.ButtonSaveClick);
            // 
            // VryshtaniqForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.dateTime);
            this.Controls.Add(this.comboSklad);
            this.Controls.Add(this.textPrichina);
            this.Controls.Add(this.textSerialNumber);
            this.Controls.Add(this.comboMerniEd);
            this.Controls.Add(this.textKolichestvo);
            this.Controls.Add(this.comboStoki);
            this.Controls.Add(this.buttonRemove);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.dataGridView2);
            this.Controls.Add(this.buttonVyrni);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.comboRabMesta);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comboSlujitel);
            this.Controls.Add(this.comboMagazini);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textNomer);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.radioDost);
            this.Controls.Add(this.radioProd);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "VryshtaniqForm";
            this.Text = "Връщане и рекламация на стока";
            this.Load += new System.EventHandler(this.VryshtaniqForm_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        private System.Windows.Forms.RadioButton radioProd;
        private System.Windows.Forms.RadioButton radioDost;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.TextBox textNomer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.ComboBox comboMagazini;
        private System.Windows.Forms.ComboBox comboSlujitel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboRabMesta;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button buttonVyrni;
        private System.Windows.Forms.DataGridView dataGridView2;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonRemove;
        private System.Windows.Forms.ComboBox comboStoki;
        private System.Windows.Forms.TextBox textKolichestvo;
        private System.Windows.Forms.ComboBox comboMerniEd;
        private System.Windows.Forms.TextBox textSerialNumber;
        private System.Windows.Forms.TextBox textPrichina;
        private System.Windows.Forms.ComboBox comboSklad;
        private System.Data.Odbc.OdbcConnection con;
        private System.Data.Odbc.OdbcCommand odbcSelectCommand1;
        private System.Data.Odbc.OdbcCommand odbcInsertCommand1;
        private System.Data.Odbc.OdbcCommand odbcUpdateCommand1;
        private System.Data.Odbc.OdbcCommand odbcDeleteCommand1;
        private System.Data.Odbc.OdbcDataAdapter DA;
        private System.Windows.Forms.DataGridViewTextBoxColumn Stoki;
        private System.Windows.Forms.DataGridViewTextBoxColumn kolichestvo;
        private System.Windows.Forms.DataGridViewTextBoxColumn merniEd;
        private System.Windows.Forms.DataGridViewTextBoxColumn SerialNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn prichina;
        private System.Windows.Forms.DataGridViewTextBoxColumn sklad;
        private System.Windows.Forms.DateTimePicker dateTime;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ToolStripMenuItem принтиранеToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kreditnoToolStripMenuItem;
    }
}
