namespace EvteLin
{
    partial class ImportCeniForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportCeniForm));
            this.textFilePath = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonFind = new System.Windows.Forms.Button();
            this.buttonLoadSheet = new System.Windows.Forms.Button();
            this.comboSheets = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.dataGridCeni = new System.Windows.Forms.DataGridView();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.buttonImport = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.details = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridCeni)).BeginInit();
            this.SuspendLayout();
            // 
            // textFilePath
            // 
            this.textFilePath.Location = new System.Drawing.Point(116, 31);
            this.textFilePath.Name = "textFilePath";
            this.textFilePath.Size = new System.Drawing.Size(183, 20);
            this.textFilePath.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Път към файла";
            // 
            // buttonFind
            // 
            this.buttonFind.Location = new System.Drawing.Point(305, 29);
            this.buttonFind.Name = "buttonFind";
            this.buttonFind.Size = new System.Drawing.Size(75, 23);
            this.buttonFind.TabIndex = 2;
            this.buttonFind.Text = "Намери";
            this.buttonFind.UseVisualStyleBackColor = true;
            this.buttonFind.Click += new System.EventHandler(this.buttonFind_Click);
            // 
            // buttonLoadSheet
            // 
            this.buttonLoadSheet.Location = new System.Drawing.Point(386, 29);
            this.buttonLoadSheet.Name = "buttonLoadSheet";
            this.buttonLoadSheet.Size = new System.Drawing.Size(34, 23);
            this.buttonLoadSheet.TabIndex = 3;
            this.buttonLoadSheet.UseVisualStyleBackColor = true;
            this.buttonLoadSheet.Click += new System.EventHandler(this.buttonLoadSheet_Click);
            // 
            // comboSheets
            // 
            this.comboSheets.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSheets.FormattingEnabled = true;
            this.comboSheets.Location = new System.Drawing.Point(496, 30);
            this.comboSheets.Name = "comboSheets";
            this.comboSheets.Size = new System.Drawing.Size(153, 21);
            this.comboSheets.TabIndex = 4;
            this.comboSheets.SelectedIndexChanged += new System.EventHandler(this.comboSheets_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(439, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(51, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Шийтове";
            // 
            // dataGridCeni
            // 
            this.dataGridCeni.AllowUserToAddRows = false;
            this.dataGridCeni.AllowUserToDeleteRows = false;
            this.dataGridCeni.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridCeni.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.column,
            this.details});
            this.dataGridCeni.Location = new System.Drawing.Point(12, 58);
            this.dataGridCeni.Name = "dataGridCeni";
            this.dataGridCeni.Size = new System.Drawing.Size(760, 425);
            this.dataGridCeni.TabIndex = 6;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new System.Drawing.Point(0, 540);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(784, 22);
            this.statusStrip1.TabIndex = 7;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // buttonImport
            // 
            this.buttonImport.Location = new System.Drawing.Point(672, 489);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new System.Drawing.Size(100, 46);
            this.buttonImport.TabIndex = 8;
            this.buttonImport.Text = "Импортиране";
            this.buttonImport.UseVisualStyleBackColor = true;
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "openFileDialog1";
            this.openFileDialog.Filter = "Документи на Excel|*.xls";
            // 
            // column
            // 
            this.column.HeaderText = "Колона";
            this.column.Name = "column";
            this.column.Width = 300;
            // 
            // details
            // 
            this.details.HeaderText = "Описание";
            this.details.Name = "details";
            this.details.Width = 300;
            // 
            // ImportCeniForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.buttonImport);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.dataGridCeni);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboSheets);
            this.Controls.Add(this.buttonLoadSheet);
            this.Controls.Add(this.buttonFind);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textFilePath);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ImportCeniForm";
            this.Text = "Импортиране на цени";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridCeni)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox textFilePath;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonFind;
        private System.Windows.Forms.Button buttonLoadSheet;
        private System.Windows.Forms.ComboBox comboSheets;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridView dataGridCeni;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.Button buttonImport;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.DataGridViewTextBoxColumn column;
        private System.Windows.Forms.DataGridViewTextBoxColumn details;
    }
}
