namespace EvteLin
{
    partial class SkladoveForm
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SkladoveForm));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabSpravka = new System.Windows.Forms.TabPage();
            this.buttonRefresh = new System.Windows.Forms.Button();
            this.buttonChange = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.dataGrid = new System.Windows.Forms.DataGridView();
            this.tabSklad = new System.Windows.Forms.TabPage();
            this.buttonSave = new System.Windows.Forms.Button();
            this.groupOsnovni = new System.Windows.Forms.GroupBox();
            this.comboIme = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.comboMagazin = new System.Windows.Forms.ComboBox();
            this.textDyrjava = new System.Windows.Forms.TextBox();
            this.textGrad = new System.Windows.Forms.TextBox();
            this.textAdres = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupVid = new System.Windows.Forms.GroupBox();
            this.radioZavod = new System.Windows.Forms.RadioButton();
            this.radioSam = new System.Windows.Forms.RadioButton();
            this.radioMagazin = new System.Windows.Forms.RadioButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.connection = new System.Data.Odbc.OdbcConnection();
            this.odbcSelectCommand1 = new System.Data.Odbc.OdbcCommand();
            this.odbcInsertCommand1 = new System.Data.Odbc.OdbcCommand();
            this.odbcUpdateCommand1 = new System.Data.Odbc.OdbcCommand();
            this.odbcDeleteCommand1 = new System.Data.Odbc.OdbcCommand();
            this.DA = new System.Data.Odbc.OdbcDataAdapter();
            this.tabControl1.SuspendLayout();
            this.tabSpravka.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
            this.tabSklad.SuspendLayout();
            this.groupOsnovni.SuspendLayout();
            this.groupVid.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabSpravka);
            this.tabControl1.Controls.Add(this.tabSklad);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(600, 399);
            this.tabControl1.TabIndex = 0;
            // 
            // tabSpravka
            // 
            this.tabSpravka.Controls.Add(this.buttonRefresh);
            this.tabSpravka.Controls.Add(this.buttonChange);
            this.tabSpravka.Controls.Add(this.buttonDelete);
            this.tabSpravka.Controls.Add(this.dataGrid);
            this.tabSpravka.Location = new System.Drawing.Point(4, 22);
            this.tabSpravka.Name = "tabSpravka";
            this.tabSpravka.Size = new System.Drawing.Size(592, 373);
            this.tabSpravka.TabIndex = 2;
            this.tabSpravka.Text = "Справка";
            this.tabSpravka.UseVisualStyleBackColor = true;
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.Image = global::EvteLin.Properties.Resources.load;
            this.buttonRefresh.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonRefresh.Location = new System.Drawing.Point(489, 335);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(100, 35);
            this.buttonRefresh.TabIndex = 3;
            this.buttonRefresh.Text = "Обнови  ";
            this.buttonRefresh.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // buttonChange
            // 
            this.buttonChange.Image = global::EvteLin.Properties.Resources.Load_2;
            this.buttonChange.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonChange.Location = new System.Drawing.Point(245, 335);
            this.buttonChange.Name = "buttonChange";
            this.buttonChange.Size = new System.Drawing.Size(95, 35);
            this.buttonChange.TabIndex = 2;
            this.buttonChange.Text = "Промени ";
            this.buttonChange.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonChange.UseVisualStyleBackColor = true;
            this.buttonChange.Click += new System.EventHandler(this.buttonChange_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Image = global::EvteLin.Properties.Resources.remove_small;
            this.buttonDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonDelete.Location = new System.Drawing.Point(3, 335);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(95, 35);
            this.buttonDelete.TabIndex = 1;
            this.buttonDelete.Text = "Изтрий  ";
            this.buttonDelete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // dataGrid
            // 
            this.dataGrid.AllowUserToAddRows = false;
            this.dataGrid.AllowUserToDeleteRows = false;
            this.dataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGrid.Location = new System.Drawing.Point(3, 3);
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.ReadOnly = true;
            this.dataGrid.Size = new System.Drawing.Size(586, 326);
            this.dataGrid.TabIndex = 0;
            // 
            // tabSklad
            // 
            this.tabSklad.Controls.Add(this.buttonSave);
            this.tabSklad.Controls.Add(this.groupOsnovni);
            this.tabSklad.Location = new System.Drawing.Point(4, 22);
            this.tabSklad.Name = "tabSklad";
            this.tabSklad.Padding = new System.Windows.Forms.Padding(3);
            this.tabSklad.Size = new System.Drawing.Size(592, 373);
            this.tabSklad.TabIndex = 0;
            this.tabSklad.Text = "Складове";
            this.tabSklad.UseVisualStyleBackColor = true;
            // 
            // buttonSave
            // 
            this.buttonSave.Image = global::EvteLin.Properties.Resources.save;
            this.buttonSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSave.Location = new System.Drawing.Point(480, 320);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(100, 36);
            this.buttonSave.TabIndex = 33;
            this.buttonSave.Text = "Запази   ";
            this.buttonSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // groupOsnovni
            // 
            this.groupOsnovni.Controls.Add(this.comboIme);
            this.groupOsnovni.Controls.Add(this.label5);
            this.groupOsnovni.Controls.Add(this.label4);
            this.groupOsnovni.Controls.Add(this.label3);
            this.groupOsnovni.Controls.Add(this.label2);
            this.groupOsnovni.Controls.Add(this.comboMagazin);
            this.groupOsnovni.Controls.Add(this.textDyrjava);
            this.groupOsnovni.Controls.Add(this.textGrad);
            this.groupOsnovni.Controls.Add(this.textAdres);
            this.groupOsnovni.Controls.Add(this.label1);
            this.groupOsnovni.Controls.Add(this.groupVid);
            this.groupOsnovni.Location = new System.Drawing.Point(6, 6);
            this.groupOsnovni.Name = "groupOsnovni";
            this.groupOsnovni.Size = new System.Drawing.Size(580, 137);
            this.groupOsnovni.TabIndex = 0;
            this.groupOsnovni.TabStop = false;
            this.groupOsnovni.Text = "Основна информация";
            // 
            // comboIme
            // 
            this.comboIme.FormattingEnabled = true;
            this.comboIme.Location = new System.Drawing.Point(6, 38);
            this.comboIme.MaxLength = 40;
            this.comboIme.Name = "comboIme";
            this.comboIme.Size = new System.Drawing.Size(224, 21);
            this.comboIme.TabIndex = 1;
            this.comboIme.SelectedIndexChanged += new System.EventHandler(this.comboIme_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(285, 77);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(55, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "Държава";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(179, 77);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Град*";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 77);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(42, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Адрес*";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(233, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(51, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Магазин";
            // 
            // comboMagazin
            // 
            this.comboMagazin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMagazin.FormattingEnabled = true;
            this.comboMagazin.Location = new System.Drawing.Point(236, 38);
            this.comboMagazin.Name = "comboMagazin";
            this.comboMagazin.Size = new System.Drawing.Size(155, 21);
            this.comboMagazin.TabIndex = 2;
            this.comboMagazin.SelectedIndexChanged += new System.EventHandler(this.comboMagazin_SelectedIndexChanged);
            // 
            // textDyrjava
            // 
            this.textDyrjava.Location = new System.Drawing.Point(288, 96);
            this.textDyrjava.MaxLength = 40;
            this.textDyrjava.Name = "textDyrjava";
            this.textDyrjava.Size = new System.Drawing.Size(100, 20);
            this.textDyrjava.TabIndex = 5;
            this.textDyrjava.Text = "България";
            // 
            // textGrad
            // 
            this.textGrad.Location = new System.Drawing.Point(182, 96);
            this.textGrad.MaxLength = 40;
            this.textGrad.Name = "textGrad";
            this.textGrad.Size = new System.Drawing.Size(100, 20);
            this.textGrad.TabIndex = 4;
            // 
            // textAdres
            // 
            this.textAdres.Location = new System.Drawing.Point(6, 96);
            this.textAdres.MaxLength = 60;
            this.textAdres.Name = "textAdres";
            this.textAdres.Size = new System.Drawing.Size(170, 20);
            this.textAdres.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Име*";
            // 
            // groupVid
            // 
            this.groupVid.Controls.Add(this.radioZavod);
            this.groupVid.Controls.Add(this.radioSam);
            this.groupVid.Controls.Add(this.radioMagazin);
            this.groupVid.Location = new System.Drawing.Point(397, 19);
            this.groupVid.Name = "groupVid";
            this.groupVid.Size = new System.Drawing.Size(177, 103);
            this.groupVid.TabIndex = 1;
            this.groupVid.TabStop = false;
            this.groupVid.Text = "Вид";
            // 
            // radioZavod
            // 
            this.radioZavod.AutoSize = true;
            this.radioZavod.Location = new System.Drawing.Point(6, 80);
            this.radioZavod.Name = "radioZavod";
            this.radioZavod.Size = new System.Drawing.Size(80, 17);
            this.radioZavod.TabIndex = 8;
            this.radioZavod.Text = "Към завод";
            this.radioZavod.UseVisualStyleBackColor = true;
            // 
            // radioSam
            // 
            this.radioSam.AutoSize = true;
            this.radioSam.Location = new System.Drawing.Point(6, 50);
            this.radioSam.Name = "radioSam";
            this.radioSam.Size = new System.Drawing.Size(104, 17);
            this.radioSam.TabIndex = 7;
            this.radioSam.Text = "Самостоятелен";
            this.radioSam.UseVisualStyleBackColor = true;
            // 
            // radioMagazin
            // 
            this.radioMagazin.AutoSize = true;
            this.radioMagazin.Checked = true;
            this.radioMagazin.Location = new System.Drawing.Point(6, 19);
            this.radioMagazin.Name = "radioMagazin";
            this.radioMagazin.Size = new System.Drawing.Size(93, 17);
            this.radioMagazin.TabIndex = 6;
            this.radioMagazin.TabStop = true;
            this.radioMagazin.Text = "Към магазин";
            this.radioMagazin.UseVisualStyleBackColor = true;
            this.radioMagazin.CheckedChanged += new System.EventHandler(this.radioMagazin_CheckedChanged);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new System.Drawing.Point(0, 420);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(624, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // DA
            // 
            this.DA.DeleteCommand = this.odbcDeleteCommand1;
            this.DA.InsertCommand = this.odbcInsertCommand1;
            this.DA.SelectCommand = this.odbcSelectCommand1;
            this.DA.UpdateCommand = this.odbcUpdateCommand1;
            // 
            // SkladoveForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 442);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.tabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SkladoveForm";
            this.Text = "Складове";
            this.Load += new System.EventHandler(this.SkladoveForm_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabSpravka.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
            this.tabSklad.ResumeLayout(false);
            this.groupOsnovni.ResumeLayout(false);
            this.groupOsnovni.PerformLayout();
            this.groupVid.ResumeLayout(false);
            this.groupVid.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabSklad;
        private System.Windows.Forms.GroupBox groupOsnovni;
        private System.Windows.Forms.GroupBox groupVid;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton radioZavod;
        private System.Windows.Forms.RadioButton radioSam;
        private System.Windows.Forms.RadioButton radioMagazin;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboMagazin;
        private System.Windows.Forms.TextBox textDyrjava;
        private System.Windows.Forms.TextBox textGrad;
        private System.Windows.Forms.TextBox textAdres;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboIme;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.TabPage tabSpravka;
        private System.Windows.Forms.Button buttonRefresh;
        private System.Windows.Forms.Button buttonChange;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.DataGridView dataGrid;
        private System.Data.Odbc.OdbcConnection connection;
        private System.Data.Odbc.OdbcCommand odbcSelectCommand1;
        private System.Data.Odbc.OdbcCommand odbcInsertCommand1;
        private System.Data.Odbc.OdbcCommand odbcUpdateCommand1;
        private System.Data.Odbc.OdbcCommand odbcDeleteCommand1;
        private System.Data.Odbc.OdbcDataAdapter DA;
        private System.Windows.Forms.Button buttonSave;


    }
}
