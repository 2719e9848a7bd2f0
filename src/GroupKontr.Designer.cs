namespace EvteLin
{
    partial class GroupKontr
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupKontr));
            this.treeStoki = new System.Windows.Forms.TreeView();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.textParent = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textElement = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.buttonIzvynFind = new System.Windows.Forms.Button();
            this.textIzvyn = new System.Windows.Forms.TextBox();
            this.buttonVlizashtiFind = new System.Windows.Forms.Button();
            this.textVlizashti = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.buttonAddStoki = new System.Windows.Forms.Button();
            this.listBoxIzvyn = new System.Windows.Forms.ListBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.listBoxVlizashti = new System.Windows.Forms.ListBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeStoki
            // 
            this.treeStoki.Location = new System.Drawing.Point(12, 19);
            this.treeStoki.Name = "treeStoki";
            this.treeStoki.Size = new System.Drawing.Size(167, 204);
            this.treeStoki.TabIndex = 0;
            this.treeStoki.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeStoki_AfterSelect);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Image = global::EvteLin.Properties.Resources.add_small;
            this.buttonAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonAdd.Location = new System.Drawing.Point(6, 310);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(81, 38);
            this.buttonAdd.TabIndex = 1;
            this.buttonAdd.Text = "Добави  ";
            this.buttonAdd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonRemove
            // 
            this.buttonRemove.Image = global::EvteLin.Properties.Resources.remove_small;
            this.buttonRemove.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonRemove.Location = new System.Drawing.Point(93, 310);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(89, 38);
            this.buttonRemove.TabIndex = 2;
            this.buttonRemove.Text = "Премахни  ";
            this.buttonRemove.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // textParent
            // 
            this.textParent.Location = new System.Drawing.Point(12, 244);
            this.textParent.Name = "textParent";
            this.textParent.ReadOnly = true;
            this.textParent.Size = new System.Drawing.Size(161, 20);
            this.textParent.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 228);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Подгрупа на";
            // 
            // textElement
            // 
            this.textElement.Location = new System.Drawing.Point(12, 284);
            this.textElement.Name = "textElement";
            this.textElement.Size = new System.Drawing.Size(161, 20);
            this.textElement.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 268);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Елемент име";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textElement);
            this.groupBox1.Controls.Add(this.textParent);
            this.groupBox1.Controls.Add(this.treeStoki);
            this.groupBox1.Controls.Add(this.buttonRemove);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.buttonAdd);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(191, 362);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Групи";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.buttonIzvynFind);
            this.groupBox2.Controls.Add(this.textIzvyn);
            this.groupBox2.Controls.Add(this.buttonVlizashtiFind);
            this.groupBox2.Controls.Add(this.textVlizashti);
            this.groupBox2.Controls.Add(this.button1);
            this.groupBox2.Controls.Add(this.buttonAddStoki);
            this.groupBox2.Controls.Add(this.listBoxIzvyn);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.listBoxVlizashti);
            this.groupBox2.Location = new System.Drawing.Point(209, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(682, 459);
            this.groupBox2.TabIndex = 9;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Контрагенти";
            // 
            // buttonIzvynFind
            // 
            this.buttonIzvynFind.Location = new System.Drawing.Point(520, 33);
            this.buttonIzvynFind.Name = "buttonIzvynFind";
            this.buttonIzvynFind.Size = new System.Drawing.Size(75, 23);
            this.buttonIzvynFind.TabIndex = 9;
            this.buttonIzvynFind.Text = "Намери";
            this.buttonIzvynFind.UseVisualStyleBackColor = true;
            this.buttonIzvynFind.Click += new System.EventHandler(this.buttonIzvynFind_Click);
            // 
            // textIzvyn
            // 
            this.textIzvyn.Location = new System.Drawing.Point(347, 35);
            this.textIzvyn.Name = "textIzvyn";
            this.textIzvyn.Size = new System.Drawing.Size(167, 20);
            this.textIzvyn.TabIndex = 8;
            // 
            // buttonVlizashtiFind
            // 
            this.buttonVlizashtiFind.Location = new System.Drawing.Point(180, 33);
            this.buttonVlizashtiFind.Name = "buttonVlizashtiFind";
            this.buttonVlizashtiFind.Size = new System.Drawing.Size(75, 23);
            this.buttonVlizashtiFind.TabIndex = 7;
            this.buttonVlizashtiFind.Text = "Намери";
            this.buttonVlizashtiFind.UseVisualStyleBackColor = true;
            this.buttonVlizashtiFind.Click += new System.EventHandler(this.buttonVlizashtiFind_Click);
            // 
            // textVlizashti
            // 
            this.textVlizashti.Location = new System.Drawing.Point(9, 35);
            this.textVlizashti.Name = "textVlizashti";
            this.textVlizashti.Size = new System.Drawing.Size(165, 20);
            this.textVlizashti.TabIndex = 6;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(180, 419);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(87, 34);
            this.button1.TabIndex = 5;
            this.button1.Text = "Премахни";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // buttonAddStoki
            // 
            this.buttonAddStoki.Location = new System.Drawing.Point(475, 419);
            this.buttonAddStoki.Name = "buttonAddStoki";
            this.buttonAddStoki.Size = new System.Drawing.Size(87, 34);
            this.buttonAddStoki.TabIndex = 4;
            this.buttonAddStoki.Text = "Добави към групата";
            this.buttonAddStoki.UseVisualStyleBackColor = true;
            this.buttonAddStoki.Click += new System.EventHandler(this.buttonAddStoki_Click);
            // 
            // listBoxIzvyn
            // 
            this.listBoxIzvyn.FormattingEnabled = true;
            this.listBoxIzvyn.HorizontalScrollbar = true;
            this.listBoxIzvyn.Location = new System.Drawing.Point(347, 58);
            this.listBoxIzvyn.Name = "listBoxIzvyn";
            this.listBoxIzvyn.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.listBoxIzvyn.Size = new System.Drawing.Size(329, 355);
            this.listBoxIzvyn.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(347, 19);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(147, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Контрагенти извън групата";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 19);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(137, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Контрагенти към групата";
            // 
            // listBoxVlizashti
            // 
            this.listBoxVlizashti.FormattingEnabled = true;
            this.listBoxVlizashti.HorizontalScrollbar = true;
            this.listBoxVlizashti.Location = new System.Drawing.Point(6, 58);
            this.listBoxVlizashti.Name = "listBoxVlizashti";
            this.listBoxVlizashti.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.listBoxVlizashti.Size = new System.Drawing.Size(335, 355);
            this.listBoxVlizashti.TabIndex = 0;
            // 
            // GroupKontr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(894, 463);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "GroupKontr";
            this.Text = "Групиране на контрагенти";
            this.Load += new System.EventHandler(this.GroupKontr_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TreeView treeStoki;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonRemove;
        private System.Windows.Forms.TextBox textParent;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textElement;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button buttonAddStoki;
        private System.Windows.Forms.ListBox listBoxIzvyn;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ListBox listBoxVlizashti;
        private System.Windows.Forms.Button buttonIzvynFind;
        private System.Windows.Forms.TextBox textIzvyn;
        private System.Windows.Forms.Button buttonVlizashtiFind;
        private System.Windows.Forms.TextBox textVlizashti;
    }
}
