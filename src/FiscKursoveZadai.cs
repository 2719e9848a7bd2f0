/*
 * The load handler sets the date to the day of the sale and fills both currency lists from the
 * undeleted rows of valuti. It keeps the currency keys in valutiPK in the same order as the list
 * items and preselects the sale's currencies. The enter button checks the choices and the numbers,
 * then builds one insert from the selections, the typed rates, the logged-in user and the
 * workplace. It closes only when that insert succeeds, and it returns nothing to the caller but
 * the new row.
 */
using System;
using System.ComponentModel;
using System.Data.Odbc;
using System.Windows.Forms;

namespace EvteLin
{
    /// <summary>
    /// Enters the exchange rate that a fiscal receipt in another currency needs. The payment
    /// screens open it when valutni_kursove holds no rate between the sale's currencies for the
    /// day of the sale; they hand over the currencies, the day and the workplace in
    /// GlobalVars.prodPlasht, and it inserts the rate as a row of valutni_kursove.
    /// </summary>
    public class FiscKursoveZadai : Form
    {
        private DateTimePicker dateTimePicker;
        private Label labelDate;
        private Label label1;
        private Label label2;
        private TextBox textbroi1;
        private ComboBox comboBox1;
        private ComboBox comboBox2;
        private Label labelKupuva;
        private TextBox textKupuva;
        private Label labelProdava;
        private TextBox textProdava;
        private Label labelKomentar;
        private TextBox textKomentar;
        private Button buttonEnter;
        private Button buttonCancel;
        /// <summary>
        /// The key of each currency by position: valutiPK[i] belongs to item i of both combo boxes,
        /// because all three are filled in the same loop.
        /// </summary>
        private System.Collections.Generic.List<long> valutiPK = new System.Collections.Generic.List<long>();
        private IContainer components = null;

        public FiscKursoveZadai()
        {
            InitializeComponent();
        }

        private void FiscKursoveZadai_Load(object sender, EventArgs e)
        {
            try
            {
                // The custom format also fixes dateTimePicker.Text, which the insert sends as the
                // date, to the day.month.year form.
                dateTimePicker.CustomFormat = "dd.MM.yyyy";
                dateTimePicker.Format = DateTimePickerFormat.Custom;
                // Only the date part is kept, so the time of the sale does not change the day.
                dateTimePicker.Value = GlobalVars.prodPlasht.dataProd.Date;

                // As in the other rate forms, the first list starts on val2 and the second on val1.
                OdbcConnection conn = new OdbcConnection(GlobalVars.DataBase.conStr);
                OdbcCommand oCom = new OdbcCommand("select pk, iniciali from valuti where is_del = '0'", conn);
                conn.Open();
                OdbcDataReader oRead = oCom.ExecuteReader();
                while (oRead.Read())
                {
                    comboBox1.Items.Add((string)oRead["iniciali"]);
                    comboBox2.Items.Add((string)oRead["iniciali"]);
                    valutiPK.Add(Convert.ToInt64(oRead["pk"]));
                    // If a currency of the sale is not among the undeleted ones, its list stays
                    // unselected and the enter button refuses to save.
                    if (Convert.ToInt64(oRead["pk"]) == GlobalVars.prodPlasht.val2)
                        comboBox1.SelectedIndex = comboBox1.Items.Count - 1;
                    if (Convert.ToInt64(oRead["pk"]) == GlobalVars.prodPlasht.val1)
                        comboBox2.SelectedIndex = comboBox2.Items.Count - 1;
                }
                oRead.Close();
                conn.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonEnter_Click(object sender, EventArgs e)
        {
            try
            {
                // The sale converts its prices with the sell rate, so that one is required.
                if (comboBox1.SelectedIndex < 0 || comboBox2.SelectedIndex < 0 || !RegExChecks.isStrInteger(textbroi1.Text))
                {
                    // The count is how many units of the first list's currency the rates price,
                    // following the label row "Цена за n … в …"; it must be a whole number.
                    MessageBox.Show("Моля изберете валутите и въведете бройката, за която искате да се разменя главната валута.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (!RegExChecks.isStrNumber(textProdava.Text) || (textKupuva.Text != "" && !RegExChecks.isStrNumber(textKupuva.Text)))
                {
                    // The buy rate is optional; an empty one passes this check and is saved as 0
                    // below.
                    MessageBox.Show("Моля въведете курс продава (и курс купува) като цяло или дробно число.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    OdbcConnection conn = new OdbcConnection(GlobalVars.DataBase.conStr);
                    // ODBC binds the ? placeholders by position, so the parameter names below are
                    // ignored and the order of the AddWithValue calls must follow the columns.
                    // There are eleven parameters for the eleven placeholders, and the user's pk
                    // comes from a subselect on potrebiteli.
                    OdbcCommand oCom = new OdbcCommand("insert into valutni_kursove values (?, '0', ?, ?, ?, ?, ?, ?, ?, '1', null, null, ?, (select pk from potrebiteli where \"USER\" = ?), ?, null)", conn);
                    oCom.Parameters.AddWithValue("pk", Convert.ToString(DataManip.pkGen("valutni_kursove")));
                    oCom.Parameters.AddWithValue("reg", Convert.ToString(DataManip.regGen("valutni_kursove")));
                    oCom.Parameters.AddWithValue("data", dateTimePicker.Text);
                    // The first list's currency goes into the first currency column and the second
                    // list's into the second.
                    oCom.Parameters.AddWithValue("val1", Convert.ToString(valutiPK[comboBox1.SelectedIndex]));
                    oCom.Parameters.AddWithValue("val2", Convert.ToString(valutiPK[comboBox2.SelectedIndex]));
                    // Commas become dots, so a rate typed as 1,95583 is sent as 1.95583.
                    oCom.Parameters.AddWithValue("kupuva", textKupuva.Text == "" ? "0" : textKupuva.Text.Replace(",", "."));
                    oCom.Parameters.AddWithValue("prodava", textProdava.Text.Replace(",", "."));
                    oCom.Parameters.AddWithValue("broi", textbroi1.Text);
                    oCom.Parameters.AddWithValue("komentar", textKomentar.Text);
                    oCom.Parameters.AddWithValue("potrebitel", GlobalVars.potrebiteli.UserName);
                    oCom.Parameters.AddWithValue("rabMqsto", Convert.ToString(GlobalVars.prodPlasht.rabMqsto));
                    conn.Open();
                    oCom.ExecuteNonQuery();
                    conn.Close();

                    // The form closes only after the insert succeeds; on any exception the message
                    // is shown and the entries stay for another try.
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.labelDate = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textbroi1 = new System.Windows.Forms.TextBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.labelKupuva = new System.Windows.Forms.Label();
            this.textKupuva = new System.Windows.Forms.TextBox();
            this.labelProdava = new System.Windows.Forms.Label();
            this.textProdava = new System.Windows.Forms.TextBox();
            this.labelKomentar = new System.Windows.Forms.Label();
            this.textKomentar = new System.Windows.Forms.TextBox();
            this.buttonEnter = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // dateTimePicker
            // 
            this.dateTimePicker.Location = new System.Drawing.Point(12, 31);
            this.dateTimePicker.Name = "dateTimePicker";
            this.dateTimePicker.Size = new System.Drawing.Size(78, 20);
            this.dateTimePicker.TabIndex = 1;
            // 
            // labelDate
            // 
            this.labelDate.AutoSize = true;
            this.labelDate.Location = new System.Drawing.Point(12, 15);
            this.labelDate.Name = "labelDate";
            this.labelDate.Text = "Дата";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 74);
            this.label1.Name = "label1";
            this.label1.Text = "Цена за";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(164, 74);
            this.label2.Name = "label2";
            this.label2.Text = "в";
            // 
            // textbroi1
            // 
            this.textbroi1.Location = new System.Drawing.Point(66, 71);
            this.textbroi1.Name = "textbroi1";
            this.textbroi1.Size = new System.Drawing.Size(38, 20);
            this.textbroi1.TabIndex = 2;
            this.textbroi1.Text = "1";
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.Location = new System.Drawing.Point(110, 71);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(48, 21);
            this.comboBox1.TabIndex = 3;
            // 
            // comboBox2
            // 
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.Location = new System.Drawing.Point(183, 71);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(50, 21);
            this.comboBox2.TabIndex = 4;
            // 
            // labelKupuva
            // 
            this.labelKupuva.AutoSize = true;
            this.labelKupuva.Location = new System.Drawing.Point(9, 108);
            this.labelKupuva.Name = "labelKupuva";
            this.labelKupuva.Text = "Курс купува";
            // 
            // textKupuva
            // 
            this.textKupuva.Location = new System.Drawing.Point(12, 125);
            this.textKupuva.Name = "textKupuva";
            this.textKupuva.Size = new System.Drawing.Size(115, 20);
            this.textKupuva.TabIndex = 5;
            // 
            // labelProdava
            // 
            this.labelProdava.AutoSize = true;
            this.labelProdava.Location = new System.Drawing.Point(130, 108);
            this.labelProdava.Name = "labelProdava";
            this.labelProdava.Text = "Курс продава";
            // 
            // textProdava
            // 
            this.textProdava.Location = new System.Drawing.Point(133, 125);
            this.textProdava.Name = "textProdava";
            this.textProdava.Size = new System.Drawing.Size(119, 20);
            this.textProdava.TabIndex = 6;
            // 
            // labelKomentar
            // 
            this.labelKomentar.AutoSize = true;
            this.labelKomentar.Location = new System.Drawing.Point(9, 152);
            this.labelKomentar.Name = "labelKomentar";
            this.labelKomentar.Text = "Коментар";
            // 
            // textKomentar
            // 
            this.textKomentar.Location = new System.Drawing.Point(12, 168);
            this.textKomentar.Name = "textKomentar";
            this.textKomentar.Size = new System.Drawing.Size(240, 20);
            this.textKomentar.TabIndex = 7;
            // 
            // buttonEnter
            // 
            this.buttonEnter.Location = new System.Drawing.Point(10, 194);
            this.buttonEnter.Name = "buttonEnter";
            this.buttonEnter.Size = new System.Drawing.Size(56, 23);
            this.buttonEnter.TabIndex = 8;
            this.buttonEnter.Text = "Въведи";
            this.buttonEnter.UseVisualStyleBackColor = true;
            this.buttonEnter.Click += new System.EventHandler(this.buttonEnter_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(195, 194);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(57, 23);
            this.buttonCancel.TabIndex = 9;
            this.buttonCancel.Text = "Затвори";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // FiscKursoveZadai
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(264, 230);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonEnter);
            this.Controls.Add(this.textKomentar);
            this.Controls.Add(this.labelKomentar);
            this.Controls.Add(this.textProdava);
            this.Controls.Add(this.labelProdava);
            this.Controls.Add(this.textKupuva);
            this.Controls.Add(this.labelKupuva);
            this.Controls.Add(this.comboBox2);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.textbroi1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelDate);
            this.Controls.Add(this.dateTimePicker);
            this.Name = "FiscKursoveZadai";
            this.Text = "Валутни курсове за касовия бон";
            this.Load += new System.EventHandler(this.FiscKursoveZadai_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
