/*
 * Login form for the application. On load it fills the user list from potrebiteli rows not marked
 * deleted. On login it reads the stored password for the chosen name and passes it, with the typed
 * text, to GlobalVars.potrebiteli.proveriParola. On success it stores UserName and UserPK
 * globally, then opens NashaFirmaInfoForm when nasha_firma_info has no row, or Form1 otherwise.
 * Closing this form exits the application, so after login it is only hidden. One connection and
 * command pair is shared by loading and login, and each opens and closes it around its own query.
 */
namespace EvteLin {
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Data.Odbc;
    using System.Drawing.Printing;

    public class User_Login : Form {
        private Label label1;
        private Label label2;
        private TextBox textBox1;
        private ComboBox comboUsers;
        private Button button1;
        private Button button2;
        private OdbcConnection con;
        private OdbcCommand com;
        private System.ComponentModel.IContainer components = null;

        public User_Login() {
            this.InitializeComponent();
        }

        private void User_Login_Load(object sender, EventArgs e) {
            try {
                // A non-empty GlobalVars.mainVars.admin prefills the password box with a fixed
                // text.
                if (GlobalVars.mainVars.admin != "") {
                    this.textBox1.Text = "admin";
                }
                this.con.ConnectionString = GlobalVars.DataBase.conStr;
                // USER is quoted so the column is read as an identifier rather than the SQL USER
                // keyword.
                this.com.CommandText = "select p.\"USER\" from potrebiteli p where p.is_del = '0'";
                this.com.Connection.Open();
                OdbcDataReader reader = this.com.ExecuteReader();
                while (reader.Read()) {
                    // The comparison is case-sensitive, so only a name exactly equal to "user" is
                    // left out of the list.
                    if (((string)reader["user"]) != "user") {
                        this.comboUsers.Items.Add((string)reader["user"]);
                    }
                }
                this.com.Connection.Close();
                // With no names, focus goes to the combo so a name can be typed, since login reads
                // comboUsers.Text and not the selected item.
                if (this.comboUsers.Items.Count > 0) {
                    this.comboUsers.SelectedIndex = 0;
                }
                else {
                    this.comboUsers.Focus();
                }
            }

            catch (Exception exc) {
                MessageBox.Show(exc.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void button2_Click(object sender, EventArgs e) {
            this.Close();
        }

        private void button1_Click(object sender, EventArgs e) {
            try {
                // ODBC binds ? markers by position, so the "@user" name has no effect and only the
                // parameter order matters.
                this.com.CommandText = "select p.parola from potrebiteli p where p.\"USER\" = ? and p.is_del = '0' ";
                this.com.Parameters.Clear();
                this.com.Parameters.AddWithValue("@user", this.comboUsers.Text);
                this.com.Connection.Open();
                // A name with no matching row makes ExecuteScalar return null, and that null is
                // passed on as the stored password.
                string pass = (string)this.com.ExecuteScalar();
                if (GlobalVars.potrebiteli.proveriParola(this.textBox1.Text, pass)) {
                    // The first screen depends on whether company info exists: no row sends the
                    // user to the setup form first.
                    if (DataManip.SelectObject("select pk from nasha_firma_info") == null) {
                        GlobalVars.potrebiteli.UserName = this.comboUsers.Text;
                        // Single quotes are doubled, so a name like O'Neil is sent as 'O''Neil'.
                        GlobalVars.potrebiteli.UserPK = DataManip.SelectInt64("select pk from potrebiteli where \"USER\" = '" + this.comboUsers.Text.Replace("'", "''") + "'");
                        NashaFirmaInfoForm frm = new NashaFirmaInfoForm();
                        frm.Show();
                        this.Hide();
                    }
                    else {
                        GlobalVars.potrebiteli.UserName = this.comboUsers.Text;
                        GlobalVars.potrebiteli.UserPK = DataManip.SelectInt64("select pk from potrebiteli where \"USER\" = '" + this.comboUsers.Text.Replace("'", "''") + "'");                        
                        Form1 frm = new Form1();
                        frm.Show();
                        // Hide, not Close: closing would fire FormClosed and end the application.
                        this.Hide();
                    }
                }
                else {
                    MessageBox.Show("Паролата, която сте въвели за това потребителско име е грешна. Моля опитайте отново. ", "FENNEREL Soft Грешка!");
                }
            }
            catch (Exception exc) {
                MessageBox.Show(exc.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally {
                // Runs on success, a wrong password and exceptions alike, so the next Open on the
                // shared connection does not fail.
                this.com.Connection.Close();
            }
        }

        private void textBox1_KeyPress(object sender, KeyPressEventArgs e) {
            try {
                // Character 13 is Enter, and it reuses the click handler, which does not read its
                // arguments.
                if (e.KeyChar == (char)13) {
                    this.button1_Click(null, null);
                }
            }
            catch (Exception exc) {
                MessageBox.Show(exc.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void User_Login_FormClosed(object sender, FormClosedEventArgs e) {
            try {
                Application.Exit();
            }
            catch (Exception exc) {
                MessageBox.Show(exc.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides the layout, this links com to con, which both loading and login rely on before
        /// calling Open.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(User_Login));
            this.label1 = new Label();
            this.label2 = new Label();
            this.textBox1 = new TextBox();
            this.comboUsers = new ComboBox();
            this.button1 = new Button();
            this.button2 = new Button();
            this.con = new OdbcConnection();
            this.com = new OdbcCommand();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 0x1a);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x43, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Потребител";
            this.label2.AutoSize = true;
            this.label2.Location = new Point(0x22, 0x3a);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x2d, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Парола";
            this.textBox1.Location = new Point(90, 0x37);
            this.textBox1.Name = "textBox1";
            this.textBox1.PasswordChar = '*';
            this.textBox1.Size = new Size(0xd8, 20);
            this.textBox1.TabIndex = 2;
            this.textBox1.KeyPress += new KeyPressEventHandler(this.textBox1_KeyPress);
            this.comboUsers.FormattingEnabled = true;
            this.comboUsers.Location = new Point(90, 0x1a);
            this.comboUsers.Name = "comboUsers";
            this.comboUsers.Size = new Size(0xd8, 0x15);
            this.comboUsers.TabIndex = 1;
            this.button1.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0xcc);
            this.button1.Location = new Point(12, 0x55);
            this.button1.Name = "button1";
            this.button1.Size = new Size(0x58, 0x20);
            this.button1.TabIndex = 3;
            this.button1.Text = "Влез";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            this.button2.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0xcc);
            this.button2.Location = new Point(0xdb, 0x55);
            this.button2.Name = "button2";
            this.button2.Size = new Size(0x57, 0x20);
            this.button2.TabIndex = 4;
            this.button2.Text = "Изход";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            this.com.Connection = this.con;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x13e, 0x81);
            base.Controls.Add(this.button2);
            base.Controls.Add(this.button1);
            base.Controls.Add(this.comboUsers);
            base.Controls.Add(this.textBox1);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label1);
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.Name = "User_Login";
            this.Text = "Вход потребители";
            base.FormClosed += new FormClosedEventHandler(this.User_Login_FormClosed);
            base.Load += new EventHandler(this.User_Login_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
