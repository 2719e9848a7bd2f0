namespace EvteLin
{
    partial class ExportNomenForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportNomenForm));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonSaveStoki = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.textStoki = new System.Windows.Forms.TextBox();
            this.buttonOpenStoki = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.buttonClose2 = new System.Windows.Forms.Button();
            this.buttonSaveKontr = new System.Windows.Forms.Button();
            this.buttonKontr = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.textKontr = new System.Windows.Forms.TextBox();
            this.saveFileStoki = new System.Windows.Forms.SaveFileDialog();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.saveFileKontr = new System.Windows.Forms.SaveFileDialog();
            this.textProdajbi = new System.Windows.Forms.TextBox();
            this.buttonProdajbi = new System.Windows.Forms.Button();
            this.buttonSave3 = new System.Windows.Forms.Button();
            this.buttonClose3 = new System.Windows.Forms.Button();
            this.saveFileProd = new System.Windows.Forms.SaveFileDialog();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new System.Drawing.Point(2, 2);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(334, 198);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.buttonClose);
            this.tabPage1.Controls.Add(this.buttonSaveStoki);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.textStoki);
            this.tabPage1.Controls.Add(this.buttonOpenStoki);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(326, 172);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Стоки";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // buttonClose
            // 
            this.buttonClose.Image = global::EvteLin.Properties.Resources.button_cancel;
            this.buttonClose.Location = new System.Drawing.Point(237, 107);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 57);
            this.buttonClose.TabIndex = 4;
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonSaveStoki
            // 
            this.buttonSaveStoki.Image = global::EvteLin.Properties.Resources.button_ok;
            this.buttonSaveStoki.Location = new System.Drawing.Point(9, 107);
            this.buttonSaveStoki.Name = "buttonSaveStoki";
            this.buttonSaveStoki.Size = new System.Drawing.Size(75, 57);
            this.buttonSaveStoki.TabIndex = 3;
            this.buttonSaveStoki.UseVisualStyleBackColor = true;
            this.buttonSaveStoki.Click += new System.EventHandler(this.buttonSaveStoki_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Запази в";
            // 
            // textStoki
            // 
            this.textStoki.Location = new System.Drawing.Point(6, 32);
            this.textStoki.Name = "textStoki";
            this.textStoki.Size = new System.Drawing.Size(225, 20);
            this.textStoki.TabIndex = 1;
            // 
            // buttonOpenStoki
            // 
            this.buttonOpenStoki.Location = new System.Drawing.Point(237, 30);
            this.buttonOpenStoki.Name = "buttonOpenStoki";
            this.buttonOpenStoki.Size = new System.Drawing.Size(75, 23);
            this.buttonOpenStoki.TabIndex = 0;
            this.buttonOpenStoki.Text = "Намери";
            this.buttonOpenStoki.UseVisualStyleBackColor = true;
            this.buttonOpenStoki.Click += new System.EventHandler(this.buttonOpenStoki_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.buttonClose2);
            this.tabPage2.Controls.Add(this.buttonSaveKontr);
            this.tabPage2.Controls.Add(this.buttonKontr);
            this.tabPage2.Controls.Add(this.label2);
            this.tabPage2.Controls.Add(this.textKontr);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(326, 172);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Контрагенти";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // buttonClose2
            // 
            this.buttonClose2.Image = global::EvteLin.Properties.Resources.button_cancel;
            this.buttonClose2.Location = new System.Drawing.Point(233, 104);
            this.buttonClose2.Name = "buttonClose2";
            this.buttonClose2.Size = new System.Drawing.Size(75, 60);
            this.buttonClose2.TabIndex = 4;
            this.buttonClose2.UseVisualStyleBackColor = true;
            this.buttonClose2.Click += new System.EventHandler(this.buttonClose2_Click);
            // 
            // buttonSaveKontr
            // 
            this.buttonSaveKontr.Image = global::EvteLin.Properties.Resources.button_ok;
            this.buttonSaveKontr.Location = new System.Drawing.Point(9, 104);
            this.buttonSaveKontr.Name = "buttonSaveKontr";
            this.buttonSaveKontr.Size = new System.Drawing.Size(75, 60);
            this.buttonSaveKontr.TabIndex = 3;
            this.buttonSaveKontr.UseVisualStyleBackColor = true;
            this.buttonSaveKontr.Click += new System.EventHandler(this.buttonSaveKontr_Click);
            // 
            // buttonKontr
            // 
            this.buttonKontr.Location = new System.Drawing.Point(245, 25);
            this.buttonKontr.Name = "buttonKontr";
            this.buttonKontr.Size = new System.Drawing.Size(75, 23);
            this.buttonKontr.TabIndex = 2;
            this.buttonKontr.Text = "Намери";
            this.buttonKontr.UseVisualStyleBackColor = true;
            this.buttonKontr.Click += new System.EventHandler(this.buttonKontr_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Запази в";
            // 
            // textKontr
            // 
            this.textKontr.Location = new System.Drawing.Point(6, 28);
            this.textKontr.Name = "textKontr";
            this.textKontr.Size = new System.Drawing.Size(233, 20);
            this.textKontr.TabIndex = 0;
            // 
            // saveFileStoki
            // 
            this.saveFileStoki.Filter = "Файлове на Excel|*.xls";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.buttonClose3);
            this.tabPage3.Controls.Add(this.buttonSave3);
            this.tabPage3.Controls.Add(this.buttonProdajbi);
            this.tabPage3.Controls.Add(this.textProdajbi);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(326, 172);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Продажби";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // saveFileKontr
            // 
            this.saveFileKontr.Filter = "Файлове на Excel|*.xls";
            // 
            // textProdajbi
            // 
            this.textProdajbi.Location = new System.Drawing.Point(6, 20);
            this.textProdajbi.Name = "textProdajbi";
            this.textProdajbi.Size = new System.Drawing.Size(233, 20);
            this.textProdajbi.TabIndex = 0;
            // 
            // buttonProdajbi
            // 
            this.buttonProdajbi.Location = new System.Drawing.Point(245, 18);
            this.buttonProdajbi.Name = "buttonProdajbi";
            this.buttonProdajbi.Size = new System.Drawing.Size(75, 23);
            this.buttonProdajbi.TabIndex = 1;
            this.buttonProdajbi.Text = "Намери";
            this.buttonProdajbi.UseVisualStyleBackColor = true;
            this.buttonProdajbi.Click += new System.EventHandler(this.buttonProdajbi_Click);
            // 
            // buttonSave3
            // 
            this.buttonSave3.Image = global::EvteLin.Properties.Resources.button_ok;
            this.buttonSave3.Location = new System.Drawing.Point(6, 103);
            this.buttonSave3.Name = "buttonSave3";
            this.buttonSave3.Size = new System.Drawing.Size(75, 61);
            this.buttonSave3.TabIndex = 2;
            this.buttonSave3.UseVisualStyleBackColor = true;
            this.buttonSave3.Click += new System.EventHandler(this.buttonSave3_Click);
            // 
            // buttonClose3
            // 
            this.buttonClose3.Image = global::EvteLin.Properties.Resources.button_cancel;
            this.buttonClose3.Location = new System.Drawing.Point(245, 103);
            this.buttonClose3.Name = "buttonClose3";
            this.buttonClose3.Size = new System.Drawing.Size(75, 61);
            this.buttonClose3.TabIndex = 3;
            this.buttonClose3.UseVisualStyleBackColor = true;
            this.buttonClose3.Click += new System.EventHandler(this.buttonClose3_Click);
            // 
            // saveFileProd
            // 
            this.saveFileProd.Filter = "Файлове на Excel|*.xls";
            // 
            // ExportNomenForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(338, 200);
            this.Controls.Add(this.tabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ExportNomenForm";
            this.Text = "Експорт на номенклатури";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonSaveStoki;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textStoki;
        private System.Windows.Forms.Button buttonOpenStoki;
        private System.Windows.Forms.SaveFileDialog saveFileStoki;
        private System.Windows.Forms.Button buttonClose2;
        private System.Windows.Forms.Button buttonSaveKontr;
        private System.Windows.Forms.Button buttonKontr;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textKontr;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.SaveFileDialog saveFileKontr;
        private System.Windows.Forms.Button buttonClose3;
        private System.Windows.Forms.Button buttonSave3;
        private System.Windows.Forms.Button buttonProdajbi;
        private System.Windows.Forms.TextBox textProdajbi;
        private System.Windows.Forms.SaveFileDialog saveFileProd;
    }
}
