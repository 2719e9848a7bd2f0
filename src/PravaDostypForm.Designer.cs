namespace EvteLin
{
    partial class PravaDostypForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PravaDostypForm));
            this.listUserGroups = new System.Windows.Forms.ListBox();
            this.treeModuli = new System.Windows.Forms.TreeView();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.dataPrava = new System.Windows.Forms.DataGridView();
            this.nomer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pravo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ima = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonGiveAll = new System.Windows.Forms.Button();
            this.buttonTakeAll = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataPrava)).BeginInit();
            this.SuspendLayout();
            // 
            // listUserGroups
            // 
            this.listUserGroups.FormattingEnabled = true;
            this.listUserGroups.Location = new System.Drawing.Point(12, 28);
            this.listUserGroups.Name = "listUserGroups";
            this.listUserGroups.Size = new System.Drawing.Size(192, 186);
            this.listUserGroups.TabIndex = 0;
            this.listUserGroups.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // treeModuli
            // 
            this.treeModuli.Location = new System.Drawing.Point(12, 271);
            this.treeModuli.Name = "treeModuli";
            this.treeModuli.Size = new System.Drawing.Size(192, 266);
            this.treeModuli.TabIndex = 1;
            this.treeModuli.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeModuli_AfterSelect);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new System.Drawing.Point(0, 540);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(784, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // dataPrava
            // 
            this.dataPrava.AllowUserToAddRows = false;
            this.dataPrava.AllowUserToDeleteRows = false;
            this.dataPrava.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataPrava.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.nomer,
            this.pravo,
            this.ima});
            this.dataPrava.Location = new System.Drawing.Point(228, 28);
            this.dataPrava.Name = "dataPrava";
            this.dataPrava.Size = new System.Drawing.Size(544, 509);
            this.dataPrava.TabIndex = 3;
            this.dataPrava.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataPrava_CellValueChanged);
            // 
            // nomer
            // 
            this.nomer.HeaderText = "Номер";
            this.nomer.Name = "nomer";
            this.nomer.ReadOnly = true;
            this.nomer.Width = 50;
            // 
            // pravo
            // 
            this.pravo.HeaderText = "Име на правата";
            this.pravo.Name = "pravo";
            this.pravo.ReadOnly = true;
            this.pravo.Width = 350;
            // 
            // ima
            // 
            this.ima.HeaderText = "";
            this.ima.Name = "ima";
            this.ima.Width = 40;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(103, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Групи потребители";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 255);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Модули";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(225, 13);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(39, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Права";
            // 
            // buttonGiveAll
            // 
            this.buttonGiveAll.Location = new System.Drawing.Point(12, 220);
            this.buttonGiveAll.Name = "buttonGiveAll";
            this.buttonGiveAll.Size = new System.Drawing.Size(84, 24);
            this.buttonGiveAll.TabIndex = 7;
            this.buttonGiveAll.Text = "Всички права";
            this.buttonGiveAll.UseVisualStyleBackColor = true;
            this.buttonGiveAll.Click += new System.EventHandler(this.buttonGiveAll_Click);
            // 
            // buttonTakeAll
            // 
            this.buttonTakeAll.Location = new System.Drawing.Point(129, 220);
            this.buttonTakeAll.Name = "buttonTakeAll";
            this.buttonTakeAll.Size = new System.Drawing.Size(75, 24);
            this.buttonTakeAll.TabIndex = 8;
            this.buttonTakeAll.Text = "Без права";
            this.buttonTakeAll.UseVisualStyleBackColor = true;
            this.buttonTakeAll.Click += new System.EventHandler(this.buttonTakeAll_Click);
            // 
            // PravaDostypForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.buttonTakeAll);
            this.Controls.Add(this.buttonGiveAll);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dataPrava);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.treeModuli);
            this.Controls.Add(this.listUserGroups);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PravaDostypForm";
            this.Text = "Права за достъп на групи потребители";
            this.Load += new System.EventHandler(this.PravaDostypForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataPrava)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ListBox listUserGroups;
        private System.Windows.Forms.TreeView treeModuli;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.DataGridView dataPrava;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DataGridViewTextBoxColumn nomer;
        private System.Windows.Forms.DataGridViewTextBoxColumn pravo;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ima;
        private System.Windows.Forms.Button buttonGiveAll;
        private System.Windows.Forms.Button buttonTakeAll;
    }
}
