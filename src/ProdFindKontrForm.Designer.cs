namespace EvteLin
{
    partial class ProdFindKontrForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProdFindKontrForm));
            this.listKontr = new System.Windows.Forms.ListBox();
            this.textKontr = new System.Windows.Forms.TextBox();
            this.buttonFind = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listKontr
            // 
            this.listKontr.FormattingEnabled = true;
            this.listKontr.Location = new System.Drawing.Point(3, 64);
            this.listKontr.Name = "listKontr";
            this.listKontr.Size = new System.Drawing.Size(253, 212);
            this.listKontr.TabIndex = 0;
            this.listKontr.DoubleClick += new System.EventHandler(this.listKontr_DoubleClick);
            // 
            // textKontr
            // 
            this.textKontr.Location = new System.Drawing.Point(3, 23);
            this.textKontr.Name = "textKontr";
            this.textKontr.Size = new System.Drawing.Size(179, 20);
            this.textKontr.TabIndex = 1;
            this.textKontr.TextChanged += new System.EventHandler(this.textKontr_TextChanged);
            // 
            // buttonFind
            // 
            this.buttonFind.Location = new System.Drawing.Point(188, 21);
            this.buttonFind.Name = "buttonFind";
            this.buttonFind.Size = new System.Drawing.Size(58, 22);
            this.buttonFind.TabIndex = 2;
            this.buttonFind.Text = "Търси";
            this.buttonFind.UseVisualStyleBackColor = true;
            this.buttonFind.Click += new System.EventHandler(this.buttonFind_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(58, 282);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(144, 29);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "Избери";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // ProdFindKontrForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(258, 320);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonFind);
            this.Controls.Add(this.textKontr);
            this.Controls.Add(this.listKontr);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ProdFindKontrForm";
            this.Text = "Намери контрагент";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ProdFindKontrForm_FormClosed);
            this.Load += new System.EventHandler(this.ProdFindKontrForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ListBox listKontr;
        private System.Windows.Forms.TextBox textKontr;
        private System.Windows.Forms.Button buttonFind;
        private System.Windows.Forms.Button buttonOK;
    }
}
