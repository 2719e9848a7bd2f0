namespace EvteLin
{
	partial class StokiDrehiForm
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StokiDrehiForm));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.comboModel = new System.Windows.Forms.ComboBox();
			this.comboRazmer = new System.Windows.Forms.ComboBox();
			this.comboCvqt = new System.Windows.Forms.ComboBox();
			this.comboSystav = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(8, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Модел";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(2, 43);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(46, 13);
			this.label2.TabIndex = 1;
			this.label2.Text = "Размер";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(11, 69);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(32, 13);
			this.label3.TabIndex = 2;
			this.label3.Text = "Цвят";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(4, 95);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(44, 13);
			this.label4.TabIndex = 3;
			this.label4.Text = "Състав";
			// 
			// buttonOK
			// 
			this.buttonOK.Image = global::EvteLin.Properties.Resources.button_ok;
			this.buttonOK.Location = new System.Drawing.Point(199, 119);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(86, 55);
			this.buttonOK.TabIndex = 4;
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// comboModel
			// 
			this.comboModel.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.comboModel.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.comboModel.FormattingEnabled = true;
			this.comboModel.Location = new System.Drawing.Point(49, 12);
			this.comboModel.Name = "comboModel";
			this.comboModel.Size = new System.Drawing.Size(236, 21);
			this.comboModel.TabIndex = 9;
			// 
			// comboRazmer
			// 
			this.comboRazmer.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.comboRazmer.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.comboRazmer.FormattingEnabled = true;
			this.comboRazmer.Location = new System.Drawing.Point(49, 40);
			this.comboRazmer.Name = "comboRazmer";
			this.comboRazmer.Size = new System.Drawing.Size(236, 21);
			this.comboRazmer.TabIndex = 10;
			// 
			// comboCvqt
			// 
			this.comboCvqt.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.comboCvqt.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.comboCvqt.FormattingEnabled = true;
			this.comboCvqt.Location = new System.Drawing.Point(49, 66);
			this.comboCvqt.Name = "comboCvqt";
			this.comboCvqt.Size = new System.Drawing.Size(236, 21);
			this.comboCvqt.TabIndex = 11;
			// 
			// comboSystav
			// 
			this.comboSystav.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.comboSystav.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.comboSystav.FormattingEnabled = true;
			this.comboSystav.Location = new System.Drawing.Point(49, 92);
			this.comboSystav.Name = "comboSystav";
			this.comboSystav.Size = new System.Drawing.Size(236, 21);
			this.comboSystav.TabIndex = 12;
			// 
			// StokiDrehiForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(297, 184);
			this.Controls.Add(this.comboSystav);
			this.Controls.Add(this.comboCvqt);
			this.Controls.Add(this.comboRazmer);
			this.Controls.Add(this.comboModel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "StokiDrehiForm";
			this.Text = "Информация за дрехи";
			this.Load += new System.EventHandler(this.StokiDrehiForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.ComboBox comboModel;
		private System.Windows.Forms.ComboBox comboRazmer;
		private System.Windows.Forms.ComboBox comboCvqt;
		private System.Windows.Forms.ComboBox comboSystav;
	}
}
