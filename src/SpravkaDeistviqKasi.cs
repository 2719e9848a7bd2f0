/*
 * Builds a till turnover report on a form. On load, the combo box gets a "Без" entry followed by
 * one "reg_number. name" line per till not marked deleted. Picking a till sets kasa_fk, and the
 * report button uses the radio buttons to choose one of three database procedures. It binds the
 * first result table to the grid, renames and sizes the columns, and then reapplies the rounding
 * format. The print and delete menu items act on the grid's current row and read its cells by
 * position, so they rely on the column layout of the report last loaded.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.Odbc;

namespace EvteLin
{
	public partial class SpravkaDeistviqKasi : Form
	{
		DataSet DS = new DataSet();
		/// <summary>
		/// Key of the chosen till, written only by comboBox1_SelectedIndexChanged and read by
		/// buttonMake_Click; it starts at 0, the "none chosen" value.
		/// </summary>
		long kasa_fk = 0;

		public SpravkaDeistviqKasi()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}

		void SpravkaDeistviqKasi_Load(object sender, EventArgs e)
		{
			comboBox1.Items.Add("Без");
			comboBox1.SelectedIndex = 0;
			// Till lines are added after "Без", so they start at index 1, which is what
			// comboBox1_SelectedIndexChanged relies on.
			foreach (string str in DataManip.arrString("select k.reg_number||'. '||k.ime kasa from kasi k where k.is_del=0")) {
				comboBox1.Items.Add(str);
			}
		}
		
		/// <summary>
		/// Each click creates a new connection, adapter and data set, so the grid is rebound to
		/// fresh results rather than appended to.
		/// </summary>
		void buttonMake_Click(object sender, EventArgs e)
		{
			try {
				OdbcConnection conn = new OdbcConnection(GlobalVars.DataBase.conStr);
				OdbcCommand command = new OdbcCommand("", conn);
				OdbcDataAdapter DA = new OdbcDataAdapter("", conn);
				DataSet DS = new DataSet();
				
				// kasa_fk is the key comboBox1_SelectedIndexChanged took from the chosen till; the
				// "Без" entry added first on load leaves 0, so 0 means no register was chosen.
				if (kasa_fk == 0) {
					MessageBox.Show("Mоля избере за коя каса искате да направите справката!", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				// Collects the argument list for DEISTVIQ_S_KASI, writing SQL null for each picker
				// left unchecked; for example, a checked date, an unchecked time and till 3 give
				// "'<dd.MM.yyyy>', null, 3".
				string params_str = "";
				
				if (dateTimePicker1.Checked)
					params_str = "'" + dateTimePicker1.Value.ToString("dd.MM.yyyy") + "'";
				else
					params_str = "null";
				
				if (dateTimePicker2.Checked)
					params_str += ", '" + dateTimePicker2.Value.ToString("HH:mm:ss") + "'";
				else
					params_str += ", null";
				
				if (kasa_fk != 0) {
					params_str += (", " + kasa_fk.ToString());
				} else {
					params_str += ", null";
				}
				if (radioShort.Checked) {
					DA.SelectCommand.CommandText = "select * from DEISTVIQ_S_KASI("+params_str+")";
					DA.Fill(DS);
					dataGridSpravka.DataSource = DS.Tables[0].DefaultView;
					dataGridSpravka.Columns["PLASHTANIQ_SUM"].HeaderText = "Общо плащания";
					dataGridSpravka.Columns["PLASHTANIQ_SUM"].Width = 75;
					dataGridSpravka.Columns["DOSTAVKI_SUM"].HeaderText = "Общо доставки";
					dataGridSpravka.Columns["DOSTAVKI_SUM"].Width = 75;
					dataGridSpravka.Columns["NACHALNA_NALICHNOST"].HeaderText = "Начална наличност";
					dataGridSpravka.Columns["NACHALNA_NALICHNOST"].Width = 75;
					dataGridSpravka.Columns["VZET_OBOROT"].HeaderText = "Взет оборот";
					dataGridSpravka.Columns["VZET_OBOROT"].Width = 95;
				} else {
					if (radioBig.Checked) {
						// Unlike the summary, this passes both picker values as quoted strings
						// even when their check boxes are cleared, and adds dateTo as the end of
						// the range.
						DA.SelectCommand.CommandText = "select * from KASOVA_KNIGA('" + dateTimePicker1.Value.ToString("dd.MM.yyyy") + "','" + dateTimePicker2.Value.ToString("HH:mm:ss") + "','"+  kasa_fk.ToString()+ "','" + dateTo.Value.ToString("dd.MM.yyyy") + "')";
						DA.Fill(DS);
						dataGridSpravka.DataSource = DS.Tables[0].DefaultView;
						dataGridSpravka.Columns["PK"].HeaderText = "ПК";
						dataGridSpravka.Columns["PK"].Width = 35;
						dataGridSpravka.Columns["PK"].Visible = false;
						dataGridSpravka.Columns["KASA_NOMER"].HeaderText = "Каса №";
						dataGridSpravka.Columns["KASA_NOMER"].Width = 35;
						dataGridSpravka.Columns["SLYJITEL"].HeaderText = "Служител";
						dataGridSpravka.Columns["SLYJITEL"].Width = 110;
						dataGridSpravka.Columns["PRICHINA"].HeaderText = "Причина";
						dataGridSpravka.Columns["PRICHINA"].Width = 70;
						dataGridSpravka.Columns["KOL_PARI"].HeaderText = "Количество пари";
						dataGridSpravka.Columns["KOL_PARI"].Width = 70;
						dataGridSpravka.Columns["MAGAZINI_FK"].HeaderText = "Магазин";
						dataGridSpravka.Columns["MAGAZINI_FK"].Width = 75;
						dataGridSpravka.Columns["VID_DEISTVIE"].HeaderText = "Вид действие";
						dataGridSpravka.Columns["VID_DEISTVIE"].Width = 85;
						dataGridSpravka.Columns["DATA_OUT"].HeaderText = "Дата";
						dataGridSpravka.Columns["DATA_OUT"].Width = 65;
						dataGridSpravka.Columns["TIME_OUT"].HeaderText = "Час";
						dataGridSpravka.Columns["TIME_OUT"].Width = 65;
					} else {
						// Passes the start date, dateTo and the till key, all as quoted strings;
						// the time picker is not used here.
						DA.SelectCommand.CommandText = "select * from KASA_DNEVNI_NALICH('" + dateTimePicker1.Value.ToString("dd.MM.yyyy") + "','" + dateTo.Value.ToString("dd.MM.yyyy") + "','"+  kasa_fk.ToString()+ "')";
						DA.Fill(DS);
						dataGridSpravka.DataSource = DS.Tables[0].DefaultView;
						dataGridSpravka.Columns["DATA_CURRENT"].HeaderText = "Дата";
						dataGridSpravka.Columns["DATA_CURRENT"].Width = 60;
						dataGridSpravka.Columns["NACHALNA_NALICHNOST"].HeaderText = "Начална наличност";
						dataGridSpravka.Columns["NACHALNA_NALICHNOST"].Width = 100;
						dataGridSpravka.Columns["KRAINA_NALICHNOST"].HeaderText = "Крайна наличност";
						dataGridSpravka.Columns["KRAINA_NALICHNOST"].Width = 100;
					}
				}
				// Column index 6 of the full report holds an action code, which is replaced by its
				// Bulgarian label. Tests match by substring and stop at the first hit, so "MESTENE
				// OT KASA" must be checked before "MESTENE", or every transfer from a till would
				// show as plain "Местене". Values matching no test are left as they are.
				if (radioBig.Checked) {
					for (int i = 0; i < dataGridSpravka.Rows.Count; i++) {
						if (dataGridSpravka.Rows[i].Cells[6].Value.ToString().Contains("Prodajba")) {
							dataGridSpravka.Rows[i].Cells[6].Value = "Продажба";
						} else if (dataGridSpravka.Rows[i].Cells[6].Value.ToString().Contains("Dostavka")) {
							dataGridSpravka.Rows[i].Cells[6].Value = "Доставка";
						} else if (dataGridSpravka.Rows[i].Cells[6].Value.ToString().Contains("Nachalna nalichnost")) {
							dataGridSpravka.Rows[i].Cells[6].Value = "Начална наличност";
						} else if (dataGridSpravka.Rows[i].Cells[6].Value.ToString().Contains("Obshto")) {
							dataGridSpravka.Rows[i].Cells[6].Value = "Общо";
						} else if (dataGridSpravka.Rows[i].Cells[6].Value.ToString().Contains("PRIHOD")) {
							dataGridSpravka.Rows[i].Cells[6].Value = "Взет оборот";
						} else if (dataGridSpravka.Rows[i].Cells[6].Value.ToString().Contains("MESTENE OT KASA")) {
							dataGridSpravka.Rows[i].Cells[6].Value = "Местене от каса";
						} else if (dataGridSpravka.Rows[i].Cells[6].Value.ToString().Contains("MESTENE")) {
							dataGridSpravka.Rows[i].Cells[6].Value = "Местене";
						} else if (dataGridSpravka.Rows[i].Cells[6].Value.ToString().Contains("LIPSA")) {
							dataGridSpravka.Rows[i].Cells[6].Value = "Липса";
						} else if (dataGridSpravka.Rows[i].Cells[6].Value.ToString().Contains("Razhod")) {
							dataGridSpravka.Rows[i].Cells[6].Value = "Разход";
						}
					}
				}
				// Newly bound columns come with a default cell style, so the rounding setting has
				// to be applied again after every load.
				checkBoxDo2Znak_CheckedChanged(null, null);
			} catch (Exception ex) {
				MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		
		/// <summary>
		/// Only columns whose value type is double are touched: "N2" shows two decimals with group
		/// separators, and an empty format shows the raw value. Columns of other numeric types keep
		/// their format.
		/// </summary>
		void checkBoxDo2Znak_CheckedChanged(object sender, EventArgs e)
		{
			for (int i = 0; i < dataGridSpravka.Columns.Count; i++) {
				if (dataGridSpravka.Columns[i].ValueType == typeof(double)) {
					if (checkBoxDo2Znak.Checked)
						dataGridSpravka.Columns[i].DefaultCellStyle.Format = "N2";
					else
						dataGridSpravka.Columns[i].DefaultCellStyle.Format = "";
				}
			}
		}
		
		void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Anything past the "Без" entry is turned into a key from its "reg_number. name" text.
			if (comboBox1.SelectedIndex > 0)
				kasa_fk = DataManip.ConvertPK.StringToPK(comboBox1.Text);
			else
				kasa_fk = 0;
		}
		
		void radioShort_CheckedChanged(object sender, EventArgs e)
		{
			
		}
		
		/// <summary>
		/// Stores cell 0 of the current row as the operation key (cast to long) and cell 8 as a
		/// date string in GlobalVars.kasoviOperacii, then opens the order form. If a cell holds
		/// another type, the cast throws and the message box shows the error.
		/// </summary>
		void orderStripMenu_Click(object sender, EventArgs e)
		{
			try {
				if (dataGridSpravka.Rows.Count>0 && dataGridSpravka.CurrentRow.Index > -1) {
					GlobalVars.kasoviOperacii.operaciqPK = (long)dataGridSpravka.Rows[dataGridSpravka.CurrentRow.Index].Cells[0].Value;
					GlobalVars.kasoviOperacii.data = ((DateTime)dataGridSpravka.Rows[dataGridSpravka.CurrentRow.Index].Cells[8].Value).ToString("dd.MM.yyyy");
					RazhodenOrderInfForm rg = new RazhodenOrderInfForm();
					rg.Show();
				}
			} catch (Exception ex) {
				MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		
		/// <summary>
		/// A deletion only sets is_del to 1 on the deistviq_kasi row whose pk is cell 0 of the
		/// current row. The report is then rebuilt from the current state of the controls, so the
		/// grid reflects the change.
		/// </summary>
		void изтрийToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try {
				
				if (MessageBox.Show("Сигурну ли сте, че искате да изтриете операцията?", "Екстрийм ERP", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
					DataManip.EditRecord("update deistviq_kasi set is_del = 1 where pk = " + dataGridSpravka.Rows[dataGridSpravka.CurrentRow.Index].Cells[0].Value);
					MessageBox.Show("Действието е изтрито.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
					buttonMake_Click(null, null);
				}
			} catch (Exception ex) {
				MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}
