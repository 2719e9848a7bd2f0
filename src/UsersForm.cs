/*
 * Manages application user accounts stored in the potrebiteli table, across three tabs: a
 * read-only list of active users with their linked employee, a form to add a user, and a form to
 * change a user's password. UsersForm_Load has to run first, because it sets the connection string
 * on con and the select text on DA, and the delete and add handlers later call DA.Fill to refresh
 * the grid. Writes and single-value lookups go through DataManip. Password hashing and checking go
 * through GlobalVars.potrebiteli.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Windows.Forms;

namespace EvteLin
{
	public class UsersForm : System.Windows.Forms.Form
	{
		private DataGridView dataGridPotrebiteli;
		private OdbcConnection con;
		private OdbcCommand odbcSelectCommand1;
		private OdbcCommand odbcInsertCommand1;
		private OdbcCommand odbcUpdateCommand1;
		private OdbcCommand odbcDeleteCommand1;
		private OdbcDataAdapter DA;
		private Button buttonDelete;
		private Button buttonClose;
		private TabControl tabControl1;
		private TabPage tabSpravka;
		private TabPage tabDobavi;
		private ComboBox comboSlujiteli;
		private TextBox textPass2;
		private TextBox textPass1;
		private TextBox textUser;
		private Label label3;
		private Label label2;
		private Label label1;
		private CheckBox checkPravoSyzdava;
		private Label label4;
		private Button buttonZatvori;
		private Button buttonDobavi;
		private TabPage tabPage1;
		private ComboBox comboPotrebitel;
		private Label label5;
		private TextBox textStaraParola;
		private TextBox textNovaParola;
		private TextBox textNovaParola2;
		private Label label6;
		private Label label7;
		private Label label8;
		private Button buttonChange;
		private System.ComponentModel.IContainer components = null;
		
		public UsersForm()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}
		
		/// <summary>
		/// Doubles every single quote so the value can sit inside a '...' SQL literal, so O'Neil
		/// becomes O''Neil; null becomes an empty string.
		/// </summary>
		static string Quote(string value)
		{
			return value == null ? "" : value.Replace("'", "''");
		}
		
		void UsersForm_Load(object sender, EventArgs e)
		{
			try {
				// Connection
				con.ConnectionString = GlobalVars.DataBase.conStr;
				DA.SelectCommand.Connection = con;
				// Later code depends on this column order: the header setup below works by column
				// index, and buttonDelete_Click reads Cells[0] as the reg_number. Only users with
				// is_del '0' appear, and the third column is the employee's two name fields joined
				// by a space.
				DA.SelectCommand.CommandText = "select p.reg_number, p.\"USER\" potrebitel, s.mime||' '||s.fime from potrebiteli p, slujiteli s where p.rabotnici_fk = s.pk and p.is_del = '0'";
				DataSet ds = new DataSet();
				DA.Fill(ds);
				dataGridPotrebiteli.DataSource = ds.Tables[0].DefaultView;
				dataGridPotrebiteli.Columns[0].HeaderText = "Номер";
				dataGridPotrebiteli.Columns[0].Width = 65;
				dataGridPotrebiteli.Columns[1].HeaderText = "Потребителско име";
				dataGridPotrebiteli.Columns[1].Width = 80;
				dataGridPotrebiteli.Columns[2].HeaderText = "Служител";
				dataGridPotrebiteli.Columns[2].Width = 150;
				// Data Selector
				OdbcCommand com = new OdbcCommand("", con);
				com.CommandText = "select reg_number, mime, fime from slujiteli where is_del = '0'";
				// Both readers share this one manually opened connection, so the first reader is
				// closed before the second ExecuteReader runs.
				com.Connection.Open();
				OdbcDataReader aReader = com.ExecuteReader();
				while (aReader.Read()) {
					// Items take the form "reg. first last", for example "7. First Last".
					// buttonDobavi_Click recovers "7" by taking the text before the first ". ".
					comboSlujiteli.Items.Add((String)aReader["reg_number"] + ". " + (String)aReader["mime"] + " " + (String)aReader["fime"]);
				}
				aReader.Close();
				com.CommandText = "select p.\"USER\" potr from potrebiteli p where is_del = '0'";
				aReader = com.ExecuteReader();
				while (aReader.Read()) {
					comboPotrebitel.Items.Add((String)aReader["potr"]);
				}
				com.Connection.Close();
			} catch (Exception error) {
				MessageBox.Show(error.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		
		void buttonClose_Click(object sender, EventArgs e)
		{
			Close();
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UsersForm));
			this.dataGridPotrebiteli = new System.Windows.Forms.DataGridView();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabSpravka = new System.Windows.Forms.TabPage();
			this.tabDobavi = new System.Windows.Forms.TabPage();
			this.checkPravoSyzdava = new System.Windows.Forms.CheckBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.comboSlujiteli = new System.Windows.Forms.ComboBox();
			this.textPass2 = new System.Windows.Forms.TextBox();
			this.textPass1 = new System.Windows.Forms.TextBox();
			this.textUser = new System.Windows.Forms.TextBox();
			this.con = new System.Data.Odbc.OdbcConnection();
			this.odbcSelectCommand1 = new System.Data.Odbc.OdbcCommand();
			this.odbcInsertCommand1 = new System.Data.Odbc.OdbcCommand();
			this.odbcUpdateCommand1 = new System.Data.Odbc.OdbcCommand();
			this.odbcDeleteCommand1 = new System.Data.Odbc.OdbcCommand();
			this.DA = new System.Data.Odbc.OdbcDataAdapter();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.comboPotrebitel = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.textStaraParola = new System.Windows.Forms.TextBox();
			this.textNovaParola = new System.Windows.Forms.TextBox();
			this.textNovaParola2 = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.buttonClose = new System.Windows.Forms.Button();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.buttonZatvori = new System.Windows.Forms.Button();
			this.buttonDobavi = new System.Windows.Forms.Button();
			this.buttonChange = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataGridPotrebiteli)).BeginInit();
			this.tabControl1.SuspendLayout();
			this.tabSpravka.SuspendLayout();
			this.tabDobavi.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.SuspendLayout();
			// 
			// dataGridPotrebiteli
			// 
			this.dataGridPotrebiteli.AllowUserToAddRows = false;
			this.dataGridPotrebiteli.AllowUserToDeleteRows = false;
			this.dataGridPotrebiteli.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridPotrebiteli.Location = new System.Drawing.Point(6, 6);
			this.dataGridPotrebiteli.Name = "dataGridPotrebiteli";
			this.dataGridPotrebiteli.ReadOnly = true;
			this.dataGridPotrebiteli.Size = new System.Drawing.Size(266, 244);
			this.dataGridPotrebiteli.TabIndex = 0;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabSpravka);
			this.tabControl1.Controls.Add(this.tabDobavi);
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Location = new System.Drawing.Point(2, 12);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(286, 328);
			this.tabControl1.TabIndex = 3;
			// 
			// tabSpravka
			// 
			this.tabSpravka.Controls.Add(this.dataGridPotrebiteli);
			this.tabSpravka.Controls.Add(this.buttonClose);
			this.tabSpravka.Controls.Add(this.buttonDelete);
			this.tabSpravka.Location = new System.Drawing.Point(4, 22);
			this.tabSpravka.Name = "tabSpravka";
			this.tabSpravka.Padding = new System.Windows.Forms.Padding(3);
			this.tabSpravka.Size = new System.Drawing.Size(278, 302);
			this.tabSpravka.TabIndex = 0;
			this.tabSpravka.Text = "Справка";
			this.tabSpravka.UseVisualStyleBackColor = true;
			// 
			// tabDobavi
			// 
			this.tabDobavi.Controls.Add(this.checkPravoSyzdava);
			this.tabDobavi.Controls.Add(this.label4);
			this.tabDobavi.Controls.Add(this.label3);
			this.tabDobavi.Controls.Add(this.label2);
			this.tabDobavi.Controls.Add(this.label1);
			this.tabDobavi.Controls.Add(this.comboSlujiteli);
			this.tabDobavi.Controls.Add(this.textPass2);
			this.tabDobavi.Controls.Add(this.textPass1);
			this.tabDobavi.Controls.Add(this.textUser);
			this.tabDobavi.Controls.Add(this.buttonZatvori);
			this.tabDobavi.Controls.Add(this.buttonDobavi);
			this.tabDobavi.Location = new System.Drawing.Point(4, 22);
			this.tabDobavi.Name = "tabDobavi";
			this.tabDobavi.Padding = new System.Windows.Forms.Padding(3);
			this.tabDobavi.Size = new System.Drawing.Size(278, 302);
			this.tabDobavi.TabIndex = 1;
			this.tabDobavi.Text = "Добави потребител";
			this.tabDobavi.UseVisualStyleBackColor = true;
			// 
			// checkPravoSyzdava
			// 
			this.checkPravoSyzdava.AutoSize = true;
			this.checkPravoSyzdava.Location = new System.Drawing.Point(24, 227);
			this.checkPravoSyzdava.Name = "checkPravoSyzdava";
			this.checkPravoSyzdava.Size = new System.Drawing.Size(217, 17);
			this.checkPravoSyzdava.TabIndex = 10;
			this.checkPravoSyzdava.Text = "Право да създава други потребители";
			this.checkPravoSyzdava.UseVisualStyleBackColor = true;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(24, 167);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(62, 13);
			this.label4.TabIndex = 7;
			this.label4.Text = "Служители";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(24, 118);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(89, 13);
			this.label3.TabIndex = 6;
			this.label3.Text = "Повтори парола";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(24, 69);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(45, 13);
			this.label2.TabIndex = 5;
			this.label2.Text = "Парола";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(24, 21);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(108, 13);
			this.label1.TabIndex = 4;
			this.label1.Text = "Потребителско име";
			// 
			// comboSlujiteli
			// 
			this.comboSlujiteli.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboSlujiteli.FormattingEnabled = true;
			this.comboSlujiteli.Location = new System.Drawing.Point(24, 183);
			this.comboSlujiteli.Name = "comboSlujiteli";
			this.comboSlujiteli.Size = new System.Drawing.Size(126, 21);
			this.comboSlujiteli.TabIndex = 3;
			// 
			// textPass2
			// 
			this.textPass2.Location = new System.Drawing.Point(24, 134);
			this.textPass2.MaxLength = 25;
			this.textPass2.Name = "textPass2";
			this.textPass2.PasswordChar = '*';
			this.textPass2.Size = new System.Drawing.Size(126, 20);
			this.textPass2.TabIndex = 2;
			// 
			// textPass1
			// 
			this.textPass1.Location = new System.Drawing.Point(24, 85);
			this.textPass1.MaxLength = 25;
			this.textPass1.Name = "textPass1";
			this.textPass1.PasswordChar = '*';
			this.textPass1.Size = new System.Drawing.Size(126, 20);
			this.textPass1.TabIndex = 1;
			// 
			// textUser
			// 
			this.textUser.Location = new System.Drawing.Point(24, 37);
			this.textUser.MaxLength = 25;
			this.textUser.Name = "textUser";
			this.textUser.Size = new System.Drawing.Size(126, 20);
			this.textUser.TabIndex = 0;
			// 
			// DA
			// 
			this.DA.DeleteCommand = this.odbcDeleteCommand1;
			this.DA.InsertCommand = this.odbcInsertCommand1;
			this.DA.SelectCommand = this.odbcSelectCommand1;
			this.DA.UpdateCommand = this.odbcUpdateCommand1;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.buttonChange);
			this.tabPage1.Controls.Add(this.label8);
			this.tabPage1.Controls.Add(this.label7);
			this.tabPage1.Controls.Add(this.label6);
			this.tabPage1.Controls.Add(this.textNovaParola2);
			this.tabPage1.Controls.Add(this.textNovaParola);
			this.tabPage1.Controls.Add(this.textStaraParola);
			this.tabPage1.Controls.Add(this.label5);
			this.tabPage1.Controls.Add(this.comboPotrebitel);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(278, 302);
			this.tabPage1.TabIndex = 2;
			this.tabPage1.Text = "Смяна на парола";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// comboPotrebitel
			// 
			this.comboPotrebitel.FormattingEnabled = true;
			this.comboPotrebitel.Location = new System.Drawing.Point(28, 39);
			this.comboPotrebitel.Name = "comboPotrebitel";
			this.comboPotrebitel.Size = new System.Drawing.Size(121, 21);
			this.comboPotrebitel.TabIndex = 0;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(25, 23);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(67, 13);
			this.label5.TabIndex = 1;
			this.label5.Text = "Потребител";
			// 
			// textStaraParola
			// 
			this.textStaraParola.Location = new System.Drawing.Point(28, 89);
			this.textStaraParola.MaxLength = 25;
			this.textStaraParola.Name = "textStaraParola";
			this.textStaraParola.PasswordChar = '*';
			this.textStaraParola.Size = new System.Drawing.Size(121, 20);
			this.textStaraParola.TabIndex = 2;
			// 
			// textNovaParola
			// 
			this.textNovaParola.Location = new System.Drawing.Point(28, 166);
			this.textNovaParola.MaxLength = 25;
			this.textNovaParola.Name = "textNovaParola";
			this.textNovaParola.PasswordChar = '*';
			this.textNovaParola.Size = new System.Drawing.Size(121, 20);
			this.textNovaParola.TabIndex = 3;
			// 
			// textNovaParola2
			// 
			this.textNovaParola2.Location = new System.Drawing.Point(28, 210);
			this.textNovaParola2.MaxLength = 25;
			this.textNovaParola2.Name = "textNovaParola2";
			this.textNovaParola2.PasswordChar = '*';
			this.textNovaParola2.Size = new System.Drawing.Size(121, 20);
			this.textNovaParola2.TabIndex = 4;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(25, 73);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(76, 13);
			this.label6.TabIndex = 5;
			this.label6.Text = "Стара парола";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(25, 150);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(72, 13);
			this.label7.TabIndex = 6;
			this.label7.Text = "Нова парола";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(25, 194);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(116, 13);
			this.label8.TabIndex = 7;
			this.label8.Text = "Повтори нова парола";
			// 
			// buttonClose
			// 
			this.buttonClose.Image = global::EvteLin.Properties.Resources.button_cancel_small;
			this.buttonClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonClose.Location = new System.Drawing.Point(175, 256);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(97, 39);
			this.buttonClose.TabIndex = 2;
			this.buttonClose.Text = "Затвори  ";
			this.buttonClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonClose.UseVisualStyleBackColor = true;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// buttonDelete
			// 
			this.buttonDelete.Image = global::EvteLin.Properties.Resources.remove_small;
			this.buttonDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonDelete.Location = new System.Drawing.Point(6, 256);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(97, 39);
			this.buttonDelete.TabIndex = 1;
			this.buttonDelete.Text = "Изтрий   ";
			this.buttonDelete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonDelete.UseVisualStyleBackColor = true;
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// buttonZatvori
			// 
			this.buttonZatvori.Image = global::EvteLin.Properties.Resources.button_cancel_small;
			this.buttonZatvori.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonZatvori.Location = new System.Drawing.Point(185, 259);
			this.buttonZatvori.Name = "buttonZatvori";
			this.buttonZatvori.Size = new System.Drawing.Size(86, 35);
			this.buttonZatvori.TabIndex = 9;
			this.buttonZatvori.Text = "Затвори ";
			this.buttonZatvori.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonZatvori.UseVisualStyleBackColor = true;
			this.buttonZatvori.Click += new System.EventHandler(this.buttonZatvori_Click);
			// 
			// buttonDobavi
			// 
			this.buttonDobavi.Image = global::EvteLin.Properties.Resources.add_small;
			this.buttonDobavi.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonDobavi.Location = new System.Drawing.Point(6, 259);
			this.buttonDobavi.Name = "buttonDobavi";
			this.buttonDobavi.Size = new System.Drawing.Size(86, 35);
			this.buttonDobavi.TabIndex = 8;
			this.buttonDobavi.Text = "Добави ";
			this.buttonDobavi.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonDobavi.UseVisualStyleBackColor = true;
			this.buttonDobavi.Click += new System.EventHandler(this.buttonDobavi_Click);
			// 
			// buttonChange
			// 
			this.buttonChange.Image = global::EvteLin.Properties.Resources.button_ok_small;
			this.buttonChange.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonChange.Location = new System.Drawing.Point(28, 245);
			this.buttonChange.Name = "buttonChange";
			this.buttonChange.Size = new System.Drawing.Size(94, 35);
			this.buttonChange.TabIndex = 8;
			this.buttonChange.Text = "Промени";
			this.buttonChange.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonChange.UseVisualStyleBackColor = true;
			this.buttonChange.Click += new System.EventHandler(this.buttonChange_Click);
			// 
			// UsersForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(289, 340);
			this.Controls.Add(this.tabControl1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "UsersForm";
			this.Text = "Потребители";
			this.Load += new System.EventHandler(this.UsersForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGridPotrebiteli)).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.tabSpravka.ResumeLayout(false);
			this.tabDobavi.ResumeLayout(false);
			this.tabDobavi.PerformLayout();
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.ResumeLayout(false);
		}
		/// <summary>
		/// Grid rows match active users one to one because AllowUserToAddRows is false. A count
		/// above 1 allows deletion, exactly 1 shows a refusal so the last user is never removed,
		/// and 0 does nothing.
		/// </summary>
		void buttonDelete_Click(object sender, EventArgs e)
		{
			try {
				if (dataGridPotrebiteli.Rows.Count > 1 && dataGridPotrebiteli.CurrentRow.Index > -1) {
					if (MessageBox.Show("Сигурни ли сте, че искате да изтриете потребителя?", "Екстрийм ERP", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
						String regNum = dataGridPotrebiteli.Rows[dataGridPotrebiteli.CurrentRow.Index].Cells[0].Value.ToString();
						// Soft delete: the row is kept with is_del '1', so the Load and refresh
						// queries stop listing it.
						DataManip.EditRecord("update potrebiteli set is_del = '1' where reg_number = '" + Quote(regNum) + "'");
						MessageBox.Show("Потребителят е изтрит.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
						DataSet ds = new DataSet();
						// Reuses the select text set in UsersForm_Load to rebuild the grid.
						DA.Fill(ds);
						dataGridPotrebiteli.DataSource = ds.Tables[0].DefaultView;
					}
				} else if (dataGridPotrebiteli.Rows.Count == 1) {
					MessageBox.Show("Не можете да изтриете единствения си потребител, защото базата не може да бъде използван без потребител.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}			catch (Exception error) {
				MessageBox.Show(error.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		void buttonZatvori_Click(object sender, EventArgs e)
		{
			Close();
		}
		void buttonDobavi_Click(object sender, EventArgs e)
		{
			try {
				// All checks sit in one condition. When it fails, the else-if chain reports only
				// the first failing reason, in this order: duplicate name, password mismatch,
				// empty password, empty user name.
				if (DataManip.SelectInt("select count(*) from potrebiteli where \"USER\" = '" + Quote(textUser.Text) + "'") == 0 && textPass1.Text == textPass2.Text && textUser.Text != "" && textPass1.Text != "" && textPass2.Text != "") {
					int boolVal;
					// The right to create other users is stored as text, '1' or '0'.
					if (checkPravoSyzdava.Checked) boolVal = 1;
					else boolVal = 0;
					// The values go in by position: new pk, is_del '0', generated reg number, user
					// name, employee pk, password hash, null, permission flag, null. The employee
					// pk is found by the reg number parsed from the combo text. With no employee
					// selected, IndexOf returns -1, Substring throws, and the catch shows the
					// error.
					DataManip.EditRecord("insert into potrebiteli values('" + DataManip.pkGen("potrebiteli") + "', '0', '" + DataManip.regGen("potrebiteli") + "', '" + Quote(textUser.Text) + "', '" + DataManip.SelectInt64("select pk from slujiteli where reg_number = '" + Quote(comboSlujiteli.Text.Substring(0, comboSlujiteli.Text.IndexOf(". "))) + "'") + "', '" + GlobalVars.potrebiteli.hashParola(textPass1.Text) + "', null, '" + boolVal + "', null);");
					DataSet ds = new DataSet();
					DA.Fill(ds);
					dataGridPotrebiteli.DataSource = ds.Tables[0].DefaultView;
					MessageBox.Show("Потребителят е създаден.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
				} else if (DataManip.SelectInt("select count(*) from potrebiteli where \"USER\" = '" + Quote(textUser.Text) + "'") > 0) {
					MessageBox.Show("Вече съществува потребител с такова име, моля създайте друг.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
				} else if (textPass1.Text != textPass2.Text) {
					MessageBox.Show("Паролата която сте въвели не е еднаква и в твете полета. Моля въведете я отново.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
					// Both fields are cleared so the user must type the password twice again.
					textPass1.Text = "";
					textPass2.Text = "";
				} else if (textPass1.Text == "" || textPass2.Text == "") {
					MessageBox.Show("Не сте въвели парола.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
				} else if (textUser.Text == "") {
					MessageBox.Show("Не сте въвели потребителско име.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}			catch (Exception error) {
				MessageBox.Show(error.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		void buttonChange_Click(object sender, EventArgs e)
		{
			try {
				OdbcCommand com = new OdbcCommand("", con);
				// The old password is checked against the stored hash for the name in
				// comboPotrebitel, which is free text, not a fixed list. The new password must be
				// typed the same twice and must not be empty.
				if (GlobalVars.potrebiteli.proveriParola(textStaraParola.Text, DataManip.SelectString("select p.parola from potrebiteli p where p.\"USER\" = '" + Quote(comboPotrebitel.Text) + "'")) && textNovaParola.Text == textNovaParola2.Text && textNovaParola.Text != "") {
					// Only the hash of the new password is written.
					DataManip.EditRecord("update potrebiteli set parola = '" + GlobalVars.potrebiteli.hashParola(textNovaParola.Text) + "' where \"USER\" = '" + Quote(comboPotrebitel.Text) + "'");
					MessageBox.Show("Паролата е променена успешно.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
				} else if (textNovaParola.Text != textNovaParola2.Text) {
					MessageBox.Show("Полетата за нова парола и за повторение на новата парола не съвпадат, моля въведете ги отново.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
					textNovaParola.Text = "";
					textNovaParola2.Text = "";
				} else if (textNovaParola.Text == "") {
					MessageBox.Show("Не сте въвели новата парола за този потребител, моля въведете я.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
				} else {
					MessageBox.Show("Старата парола за този потребител е направилна, моля въведете я отново.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}			catch (Exception error) {
				MessageBox.Show(error.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}
