namespace EvteLin
{
	partial class SpravkaDeistviqKasi
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button buttonMake;
		private System.Windows.Forms.DataGridView dataGridSpravka;
		private System.Windows.Forms.CheckBox checkBoxDo2Znak;
		private System.Windows.Forms.DateTimePicker dateTimePicker1;
		private System.Windows.Forms.DateTimePicker dateTimePicker2;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.RadioButton radioShort;
		private System.Windows.Forms.RadioButton radioBig;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem принтирайToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem orderStripMenu;
		private System.Windows.Forms.RadioButton radioDnevniNalich;
		private System.Windows.Forms.DateTimePicker dateTo;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ToolStripMenuItem касовиОперацииToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem изтрийToolStripMenuItem;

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
			this.buttonMake = new System.Windows.Forms.Button();
			this.dataGridSpravka = new System.Windows.Forms.DataGridView();
			this.checkBoxDo2Znak = new System.Windows.Forms.CheckBox();
			this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
			this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.radioShort = new System.Windows.Forms.RadioButton();
			this.radioBig = new System.Windows.Forms.RadioButton();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.принтирайToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.orderStripMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.radioDnevniNalich = new System.Windows.Forms.RadioButton();
			this.dateTo = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.касовиОперацииToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.изтрийToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			((System.ComponentModel.ISupportInitialize)(this.dataGridSpravka)).BeginInit();
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonMake
			// 
			this.buttonMake.Location = new System.Drawing.Point(382, 36);
			this.buttonMake.Name = "buttonMake";
			this.buttonMake.Size = new System.Drawing.Size(75, 23);
			this.buttonMake.TabIndex = 0;
			this.buttonMake.Text = "Справка";
			this.buttonMake.UseVisualStyleBackColor = true;
			this.buttonMake.Click += new System.EventHandler(this.buttonMake_Click);
			// 
			// dataGridSpravka
			// 
			this.dataGridSpravka.AllowUserToAddRows = false;
			this.dataGridSpravka.AllowUserToDeleteRows = false;
			this.dataGridSpravka.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGridSpravka.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridSpravka.Location = new System.Drawing.Point(12, 99);
			this.dataGridSpravka.Name = "dataGridSpravka";
			this.dataGridSpravka.ReadOnly = true;
			this.dataGridSpravka.Size = new System.Drawing.Size(628, 442);
			this.dataGridSpravka.TabIndex = 1;
			// 
			// checkBoxDo2Znak
			// 
			this.checkBoxDo2Znak.AutoSize = true;
			this.checkBoxDo2Znak.Checked = true;
			this.checkBoxDo2Znak.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxDo2Znak.Location = new System.Drawing.Point(382, 65);
			this.checkBoxDo2Znak.Name = "checkBoxDo2Znak";
			this.checkBoxDo2Znak.Size = new System.Drawing.Size(120, 17);
			this.checkBoxDo2Znak.TabIndex = 9;
			this.checkBoxDo2Znak.Text = "Закръгл до 2 знак";
			this.checkBoxDo2Znak.UseVisualStyleBackColor = true;
			this.checkBoxDo2Znak.CheckedChanged += new System.EventHandler(this.checkBoxDo2Znak_CheckedChanged);
			// 
			// dateTimePicker1
			// 
			this.dateTimePicker1.Checked = false;
			this.dateTimePicker1.CustomFormat = "dd.MM.yyyy";
			this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePicker1.Location = new System.Drawing.Point(13, 39);
			this.dateTimePicker1.Name = "dateTimePicker1";
			this.dateTimePicker1.ShowCheckBox = true;
			this.dateTimePicker1.Size = new System.Drawing.Size(200, 20);
			this.dateTimePicker1.TabIndex = 10;
			// 
			// dateTimePicker2
			// 
			this.dateTimePicker2.Checked = false;
			this.dateTimePicker2.CustomFormat = "HH:mm";
			this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePicker2.Location = new System.Drawing.Point(12, 65);
			this.dateTimePicker2.Name = "dateTimePicker2";
			this.dateTimePicker2.ShowCheckBox = true;
			this.dateTimePicker2.ShowUpDown = true;
			this.dateTimePicker2.Size = new System.Drawing.Size(200, 20);
			this.dateTimePicker2.TabIndex = 10;
			// 
			// comboBox1
			// 
			this.comboBox1.FormattingEnabled = true;
			this.comboBox1.Location = new System.Drawing.Point(221, 63);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(155, 21);
			this.comboBox1.TabIndex = 11;
			this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			// 
			// radioShort
			// 
			this.radioShort.AutoSize = true;
			this.radioShort.Location = new System.Drawing.Point(485, 39);
			this.radioShort.Name = "radioShort";
			this.radioShort.Size = new System.Drawing.Size(78, 17);
			this.radioShort.TabIndex = 12;
			this.radioShort.Text = "Обобщена";
			this.radioShort.UseVisualStyleBackColor = true;
			// 
			// radioBig
			// 
			this.radioBig.AutoSize = true;
			this.radioBig.Checked = true;
			this.radioBig.Location = new System.Drawing.Point(569, 38);
			this.radioBig.Name = "radioBig";
			this.radioBig.Size = new System.Drawing.Size(58, 17);
			this.radioBig.TabIndex = 12;
			this.radioBig.TabStop = true;
			this.radioBig.Text = "Пълна";
			this.radioBig.UseVisualStyleBackColor = true;
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.принтирайToolStripMenuItem,
									this.касовиОперацииToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(654, 24);
			this.menuStrip1.TabIndex = 13;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// принтирайToolStripMenuItem
			// 
			this.принтирайToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.orderStripMenu});
			this.принтирайToolStripMenuItem.Name = "принтирайToolStripMenuItem";
			this.принтирайToolStripMenuItem.Size = new System.Drawing.Size(81, 20);
			this.принтирайToolStripMenuItem.Text = "Принтирай";
			// 
			// orderStripMenu
			// 
			this.orderStripMenu.Name = "orderStripMenu";
			this.orderStripMenu.Size = new System.Drawing.Size(218, 22);
			this.orderStripMenu.Text = "Приходен/разходен ордер";
			this.orderStripMenu.Click += new System.EventHandler(this.orderStripMenu_Click);
			// 
			// radioDnevniNalich
			// 
			this.radioDnevniNalich.AutoSize = true;
			this.radioDnevniNalich.Location = new System.Drawing.Point(541, 64);
			this.radioDnevniNalich.Name = "radioDnevniNalich";
			this.radioDnevniNalich.Size = new System.Drawing.Size(99, 17);
			this.radioDnevniNalich.TabIndex = 14;
			this.radioDnevniNalich.TabStop = true;
			this.radioDnevniNalich.Text = "Дневна налич.";
			this.radioDnevniNalich.UseVisualStyleBackColor = true;
			// 
			// dateTo
			// 
			this.dateTo.Location = new System.Drawing.Point(219, 39);
			this.dateTo.Name = "dateTo";
			this.dateTo.Size = new System.Drawing.Size(157, 20);
			this.dateTo.TabIndex = 15;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(46, 13);
			this.label1.TabIndex = 16;
			this.label1.Text = "От дата";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(218, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 13);
			this.label2.TabIndex = 17;
			this.label2.Text = "До дата";
			// 
			// касовиОперацииToolStripMenuItem
			// 
			this.касовиОперацииToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.изтрийToolStripMenuItem});
			this.касовиОперацииToolStripMenuItem.Name = "касовиОперацииToolStripMenuItem";
			this.касовиОперацииToolStripMenuItem.Size = new System.Drawing.Size(115, 20);
			this.касовиОперацииToolStripMenuItem.Text = "Касови операции";
			// 
			// изтрийToolStripMenuItem
			// 
			this.изтрийToolStripMenuItem.Name = "изтрийToolStripMenuItem";
			this.изтрийToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.изтрийToolStripMenuItem.Text = "Изтрий";
			this.изтрийToolStripMenuItem.Click += new System.EventHandler(this.изтрийToolStripMenuItem_Click);
			// 
			// SpravkaDeistviqKasi
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(654, 552);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.dateTo);
			this.Controls.Add(this.radioDnevniNalich);
			this.Controls.Add(this.radioBig);
			this.Controls.Add(this.radioShort);
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.dateTimePicker2);
			this.Controls.Add(this.dateTimePicker1);
			this.Controls.Add(this.checkBoxDo2Znak);
			this.Controls.Add(this.dataGridSpravka);
			this.Controls.Add(this.buttonMake);
			this.Controls.Add(this.menuStrip1);
			this.MainMenuStrip = this.menuStrip1;
			this.MinimumSize = new System.Drawing.Size(670, 590);
			this.Name = "SpravkaDeistviqKasi";
			this.Text = "Оборот по каса";
			this.Load += new System.EventHandler(this.SpravkaDeistviqKasi_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGridSpravka)).EndInit();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
