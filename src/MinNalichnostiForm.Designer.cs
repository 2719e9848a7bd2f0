namespace EvteLin
{
    partial class MinNalichnostiForm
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
            this.dataGridNalichnosti = new System.Windows.Forms.DataGridView();
            this.nomer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.stoka_nomer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.stoka = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sklad = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.min_kol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.max_kol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.me = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupNalichnosti = new System.Windows.Forms.GroupBox();
            this.textFind = new System.Windows.Forms.TextBox();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonLoad = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.comboMernaEd = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textMax = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textMin = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboSklad = new System.Windows.Forms.ComboBox();
            this.checkVsichki = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboStoki = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.con = new System.Data.Odbc.OdbcConnection();
            this.odbcSelectCommand1 = new System.Data.Odbc.OdbcCommand();
            this.odbcInsertCommand1 = new System.Data.Odbc.OdbcCommand();
            this.odbcUpdateCommand1 = new System.Data.Odbc.OdbcCommand();
            this.odbcDeleteCommand1 = new System.Data.Odbc.OdbcCommand();
            this.DA = new System.Data.Odbc.OdbcDataAdapter();
            this.label5 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridNalichnosti)).BeginInit();
            this.groupNalichnosti.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridNalichnosti
            // 
            this.dataGridNalichnosti.AllowUserToAddRows = false;
            this.dataGridNalichnosti.AllowUserToDeleteRows = false;
            this.dataGridNalichnosti.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridNalichnosti.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.nomer,
            this.stoka_nomer,
            this.stoka,
            this.sklad,
            this.min_kol,
            this.max_kol,
            this.me});
            this.dataGridNalichnosti.Location = new System.Drawing.Point(6, 19);
            this.dataGridNalichnosti.Name = "dataGridNalichnosti";
            this.dataGridNalichnosti.ReadOnly = true;
            this.dataGridNalichnosti.Size = new System.Drawing.Size(449, 242);
            this.dataGridNalichnosti.TabIndex = 12;
            // 
            // nomer
            // 
            this.nomer.HeaderText = "Номер";
            this.nomer.Name = "nomer";
            this.nomer.ReadOnly = true;
            this.nomer.Width = 70;
            // 
            // stoka_nomer
            // 
            this.stoka_nomer.HeaderText = "Стока номер";
            this.stoka_nomer.Name = "stoka_nomer";
            this.stoka_nomer.ReadOnly = true;
            this.stoka_nomer.Width = 60;
            // 
            // stoka
            // 
            this.stoka.HeaderText = "Стока";
            this.stoka.Name = "stoka";
            this.stoka.ReadOnly = true;
            // 
            // sklad
            // 
            this.sklad.HeaderText = "Склад";
            this.sklad.Name = "sklad";
            this.sklad.ReadOnly = true;
            // 
            // min_kol
            // 
            this.min_kol.HeaderText = "Мин. кол.";
            this.min_kol.Name = "min_kol";
            this.min_kol.ReadOnly = true;
            this.min_kol.Width = 80;
            // 
            // max_kol
            // 
            this.max_kol.HeaderText = "Макс. кол.";
            this.max_kol.Name = "max_kol";
            this.max_kol.ReadOnly = true;
            this.max_kol.Width = 80;
            // 
            // me
            // 
            this.me.HeaderText = "МЕ";
            this.me.Name = "me";
            this.me.ReadOnly = true;
            this.me.Width = 50;
            // 
            // groupNalichnosti
            // 
            this.groupNalichnosti.Controls.Add(this.label5);
            this.groupNalichnosti.Controls.Add(this.textFind);
            this.groupNalichnosti.Controls.Add(this.buttonAdd);
            this.groupNalichnosti.Controls.Add(this.buttonLoad);
            this.groupNalichnosti.Controls.Add(this.buttonRemove);
            this.groupNalichnosti.Controls.Add(this.comboMernaEd);
            this.groupNalichnosti.Controls.Add(this.label4);
            this.groupNalichnosti.Controls.Add(this.textMax);
            this.groupNalichnosti.Controls.Add(this.label3);
            this.groupNalichnosti.Controls.Add(this.textMin);
            this.groupNalichnosti.Controls.Add(this.groupBox1);
            this.groupNalichnosti.Controls.Add(this.label2);
            this.groupNalichnosti.Controls.Add(this.comboStoki);
            this.groupNalichnosti.Controls.Add(this.label1);
            this.groupNalichnosti.Controls.Add(this.dataGridNalichnosti);
            this.groupNalichnosti.Location = new System.Drawing.Point(12, 12);
            this.groupNalichnosti.Name = "groupNalichnosti";
            this.groupNalichnosti.Size = new System.Drawing.Size(655, 301);
            this.groupNalichnosti.TabIndex = 0;
            this.groupNalichnosti.TabStop = false;
            this.groupNalichnosti.Text = "Ограничения за наличностите";
            // 
            // textFind
            // 
            this.textFind.Location = new System.Drawing.Point(476, 66);
            this.textFind.Name = "textFind";
            this.textFind.Size = new System.Drawing.Size(167, 20);
            this.textFind.TabIndex = 13;
            this.textFind.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textFind_KeyPress);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Image = global::EvteLin.Properties.Resources.add_small;
            this.buttonAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonAdd.Location = new System.Drawing.Point(6, 267);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(86, 28);
            this.buttonAdd.TabIndex = 7;
            this.buttonAdd.Text = "Добави ";
            this.buttonAdd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonLoad
            // 
            this.buttonLoad.Image = global::EvteLin.Properties.Resources.Load_2;
            this.buttonLoad.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonLoad.Location = new System.Drawing.Point(369, 267);
            this.buttonLoad.Name = "buttonLoad";
            this.buttonLoad.Size = new System.Drawing.Size(86, 28);
            this.buttonLoad.TabIndex = 9;
            this.buttonLoad.Text = "Зареди  ";
            this.buttonLoad.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonLoad.UseVisualStyleBackColor = true;
            this.buttonLoad.Click += new System.EventHandler(this.buttonLoad_Click);
            // 
            // buttonRemove
            // 
            this.buttonRemove.Image = global::EvteLin.Properties.Resources.remove_small;
            this.buttonRemove.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonRemove.Location = new System.Drawing.Point(190, 267);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(92, 28);
            this.buttonRemove.TabIndex = 8;
            this.buttonRemove.Text = "Премахни ";
            this.buttonRemove.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // comboMernaEd
            // 
            this.comboMernaEd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMernaEd.FormattingEnabled = true;
            this.comboMernaEd.Location = new System.Drawing.Point(528, 263);
            this.comboMernaEd.Name = "comboMernaEd";
            this.comboMernaEd.Size = new System.Drawing.Size(66, 21);
            this.comboMernaEd.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(473, 266);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(58, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Мерна ед.";
            // 
            // textMax
            // 
            this.textMax.Location = new System.Drawing.Point(476, 237);
            this.textMax.MaxLength = 15;
            this.textMax.Name = "textMax";
            this.textMax.Size = new System.Drawing.Size(167, 20);
            this.textMax.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(473, 221);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(121, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Максимална наичност";
            // 
            // textMin
            // 
            this.textMin.Location = new System.Drawing.Point(476, 193);
            this.textMin.MaxLength = 15;
            this.textMin.Name = "textMin";
            this.textMin.Size = new System.Drawing.Size(167, 20);
            this.textMin.TabIndex = 4;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.comboSklad);
            this.groupBox1.Controls.Add(this.checkVsichki);
            this.groupBox1.Location = new System.Drawing.Point(476, 97);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(173, 71);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Складове";
            // 
            // comboSklad
            // 
            this.comboSklad.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSklad.FormattingEnabled = true;
            this.comboSklad.Location = new System.Drawing.Point(6, 44);
            this.comboSklad.Name = "comboSklad";
            this.comboSklad.Size = new System.Drawing.Size(161, 21);
            this.comboSklad.TabIndex = 3;
            // 
            // checkVsichki
            // 
            this.checkVsichki.AutoSize = true;
            this.checkVsichki.Location = new System.Drawing.Point(6, 19);
            this.checkVsichki.Name = "checkVsichki";
            this.checkVsichki.Size = new System.Drawing.Size(128, 17);
            this.checkVsichki.TabIndex = 2;
            this.checkVsichki.Text = "За всички складове";
            this.checkVsichki.UseVisualStyleBackColor = true;
            this.checkVsichki.CheckedChanged += new System.EventHandler(this.checkVsichki_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(473, 177);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(121, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Минимална наличност";
            // 
            // comboStoki
            // 
            this.comboStoki.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboStoki.DropDownWidth = 300;
            this.comboStoki.FormattingEnabled = true;
            this.comboStoki.Location = new System.Drawing.Point(476, 24);
            this.comboStoki.Name = "comboStoki";
            this.comboStoki.Size = new System.Drawing.Size(167, 21);
            this.comboStoki.TabIndex = 1;
            this.comboStoki.SelectedIndexChanged += new System.EventHandler(this.comboStoki_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(473, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Стока";
            // 
            // buttonSave
            // 
            this.buttonSave.Image = global::EvteLin.Properties.Resources.save;
            this.buttonSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSave.Location = new System.Drawing.Point(447, 320);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(96, 35);
            this.buttonSave.TabIndex = 10;
            this.buttonSave.Text = "Запамети";
            this.buttonSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Image = global::EvteLin.Properties.Resources.button_cancel_small;
            this.buttonClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonClose.Location = new System.Drawing.Point(567, 320);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(88, 35);
            this.buttonClose.TabIndex = 11;
            this.buttonClose.Text = "Затвори ";
            this.buttonClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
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
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(473, 50);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(44, 13);
            this.label5.TabIndex = 14;
            this.label5.Text = "Баркод";
            // 
            // MinNalichnostiForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(679, 364);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.groupNalichnosti);
            this.MaximumSize = new System.Drawing.Size(695, 402);
            this.MinimumSize = new System.Drawing.Size(695, 402);
            this.Name = "MinNalichnostiForm";
            this.Text = "Минимални и максимални наличности";
            this.Load += new System.EventHandler(this.MinNalichnostiForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridNalichnosti)).EndInit();
            this.groupNalichnosti.ResumeLayout(false);
            this.groupNalichnosti.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridNalichnosti;
        private System.Windows.Forms.GroupBox groupNalichnosti;
        private System.Windows.Forms.ComboBox comboStoki;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textMin;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox comboSklad;
        private System.Windows.Forms.CheckBox checkVsichki;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textMax;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonLoad;
        private System.Windows.Forms.Button buttonRemove;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.ComboBox comboMernaEd;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonClose;
        private System.Data.Odbc.OdbcConnection con;
        private System.Windows.Forms.DataGridViewTextBoxColumn nomer;
        private System.Windows.Forms.DataGridViewTextBoxColumn stoka_nomer;
        private System.Windows.Forms.DataGridViewTextBoxColumn stoka;
        private System.Windows.Forms.DataGridViewTextBoxColumn sklad;
        private System.Windows.Forms.DataGridViewTextBoxColumn min_kol;
        private System.Windows.Forms.DataGridViewTextBoxColumn max_kol;
        private System.Windows.Forms.DataGridViewTextBoxColumn me;
        private System.Data.Odbc.OdbcCommand odbcSelectCommand1;
        private System.Data.Odbc.OdbcCommand odbcInsertCommand1;
        private System.Data.Odbc.OdbcCommand odbcUpdateCommand1;
        private System.Data.Odbc.OdbcCommand odbcDeleteCommand1;
        private System.Data.Odbc.OdbcDataAdapter DA;
        private System.Windows.Forms.TextBox textFind;
        private System.Windows.Forms.Label label5;
    }
}
