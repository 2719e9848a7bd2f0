/*
 * On load the form fills the client and the handing-over person from the sale in
 * GlobalVars.EkspProtokol.prodPK, lists the payment methods and takes a new number from the
 * workplace's generator. The print button checks the client and handing-over fields, copies every
 * field into GlobalVars.EkspProtokol and only then creates EkspedicionenForm, which gets nothing
 * else from this form. GlobalVars.EkspProtokol.prodPK and rabMqsto therefore have to be set before
 * this form loads.
 */
using System;
using System.ComponentModel;
using System.Data.Odbc;
using System.Drawing;
using System.Windows.Forms;

namespace EvteLin
{
    /// <summary>
    /// Details of the dispatch protocol of the sale in GlobalVars.EkspProtokol.prodPK: number
    /// (from the invoice book of the workplace in GlobalVars.EkspProtokol.rabMqsto), date, client,
    /// payment, note and the people who hand over and receive the goods. They go to
    /// GlobalVars.EkspProtokol and EkspedicionenForm prints the protocol.
    /// </summary>
    public class EkspedicionenInfoForm : Form
    {
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        /// <summary>
        /// Read-only: its value comes only from the generator call in the load handler.
        /// </summary>
        private TextBox textNomer;
        private DateTimePicker dateTimePicker1;
        private TextBox textKlient;
        private ComboBox comboNachin;
        private TextBox textZabelejka;
        private TextBox textPredal;
        private TextBox textPriel;
        private Button buttonMake;
        private Button buttonClose;
        private IContainer components = null;
        /// <summary>
        /// One connection and command serve the whole load handler; the command keeps its
        /// parameters between queries, and the load sequence depends on that.
        /// </summary>
        private OdbcConnection con = new OdbcConnection();
        private OdbcCommand com = new OdbcCommand();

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
            label2 = new Label();
            label3 = new Label();
            label4 = new Label();
            label5 = new Label();
            label6 = new Label();
            label7 = new Label();
            textNomer = new TextBox();
            dateTimePicker1 = new DateTimePicker();
            textKlient = new TextBox();
            comboNachin = new ComboBox();
            textZabelejka = new TextBox();
            textPredal = new TextBox();
            textPriel = new TextBox();
            buttonMake = new Button();
            buttonClose = new Button();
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
            label2.Text = "Дата";
            label3.AutoSize = true;
            label3.Location = new Point(12, 67);
            label3.Name = "label3";
            label3.Text = "Клиент";
            label4.AutoSize = true;
            label4.Location = new Point(12, 93);
            label4.Name = "label4";
            label4.Text = "Плащане";
            label5.AutoSize = true;
            label5.Location = new Point(12, 119);
            label5.Name = "label5";
            label5.Text = "Забележка";
            label6.AutoSize = true;
            label6.Location = new Point(12, 175);
            label6.Name = "label6";
            label6.Text = "Предал";
            label7.AutoSize = true;
            label7.Location = new Point(12, 201);
            label7.Name = "label7";
            label7.Text = "Приел";
            // 
            // textNomer
            // 
            textNomer.Location = new Point(90, 12);
            textNomer.Name = "textNomer";
            textNomer.ReadOnly = true;
            textNomer.Size = new Size(250, 20);
            textNomer.TabIndex = 1;
            // 
            // dateTimePicker1
            // 
            dateTimePicker1.Location = new Point(90, 38);
            dateTimePicker1.Name = "dateTimePicker1";
            dateTimePicker1.Size = new Size(250, 20);
            dateTimePicker1.TabIndex = 2;
            // 
            // textKlient
            // 
            textKlient.Location = new Point(90, 64);
            textKlient.MaxLength = 300;
            textKlient.Name = "textKlient";
            textKlient.Size = new Size(250, 20);
            textKlient.TabIndex = 3;
            // 
            // comboNachin
            // 
            comboNachin.DropDownStyle = ComboBoxStyle.DropDownList;
            comboNachin.Location = new Point(90, 90);
            comboNachin.Name = "comboNachin";
            comboNachin.Size = new Size(250, 21);
            comboNachin.TabIndex = 4;
            // 
            // textZabelejka
            // 
            textZabelejka.Location = new Point(90, 116);
            textZabelejka.MaxLength = 500;
            textZabelejka.Multiline = true;
            textZabelejka.Name = "textZabelejka";
            textZabelejka.Size = new Size(250, 50);
            textZabelejka.TabIndex = 5;
            // 
            // textPredal
            // 
            textPredal.Location = new Point(90, 172);
            textPredal.MaxLength = 200;
            textPredal.Name = "textPredal";
            textPredal.Size = new Size(250, 20);
            textPredal.TabIndex = 6;
            // 
            // textPriel
            // 
            textPriel.Location = new Point(90, 198);
            textPriel.MaxLength = 200;
            textPriel.Name = "textPriel";
            textPriel.Size = new Size(250, 20);
            textPriel.TabIndex = 7;
            // 
            // buttonMake
            // 
            buttonMake.Image = Properties.Resources.invoice;
            buttonMake.ImageAlign = ContentAlignment.MiddleLeft;
            buttonMake.Location = new Point(12, 230);
            buttonMake.Name = "buttonMake";
            buttonMake.Size = new Size(103, 40);
            buttonMake.TabIndex = 8;
            buttonMake.Text = "Принтирай";
            buttonMake.TextAlign = ContentAlignment.MiddleRight;
            buttonMake.UseVisualStyleBackColor = true;
            buttonMake.Click += new EventHandler(buttonMake_Click);
            // 
            // buttonClose
            // 
            buttonClose.Image = Properties.Resources.button_cancel_small;
            buttonClose.ImageAlign = ContentAlignment.MiddleLeft;
            buttonClose.Location = new Point(245, 230);
            buttonClose.Name = "buttonClose";
            buttonClose.Size = new Size(95, 40);
            buttonClose.TabIndex = 9;
            buttonClose.Text = "Затвори  ";
            buttonClose.TextAlign = ContentAlignment.MiddleRight;
            buttonClose.UseVisualStyleBackColor = true;
            buttonClose.Click += new EventHandler(buttonClose_Click);
            // 
            // EkspedicionenInfoForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(354, 282);
            Controls.Add(label1);
            Controls.Add(label2);
            Controls.Add(label3);
            Controls.Add(label4);
            Controls.Add(label5);
            Controls.Add(label6);
            Controls.Add(label7);
            Controls.Add(textNomer);
            Controls.Add(dateTimePicker1);
            Controls.Add(textKlient);
            Controls.Add(comboNachin);
            Controls.Add(textZabelejka);
            Controls.Add(textPredal);
            Controls.Add(textPriel);
            Controls.Add(buttonMake);
            Controls.Add(buttonClose);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "EkspedicionenInfoForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Експедиционен протокол към продажба";
            Load += new EventHandler(EkspedicionenInfoForm_Load);
            ResumeLayout(false);
            PerformLayout();
        }

        public EkspedicionenInfoForm()
        {
            InitializeComponent();
        }

        private void EkspedicionenInfoForm_Load(object sender, EventArgs e)
        {
            try
            {
                con.ConnectionString = GlobalVars.DataBase.conStr;
                com.Connection = con;
                com.Connection.Open();

                com.CommandText = "select k.ime from kontragenti k, prodajbi p where p.kontragenti_fk = k.pk and p.pk = ?";
                com.Parameters.AddWithValue("@pk", GlobalVars.EkspProtokol.prodPK);
                textKlient.Text = Convert.ToString(com.ExecuteScalar());
                // The sale's employee hands the goods over.
                com.CommandText = "select s.mime||' '||s.fime from slujiteli s, prodajbi p where p.slujiteli_fk = s.pk and p.pk = ?";
                // The @pk parameter added for the client query is still attached, so this query
                // reads the employee of the same sale.
                textPredal.Text = Convert.ToString(com.ExecuteScalar());

                com.CommandText = "select nachin from nachini_plashtaniq order by pk";
                // The payment-method query has no placeholder, so the leftover @pk has to be
                // removed first.
                com.Parameters.Clear();
                OdbcDataReader reader = com.ExecuteReader();
                while (reader.Read())
                    comboNachin.Items.Add(Convert.ToString(reader["nachin"]));
                reader.Close();
                // Preselecting the first method keeps comboNachin.Text from being empty when
                // printing; with no rows the list stays unselected.
                if (comboNachin.Items.Count > 0)
                    comboNachin.SelectedIndex = 0;
                com.Connection.Close();

                // The number is taken after the connection is closed, from a procedure that is
                // given the workplace in GlobalVars.EkspProtokol.rabMqsto.
                textNomer.Text = Convert.ToString(DataManip.SelectInt64("EXECUTE PROCEDURE GEN_FAK_NOMER ('" + GlobalVars.EkspProtokol.rabMqsto + "')"));
            }
            catch (Exception ex)
            {
                // A failure while loading is only reported; the form stays open with whatever
                // fields were already filled.
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonMake_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the client and the handing-over person are required; the receiver and the
                // note may be empty.
                if (textKlient.Text == "")
                {
                    MessageBox.Show("Не сте въвели клиента.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (textPredal.Text == "")
                {
                    MessageBox.Show("Не сте въвели кой предава стоките.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // An empty number, for example after a failed load, makes this conversion
                    // throw, and the catch shows the message instead of printing.
                    GlobalVars.EkspProtokol.nomer = Convert.ToInt64(textNomer.Text);
                    // The date is stored as text with a two-digit day and month and a four-digit
                    // year, separated by dots.
                    GlobalVars.EkspProtokol.Data = dateTimePicker1.Value.ToString("dd.MM.yyyy");
                    GlobalVars.EkspProtokol.Klient = textKlient.Text;
                    GlobalVars.EkspProtokol.PlashtNachin = comboNachin.Text;
                    GlobalVars.EkspProtokol.Zabelejka = textZabelejka.Text;
                    GlobalVars.EkspProtokol.predal = textPredal.Text;
                    GlobalVars.EkspProtokol.priel = textPriel.Text;

                    EkspedicionenForm form = new EkspedicionenForm();
                    form.Show();
                    // This form closes only after the print form is shown; a validation message
                    // keeps it open.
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
