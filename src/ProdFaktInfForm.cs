/*
 * Collects the two parties, number, date, payment and bank account of a sale document, writes it
 * as one fakturi row and opens the printed form. The constructor takes the sale from
 * GlobalVars.ProdFaktura, and when changing an invoice, also the existing row. The load handler
 * opens the shared connection and runs zaredi first. It then fills the recipient from the sale's
 * counterparty and the issuer from our company, and either overlays an existing row or draws a new
 * number. The print button runs proveri, then izdai, which writes the row and an invoice's lines
 * and ends with pokaji. The virtual steps are the points a derived form such as ProdDebitnoInfForm
 * replaces.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Odbc;
using System.Drawing;
using System.Windows.Forms;

namespace EvteLin
{
    /// <summary>
    /// Details of an invoice for the sale in GlobalVars.ProdFaktura.prodPK: recipient, issuer,
    /// their MOLs, payment and bank account. A new invoice takes its number from GEN_FAK_NOMER;
    /// with GlobalVars.ProdFaktura.staraFakt the invoice in GlobalVars.ProdFaktura.faktPK is
    /// loaded and changed. The row goes to fakturi (with its lines in fakturi_list) and is then
    /// shown by ProdFaktTotalForm. The other sale documents (language invoice, invoice of several
    /// sales, debit note, proforma, stock receipt) and a delivery's stock receipt are this form with
    /// other settings.
    /// </summary>
    public class ProdFaktInfForm : Form
    {
        protected GroupBox groupPol;
        protected GroupBox groupIzd;
        protected GroupBox groupDok;
        protected Label label1;
        protected Label label2;
        protected Label label3;
        protected Label label4;
        protected Label label5;
        protected Label label6;
        protected Label label7;
        protected Label label8;
        protected Label label9;
        protected Label label10;
        protected Label label11;
        protected Label label12;
        protected Label labelNomer;
        protected Label labelData;
        protected Label labelNachin;
        protected Label labelBanka;
        protected Label labelOsnovanie;
        protected Label labelEzik;
        protected Label labelFaktura;
        protected Label labelTovarit;
        protected Label labelPolOt;
        protected Label labelIzdOt;
        protected ComboBox comboPolIme;
        protected ComboBox comboPolEik;
        protected TextBox textPolDDS;
        protected TextBox textPolAdres;
        protected ComboBox comboPolGrad;
        protected ComboBox comboPolMol;
        protected ComboBox comboIzdIme;
        protected ComboBox comboIzdEik;
        protected TextBox textIzdDDS;
        protected TextBox textIzdAdres;
        protected ComboBox comboIzdGrad;
        protected ComboBox comboIzdMol;
        protected TextBox textFakNomer;
        protected DateTimePicker dateTimePicker1;
        protected ComboBox comboNachin;
        protected ComboBox comboBanka;
        protected TextBox textOsnovanie;
        protected ComboBox comboEzik;
        protected ComboBox comboFaktura;
        protected TextBox textTovarit;
        protected TextBox textPolOt;
        protected TextBox textIzdOt;
        protected Button buttonMake;
        protected Button buttonClose;

        private IContainer components = null;
        /// <summary>
        /// One connection and one command serve every query of the form. Each step replaces the
        /// command text and clears its parameters, and the connection is opened and closed around
        /// the load and around izdai.
        /// </summary>
        protected OdbcConnection con = new OdbcConnection();
        protected OdbcCommand com = new OdbcCommand();

        /// <summary>The sale whose counterparty, employee and workplace fill the form.</summary>
        protected long prodPK;
        /// <summary>The sales whose lines the invoice lists (one, or several for ProdFaktInfTotalForm).</summary>
        protected List<long> prodajbi = new List<long>();
        /// <summary>fakturi_vid_fk of the document: 1 invoice, 4 debit note.</summary>
        protected long vid = 1;
        /// <summary>The row whose values are loaded into the form; 0 loads none and takes a new number.</summary>
        protected long otPK = 0;
        /// <summary>The row that is changed; 0 writes a new one.</summary>
        protected long faktPK = 0;
        /// <summary>
        /// The document of prodPK: its table, the columns of its employee and workplace, and its lines
        /// (key, prices after discount) by its key; a sale's, an offer's for OfertaFaktInfForm.
        /// </summary>
        protected string dokument = "prodajbi", dokSlujitel = "slujiteli_fk", dokRabMqsto = "rab_mesta_fk",
            dokRedove = "select pk, cena_otstypka, cena_dds_otstypka from prodajbi_list where is_del = 0 and prodajbi_fk = ? order by pk";

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The language and related-invoice pairs share one spot at y 97 and start hidden, as do
        /// the waybill label and box. The MOL, payment and bank combos are drop-down lists, so
        /// their text is either a loaded item or empty, and StringToPK later reads the key from
        /// that text.
        /// </summary>
        private void InitializeComponent()
        {
            groupPol = new GroupBox();
            groupIzd = new GroupBox();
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
            labelEzik = new Label();
            labelFaktura = new Label();
            labelTovarit = new Label();
            labelPolOt = new Label();
            labelIzdOt = new Label();
            comboPolIme = new ComboBox();
            comboPolEik = new ComboBox();
            textPolDDS = new TextBox();
            textPolAdres = new TextBox();
            comboPolGrad = new ComboBox();
            comboPolMol = new ComboBox();
            comboIzdIme = new ComboBox();
            comboIzdEik = new ComboBox();
            textIzdDDS = new TextBox();
            textIzdAdres = new TextBox();
            comboIzdGrad = new ComboBox();
            comboIzdMol = new ComboBox();
            textFakNomer = new TextBox();
            dateTimePicker1 = new DateTimePicker();
            comboNachin = new ComboBox();
            comboBanka = new ComboBox();
            textOsnovanie = new TextBox();
            comboEzik = new ComboBox();
            comboFaktura = new ComboBox();
            textTovarit = new TextBox();
            textPolOt = new TextBox();
            textIzdOt = new TextBox();
            buttonMake = new Button();
            buttonClose = new Button();
            groupPol.SuspendLayout();
            groupIzd.SuspendLayout();
            groupDok.SuspendLayout();
            SuspendLayout();
            // 
            // groupPol
            // 
            groupPol.Controls.Add(label1);
            groupPol.Controls.Add(comboPolIme);
            groupPol.Controls.Add(label2);
            groupPol.Controls.Add(comboPolEik);
            groupPol.Controls.Add(label3);
            groupPol.Controls.Add(textPolDDS);
            groupPol.Controls.Add(label4);
            groupPol.Controls.Add(textPolAdres);
            groupPol.Controls.Add(label5);
            groupPol.Controls.Add(comboPolGrad);
            groupPol.Controls.Add(label6);
            groupPol.Controls.Add(comboPolMol);
            groupPol.Location = new Point(12, 12);
            groupPol.Name = "groupPol";
            groupPol.Size = new Size(290, 180);
            groupPol.TabIndex = 0;
            groupPol.TabStop = false;
            groupPol.Text = "Получател";
            // 
            // groupIzd
            // 
            groupIzd.Controls.Add(label7);
            groupIzd.Controls.Add(comboIzdIme);
            groupIzd.Controls.Add(label8);
            groupIzd.Controls.Add(comboIzdEik);
            groupIzd.Controls.Add(label9);
            groupIzd.Controls.Add(textIzdDDS);
            groupIzd.Controls.Add(label10);
            groupIzd.Controls.Add(textIzdAdres);
            groupIzd.Controls.Add(label11);
            groupIzd.Controls.Add(comboIzdGrad);
            groupIzd.Controls.Add(label12);
            groupIzd.Controls.Add(comboIzdMol);
            groupIzd.Location = new Point(308, 12);
            groupIzd.Name = "groupIzd";
            groupIzd.Size = new Size(290, 180);
            groupIzd.TabIndex = 1;
            groupIzd.TabStop = false;
            groupIzd.Text = "Съставител";
            // 
            // labels of the two parties
            // 
            label1.AutoSize = true;
            label1.Location = new Point(6, 22);
            label1.Name = "label1";
            label1.Text = "Име";
            label2.AutoSize = true;
            label2.Location = new Point(6, 48);
            label2.Name = "label2";
            label2.Text = "ЕИК";
            label3.AutoSize = true;
            label3.Location = new Point(6, 74);
            label3.Name = "label3";
            label3.Text = "ДДС";
            label4.AutoSize = true;
            label4.Location = new Point(6, 100);
            label4.Name = "label4";
            label4.Text = "Адрес";
            label5.AutoSize = true;
            label5.Location = new Point(6, 126);
            label5.Name = "label5";
            label5.Text = "Град";
            label6.AutoSize = true;
            label6.Location = new Point(6, 152);
            label6.Name = "label6";
            label6.Text = "МОЛ";
            label7.AutoSize = true;
            label7.Location = new Point(6, 22);
            label7.Name = "label7";
            label7.Text = "Име";
            label8.AutoSize = true;
            label8.Location = new Point(6, 48);
            label8.Name = "label8";
            label8.Text = "ЕИК";
            label9.AutoSize = true;
            label9.Location = new Point(6, 74);
            label9.Name = "label9";
            label9.Text = "ДДС";
            label10.AutoSize = true;
            label10.Location = new Point(6, 100);
            label10.Name = "label10";
            label10.Text = "Адрес";
            label11.AutoSize = true;
            label11.Location = new Point(6, 126);
            label11.Name = "label11";
            label11.Text = "Град";
            label12.AutoSize = true;
            label12.Location = new Point(6, 152);
            label12.Name = "label12";
            label12.Text = "МОЛ";
            // 
            // recipient
            // 
            comboPolIme.Location = new Point(70, 19);
            comboPolIme.MaxLength = 300;
            comboPolIme.Name = "comboPolIme";
            comboPolIme.Size = new Size(210, 21);
            comboPolIme.TabIndex = 1;
            comboPolEik.Location = new Point(70, 45);
            comboPolEik.MaxLength = 30;
            comboPolEik.Name = "comboPolEik";
            comboPolEik.Size = new Size(210, 21);
            comboPolEik.TabIndex = 2;
            textPolDDS.Location = new Point(70, 71);
            textPolDDS.MaxLength = 30;
            textPolDDS.Name = "textPolDDS";
            textPolDDS.Size = new Size(210, 20);
            textPolDDS.TabIndex = 3;
            textPolAdres.Location = new Point(70, 97);
            textPolAdres.MaxLength = 300;
            textPolAdres.Name = "textPolAdres";
            textPolAdres.Size = new Size(210, 20);
            textPolAdres.TabIndex = 4;
            comboPolGrad.Location = new Point(70, 123);
            comboPolGrad.MaxLength = 100;
            comboPolGrad.Name = "comboPolGrad";
            comboPolGrad.Size = new Size(210, 21);
            comboPolGrad.TabIndex = 5;
            comboPolMol.DropDownStyle = ComboBoxStyle.DropDownList;
            comboPolMol.Location = new Point(70, 149);
            comboPolMol.Name = "comboPolMol";
            comboPolMol.Size = new Size(210, 21);
            comboPolMol.TabIndex = 6;
            // 
            // issuer
            // 
            comboIzdIme.Location = new Point(70, 19);
            comboIzdIme.MaxLength = 300;
            comboIzdIme.Name = "comboIzdIme";
            comboIzdIme.Size = new Size(210, 21);
            comboIzdIme.TabIndex = 7;
            comboIzdEik.Location = new Point(70, 45);
            comboIzdEik.MaxLength = 30;
            comboIzdEik.Name = "comboIzdEik";
            comboIzdEik.Size = new Size(210, 21);
            comboIzdEik.TabIndex = 8;
            textIzdDDS.Location = new Point(70, 71);
            textIzdDDS.MaxLength = 30;
            textIzdDDS.Name = "textIzdDDS";
            textIzdDDS.Size = new Size(210, 20);
            textIzdDDS.TabIndex = 9;
            textIzdAdres.Location = new Point(70, 97);
            textIzdAdres.MaxLength = 300;
            textIzdAdres.Name = "textIzdAdres";
            textIzdAdres.Size = new Size(210, 20);
            textIzdAdres.TabIndex = 10;
            comboIzdGrad.Location = new Point(70, 123);
            comboIzdGrad.MaxLength = 100;
            comboIzdGrad.Name = "comboIzdGrad";
            comboIzdGrad.Size = new Size(210, 21);
            comboIzdGrad.TabIndex = 11;
            comboIzdMol.DropDownStyle = ComboBoxStyle.DropDownList;
            comboIzdMol.Location = new Point(70, 149);
            comboIzdMol.Name = "comboIzdMol";
            comboIzdMol.Size = new Size(210, 21);
            comboIzdMol.TabIndex = 12;
            // 
            // groupDok
            // 
            groupDok.Controls.Add(labelNomer);
            groupDok.Controls.Add(textFakNomer);
            groupDok.Controls.Add(labelData);
            groupDok.Controls.Add(dateTimePicker1);
            groupDok.Controls.Add(labelNachin);
            groupDok.Controls.Add(comboNachin);
            groupDok.Controls.Add(labelBanka);
            groupDok.Controls.Add(comboBanka);
            groupDok.Controls.Add(labelOsnovanie);
            groupDok.Controls.Add(textOsnovanie);
            groupDok.Controls.Add(labelEzik);
            groupDok.Controls.Add(comboEzik);
            groupDok.Controls.Add(labelFaktura);
            groupDok.Controls.Add(comboFaktura);
            groupDok.Controls.Add(labelTovarit);
            groupDok.Controls.Add(textTovarit);
            groupDok.Location = new Point(12, 198);
            groupDok.Name = "groupDok";
            groupDok.Size = new Size(586, 128);
            groupDok.TabIndex = 2;
            groupDok.TabStop = false;
            groupDok.Text = "Фактура";
            // 
            // labelNomer
            // 
            labelNomer.AutoSize = true;
            labelNomer.Location = new Point(6, 22);
            labelNomer.Name = "labelNomer";
            labelNomer.Text = "Номер";
            // 
            // textFakNomer
            // 
            textFakNomer.Location = new Point(90, 19);
            textFakNomer.Name = "textFakNomer";
            textFakNomer.ReadOnly = true;
            textFakNomer.Size = new Size(190, 20);
            textFakNomer.TabIndex = 13;
            // 
            // labelData
            // 
            labelData.AutoSize = true;
            labelData.Location = new Point(296, 22);
            labelData.Name = "labelData";
            labelData.Text = "Дата";
            // 
            // dateTimePicker1
            // 
            dateTimePicker1.Location = new Point(386, 19);
            dateTimePicker1.Name = "dateTimePicker1";
            dateTimePicker1.Size = new Size(190, 20);
            dateTimePicker1.TabIndex = 14;
            // 
            // labelNachin
            // 
            labelNachin.AutoSize = true;
            labelNachin.Location = new Point(6, 48);
            labelNachin.Name = "labelNachin";
            labelNachin.Text = "Плащане";
            // 
            // comboNachin
            // 
            comboNachin.DropDownStyle = ComboBoxStyle.DropDownList;
            comboNachin.Location = new Point(90, 45);
            comboNachin.Name = "comboNachin";
            comboNachin.Size = new Size(190, 21);
            comboNachin.TabIndex = 15;
            // 
            // labelBanka
            // 
            labelBanka.AutoSize = true;
            labelBanka.Location = new Point(296, 48);
            labelBanka.Name = "labelBanka";
            labelBanka.Text = "Банкова сметка";
            // 
            // comboBanka
            // 
            comboBanka.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBanka.Location = new Point(386, 45);
            comboBanka.Name = "comboBanka";
            comboBanka.Size = new Size(190, 21);
            comboBanka.TabIndex = 16;
            // 
            // labelOsnovanie
            // 
            labelOsnovanie.AutoSize = true;
            labelOsnovanie.Location = new Point(6, 74);
            labelOsnovanie.Name = "labelOsnovanie";
            labelOsnovanie.Text = "Основание ДДС";
            // 
            // textOsnovanie
            // 
            textOsnovanie.Location = new Point(90, 71);
            textOsnovanie.MaxLength = 300;
            textOsnovanie.Name = "textOsnovanie";
            textOsnovanie.Size = new Size(486, 20);
            textOsnovanie.TabIndex = 17;
            // 
            // labelEzik
            // 
            labelEzik.AutoSize = true;
            labelEzik.Location = new Point(6, 100);
            labelEzik.Name = "labelEzik";
            labelEzik.Text = "Език";
            labelEzik.Visible = false;
            // 
            // comboEzik
            // 
            comboEzik.DropDownStyle = ComboBoxStyle.DropDownList;
            comboEzik.Items.AddRange(new object[] { "Английски" });
            comboEzik.Location = new Point(90, 97);
            comboEzik.Name = "comboEzik";
            comboEzik.Size = new Size(190, 21);
            comboEzik.TabIndex = 18;
            comboEzik.Visible = false;
            // 
            // labelFaktura
            // 
            labelFaktura.AutoSize = true;
            labelFaktura.Location = new Point(6, 100);
            labelFaktura.Name = "labelFaktura";
            labelFaktura.Text = "Към факт.";
            labelFaktura.Visible = false;
            // 
            // comboFaktura
            // 
            comboFaktura.DropDownStyle = ComboBoxStyle.DropDownList;
            comboFaktura.Location = new Point(90, 97);
            comboFaktura.Name = "comboFaktura";
            comboFaktura.Size = new Size(190, 21);
            comboFaktura.TabIndex = 19;
            comboFaktura.Visible = false;
            // 
            // labelTovarit
            // 
            labelTovarit.AutoSize = true;
            labelTovarit.Location = new Point(296, 100);
            labelTovarit.Name = "labelTovarit";
            labelTovarit.Text = "Товарителница";
            labelTovarit.Visible = false;
            // 
            // textTovarit
            // 
            textTovarit.Location = new Point(386, 97);
            textTovarit.MaxLength = 100;
            textTovarit.Name = "textTovarit";
            textTovarit.Size = new Size(190, 20);
            textTovarit.TabIndex = 20;
            textTovarit.Visible = false;
            // 
            // labelPolOt
            // 
            labelPolOt.AutoSize = true;
            labelPolOt.Location = new Point(12, 334);
            labelPolOt.Name = "labelPolOt";
            labelPolOt.Text = "Получил:";
            // 
            // textPolOt
            // 
            textPolOt.Location = new Point(12, 350);
            textPolOt.MaxLength = 200;
            textPolOt.Name = "textPolOt";
            textPolOt.Size = new Size(200, 20);
            textPolOt.TabIndex = 21;
            // 
            // labelIzdOt
            // 
            labelIzdOt.AutoSize = true;
            labelIzdOt.Location = new Point(308, 334);
            labelIzdOt.Name = "labelIzdOt";
            labelIzdOt.Text = "Съставил:";
            // 
            // textIzdOt
            // 
            textIzdOt.Location = new Point(308, 350);
            textIzdOt.MaxLength = 200;
            textIzdOt.Name = "textIzdOt";
            textIzdOt.Size = new Size(200, 20);
            textIzdOt.TabIndex = 22;
            // 
            // buttonMake
            // 
            buttonMake.Image = Properties.Resources.invoice;
            buttonMake.ImageAlign = ContentAlignment.MiddleLeft;
            buttonMake.Location = new Point(12, 380);
            buttonMake.Name = "buttonMake";
            buttonMake.Size = new Size(103, 40);
            buttonMake.TabIndex = 23;
            buttonMake.Text = "Принтирай";
            buttonMake.TextAlign = ContentAlignment.MiddleRight;
            buttonMake.UseVisualStyleBackColor = true;
            buttonMake.Click += new EventHandler(buttonMake_Click);
            // 
            // buttonClose
            // 
            buttonClose.Image = Properties.Resources.button_cancel_small;
            buttonClose.ImageAlign = ContentAlignment.MiddleLeft;
            buttonClose.Location = new Point(503, 380);
            buttonClose.Name = "buttonClose";
            buttonClose.Size = new Size(95, 40);
            buttonClose.TabIndex = 24;
            buttonClose.Text = "Затвори  ";
            buttonClose.TextAlign = ContentAlignment.MiddleRight;
            buttonClose.UseVisualStyleBackColor = true;
            buttonClose.Click += new EventHandler(buttonClose_Click);
            // 
            // ProdFaktInfForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(610, 432);
            Controls.Add(groupPol);
            Controls.Add(groupIzd);
            Controls.Add(groupDok);
            Controls.Add(labelPolOt);
            Controls.Add(textPolOt);
            Controls.Add(labelIzdOt);
            Controls.Add(textIzdOt);
            Controls.Add(buttonMake);
            Controls.Add(buttonClose);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "ProdFaktInfForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Фактура към продажба";
            Load += new EventHandler(ProdFaktInfForm_Load);
            groupPol.ResumeLayout(false);
            groupPol.PerformLayout();
            groupIzd.ResumeLayout(false);
            groupIzd.PerformLayout();
            groupDok.ResumeLayout(false);
            groupDok.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// A derived constructor runs after this one and may replace prodPK, prodajbi, vid, otPK
        /// and faktPK, as ProdDebitnoInfForm does; the controls already exist by then because
        /// InitializeComponent ran first.
        /// </summary>
        public ProdFaktInfForm()
        {
            InitializeComponent();
            prodPK = GlobalVars.ProdFaktura.prodPK;
            prodajbi.Add(prodPK);
            // Changing an existing invoice loads it and keeps its number.
            if (GlobalVars.ProdFaktura.staraFakt)
            {
                otPK = GlobalVars.ProdFaktura.faktPK;
                faktPK = GlobalVars.ProdFaktura.faktPK;
            }
        }

        /// <summary>
        /// Runs the query with the given values for its "?" and adds the first column of each row
        /// to the combo; the first item is selected.
        /// </summary>
        protected void napylni(ComboBox combo, string sql, params object[] values)
        {
            // Uses the form's own command, so the connection must already be open, as it is inside
            // the load handler.
            napylni(com, combo, sql, values);
        }

        /// <summary>napylni on the given command (open), for the other document dialogs.</summary>
        internal static void napylni(OdbcCommand com, ComboBox combo, string sql, params object[] values)
        {
            com.CommandText = sql;
            com.Parameters.Clear();
            // Each value is added under the same name; ODBC binds parameters by position, so the
            // values must follow the order of the ? marks.
            foreach (object value in values)
                com.Parameters.AddWithValue("@p", value);
            OdbcDataReader reader = com.ExecuteReader();
            // Items are appended, so filling the same combo twice lists its rows twice.
            while (reader.Read())
                combo.Items.Add(Convert.ToString(reader[0]));
            reader.Close();
            // An empty result selects nothing and leaves any earlier selection in place.
            if (combo.Items.Count > 0)
                combo.SelectedIndex = 0;
        }

        /// <summary>
        /// Selects the item "reg. text" of the given key; a key not in the list leaves the combo as
        /// it is.
        /// </summary>
        protected static void izberi(ComboBox combo, object pk)
        {
            // Every item is checked, so when several items give the same key the last one stays
            // selected; a null key selects nothing.
            for (int i = 0; i < combo.Items.Count; i++)
                if (pk != DBNull.Value && DataManip.ConvertPK.StringToPK(combo.Items[i].ToString()) == Convert.ToInt64(pk))
                    combo.SelectedIndex = i;
        }

        /// <summary>
        /// The parameters a stock receipt (stokovi_razpiski) takes from the dialog after its bank
        /// account: the two MOLs, the issuer, the recipient and the place (the issuer's city).
        /// </summary>
        protected void razpiskaStrani()
        {
            // ODBC binds these by position, so the thirteen values must be added right after the
            // bank account and in exactly this order; the place repeats the issuer's city.
            com.Parameters.AddWithValue("@izd_mol", DataManip.ConvertPK.StringToPK(comboIzdMol.Text));
            com.Parameters.AddWithValue("@pol_mol", DataManip.ConvertPK.StringToPK(comboPolMol.Text));
            com.Parameters.AddWithValue("@izd_ime", comboIzdIme.Text);
            com.Parameters.AddWithValue("@izd_adres", textIzdAdres.Text);
            com.Parameters.AddWithValue("@izd_grad", comboIzdGrad.Text);
            com.Parameters.AddWithValue("@izd_bulstat", comboIzdEik.Text);
            com.Parameters.AddWithValue("@izd_dds", textIzdDDS.Text);
            com.Parameters.AddWithValue("@pol_ime", comboPolIme.Text);
            com.Parameters.AddWithValue("@pol_adres", textPolAdres.Text);
            com.Parameters.AddWithValue("@pol_grad", comboPolGrad.Text);
            com.Parameters.AddWithValue("@pol_bulstat", comboPolEik.Text);
            com.Parameters.AddWithValue("@pol_dds", textPolDDS.Text);
            com.Parameters.AddWithValue("@mqsto", comboIzdGrad.Text);
        }

        /// <summary>The company name as printed: ЕТ "X" for a sole trader, "X" ООД for the others.</summary>
        internal static string imeFirma(object ime, object vid)
        {
            // For vid ЕТ and ime Alfa the result is ЕТ "Alfa"; for vid ООД it is "Alfa" ООД; a
            // null type gives the quoted name followed by a space.
            if (Convert.ToString(vid) == "ЕТ")
                return "ЕТ \"" + ime + "\"";
            return "\"" + ime + "\" " + vid;
        }

        /// <summary>Our bank accounts, as "reg. bank IBAN" in key order.</summary>
        internal const string nashiSmetki = "select bs.reg_number||'. '||b.ime||' '||bs.iban from bankovi_smetki bs, banki b " +
            "where bs.banki_fk = b.pk and bs.is_del = 0 and bs.nasha_kontr = 1 order by bs.pk";

        /// <summary>
        /// Reads the first row of the command (open, its query and values set), a company as its
        /// name, type, EIK, VAT number, address and city in that order: the printed name goes to
        /// ime, the others to the text of their controls. No row leaves them as they are.
        /// </summary>
        internal static void firma(OdbcCommand com, Action<string> ime, Control eik, Control dds, Control adres, Control grad)
        {
            // Columns are read by position, so the caller's query must select them in this order.
            // The name goes through the callback so each caller decides how it lands in its
            // control.
            OdbcDataReader reader = com.ExecuteReader();
            if (reader.Read())
            {
                ime(imeFirma(reader[0], reader[1]));
                eik.Text = Convert.ToString(reader[2]);
                dds.Text = Convert.ToString(reader[3]);
                adres.Text = Convert.ToString(reader[4]);
                grad.Text = Convert.ToString(reader[5]);
            }
            reader.Close();
        }

        /// <summary>
        /// The counterparty of row pk of the table dokument: its name goes to ime, then, when it
        /// has a company record, the printed name, EIK, VAT number, address and city (firma).
        /// Returns its key, 0 for none.
        /// </summary>
        internal static long kontragent(OdbcCommand com, string dokument, long pk, Action<string> ime, Control eik, Control dds, Control adres, Control grad)
        {
            // kontr stays 0 when the document row is not found, and the company query then runs
            // with key 0.
            long kontr = 0;
            com.CommandText = "select k.pk, k.ime from kontragenti k, " + dokument + " p where p.kontragenti_fk = k.pk and p.pk = ?";
            com.Parameters.Clear();
            com.Parameters.AddWithValue("@pk", pk);
            OdbcDataReader reader = com.ExecuteReader();
            if (reader.Read())
            {
                kontr = (long)reader["pk"];
                // The plain name is passed first, and when a company row exists firma passes the
                // printed name too. With the combo callbacks of the load handler, the combo then
                // holds both, e.g. Alfa and "Alfa" ООД, with the second selected.
                ime(Convert.ToString(reader["ime"]));
            }
            reader.Close();

            com.CommandText = "select f.ime, v.init, f.bulstat, f.nomer_dds, f.sedalishte_adres, f.sedalishte_grad " +
                "from firmi f, vidove_firmi v where f.vidove_firmi_fk = v.pk and f.is_del = 0 and f.kontragenti_fk = ?";
            com.Parameters.Clear();
            com.Parameters.AddWithValue("@pk", kontr);
            firma(com, ime, eik, dds, adres, grad);
            return kontr;
        }

        private void ProdFaktInfForm_Load(object sender, EventArgs e)
        {
            try
            {
                // The connection string is set on every load, so the same objects can be opened
                // again later by izdai.
                con.ConnectionString = GlobalVars.DataBase.conStr;
                com.Connection = con;
                com.Connection.Open();
                // zaredi runs before any field is filled, so values it sets can be replaced by the
                // common steps below.
                zaredi();

                // The recipient is the sale's counterparty; the issuer is our company.
                long kontr = kontragent(com, dokument, prodPK, ime => comboPolIme.SelectedIndex = comboPolIme.Items.Add(ime),
                    comboPolEik, textPolDDS, textPolAdres, comboPolGrad);
                // Items are the reg number, a dot, a space and the name. The key that izberi
                // compares and izdai writes is taken from this text through StringToPK.
                napylni(comboPolMol, "select reg_number||'. '||ime from mol_kontr where is_del = 0 and kontragenti_fk = ? order by pk", kontr);

                com.CommandText = "select nf.ime, v.init, nf.bulstat, nf.dds_nomer, nf.sedalishte_adres, nf.grad " +
                    "from nasha_firma_info nf, vidove_firmi v where nf.vidove_firmi_fk = v.pk and nf.is_del = 0";
                com.Parameters.Clear();
                // With no active row in nasha_firma_info the issuer fields stay empty, and proveri
                // then asks for the issuer's name unless it is typed.
                firma(com, ime => comboIzdIme.SelectedIndex = comboIzdIme.Items.Add(ime), comboIzdEik, textIzdDDS, textIzdAdres, comboIzdGrad);
                napylni(comboIzdMol, "select reg_number||'. '||ime from mol_nashi where is_del = 0 order by pk");

                // Payment methods in key order, so the key is the index + 1; our bank accounts are
                // optional.
                napylni(comboNachin, "select nachin from nachini_plashtaniq order by pk");
                napylni(comboBanka, nashiSmetki);
                // napylni selected the first account; this clears it, so no account is chosen
                // unless the user picks one or an existing row names one.
                comboBanka.SelectedIndex = -1;

                com.CommandText = "select s.mime||' '||s.fime from slujiteli s, " + dokument + " p where p." + dokSlujitel + " = s.pk and p.pk = ?";
                com.Parameters.Clear();
                com.Parameters.AddWithValue("@pk", prodPK);
                // A missing document row yields null, which Convert.ToString turns into an empty
                // text that proveri then reports.
                textIzdOt.Text = Convert.ToString(com.ExecuteScalar());

                if (otPK != 0)
                {
                    // The values of an existing document replace the ones found above.
                    com.CommandText = "select * from fakturi where pk = ?";
                    com.Parameters.Clear();
                    com.Parameters.AddWithValue("@pk", otPK);
                    OdbcDataReader reader = com.ExecuteReader();
                    if (reader.Read())
                    {
                        textFakNomer.Text = Convert.ToString(reader["nomer"]);
                        dateTimePicker1.Value = (DateTime)reader["data"];
                        comboPolIme.Text = Convert.ToString(reader["pol_ime"]);
                        comboPolEik.Text = Convert.ToString(reader["pol_bulstat"]);
                        textPolDDS.Text = Convert.ToString(reader["pol_dds_nomer"]);
                        textPolAdres.Text = Convert.ToString(reader["pol_adres"]);
                        comboPolGrad.Text = Convert.ToString(reader["pol_grad"]);
                        // izberi keeps the MOL selected above when the stored key is null or not
                        // in the list.
                        izberi(comboPolMol, reader["pol_mol_fk"]);
                        comboIzdIme.Text = Convert.ToString(reader["izd_ime"]);
                        comboIzdEik.Text = Convert.ToString(reader["izd_bulstat"]);
                        textIzdDDS.Text = Convert.ToString(reader["izd_dds_nomer"]);
                        textIzdAdres.Text = Convert.ToString(reader["izd_adres"]);
                        comboIzdGrad.Text = Convert.ToString(reader["izd_grad"]);
                        izberi(comboIzdMol, reader["izd_mol_fk"]);
                        // Payment keys are list positions plus one, as izdai stores them. Key 3
                        // selects index 2, a key beyond the item count is ignored, and key 0 gives
                        // index -1, which clears the choice.
                        if (reader["nachini_plashtane_fk"] != DBNull.Value && (long)reader["nachini_plashtane_fk"] <= comboNachin.Items.Count)
                            comboNachin.SelectedIndex = (int)(long)reader["nachini_plashtane_fk"] - 1;
                        izberi(comboBanka, reader["pol_bankovi_smetki_fk"]);
                        textOsnovanie.Text = Convert.ToString(reader["osnovanie_dds"]);
                        textPolOt.Text = Convert.ToString(reader["priel"]);
                        textIzdOt.Text = Convert.ToString(reader["systavil"]);
                    }
                    reader.Close();
                }
                else
                {
                    // The number comes from the invoice book of the sale's workplace and is shown
                    // with leading zeros to 10 digits, as 0000000123.
                    com.CommandText = "select " + dokRabMqsto + " from " + dokument + " where pk = ?";
                    com.Parameters.Clear();
                    com.Parameters.AddWithValue("@pk", prodPK);
                    // A null workplace is passed to GEN_FAK_NOMER as the literal null; otherwise
                    // its key is put straight into the statement text.
                    object rabMqsto = com.ExecuteScalar();
                    textFakNomer.Text = Convert.ToString(DataManip.SelectInt64("EXECUTE PROCEDURE GEN_FAK_NOMER (" +
                        (rabMqsto == DBNull.Value ? "null" : Convert.ToString(rabMqsto)) + ")")).PadLeft(10, '0');
                }
                com.Connection.Close();
            }
            catch (Exception ex)
            {
                // Any failure from the open through the last query lands here, and the form stays
                // open with whatever was filled before it.
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// What a document loads before the common fields (the row to load, its own lists); the
        /// connection is open.
        /// </summary>
        protected virtual void zaredi()
        {
        }

        /// <summary>
        /// Reports the first empty field the document needs, in the order of the form; the MOLs
        /// are needed because the printed document joins them.
        /// </summary>
        protected virtual bool proveri()
        {
            // Only the first missing item is named; the checks run in form order: recipient, then
            // issuer, then the name of whoever issued the document.
            string lipsva = "";
            if (comboPolIme.Text == "")
                lipsva = "името на получателя";
            else if (comboPolEik.Text == "")
                lipsva = "ЕИК на получателя";
            else if (comboPolGrad.Text == "")
                lipsva = "града на получателя";
            else if (comboPolMol.SelectedIndex < 0)
                lipsva = "МОЛ на получателя";
            else if (comboIzdIme.Text == "")
                lipsva = "името на съставителя";
            else if (comboIzdEik.Text == "")
                lipsva = "ЕИК на съставителя";
            else if (comboIzdGrad.Text == "")
                lipsva = "града на съставителя";
            else if (comboIzdMol.SelectedIndex < 0)
                lipsva = "МОЛ на съставителя";
            else if (textIzdOt.Text == "")
                lipsva = "името на съставителя на документа";
            if (lipsva != "")
                MessageBox.Show("Не сте въвели " + lipsva + ".", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return lipsva == "";
        }

        /// <summary>The chosen bank account's key, or null.</summary>
        protected object bankaPK()
        {
            // DBNull.Value rather than null, so the bank account parameter is sent as SQL NULL.
            if (comboBanka.SelectedIndex < 0)
                return DBNull.Value;
            return DataManip.ConvertPK.StringToPK(comboBanka.Text);
        }

        /// <summary>
        /// Writes the document to fakturi (a new row, or the changed one), an invoice's lines to
        /// fakturi_list from the lines of its sales, and opens the printed document.
        /// </summary>
        protected virtual void izdai()
        {
            // The load handler closed the connection, so izdai opens it again with the same
            // string.
            con.ConnectionString = GlobalVars.DataBase.conStr;
            com.Connection = con;
            com.Connection.Open();

            // The lines of the sales, with their prices after discount.
            List<object[]> redove = new List<object[]>();
            // stoinost and suma add up the prices after discount, without and with VAT, over all
            // lines of all listed sales; e.g. lines of 10/12 and 5/6 give 15 and 18. Both go on
            // the row for every vid, though only an invoice writes the lines themselves.
            double stoinost = 0, suma = 0;
            // The text is set once before the loop, since only the parameter changes per sale.
            com.CommandText = dokRedove;
            foreach (long prodajba in prodajbi)
            {
                com.Parameters.Clear();
                com.Parameters.AddWithValue("@pk", prodajba);
                OdbcDataReader reader = com.ExecuteReader();
                while (reader.Read())
                {
                    redove.Add(new object[] { reader["pk"], Convert.ToDouble(reader["cena_otstypka"]), Convert.ToDouble(reader["cena_dds_otstypka"]) });
                    stoinost += Convert.ToDouble(reader["cena_otstypka"]);
                    suma += Convert.ToDouble(reader["cena_dds_otstypka"]);
                }
                reader.Close();
            }

            // After this, faktPK holds the row's key in both cases, and the line inserts, zapisana
            // and pokaji all use it.
            bool nov = faktPK == 0;
            if (nov)
                faktPK = DataManip.pkGen("fakturi");

            // The printed recipient name is read back from usloviq as well as pol_ime.
            com.CommandText = "update or insert into fakturi (pk, is_del, reg_number, nomer, data, \"TIME\", smetki_fk, fakturi_vid_fk, " +
                "nachini_plashtane_fk, stoinost, suma_plashtane, izd_ime, izd_adres, izd_grad, izd_dyrjava, izd_bulstat, izd_dds_nomer, " +
                "izd_mol_fk, pol_ime, pol_adres, pol_grad, pol_bulstat, pol_dds_nomer, pol_mol_fk, pol_bankovi_smetki_fk, osnovanie_dds, " +
                "usloviq, priel, systavil) values (?, 0, ?, ?, ?, ?, (select smetki_fk from " + dokument + " where pk = ?), ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, " +
                "?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?) matching (pk)";
            // update or insert ... matching (pk) writes a new row or replaces the one with this
            // key. The values below must follow the column order: the sale key sits between the
            // time and the type because it feeds the subquery that copies smetki_fk from the
            // document row.
            com.Parameters.Clear();
            com.Parameters.AddWithValue("@pk", faktPK);
            com.Parameters.AddWithValue("@reg", DataManip.ConvertPK.PkToReg(faktPK));
            com.Parameters.AddWithValue("@nomer", textFakNomer.Text);
            com.Parameters.AddWithValue("@data", dateTimePicker1.Value.Date);
            // The time is stored as text in hours, minutes and seconds of the moment of writing,
            // separately from the chosen date.
            com.Parameters.AddWithValue("@time", DateTime.Now.ToString("HH:mm:ss"));
            com.Parameters.AddWithValue("@prod", prodPK);
            com.Parameters.AddWithValue("@vid", vid);
            // Index plus one turns the list position back into the payment key, the reverse of the
            // load handler; with nothing chosen it would be 0.
            com.Parameters.AddWithValue("@nachin", (long)comboNachin.SelectedIndex + 1);
            com.Parameters.AddWithValue("@stoinost", stoinost);
            com.Parameters.AddWithValue("@suma", suma);
            com.Parameters.AddWithValue("@izd_ime", comboIzdIme.Text);
            com.Parameters.AddWithValue("@izd_adres", textIzdAdres.Text);
            com.Parameters.AddWithValue("@izd_grad", comboIzdGrad.Text);
            // The language combo's text, empty while no language is chosen.
            com.Parameters.AddWithValue("@izd_dyrjava", comboEzik.Text);
            com.Parameters.AddWithValue("@izd_bulstat", comboIzdEik.Text);
            com.Parameters.AddWithValue("@izd_dds", textIzdDDS.Text);
            com.Parameters.AddWithValue("@izd_mol", DataManip.ConvertPK.StringToPK(comboIzdMol.Text));
            com.Parameters.AddWithValue("@pol_ime", comboPolIme.Text);
            com.Parameters.AddWithValue("@pol_adres", textPolAdres.Text);
            com.Parameters.AddWithValue("@pol_grad", comboPolGrad.Text);
            com.Parameters.AddWithValue("@pol_bulstat", comboPolEik.Text);
            com.Parameters.AddWithValue("@pol_dds", textPolDDS.Text);
            com.Parameters.AddWithValue("@pol_mol", DataManip.ConvertPK.StringToPK(comboPolMol.Text));
            com.Parameters.AddWithValue("@banka", bankaPK());
            com.Parameters.AddWithValue("@osnovanie", textOsnovanie.Text);
            com.Parameters.AddWithValue("@usloviq", comboPolIme.Text);
            com.Parameters.AddWithValue("@priel", textPolOt.Text);
            com.Parameters.AddWithValue("@systavil", textIzdOt.Text);
            com.ExecuteNonQuery();

            // Only an invoice lists lines; a changed invoice gets the current lines of its sales.
            if (vid == 1)
            {
                // All earlier lines of the invoice are marked deleted and one fresh line is
                // inserted per collected sale line, so a changed invoice shows its sales as they
                // are now; for a new invoice the update matches nothing.
                com.CommandText = "update fakturi_list set is_del = 1 where fakturi_fk = ?";
                com.Parameters.Clear();
                com.Parameters.AddWithValue("@pk", faktPK);
                com.ExecuteNonQuery();
                // The foreign key column name is built from dokument, e.g. prodajbi_list_fk for a
                // sale.
                com.CommandText = "insert into fakturi_list (pk, is_del, reg_number, fakturi_fk, " + dokument + "_list_fk, cena_to, cena_dds_to) values (?, 0, ?, ?, ?, ?, ?)";
                foreach (object[] red in redove)
                {
                    // Each line gets its own key from pkGen, and its reg number is derived from
                    // that key.
                    long redPK = DataManip.pkGen("fakturi_list");
                    com.Parameters.Clear();
                    com.Parameters.AddWithValue("@pk", redPK);
                    com.Parameters.AddWithValue("@reg", DataManip.ConvertPK.PkToReg(redPK));
                    com.Parameters.AddWithValue("@fakt", faktPK);
                    com.Parameters.AddWithValue("@red", red[0]);
                    com.Parameters.AddWithValue("@cena", red[1]);
                    com.Parameters.AddWithValue("@cena_dds", red[2]);
                    com.ExecuteNonQuery();
                }
            }
            // zapisana runs while the connection is still open; pokaji runs after it is closed.
            zapisana(nov);
            com.Connection.Close();
            pokaji();
        }

        /// <summary>What a document writes after its fakturi row; the connection is open.</summary>
        protected virtual void zapisana(bool nov)
        {
        }

        /// <summary>Opens the printed invoice.</summary>
        protected virtual void pokaji()
        {
            // ProdFaktTotalForm is created without arguments, so the key goes to it through
            // GlobalVars.ProdFaktura.
            GlobalVars.ProdFaktura.faktPK = faktPK;
            ProdFaktTotalForm form = new ProdFaktTotalForm();
            form.Show();
        }

        private void buttonMake_Click(object sender, EventArgs e)
        {
            try
            {
                // The form closes only once the document is written and shown, so an error keeps
                // the entered details on screen.
                if (proveri())
                {
                    izdai();
                    Close();
                }
            }
            catch (Exception ex)
            {
                // Closing a connection that is already closed has no effect, so this works whether
                // the error came before or after the open.
                if (com.Connection != null)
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
