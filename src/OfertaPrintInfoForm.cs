/*
 * Collects the details for a printed offer: on load it fills the client and offer fields from the
 * database, the user edits them, and the print button checks two required fields, copies every
 * value into GlobalVars.OfertaFaktura, looks up the chosen bank account, then opens
 * OfertaPrintForm and closes itself. One connection and one command are shared by the load and
 * print handlers, which each open and close the connection. Parameters built up on that command
 * carry over from one query to the next until they are cleared.
 */
using System;
using System.ComponentModel;
using System.Data.Odbc;
using System.Drawing;
using System.Windows.Forms;

namespace EvteLin
{
    /// <summary>
    /// Details of the printed offer in GlobalVars.OfertaFaktura.ofertaPK for the counterparty in
    /// GlobalVars.OfertaFaktura.Klient_PK: the client, the offer's dates, who made it and our bank
    /// account. Nothing is written; the details go to GlobalVars.OfertaFaktura for OfertaPrintForm.
    /// </summary>
    public class OfertaPrintInfoForm : Form
    {
        private GroupBox groupKlient;
        private GroupBox groupOferta;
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
        private TextBox textKlient;
        private ComboBox comboPredstavitel;
        private TextBox textEGN;
        private TextBox textGrad;
        private TextBox textAdres;
        private TextBox textOtnosno;
        private DateTimePicker dateZapitvane;
        private DateTimePicker dateIzgotvqne;
        private DateTimePicker dateValidnaOt;
        private DateTimePicker dateValidnaDo;
        private DateTimePicker dateSrokDostavka;
        private TextBox textIzgotvena;
        private ComboBox comboBanka;
        private TextBox textKomentar;
        private CheckBox checkZabelejka;
        private Button buttonMake;
        private Button buttonClose;

        private IContainer components = null;
        /// <summary>
        /// Shared by the load and print handlers; the connection string is set again before each
        /// open.
        /// </summary>
        private OdbcConnection con = new OdbcConnection();
        private OdbcCommand com = new OdbcCommand();

        public OfertaPrintInfoForm()
        {
            InitializeComponent();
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
        /// Places client fields in a group on the left, offer fields in a group on the right, and
        /// the note, its check box and the buttons below; tab order runs 1 to 18 from top left.
        /// </summary>
        private void InitializeComponent()
        {
            groupKlient = new GroupBox();
            groupOferta = new GroupBox();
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
            textKlient = new TextBox();
            comboPredstavitel = new ComboBox();
            textEGN = new TextBox();
            textGrad = new TextBox();
            textAdres = new TextBox();
            textOtnosno = new TextBox();
            dateZapitvane = new DateTimePicker();
            dateIzgotvqne = new DateTimePicker();
            dateValidnaOt = new DateTimePicker();
            dateValidnaDo = new DateTimePicker();
            dateSrokDostavka = new DateTimePicker();
            textIzgotvena = new TextBox();
            comboBanka = new ComboBox();
            textKomentar = new TextBox();
            checkZabelejka = new CheckBox();
            buttonMake = new Button();
            buttonClose = new Button();
            groupKlient.SuspendLayout();
            groupOferta.SuspendLayout();
            SuspendLayout();
            // 
            // groupKlient
            // 
            groupKlient.Controls.Add(label1);
            groupKlient.Controls.Add(textKlient);
            groupKlient.Controls.Add(label2);
            groupKlient.Controls.Add(comboPredstavitel);
            groupKlient.Controls.Add(label3);
            groupKlient.Controls.Add(textEGN);
            groupKlient.Controls.Add(label4);
            groupKlient.Controls.Add(textGrad);
            groupKlient.Controls.Add(label5);
            groupKlient.Controls.Add(textAdres);
            groupKlient.Location = new Point(12, 12);
            groupKlient.Name = "groupKlient";
            groupKlient.Size = new Size(290, 154);
            groupKlient.TabIndex = 0;
            groupKlient.TabStop = false;
            groupKlient.Text = "Клиент";
            // 
            // labels of the client
            // 
            label1.AutoSize = true;
            label1.Location = new Point(6, 22);
            label1.Name = "label1";
            label1.Text = "Име";
            label2.AutoSize = true;
            label2.Location = new Point(6, 48);
            label2.Name = "label2";
            label2.Text = "Представител";
            label3.AutoSize = true;
            label3.Location = new Point(6, 74);
            label3.Name = "label3";
            label3.Text = "ЕИК";
            label4.AutoSize = true;
            label4.Location = new Point(6, 100);
            label4.Name = "label4";
            label4.Text = "Град";
            label5.AutoSize = true;
            label5.Location = new Point(6, 126);
            label5.Name = "label5";
            label5.Text = "Адрес";
            // 
            // client
            // 
            textKlient.Location = new Point(90, 19);
            textKlient.MaxLength = 300;
            textKlient.Name = "textKlient";
            textKlient.Size = new Size(190, 20);
            textKlient.TabIndex = 1;
            comboPredstavitel.Location = new Point(90, 45);
            comboPredstavitel.MaxLength = 200;
            comboPredstavitel.Name = "comboPredstavitel";
            comboPredstavitel.Size = new Size(190, 21);
            comboPredstavitel.TabIndex = 2;
            textEGN.Location = new Point(90, 71);
            textEGN.MaxLength = 30;
            textEGN.Name = "textEGN";
            textEGN.Size = new Size(190, 20);
            textEGN.TabIndex = 3;
            textGrad.Location = new Point(90, 97);
            textGrad.MaxLength = 100;
            textGrad.Name = "textGrad";
            textGrad.Size = new Size(190, 20);
            textGrad.TabIndex = 4;
            textAdres.Location = new Point(90, 123);
            textAdres.MaxLength = 300;
            textAdres.Name = "textAdres";
            textAdres.Size = new Size(190, 20);
            textAdres.TabIndex = 5;
            // 
            // groupOferta
            // 
            groupOferta.Controls.Add(label6);
            groupOferta.Controls.Add(textOtnosno);
            groupOferta.Controls.Add(label7);
            groupOferta.Controls.Add(dateZapitvane);
            groupOferta.Controls.Add(label8);
            groupOferta.Controls.Add(dateIzgotvqne);
            groupOferta.Controls.Add(label9);
            groupOferta.Controls.Add(dateValidnaOt);
            groupOferta.Controls.Add(label10);
            groupOferta.Controls.Add(dateValidnaDo);
            groupOferta.Controls.Add(label11);
            groupOferta.Controls.Add(dateSrokDostavka);
            groupOferta.Controls.Add(label12);
            groupOferta.Controls.Add(textIzgotvena);
            groupOferta.Controls.Add(label13);
            groupOferta.Controls.Add(comboBanka);
            groupOferta.Location = new Point(308, 12);
            groupOferta.Name = "groupOferta";
            groupOferta.Size = new Size(290, 232);
            groupOferta.TabIndex = 6;
            groupOferta.TabStop = false;
            groupOferta.Text = "Оферта";
            // 
            // labels of the offer
            // 
            label6.AutoSize = true;
            label6.Location = new Point(6, 22);
            label6.Name = "label6";
            label6.Text = "Относно";
            label7.AutoSize = true;
            label7.Location = new Point(6, 48);
            label7.Name = "label7";
            label7.Text = "Запитване";
            label8.AutoSize = true;
            label8.Location = new Point(6, 74);
            label8.Name = "label8";
            label8.Text = "Изготвяне";
            label9.AutoSize = true;
            label9.Location = new Point(6, 100);
            label9.Name = "label9";
            label9.Text = "Валидна от";
            label10.AutoSize = true;
            label10.Location = new Point(6, 126);
            label10.Name = "label10";
            label10.Text = "Валидна до";
            label11.AutoSize = true;
            label11.Location = new Point(6, 152);
            label11.Name = "label11";
            label11.Text = "Срок доставка";
            label12.AutoSize = true;
            label12.Location = new Point(6, 178);
            label12.Name = "label12";
            label12.Text = "Изготвил";
            label13.AutoSize = true;
            label13.Location = new Point(6, 204);
            label13.Name = "label13";
            label13.Text = "Банкова сметка";
            // 
            // offer
            // 
            textOtnosno.Location = new Point(90, 19);
            textOtnosno.MaxLength = 300;
            textOtnosno.Name = "textOtnosno";
            textOtnosno.Size = new Size(190, 20);
            textOtnosno.TabIndex = 7;
            dateZapitvane.CustomFormat = "dd.MM.yyyy";
            dateZapitvane.Format = DateTimePickerFormat.Custom;
            dateZapitvane.Location = new Point(90, 45);
            dateZapitvane.Name = "dateZapitvane";
            dateZapitvane.Size = new Size(190, 20);
            dateZapitvane.TabIndex = 8;
            dateIzgotvqne.CustomFormat = "dd.MM.yyyy";
            dateIzgotvqne.Format = DateTimePickerFormat.Custom;
            dateIzgotvqne.Location = new Point(90, 71);
            dateIzgotvqne.Name = "dateIzgotvqne";
            dateIzgotvqne.Size = new Size(190, 20);
            dateIzgotvqne.TabIndex = 9;
            dateValidnaOt.CustomFormat = "dd.MM.yyyy";
            dateValidnaOt.Format = DateTimePickerFormat.Custom;
            dateValidnaOt.Location = new Point(90, 97);
            dateValidnaOt.Name = "dateValidnaOt";
            dateValidnaOt.Size = new Size(190, 20);
            dateValidnaOt.TabIndex = 10;
            dateValidnaDo.CustomFormat = "dd.MM.yyyy";
            dateValidnaDo.Format = DateTimePickerFormat.Custom;
            dateValidnaDo.Location = new Point(90, 123);
            dateValidnaDo.Name = "dateValidnaDo";
            dateValidnaDo.Size = new Size(190, 20);
            dateValidnaDo.TabIndex = 11;
            dateSrokDostavka.CustomFormat = "dd.MM.yyyy";
            dateSrokDostavka.Format = DateTimePickerFormat.Custom;
            dateSrokDostavka.Location = new Point(90, 149);
            dateSrokDostavka.Name = "dateSrokDostavka";
            dateSrokDostavka.Size = new Size(190, 20);
            dateSrokDostavka.TabIndex = 12;
            textIzgotvena.Location = new Point(90, 175);
            textIzgotvena.MaxLength = 200;
            textIzgotvena.Name = "textIzgotvena";
            textIzgotvena.Size = new Size(190, 20);
            textIzgotvena.TabIndex = 13;
            comboBanka.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBanka.Location = new Point(90, 201);
            comboBanka.Name = "comboBanka";
            comboBanka.Size = new Size(190, 21);
            comboBanka.TabIndex = 14;
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Location = new Point(12, 172);
            label14.Name = "label14";
            label14.Text = "Забележка";
            // 
            // textKomentar
            // 
            textKomentar.Location = new Point(12, 188);
            textKomentar.MaxLength = 1000;
            textKomentar.Multiline = true;
            textKomentar.Name = "textKomentar";
            textKomentar.Size = new Size(290, 56);
            textKomentar.TabIndex = 15;
            // 
            // checkZabelejka
            // 
            checkZabelejka.AutoSize = true;
            checkZabelejka.Location = new Point(12, 252);
            checkZabelejka.Name = "checkZabelejka";
            checkZabelejka.TabIndex = 16;
            checkZabelejka.Text = "Принтирай забележката";
            checkZabelejka.UseVisualStyleBackColor = true;
            // 
            // buttonMake
            // 
            buttonMake.Image = Properties.Resources.invoice;
            buttonMake.ImageAlign = ContentAlignment.MiddleLeft;
            buttonMake.Location = new Point(12, 280);
            buttonMake.Name = "buttonMake";
            buttonMake.Size = new Size(103, 40);
            buttonMake.TabIndex = 17;
            buttonMake.Text = "Принтирай";
            buttonMake.TextAlign = ContentAlignment.MiddleRight;
            buttonMake.UseVisualStyleBackColor = true;
            buttonMake.Click += new EventHandler(buttonMake_Click);
            // 
            // buttonClose
            // 
            buttonClose.Image = Properties.Resources.button_cancel_small;
            buttonClose.ImageAlign = ContentAlignment.MiddleLeft;
            buttonClose.Location = new Point(503, 280);
            buttonClose.Name = "buttonClose";
            buttonClose.Size = new Size(95, 40);
            buttonClose.TabIndex = 18;
            buttonClose.Text = "Затвори  ";
            buttonClose.TextAlign = ContentAlignment.MiddleRight;
            buttonClose.UseVisualStyleBackColor = true;
            buttonClose.Click += new EventHandler(buttonClose_Click);
            // 
            // OfertaPrintInfoForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(610, 332);
            Controls.Add(groupKlient);
            Controls.Add(groupOferta);
            Controls.Add(label14);
            Controls.Add(textKomentar);
            Controls.Add(checkZabelejka);
            Controls.Add(buttonMake);
            Controls.Add(buttonClose);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "OfertaPrintInfoForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Принтиране на оферта";
            Load += new EventHandler(OfertaPrintInfoForm_Load);
            groupKlient.ResumeLayout(false);
            groupKlient.PerformLayout();
            groupOferta.ResumeLayout(false);
            groupOferta.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// The client is the counterparty; its company record, when there is one, gives the printed
        /// name (ЕТ "X" for a sole trader, "X" ООД for the others), EIK, city and address, and its
        /// MOLs are the representatives offered. The offer gives its validity and who made it.
        /// </summary>
        private void OfertaPrintInfoForm_Load(object sender, EventArgs e)
        {
            try
            {
                con.ConnectionString = GlobalVars.DataBase.conStr;
                com.Connection = con;
                com.Connection.Open();
                // A key that is not numeric throws FormatException here and ends in the catch.
                long kontr = Convert.ToInt64(GlobalVars.OfertaFaktura.Klient_PK);

                // With no matching counterparty, ExecuteScalar returns null and Convert.ToString
                // gives "", which the print button then rejects.
                com.CommandText = "select ime from kontragenti where pk = ?";
                com.Parameters.AddWithValue("@pk", kontr);
                // The counterparty's key stays bound for its company record below.
                textKlient.Text = Convert.ToString(com.ExecuteScalar());

                // Only the first company record that is not deleted is used, and the inner join
                // means a company with no matching type row is not found.
                com.CommandText = "select f.ime, v.init, f.bulstat, f.sedalishte_adres, f.sedalishte_grad " +
                    "from firmi f, vidove_firmi v where f.vidove_firmi_fk = v.pk and f.is_del = 0 and f.kontragenti_fk = ?";
                OdbcDataReader reader = com.ExecuteReader();
                if (reader.Read())
                {
                    textKlient.Text = ProdFaktInfForm.imeFirma(reader["ime"], reader["init"]);
                    textEGN.Text = Convert.ToString(reader["bulstat"]);
                    textAdres.Text = Convert.ToString(reader["sedalishte_adres"]);
                    textGrad.Text = Convert.ToString(reader["sedalishte_grad"]);
                }
                reader.Close();

                // The representatives are the counterparty's MOLs in key order; the combo stays
                // editable, so a name not in the list can also be typed.
                ProdFaktInfForm.napylni(com, comboPredstavitel, "select ime from mol_kontr where is_del = 0 and kontragenti_fk = ? order by pk", kontr);

                com.CommandText = "select o.data, o.validna_ot, o.validna_do, s.mime||' '||s.fime slujitel " +
                    "from oferti o left join slujiteli s on s.pk = o.rabotnici_fk where o.pk = ?";
                // The counterparty key is removed so the offer's key is the only value bound to
                // this query's one marker.
                com.Parameters.Clear();
                com.Parameters.AddWithValue("@pk", GlobalVars.OfertaFaktura.ofertaPK);
                reader = com.ExecuteReader();
                if (reader.Read())
                {
                    // The request date starts equal to the date the offer was made, and the user
                    // can change either.
                    dateIzgotvqne.Value = (DateTime)reader["data"];
                    dateZapitvane.Value = (DateTime)reader["data"];
                    // A null validity date leaves the picker at its default value, the current
                    // date.
                    if (reader["validna_ot"] != DBNull.Value)
                        dateValidnaOt.Value = (DateTime)reader["validna_ot"];
                    if (reader["validna_do"] != DBNull.Value)
                        dateValidnaDo.Value = (DateTime)reader["validna_do"];
                    textIzgotvena.Text = Convert.ToString(reader["slujitel"]);
                }
                reader.Close();

                // Our bank accounts are optional.
                ProdFaktInfForm.napylni(com, comboBanka, ProdFaktInfForm.nashiSmetki);
                com.Connection.Close();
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
                // Only the client name and the maker are required; every other field may be empty.
                if (textKlient.Text == "")
                {
                    MessageBox.Show("Не сте въвели името на клиента.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (textIzgotvena.Text == "")
                {
                    MessageBox.Show("Не сте въвели кой е изготвил офертата.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                GlobalVars.OfertaFaktura.klient = textKlient.Text;
                GlobalVars.OfertaFaktura.predstavitel = comboPredstavitel.Text;
                GlobalVars.OfertaFaktura.EGN = textEGN.Text;
                GlobalVars.OfertaFaktura.GRAD = textGrad.Text;
                GlobalVars.OfertaFaktura.ADRES = textAdres.Text;
                GlobalVars.OfertaFaktura.otnosno = textOtnosno.Text;
                GlobalVars.OfertaFaktura.data_zapitvane = dateZapitvane.Value;
                GlobalVars.OfertaFaktura.data_izgotvqne = dateIzgotvqne.Value;
                GlobalVars.OfertaFaktura.validnaOt = dateValidnaOt.Value;
                GlobalVars.OfertaFaktura.validnaDo = dateValidnaDo.Value;
                GlobalVars.OfertaFaktura.SrokNaDostavka = dateSrokDostavka.Value;
                GlobalVars.OfertaFaktura.Izgotvena = textIzgotvena.Text;
                GlobalVars.OfertaFaktura.komentar = textKomentar.Text;
                GlobalVars.OfertaFaktura.ifZabelejka = checkZabelejka.Checked;

                // Cleared first because GlobalVars keeps values between prints, so an account
                // chosen earlier would otherwise carry over when none is chosen now.
                GlobalVars.OfertaFaktura.banka = "";
                GlobalVars.OfertaFaktura.bic = "";
                GlobalVars.OfertaFaktura.iban = "";
                // The list is drop-down only, so the index is -1 exactly when no account was
                // picked.
                if (comboBanka.SelectedIndex > -1)
                {
                    con.ConnectionString = GlobalVars.DataBase.conStr;
                    com.Connection = con;
                    com.Connection.Open();
                    com.CommandText = "select b.ime, b.bic, bs.iban from bankovi_smetki bs, banki b where bs.banki_fk = b.pk and bs.pk = ?";
                    com.Parameters.Clear();
                    // The account's key is derived from the text of the chosen item.
                    com.Parameters.AddWithValue("@pk", DataManip.ConvertPK.StringToPK(comboBanka.Text));
                    OdbcDataReader reader = com.ExecuteReader();
                    if (reader.Read())
                    {
                        GlobalVars.OfertaFaktura.banka = Convert.ToString(reader["ime"]);
                        GlobalVars.OfertaFaktura.bic = Convert.ToString(reader["bic"]);
                        GlobalVars.OfertaFaktura.iban = Convert.ToString(reader["iban"]);
                    }
                    reader.Close();
                    com.Connection.Close();
                }

                // The viewer reads GlobalVars.OfertaFaktura on its own load, so all values are set
                // before it is shown.
                OfertaPrintForm form = new OfertaPrintForm();
                form.Show();
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // Closes without writing anything to GlobalVars.OfertaFaktura.
            Close();
        }
    }
}
