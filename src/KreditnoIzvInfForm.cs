/*
 * kochan, smetkiFK and nachinFK carry the state between load, the invoice pick and the write. Load
 * fills the issuer and a fresh number, then fills comboFaktura with invoices that are not credit
 * notes. In return mode it also fixes the bill and the sums and selects an invoice, which runs the
 * pick handler. The pick handler fills the recipient fields and nachinFK. buttonMake checks the
 * fields, inserts one fakturi row, points the globals at it and hands over to KreditnoIzvForm.
 */
using System;
using System.ComponentModel;
using System.Data.Odbc;
using System.Drawing;
using System.Windows.Forms;

namespace EvteLin
{
    /// <summary>
    /// Gathers the details of a credit note (fakturi_vid_fk 3) and writes it to fakturi, then shows
    /// it in KreditnoIzvForm. Opened without arguments from VryshtaniqForm, for the return
    /// GlobalVars.KreditnoDebitno.reklamPK of the sale prodPK, numbered in the book of the
    /// workplace rabMesta; opened with an invoice book's start number from SpravkaFakturi, for an
    /// invoice the user picks.
    /// </summary>
    public class KreditnoIzvInfForm : Form
    {
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label label10;
        private Label label11;
        private Label label12;
        private Label label13;
        private Label label14;
        private Label label15;
        private Label label16;
        private Label label17;
        private Label label18;
        private TextBox textPolIme;
        private TextBox textPolEik;
        private TextBox textPolDDS;
        private TextBox textPolAdres;
        private TextBox textPolGrad;
        private TextBox textIzdIme;
        private TextBox textIzdEik;
        private TextBox textIzdDDS;
        private TextBox textIzdAdres;
        private TextBox textIzdGrad;
        private TextBox textNomer;
        private ComboBox comboFaktura;
        private DateTimePicker dateTimePicker1;
        private TextBox textStoinost;
        private TextBox textSuma;
        private TextBox textOsnovanie;
        private TextBox textPriel;
        private TextBox textSystavil;
        private Button buttonMake;
        private Button buttonClose;
        private IContainer components = null;

        /// <summary>
        /// The start number of the invoice book from SpravkaFakturi; null for a return.
        /// </summary>
        private string kochan;
        /// <summary>
        /// Bill of the invoice being credited. 0 means none yet, and buttonMake refuses until load
        /// (return mode) or an invoice pick (book mode) sets it.
        /// </summary>
        private long smetkiFK = 0;
        /// <summary>
        /// Way of payment written to the note. It starts at 1 and is only replaced by a picked
        /// invoice with a non-null value, so such an invoice keeps whatever the previous pick set.
        /// </summary>
        private long nachinFK = 1;

        public KreditnoIzvInfForm()
        {
            InitializeComponent();
        }

        public KreditnoIzvInfForm(string kochan)
        {
            InitializeComponent();
            // A non-null kochan switches load and the invoice pick into book mode.
            this.kochan = kochan;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            groupBox1 = new GroupBox();
            groupBox2 = new GroupBox();
            groupBox3 = new GroupBox();
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            label4 = new Label();
            label5 = new Label();
            label6 = new Label();
            label7 = new Label();
            label8 = new Label();
            label9 = new Label();
            label10 = new Label();
            label11 = new Label();
            label12 = new Label();
            label13 = new Label();
            label14 = new Label();
            label15 = new Label();
            label16 = new Label();
            label17 = new Label();
            label18 = new Label();
            textPolIme = new TextBox();
            textPolEik = new TextBox();
            textPolDDS = new TextBox();
            textPolAdres = new TextBox();
            textPolGrad = new TextBox();
            textIzdIme = new TextBox();
            textIzdEik = new TextBox();
            textIzdDDS = new TextBox();
            textIzdAdres = new TextBox();
            textIzdGrad = new TextBox();
            textNomer = new TextBox();
            comboFaktura = new ComboBox();
            dateTimePicker1 = new DateTimePicker();
            textStoinost = new TextBox();
            textSuma = new TextBox();
            textOsnovanie = new TextBox();
            textPriel = new TextBox();
            textSystavil = new TextBox();
            buttonMake = new Button();
            buttonClose = new Button();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox3.SuspendLayout();
            SuspendLayout();
            // 
            // groupBox1: the recipient
            // 
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(textPolIme);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(textPolEik);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(textPolDDS);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(textPolAdres);
            groupBox1.Controls.Add(label5);
            groupBox1.Controls.Add(textPolGrad);
            groupBox1.Location = new Point(12, 12);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(200, 140);
            groupBox1.TabIndex = 1;
            groupBox1.TabStop = false;
            groupBox1.Text = "Получател";
            label1.AutoSize = true;
            label1.Location = new Point(6, 22);
            label1.Name = "label1";
            label1.Text = "Име";
            textPolIme.Location = new Point(52, 19);
            textPolIme.MaxLength = 300;
            textPolIme.Name = "textPolIme";
            textPolIme.Size = new Size(140, 20);
            textPolIme.TabIndex = 1;
            label2.AutoSize = true;
            label2.Location = new Point(6, 45);
            label2.Name = "label2";
            label2.Text = "ЕИК";
            textPolEik.Location = new Point(52, 42);
            textPolEik.MaxLength = 30;
            textPolEik.Name = "textPolEik";
            textPolEik.Size = new Size(140, 20);
            textPolEik.TabIndex = 2;
            label3.AutoSize = true;
            label3.Location = new Point(6, 68);
            label3.Name = "label3";
            label3.Text = "ДДС";
            textPolDDS.Location = new Point(52, 65);
            textPolDDS.MaxLength = 30;
            textPolDDS.Name = "textPolDDS";
            textPolDDS.Size = new Size(140, 20);
            textPolDDS.TabIndex = 3;
            label4.AutoSize = true;
            label4.Location = new Point(6, 91);
            label4.Name = "label4";
            label4.Text = "Адрес";
            textPolAdres.Location = new Point(52, 88);
            textPolAdres.MaxLength = 300;
            textPolAdres.Name = "textPolAdres";
            textPolAdres.Size = new Size(140, 20);
            textPolAdres.TabIndex = 4;
            label5.AutoSize = true;
            label5.Location = new Point(6, 114);
            label5.Name = "label5";
            label5.Text = "Град";
            textPolGrad.Location = new Point(52, 111);
            textPolGrad.MaxLength = 100;
            textPolGrad.Name = "textPolGrad";
            textPolGrad.Size = new Size(140, 20);
            textPolGrad.TabIndex = 5;
            // 
            // groupBox2: the issuer, our company
            // 
            groupBox2.Controls.Add(label6);
            groupBox2.Controls.Add(textIzdIme);
            groupBox2.Controls.Add(label7);
            groupBox2.Controls.Add(textIzdEik);
            groupBox2.Controls.Add(label8);
            groupBox2.Controls.Add(textIzdDDS);
            groupBox2.Controls.Add(label9);
            groupBox2.Controls.Add(textIzdAdres);
            groupBox2.Controls.Add(label10);
            groupBox2.Controls.Add(textIzdGrad);
            groupBox2.Location = new Point(218, 12);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(200, 140);
            groupBox2.TabIndex = 2;
            groupBox2.TabStop = false;
            groupBox2.Text = "Съставител";
            label6.AutoSize = true;
            label6.Location = new Point(6, 22);
            label6.Name = "label6";
            label6.Text = "Име";
            textIzdIme.Location = new Point(52, 19);
            textIzdIme.MaxLength = 300;
            textIzdIme.Name = "textIzdIme";
            textIzdIme.Size = new Size(140, 20);
            textIzdIme.TabIndex = 6;
            label7.AutoSize = true;
            label7.Location = new Point(6, 45);
            label7.Name = "label7";
            label7.Text = "ЕИК";
            textIzdEik.Location = new Point(52, 42);
            textIzdEik.MaxLength = 30;
            textIzdEik.Name = "textIzdEik";
            textIzdEik.Size = new Size(140, 20);
            textIzdEik.TabIndex = 7;
            label8.AutoSize = true;
            label8.Location = new Point(6, 68);
            label8.Name = "label8";
            label8.Text = "ДДС";
            textIzdDDS.Location = new Point(52, 65);
            textIzdDDS.MaxLength = 30;
            textIzdDDS.Name = "textIzdDDS";
            textIzdDDS.Size = new Size(140, 20);
            textIzdDDS.TabIndex = 8;
            label9.AutoSize = true;
            label9.Location = new Point(6, 91);
            label9.Name = "label9";
            label9.Text = "Адрес";
            textIzdAdres.Location = new Point(52, 88);
            textIzdAdres.MaxLength = 300;
            textIzdAdres.Name = "textIzdAdres";
            textIzdAdres.Size = new Size(140, 20);
            textIzdAdres.TabIndex = 9;
            label10.AutoSize = true;
            label10.Location = new Point(6, 114);
            label10.Name = "label10";
            label10.Text = "Град";
            textIzdGrad.Location = new Point(52, 111);
            textIzdGrad.MaxLength = 100;
            textIzdGrad.Name = "textIzdGrad";
            textIzdGrad.Size = new Size(140, 20);
            textIzdGrad.TabIndex = 10;
            // 
            // groupBox3: the credit note
            // 
            groupBox3.Controls.Add(label11);
            groupBox3.Controls.Add(textNomer);
            groupBox3.Controls.Add(label12);
            groupBox3.Controls.Add(comboFaktura);
            groupBox3.Controls.Add(label13);
            groupBox3.Controls.Add(dateTimePicker1);
            groupBox3.Controls.Add(label14);
            groupBox3.Controls.Add(textStoinost);
            groupBox3.Controls.Add(label15);
            groupBox3.Controls.Add(textSuma);
            groupBox3.Location = new Point(12, 158);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new Size(406, 96);
            groupBox3.TabIndex = 3;
            groupBox3.TabStop = false;
            groupBox3.Text = "Кредитно известие";
            label11.AutoSize = true;
            label11.Location = new Point(6, 22);
            label11.Name = "label11";
            label11.Text = "Номер";
            textNomer.Location = new Point(80, 19);
            textNomer.Name = "textNomer";
            textNomer.ReadOnly = true;
            textNomer.Size = new Size(112, 20);
            textNomer.TabIndex = 11;
            label12.AutoSize = true;
            label12.Location = new Point(6, 45);
            label12.Name = "label12";
            label12.Text = "Към факт.";
            comboFaktura.DropDownStyle = ComboBoxStyle.DropDownList;
            comboFaktura.FormattingEnabled = true;
            comboFaktura.Location = new Point(80, 42);
            comboFaktura.Name = "comboFaktura";
            comboFaktura.Size = new Size(112, 21);
            comboFaktura.TabIndex = 12;
            comboFaktura.SelectedIndexChanged += new EventHandler(comboFaktura_SelectedIndexChanged);
            label13.AutoSize = true;
            label13.Location = new Point(6, 69);
            label13.Name = "label13";
            label13.Text = "Дата";
            dateTimePicker1.CustomFormat = "dd.MM.yyyy";
            dateTimePicker1.Format = DateTimePickerFormat.Custom;
            dateTimePicker1.Location = new Point(80, 66);
            dateTimePicker1.Name = "dateTimePicker1";
            dateTimePicker1.Size = new Size(112, 20);
            dateTimePicker1.TabIndex = 13;
            label14.AutoSize = true;
            label14.Location = new Point(206, 22);
            label14.Name = "label14";
            label14.Text = "Стойност";
            textStoinost.Location = new Point(286, 19);
            textStoinost.Name = "textStoinost";
            textStoinost.Size = new Size(112, 20);
            textStoinost.TabIndex = 14;
            label15.AutoSize = true;
            label15.Location = new Point(206, 45);
            label15.Name = "label15";
            label15.Text = "Сума с ДДС";
            textSuma.Location = new Point(286, 42);
            textSuma.Name = "textSuma";
            textSuma.Size = new Size(112, 20);
            textSuma.TabIndex = 15;
            // 
            // the basis, who received and who made the note
            // 
            label16.AutoSize = true;
            label16.Location = new Point(12, 263);
            label16.Name = "label16";
            label16.Text = "Основание";
            textOsnovanie.Location = new Point(92, 260);
            textOsnovanie.MaxLength = 300;
            textOsnovanie.Name = "textOsnovanie";
            textOsnovanie.Size = new Size(326, 20);
            textOsnovanie.TabIndex = 16;
            label17.AutoSize = true;
            label17.Location = new Point(12, 289);
            label17.Name = "label17";
            label17.Text = "Получил";
            textPriel.Location = new Point(92, 286);
            textPriel.MaxLength = 200;
            textPriel.Name = "textPriel";
            textPriel.Size = new Size(120, 20);
            textPriel.TabIndex = 17;
            label18.AutoSize = true;
            label18.Location = new Point(218, 289);
            label18.Name = "label18";
            label18.Text = "Съставил";
            textSystavil.Location = new Point(298, 286);
            textSystavil.MaxLength = 200;
            textSystavil.Name = "textSystavil";
            textSystavil.Size = new Size(120, 20);
            textSystavil.TabIndex = 18;
            // 
            // buttonMake
            // 
            buttonMake.Image = Properties.Resources.invoice;
            buttonMake.ImageAlign = ContentAlignment.MiddleLeft;
            buttonMake.Location = new Point(12, 316);
            buttonMake.Name = "buttonMake";
            buttonMake.Size = new Size(103, 40);
            buttonMake.TabIndex = 19;
            buttonMake.Text = "Принтирай";
            buttonMake.TextAlign = ContentAlignment.MiddleRight;
            buttonMake.UseVisualStyleBackColor = true;
            buttonMake.Click += new EventHandler(buttonMake_Click);
            // 
            // buttonClose
            // 
            buttonClose.Image = Properties.Resources.button_cancel_small;
            buttonClose.ImageAlign = ContentAlignment.MiddleLeft;
            buttonClose.Location = new Point(323, 316);
            buttonClose.Name = "buttonClose";
            buttonClose.Size = new Size(95, 40);
            buttonClose.TabIndex = 20;
            buttonClose.Text = "Затвори  ";
            buttonClose.TextAlign = ContentAlignment.MiddleRight;
            buttonClose.UseVisualStyleBackColor = true;
            buttonClose.Click += new EventHandler(buttonClose_Click);
            // 
            // KreditnoIzvInfForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(430, 368);
            Controls.Add(groupBox1);
            Controls.Add(groupBox2);
            Controls.Add(groupBox3);
            Controls.Add(label16);
            Controls.Add(textOsnovanie);
            Controls.Add(label17);
            Controls.Add(textPriel);
            Controls.Add(label18);
            Controls.Add(textSystavil);
            Controls.Add(buttonMake);
            Controls.Add(buttonClose);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "KreditnoIzvInfForm";
            Text = "Кредитно известие";
            Load += new EventHandler(KreditnoIzvInfForm_Load);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Runs one scalar query on its own connection. The names p0, p1… are not used by ODBC,
        /// which binds by position. DBNull becomes null, so when nothing is found Convert.ToInt64
        /// of the result gives 0 and Convert.ToString gives "".
        /// </summary>
        private static object selectValue(string sql, params object[] values)
        {
            using (OdbcConnection con = new OdbcConnection(GlobalVars.DataBase.conStr))
            using (OdbcCommand com = new OdbcCommand(sql, con))
            {
                foreach (object value in values)
                    com.Parameters.AddWithValue("p" + com.Parameters.Count, value);
                con.Open();
                object result = com.ExecuteScalar();
                return result == DBNull.Value ? null : result;
            }
        }

        /// <summary>
        /// The issuer is our company; the number is the next one of the invoice book (of the
        /// return's workplace, or of the book chosen in SpravkaFakturi), zero-padded to ten digits
        /// as the other documents are. For a return the invoices to credit are those of the sale
        /// and the sums those of the goods returned; otherwise every invoice can be chosen.
        /// </summary>
        private void KreditnoIzvInfForm_Load(object sender, EventArgs e)
        {
            try
            {
                using (OdbcConnection con = new OdbcConnection(GlobalVars.DataBase.conStr))
                using (OdbcCommand com = new OdbcCommand("select first 1 nf.ime, v.init, nf.bulstat, nf.dds_nomer, nf.sedalishte_adres, nf.grad " +
                    "from nasha_firma_info nf left join vidove_firmi v on v.pk = nf.vidove_firmi_fk", con))
                {
                    con.Open();
                    // A company of no type is printed as "X", with no space after.
                    ProdFaktInfForm.firma(com, ime => textIzdIme.Text = ime.Trim(), textIzdEik, textIzdDDS, textIzdAdres, textIzdGrad);

                    // Starts at the return's workplace. Book mode replaces it with the workplace
                    // of the book whose start_nomer is kochan; no such book gives 0.
                    long rabMesta = GlobalVars.KreditnoDebitno.rabMesta;
                    if (kochan != null)
                        rabMesta = Convert.ToInt64(selectValue("select first 1 rab_mesta_fk from fakturi_kochani where start_nomer = ? and is_del = 0", kochan));
                    // The number is padded, not cut: 123 becomes "0000000123", and an eleven-digit
                    // number stays as it is.
                    textNomer.Text = Convert.ToString(selectValue("execute procedure gen_fak_nomer(?)", rabMesta)).PadLeft(10, '0');

                    if (kochan == null)
                    {
                        // The sale's bill is fixed here, and the pick handler never changes it in
                        // return mode.
                        smetkiFK = Convert.ToInt64(selectValue("select smetki_fk from prodajbi where pk = ?", GlobalVars.KreditnoDebitno.prodPK));
                        // Kind 3, the kind this form writes, is left out, so a credit note is
                        // never offered for crediting. "is distinct from" still keeps rows whose
                        // kind is null, which <> would drop.
                        com.CommandText = "select nomer from fakturi where smetki_fk = ? and fakturi_vid_fk is distinct from 3 and is_del = 0 order by pk";
                        // The command, so far without parameters, gets its first one here; in book
                        // mode it runs with none.
                        com.Parameters.AddWithValue("@smetki_fk", smetkiFK);
                    }
                    else
                        com.CommandText = "select nomer from fakturi where fakturi_vid_fk is distinct from 3 and is_del = 0 order by pk";
                    OdbcDataReader reader = com.ExecuteReader();
                    while (reader.Read())
                        comboFaktura.Items.Add(reader["nomer"].ToString());
                    // Closed before the command is reused for the sums.
                    reader.Close();

                    if (kochan == null)
                    {
                        com.CommandText = "select sum(cena) stoinost, sum(cena_dds) suma from reklamacii_prod_list where reklamacii_prod_fk = ? and is_del = 0";
                        // Cleared so the bill parameter is not bound along with reklamPK.
                        com.Parameters.Clear();
                        com.Parameters.AddWithValue("@reklamacii_prod_fk", GlobalVars.KreditnoDebitno.reklamPK);
                        reader = com.ExecuteReader();
                        // A sum without group by always yields one row, so Read succeeds. With no
                        // returned goods, both sums are null and are shown as 0.
                        reader.Read();
                        Convertirane conv = new Convertirane();
                        textStoinost.Text = conv.doubleToMoney(reader["stoinost"] == DBNull.Value ? 0 : (double)reader["stoinost"], 2);
                        textSuma.Text = conv.doubleToMoney(reader["suma"] == DBNull.Value ? 0 : (double)reader["suma"], 2);
                        reader.Close();
                        // Choosing the last invoice, the one with the highest pk, raises
                        // comboFaktura_SelectedIndexChanged and fills the recipient. Book mode
                        // selects nothing, leaving the pick to the user.
                        if (comboFaktura.Items.Count > 0)
                            comboFaktura.SelectedIndex = comboFaktura.Items.Count - 1;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The recipient and the way of payment are taken over from the invoice credited; when the
        /// invoice is chosen freely, its bill and its whole sums too.
        /// </summary>
        private void comboFaktura_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                using (OdbcConnection con = new OdbcConnection(GlobalVars.DataBase.conStr))
                using (OdbcCommand com = new OdbcCommand("select first 1 * from fakturi where nomer = ? and fakturi_vid_fk is distinct from 3 and is_del = 0", con))
                {
                    // Matched by the number's text. Of several non-credit-note invoices with the
                    // same number, the first row returned is used.
                    com.Parameters.AddWithValue("@nomer", comboFaktura.Text);
                    con.Open();
                    OdbcDataReader reader = com.ExecuteReader();
                    if (reader.Read())
                    {
                        textPolIme.Text = reader["pol_ime"].ToString();
                        textPolEik.Text = reader["pol_bulstat"].ToString();
                        textPolDDS.Text = reader["pol_dds_nomer"].ToString();
                        textPolAdres.Text = reader["pol_adres"].ToString();
                        textPolGrad.Text = reader["pol_grad"].ToString();
                        if (reader["nachini_plashtane_fk"] != DBNull.Value)
                            nachinFK = Convert.ToInt64(reader["nachini_plashtane_fk"]);
                        // In return mode textStoinost and textSuma keep the returned goods' sums
                        // set by load.
                        if (kochan != null)
                        {
                            Convertirane conv = new Convertirane();
                            smetkiFK = Convert.ToInt64(reader["smetki_fk"]);
                            textStoinost.Text = conv.doubleToMoney(reader["stoinost"] == DBNull.Value ? 0 : (double)reader["stoinost"], 2);
                            textSuma.Text = conv.doubleToMoney(reader["suma_plashtane"] == DBNull.Value ? 0 : (double)reader["suma_plashtane"], 2);
                        }
                    }
                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonMake_Click(object sender, EventArgs e)
        {
            try
            {
                // All conditions are checked together. The else-if chain below then names the
                // first that fails, in this order: bill, recipient, issuer, numbers.
                if (smetkiFK != 0 && textPolIme.Text != "" && textIzdIme.Text != "" &&
                    RegExChecks.isStrNumber(textStoinost.Text) && RegExChecks.isStrNumber(textSuma.Text))
                {
                    Convertirane conv = new Convertirane();
                    // The pk is taken before the insert so it can be handed to KreditnoIzvForm
                    // afterwards.
                    long faktPK = DataManip.pkGen("fakturi");
                    using (OdbcConnection con = new OdbcConnection(GlobalVars.DataBase.conStr))
                    using (OdbcCommand com = new OdbcCommand("insert into fakturi (pk, is_del, reg_number, nomer, data, \"TIME\", smetki_fk, fakturi_vid_fk, " +
                        "nachini_plashtane_fk, stoinost, suma_plashtane, izd_ime, izd_adres, izd_grad, izd_bulstat, izd_dds_nomer, " +
                        "pol_ime, pol_adres, pol_grad, pol_bulstat, pol_dds_nomer, osnovanie_dds, priel, systavil) " +
                        "values (?, 0, ?, ?, ?, ?, ?, 3, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", con))
                    {
                        // Twenty-two parameters fill the twenty-two markers, in column order;
                        // is_del 0 and kind 3 are literals. Position is the only link, so
                        // izd_bulstat takes textIzdEik.
                        com.Parameters.AddWithValue("@pk", faktPK);
                        com.Parameters.AddWithValue("@reg_number", DataManip.regGen("fakturi"));
                        com.Parameters.AddWithValue("@nomer", textNomer.Text);
                        // Date and time are sent as text, as dd.MM.yyyy and HH:mm:ss; the database
                        // has to read them in that form.
                        com.Parameters.AddWithValue("@data", dateTimePicker1.Value.ToString("dd.MM.yyyy"));
                        com.Parameters.AddWithValue("@time", DateTime.Now.ToString("HH:mm:ss"));
                        com.Parameters.AddWithValue("@smetki_fk", smetkiFK);
                        com.Parameters.AddWithValue("@nachin", nachinFK);
                        // Both texts have passed isStrNumber before stringToDouble turns them into
                        // the stored sums.
                        com.Parameters.AddWithValue("@stoinost", conv.stringToDouble(textStoinost.Text));
                        com.Parameters.AddWithValue("@suma", conv.stringToDouble(textSuma.Text));
                        com.Parameters.AddWithValue("@izd_ime", textIzdIme.Text);
                        com.Parameters.AddWithValue("@izd_adres", textIzdAdres.Text);
                        com.Parameters.AddWithValue("@izd_grad", textIzdGrad.Text);
                        com.Parameters.AddWithValue("@izd_bulstat", textIzdEik.Text);
                        com.Parameters.AddWithValue("@izd_dds", textIzdDDS.Text);
                        com.Parameters.AddWithValue("@pol_ime", textPolIme.Text);
                        com.Parameters.AddWithValue("@pol_adres", textPolAdres.Text);
                        com.Parameters.AddWithValue("@pol_grad", textPolGrad.Text);
                        com.Parameters.AddWithValue("@pol_bulstat", textPolEik.Text);
                        com.Parameters.AddWithValue("@pol_dds", textPolDDS.Text);
                        com.Parameters.AddWithValue("@osnovanie", textOsnovanie.Text);
                        com.Parameters.AddWithValue("@priel", textPriel.Text);
                        com.Parameters.AddWithValue("@systavil", textSystavil.Text);
                        con.Open();
                        com.ExecuteNonQuery();
                    }
                    // KreditnoIzvForm shows the note of the sale whose bill it credits.
                    GlobalVars.KreditnoDebitno.faktPK = faktPK;
                    // The first sale of the bill. With none, selectValue returns null and prodPK
                    // becomes 0.
                    GlobalVars.KreditnoDebitno.prodPK = Convert.ToInt64(selectValue("select first 1 pk from prodajbi where smetki_fk = ?", smetkiFK));
                    KreditnoIzvForm form = new KreditnoIzvForm();
                    // Shown before this form closes; its Load reads the globals just set.
                    form.Show();
                    Close();
                }
                else if (smetkiFK == 0)
                {
                    MessageBox.Show("Не сте избрали фактурата, към която е кредитното известие.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (textPolIme.Text == "")
                {
                    MessageBox.Show("Не сте въвели името на получателя.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (textIzdIme.Text == "")
                {
                    MessageBox.Show("Не сте въвели името на съставителя.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // Reached only when a number fails isStrNumber, the last condition.
                    MessageBox.Show("Стойността и сумата трябва да са цели или дробни числа.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
