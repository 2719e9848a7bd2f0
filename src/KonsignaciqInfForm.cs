/*
 * Collects recipient and issuer details for a warehouse receipt tied to one sale, then hands them
 * on to the next form. On Load the form reads GlobalVars.ProdFaktura (prodPK, staraFakt, kontr)
 * and runs a sequence of queries on one shared connection and command. Those queries prefill the
 * recipient box from the sale's counterpart and the issuer box from the own-company table. A new
 * receipt number is generated only when staraFakt is false. The print button checks the required
 * fields, copies every field into GlobalVars.ProdKonsignaciq, opens KonsignaciqForm and closes
 * this form.
 */
using System;
using System.ComponentModel;
using System.Data.Odbc;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace EvteLin
{
    public class KonsignaciqInfForm : Form
    {
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Label label4;
        private ComboBox comboPolGrad;
        private TextBox textPolDDS;
        private ComboBox comboPolEik;
        private Label label3;
        private Label label2;
        private Label label1;
        private ComboBox comboPolIme;
        private Label label7;
        private Label label6;
        private ComboBox comboIzdGrad;
        private TextBox textIzdDDS;
        private ComboBox comboIzdEik;
        private ComboBox comboIzdIme;
        private Label label9;
        private Label label8;
        private Label label12;
        private Label label13;
        private TextBox textPolOt;
        private TextBox textIzdOt;
        private Button buttonMake;
        private Button buttonClose;
        private TextBox textFakNomer;
        private Label label18;
        private Label label19;
        private GroupBox groupBox3;
        private ComboBox comboFaktura;
        private DateTimePicker dateTimePicker1;
        private Label label5;

        private IContainer components = null;
        /// <summary>
        /// One connection and one command are reused for every query in Load, so the command's text
        /// and parameters are replaced before each query.
        /// </summary>
        private OdbcConnection con = new OdbcConnection();
        private OdbcCommand com = new OdbcCommand();

        /// <summary>
        /// Releases the designer's component container before the base form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the Load and button Click handlers; textFakNomer is
        /// read-only, so its value comes only from the generated number.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(KonsignaciqInfForm));
            groupBox1 = new GroupBox();
            label4 = new Label();
            comboPolGrad = new ComboBox();
            textPolDDS = new TextBox();
            comboPolEik = new ComboBox();
            label3 = new Label();
            label2 = new Label();
            label1 = new Label();
            comboPolIme = new ComboBox();
            groupBox2 = new GroupBox();
            label9 = new Label();
            label8 = new Label();
            label7 = new Label();
            label6 = new Label();
            comboIzdGrad = new ComboBox();
            textIzdDDS = new TextBox();
            comboIzdEik = new ComboBox();
            comboIzdIme = new ComboBox();
            label12 = new Label();
            label13 = new Label();
            textPolOt = new TextBox();
            textIzdOt = new TextBox();
            buttonMake = new Button();
            buttonClose = new Button();
            textFakNomer = new TextBox();
            label18 = new Label();
            label19 = new Label();
            groupBox3 = new GroupBox();
            comboFaktura = new ComboBox();
            dateTimePicker1 = new DateTimePicker();
            label5 = new Label();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox3.SuspendLayout();
            SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(comboPolGrad);
            groupBox1.Controls.Add(textPolDDS);
            groupBox1.Controls.Add(comboPolEik);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(comboPolIme);
            groupBox1.Location = new Point(12, 12);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(187, 115);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Получател";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(6, 88);
            label4.Name = "label4";
            label4.Size = new Size(31, 13);
            label4.TabIndex = 8;
            label4.Text = "Град";
            // 
            // comboPolGrad
            // 
            comboPolGrad.FormattingEnabled = true;
            comboPolGrad.Location = new Point(46, 85);
            comboPolGrad.MaxLength = 40;
            comboPolGrad.Name = "comboPolGrad";
            comboPolGrad.Size = new Size(135, 21);
            comboPolGrad.TabIndex = 4;
            // 
            // textPolDDS
            // 
            textPolDDS.Location = new Point(46, 63);
            textPolDDS.MaxLength = 20;
            textPolDDS.Name = "textPolDDS";
            textPolDDS.Size = new Size(135, 20);
            textPolDDS.TabIndex = 3;
            // 
            // comboPolEik
            // 
            comboPolEik.FormattingEnabled = true;
            comboPolEik.Location = new Point(46, 41);
            comboPolEik.MaxLength = 20;
            comboPolEik.Name = "comboPolEik";
            comboPolEik.Size = new Size(135, 21);
            comboPolEik.TabIndex = 2;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(6, 66);
            label3.Name = "label3";
            label3.Size = new Size(32, 13);
            label3.TabIndex = 3;
            label3.Text = "ДДС";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(6, 44);
            label2.Name = "label2";
            label2.Size = new Size(29, 13);
            label2.TabIndex = 2;
            label2.Text = "ЕИК";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(6, 22);
            label1.Name = "label1";
            label1.Size = new Size(29, 13);
            label1.TabIndex = 1;
            label1.Text = "Име";
            // 
            // comboPolIme
            // 
            comboPolIme.FormattingEnabled = true;
            comboPolIme.Location = new Point(46, 19);
            comboPolIme.Name = "comboPolIme";
            comboPolIme.Size = new Size(135, 21);
            comboPolIme.TabIndex = 1;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(label9);
            groupBox2.Controls.Add(label8);
            groupBox2.Controls.Add(label7);
            groupBox2.Controls.Add(label6);
            groupBox2.Controls.Add(comboIzdGrad);
            groupBox2.Controls.Add(textIzdDDS);
            groupBox2.Controls.Add(comboIzdEik);
            groupBox2.Controls.Add(comboIzdIme);
            groupBox2.Location = new Point(205, 12);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(189, 115);
            groupBox2.TabIndex = 1;
            groupBox2.TabStop = false;
            groupBox2.Text = "Съставител";
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new Point(6, 88);
            label9.Name = "label9";
            label9.Size = new Size(31, 13);
            label9.TabIndex = 8;
            label9.Text = "Град";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new Point(6, 66);
            label8.Name = "label8";
            label8.Size = new Size(32, 13);
            label8.TabIndex = 7;
            label8.Text = "ДДС";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new Point(6, 44);
            label7.Name = "label7";
            label7.Size = new Size(29, 13);
            label7.TabIndex = 6;
            label7.Text = "ЕИК";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(6, 22);
            label6.Name = "label6";
            label6.Size = new Size(29, 13);
            label6.TabIndex = 5;
            label6.Text = "Име";
            // 
            // comboIzdGrad
            // 
            comboIzdGrad.FormattingEnabled = true;
            comboIzdGrad.Location = new Point(48, 85);
            comboIzdGrad.MaxLength = 45;
            comboIzdGrad.Name = "comboIzdGrad";
            comboIzdGrad.Size = new Size(135, 21);
            comboIzdGrad.TabIndex = 10;
            // 
            // textIzdDDS
            // 
            textIzdDDS.Location = new Point(48, 63);
            textIzdDDS.MaxLength = 20;
            textIzdDDS.Name = "textIzdDDS";
            textIzdDDS.Size = new Size(135, 20);
            textIzdDDS.TabIndex = 9;
            // 
            // comboIzdEik
            // 
            comboIzdEik.FormattingEnabled = true;
            comboIzdEik.Location = new Point(48, 41);
            comboIzdEik.MaxLength = 20;
            comboIzdEik.Name = "comboIzdEik";
            comboIzdEik.Size = new Size(135, 21);
            comboIzdEik.TabIndex = 8;
            // 
            // comboIzdIme
            // 
            comboIzdIme.FormattingEnabled = true;
            comboIzdIme.Location = new Point(48, 19);
            comboIzdIme.MaxLength = 50;
            comboIzdIme.Name = "comboIzdIme";
            comboIzdIme.Size = new Size(135, 21);
            comboIzdIme.TabIndex = 7;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new Point(13, 219);
            label12.Name = "label12";
            label12.Size = new Size(72, 13);
            label12.TabIndex = 5;
            label12.Text = "Получена от:";
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Location = new Point(202, 219);
            label13.Name = "label13";
            label13.Size = new Size(79, 13);
            label13.TabIndex = 6;
            label13.Text = "Изпратена от:";
            // 
            // textPolOt
            // 
            textPolOt.Location = new Point(13, 235);
            textPolOt.MaxLength = 60;
            textPolOt.Name = "textPolOt";
            textPolOt.Size = new Size(135, 20);
            textPolOt.TabIndex = 18;
            // 
            // textIzdOt
            // 
            textIzdOt.Location = new Point(205, 235);
            textIzdOt.MaxLength = 60;
            textIzdOt.Name = "textIzdOt";
            textIzdOt.Size = new Size(142, 20);
            textIzdOt.TabIndex = 19;
            // 
            // buttonMake
            // 
            buttonMake.Image = Properties.Resources.invoice;
            buttonMake.ImageAlign = ContentAlignment.MiddleLeft;
            buttonMake.Location = new Point(13, 261);
            buttonMake.Name = "buttonMake";
            buttonMake.Size = new Size(103, 40);
            buttonMake.TabIndex = 20;
            buttonMake.Text = "Принтирай";
            buttonMake.TextAlign = ContentAlignment.MiddleRight;
            buttonMake.UseVisualStyleBackColor = true;
            buttonMake.Click += new EventHandler(buttonMake_Click);
            // 
            // buttonClose
            // 
            buttonClose.Image = Properties.Resources.button_cancel_small;
            buttonClose.ImageAlign = ContentAlignment.MiddleLeft;
            buttonClose.Location = new Point(300, 261);
            buttonClose.Name = "buttonClose";
            buttonClose.Size = new Size(95, 40);
            buttonClose.TabIndex = 21;
            buttonClose.Text = "Затвори  ";
            buttonClose.TextAlign = ContentAlignment.MiddleRight;
            buttonClose.UseVisualStyleBackColor = true;
            buttonClose.Click += new EventHandler(buttonClose_Click);
            // 
            // textFakNomer
            // 
            textFakNomer.Location = new Point(69, 18);
            textFakNomer.Name = "textFakNomer";
            textFakNomer.ReadOnly = true;
            textFakNomer.Size = new Size(100, 20);
            textFakNomer.TabIndex = 15;
            // 
            // label18
            // 
            label18.AutoSize = true;
            label18.Location = new Point(7, 21);
            label18.Name = "label18";
            label18.Size = new Size(41, 13);
            label18.TabIndex = 16;
            label18.Text = "Номер";
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.Location = new Point(6, 43);
            label19.Name = "label19";
            label19.Size = new Size(60, 13);
            label19.TabIndex = 17;
            label19.Text = "Към факт.";
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(comboFaktura);
            groupBox3.Controls.Add(textFakNomer);
            groupBox3.Controls.Add(label18);
            groupBox3.Controls.Add(label19);
            groupBox3.Location = new Point(21, 133);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new Size(175, 70);
            groupBox3.TabIndex = 22;
            groupBox3.TabStop = false;
            groupBox3.Text = "Разписка";
            // 
            // comboFaktura
            // 
            comboFaktura.DropDownStyle = ComboBoxStyle.DropDownList;
            comboFaktura.FormattingEnabled = true;
            comboFaktura.Location = new Point(69, 40);
            comboFaktura.Name = "comboFaktura";
            comboFaktura.Size = new Size(100, 21);
            comboFaktura.TabIndex = 18;
            // 
            // dateTimePicker1
            // 
            dateTimePicker1.Location = new Point(214, 154);
            dateTimePicker1.Name = "dateTimePicker1";
            dateTimePicker1.Size = new Size(174, 20);
            dateTimePicker1.TabIndex = 23;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(211, 138);
            label5.Name = "label5";
            label5.Size = new Size(33, 13);
            label5.TabIndex = 24;
            label5.Text = "Дата";
            // 
            // KonsignaciqInfForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(406, 318);
            Controls.Add(label5);
            Controls.Add(dateTimePicker1);
            Controls.Add(groupBox3);
            Controls.Add(buttonClose);
            Controls.Add(buttonMake);
            Controls.Add(textIzdOt);
            Controls.Add(textPolOt);
            Controls.Add(label13);
            Controls.Add(label12);
            Controls.Add(groupBox2);
            Controls.Add(groupBox1);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximumSize = new Size(422, 470);
            Name = "KonsignaciqInfForm";
            StartPosition = FormStartPosition.WindowsDefaultBounds;
            Text = "Складова разписка към продажба";
            Load += new EventHandler(KonsignaciqInfForm_Load);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        public KonsignaciqInfForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the form in a fixed order: counterpart name, company details, issuer details, then
        /// the receipt number.
        /// </summary>
        private void KonsignaciqInfForm_Load(object sender, EventArgs e)
        {
            try
            {
                con.ConnectionString = GlobalVars.DataBase.conStr;
                com.Connection = con;
                // The connection must be open before the first ExecuteReader below.
                com.Connection.Open();

                // ODBC binds the ? placeholders by position, so the "@pk" name passed below is not
                // used for matching.
                com.CommandText = "select k.ime from kontragenti k, prodajbi p " +
                    "where p.kontragenti_fk = k.pk and p.pk = ?";
                com.Parameters.Clear();
                com.Parameters.AddWithValue("@pk", GlobalVars.ProdFaktura.prodPK);
                OdbcDataReader reader = com.ExecuteReader();
                while (reader.Read())
                {
                    comboPolIme.Items.Add((string)reader["ime"]);
                }
                // A name is preselected only when the sale yields exactly one; otherwise the box
                // is left empty for the user.
                if (comboPolIme.Items.Count == 1)
                    comboPolIme.SelectedIndex = 0;
                // For an existing invoice, the counterpart's name looked up by kontr overrides
                // whatever the list selection put in the box.
                if (GlobalVars.ProdFaktura.staraFakt)
                    comboPolIme.Text = DataManip.SelectString("select ime from kontragenti where pk = '" +
                        GlobalVars.ProdFaktura.kontr + "'");
                reader.Close();

                // Company details are joined with the company-type table to get the short type
                // initial used to format the name.
                com.CommandText = "select f.ime firma_ime, v.init firma_vid, f.bulstat, f.nomer_dds, " +
                    "f.sedalishte_adres, f.sedalishte_grad from prodajbi p, kontragenti k, firmi f, vidove_firmi v where " +
                    "p.kontragenti_fk = k.pk and f.kontragenti_fk = k.pk and f.vidove_firmi_fk = v.pk and p.pk = ?";
                com.Parameters.Clear();
                com.Parameters.AddWithValue("@pk", GlobalVars.ProdFaktura.prodPK);
                reader = com.ExecuteReader();
                while (reader.Read())
                {
                    // With firma_ime X, type "ЕТ" gives ЕТ "X"; any other type, for example AB,
                    // gives "X" AB.
                    if ((string)reader["firma_vid"] == "ЕТ")
                    {
                        comboPolIme.Items.Add("ЕТ \"" + (string)reader["firma_ime"] + "\"");
                    }
                    else
                    {
                        comboPolIme.Items.Add("\"" + (string)reader["firma_ime"] + "\" " + (string)reader["firma_vid"]);
                    }
                    // Selecting the last added item makes the formatted company name win over the
                    // plain counterpart name added by the first query.
                    comboPolIme.SelectedIndex = comboPolIme.Items.Count - 1;
                    comboPolEik.Items.Add((string)reader["bulstat"]);
                    // EIK and city stay on the first row's value even if several rows come back,
                    // while the DDS text ends up holding the last row's value.
                    comboPolEik.SelectedIndex = 0;
                    textPolDDS.Text = Convert.ToString(reader["nomer_dds"]);
                    comboPolGrad.Items.Add((string)reader["sedalishte_grad"]);
                    comboPolGrad.SelectedIndex = 0;
                }
                // For an existing invoice with no usable name, empty or the literal text "null",
                // the name is taken from the company table instead.
                if (GlobalVars.ProdFaktura.staraFakt)
                    if (comboPolIme.Text == "" || comboPolIme.Text == "null")
                        comboPolIme.Text = DataManip.SelectString("select ime from firmi where kontragenti_fk = " +
                           "'" + GlobalVars.ProdFaktura.kontr + "'");
                reader.Close();

                com.CommandText = "select m.ime from mol_kontr m, kontragenti k, prodajbi p " +
                    "where p.kontragenti_fk = k.pk and m.kontragenti_fk = k.pk and p.pk = ?";
                com.Parameters.Clear();
                com.Parameters.AddWithValue("@pk", GlobalVars.ProdFaktura.prodPK);
                reader = com.ExecuteReader();

                reader.Close();

                // Issuer data has no parameter; clearing the list stops the previous prodPK from
                // being sent with this query.
                com.CommandText = "select nf.ime firma_ime, v.init firma_vid, nf.bulstat, nf.dds_nomer, " +
                    "nf.sedalishte_adres, nf.grad from nasha_firma_info nf, vidove_firmi v " +
                    "where nf.vidove_firmi_fk = v.pk";
                com.Parameters.Clear();
                reader = com.ExecuteReader();
                while (reader.Read())
                {
                    if ((string)reader["firma_vid"] == "ЕТ")
                    {
                        comboIzdIme.Items.Add("ЕТ \"" + (string)reader["firma_ime"] + "\"");
                    }
                    else
                    {
                        comboIzdIme.Items.Add("\"" + (string)reader["firma_ime"] + "\" " + (string)reader["firma_vid"]);
                    }
                    comboIzdIme.SelectedIndex = 0;
                    comboIzdEik.Items.Add((string)reader["bulstat"]);
                    comboIzdEik.SelectedIndex = 0;
                    textIzdDDS.Text = Convert.ToString(reader["dds_nomer"]);
                    // Convert.ToString turns a database null into an empty string, whereas the
                    // direct string casts used elsewhere throw and jump to the catch.
                    comboIzdGrad.Items.Add(Convert.ToString(reader["grad"]));
                    comboIzdGrad.SelectedIndex = 0;
                    // Recipient city is overwritten only when exactly one company city exists for
                    // the counterpart; this runs once per issuer row.
                    if (DataManip.SelectInt("select count(sedalishte_grad) from firmi where kontragenti_fk = '" +
                        GlobalVars.ProdFaktura.kontr + "'") == 1)
                        comboPolGrad.Text = DataManip.SelectString("select sedalishte_grad from firmi where kontragenti_fk = '" +
                            GlobalVars.ProdFaktura.kontr + "'");
                    // The "sent by" field is filled with the sale's employee, two name columns
                    // joined with a space.
                    textIzdOt.Text = DataManip.SelectString("select s.mime||' '||s.fime slujitel from slujiteli s, prodajbi p " +
                        "where p.slujiteli_fk = s.pk and p.pk = '" + GlobalVars.ProdFaktura.prodPK + "'");
                    if (!GlobalVars.ProdFaktura.staraFakt)
                    {
                        if (!GlobalVars.ProdFaktura.staraFakt)
                        {
                            // The sale's rab_mesta_fk is passed to the GEN_FAK_NOMER procedure,
                            // whose result becomes the receipt number.
                            Int64 fakNomer = DataManip.SelectInt64("select rab_mesta_fk from prodajbi where pk = '" + GlobalVars.ProdFaktura.prodPK + "'");
                            textFakNomer.Text = Convert.ToString(DataManip.SelectInt64("EXECUTE PROCEDURE GEN_FAK_NOMER ('" +
                                fakNomer + "')"));

                            // Left-pads the number with zeros to 10 characters, for example "123"
                            // has length 3, so the loop runs 7 times and gives "0000000123"; at 10
                            // or more characters nothing is added.
                            short l = (short)textFakNomer.Text.Length;
                            for (int i = 1; i <= 10 - l; i++)
                                textFakNomer.Text = "0" + textFakNomer.Text;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure shows the message and leaves the fields as far as they were filled.
                MessageBox.Show(ex.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonMake_Click(object sender, EventArgs e)
        {
            try
            {
                // All fields except the two DDS numbers are required, so an empty DDS still
                // passes; the date always has a value.
                if (comboPolIme.Text != "" && comboPolGrad.Text != "" && comboPolEik.Text != "" && textPolOt.Text != "" &&
                    comboIzdGrad.Text != "" && comboIzdEik.Text != "" && comboIzdIme.Text != "" && textIzdOt.Text != "")
                {
                    // Stored as day.month.year with two-digit day and month, so day 5 of month 3
                    // becomes "05.03." followed by the four-digit year.
                    GlobalVars.ProdKonsignaciq.data = dateTimePicker1.Value.ToString("dd.MM.yyyy");
                    GlobalVars.ProdKonsignaciq.polIme = comboPolIme.Text;
                    GlobalVars.ProdKonsignaciq.polGrad = comboPolGrad.Text;
                    GlobalVars.ProdKonsignaciq.polEIK = comboPolEik.Text;
                    GlobalVars.ProdKonsignaciq.polDDS = textPolDDS.Text;
                    GlobalVars.ProdKonsignaciq.poluchatel = textPolOt.Text;
                    GlobalVars.ProdKonsignaciq.izdIme = comboIzdIme.Text;
                    GlobalVars.ProdKonsignaciq.izdGrad = comboIzdGrad.Text;
                    GlobalVars.ProdKonsignaciq.izdEIK = comboIzdEik.Text;
                    GlobalVars.ProdKonsignaciq.izdDDS = textIzdDDS.Text;
                    GlobalVars.ProdKonsignaciq.izdatel = textIzdOt.Text;

                    // The globals are written before the next form is created; Show does not
                    // block, so this form closes right after opening it.
                    KonsignaciqForm subForm = new KonsignaciqForm();
                    subForm.Show();
                    Close();
                }
                else
                {
                    // Only the first empty field in this order is reported, one message per click.
                    if (comboPolIme.Text == "")
                    {
                        MessageBox.Show("Не сте въвели името на фирмата на получателя на разписката.",
                            "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else if (comboPolEik.Text == "")
                    {
                        MessageBox.Show("Не сте въвели ЕИК на получателя на разписката.",
                            "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else if (comboPolGrad.Text == "")
                    {
                        MessageBox.Show("Не сте въвели града на получателя на разписката.",
                            "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else if (textPolOt.Text == "")
                    {
                        MessageBox.Show("Не сте въвели името получателя на разписката.",
                            "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else if (comboIzdIme.Text == "")
                    {
                        MessageBox.Show("Не сте въвели името на на фирмата на съставителя на разписката.",
                            "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else if (comboIzdEik.Text == "")
                    {
                        MessageBox.Show("Не сте въвели ЕИК на съставителя на разписката.",
                            "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else if (comboIzdGrad.Text == "")
                    {
                        MessageBox.Show("Не сте въвели града на съставителя на разписката.",
                            "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else if (textIzdOt.Text == "")
                    {
                        MessageBox.Show("Не сте въвели името на съставителя на разписката.",
                            "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Garrimex софт грешка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Closes without writing anything to GlobalVars.ProdKonsignaciq.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
