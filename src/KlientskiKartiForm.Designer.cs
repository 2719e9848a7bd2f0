namespace EvteLin
{
    partial class KlientskiKartiForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KlientskiKartiForm));
            this.dataKarti = new System.Windows.Forms.DataGridView();
            this.nomer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.karta_nomer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.kontr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.kl_nomer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.comboKontragenti = new System.Windows.Forms.ComboBox();
            this.textNomer = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.buttonLoad = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataKarti)).BeginInit();
            this.SuspendLayout();
            // 
            // dataKarti
            // 
            this.dataKarti.AllowUserToAddRows = false;
            this.dataKarti.AllowUserToDeleteRows = false;
            this.dataKarti.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataKarti.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.nomer,
            this.karta_nomer,
            this.kontr,
            this.kl_nomer});
            this.dataKarti.Location = new System.Drawing.Point(2, 3);
            this.dataKarti.Name = "dataKarti";
            this.dataKarti.ReadOnly = true;
            this.dataKarti.Size = new System.Drawing.Size(419, 247);
            this.dataKarti.TabIndex = 0;
            // 
            // nomer
            // 
            this.nomer.HeaderText = "ID";
            this.nomer.Name = "nomer";
            this.nomer.ReadOnly = true;
            this.nomer.Width = 70;
            // 
            // karta_nomer
            // 
            this.karta_nomer.HeaderText = "Контрагент номер";
            this.karta_nomer.Name = "karta_nomer";
            this.karta_nomer.ReadOnly = true;
            this.karta_nomer.Width = 70;
            // 
            // kontr
            // 
            this.kontr.HeaderText = "Контрагент";
            this.kontr.Name = "kontr";
            this.kontr.ReadOnly = true;
            this.kontr.Width = 110;
            // 
            // kl_nomer
            // 
            this.kl_nomer.HeaderText = "Номер";
            this.kl_nomer.Name = "kl_nomer";
            this.kl_nomer.ReadOnly = true;
            this.kl_nomer.Width = 110;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(427, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Контрагент";
            // 
            // comboKontragenti
            // 
            this.comboKontragenti.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboKontragenti.FormattingEnabled = true;
            this.comboKontragenti.Location = new System.Drawing.Point(427, 41);
            this.comboKontragenti.Name = "comboKontragenti";
            this.comboKontragenti.Size = new System.Drawing.Size(143, 21);
            this.comboKontragenti.TabIndex = 2;
            // 
            // textNomer
            // 
            this.textNomer.Location = new System.Drawing.Point(427, 93);
            this.textNomer.MaxLength = 40;
            this.textNomer.Name = "textNomer";
            this.textNomer.Size = new System.Drawing.Size(143, 20);
            this.textNomer.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(427, 77);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(99, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Номер на картата";
            // 
            // buttonOK
            // 
            this.buttonOK.Image = global::EvteLin.Properties.Resources.save;
            this.buttonOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonOK.Location = new System.Drawing.Point(376, 265);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(92, 35);
            this.buttonOK.TabIndex = 5;
            this.buttonOK.Text = "Запази  ";
            this.buttonOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Visible = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Image = global::EvteLin.Properties.Resources.button_cancel_small;
            this.buttonClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonClose.Location = new System.Drawing.Point(478, 265);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(92, 35);
            this.buttonClose.TabIndex = 6;
            this.buttonClose.Text = "Затвори  ";
            this.buttonClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Image = global::EvteLin.Properties.Resources.add_small;
            this.buttonAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonAdd.Location = new System.Drawing.Point(12, 265);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(84, 35);
            this.buttonAdd.TabIndex = 7;
            this.buttonAdd.Text = "Добави ";
            this.buttonAdd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonRemove
            // 
            this.buttonRemove.Image = global::EvteLin.Properties.Resources.remove_small;
            this.buttonRemove.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonRemove.Location = new System.Drawing.Point(102, 265);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(92, 35);
            this.buttonRemove.TabIndex = 8;
            this.buttonRemove.Text = "Премахни";
            this.buttonRemove.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // buttonLoad
            // 
            this.buttonLoad.Image = global::EvteLin.Properties.Resources.load;
            this.buttonLoad.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonLoad.Location = new System.Drawing.Point(200, 265);
            this.buttonLoad.Name = "buttonLoad";
            this.buttonLoad.Size = new System.Drawing.Size(92, 35);
            this.buttonLoad.TabIndex = 9;
            this.buttonLoad.Text = "Промени ";
            this.buttonLoad.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonLoad.UseVisualStyleBackColor = true;
            this.buttonLoad.Visible = false;
            // 
            // KlientskiKartiForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(573, 312);
            this.Controls.Add(this.buttonLoad);
            this.Controls.Add(this.buttonRemove);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textNomer);
            this.Controls.Add(this.comboKontragenti);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dataKarti);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "KlientskiKartiForm";
            this.Text = "Клиентски карти";
            this.Load += new System.EventHandler(this.KlientskiKartiForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataKarti)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView dataKarti;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboKontragenti;
        private System.Windows.Forms.TextBox textNomer;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonRemove;
        private System.Windows.Forms.Button buttonLoad;
        private System.Windows.Forms.DataGridViewTextBoxColumn nomer;
        private System.Windows.Forms.DataGridViewTextBoxColumn karta_nomer;
        private System.Windows.Forms.DataGridViewTextBoxColumn kontr;
        private System.Windows.Forms.DataGridViewTextBoxColumn kl_nomer;
    }
}
