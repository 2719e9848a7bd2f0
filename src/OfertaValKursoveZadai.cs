/*
 * Enters one exchange-rate row into valutni_kursove. On load, both currency drop-downs are filled
 * from valuti and preselected from GlobalVars.Oferti.val2 and val1. On Enter, the inputs are
 * validated and the insert is built from generated pk and reg values, currency pks looked up by
 * initials, the current user's pk, rabMqstoNomer, and five positional parameters. A successful
 * insert closes the form. A validation failure shows a message and leaves the form open.
 * Exceptions are caught and shown in a message box.
 */
using System.Windows.Forms;
using System;
using System.ComponentModel;
using System.Data.Odbc;

namespace EvteLin
{
    public class OfertaValKursoveZadai : System.Windows.Forms.Form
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
        private Label labelInfo;
        private IContainer components = null;

        public OfertaValKursoveZadai()
        {
            this.InitializeComponent();
        }

        private void buttonEnter_Click(object sender, EventArgs e)
        {
            try
            {
                // Proceeds only when both currencies are chosen, a count is given, and at least
                // one of the buy or sell rates is filled. Otherwise only an empty count or two
                // empty rates produce a message. A missing currency with the other fields filled
                // shows nothing.
                if (this.comboBox1.SelectedIndex > -1 && this.comboBox2.SelectedIndex > -1 && this.textbroi1.Text != "" && (this.textKupuva.Text != "" || this.textProdava.Text != ""))
                {
                    // When a check fails, the chain below reports only the first failure, in the
                    // order count, buy rate, sell rate.
                    if (RegExChecks.isStrInteger(this.textbroi1.Text) && RegExChecks.isStrNumber(this.textKupuva.Text) && RegExChecks.isStrNumber(this.textProdava.Text))
                    {
                        // The outer guard ensures at least one rate is filled, so at most one box
                        // is empty and the else-if covers both cases. For example, an empty buy
                        // rate with a sell rate of 1.95 stores buy as "0". The zero stays in the
                        // textbox even if the insert later fails.
                        if (this.textKupuva.Text == "")
                        {
                            this.textKupuva.Text = "0";
                        }
                        else if (this.textProdava.Text == "")
                        {
                            this.textProdava.Text = "0";
                        }
                        Convertirane convertirane = new Convertirane();
                        OdbcConnection odbcConnection = new OdbcConnection(GlobalVars.DataBase.conStr);
                        OdbcCommand odbcCommand = new OdbcCommand();
                        odbcCommand.Connection = odbcConnection;
                        // Currency pks are found by the initials shown in each combo. The user pk
                        // is found by GlobalVars.potrebiteli.UserName. Single quotes in these
                        // values are doubled before they are placed in the SQL text.
                        odbcCommand.CommandText = string.Concat(new object[]
                        {
                            "insert into valutni_kursove values ('",
                            DataManip.pkGen("valutni_kursove"),
                            "', '0', '",
                            DataManip.regGen("valutni_kursove"),
                            "', ?, '",
                            DataManip.SelectInt64("select pk from valuti where iniciali = '" + this.comboBox1.Text.Replace("'", "''") + "'"),
                            "', '",
                            DataManip.SelectInt64("select pk from valuti where iniciali = '" + this.comboBox2.Text.Replace("'", "''") + "'"),
                            "', ?, ?, ?, '1', null, null, ?, '",
                            Convert.ToString(DataManip.SelectInt64("select pk from potrebiteli where \"USER\" = '" + GlobalVars.potrebiteli.UserName.Replace("'", "''") + "'")),
                            "', '",
                            Convert.ToString(GlobalVars.Oferti.rabMqstoNomer),
                            "', null)"
                        });
                        // ODBC binds the ? markers by position, so the @ names have no effect. The
                        // calls must stay in the order date, buy, sell, count, comment to match
                        // the markers in the SQL. The date is the picker text in the dd.MM.yyyy
                        // format set on load.
                        odbcCommand.Parameters.AddWithValue("@data", this.dateTimePicker.Text);
                        // Commas become dots, so "1,9558" is sent as "1.9558".
                        odbcCommand.Parameters.AddWithValue("@kupuva", this.textKupuva.Text.Replace(",", "."));
                        odbcCommand.Parameters.AddWithValue("@prodava", this.textProdava.Text.Replace(",", "."));
                        odbcCommand.Parameters.AddWithValue("@broi", this.textbroi1.Text);
                        odbcCommand.Parameters.AddWithValue("@komentar", this.textKomentar.Text);
                        odbcCommand.Connection.Open();
                        // Runs the insert and ignores the returned value. If it throws, the catch
                        // shows the message and the form stays open.
                        odbcCommand.ExecuteScalar();
                        odbcCommand.Connection.Close();
                        // Reached only after the insert succeeds.
                        this.Close();
                    }
                    else if (!RegExChecks.isStrInteger(this.textbroi1.Text))
                    {
                        MessageBox.Show("Стойността за брой не вие вярна.", "Бета Системи", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else if (!RegExChecks.isStrNumber(this.textKupuva.Text))
                    {
                        MessageBox.Show("Стойността за курс купува не ви е вярна. Моля въведете цяло или дробно число.", "Бета Системи", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else if (!RegExChecks.isStrNumber(this.textProdava.Text))
                    {
                        MessageBox.Show("Стойността за курс продава не ви е вярна. Моля въведете цяло или дробно число.", "Бета Системи", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else if (this.textbroi1.Text == "")
                {
                    MessageBox.Show("Моля въведете бройката, за която искате да се разменя главната валута.", "Бета Системи", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (this.textKupuva.Text == "" && this.textProdava.Text == "")
                {
                    MessageBox.Show("Моля въведете курс купува, или курс продава за валутите.", "Бета Системи", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Бета ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void OfertaValKursoveZadai_Load(object sender, EventArgs e)
        {
            try
            {
                // Fixes the date text that is later sent as the insert's date parameter.
                this.dateTimePicker.CustomFormat = "dd.MM.yyyy";
                this.dateTimePicker.Format = DateTimePickerFormat.Custom;
                OdbcDataReader odbcDataReader;
                OdbcConnection odbcConnection = new OdbcConnection(GlobalVars.DataBase.conStr);
                OdbcCommand odbcCommand = new OdbcCommand();
                odbcCommand.CommandText = "Select iniciali from valuti";
                odbcCommand.Connection = odbcConnection;
                odbcCommand.Connection.Open();
                odbcDataReader = odbcCommand.ExecuteReader();
                // Both combos receive the same initials in the same order, so an index in one
                // refers to the same currency in the other.
                while (odbcDataReader.Read())
                {
                    this.comboBox1.Items.Add((string)odbcDataReader["iniciali"]);
                    this.comboBox2.Items.Add((string)odbcDataReader["iniciali"]);
                }
                // The reader and connection are closed before the SelectString lookups below run.
                odbcDataReader.Close();
                odbcCommand.Connection.Close();
                string text = DataManip.SelectString("select iniciali from valuti where pk = '" + GlobalVars.Oferti.val1 + "'");
                string text2 = DataManip.SelectString("select iniciali from valuti where pk = '" + GlobalVars.Oferti.val2 + "'");
                // comboBox1 is preselected with the currency of val2, and comboBox2 with the
                // currency of val1. If no initials match, the combo stays unselected.
                for (int i = 0; i < this.comboBox1.Items.Count; i++)
                {
                    if (this.comboBox1.Items[i].ToString() == text2)
                    {
                        this.comboBox1.SelectedIndex = i;
                        break;
                    }
                }
                for (int j = 0; j < this.comboBox2.Items.Count; j++)
                {
                    // Reads comboBox1's items to find the index for comboBox2. This gives the
                    // right index because both lists hold identical items.
                    if (this.comboBox1.Items[j].ToString() == text)
                    {
                        this.comboBox2.SelectedIndex = j;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Бета ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void labelInfo_Click(object sender, EventArgs e)
        {
        }

        private void OfertaValKursoveZadai_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OfertaValKursoveZadai));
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
            this.labelInfo = new System.Windows.Forms.Label();
            base.SuspendLayout();
            this.dateTimePicker.Location = new System.Drawing.Point(12, 31);
            this.dateTimePicker.Name = "dateTimePicker";
            this.dateTimePicker.Size = new System.Drawing.Size(78, 20);
            this.dateTimePicker.TabIndex = 1;
            this.labelDate.AutoSize = true;
            this.labelDate.Location = new System.Drawing.Point(12, 15);
            this.labelDate.Name = "labelDate";
            this.labelDate.Size = new System.Drawing.Size(33, 13);
            this.labelDate.TabIndex = 1;
            this.labelDate.Text = "Дата";
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 74);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Цена за";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(164, 74);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(13, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "в";
            this.textbroi1.Location = new System.Drawing.Point(66, 71);
            this.textbroi1.Name = "textbroi1";
            this.textbroi1.Size = new System.Drawing.Size(38, 20);
            this.textbroi1.TabIndex = 2;
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(110, 71);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(48, 21);
            this.comboBox1.TabIndex = 3;
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new System.Drawing.Point(183, 71);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(50, 21);
            this.comboBox2.TabIndex = 4;
            this.labelKupuva.AutoSize = true;
            this.labelKupuva.Location = new System.Drawing.Point(9, 108);
            this.labelKupuva.Name = "labelKupuva";
            this.labelKupuva.Size = new System.Drawing.Size(68, 13);
            this.labelKupuva.TabIndex = 7;
            this.labelKupuva.Text = "Курс купува";
            this.textKupuva.Location = new System.Drawing.Point(12, 125);
            this.textKupuva.Name = "textKupuva";
            this.textKupuva.Size = new System.Drawing.Size(115, 20);
            this.textKupuva.TabIndex = 5;
            this.labelProdava.AutoSize = true;
            this.labelProdava.Location = new System.Drawing.Point(130, 108);
            this.labelProdava.Name = "labelProdava";
            this.labelProdava.Size = new System.Drawing.Size(76, 13);
            this.labelProdava.TabIndex = 9;
            this.labelProdava.Text = "Курс продава";
            this.textProdava.Location = new System.Drawing.Point(133, 124);
            this.textProdava.Name = "textProdava";
            this.textProdava.Size = new System.Drawing.Size(119, 20);
            this.textProdava.TabIndex = 6;
            this.labelKomentar.AutoSize = true;
            this.labelKomentar.Location = new System.Drawing.Point(9, 152);
            this.labelKomentar.Name = "labelKomentar";
            this.labelKomentar.Size = new System.Drawing.Size(57, 13);
            this.labelKomentar.TabIndex = 11;
            this.labelKomentar.Text = "Коментар";
            this.textKomentar.Location = new System.Drawing.Point(12, 168);
            this.textKomentar.Name = "textKomentar";
            this.textKomentar.Size = new System.Drawing.Size(240, 20);
            this.textKomentar.TabIndex = 7;
            this.buttonEnter.Location = new System.Drawing.Point(10, 194);
            this.buttonEnter.Name = "buttonEnter";
            this.buttonEnter.Size = new System.Drawing.Size(56, 23);
            this.buttonEnter.TabIndex = 8;
            this.buttonEnter.Text = "Въведи";
            this.buttonEnter.UseVisualStyleBackColor = true;
            this.buttonEnter.Click += new System.EventHandler(this.buttonEnter_Click);
            this.buttonCancel.Location = new System.Drawing.Point(195, 194);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(57, 23);
            this.buttonCancel.TabIndex = 9;
            this.buttonCancel.Text = "Затвори";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            this.labelInfo.AutoSize = true;
            this.labelInfo.Location = new System.Drawing.Point(107, 15);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(0, 13);
            this.labelInfo.TabIndex = 15;
            this.labelInfo.Click += new System.EventHandler(this.labelInfo_Click);
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(264, 244);
            base.Controls.Add(this.labelInfo);
            base.Controls.Add(this.buttonCancel);
            base.Controls.Add(this.buttonEnter);
            base.Controls.Add(this.textKomentar);
            base.Controls.Add(this.labelKomentar);
            base.Controls.Add(this.textProdava);
            base.Controls.Add(this.labelProdava);
            base.Controls.Add(this.textKupuva);
            base.Controls.Add(this.labelKupuva);
            base.Controls.Add(this.comboBox2);
            base.Controls.Add(this.comboBox1);
            base.Controls.Add(this.textbroi1);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.labelDate);
            base.Controls.Add(this.dateTimePicker);
            base.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            base.MaximumSize = new System.Drawing.Size(280, 282);
            base.MinimumSize = new System.Drawing.Size(280, 282);
            base.Name = "OfertaValKursoveZadai";
            this.Text = "Валутни курсове";
            base.Load += new System.EventHandler(this.OfertaValKursoveZadai_Load);
            base.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OfertaValKursoveZadai_FormClosed);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
