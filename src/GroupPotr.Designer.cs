namespace EvteLin
{
    partial class GroupPotr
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
            this.listGroups = new System.Windows.Forms.ListBox();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.textGrupa = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.buttonRemovePotr = new System.Windows.Forms.Button();
            this.buttonAddPotr = new System.Windows.Forms.Button();
            this.listBoxIzvyn = new System.Windows.Forms.ListBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.listBoxVlizashti = new System.Windows.Forms.ListBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // listGroups
            // 
            this.listGroups.FormattingEnabled = true;
            this.listGroups.Location = new System.Drawing.Point(12, 19);
            this.listGroups.Name = "listGroups";
            this.listGroups.Size = new System.Drawing.Size(167, 225);
            this.listGroups.TabIndex = 0;
            this.listGroups.SelectedIndexChanged += new System.EventHandler(this.listGroups_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 254);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Нова група";
            // 
            // textGrupa
            // 
            this.textGrupa.Location = new System.Drawing.Point(12, 270);
            this.textGrupa.MaxLength = 100;
            this.textGrupa.Name = "textGrupa";
            this.textGrupa.Size = new System.Drawing.Size(167, 20);
            this.textGrupa.TabIndex = 2;
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(12, 296);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(87, 34);
            this.buttonAdd.TabIndex = 3;
            this.buttonAdd.Text = "Добави  ";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.listGroups);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.textGrupa);
            this.groupBox1.Controls.Add(this.buttonAdd);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(191, 342);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Групи";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 19);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(137, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Потребители в групата";
            // 
            // listBoxVlizashti
            // 
            this.listBoxVlizashti.FormattingEnabled = true;
            this.listBoxVlizashti.Location = new System.Drawing.Point(6, 35);
            this.listBoxVlizashti.Name = "listBoxVlizashti";
            this.listBoxVlizashti.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.listBoxVlizashti.Size = new System.Drawing.Size(200, 251);
            this.listBoxVlizashti.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(212, 19);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(147, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Потребители извън групата";
            // 
            // listBoxIzvyn
            // 
            this.listBoxIzvyn.FormattingEnabled = true;
            this.listBoxIzvyn.Location = new System.Drawing.Point(212, 35);
            this.listBoxIzvyn.Name = "listBoxIzvyn";
            this.listBoxIzvyn.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.listBoxIzvyn.Size = new System.Drawing.Size(200, 251);
            this.listBoxIzvyn.TabIndex = 3;
            // 
            // buttonRemovePotr
            // 
            this.buttonRemovePotr.Location = new System.Drawing.Point(6, 296);
            this.buttonRemovePotr.Name = "buttonRemovePotr";
            this.buttonRemovePotr.Size = new System.Drawing.Size(87, 34);
            this.buttonRemovePotr.TabIndex = 4;
            this.buttonRemovePotr.Text = "Премахни";
            this.buttonRemovePotr.UseVisualStyleBackColor = true;
            this.buttonRemovePotr.Click += new System.EventHandler(this.buttonRemovePotr_Click);
            // 
            // buttonAddPotr
            // 
            this.buttonAddPotr.Location = new System.Drawing.Point(212, 296);
            this.buttonAddPotr.Name = "buttonAddPotr";
            this.buttonAddPotr.Size = new System.Drawing.Size(87, 34);
            this.buttonAddPotr.TabIndex = 5;
            this.buttonAddPotr.Text = "Добави към групата";
            this.buttonAddPotr.UseVisualStyleBackColor = true;
            this.buttonAddPotr.Click += new System.EventHandler(this.buttonAddPotr_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.listBoxVlizashti);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.listBoxIzvyn);
            this.groupBox2.Controls.Add(this.buttonRemovePotr);
            this.groupBox2.Controls.Add(this.buttonAddPotr);
            this.groupBox2.Location = new System.Drawing.Point(209, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(418, 342);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Потребители";
            // 
            // GroupPotr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(639, 366);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "GroupPotr";
            this.Text = "Групиране на потребители";
            this.Load += new System.EventHandler(this.GroupPotr_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListBox listGroups;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.TextBox textGrupa;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button buttonRemovePotr;
        private System.Windows.Forms.Button buttonAddPotr;
        private System.Windows.Forms.ListBox listBoxIzvyn;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ListBox listBoxVlizashti;
    }
}
