namespace EvteLin
{
    partial class SerialNumberForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SerialNumberForm));
            this.textUniqueKey = new System.Windows.Forms.TextBox();
            this.textSerial = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonEnter = new System.Windows.Forms.Button();
            this.labelBlocked = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // textUniqueKey
            // 
            this.textUniqueKey.Location = new System.Drawing.Point(12, 48);
            this.textUniqueKey.Name = "textUniqueKey";
            this.textUniqueKey.ReadOnly = true;
            this.textUniqueKey.Size = new System.Drawing.Size(308, 20);
            this.textUniqueKey.TabIndex = 0;
            // 
            // textSerial
            // 
            this.textSerial.Location = new System.Drawing.Point(12, 90);
            this.textSerial.Multiline = true;
            this.textSerial.Name = "textSerial";
            this.textSerial.Size = new System.Drawing.Size(308, 47);
            this.textSerial.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Изискван ключ";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 74);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Сериен номер";
            // 
            // buttonClose
            // 
            this.buttonClose.Image = global::EvteLin.Properties.Resources.button_cancel_small;
            this.buttonClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonClose.Location = new System.Drawing.Point(235, 143);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(85, 38);
            this.buttonClose.TabIndex = 5;
            this.buttonClose.Text = "Затвори";
            this.buttonClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonEnter
            // 
            this.buttonEnter.Image = global::EvteLin.Properties.Resources.button_ok_small;
            this.buttonEnter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonEnter.Location = new System.Drawing.Point(12, 143);
            this.buttonEnter.Name = "buttonEnter";
            this.buttonEnter.Size = new System.Drawing.Size(85, 38);
            this.buttonEnter.TabIndex = 4;
            this.buttonEnter.Text = "Въведи";
            this.buttonEnter.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonEnter.UseVisualStyleBackColor = true;
            this.buttonEnter.Click += new System.EventHandler(this.buttonEnter_Click);
            // 
            // labelBlocked
            // 
            this.labelBlocked.AutoSize = true;
            this.labelBlocked.Location = new System.Drawing.Point(144, 9);
            this.labelBlocked.Name = "labelBlocked";
            this.labelBlocked.Size = new System.Drawing.Size(0, 13);
            this.labelBlocked.TabIndex = 6;
            // 
            // SerialNumberForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(332, 189);
            this.Controls.Add(this.labelBlocked);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonEnter);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textSerial);
            this.Controls.Add(this.textUniqueKey);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SerialNumberForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Изискване на сериен номер";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SerialNumberForm_FormClosed);
            this.Load += new System.EventHandler(this.SerialNumberForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox textUniqueKey;
        private System.Windows.Forms.TextBox textSerial;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonEnter;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Label labelBlocked;
    }
}
