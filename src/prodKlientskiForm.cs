using System;
using System.ComponentModel;
using System.Data.Odbc;
using System.Drawing;
using System.Windows.Forms;

namespace EvteLin
{
    /// <summary>
    /// Finds a client by the number of a client card (klientski_karti) and shows the client with its
    /// general discount (obshti_otstypki). On OK the client's item of the sale's counterparty list,
    /// "reg_number. name - group", goes to GlobalVars.Prodajbi.klienti.kliendReg; closed otherwise
    /// it is null and the sale keeps its counterparty.
    /// </summary>
    public class prodKlientskiForm : Form
    {
        private Label label1;
        private TextBox textKarta;
        private Label labelKlient;
        private Label labelOtstypka;
        private Button buttonOK;
        private Button buttonClose;
        private IContainer components = null;
        private string klient = null;

        public prodKlientskiForm()
        {
            InitializeComponent();
            // The value is cleared when the form is built, so a client chosen in an earlier use
            // cannot be taken for this one.
            GlobalVars.Prodajbi.klienti.kliendReg = null;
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
            label1 = new Label();
            textKarta = new TextBox();
            labelKlient = new Label();
            labelOtstypka = new Label();
            buttonOK = new Button();
            buttonClose = new Button();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(12, 15);
            label1.Name = "label1";
            label1.Text = "Клиентска карта №";
            // 
            // textKarta
            // 
            textKarta.Location = new Point(130, 12);
            textKarta.MaxLength = 50;
            textKarta.Name = "textKarta";
            textKarta.Size = new Size(200, 20);
            textKarta.TabIndex = 0;
            textKarta.TextChanged += new EventHandler(textKarta_TextChanged);
            // 
            // labelKlient
            // 
            labelKlient.AutoSize = true;
            labelKlient.Location = new Point(12, 45);
            labelKlient.Name = "labelKlient";
            labelKlient.Text = "Клиент:";
            // 
            // labelOtstypka
            // 
            labelOtstypka.AutoSize = true;
            labelOtstypka.Location = new Point(12, 68);
            labelOtstypka.Name = "labelOtstypka";
            labelOtstypka.Text = "Отстъпка:";
            // 
            // buttonOK
            // 
            buttonOK.Location = new Point(124, 95);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new Size(100, 30);
            buttonOK.TabIndex = 1;
            buttonOK.Text = "OK";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += new EventHandler(buttonOK_Click);
            // 
            // buttonClose
            // 
            buttonClose.Image = Properties.Resources.button_cancel_small;
            buttonClose.ImageAlign = ContentAlignment.MiddleLeft;
            buttonClose.Location = new Point(230, 95);
            buttonClose.Name = "buttonClose";
            buttonClose.Size = new Size(100, 30);
            buttonClose.TabIndex = 2;
            buttonClose.Text = "Отказ";
            buttonClose.UseVisualStyleBackColor = true;
            buttonClose.Click += new EventHandler(buttonClose_Click);
            // 
            // prodKlientskiForm
            // 
            AcceptButton = buttonOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(342, 137);
            Controls.Add(label1);
            Controls.Add(textKarta);
            Controls.Add(labelKlient);
            Controls.Add(labelOtstypka);
            Controls.Add(buttonOK);
            Controls.Add(buttonClose);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            Name = "prodKlientskiForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Клиентска карта";
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Each change of the number (a reader types it a character at a time) looks the card up
        /// again; only a live card of a live client is found.
        /// </summary>
        private void textKarta_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The reset comes first, so a number that finds no card leaves no client from the
                // previous keystroke, and OK refuses it.
                klient = null;
                labelKlient.Text = "Клиент:";
                labelOtstypka.Text = "Отстъпка:";
                OdbcConnection connection = new OdbcConnection(GlobalVars.DataBase.conStr);
                // Of several live general discounts, the query takes an arbitrary one, since
                // "first 1" has no order.
                OdbcCommand command = new OdbcCommand("select k.reg_number, k.ime, kv.ime vid, (select first 1 o.to_procent from obshti_otstypki o " +
                    "where o.kontragenti_fk = k.pk and o.is_del = 0) otstypka from klientski_karti kk join kontragenti k on k.pk = kk.kontragenti_fk " +
                    "join kontragenti_vid kv on kv.pk = k.kontragenti_vid_fk where kk.nomer = ? and kk.is_del = 0 and k.is_del = 0", connection);
                // The number is matched as typed, without trimming, so a trailing space finds no
                // card.
                command.Parameters.AddWithValue("@nomer", textKarta.Text);
                command.Connection.Open();
                OdbcDataReader reader = command.ExecuteReader();
                if (reader.Read())
                {
                    // "reg_number. name - group", e.g. "15. Name - Group". It must equal the text
                    // of the sale's counterparty item exactly.
                    klient = reader["reg_number"] + ". " + reader["ime"] + " - " + reader["vid"];
                    labelKlient.Text = "Клиент: " + reader["ime"];
                    labelOtstypka.Text = "Отстъпка: " + (reader["otstypka"] == DBNull.Value ? "няма" : Convert.ToString(reader["otstypka"]) + " %");
                }
                reader.Close();
                command.Connection.Close();
            }
            catch (Exception ex)
            {
                // After an error klient stays null, so OK refuses until a later lookup succeeds.
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (klient == null)
            {
                MessageBox.Show("Няма клиент с карта номер " + textKarta.Text + ".", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            GlobalVars.Prodajbi.klienti.kliendReg = klient;
            Close();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
