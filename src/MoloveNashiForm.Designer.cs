namespace EvteLin
{
    partial class MoloveNashiForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MoloveNashiForm));
            this.groupMOLove = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonLoadEGN = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonLoad = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.textEGN = new System.Windows.Forms.TextBox();
            this.textIme = new System.Windows.Forms.TextBox();
            this.buttonLoadName = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.comboSlujitel = new System.Windows.Forms.ComboBox();
            this.dataGridMOL = new System.Windows.Forms.DataGridView();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonCLose = new System.Windows.Forms.Button();
            this.con = new System.Data.Odbc.OdbcConnection();
            this.odbcSelectCommand1 = new System.Data.Odbc.OdbcCommand();
            this.odbcInsertCommand1 = new System.Data.Odbc.OdbcCommand();
            this.odbcUpdateCommand1 = new System.Data.Odbc.OdbcCommand();
            this.odbcDeleteCommand1 = new System.Data.Odbc.OdbcCommand();
            this.DA = new System.Data.Odbc.OdbcDataAdapter();
            this.groupMOLove.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridMOL)).BeginInit();
            this.SuspendLayout();
            // 
            // groupMOLove
            // 
            this.groupMOLove.Controls.Add(this.label3);
            this.groupMOLove.Controls.Add(this.buttonLoadEGN);
            this.groupMOLove.Controls.Add(this.buttonRemove);
            this.groupMOLove.Controls.Add(this.buttonAdd);
            this.groupMOLove.Controls.Add(this.buttonLoad);
            this.groupMOLove.Controls.Add(this.label2);
            this.groupMOLove.Controls.Add(this.textEGN);
            this.groupMOLove.Controls.Add(this.textIme);
            this.groupMOLove.Controls.Add(this.buttonLoadName);
            this.groupMOLove.Controls.Add(this.label1);
            this.groupMOLove.Controls.Add(this.comboSlujitel);
            this.groupMOLove.Controls.Add(this.dataGridMOL);
            this.groupMOLove.Location = new System.Drawing.Point(12, 12);
            this.groupMOLove.Name = "groupMOLove";
            this.groupMOLove.Size = new System.Drawing.Size(610, 272);
            this.groupMOLove.TabIndex = 0;
            this.groupMOLove.TabStop = false;
            this.groupMOLove.Text = "МОЛ";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(423, 96);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 13);
            this.label3.TabIndex = 11;
            this.label3.Text = "Име";
            // 
            // buttonLoadEGN
            // 
            this.buttonLoadEGN.Location = new System.Drawing.Point(452, 180);
            this.buttonLoadEGN.Name = "buttonLoadEGN";
            this.buttonLoadEGN.Size = new System.Drawing.Size(152, 23);
            this.buttonLoadEGN.TabIndex = 10;
            this.buttonLoadEGN.Text = "Зареди Код от служители";
            this.buttonLoadEGN.UseVisualStyleBackColor = true;
            this.buttonLoadEGN.Click += new System.EventHandler(this.buttonLoadEGN_Click);
            // 
            // buttonRemove
            // 
            this.buttonRemove.Image = global::EvteLin.Properties.Resources.remove_small;
            this.buttonRemove.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonRemove.Location = new System.Drawing.Point(323, 235);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(95, 31);
            this.buttonRemove.TabIndex = 9;
            this.buttonRemove.Text = "Премахни ";
            this.buttonRemove.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Image = global::EvteLin.Properties.Resources.add_small;
            this.buttonAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonAdd.Location = new System.Drawing.Point(6, 235);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(84, 31);
            this.buttonAdd.TabIndex = 8;
            this.buttonAdd.Text = "Добави ";
            this.buttonAdd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonLoad
            // 
            this.buttonLoad.Image = global::EvteLin.Properties.Resources.Load_2;
            this.buttonLoad.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonLoad.Location = new System.Drawing.Point(168, 235);
            this.buttonLoad.Name = "buttonLoad";
            this.buttonLoad.Size = new System.Drawing.Size(84, 31);
            this.buttonLoad.TabIndex = 7;
            this.buttonLoad.Text = "Зареди  ";
            this.buttonLoad.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonLoad.UseVisualStyleBackColor = true;
            this.buttonLoad.Click += new System.EventHandler(this.buttonLoad_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(423, 185);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(28, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Код";
            // 
            // textEGN
            // 
            this.textEGN.Location = new System.Drawing.Point(424, 209);
            this.textEGN.Name = "textEGN";
            this.textEGN.Size = new System.Drawing.Size(180, 20);
            this.textEGN.TabIndex = 5;
            // 
            // textIme
            // 
            this.textIme.Location = new System.Drawing.Point(424, 120);
            this.textIme.Name = "textIme";
            this.textIme.Size = new System.Drawing.Size(180, 20);
            this.textIme.TabIndex = 4;
            // 
            // buttonLoadName
            // 
            this.buttonLoadName.Location = new System.Drawing.Point(455, 91);
            this.buttonLoadName.Name = "buttonLoadName";
            this.buttonLoadName.Size = new System.Drawing.Size(149, 23);
            this.buttonLoadName.TabIndex = 3;
            this.buttonLoadName.Text = "Зареди име от служители";
            this.buttonLoadName.UseVisualStyleBackColor = true;
            this.buttonLoadName.Click += new System.EventHandler(this.buttonLoadName_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(424, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Служител";
            // 
            // comboSlujitel
            // 
            this.comboSlujitel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSlujitel.FormattingEnabled = true;
            this.comboSlujitel.Location = new System.Drawing.Point(424, 41);
            this.comboSlujitel.Name = "comboSlujitel";
            this.comboSlujitel.Size = new System.Drawing.Size(180, 21);
            this.comboSlujitel.TabIndex = 1;
            // 
            // dataGridMOL
            // 
            this.dataGridMOL.AllowUserToAddRows = false;
            this.dataGridMOL.AllowUserToDeleteRows = false;
            this.dataGridMOL.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridMOL.Location = new System.Drawing.Point(6, 19);
            this.dataGridMOL.Name = "dataGridMOL";
            this.dataGridMOL.ReadOnly = true;
            this.dataGridMOL.Size = new System.Drawing.Size(412, 210);
            this.dataGridMOL.TabIndex = 0;
            // 
            // buttonSave
            // 
            this.buttonSave.Image = global::EvteLin.Properties.Resources.save;
            this.buttonSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSave.Location = new System.Drawing.Point(414, 290);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(99, 36);
            this.buttonSave.TabIndex = 1;
            this.buttonSave.Text = "Запамети ";
            this.buttonSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonCLose
            // 
            this.buttonCLose.Image = global::EvteLin.Properties.Resources.button_cancel_small;
            this.buttonCLose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCLose.Location = new System.Drawing.Point(534, 290);
            this.buttonCLose.Name = "buttonCLose";
            this.buttonCLose.Size = new System.Drawing.Size(88, 36);
            this.buttonCLose.TabIndex = 2;
            this.buttonCLose.Text = "Затвори ";
            this.buttonCLose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonCLose.UseVisualStyleBackColor = true;
            this.buttonCLose.Click += new System.EventHandler(this.buttonCLose_Click);
            // 
            // odbcSelectCommand1
            // 
            this.odbcSelectCommand1.Connection = this.con;
            // 
            // DA
            // 
            this.DA.DeleteCommand = this.odbcDeleteCommand1;
            this.DA.InsertCommand = this.odbcInsertCommand1;
            this.DA.SelectCommand = this.odbcSelectCommand1;
            this.DA.UpdateCommand = this.odbcUpdateCommand1;
            // 
            // MoloveNashiForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(634, 332);
            this.Controls.Add(this.buttonCLose);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.groupMOLove);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(650, 370);
            this.MinimumSize = new System.Drawing.Size(650, 370);
            this.Name = "MoloveNashiForm";
            this.Text = "МОЛ на фирмата ни";
            this.Load += new System.EventHandler(this.MoloveNashiForm_Load);
            this.groupMOLove.ResumeLayout(false);
            this.groupMOLove.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridMOL)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupMOLove;
        private System.Windows.Forms.DataGridView dataGridMOL;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboSlujitel;
        private System.Windows.Forms.Button buttonLoadName;
        private System.Windows.Forms.Button buttonRemove;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonLoad;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textEGN;
        private System.Windows.Forms.TextBox textIme;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonCLose;
        private System.Data.Odbc.OdbcConnection con;
        private System.Data.Odbc.OdbcCommand odbcSelectCommand1;
        private System.Data.Odbc.OdbcCommand odbcInsertCommand1;
        private System.Data.Odbc.OdbcCommand odbcUpdateCommand1;
        private System.Data.Odbc.OdbcCommand odbcDeleteCommand1;
        private System.Data.Odbc.OdbcDataAdapter DA;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonLoadEGN;
    }
}
