/*
 * Collects the company's own details and stores them as one row of nasha_firma_info. Load fills
 * the kind list from vidove_firmi, and OK checks name, kind and BULSTAT. It then binds a
 * parameterized ODBC insert, opens Form1 and closes itself. The saved flag links OK to FormClosed,
 * which ends the application unless the insert succeeded first.
 */
namespace EvteLin {
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Data.Odbc;

    // Danni za nashata firma - popylvat se pri pyrvo vlizane v nova baza
    public class NashaFirmaInfoForm : Form {
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private TextBox textIme;
        private ComboBox comboVid;
        private TextBox textBulstat;
        private TextBox textDDS;
        private TextBox textGrad;
        private TextBox textAdres;
        private Button buttonOK;
        private Button buttonCancel;
        /// <summary>
        /// Built in InitializeComponent, which sets com.Connection to this object; its connection
        /// string is assigned only just before the insert.
        /// </summary>
        private OdbcConnection con;
        private OdbcCommand com;
        /// <summary>
        /// Set only after ExecuteNonQuery returns, so a failed insert still leaves closing the form
        /// as an application exit.
        /// </summary>
        private bool saved = false;
        private System.ComponentModel.IContainer components = null;

        public NashaFirmaInfoForm() {
            this.InitializeComponent();
        }

        private void NashaFirmaInfoForm_Load(object sender, EventArgs e) {
            try {
                // vidove_firmi_fk is the combo index + 1, as KontragentForm saves it.
                foreach (string vid in DataManip.arrString("select init from vidove_firmi order by pk")) {
                    this.comboVid.Items.Add(vid);
                }
                // If vidove_firmi returns no rows, SelectedIndex stays -1, and OK then refuses to
                // save.
                if (this.comboVid.Items.Count > 0) {
                    this.comboVid.SelectedIndex = 0;
                }
            }
            catch (Exception exc) {
                MessageBox.Show(exc.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void buttonOK_Click(object sender, EventArgs e) {
            try {
                // DDS number, city and address are optional; the check compares against the empty
                // string only, so spaces count as filled.
                if (this.textIme.Text == "" || this.textBulstat.Text == "" || this.comboVid.SelectedIndex < 0) {
                    MessageBox.Show("Въведете име, вид и БУЛСТАТ на фирмата.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                this.con.ConnectionString = GlobalVars.DataBase.conStr;
                this.com.CommandText = "insert into nasha_firma_info (pk, ime, vidove_firmi_fk, bulstat, dds_nomer, sedalishte_adres, grad, is_del) values (?, ?, ?, ?, ?, ?, ?, '0')";
                // Cleared first so that a retry after a failed insert does not append a second set
                // of values.
                this.com.Parameters.Clear();
                // ODBC binds the ? placeholders by position, so the order of these AddWithValue
                // calls must match the column list; the names are ignored.
                this.com.Parameters.AddWithValue("@pk", DataManip.pkGen("nasha_firma_info"));
                this.com.Parameters.AddWithValue("@ime", this.textIme.Text);
                this.com.Parameters.AddWithValue("@vid", this.comboVid.SelectedIndex + 1);
                this.com.Parameters.AddWithValue("@bulstat", this.textBulstat.Text);
                // A company outside VAT is saved as "няма", which StokiForm checks for.
                this.com.Parameters.AddWithValue("@dds", this.textDDS.Text == "" ? "няма" : this.textDDS.Text);
                this.com.Parameters.AddWithValue("@adres", this.textAdres.Text);
                this.com.Parameters.AddWithValue("@grad", this.textGrad.Text);
                this.com.Connection.Open();
                this.com.ExecuteNonQuery();
                this.com.Connection.Close();
                this.saved = true;
                // saved is already true here, so the FormClosed handler run by Close below will
                // not call Application.Exit.
                Form1 frm = new Form1();
                frm.Show();
                this.Close();
            }
            catch (Exception exc) {
                // On failure the message is shown and the form stays open, so the user can correct
                // the fields and press OK again.
                this.com.Connection.Close();
                MessageBox.Show(exc.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Closing without saving ends the program, as the login forms do.
        /// </summary>
        private void NashaFirmaInfoForm_FormClosed(object sender, FormClosedEventArgs e) {
            if (!this.saved) {
                Application.Exit();
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Six label and box pairs are laid out 28 px apart, matched index by index across the four
        /// arrays; for example, i = 2 puts the BULSTAT label at y = 71 and its box at y = 68 with
        /// TabIndex 2.
        /// </summary>
        private void InitializeComponent() {
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.textIme = new TextBox();
            this.comboVid = new ComboBox();
            this.textBulstat = new TextBox();
            this.textDDS = new TextBox();
            this.textGrad = new TextBox();
            this.textAdres = new TextBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.con = new OdbcConnection();
            this.com = new OdbcCommand();
            base.SuspendLayout();
            Label[] labels = { this.label1, this.label2, this.label3, this.label4, this.label5, this.label6 };
            string[] texts = { "Име", "Вид", "БУЛСТАТ", "ДДС номер", "Град", "Адрес" };
            Control[] boxes = { this.textIme, this.comboVid, this.textBulstat, this.textDDS, this.textGrad, this.textAdres };
            string[] names = { "textIme", "comboVid", "textBulstat", "textDDS", "textGrad", "textAdres" };
            for (int i = 0; i < labels.Length; i++) {
                labels[i].AutoSize = true;
                labels[i].Location = new Point(12, 15 + i * 28);
                labels[i].Name = "label" + (i + 1);
                labels[i].Text = texts[i];
                boxes[i].Location = new Point(100, 12 + i * 28);
                boxes[i].Name = names[i];
                boxes[i].Size = new Size(260, 20);
                boxes[i].TabIndex = i;
                base.Controls.Add(labels[i]);
                base.Controls.Add(boxes[i]);
            }
            this.comboVid.DropDownStyle = ComboBoxStyle.DropDownList;
            this.buttonOK.Location = new Point(12, 185);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(100, 30);
            this.buttonOK.TabIndex = 6;
            this.buttonOK.Text = "Запис";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonCancel.Location = new Point(260, 185);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(100, 30);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Изход";
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            this.com.Connection = this.con;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(375, 228);
            base.Controls.Add(this.buttonOK);
            base.Controls.Add(this.buttonCancel);
            base.Name = "NashaFirmaInfoForm";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Данни за фирмата";
            base.FormClosed += new FormClosedEventHandler(this.NashaFirmaInfoForm_FormClosed);
            base.Load += new EventHandler(this.NashaFirmaInfoForm_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
