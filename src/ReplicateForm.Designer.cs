namespace EvteLin
{
    partial class ReplicateForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReplicateForm));
            this.textIpLocal = new System.Windows.Forms.TextBox();
            this.textPathLocal = new System.Windows.Forms.TextBox();
            this.textIpServer = new System.Windows.Forms.TextBox();
            this.textPathServer = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonFind = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupServer = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupServer.SuspendLayout();
            this.SuspendLayout();
            // 
            // textIpLocal
            // 
            this.textIpLocal.Location = new System.Drawing.Point(6, 34);
            this.textIpLocal.Name = "textIpLocal";
            this.textIpLocal.Size = new System.Drawing.Size(100, 20);
            this.textIpLocal.TabIndex = 0;
            this.textIpLocal.Text = "127.0.0.1";
            // 
            // textPathLocal
            // 
            this.textPathLocal.Location = new System.Drawing.Point(6, 81);
            this.textPathLocal.Name = "textPathLocal";
            this.textPathLocal.Size = new System.Drawing.Size(181, 20);
            this.textPathLocal.TabIndex = 1;
            // 
            // textIpServer
            // 
            this.textIpServer.Location = new System.Drawing.Point(6, 46);
            this.textIpServer.Name = "textIpServer";
            this.textIpServer.Size = new System.Drawing.Size(100, 20);
            this.textIpServer.TabIndex = 2;
            // 
            // textPathServer
            // 
            this.textPathServer.Location = new System.Drawing.Point(6, 92);
            this.textPathServer.Name = "textPathServer";
            this.textPathServer.Size = new System.Drawing.Size(225, 20);
            this.textPathServer.TabIndex = 3;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonFind);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.textIpLocal);
            this.groupBox1.Controls.Add(this.textPathLocal);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(260, 108);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Локална база";
            // 
            // buttonFind
            // 
            this.buttonFind.Location = new System.Drawing.Point(193, 80);
            this.buttonFind.Name = "buttonFind";
            this.buttonFind.Size = new System.Drawing.Size(61, 21);
            this.buttonFind.TabIndex = 4;
            this.buttonFind.Text = "Намери";
            this.buttonFind.UseVisualStyleBackColor = true;
            this.buttonFind.Click += new System.EventHandler(this.buttonFind_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 65);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Път към базата";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "IP Адрес";
            // 
            // groupServer
            // 
            this.groupServer.Controls.Add(this.label4);
            this.groupServer.Controls.Add(this.label3);
            this.groupServer.Controls.Add(this.textPathServer);
            this.groupServer.Controls.Add(this.textIpServer);
            this.groupServer.Location = new System.Drawing.Point(12, 126);
            this.groupServer.Name = "groupServer";
            this.groupServer.Size = new System.Drawing.Size(260, 118);
            this.groupServer.TabIndex = 5;
            this.groupServer.TabStop = false;
            this.groupServer.Text = "Сървърна база";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 76);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "Път към базата";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 30);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(51, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "IP Адрес";
            // 
            // buttonClose
            // 
            this.buttonClose.Image = global::EvteLin.Properties.Resources.button_cancel;
            this.buttonClose.Location = new System.Drawing.Point(183, 250);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(89, 59);
            this.buttonClose.TabIndex = 7;
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Image = global::EvteLin.Properties.Resources.button_ok;
            this.buttonOK.Location = new System.Drawing.Point(12, 250);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(89, 59);
            this.buttonOK.TabIndex = 6;
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // ReplicateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 320);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupServer);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ReplicateForm";
            this.Text = "Репликирай базата";
            this.Load += new System.EventHandler(this.ReplicateForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupServer.ResumeLayout(false);
            this.groupServer.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox textIpLocal;
        private System.Windows.Forms.TextBox textPathLocal;
        private System.Windows.Forms.TextBox textIpServer;
        private System.Windows.Forms.TextBox textPathServer;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupServer;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonFind;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonClose;
    }
}
