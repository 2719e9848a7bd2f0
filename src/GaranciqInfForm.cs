/*
 * Form that collects the details of a warranty card and the goods it covers, then hands printing
 * to GaranciqForm. The constructor lists every given good ticked. On the print button, the form
 * stops with a message unless a client name is entered and at least one good is ticked. It then
 * copies the fields into GlobalVars.Garanciq, opens GaranciqForm with the ticked goods and closes
 * itself. The globals are written before the viewer is shown because the viewer reads them in its
 * Load handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EvteLin
{
    /// <summary>
    /// Details of a warranty card for the goods of a sale (the goods it is given): the client, the
    /// service centre, the installation and the warranty term. They go to GlobalVars.Garanciq and
    /// GaranciqForm prints the card for the goods left ticked.
    /// </summary>
    public class GaranciqInfForm : Form
    {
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
        private TextBox textNomer;
        private TextBox textKlientIme;
        private TextBox textKlientAdres;
        private TextBox textKlientTelefon;
        private TextBox textAdresCentar;
        private TextBox textTelCentar;
        private TextBox textOtgovornik;
        private DateTimePicker dateMontaj;
        private NumericUpDown numericSrok;
        private CheckedListBox checkedListStoki;
        private Button buttonMake;
        private Button buttonClose;
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The warranty term spinner allows whole months from the default minimum of 0 up to 240
        /// and starts at 12. CheckOnClick lets a single click toggle a good.
        /// </summary>
        private void InitializeComponent()
        {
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
            textNomer = new TextBox();
            textKlientIme = new TextBox();
            textKlientAdres = new TextBox();
            textKlientTelefon = new TextBox();
            textAdresCentar = new TextBox();
            textTelCentar = new TextBox();
            textOtgovornik = new TextBox();
            dateMontaj = new DateTimePicker();
            numericSrok = new NumericUpDown();
            checkedListStoki = new CheckedListBox();
            buttonMake = new Button();
            buttonClose = new Button();
            ((ISupportInitialize)numericSrok).BeginInit();
            SuspendLayout();
            // 
            // labels
            // 
            label1.AutoSize = true;
            label1.Location = new Point(12, 15);
            label1.Name = "label1";
            label1.Text = "Номер";
            label2.AutoSize = true;
            label2.Location = new Point(12, 41);
            label2.Name = "label2";
            label2.Text = "Клиент";
            label3.AutoSize = true;
            label3.Location = new Point(12, 67);
            label3.Name = "label3";
            label3.Text = "Адрес";
            label4.AutoSize = true;
            label4.Location = new Point(12, 93);
            label4.Name = "label4";
            label4.Text = "Телефон";
            label5.AutoSize = true;
            label5.Location = new Point(12, 119);
            label5.Name = "label5";
            label5.Text = "Сервиз адрес";
            label6.AutoSize = true;
            label6.Location = new Point(12, 145);
            label6.Name = "label6";
            label6.Text = "Сервиз тел.";
            label7.AutoSize = true;
            label7.Location = new Point(12, 171);
            label7.Name = "label7";
            label7.Text = "Монтирал";
            label8.AutoSize = true;
            label8.Location = new Point(12, 197);
            label8.Name = "label8";
            label8.Text = "Дата монтаж";
            label9.AutoSize = true;
            label9.Location = new Point(12, 223);
            label9.Name = "label9";
            label9.Text = "Срок (месеци)";
            label10.AutoSize = true;
            label10.Location = new Point(12, 249);
            label10.Name = "label10";
            label10.Text = "Стоки";
            // 
            // textNomer
            // 
            textNomer.Location = new Point(100, 12);
            textNomer.MaxLength = 50;
            textNomer.Name = "textNomer";
            textNomer.Size = new Size(260, 20);
            textNomer.TabIndex = 1;
            // 
            // textKlientIme
            // 
            textKlientIme.Location = new Point(100, 38);
            textKlientIme.MaxLength = 200;
            textKlientIme.Name = "textKlientIme";
            textKlientIme.Size = new Size(260, 20);
            textKlientIme.TabIndex = 2;
            // 
            // textKlientAdres
            // 
            textKlientAdres.Location = new Point(100, 64);
            textKlientAdres.MaxLength = 300;
            textKlientAdres.Name = "textKlientAdres";
            textKlientAdres.Size = new Size(260, 20);
            textKlientAdres.TabIndex = 3;
            // 
            // textKlientTelefon
            // 
            textKlientTelefon.Location = new Point(100, 90);
            textKlientTelefon.MaxLength = 50;
            textKlientTelefon.Name = "textKlientTelefon";
            textKlientTelefon.Size = new Size(260, 20);
            textKlientTelefon.TabIndex = 4;
            // 
            // textAdresCentar
            // 
            textAdresCentar.Location = new Point(100, 116);
            textAdresCentar.MaxLength = 300;
            textAdresCentar.Name = "textAdresCentar";
            textAdresCentar.Size = new Size(260, 20);
            textAdresCentar.TabIndex = 5;
            // 
            // textTelCentar
            // 
            textTelCentar.Location = new Point(100, 142);
            textTelCentar.MaxLength = 50;
            textTelCentar.Name = "textTelCentar";
            textTelCentar.Size = new Size(260, 20);
            textTelCentar.TabIndex = 6;
            // 
            // textOtgovornik
            // 
            textOtgovornik.Location = new Point(100, 168);
            textOtgovornik.MaxLength = 200;
            textOtgovornik.Name = "textOtgovornik";
            textOtgovornik.Size = new Size(260, 20);
            textOtgovornik.TabIndex = 7;
            // 
            // dateMontaj
            // 
            dateMontaj.Location = new Point(100, 194);
            dateMontaj.Name = "dateMontaj";
            dateMontaj.Size = new Size(260, 20);
            dateMontaj.TabIndex = 8;
            // 
            // numericSrok
            // 
            numericSrok.Location = new Point(100, 220);
            numericSrok.Maximum = new decimal(new int[] { 240, 0, 0, 0 });
            numericSrok.Name = "numericSrok";
            numericSrok.Size = new Size(80, 20);
            numericSrok.TabIndex = 9;
            numericSrok.Value = new decimal(new int[] { 12, 0, 0, 0 });
            // 
            // checkedListStoki
            // 
            checkedListStoki.CheckOnClick = true;
            checkedListStoki.Location = new Point(100, 246);
            checkedListStoki.Name = "checkedListStoki";
            checkedListStoki.Size = new Size(260, 94);
            checkedListStoki.TabIndex = 10;
            // 
            // buttonMake
            // 
            buttonMake.Image = Properties.Resources.invoice;
            buttonMake.ImageAlign = ContentAlignment.MiddleLeft;
            buttonMake.Location = new Point(12, 350);
            buttonMake.Name = "buttonMake";
            buttonMake.Size = new Size(103, 40);
            buttonMake.TabIndex = 11;
            buttonMake.Text = "Принтирай";
            buttonMake.TextAlign = ContentAlignment.MiddleRight;
            buttonMake.UseVisualStyleBackColor = true;
            buttonMake.Click += new EventHandler(buttonMake_Click);
            // 
            // buttonClose
            // 
            buttonClose.Image = Properties.Resources.button_cancel_small;
            buttonClose.ImageAlign = ContentAlignment.MiddleLeft;
            buttonClose.Location = new Point(265, 350);
            buttonClose.Name = "buttonClose";
            buttonClose.Size = new Size(95, 40);
            buttonClose.TabIndex = 12;
            buttonClose.Text = "Затвори  ";
            buttonClose.TextAlign = ContentAlignment.MiddleRight;
            buttonClose.UseVisualStyleBackColor = true;
            buttonClose.Click += new EventHandler(buttonClose_Click);
            // 
            // GaranciqInfForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(374, 402);
            Controls.Add(label1);
            Controls.Add(label2);
            Controls.Add(label3);
            Controls.Add(label4);
            Controls.Add(label5);
            Controls.Add(label6);
            Controls.Add(label7);
            Controls.Add(label8);
            Controls.Add(label9);
            Controls.Add(label10);
            Controls.Add(textNomer);
            Controls.Add(textKlientIme);
            Controls.Add(textKlientAdres);
            Controls.Add(textKlientTelefon);
            Controls.Add(textAdresCentar);
            Controls.Add(textTelCentar);
            Controls.Add(textOtgovornik);
            Controls.Add(dateMontaj);
            Controls.Add(numericSrok);
            Controls.Add(checkedListStoki);
            Controls.Add(buttonMake);
            Controls.Add(buttonClose);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "GaranciqInfForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Гаранционна карта";
            ((ISupportInitialize)numericSrok).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>All the goods are listed ticked; the card is printed for those left ticked.</summary>
        public GaranciqInfForm(List<string> selectedStoki)
        {
            // Must run first, because checkedListStoki is created there.
            InitializeComponent();
            foreach (string stoka in selectedStoki)
                checkedListStoki.Items.Add(stoka, true);
        }

        private void buttonMake_Click(object sender, EventArgs e)
        {
            try
            {
                // Only an exactly empty name is rejected; any other text passes.
                if (textKlientIme.Text == "")
                {
                    MessageBox.Show("Не сте въвели името на клиента.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (checkedListStoki.CheckedItems.Count == 0)
                {
                    MessageBox.Show("Не сте избрали стоки за гаранционната карта.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    GlobalVars.Garanciq.Nomer = textNomer.Text;
                    GlobalVars.Garanciq.KLIENT_IME = textKlientIme.Text;
                    GlobalVars.Garanciq.KLIENT_ADDRES = textKlientAdres.Text;
                    GlobalVars.Garanciq.KLIENT_TELEFON = textKlientTelefon.Text;
                    GlobalVars.Garanciq.ADRES_MON_CENTAR = textAdresCentar.Text;
                    GlobalVars.Garanciq.TEL_MON_CENTAR = textTelCentar.Text;
                    GlobalVars.Garanciq.OTGOVORNIK_MONTAJ = textOtgovornik.Text;
                    // Day and month are written with two digits and the year with four, joined by
                    // dots, as text for the report.
                    GlobalVars.Garanciq.DATA_MONTAJ = dateMontaj.Value.ToString("dd.MM.yyyy");
                    // The spinner has no decimal places, so the cast keeps the whole number of
                    // months.
                    GlobalVars.Garanciq.GAR_SROK = (int)numericSrok.Value;

                    List<string> stoki = new List<string>();
                    // CheckedItems follows list order, so the card lists the goods in the order
                    // they were given.
                    foreach (object stoka in checkedListStoki.CheckedItems)
                        stoki.Add(stoka.ToString());
                    GaranciqForm form = new GaranciqForm(stoki);
                    form.Show();
                    // The viewer was shown without an owner, so it stays open after this form
                    // closes.
                    Close();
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
