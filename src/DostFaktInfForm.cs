/*
 * Records a supplier's invoice for one order and then hands over to the invoice view of the
 * matching delivery. Loading fills the supplier side from the order's counterparty, the recipient
 * side from our company record, and the MOL, account and payment lists. Printing checks the number
 * and both MOLs, then inserts the row by copying account and sums from the order. It then leaves
 * the key of the delivery on that account in GlobalVars.DostFaktura.dostPK, opens DostFaktForm and
 * closes itself. The load and print handlers share one connection and command.
 */
using System;
using System.ComponentModel;
using System.Data.Odbc;
using System.Drawing;
using System.Windows.Forms;

namespace EvteLin
{
    /// <summary>
    /// Details of the supplier's invoice for the order in GlobalVars.Porychki.PorPK: the supplier
    /// who issued it, our company that receives it, their MOLs, number, date, payment and the
    /// supplier's bank account. The row goes to fakturi on the order's account (which the delivery
    /// made from the order shares) and DostFaktForm then shows it for that delivery.
    /// </summary>
    public class DostFaktInfForm : Form
    {
        private GroupBox groupIzd;
        private GroupBox groupPol;
        private GroupBox groupDok;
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
        private Label labelNomer;
        private Label labelData;
        private Label labelNachin;
        private Label labelBanka;
        private Label labelOsnovanie;
        private Label labelPolOt;
        private Label labelIzdOt;
        private TextBox textIzdIme;
        private TextBox textIzdEik;
        private TextBox textIzdDDS;
        private TextBox textIzdAdres;
        private TextBox textIzdGrad;
        private ComboBox comboDostMol;
        private TextBox textPolIme;
        private TextBox textPolEik;
        private TextBox textPolDDS;
        private TextBox textPolAdres;
        private TextBox textPolGrad;
        private ComboBox comboNashMol;
        private TextBox textFakNomer;
        private DateTimePicker dateTimePicker1;
        private ComboBox comboNachin;
        private ComboBox comboBanka;
        private TextBox textOsnovanie;
        private TextBox textPolOt;
        private TextBox textIzdOt;
        private Button buttonMake;
        private Button buttonClose;
        private IContainer components = null;
        /// <summary>
        /// Each handler sets the connection string and opens before use, and closes both on success
        /// and in its catch. The command keeps the parameters of its previous query, so a query
        /// that follows one with parameters clears them first.
        /// </summary>
        private OdbcConnection con = new OdbcConnection();
        private OdbcCommand com = new OdbcCommand();

        /// <summary>The order whose supplier and account the invoice takes.</summary>
        private long porPK;

        /// <summary>
        /// The order key is read once here. Changing GlobalVars.Porychki.PorPK while the form is
        /// open does not change which order the invoice is made for.
        /// </summary>
        public DostFaktInfForm()
        {
            InitializeComponent();
            porPK = GlobalVars.Porychki.PorPK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The MOL, payment and bank lists are drop-down only, so their text is one of the loaded
        /// items or empty.
        /// </summary>
        private void InitializeComponent()
        {
            groupIzd = new GroupBox();
            groupPol = new GroupBox();
            groupDok = new GroupBox();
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
            labelNomer = new Label();
            labelData = new Label();
            labelNachin = new Label();
            labelBanka = new Label();
            labelOsnovanie = new Label();
            labelPolOt = new Label();
            labelIzdOt = new Label();
            textIzdIme = new TextBox();
            textIzdEik = new TextBox();
            textIzdDDS = new TextBox();
            textIzdAdres = new TextBox();
            textIzdGrad = new TextBox();
            comboDostMol = new ComboBox();
            textPolIme = new TextBox();
            textPolEik = new TextBox();
            textPolDDS = new TextBox();
            textPolAdres = new TextBox();
            textPolGrad = new TextBox();
            comboNashMol = new ComboBox();
            textFakNomer = new TextBox();
            dateTimePicker1 = new DateTimePicker();
            comboNachin = new ComboBox();
            comboBanka = new ComboBox();
            textOsnovanie = new TextBox();
            textPolOt = new TextBox();
            textIzdOt = new TextBox();
            buttonMake = new Button();
            buttonClose = new Button();
            groupIzd.SuspendLayout();
            groupPol.SuspendLayout();
            groupDok.SuspendLayout();
            SuspendLayout();
            // 
            // groupIzd
            // 
            groupIzd.Location = new Point(12, 12);
            groupIzd.Name = "groupIzd";
            groupIzd.Size = new Size(290, 180);
            groupIzd.TabIndex = 0;
            groupIzd.TabStop = false;
            groupIzd.Text = "Доставчик";
            textIzdIme.Name = "textIzdIme";
            textIzdEik.Name = "textIzdEik";
            textIzdDDS.Name = "textIzdDDS";
            textIzdAdres.Name = "textIzdAdres";
            textIzdGrad.Name = "textIzdGrad";
            comboDostMol.DropDownStyle = ComboBoxStyle.DropDownList;
            comboDostMol.Name = "comboDostMol";
            label1.AutoSize = true;
            label1.Location = new Point(6, 22);
            label1.Name = "label1";
            label1.Text = "Име";
            textIzdIme.Location = new Point(90, 19);
            textIzdIme.Size = new Size(190, 20);
            groupIzd.Controls.Add(label1);
            groupIzd.Controls.Add(textIzdIme);
            label2.AutoSize = true;
            label2.Location = new Point(6, 48);
            label2.Name = "label2";
            label2.Text = "ЕИК";
            textIzdEik.Location = new Point(90, 45);
            textIzdEik.Size = new Size(190, 20);
            groupIzd.Controls.Add(label2);
            groupIzd.Controls.Add(textIzdEik);
            label3.AutoSize = true;
            label3.Location = new Point(6, 74);
            label3.Name = "label3";
            label3.Text = "ДДС номер";
            textIzdDDS.Location = new Point(90, 71);
            textIzdDDS.Size = new Size(190, 20);
            groupIzd.Controls.Add(label3);
            groupIzd.Controls.Add(textIzdDDS);
            label4.AutoSize = true;
            label4.Location = new Point(6, 100);
            label4.Name = "label4";
            label4.Text = "Адрес";
            textIzdAdres.Location = new Point(90, 97);
            textIzdAdres.Size = new Size(190, 20);
            groupIzd.Controls.Add(label4);
            groupIzd.Controls.Add(textIzdAdres);
            label5.AutoSize = true;
            label5.Location = new Point(6, 126);
            label5.Name = "label5";
            label5.Text = "Град";
            textIzdGrad.Location = new Point(90, 123);
            textIzdGrad.Size = new Size(190, 20);
            groupIzd.Controls.Add(label5);
            groupIzd.Controls.Add(textIzdGrad);
            label6.AutoSize = true;
            label6.Location = new Point(6, 152);
            label6.Name = "label6";
            label6.Text = "МОЛ";
            comboDostMol.Location = new Point(90, 149);
            comboDostMol.Size = new Size(190, 20);
            groupIzd.Controls.Add(label6);
            groupIzd.Controls.Add(comboDostMol);
            // 
            // groupPol
            // 
            groupPol.Location = new Point(308, 12);
            groupPol.Name = "groupPol";
            groupPol.Size = new Size(290, 180);
            groupPol.TabIndex = 1;
            groupPol.TabStop = false;
            groupPol.Text = "Получател";
            textPolIme.Name = "textPolIme";
            textPolEik.Name = "textPolEik";
            textPolDDS.Name = "textPolDDS";
            textPolAdres.Name = "textPolAdres";
            textPolGrad.Name = "textPolGrad";
            comboNashMol.DropDownStyle = ComboBoxStyle.DropDownList;
            comboNashMol.Name = "comboNashMol";
            label7.AutoSize = true;
            label7.Location = new Point(6, 22);
            label7.Name = "label7";
            label7.Text = "Име";
            textPolIme.Location = new Point(90, 19);
            textPolIme.Size = new Size(190, 20);
            groupPol.Controls.Add(label7);
            groupPol.Controls.Add(textPolIme);
            label8.AutoSize = true;
            label8.Location = new Point(6, 48);
            label8.Name = "label8";
            label8.Text = "ЕИК";
            textPolEik.Location = new Point(90, 45);
            textPolEik.Size = new Size(190, 20);
            groupPol.Controls.Add(label8);
            groupPol.Controls.Add(textPolEik);
            label9.AutoSize = true;
            label9.Location = new Point(6, 74);
            label9.Name = "label9";
            label9.Text = "ДДС номер";
            textPolDDS.Location = new Point(90, 71);
            textPolDDS.Size = new Size(190, 20);
            groupPol.Controls.Add(label9);
            groupPol.Controls.Add(textPolDDS);
            label10.AutoSize = true;
            label10.Location = new Point(6, 100);
            label10.Name = "label10";
            label10.Text = "Адрес";
            textPolAdres.Location = new Point(90, 97);
            textPolAdres.Size = new Size(190, 20);
            groupPol.Controls.Add(label10);
            groupPol.Controls.Add(textPolAdres);
            label11.AutoSize = true;
            label11.Location = new Point(6, 126);
            label11.Name = "label11";
            label11.Text = "Град";
            textPolGrad.Location = new Point(90, 123);
            textPolGrad.Size = new Size(190, 20);
            groupPol.Controls.Add(label11);
            groupPol.Controls.Add(textPolGrad);
            label12.AutoSize = true;
            label12.Location = new Point(6, 152);
            label12.Name = "label12";
            label12.Text = "МОЛ";
            comboNashMol.Location = new Point(90, 149);
            comboNashMol.Size = new Size(190, 20);
            groupPol.Controls.Add(label12);
            groupPol.Controls.Add(comboNashMol);
            // 
            // groupDok
            // 
            groupDok.Location = new Point(12, 198);
            groupDok.Name = "groupDok";
            groupDok.Size = new Size(586, 104);
            groupDok.TabIndex = 2;
            groupDok.TabStop = false;
            groupDok.Text = "Фактура";
            textFakNomer.MaxLength = 20;
            textFakNomer.Name = "textFakNomer";
            dateTimePicker1.Name = "dateTimePicker1";
            comboNachin.DropDownStyle = ComboBoxStyle.DropDownList;
            comboNachin.Name = "comboNachin";
            comboBanka.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBanka.Name = "comboBanka";
            labelNomer.AutoSize = true;
            labelNomer.Location = new Point(6, 22);
            labelNomer.Name = "labelNomer";
            labelNomer.Text = "Номер";
            textFakNomer.Location = new Point(90, 19);
            textFakNomer.Size = new Size(190, 20);
            groupDok.Controls.Add(labelNomer);
            groupDok.Controls.Add(textFakNomer);
            labelNachin.AutoSize = true;
            labelNachin.Location = new Point(6, 48);
            labelNachin.Name = "labelNachin";
            labelNachin.Text = "Плащане";
            comboNachin.Location = new Point(90, 45);
            comboNachin.Size = new Size(190, 20);
            groupDok.Controls.Add(labelNachin);
            groupDok.Controls.Add(comboNachin);
            labelData.AutoSize = true;
            labelData.Location = new Point(296, 22);
            labelData.Name = "labelData";
            labelData.Text = "Дата";
            dateTimePicker1.Location = new Point(386, 19);
            dateTimePicker1.Size = new Size(190, 20);
            groupDok.Controls.Add(labelData);
            groupDok.Controls.Add(dateTimePicker1);
            labelBanka.AutoSize = true;
            labelBanka.Location = new Point(296, 48);
            labelBanka.Name = "labelBanka";
            labelBanka.Text = "Банк. сметка";
            comboBanka.Location = new Point(386, 45);
            comboBanka.Size = new Size(190, 20);
            groupDok.Controls.Add(labelBanka);
            groupDok.Controls.Add(comboBanka);
            textOsnovanie.MaxLength = 300;
            textOsnovanie.Name = "textOsnovanie";
            labelOsnovanie.AutoSize = true;
            labelOsnovanie.Location = new Point(6, 74);
            labelOsnovanie.Name = "labelOsnovanie";
            labelOsnovanie.Text = "Основание";
            textOsnovanie.Location = new Point(90, 71);
            textOsnovanie.Size = new Size(486, 20);
            groupDok.Controls.Add(labelOsnovanie);
            groupDok.Controls.Add(textOsnovanie);
            // 
            // labelPolOt, textPolOt, labelIzdOt, textIzdOt
            // 
            labelPolOt.AutoSize = true;
            labelPolOt.Location = new Point(12, 312);
            labelPolOt.Name = "labelPolOt";
            labelPolOt.Text = "Получил:";
            textPolOt.Location = new Point(12, 328);
            textPolOt.MaxLength = 200;
            textPolOt.Name = "textPolOt";
            textPolOt.Size = new Size(200, 20);
            labelIzdOt.AutoSize = true;
            labelIzdOt.Location = new Point(308, 312);
            labelIzdOt.Name = "labelIzdOt";
            labelIzdOt.Text = "Съставил:";
            textIzdOt.Location = new Point(308, 328);
            textIzdOt.MaxLength = 200;
            textIzdOt.Name = "textIzdOt";
            textIzdOt.Size = new Size(200, 20);
            // 
            // buttonMake
            // 
            buttonMake.Image = Properties.Resources.invoice;
            buttonMake.ImageAlign = ContentAlignment.MiddleLeft;
            buttonMake.Location = new Point(12, 358);
            buttonMake.Name = "buttonMake";
            buttonMake.Size = new Size(103, 40);
            buttonMake.Text = "Принтирай";
            buttonMake.TextAlign = ContentAlignment.MiddleRight;
            buttonMake.UseVisualStyleBackColor = true;
            buttonMake.Click += new EventHandler(buttonMake_Click);
            // 
            // buttonClose
            // 
            buttonClose.Image = Properties.Resources.button_cancel_small;
            buttonClose.ImageAlign = ContentAlignment.MiddleLeft;
            buttonClose.Location = new Point(503, 358);
            buttonClose.Name = "buttonClose";
            buttonClose.Size = new Size(95, 40);
            buttonClose.Text = "Затвори  ";
            buttonClose.TextAlign = ContentAlignment.MiddleRight;
            buttonClose.UseVisualStyleBackColor = true;
            buttonClose.Click += new EventHandler(buttonClose_Click);
            // 
            // DostFaktInfForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(610, 410);
            Controls.Add(groupIzd);
            Controls.Add(groupPol);
            Controls.Add(groupDok);
            Controls.Add(labelPolOt);
            Controls.Add(textPolOt);
            Controls.Add(labelIzdOt);
            Controls.Add(textIzdOt);
            Controls.Add(buttonMake);
            Controls.Add(buttonClose);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "DostFaktInfForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Фактура от доставчик";
            Load += new EventHandler(DostFaktInfForm_Load);
            groupIzd.ResumeLayout(false);
            groupIzd.PerformLayout();
            groupPol.ResumeLayout(false);
            groupPol.PerformLayout();
            groupDok.ResumeLayout(false);
            groupDok.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Sets the date format to day.month.year and fills the form. A failure closes the
        /// connection and shows the message, leaving whatever fields were already filled.
        /// </summary>
        private void DostFaktInfForm_Load(object sender, EventArgs e)
        {
            try
            {
                dateTimePicker1.CustomFormat = "dd.MM.yyyy";
                dateTimePicker1.Format = DateTimePickerFormat.Custom;
                con.ConnectionString = GlobalVars.DataBase.conStr;
                com.Connection = con;
                com.Connection.Open();

                // The supplier is the order's counterparty, with its company record.
                long kontr = ProdFaktInfForm.kontragent(com, "porychki", porPK, ime => textIzdIme.Text = ime, textIzdEik, textIzdDDS, textIzdAdres, textIzdGrad);
                // kontr is the counterparty key that ProdFaktInfForm.kontragent returns for the
                // order. The MOL and account lists hold only that counterparty's rows, each item
                // starting with its reg_number so the print handler can turn it back into a key.
                ProdFaktInfForm.napylni(com, comboDostMol, "select reg_number||'. '||ime from mol_kontr where is_del = 0 and kontragenti_fk = ? order by pk", kontr);
                ProdFaktInfForm.napylni(com, comboBanka, "select reg_number||'. '||iban from bankovi_smetki where is_del = 0 and kontragenti_fk = ? order by pk", kontr);

                // The recipient is our company.
                com.CommandText = "select bulstat, dds_nomer, sedalishte_adres, grad from nasha_firma_info where is_del = 0";
                // Clears parameters the shared command may still hold from the calls above,
                // because this query has no markers.
                com.Parameters.Clear();
                OdbcDataReader reader = com.ExecuteReader();
                // Only the first row is read; with no row the recipient boxes stay empty.
                if (reader.Read())
                {
                    textPolEik.Text = Convert.ToString(reader["bulstat"]);
                    textPolDDS.Text = Convert.ToString(reader["dds_nomer"]);
                    textPolAdres.Text = Convert.ToString(reader["sedalishte_adres"]);
                    textPolGrad.Text = Convert.ToString(reader["grad"]);
                }
                reader.Close();
                // The name comes from a second query that joins the company type, and
                // ProdFaktInfForm.imeFirma builds the shown name from the two values.
                com.CommandText = "select nf.ime, v.init from nasha_firma_info nf, vidove_firmi v where nf.vidove_firmi_fk = v.pk and nf.is_del = 0";
                reader = com.ExecuteReader();
                if (reader.Read())
                    textPolIme.Text = ProdFaktInfForm.imeFirma(reader["ime"], reader["init"]);
                reader.Close();
                ProdFaktInfForm.napylni(com, comboNashMol, "select reg_number||'. '||ime from mol_nashi where is_del = 0 order by pk");

                // Payment methods in key order, so the key is the index + 1.
                ProdFaktInfForm.napylni(com, comboNachin, "select nachin from nachini_plashtaniq order by pk");
                com.Connection.Close();
            }
            catch (Exception ex)
            {
                com.Connection.Close();
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonMake_Click(object sender, EventArgs e)
        {
            try
            {
                // The printed invoice joins both MOLs, and the supplier's number identifies it.
                if (textFakNomer.Text == "")
                    MessageBox.Show("Не сте въвели номера на фактурата.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else if (comboDostMol.SelectedIndex < 0 || comboNashMol.SelectedIndex < 0)
                    MessageBox.Show("Не сте избрали МОЛ на доставчика и на получателя.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                {
                    con.ConnectionString = GlobalVars.DataBase.conStr;
                    com.Connection = con;
                    com.Connection.Open();
                    // The key is taken before the insert, and the reg_number written with it is
                    // made from that key.
                    long faktPK = DataManip.pkGen("fakturi");
                    // DostFaktForm prints our company as the recipient and the supplier's name from
                    // usloviq; the MOL keys stay in the columns of their tables (pol_mol_fk
                    // mol_kontr, izd_mol_fk mol_nashi), as both invoice forms join them.
                    com.CommandText = "insert into fakturi (pk, is_del, reg_number, nomer, data, \"TIME\", smetki_fk, fakturi_vid_fk, " +
                        "nachini_plashtane_fk, stoinost, suma_plashtane, izd_ime, izd_adres, izd_grad, izd_bulstat, izd_dds_nomer, izd_mol_fk, " +
                        "pol_ime, pol_adres, pol_grad, pol_bulstat, pol_dds_nomer, pol_mol_fk, pol_bankovi_smetki_fk, osnovanie_dds, usloviq, priel, systavil) " +
                        "select ?, 0, ?, ?, ?, ?, smetki_fk, 1, ?, smetka, smetka_dds, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ? from porychki where pk = ?";
                    // ODBC binds the ? markers by position, not by the names given here. The 24
                    // values must stay in marker order: five before smetki_fk, then the payment
                    // key, then seventeen after smetka_dds, and the order key last.
                    com.Parameters.Clear();
                    com.Parameters.AddWithValue("@pk", faktPK);
                    com.Parameters.AddWithValue("@reg", DataManip.ConvertPK.PkToReg(faktPK));
                    com.Parameters.AddWithValue("@nomer", textFakNomer.Text);
                    // Only the picked day is kept. The TIME column gets the current clock as text,
                    // for example 14:05:09.
                    com.Parameters.AddWithValue("@data", dateTimePicker1.Value.Date);
                    com.Parameters.AddWithValue("@time", DateTime.Now.ToString("HH:mm:ss"));
                    // With the third payment method picked, index 2 is written as key 3. With none
                    // picked, -1 becomes 0.
                    com.Parameters.AddWithValue("@nachin", (long)comboNachin.SelectedIndex + 1);
                    com.Parameters.AddWithValue("@izd_ime", textIzdIme.Text);
                    com.Parameters.AddWithValue("@izd_adres", textIzdAdres.Text);
                    com.Parameters.AddWithValue("@izd_grad", textIzdGrad.Text);
                    com.Parameters.AddWithValue("@izd_bulstat", textIzdEik.Text);
                    com.Parameters.AddWithValue("@izd_dds", textIzdDDS.Text);
                    com.Parameters.AddWithValue("@izd_mol", DataManip.ConvertPK.StringToPK(comboNashMol.Text));
                    com.Parameters.AddWithValue("@pol_ime", textPolIme.Text);
                    com.Parameters.AddWithValue("@pol_adres", textPolAdres.Text);
                    com.Parameters.AddWithValue("@pol_grad", textPolGrad.Text);
                    com.Parameters.AddWithValue("@pol_bulstat", textPolEik.Text);
                    com.Parameters.AddWithValue("@pol_dds", textPolDDS.Text);
                    com.Parameters.AddWithValue("@pol_mol", DataManip.ConvertPK.StringToPK(comboDostMol.Text));
                    // Without a chosen account, the column gets NULL instead of a key.
                    com.Parameters.AddWithValue("@banka", comboBanka.SelectedIndex < 0 ? (object)DBNull.Value : DataManip.ConvertPK.StringToPK(comboBanka.Text));
                    com.Parameters.AddWithValue("@osnovanie", textOsnovanie.Text);
                    com.Parameters.AddWithValue("@usloviq", textIzdIme.Text);
                    com.Parameters.AddWithValue("@priel", textPolOt.Text);
                    com.Parameters.AddWithValue("@systavil", textIzdOt.Text);
                    com.Parameters.AddWithValue("@por", porPK);
                    // Because the insert selects from porychki, the account, sum and VAT sum come
                    // from the order row. With no order of that key, no row is inserted and no
                    // error is raised.
                    com.ExecuteNonQuery();

                    // DostFaktForm finds the invoice through the delivery made from the order.
                    com.CommandText = "select coalesce(min(d.pk), 0) from dostavki d, porychki p where d.smetki_fk = p.smetki_fk and d.is_del = 0 and p.pk = ?";
                    com.Parameters.Clear();
                    com.Parameters.AddWithValue("@pk", porPK);
                    // coalesce turns "no delivery on that account" into 0, and min picks the
                    // lowest key when several deliveries share the account.
                    GlobalVars.DostFaktura.dostPK = (long)com.ExecuteScalar();
                    com.Connection.Close();
                    DostFaktForm form = new DostFaktForm();
                    form.Show();
                    Close();
                }
            }
            catch (Exception ex)
            {
                // This also runs when a failure comes after the insert, so the invoice row may
                // already exist when the message shows.
                com.Connection.Close();
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
