/*
 * Records a payment against a loan in a Windows Forms dialog, using ODBC queries and the DataManip
 * helpers. On load it fills the payment history grid and the currency and store lists. It shows
 * previous payments, the remaining sum and their total from the sel_sum_plashtaniq procedure, then
 * restores the last used store and kasa from a small config file. Changing the currency reloads
 * those figures; when no exchange rate exists for the chosen date, it offers a rate dialog and
 * stays disabled until formEnable runs on that dialog's close. The pay button checks the input,
 * inserts the payment, marks the loan settled when the whole remainder is paid, saves the store
 * and kasa choice, and closes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Odbc;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace EvteLin
{
	/// <summary>
	/// The dialog shares one connection, con, across handlers. Each handler opens and closes it
	/// itself, so handlers must not nest while it is open.
	/// </summary>
	public class ZaemPlashtaForm : Form
	{
		/// <summary>
		/// Keeps the calling SpravkaZaemi so it can be re-enabled when this dialog closes, whether
		/// by a button or by the window's own close.
		/// </summary>
		public ZaemPlashtaForm(SpravkaZaemi form)
		{
			this.InitializeComponent();
			this.parent = form;
		}

		/// <summary>
		/// Runs when the rate dialog closes. If any rate now links GlobalVars.Zaemi.val1 and val2
		/// in either direction, it reloads the totals for the selected currency as
		/// comboValuta_SelectedIndexChanged does; otherwise it clears the currency choice. This
		/// form was disabled while the rate dialog was open and is re-enabled in both cases.
		/// </summary>
		private void formEnable(object sender, FormClosedEventArgs e)
		{
			if (System.Convert.ToInt32(DataManip.SelectInt("select count(*) from valutni_kursove where pyrva_valuti_fk = '" + GlobalVars.Zaemi.val1 + "' and vtora_valuti_fk = '" + GlobalVars.Zaemi.val2 + "' or pyrva_valuti_fk = '" + GlobalVars.Zaemi.val2 + "' and vtora_valuti_fk = '" + GlobalVars.Zaemi.val1 + "'")) > 0)
			{
				// The procedure takes the account key, the currency key and the picker's date
				// text, and returns sum_plashtaniq and ostatyk in that currency.
				OdbcCommand command = new OdbcCommand(string.Concat(new object[]
				{
					"execute procedure sel_sum_plashtaniq('",
					GlobalVars.Zaemi.smetki_fk,
					"', '",
					DataManip.SelectInt64("select pk from valuti where iniciali = '" + sqlString(this.comboValuta.Text) + "'"),
					"', '",
					this.dateTimePicker.Text,
					"')"
				}), this.con);
				command.Connection.Open();
				OdbcDataReader odbcDataReader = command.ExecuteReader();
				odbcDataReader.Read();
				Convertirane convertirane = new Convertirane();
				this.textPredPlasht.Text = convertirane.doubleToMoney(System.Convert.ToDouble(odbcDataReader["sum_plashtaniq"]), 2);
				this.textOstSuma.Text = convertirane.doubleToMoney(System.Convert.ToDouble(odbcDataReader["ostatyk"]), 2);
				this.textSmetka.Text = convertirane.doubleToMoney(System.Convert.ToDouble(odbcDataReader["sum_plashtaniq"]) + System.Convert.ToDouble(odbcDataReader["ostatyk"]), 2);
				// Both amount fields start at the full remainder, so paying without editing the
				// amount settles the loan.
				this.textVBroi.Text = this.textOstSuma.Text;
				this.textPlashtSuma.Text = this.textOstSuma.Text;
				odbcDataReader.Close();
				command.Connection.Close();
			}
			else
			{
				// Setting -1 raises SelectedIndexChanged again, which ignores negative indexes, so
				// no second prompt appears.
				this.comboValuta.SelectedIndex = -1;
			}
			base.Enabled = true;
		}

		/// <summary>
		/// Formats with the current culture and swaps a comma separator for a dot, so 12,5 becomes
		/// "12.5".
		/// </summary>
		private string doubleToString(double chislo)
		{
			string text = System.Convert.ToString(chislo);
			return text.Replace(',', '.');
		}

		/// <summary>
		/// Replaces a dot with the current culture's decimal separator before parsing, so "12.50"
		/// parses as 12.5 whether the culture uses a dot or a comma. Convert.ToChar needs that
		/// separator to be exactly one character.
		/// </summary>
		private double stringToDouble(string str)
		{
			char c = System.Convert.ToChar(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
			return System.Convert.ToDouble(str.Replace('.', c));
		}

		/// <summary>
		/// Doubles single quotes so the value can sit inside a quoted SQL literal, and turns null
		/// into an empty string: a'b becomes a''b.
		/// </summary>
		private static string sqlString(string value)
		{
			return (value ?? "").Replace("'", "''");
		}

		private void ZaemPlashtaForm_Load(object sender, EventArgs e)
		{
			try
			{
				// The custom format fixes dateTimePicker.Text, which every query and procedure
				// call sends as the date, so it must be set before the first of them.
				this.dateTimePicker.CustomFormat = "dd.MM.yyyy";
				this.dateTimePicker.Format = DateTimePickerFormat.Custom;
				this.con.ConnectionString = GlobalVars.DataBase.conStr;
				OdbcDataAdapter odbcDataAdapter = new OdbcDataAdapter("", this.con);
				// Lists every payment recorded against the account of loan
				// GlobalVars.Zaemi.zaemPK, with date, amount and currency initials. Its row count
				// later numbers the next payment.
				odbcDataAdapter.SelectCommand.CommandText = "select a.data, a.suma, v.iniciali from plashtaniq a, smetki b, zaemi c, valuti v where a.smetki_fk = b.pk and c.smetki_fk = b.pk and a.valuti_fk = v.pk and c.pk = '" + GlobalVars.Zaemi.zaemPK + "'";
				DataSet dataSet = new DataSet();
				dataSet.Clear();
				odbcDataAdapter.SelectCommand.Connection.Open();
				odbcDataAdapter.Fill(dataSet, "plashtaniq");
				this.dataGridView1.DataSource = dataSet.Tables["plashtaniq"].DefaultView;
				this.dataGridView1.Columns[0].HeaderText = "Дата";
				this.dataGridView1.Columns[1].HeaderText = "Сума";
				this.dataGridView1.Columns[1].Width = 60;
				this.dataGridView1.Columns[2].HeaderText = "Вал.";
				this.dataGridView1.Columns[2].Width = 35;
				// Reuses the connection opened before the adapter's Fill, which leaves it open
				// because it was already open before the call.
				OdbcCommand odbcCommand = new OdbcCommand("select iniciali from valuti where is_del = '0'", this.con);
				OdbcDataReader odbcDataReader = odbcCommand.ExecuteReader();
				while (odbcDataReader.Read())
				{
					this.comboValuta.Items.Add((string)odbcDataReader["iniciali"]);
				}
				odbcDataReader.Close();
				// The first totals use the loan's own currency, GlobalVars.Zaemi.valuta, before
				// any currency is selected in the combo.
				odbcCommand.CommandText = string.Concat(new object[]
				{
					"execute procedure sel_sum_plashtaniq('",
					GlobalVars.Zaemi.smetki_fk,
					"', '",
					GlobalVars.Zaemi.valuta,
					"', '",
					this.dateTimePicker.Text,
					"')"
				});
				odbcDataReader = odbcCommand.ExecuteReader();
				odbcDataReader.Read();
				Convertirane convertirane = new Convertirane();
				this.textPredPlasht.Text = convertirane.doubleToMoney(System.Convert.ToDouble(odbcDataReader["sum_plashtaniq"]), 2);
				this.textOstSuma.Text = convertirane.doubleToMoney(System.Convert.ToDouble(odbcDataReader["ostatyk"]), 2);
				// The account total is previous plus remaining: 30 paid and 70 left give 100.
				this.textSmetka.Text = convertirane.doubleToMoney(System.Convert.ToDouble(odbcDataReader["sum_plashtaniq"]) + System.Convert.ToDouble(odbcDataReader["ostatyk"]), 2);
				this.textVBroi.Text = this.textOstSuma.Text;
				this.textPlashtSuma.Text = this.textOstSuma.Text;
				odbcDataReader.Close();
				odbcCommand.CommandText = "select reg_number, ime from magazini where is_del = '0'";
				odbcDataReader = odbcCommand.ExecuteReader();
				while (odbcDataReader.Read())
				{
					// Entries read "reg_number. ime". The text before the first ". " is what the
					// config file stores and what the pay button looks up, so "12. Name" yields
					// 12.
					this.comboMagazini.Items.Add((string)odbcDataReader["reg_number"] + ". " + (string)odbcDataReader["ime"]);
				}
				// The connection is closed before the selection loops below. Setting SelectedIndex
				// raises handlers that open con themselves, and Open on an already open connection
				// throws.
				odbcCommand.Connection.Close();
				// smetkaVal and smetkaValStr hold the key and initials of the loan's
				// razmer_valuti_fk currency. The currency handler compares against them and passes
				// the key to the rate dialog.
				this.smetkaVal = DataManip.SelectInt64("select z.razmer_valuti_fk from zaemi z where z.pk = '" + GlobalVars.Zaemi.zaemPK + "'");
				this.smetkaValStr = DataManip.SelectString("select v.iniciali from zaemi z, valuti v where z.razmer_valuti_fk = v.pk and z.pk = '" + GlobalVars.Zaemi.zaemPK + "'");
				int i = 0;
				while (i < this.comboValuta.Items.Count)
				{
					// Selects the entry whose key equals the loan's currency. This fires
					// comboValuta_SelectedIndexChanged, which can already ask for a missing rate
					// while the form is loading.
					if (GlobalVars.Zaemi.valuta == DataManip.SelectInt64("select pk from valuti where iniciali = '" + sqlString(this.comboValuta.Items[i].ToString()) + "'"))
					{
						this.comboValuta.SelectedIndex = i;
						break;
					}
					i++;
				}
				// The file holds a -Magazin line and a store reg number, then -Kasa and a kasa reg
				// number, as buttonPlati_Click writes them. If it is missing, StreamReader throws
				// and the catch shows the message, after every list has already been filled.
				StreamReader streamReader = new StreamReader("conf\\Plashtane.fennerel");
				string text;
				while ((text = streamReader.ReadLine()) != null)
				{
					// Selecting the store fills comboKasi through
					// comboMagazini_SelectedIndexChanged, so the kasa can only be restored when
					// the store line comes first and matches.
					if (text == "-Magazin")
					{
						text = streamReader.ReadLine();
						int j = 0;
						while (j < this.comboMagazini.Items.Count)
						{
							if (text == this.comboMagazini.Items[j].ToString().Substring(0, this.comboMagazini.Items[j].ToString().IndexOf(". ")))
							{
								this.comboMagazini.SelectedIndex = j;
								break;
							}
							j++;
						}
						// Reads the line after the store value, so the -Kasa check below sees it
						// in the same pass.
						text = streamReader.ReadLine();
					}
					if (text != null && text == "-Kasa")
					{
						text = streamReader.ReadLine();
						int j = 0;
						while (j < this.comboKasi.Items.Count)
						{
							if (text == this.comboKasi.Items[j].ToString().Substring(0, this.comboKasi.Items[j].ToString().IndexOf(". ")))
							{
								this.comboKasi.SelectedIndex = j;
								break;
							}
							j++;
						}
						text = streamReader.ReadLine();
					}
				}
				streamReader.Close();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Демо ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Re-enables the parent before closing; the FormClosed handler does the same again.
		/// </summary>
		private void buttonClose_Click(object sender, EventArgs e)
		{
			try
			{
				this.parent.Enabled = true;
				base.Close();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Демо ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Pays only when a currency is chosen, the amount is non-empty and not above the remaining
		/// sum, and a kasa is selected. comboKasi only has items once a store is chosen, so a
		/// selected kasa also means comboMagazini.Text has the "reg. name" form the insert splits
		/// on.
		/// </summary>
		private void buttonPlati_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.comboValuta.SelectedIndex != -1 && this.textVBroi.Text != "" && this.stringToDouble(this.textVBroi.Text) <= this.stringToDouble(this.textOstSuma.Text) && this.comboKasi.SelectedIndex > -1)
				{
					// RegExChecks.isStrMoney decides whether the amount's format is accepted; a
					// rejection shows the message below without storing anything.
					if (RegExChecks.isStrMoney(this.textVBroi.Text))
					{
						int num;
						// radioVbroi gives 1, radioSkarta 2 and radioBankTransfer 3; with none
						// checked it falls back to 1.
						if (this.radioVbroi.Checked)
						{
							num = 1;
						}
						else if (this.radioSkarta.Checked)
						{
							num = 2;
						}
						else if (this.radioBankTransfer.Checked)
						{
							num = 3;
						}
						else
						{
							num = 1;
						}
						// Inserts the generated pk and reg values, the account key, the picker
						// date, the current time, and the next ordinal: grid rows plus one, so two
						// earlier payments give 3. It also stores the method, the amount with a
						// dot separator, and the keys of the kasa, user, currency and store, each
						// looked up from its displayed text.
						DataManip.EditRecord(string.Concat(new object[]
						{
							"insert into plashtaniq values('",
							DataManip.pkGen("plashtaniq"),
							"', '0', '",
							DataManip.regGen("plashtaniq"),
							"', '",
							GlobalVars.Zaemi.smetki_fk,
							"', null, '",
							this.dateTimePicker.Text,
							"', '",
							DateTime.Now.ToString("HH:mm:ss"),
							"', '",
							this.dataGridView1.Rows.Count + 1,
							"', '",
							num,
							"', '",
							sqlString(this.textVBroi.Text.Replace(',', '.')),
							"', '",
							DataManip.SelectInt64("select pk from kasi where reg_number = '" + sqlString(this.comboKasi.Text.Substring(0, this.comboKasi.Text.IndexOf(". "))) + "'"),
							"', '",
							DataManip.SelectInt64("select pk from potrebiteli where \"USER\" = '" + (GlobalVars.potrebiteli.UserName ?? "").Replace("'", "''") + "'"),
							"', '",
							DataManip.SelectInt64("select pk from valuti where iniciali = '" + sqlString(this.comboValuta.Text) + "'"),
							"', '",
							DataManip.SelectInt64("select pk from magazini where reg_number = '" + sqlString(this.comboMagazini.Text.Substring(0, this.comboMagazini.Text.IndexOf(". "))) + "'"),
							"', null)"
						}));
						// Once the payment is stored, the loan and its account are marked settled
						// when the typed amount equals the remaining sum: "70" against "70.00"
						// settles it too.
						if (this.stringToDouble(this.textVBroi.Text) == this.stringToDouble(this.textPlashtSuma.Text))
						{
							DataManip.EditRecord("update zaemi set vyrnat = '1' where pk = '" + GlobalVars.Zaemi.zaemPK + "'");
							DataManip.EditRecord("update smetki set platena = '1' where pk = '" + GlobalVars.Zaemi.smetki_fk + "'");
						}
						MessageBox.Show("Плащането е извършено.");

						// Saves the store and kasa reg numbers in the order ZaemPlashtaForm_Load
						// reads them, so the next payment starts with the same choices.
						StreamWriter streamWriter = new StreamWriter("conf\\Plashtane.fennerel");
						streamWriter.WriteLine("-Magazin");
						streamWriter.WriteLine(this.comboMagazini.Text.Substring(0, this.comboMagazini.Text.IndexOf(". ")));
						streamWriter.WriteLine("-Kasa");
						streamWriter.WriteLine(this.comboKasi.Text.Substring(0, this.comboKasi.Text.IndexOf(". ")));
						streamWriter.Close();

						this.parent.Enabled = true;
						base.Close();
						return;
					}
					MessageBox.Show("Стойността в полето сума е неправилно, моля въведете цяло или дробно число, с най-много две цифри след десеттичната запетая.", "Демо Системи", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				else
				{
					// These checks run independently, so one click can show several messages.
					if (this.comboValuta.Text == "")
					{
						MessageBox.Show("Не сте въвели валутата.", "Демо Системи", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					if (this.textVBroi.Text == "")
					{
						MessageBox.Show("Въведете сума за плащане.", "Демо Системи", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					if (this.stringToDouble(this.textVBroi.Text) > this.stringToDouble(this.textPlashtSuma.Text))
					{
						MessageBox.Show("Моля въведете сума между 0.01 и " + this.textPlashtSuma.Text + ".", "Демо Системи", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					if (this.comboKasi.SelectedIndex == -1)
					{
						MessageBox.Show("Моля въведете касата, в която ще бъде извършено плащането.", "Демо Системи", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Демо ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Ignores -1, which clearing the selection produces. A currency other than smetkaValStr
		/// needs a rate on the picker's date in either direction, with all three rows not deleted.
		/// The flag ends true when such a rate exists or the currency is the loan's own.
		/// </summary>
		private void comboValuta_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.comboValuta.SelectedIndex > -1)
			{
				bool flag;
				if (this.smetkaValStr != this.comboValuta.Text)
				{
					flag = !(System.Convert.ToInt32(DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and b.iniciali = '" + sqlString(this.comboValuta.Text) + "' and c.iniciali ='" + sqlString(this.smetkaValStr) + "'and a.data = '" + this.dateTimePicker.Text + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'")) == 0);
					if (!flag)
					{
						flag = !(System.Convert.ToInt32(DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + sqlString(this.comboValuta.Text) + "' and b.iniciali ='" + sqlString(this.smetkaValStr) + "'and a.data = '" + this.dateTimePicker.Text + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'")) == 0);
					}
				}
				else
				{
					flag = true;
				}
				if (!flag)
				{
					// On Yes the rate dialog opens non-modally and this form is disabled;
					// formEnable finishes the work when that dialog closes. On No the selection is
					// cleared.
					if (MessageBox.Show("Избрали сте да платите във валута, за която няма зададен курс. Бихте ли искали да го въведете?", "Демо ERP", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						// These globals pass the currency pair to the rate dialog (which reads
						// it from GlobalVars.Dostavki, as for the other screens that open it) and
						// are read back in formEnable once it closes.
						GlobalVars.Zaemi.val1 = GlobalVars.Dostavki.val1 = this.smetkaVal;
						GlobalVars.Zaemi.val2 = GlobalVars.Dostavki.val2 = DataManip.SelectInt64("select pk from valuti where iniciali = '" + sqlString(this.comboValuta.Text) + "'");
						DostValKursoveZadai zaemValKursoveZadai = new DostValKursoveZadai();
						zaemValKursoveZadai.Show();
						zaemValKursoveZadai.FormClosed += new FormClosedEventHandler(this.formEnable);
						base.Enabled = false;
						return;
					}
					this.comboValuta.SelectedIndex = -1;
					return;
				}
				else
				{
					// With a usable rate the totals are reloaded in the chosen currency, which
					// resets both amount fields to the new remainder.
					OdbcCommand odbcCommand = new OdbcCommand(string.Concat(new object[]
					{
						"execute procedure sel_sum_plashtaniq('",
						GlobalVars.Zaemi.smetki_fk,
						"', '",
						DataManip.SelectInt64("select pk from valuti where iniciali = '" + sqlString(this.comboValuta.Text) + "'"),
						"', '",
						this.dateTimePicker.Text,
						"')"
					}), this.con);
					odbcCommand.Connection.Open();
					OdbcDataReader odbcDataReader = odbcCommand.ExecuteReader();
					odbcDataReader.Read();
					Convertirane convertirane = new Convertirane();
					this.textPredPlasht.Text = convertirane.doubleToMoney(System.Convert.ToDouble(odbcDataReader["sum_plashtaniq"]), 2);
					this.textOstSuma.Text = convertirane.doubleToMoney(System.Convert.ToDouble(odbcDataReader["ostatyk"]), 2);
					this.textSmetka.Text = convertirane.doubleToMoney(System.Convert.ToDouble(odbcDataReader["sum_plashtaniq"]) + System.Convert.ToDouble(odbcDataReader["ostatyk"]), 2);
					this.textVBroi.Text = this.textOstSuma.Text;
					this.textPlashtSuma.Text = this.textOstSuma.Text;
					odbcDataReader.Close();
					odbcCommand.Connection.Close();
					return;
				}
			}
		}

		/// <summary>
		/// Re-enables the parent however the window is closed, including from the title bar.
		/// </summary>
		private void ZaemPlashtaForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			this.parent.Enabled = true;
		}

		/// <summary>
		/// Any chosen store refills comboKasi with every kasa not deleted, as "reg_number. nomer".
		/// The query itself does not depend on which store is chosen.
		/// </summary>
		private void comboMagazini_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				if (this.comboMagazini.SelectedIndex > -1)
				{
					this.comboKasi.Items.Clear();
					OdbcCommand odbcCommand = new OdbcCommand("select reg_number, nomer from kasi where is_del = '0'", this.con);
					odbcCommand.Connection.Open();
					OdbcDataReader odbcDataReader = odbcCommand.ExecuteReader();
					while (odbcDataReader.Read())
					{
						this.comboKasi.Items.Add((string)odbcDataReader["reg_number"] + ". " + (int)odbcDataReader["nomer"]);
					}
					odbcDataReader.Close();
					odbcCommand.Connection.Close();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Демо ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls and wires the handlers. Among the amount boxes only textVBroi is
		/// editable, limited to 15 characters, and radioVbroi starts checked.
		/// </summary>
		private void InitializeComponent()
		{
			DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ZaemPlashtaForm));
			this.dateTimePicker = new DateTimePicker();
			this.label1 = new Label();
			this.dataGridView1 = new DataGridView();
			this.label2 = new Label();
			this.groupBox1 = new GroupBox();
			this.label5 = new Label();
			this.textOstSuma = new TextBox();
			this.textSmetka = new TextBox();
			this.textPredPlasht = new TextBox();
			this.label4 = new Label();
			this.label3 = new Label();
			this.groupBox2 = new GroupBox();
			this.label8 = new Label();
			this.label7 = new Label();
			this.label6 = new Label();
			this.textResto = new TextBox();
			this.textVBroi = new TextBox();
			this.textPlashtSuma = new TextBox();
			this.buttonPlati = new Button();
			this.buttonClose = new Button();
			this.comboValuta = new ComboBox();
			this.label9 = new Label();
			this.radioVbroi = new RadioButton();
			this.radioSkarta = new RadioButton();
			this.radioBankTransfer = new RadioButton();
			this.con = new OdbcConnection();
			this.comboMagazini = new ComboBox();
			this.comboKasi = new ComboBox();
			this.label10 = new Label();
			this.label11 = new Label();
			((ISupportInitialize)this.dataGridView1).BeginInit();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			base.SuspendLayout();
			this.dateTimePicker.Location = new Point(45, 6);
			this.dateTimePicker.Name = "dateTimePicker";
			this.dateTimePicker.Size = new Size(91, 20);
			this.dateTimePicker.TabIndex = 1;
			this.label1.AutoSize = true;
			this.label1.Location = new Point(9, 9);
			this.label1.Name = "label1";
			this.label1.Size = new Size(33, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Дата";
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle.BackColor = SystemColors.Control;
			dataGridViewCellStyle.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204);
			dataGridViewCellStyle.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle.WrapMode = DataGridViewTriState.True;
			this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle;
			this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = SystemColors.Window;
			dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204);
			dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
			this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
			this.dataGridView1.Location = new Point(9, 118);
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.ReadOnly = true;
			dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = SystemColors.Control;
			dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204);
			dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
			this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.dataGridView1.Size = new Size(264, 86);
			this.dataGridView1.TabIndex = 6;
			this.label2.AutoSize = true;
			this.label2.Location = new Point(6, 102);
			this.label2.Name = "label2";
			this.label2.Size = new Size(107, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "Предишни плащаня";
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.textOstSuma);
			this.groupBox1.Controls.Add(this.textSmetka);
			this.groupBox1.Controls.Add(this.textPredPlasht);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Location = new Point(9, 210);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(127, 145);
			this.groupBox1.TabIndex = 4;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Текущо състояние";
			this.label5.AutoSize = true;
			this.label5.Location = new Point(6, 103);
			this.label5.Name = "label5";
			this.label5.Size = new Size(87, 13);
			this.label5.TabIndex = 2;
			this.label5.Text = "Оставаща сума";
			this.textOstSuma.Enabled = false;
			this.textOstSuma.Location = new Point(6, 119);
			this.textOstSuma.Name = "textOstSuma";
			this.textOstSuma.Size = new Size(115, 20);
			this.textOstSuma.TabIndex = 5;
			this.textSmetka.Enabled = false;
			this.textSmetka.Location = new Point(6, 38);
			this.textSmetka.Name = "textSmetka";
			this.textSmetka.Size = new Size(115, 20);
			this.textSmetka.TabIndex = 3;
			this.textPredPlasht.Enabled = false;
			this.textPredPlasht.Location = new Point(6, 77);
			this.textPredPlasht.Name = "textPredPlasht";
			this.textPredPlasht.Size = new Size(115, 20);
			this.textPredPlasht.TabIndex = 4;
			this.label4.AutoSize = true;
			this.label4.Location = new Point(6, 61);
			this.label4.Name = "label4";
			this.label4.Size = new Size(113, 13);
			this.label4.TabIndex = 1;
			this.label4.Text = "Предишни плащания";
			this.label3.AutoSize = true;
			this.label3.Location = new Point(3, 21);
			this.label3.Name = "label3";
			this.label3.Size = new Size(45, 13);
			this.label3.TabIndex = 0;
			this.label3.Text = "Сметка";
			this.groupBox2.Controls.Add(this.label8);
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Controls.Add(this.textResto);
			this.groupBox2.Controls.Add(this.textVBroi);
			this.groupBox2.Controls.Add(this.textPlashtSuma);
			this.groupBox2.Location = new Point(142, 210);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new Size(131, 145);
			this.groupBox2.TabIndex = 0;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Плащане";
			this.label8.AutoSize = true;
			this.label8.Location = new Point(6, 103);
			this.label8.Name = "label8";
			this.label8.Size = new Size(37, 13);
			this.label8.TabIndex = 5;
			this.label8.Text = "Ресто";
			this.label7.AutoSize = true;
			this.label7.Location = new Point(6, 64);
			this.label7.Name = "label7";
			this.label7.Size = new Size(41, 13);
			this.label7.TabIndex = 4;
			this.label7.Text = "В брой";
			this.label6.AutoSize = true;
			this.label6.Location = new Point(6, 22);
			this.label6.Name = "label6";
			this.label6.Size = new Size(33, 13);
			this.label6.TabIndex = 3;
			this.label6.Text = "Сума";
			this.textResto.Enabled = false;
			this.textResto.Location = new Point(6, 119);
			this.textResto.Name = "textResto";
			this.textResto.Size = new Size(119, 20);
			this.textResto.TabIndex = 2;
			this.textVBroi.Location = new Point(6, 80);
			this.textVBroi.MaxLength = 15;
			this.textVBroi.Name = "textVBroi";
			this.textVBroi.Size = new Size(119, 20);
			this.textVBroi.TabIndex = 7;
			this.textPlashtSuma.Enabled = false;
			this.textPlashtSuma.Location = new Point(6, 38);
			this.textPlashtSuma.Name = "textPlashtSuma";
			this.textPlashtSuma.Size = new Size(119, 20);
			this.textPlashtSuma.TabIndex = 0;
			this.buttonPlati.Image = Properties.Resources.money4;
			this.buttonPlati.ImageAlign = ContentAlignment.MiddleLeft;
			this.buttonPlati.Location = new Point(9, 361);
			this.buttonPlati.Name = "buttonPlati";
			this.buttonPlati.Size = new Size(93, 33);
			this.buttonPlati.TabIndex = 8;
			this.buttonPlati.Text = "Извърши ";
			this.buttonPlati.TextAlign = ContentAlignment.MiddleRight;
			this.buttonPlati.UseVisualStyleBackColor = true;
			this.buttonPlati.Click += new EventHandler(this.buttonPlati_Click);
			this.buttonClose.Image = Properties.Resources.delete;
			this.buttonClose.ImageAlign = ContentAlignment.MiddleLeft;
			this.buttonClose.Location = new Point(188, 361);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new Size(85, 33);
			this.buttonClose.TabIndex = 9;
			this.buttonClose.Text = "Затвори   ";
			this.buttonClose.TextAlign = ContentAlignment.MiddleRight;
			this.buttonClose.UseVisualStyleBackColor = true;
			this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
			this.comboValuta.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboValuta.FormattingEnabled = true;
			this.comboValuta.Location = new Point(208, 6);
			this.comboValuta.Name = "comboValuta";
			this.comboValuta.Size = new Size(65, 21);
			this.comboValuta.TabIndex = 2;
			this.comboValuta.SelectedIndexChanged += new EventHandler(this.comboValuta_SelectedIndexChanged);
			this.label9.AutoSize = true;
			this.label9.Location = new Point(160, 9);
			this.label9.Name = "label9";
			this.label9.Size = new Size(42, 13);
			this.label9.TabIndex = 8;
			this.label9.Text = "Валута";
			this.radioVbroi.AutoSize = true;
			this.radioVbroi.Checked = true;
			this.radioVbroi.Location = new Point(12, 32);
			this.radioVbroi.Name = "radioVbroi";
			this.radioVbroi.Size = new Size(59, 17);
			this.radioVbroi.TabIndex = 3;
			this.radioVbroi.TabStop = true;
			this.radioVbroi.Text = "В брой";
			this.radioVbroi.UseVisualStyleBackColor = true;
			this.radioSkarta.AutoSize = true;
			this.radioSkarta.Location = new Point(77, 32);
			this.radioSkarta.Name = "radioSkarta";
			this.radioSkarta.Size = new Size(64, 17);
			this.radioSkarta.TabIndex = 4;
			this.radioSkarta.Text = "С карта";
			this.radioSkarta.UseVisualStyleBackColor = true;
			this.radioBankTransfer.AutoSize = true;
			this.radioBankTransfer.Location = new Point(147, 32);
			this.radioBankTransfer.Name = "radioBankTransfer";
			this.radioBankTransfer.Size = new Size(102, 17);
			this.radioBankTransfer.TabIndex = 5;
			this.radioBankTransfer.Text = "Банк трансфер";
			this.radioBankTransfer.UseVisualStyleBackColor = true;
			this.comboMagazini.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboMagazini.FormattingEnabled = true;
			this.comboMagazini.Location = new Point(9, 75);
			this.comboMagazini.Name = "comboMagazini";
			this.comboMagazini.Size = new Size(153, 21);
			this.comboMagazini.TabIndex = 10;
			this.comboMagazini.SelectedIndexChanged += new EventHandler(this.comboMagazini_SelectedIndexChanged);
			this.comboKasi.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboKasi.FormattingEnabled = true;
			this.comboKasi.Location = new Point(168, 75);
			this.comboKasi.Name = "comboKasi";
			this.comboKasi.Size = new Size(105, 21);
			this.comboKasi.TabIndex = 11;
			this.label10.AutoSize = true;
			this.label10.Location = new Point(9, 59);
			this.label10.Name = "label10";
			this.label10.Size = new Size(57, 13);
			this.label10.TabIndex = 12;
			this.label10.Text = "Магазини";
			this.label11.AutoSize = true;
			this.label11.Location = new Point(165, 59);
			this.label11.Name = "label11";
			this.label11.Size = new Size(32, 13);
			this.label11.TabIndex = 13;
			this.label11.Text = "Каса";
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(288, 401);
			base.Controls.Add(this.label11);
			base.Controls.Add(this.label10);
			base.Controls.Add(this.comboKasi);
			base.Controls.Add(this.comboMagazini);
			base.Controls.Add(this.radioBankTransfer);
			base.Controls.Add(this.radioSkarta);
			base.Controls.Add(this.radioVbroi);
			base.Controls.Add(this.label9);
			base.Controls.Add(this.comboValuta);
			base.Controls.Add(this.buttonClose);
			base.Controls.Add(this.buttonPlati);
			base.Controls.Add(this.groupBox2);
			base.Controls.Add(this.groupBox1);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.dataGridView1);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.dateTimePicker);
			base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
			base.Name = "ZaemPlashtaForm";
			this.Text = "Плащане към заем";
			base.Load += new EventHandler(this.ZaemPlashtaForm_Load);
			base.FormClosed += new FormClosedEventHandler(this.ZaemPlashtaForm_FormClosed);
			((ISupportInitialize)this.dataGridView1).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		/// <summary>
		/// Re-enabled on each close path: the close button, a completed payment and FormClosed.
		/// </summary>
		private SpravkaZaemi parent;

		/// <summary>
		/// Passed to the rate dialog as val1 when a rate is missing.
		/// </summary>
		private long smetkaVal;

		/// <summary>
		/// Compared with the selected currency's initials to decide whether a rate is needed.
		/// </summary>
		private string smetkaValStr;

		private DateTimePicker dateTimePicker;

		private Label label1;

		private DataGridView dataGridView1;

		private Label label2;

		private GroupBox groupBox1;

		private TextBox textOstSuma;

		private TextBox textPredPlasht;

		private TextBox textSmetka;

		private Label label5;

		private Label label4;

		private Label label3;

		private GroupBox groupBox2;

		private TextBox textPlashtSuma;

		private Label label8;

		private Label label7;

		private Label label6;

		private TextBox textResto;

		private TextBox textVBroi;

		private Button buttonPlati;

		private Button buttonClose;

		private ComboBox comboValuta;

		private Label label9;

		private RadioButton radioVbroi;

		private RadioButton radioSkarta;

		private RadioButton radioBankTransfer;

		/// <summary>
		/// Opened and closed by each handler in turn; its connection string is set in
		/// ZaemPlashtaForm_Load.
		/// </summary>
		private OdbcConnection con;

		private ComboBox comboMagazini;

		private ComboBox comboKasi;

		private Label label10;

		private Label label11;

		private IContainer components = null;
	}
}
