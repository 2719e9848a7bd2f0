/*
 * Lays out the start-up window in code: a three-tab control for connecting to an existing Firebird
 * database, creating a blank one and registering a replica, above a status strip, with each click,
 * load and close event wired to the form's handlers. Dispose releases the designer's component
 * container before the base form's resources.
 */
namespace EvteLin{
    partial class DB_Login{
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing){
            // The container is only disposed when called with disposing true and when it was
            // created; the base call runs either way.
            if (disposing && (components != null)){
                components.Dispose();}
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent(){
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DB_Login));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.radioGlobalBase = new System.Windows.Forms.RadioButton();
            this.radioLocalBase = new System.Windows.Forms.RadioButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.button3 = new System.Windows.Forms.Button();
            this.textBaza = new System.Windows.Forms.TextBox();
            this.textServer = new System.Windows.Forms.TextBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.openDialog = new System.Windows.Forms.OpenFileDialog();
            this.con = new System.Data.Odbc.OdbcConnection();
            this.com = new System.Data.Odbc.OdbcCommand();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabConnect = new System.Windows.Forms.TabPage();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.tabCreate = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.comboBazaVid = new System.Windows.Forms.ComboBox();
            this.textCreatePath = new System.Windows.Forms.TextBox();
            this.textCreateName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.buttonFindFloder = new System.Windows.Forms.Button();
            this.buttonClose2 = new System.Windows.Forms.Button();
            this.buttonCreate = new System.Windows.Forms.Button();
            this.tabRegister = new System.Windows.Forms.TabPage();
            this.buttonClose3 = new System.Windows.Forms.Button();
            this.buttonOK2 = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.textPathServer = new System.Windows.Forms.TextBox();
            this.textServerPort = new System.Windows.Forms.TextBox();
            this.textServerIP = new System.Windows.Forms.TextBox();
            this.textNameLocal = new System.Windows.Forms.TextBox();
            this.buttonFind2 = new System.Windows.Forms.Button();
            this.textLocalPath = new System.Windows.Forms.TextBox();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabConnect.SuspendLayout();
            this.tabCreate.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabRegister.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.radioGlobalBase);
            this.groupBox1.Controls.Add(this.radioLocalBase);
            this.groupBox1.Controls.Add(this.pictureBox1);
            this.groupBox1.Controls.Add(this.button3);
            this.groupBox1.Controls.Add(this.textBaza);
            this.groupBox1.Controls.Add(this.textServer);
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(261, 210);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Информация за база";
            this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 165);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "База адрес";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 124);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Сървър адрес";
            // 
            // radioGlobalBase
            // 
            this.radioGlobalBase.AutoSize = true;
            this.radioGlobalBase.Location = new System.Drawing.Point(9, 51);
            this.radioGlobalBase.Name = "radioGlobalBase";
            this.radioGlobalBase.Size = new System.Drawing.Size(100, 17);
            this.radioGlobalBase.TabIndex = 6;
            this.radioGlobalBase.TabStop = true;
            this.radioGlobalBase.Text = "Глобална база";
            this.radioGlobalBase.UseVisualStyleBackColor = true;
            this.radioGlobalBase.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // radioLocalBase
            // 
            this.radioLocalBase.AutoSize = true;
            this.radioLocalBase.Checked = true;
            this.radioLocalBase.Location = new System.Drawing.Point(9, 28);
            this.radioLocalBase.Name = "radioLocalBase";
            this.radioLocalBase.Size = new System.Drawing.Size(96, 17);
            this.radioLocalBase.TabIndex = 5;
            this.radioLocalBase.TabStop = true;
            this.radioLocalBase.Text = "Локална база";
            this.radioLocalBase.UseVisualStyleBackColor = true;
            this.radioLocalBase.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::EvteLin.Properties.Resources.FireBird;
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new System.Drawing.Point(143, 19);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(111, 115);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(195, 181);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(59, 23);
            this.button3.TabIndex = 4;
            this.button3.Text = "Намери";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // textBaza
            // 
            this.textBaza.Location = new System.Drawing.Point(6, 181);
            this.textBaza.Name = "textBaza";
            this.textBaza.Size = new System.Drawing.Size(183, 20);
            this.textBaza.TabIndex = 2;
            this.textBaza.TextChanged += new System.EventHandler(this.textBox2_TextChanged);
            // 
            // textServer
            // 
            this.textServer.Enabled = false;
            this.textServer.Location = new System.Drawing.Point(6, 140);
            this.textServer.Name = "textServer";
            this.textServer.Size = new System.Drawing.Size(248, 20);
            this.textServer.TabIndex = 4;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 318);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(283, 22);
            this.statusStrip1.TabIndex = 4;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(104, 17);
            this.toolStripStatusLabel1.Text = "Избиране на база";
            this.toolStripStatusLabel1.Click += new System.EventHandler(this.toolStripStatusLabel1_Click);
            // 
            // openDialog
            // 
            this.openDialog.Filter = "Firebird база|*.fdb";
            // 
            // com
            // 
            this.com.Connection = this.con;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabConnect);
            this.tabControl1.Controls.Add(this.tabCreate);
            this.tabControl1.Controls.Add(this.tabRegister);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(284, 315);
            this.tabControl1.TabIndex = 5;
            // 
            // tabConnect
            // 
            this.tabConnect.Controls.Add(this.groupBox1);
            this.tabConnect.Controls.Add(this.buttonOK);
            this.tabConnect.Controls.Add(this.buttonCancel);
            this.tabConnect.Location = new System.Drawing.Point(4, 22);
            this.tabConnect.Name = "tabConnect";
            this.tabConnect.Padding = new System.Windows.Forms.Padding(3);
            this.tabConnect.Size = new System.Drawing.Size(276, 289);
            this.tabConnect.TabIndex = 0;
            this.tabConnect.Text = "Свържи се";
            this.tabConnect.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.Image = global::EvteLin.Properties.Resources.button_ok;
            this.buttonOK.Location = new System.Drawing.Point(6, 222);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(89, 59);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Image = global::EvteLin.Properties.Resources.button_cancel;
            this.buttonCancel.Location = new System.Drawing.Point(179, 222);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(89, 59);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // tabCreate
            // 
            this.tabCreate.Controls.Add(this.groupBox2);
            this.tabCreate.Controls.Add(this.buttonClose2);
            this.tabCreate.Controls.Add(this.buttonCreate);
            this.tabCreate.Location = new System.Drawing.Point(4, 22);
            this.tabCreate.Name = "tabCreate";
            this.tabCreate.Padding = new System.Windows.Forms.Padding(3);
            this.tabCreate.Size = new System.Drawing.Size(276, 289);
            this.tabCreate.TabIndex = 1;
            this.tabCreate.Text = "Създай база";
            this.tabCreate.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.comboBazaVid);
            this.groupBox2.Controls.Add(this.textCreatePath);
            this.groupBox2.Controls.Add(this.textCreateName);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.buttonFindFloder);
            this.groupBox2.Location = new System.Drawing.Point(8, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(259, 212);
            this.groupBox2.TabIndex = 9;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Информация за базата";
            // 
            // comboBazaVid
            // 
            this.comboBazaVid.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBazaVid.FormattingEnabled = true;
            this.comboBazaVid.Location = new System.Drawing.Point(6, 125);
            this.comboBazaVid.Name = "comboBazaVid";
            this.comboBazaVid.Size = new System.Drawing.Size(141, 21);
            this.comboBazaVid.TabIndex = 5;
            // 
            // textCreatePath
            // 
            this.textCreatePath.Location = new System.Drawing.Point(6, 31);
            this.textCreatePath.Name = "textCreatePath";
            this.textCreatePath.Size = new System.Drawing.Size(185, 20);
            this.textCreatePath.TabIndex = 0;
            // 
            // textCreateName
            // 
            this.textCreateName.Location = new System.Drawing.Point(6, 76);
            this.textCreateName.MaxLength = 251;
            this.textCreateName.Name = "textCreateName";
            this.textCreateName.Size = new System.Drawing.Size(100, 20);
            this.textCreateName.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 109);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(79, 13);
            this.label5.TabIndex = 6;
            this.label5.Text = "Вид на базата";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(89, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Път към базата";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 60);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(79, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Име на файла";
            // 
            // buttonFindFloder
            // 
            this.buttonFindFloder.Location = new System.Drawing.Point(197, 29);
            this.buttonFindFloder.Name = "buttonFindFloder";
            this.buttonFindFloder.Size = new System.Drawing.Size(58, 22);
            this.buttonFindFloder.TabIndex = 4;
            this.buttonFindFloder.Text = "Намери";
            this.buttonFindFloder.UseVisualStyleBackColor = true;
            this.buttonFindFloder.Click += new System.EventHandler(this.buttonFindFloder_Click);
            // 
            // buttonClose2
            // 
            this.buttonClose2.Image = global::EvteLin.Properties.Resources.button_cancel;
            this.buttonClose2.Location = new System.Drawing.Point(178, 224);
            this.buttonClose2.Name = "buttonClose2";
            this.buttonClose2.Size = new System.Drawing.Size(89, 59);
            this.buttonClose2.TabIndex = 8;
            this.buttonClose2.UseVisualStyleBackColor = true;
            this.buttonClose2.Click += new System.EventHandler(this.buttonClose2_Click);
            // 
            // buttonCreate
            // 
            this.buttonCreate.Image = global::EvteLin.Properties.Resources.button_ok;
            this.buttonCreate.Location = new System.Drawing.Point(8, 224);
            this.buttonCreate.Name = "buttonCreate";
            this.buttonCreate.Size = new System.Drawing.Size(89, 59);
            this.buttonCreate.TabIndex = 7;
            this.buttonCreate.UseVisualStyleBackColor = true;
            this.buttonCreate.Click += new System.EventHandler(this.buttonCreate_Click);
            // 
            // tabRegister
            // 
            this.tabRegister.Controls.Add(this.buttonClose3);
            this.tabRegister.Controls.Add(this.buttonOK2);
            this.tabRegister.Controls.Add(this.groupBox3);
            this.tabRegister.Location = new System.Drawing.Point(4, 22);
            this.tabRegister.Name = "tabRegister";
            this.tabRegister.Padding = new System.Windows.Forms.Padding(3);
            this.tabRegister.Size = new System.Drawing.Size(276, 289);
            this.tabRegister.TabIndex = 2;
            this.tabRegister.Text = "Регистрирай репл.";
            this.tabRegister.UseVisualStyleBackColor = true;
            // 
            // buttonClose3
            // 
            this.buttonClose3.Image = global::EvteLin.Properties.Resources.button_cancel;
            this.buttonClose3.Location = new System.Drawing.Point(178, 218);
            this.buttonClose3.Name = "buttonClose3";
            this.buttonClose3.Size = new System.Drawing.Size(89, 59);
            this.buttonClose3.TabIndex = 2;
            this.buttonClose3.UseVisualStyleBackColor = true;
            this.buttonClose3.Click += new System.EventHandler(this.buttonClose3_Click);
            // 
            // buttonOK2
            // 
            this.buttonOK2.Image = global::EvteLin.Properties.Resources.button_ok;
            this.buttonOK2.Location = new System.Drawing.Point(8, 218);
            this.buttonOK2.Name = "buttonOK2";
            this.buttonOK2.Size = new System.Drawing.Size(89, 59);
            this.buttonOK2.TabIndex = 1;
            this.buttonOK2.UseVisualStyleBackColor = true;
            this.buttonOK2.Click += new System.EventHandler(this.buttonOK2_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.textPathServer);
            this.groupBox3.Controls.Add(this.textServerPort);
            this.groupBox3.Controls.Add(this.textServerIP);
            this.groupBox3.Controls.Add(this.textNameLocal);
            this.groupBox3.Controls.Add(this.buttonFind2);
            this.groupBox3.Controls.Add(this.textLocalPath);
            this.groupBox3.Location = new System.Drawing.Point(8, 6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(259, 206);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Информация за базата";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(3, 155);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(151, 13);
            this.label10.TabIndex = 10;
            this.label10.Text = "Път към базата на сървъра";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(133, 112);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(32, 13);
            this.label9.TabIndex = 9;
            this.label9.Text = "Порт";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 112);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(113, 13);
            this.label8.TabIndex = 8;
            this.label8.Text = "IP Адрес на сървъра";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 68);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(173, 13);
            this.label7.TabIndex = 7;
            this.label7.Text = "Име на файла на лок. компютър";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 27);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(134, 13);
            this.label6.TabIndex = 6;
            this.label6.Text = "Път към локалната база";
            // 
            // textPathServer
            // 
            this.textPathServer.Location = new System.Drawing.Point(6, 171);
            this.textPathServer.Name = "textPathServer";
            this.textPathServer.Size = new System.Drawing.Size(184, 20);
            this.textPathServer.TabIndex = 5;
            // 
            // textServerPort
            // 
            this.textServerPort.Location = new System.Drawing.Point(136, 128);
            this.textServerPort.MaxLength = 5;
            this.textServerPort.Name = "textServerPort";
            this.textServerPort.Size = new System.Drawing.Size(43, 20);
            this.textServerPort.TabIndex = 4;
            // 
            // textServerIP
            // 
            this.textServerIP.Location = new System.Drawing.Point(6, 128);
            this.textServerIP.MaxLength = 15;
            this.textServerIP.Name = "textServerIP";
            this.textServerIP.Size = new System.Drawing.Size(113, 20);
            this.textServerIP.TabIndex = 3;
            // 
            // textNameLocal
            // 
            this.textNameLocal.Location = new System.Drawing.Point(6, 84);
            this.textNameLocal.MaxLength = 124;
            this.textNameLocal.Name = "textNameLocal";
            this.textNameLocal.Size = new System.Drawing.Size(149, 20);
            this.textNameLocal.TabIndex = 2;
            // 
            // buttonFind2
            // 
            this.buttonFind2.Location = new System.Drawing.Point(196, 40);
            this.buttonFind2.Name = "buttonFind2";
            this.buttonFind2.Size = new System.Drawing.Size(57, 22);
            this.buttonFind2.TabIndex = 1;
            this.buttonFind2.Text = "Намери";
            this.buttonFind2.UseVisualStyleBackColor = true;
            this.buttonFind2.Click += new System.EventHandler(this.buttonFind2_Click);
            // 
            // textLocalPath
            // 
            this.textLocalPath.Location = new System.Drawing.Point(6, 42);
            this.textLocalPath.Name = "textLocalPath";
            this.textLocalPath.Size = new System.Drawing.Size(184, 20);
            this.textLocalPath.TabIndex = 0;
            // 
            // DB_Login
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(283, 340);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.statusStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DB_Login";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FENNEREL Soft Добре дошли";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DB_Login_FormClosed);
            this.Load += new System.EventHandler(this.DB_Login_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabConnect.ResumeLayout(false);
            this.tabCreate.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabRegister.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton radioGlobalBase;
        private System.Windows.Forms.RadioButton radioLocalBase;
        private System.Windows.Forms.Button button3;
        /// <summary>
        /// Path of the database file; filled by the open dialog, by Load from the saved location,
        /// or by the create tab.
        /// </summary>
        private System.Windows.Forms.TextBox textBaza;
        /// <summary>
        /// Server name placed before the path as server:path for a global base; starts disabled
        /// because the local radio button starts checked.
        /// </summary>
        private System.Windows.Forms.TextBox textServer;
        /// <summary>
        /// Its filter lets the user pick only .fdb files.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog openDialog;
        /// <summary>
        /// The designer assigns this connection to com, so opening com.Connection opens this
        /// object; its connection string is set by the connect handler.
        /// </summary>
        private System.Data.Odbc.OdbcConnection con;
        private System.Data.Odbc.OdbcCommand com;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabConnect;
        private System.Windows.Forms.TabPage tabCreate;
        private System.Windows.Forms.Button buttonFindFloder;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textCreateName;
        private System.Windows.Forms.TextBox textCreatePath;
        private System.Windows.Forms.TabPage tabRegister;
        private System.Windows.Forms.Button buttonCreate;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// A drop-down list, so only items added in code can be chosen; Load adds a single entry.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBazaVid;
        /// <summary>
        /// Shared by both folder Find buttons; each one copies the chosen path into its own tab's
        /// path box.
        /// </summary>
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button buttonClose2;
        private System.Windows.Forms.Button buttonClose3;
        private System.Windows.Forms.Button buttonOK2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox textPathServer;
        private System.Windows.Forms.TextBox textServerPort;
        private System.Windows.Forms.TextBox textServerIP;
        private System.Windows.Forms.TextBox textNameLocal;
        private System.Windows.Forms.Button buttonFind2;
        private System.Windows.Forms.TextBox textLocalPath;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
    }
}
