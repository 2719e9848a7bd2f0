/*
 * Dialog that collects the date, compiler, place, accountant and receiver printed on a till
 * operation's cash voucher, then opens RazhodenOrderForm. On load it prefills the date and
 * accountant from GlobalVars.kasoviOperacii, and the shop name and "taken from" person from the
 * database. The print button writes all five values back into GlobalVars.kasoviOperacii, shows the
 * report form and closes the dialog. The report form gets these values only from
 * GlobalVars.kasoviOperacii, not from constructor arguments.
 */
using System;
using System.ComponentModel;
using System.Data.Odbc;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace EvteLin
{
    /// <summary>
    /// Gathers the details of the cash voucher (приходен / разходен касов ордер) of the till
    /// operation GlobalVars.kasoviOperacii.operaciqPK and hands them on to RazhodenOrderForm
    /// through GlobalVars.kasoviOperacii.
    /// </summary>
    public class RazhodenOrderInfForm : Form
    {
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private TextBox textSystavitel;
        private TextBox textMqsto;
        private TextBox textSchetovoditel;
        private TextBox textPolychil;
        private DateTimePicker dateTimePicker1;
        private Button buttonMake;
        private Button buttonClose;
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips it.
        /// </summary>
        private IContainer components = null;

        public RazhodenOrderInfForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The controls themselves are disposed by the base Form through its Controls collection.
        /// </summary>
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
            textSystavitel = new TextBox();
            textMqsto = new TextBox();
            textSchetovoditel = new TextBox();
            textPolychil = new TextBox();
            dateTimePicker1 = new DateTimePicker();
            buttonMake = new Button();
            buttonClose = new Button();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(12, 15);
            label1.Name = "label1";
            label1.Text = "Дата";
            // 
            // dateTimePicker1
            // 
            dateTimePicker1.CustomFormat = "dd.MM.yyyy";
            dateTimePicker1.Format = DateTimePickerFormat.Custom;
            dateTimePicker1.Location = new Point(110, 12);
            dateTimePicker1.Name = "dateTimePicker1";
            dateTimePicker1.Size = new Size(100, 20);
            dateTimePicker1.TabIndex = 1;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(12, 41);
            label2.Name = "label2";
            label2.Text = "Съставил";
            // 
            // textSystavitel
            // 
            textSystavitel.Location = new Point(110, 38);
            textSystavitel.MaxLength = 100;
            textSystavitel.Name = "textSystavitel";
            textSystavitel.Size = new Size(180, 20);
            textSystavitel.TabIndex = 2;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(12, 67);
            label3.Name = "label3";
            label3.Text = "Място";
            // 
            // textMqsto
            // 
            textMqsto.Location = new Point(110, 64);
            textMqsto.MaxLength = 100;
            textMqsto.Name = "textMqsto";
            textMqsto.Size = new Size(180, 20);
            textMqsto.TabIndex = 3;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(12, 93);
            label4.Name = "label4";
            label4.Text = "Счетоводител";
            // 
            // textSchetovoditel
            // 
            textSchetovoditel.Location = new Point(110, 90);
            textSchetovoditel.MaxLength = 100;
            textSchetovoditel.Name = "textSchetovoditel";
            textSchetovoditel.Size = new Size(180, 20);
            textSchetovoditel.TabIndex = 4;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(12, 119);
            label5.Name = "label5";
            label5.Text = "Получил / внесъл";
            // 
            // textPolychil
            // 
            textPolychil.Location = new Point(110, 116);
            textPolychil.MaxLength = 100;
            textPolychil.Name = "textPolychil";
            textPolychil.Size = new Size(180, 20);
            textPolychil.TabIndex = 5;
            // 
            // buttonMake
            // 
            buttonMake.Image = Properties.Resources.invoice;
            buttonMake.ImageAlign = ContentAlignment.MiddleLeft;
            buttonMake.Location = new Point(12, 148);
            buttonMake.Name = "buttonMake";
            buttonMake.Size = new Size(103, 40);
            buttonMake.TabIndex = 6;
            buttonMake.Text = "Принтирай";
            buttonMake.TextAlign = ContentAlignment.MiddleRight;
            buttonMake.UseVisualStyleBackColor = true;
            buttonMake.Click += new EventHandler(buttonMake_Click);
            // 
            // buttonClose
            // 
            buttonClose.Image = Properties.Resources.button_cancel_small;
            buttonClose.ImageAlign = ContentAlignment.MiddleLeft;
            buttonClose.Location = new Point(195, 148);
            buttonClose.Name = "buttonClose";
            buttonClose.Size = new Size(95, 40);
            buttonClose.TabIndex = 7;
            buttonClose.Text = "Затвори  ";
            buttonClose.TextAlign = ContentAlignment.MiddleRight;
            buttonClose.UseVisualStyleBackColor = true;
            buttonClose.Click += new EventHandler(buttonClose_Click);
            // 
            // RazhodenOrderInfForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(304, 200);
            Controls.Add(label1);
            Controls.Add(dateTimePicker1);
            Controls.Add(label2);
            Controls.Add(textSystavitel);
            Controls.Add(label3);
            Controls.Add(textMqsto);
            Controls.Add(label4);
            Controls.Add(textSchetovoditel);
            Controls.Add(label5);
            Controls.Add(textPolychil);
            Controls.Add(buttonMake);
            Controls.Add(buttonClose);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "RazhodenOrderInfForm";
            Text = "Приходен/разходен ордер";
            Load += new EventHandler(RazhodenOrderInfForm_Load);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// The date and the accountant come from the screen that opened this one; the place is the
        /// shop of the till and the person who received or paid in the cash the operation's
        /// "taken from".
        /// </summary>
        private void RazhodenOrderInfForm_Load(object sender, EventArgs e)
        {
            try
            {
                // If data is null or empty, the picker keeps its default value. If data is not in
                // dd.MM.yyyy form, ParseExact throws and jumps to the catch, so the accountant,
                // place and receiver stay empty.
                if (!String.IsNullOrEmpty(GlobalVars.kasoviOperacii.data))
                    dateTimePicker1.Value = DateTime.ParseExact(GlobalVars.kasoviOperacii.data, "dd.MM.yyyy", CultureInfo.InvariantCulture);
                textSchetovoditel.Text = GlobalVars.kasoviOperacii.schetovoditel;
                // The left joins keep the operation row even when its till, workplace or shop is
                // missing; magazin is then DBNull, and DBNull's ToString gives an empty string.
                using (OdbcConnection con = new OdbcConnection(GlobalVars.DataBase.conStr))
                using (OdbcCommand com = new OdbcCommand("select m.ime magazin, a.vzet_ot from deistviq_kasi a " +
                    "left join kasi k on k.pk = a.kasa_edno left join rabotni_mesta r on r.pk = k.rab_mesta_fk " +
                    "left join magazini m on m.pk = r.magazini_fk where a.pk = ?", con))
                {
                    com.Parameters.AddWithValue("@pk", GlobalVars.kasoviOperacii.operaciqPK);
                    con.Open();
                    OdbcDataReader reader = com.ExecuteReader();
                    if (reader.Read())
                    {
                        textMqsto.Text = reader["magazin"].ToString();
                        // The operation form keeps the space left after the "reg_number." prefix.
                        textPolychil.Text = reader["vzet_ot"].ToString().Trim();
                    }
                    // The command and connection are released by the using blocks; only the reader
                    // is closed by hand.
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
                // Place and accountant may stay empty; a text made only of spaces counts as filled
                // in.
                if (textSystavitel.Text != "" && textPolychil.Text != "")
                {
                    // The date is stored in the same dd.MM.yyyy form that Load parses, so
                    // reopening the dialog shows the same date again.
                    GlobalVars.kasoviOperacii.data = dateTimePicker1.Value.ToString("dd.MM.yyyy");
                    GlobalVars.kasoviOperacii.systavitel = textSystavitel.Text;
                    GlobalVars.kasoviOperacii.mqsto = textMqsto.Text;
                    GlobalVars.kasoviOperacii.schetovoditel = textSchetovoditel.Text;
                    GlobalVars.kasoviOperacii.polychil = textPolychil.Text;
                    // The values are stored first because the report form's Load reads them. That
                    // form is shown modeless, and this dialog then closes while the report stays
                    // open.
                    RazhodenOrderForm form = new RazhodenOrderForm();
                    form.Show();
                    Close();
                }
                else if (textSystavitel.Text == "")
                {
                    MessageBox.Show("Не сте въвели кой е съставил ордера.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("Не сте въвели кой е получил или внесъл сумата.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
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
