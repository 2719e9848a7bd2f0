/*
 * Part of the sale form: it keeps each row of the goods grid in step with its prodStoki entry,
 * loads a price and a trade discount for a chosen unit of measure, sends a command to a fiscal
 * printer and reads a weight over the serial port. When a grid cell is edited, the handler parses
 * that cell and recomputes the dependent prices of that row in prodStoki. It then writes them back
 * to the grid and calls izchisliCeni with the row's currency. The allowDGVchange flag is shared
 * state that keeps those write-backs from re-entering the handler. SQL text is built by
 * concatenation, with escapeSql doubling apostrophes in values taken from controls. The one
 * serPort field is opened with printer settings in the fiscal receipt handler, and it is read and
 * closed in the data-received handler.
 */
#region Using directives

using System;
using System.Data;
using System.Data.Odbc;
using System.Windows.Forms;
using System.IO.Ports;

#endregion

namespace EvteLin
{
	/// <summary>
	/// Класът за форма Продажба. За избиране на обект от този тип се отваря формата за избор на Продажби.
	/// Използва променливата за контекстен достъп до базата данни con. Вж. <see cref="GlobalVars"/> 
	/// </summary>	
	public partial class ProdajbaForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Удвоява апострофите в текст, който се поставя в SQL заявка.
		/// </summary>
		/// <param name="text">Текстът за поставяне в заявката</param>
		/// <returns>Текстът с удвоени апострофи</returns>
		private static string escapeSql(string text)
		{
			// A null argument is returned as null. Otherwise every apostrophe is doubled, so it's
			// becomes it''s and the quoted literal in the query ends where intended.
			return (text == null) ? text : text.Replace("'", "''");
		}

		#region Grid Events
		/// <summary>
		/// Събитие, което изчислява стойностите в реда на Grid-а.
		/// </summary>
		/// <param name="sender">Контрола, върху който е хванато събитието</param>
		/// <param name="e">Параметър, указващ на овяващата се сбитието предефинирана информация.</param>
		private void dataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			// Any exception in the recalculation, such as ToString on a null cell value or a
			// failed conversion, lands in the catch. The catch sets allowDGVchange back to true
			// and shows the message, so later edits are still processed.
			try
			{
				// Row index -1 is the header row; it is ignored, as are indexes past the current
				// row count.
				if(dataGridView.Rows.Count > e.RowIndex && e.RowIndex != -1) {
					// Each branch below writes back into grid cells, which raises this same event
					// again. Clearing allowDGVchange first makes those nested calls fall through,
					// and the flag is set back only after the switch has finished.
					if(allowDGVchange) {
						allowDGVchange = false;
						// The column index picks the value the user typed; that value becomes the
						// source, and the other values of the row are derived from it. Columns as
						// used here: 1 kolichestvo, 3 ed_cena, 4 dds_procent, 5 ed_cena_dds, 6 the
						// valuti initials, 7 to_procent, 8 cena, 9 cena_dds, 10 cena_to, 11
						// cena_dds_to, 12 serialNumber.
						switch (e.ColumnIndex)
						{
							case 0:
								//Нищо не се прави. Редовият номер в Grid-а е disabled.
								break;
							case 1:
								// Marks the goods list as edited; this is set before the typed
								// value is validated.
								changedStoki = true;
								// The text must be non-empty and pass isStrNumber; the
								// comma-to-point replacement below lets a comma decimal separator
								// reach stringToDouble.
								if(dataGridView.Rows[e.RowIndex].Cells[1].Value.ToString() != "" && RegExChecks.isStrNumber(dataGridView.Rows[e.RowIndex].Cells[1].Value.ToString())) {
									//Проверява да не е празна и да е число
									prodStoki[e.RowIndex].kolichestvo = convertirane.stringToDouble(dataGridView.Rows[e.RowIndex].Cells[1].Value.ToString().Replace(",", "."));
									// Worked example: ed_cena 10, ed_cena_dds 12 and quantity 3
									// give cena 30 and cena_dds 36; with to_procent 10 the
									// discounted totals become 27 and 32.4.
									prodStoki[e.RowIndex].cena = prodStoki[e.RowIndex].ed_cena * prodStoki[e.RowIndex].kolichestvo;
									prodStoki[e.RowIndex].cena_dds = prodStoki[e.RowIndex].ed_cena_dds * prodStoki[e.RowIndex].kolichestvo;
									prodStoki[e.RowIndex].cena_to = prodStoki[e.RowIndex].cena - (prodStoki[e.RowIndex].cena * prodStoki[e.RowIndex].to_procent)/100;
									prodStoki[e.RowIndex].cena_dds_to = prodStoki[e.RowIndex].cena_dds - (prodStoki[e.RowIndex].cena_dds * prodStoki[e.RowIndex].to_procent) / 100;
									
									// The totals are written back through doubleToMoney, while
									// prodStoki keeps the unformatted doubles.
									dataGridView.Rows[e.RowIndex].Cells[8].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena, 2);
									dataGridView.Rows[e.RowIndex].Cells[9].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds, 2);
									dataGridView.Rows[e.RowIndex].Cells[10].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_to, 2);
									dataGridView.Rows[e.RowIndex].Cells[11].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds_to, 2);
									
									// izchisliCeni gets the row's currency from cell 6 after each
									// accepted change that alters a price.
									izchisliCeni(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString());
								}
								else {
									// A rejected entry is overwritten with the quantity prodStoki
									// still holds.
									dataGridView.Rows[e.RowIndex].Cells[1].Value = prodStoki[e.RowIndex].kolichestvo;
								}
								break;
							case 2:
								//Нищо не се прави. Мерната Ед е disabled.
								break;
							case 3:
								changedStoki = true;
								if(dataGridView.Rows[e.RowIndex].Cells[3].Value.ToString() != "" && RegExChecks.isStrNumber(dataGridView.Rows[e.RowIndex].Cells[3].Value.ToString())) {
									//Проверява да не е празна и да е число
									prodStoki[e.RowIndex].ed_cena = convertirane.stringToDouble(dataGridView.Rows[e.RowIndex].Cells[3].Value.ToString().Replace(",", "."));
									// Here the unit price drives everything: ed_cena_dds adds
									// dds_procent percent, so 10 with 20 gives 12. The totals are
									// then rebuilt from the quantity, as for column 1.
									prodStoki[e.RowIndex].ed_cena_dds = prodStoki[e.RowIndex].ed_cena + (prodStoki[e.RowIndex].ed_cena * prodStoki[e.RowIndex].dds_procent) /100;

									prodStoki[e.RowIndex].cena = prodStoki[e.RowIndex].ed_cena * prodStoki[e.RowIndex].kolichestvo;
									prodStoki[e.RowIndex].cena_dds = prodStoki[e.RowIndex].ed_cena_dds * prodStoki[e.RowIndex].kolichestvo;
									prodStoki[e.RowIndex].cena_to = prodStoki[e.RowIndex].cena - (prodStoki[e.RowIndex].cena * prodStoki[e.RowIndex].to_procent)/100;
									prodStoki[e.RowIndex].cena_dds_to = prodStoki[e.RowIndex].cena_dds - (prodStoki[e.RowIndex].cena_dds * prodStoki[e.RowIndex].to_procent) / 100;

									// Cell 3 is rewritten as well, so the typed text is replaced
									// by its formatted form; allowDGVchange keeps this write from
									// re-entering the handler.
									dataGridView.Rows[e.RowIndex].Cells[3].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena, 2);
									dataGridView.Rows[e.RowIndex].Cells[5].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena_dds, 2);

									dataGridView.Rows[e.RowIndex].Cells[8].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena, 2);
									dataGridView.Rows[e.RowIndex].Cells[9].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds, 2);
									dataGridView.Rows[e.RowIndex].Cells[10].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_to, 2);
									dataGridView.Rows[e.RowIndex].Cells[11].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds_to, 2);

									izchisliCeni(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString());
								}
								else {
									dataGridView.Rows[e.RowIndex].Cells[3].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena, 2);
								}
								break;
							case 4:
								// Before conversion, any percent sign is replaced by a space and
								// the text is trimmed; the result is narrowed to float for
								// dds_procent.
								if(dataGridView.Rows[e.RowIndex].Cells[4].Value.ToString() != "" && RegExChecks.isStrNumber(dataGridView.Rows[e.RowIndex].Cells[4].Value.ToString())) {
									//Проверява да не е празна и да е число
									prodStoki[e.RowIndex].dds_procent = (float)convertirane.stringToDouble(dataGridView.Rows[e.RowIndex].Cells[4].Value.ToString().Replace('%',' ').Trim());
									// Only the values that depend on dds_procent change here.
									// ed_cena, cena and cena_to stay as they were, while cena_dds
									// and cena_dds_to are rebuilt from the new ed_cena_dds.
									prodStoki[e.RowIndex].ed_cena_dds = prodStoki[e.RowIndex].ed_cena + ((prodStoki[e.RowIndex].dds_procent * prodStoki[e.RowIndex].ed_cena)/100);

									prodStoki[e.RowIndex].cena_dds = prodStoki[e.RowIndex].ed_cena_dds * prodStoki[e.RowIndex].kolichestvo;
									prodStoki[e.RowIndex].cena_dds_to = prodStoki[e.RowIndex].cena_dds - (prodStoki[e.RowIndex].cena_dds * prodStoki[e.RowIndex].to_procent) / 100;

									// The cell is rewritten as the float value with a percent sign
									// appended.
									dataGridView.Rows[e.RowIndex].Cells[4].Value = prodStoki[e.RowIndex].dds_procent + "%";
									dataGridView.Rows[e.RowIndex].Cells[5].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena_dds, 2);

									dataGridView.Rows[e.RowIndex].Cells[9].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds, 2);
									dataGridView.Rows[e.RowIndex].Cells[11].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds_to, 2);

									izchisliCeni(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString());
								}
								else {
									dataGridView.Rows[e.RowIndex].Cells[4].Value = prodStoki[e.RowIndex].dds_procent;
								}
								break;
							case 5:
								if(dataGridView.Rows[e.RowIndex].Cells[5].Value.ToString() != "" && RegExChecks.isStrNumber(dataGridView.Rows[e.RowIndex].Cells[5].Value.ToString())) {
									//Проверява да не е празна и да е число
									prodStoki[e.RowIndex].ed_cena_dds = convertirane.stringToDouble(dataGridView.Rows[e.RowIndex].Cells[5].Value.ToString());
									// The unit price is recovered by removing the percent: ed_cena
									// = 100·ed_cena_dds / (100 + dds_procent), so 12 with
									// dds_procent 20 gives 1200 / 120 = 10.
									prodStoki[e.RowIndex].ed_cena = (100 * prodStoki[e.RowIndex].ed_cena_dds) / (100 + prodStoki[e.RowIndex].dds_procent);

									prodStoki[e.RowIndex].cena = prodStoki[e.RowIndex].ed_cena * prodStoki[e.RowIndex].kolichestvo;
									prodStoki[e.RowIndex].cena_dds = prodStoki[e.RowIndex].ed_cena_dds * prodStoki[e.RowIndex].kolichestvo;
									prodStoki[e.RowIndex].cena_to = prodStoki[e.RowIndex].cena - (prodStoki[e.RowIndex].cena * prodStoki[e.RowIndex].to_procent) / 100;
									prodStoki[e.RowIndex].cena_dds_to = prodStoki[e.RowIndex].cena_dds - (prodStoki[e.RowIndex].cena_dds * prodStoki[e.RowIndex].to_procent) / 100;

									dataGridView.Rows[e.RowIndex].Cells[3].Value = prodStoki[e.RowIndex].ed_cena;
									dataGridView.Rows[e.RowIndex].Cells[5].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena_dds, 2);

									dataGridView.Rows[e.RowIndex].Cells[8].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena, 2);
									dataGridView.Rows[e.RowIndex].Cells[9].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds, 2);
									dataGridView.Rows[e.RowIndex].Cells[10].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_to, 2);
									dataGridView.Rows[e.RowIndex].Cells[11].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds_to, 2);

									izchisliCeni(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString());
								}
								else {
									dataGridView.Rows[e.RowIndex].Cells[5].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena_dds, 2);
								}
								break;
							case 6:
								if(dataGridView.Rows.Count == 0) {
									glValuta = comboValuti.Text;
									comboObshtoValuta.SelectedIndex = comboValuti.SelectedIndex;
								}
								else {
									// The rate window is opened only when two conditions hold. The
									// row currency must differ from the total currency in
									// comboObshtoValuta, and valutni_kursove must have no
									// undeleted rate for the date in dateTime in either direction;
									// the two counts test the row currency as first and as second
									// currency.
									if(comboObshtoValuta.Text != dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString() && DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and b.iniciali = '" + escapeSql(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString()) + "' and c.iniciali ='" + escapeSql(comboObshtoValuta.Text) + "'and a.data = '" + escapeSql(dateTime.Text) + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") == 0 && DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + escapeSql(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString()) + "' and b.iniciali ='" + escapeSql(comboObshtoValuta.Text) + "'and a.data = '" + escapeSql(dateTime.Text) + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") == 0) {
										// The window receives its input through static
										// GlobalVars.Dostavki fields, which are all set before it
										// is created and shown: the valuti pk of both currencies,
										// the workplace number and the currency to compute in.
										GlobalVars.Dostavki.val1 = DataManip.SelectInt64("select pk from valuti where iniciali = '" + escapeSql(comboObshtoValuta.Text) + "'");
										GlobalVars.Dostavki.val2 = DataManip.SelectInt64("select pk from valuti where iniciali = '" + escapeSql(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString()) + "'");
										// The workplace number is taken from the text after the
										// first ". " in the combo text, "reg_number. rab_mqsto_nomer"
										// such as "0R1. 3".
										GlobalVars.Dostavki.rabMqstoNomer = System.Convert.ToInt64(comboRabMqsto.Text.Substring(comboRabMqsto.Text.IndexOf(". ") + 1));
										GlobalVars.Dostavki.valIzchisli = comboObshtoValuta.Text;
										// Show is non-modal, so this handler carries on and calls
										// izchisliCeni before a rate has been entered. Meanwhile
										// this form is disabled, and formEnable runs when the
										// window's FormClosed fires.
										DostValKursoveZadai dostVKZ = new DostValKursoveZadai();
										dostVKZ.Show();
										this.Enabled = false;
										dostVKZ.FormClosed += new FormClosedEventHandler(formEnable);
									}
								}
								// Runs for every change of column 6, whether or not the rate
								// window was opened.
								izchisliCeni(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString());
								break;
							case 7:
								// As for column 4, a percent sign is stripped before conversion.
								// Only the discounted totals depend on to_procent, so cena and
								// cena_dds stay unchanged.
								if(dataGridView.Rows[e.RowIndex].Cells[7].Value.ToString() != "" && RegExChecks.isStrNumber(dataGridView.Rows[e.RowIndex].Cells[7].Value.ToString())) {
									//Проверява да не е празна и да е число
									prodStoki[e.RowIndex].to_procent = convertirane.stringToDouble(dataGridView.Rows[e.RowIndex].Cells[7].Value.ToString().Replace('%',' ').Trim());
									prodStoki[e.RowIndex].cena_to = prodStoki[e.RowIndex].cena - (prodStoki[e.RowIndex].cena * prodStoki[e.RowIndex].to_procent) / 100;
									prodStoki[e.RowIndex].cena_dds_to = prodStoki[e.RowIndex].cena_dds - (prodStoki[e.RowIndex].cena_dds * prodStoki[e.RowIndex].to_procent) / 100;

									dataGridView.Rows[e.RowIndex].Cells[10].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_to,2);
									dataGridView.Rows[e.RowIndex].Cells[11].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds_to, 2);

									izchisliCeni(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString());
								}
								else {
									// On a rejected entry, the stored to_procent is shown again
									// through doubleToString with a percent sign appended.
									double v = prodStoki[e.RowIndex].to_procent;
									dataGridView.Rows[e.RowIndex].Cells[7].Value = convertirane.doubleToString(v) + "%";
								}
								break;
							case 8:
								if(dataGridView.Rows[e.RowIndex].Cells[8].Value.ToString() != "" && RegExChecks.isStrNumber(dataGridView.Rows[e.RowIndex].Cells[8].Value.ToString())) {
									//Проверява да не е празна и да е число
									prodStoki[e.RowIndex].cena = convertirane.stringToDouble(dataGridView.Rows[e.RowIndex].Cells[8].Value.ToString());
									// Here the total drives the row: ed_cena is cena divided by
									// the quantity, so 30 over 3 gives 10. ed_cena_dds, cena_dds
									// and both discounted totals then follow from it.
									prodStoki[e.RowIndex].ed_cena = prodStoki[e.RowIndex].cena / prodStoki[e.RowIndex].kolichestvo;
									prodStoki[e.RowIndex].ed_cena_dds = prodStoki[e.RowIndex].ed_cena + (prodStoki[e.RowIndex].ed_cena * prodStoki[e.RowIndex].dds_procent) / 100;
									prodStoki[e.RowIndex].cena_dds = prodStoki[e.RowIndex].ed_cena_dds * prodStoki[e.RowIndex].kolichestvo;
									prodStoki[e.RowIndex].cena_to = prodStoki[e.RowIndex].cena - (prodStoki[e.RowIndex].cena * prodStoki[e.RowIndex].to_procent) / 100;
									prodStoki[e.RowIndex].cena_dds_to = prodStoki[e.RowIndex].cena_dds - (prodStoki[e.RowIndex].cena_dds * prodStoki[e.RowIndex].to_procent) / 100;

									dataGridView.Rows[e.RowIndex].Cells[3].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena, 2);
									dataGridView.Rows[e.RowIndex].Cells[5].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena_dds, 2);

									dataGridView.Rows[e.RowIndex].Cells[8].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena, 2);
									dataGridView.Rows[e.RowIndex].Cells[9].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds, 2);
									dataGridView.Rows[e.RowIndex].Cells[10].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_to, 2);
									dataGridView.Rows[e.RowIndex].Cells[11].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds_to, 2);

									izchisliCeni(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString());
								}
								else {
									dataGridView.Rows[e.RowIndex].Cells[8].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena, 2);
								}
								break;
							case 9:
								if(dataGridView.Rows[e.RowIndex].Cells[9].Value.ToString() != "" && RegExChecks.isStrNumber(dataGridView.Rows[e.RowIndex].Cells[9].Value.ToString())) {
									//Проверява да не е празна и да е число
									prodStoki[e.RowIndex].cena_dds = convertirane.stringToDouble(dataGridView.Rows[e.RowIndex].Cells[9].Value.ToString());
									// The total loses the percent: cena = 100·cena_dds / (100 +
									// dds_procent), so 36 with 20 gives 30. Both unit prices are
									// then the totals divided by the quantity.
									prodStoki[e.RowIndex].cena = (100 * prodStoki[e.RowIndex].cena_dds) / (100 + prodStoki[e.RowIndex].dds_procent);

									prodStoki[e.RowIndex].ed_cena = prodStoki[e.RowIndex].cena / prodStoki[e.RowIndex].kolichestvo;
									prodStoki[e.RowIndex].ed_cena_dds = prodStoki[e.RowIndex].cena_dds / prodStoki[e.RowIndex].kolichestvo;
									prodStoki[e.RowIndex].cena_to = prodStoki[e.RowIndex].cena - (prodStoki[e.RowIndex].cena * prodStoki[e.RowIndex].to_procent) / 100;
									prodStoki[e.RowIndex].cena_dds_to = prodStoki[e.RowIndex].cena_dds - (prodStoki[e.RowIndex].cena_dds * prodStoki[e.RowIndex].to_procent) / 100;

									dataGridView.Rows[e.RowIndex].Cells[9].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds, 2);

									dataGridView.Rows[e.RowIndex].Cells[8].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena, 2);
									dataGridView.Rows[e.RowIndex].Cells[3].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena, 2);
									dataGridView.Rows[e.RowIndex].Cells[5].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena_dds, 2);
									dataGridView.Rows[e.RowIndex].Cells[10].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_to, 2);
									dataGridView.Rows[e.RowIndex].Cells[11].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds_to, 2);

									izchisliCeni(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString());
								}
								else { 
									dataGridView.Rows[e.RowIndex].Cells[9].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds, 2);
								}
								break;
							case 10:
								if(dataGridView.Rows[e.RowIndex].Cells[10].Value.ToString() != "" && RegExChecks.isStrNumber(dataGridView.Rows[e.RowIndex].Cells[10].Value.ToString())) {
									//Проверява да не е празна и да е число
									prodStoki[e.RowIndex].cena_to = convertirane.stringToDouble(dataGridView.Rows[e.RowIndex].Cells[10].Value.ToString());
									// From the discounted total, cena_dds_to adds dds_procent to
									// cena_to, and cena undoes the discount as 100·cena_to / (100
									// − to_procent). For example, 27 with dds_procent 20 and
									// to_procent 10 gives cena_dds_to 32.4 and cena 2700 / 90 =
									// 30.
									prodStoki[e.RowIndex].cena_dds_to = prodStoki[e.RowIndex].cena_to + (prodStoki[e.RowIndex].dds_procent * prodStoki[e.RowIndex].cena_to) / 100;
									prodStoki[e.RowIndex].cena = (100 * prodStoki[e.RowIndex].cena_to) / (100 - prodStoki[e.RowIndex].to_procent);
									prodStoki[e.RowIndex].ed_cena = prodStoki[e.RowIndex].cena / prodStoki[e.RowIndex].kolichestvo;
									prodStoki[e.RowIndex].ed_cena_dds = prodStoki[e.RowIndex].ed_cena + (prodStoki[e.RowIndex].ed_cena * prodStoki[e.RowIndex].dds_procent)/100;
									prodStoki[e.RowIndex].cena_dds = prodStoki[e.RowIndex].ed_cena_dds * prodStoki[e.RowIndex].kolichestvo;

									dataGridView.Rows[e.RowIndex].Cells[10].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_to, 2);
									dataGridView.Rows[e.RowIndex].Cells[11].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds_to, 2);

									dataGridView.Rows[e.RowIndex].Cells[8].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena, 2);
									dataGridView.Rows[e.RowIndex].Cells[3].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena, 2);
									dataGridView.Rows[e.RowIndex].Cells[5].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena_dds, 2);
									dataGridView.Rows[e.RowIndex].Cells[9].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds, 2);

									izchisliCeni(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString());
								}
								else {
									dataGridView.Rows[e.RowIndex].Cells[10].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_to, 2);
								}
								break;
							case 11:
								if(dataGridView.Rows[e.RowIndex].Cells[11].Value.ToString() != "" && RegExChecks.isStrNumber(dataGridView.Rows[e.RowIndex].Cells[11].Value.ToString())) {
									//Проверява да не е празна и да е число
									prodStoki[e.RowIndex].cena_dds_to = convertirane.stringToDouble(dataGridView.Rows[e.RowIndex].Cells[11].Value.ToString());
									// Both percents are undone in turn: cena_dds = 100·cena_dds_to
									// / (100 − to_procent), then cena = 100·cena_dds / (100 +
									// dds_procent). So 32.4 with to_procent 10 and dds_procent 20
									// gives 36, then 30, and cena_to is rebuilt as 27.
									prodStoki[e.RowIndex].cena_dds = (100 * prodStoki[e.RowIndex].cena_dds_to) / (100 - prodStoki[e.RowIndex].to_procent);
									prodStoki[e.RowIndex].cena = (100 * prodStoki[e.RowIndex].cena_dds) / (100 + prodStoki[e.RowIndex].dds_procent);
									prodStoki[e.RowIndex].cena_to = prodStoki[e.RowIndex].cena - (prodStoki[e.RowIndex].cena * prodStoki[e.RowIndex].to_procent) / 100;
									prodStoki[e.RowIndex].ed_cena = prodStoki[e.RowIndex].cena / prodStoki[e.RowIndex].kolichestvo;
									prodStoki[e.RowIndex].ed_cena_dds = prodStoki[e.RowIndex].cena_dds / prodStoki[e.RowIndex].kolichestvo;


									dataGridView.Rows[e.RowIndex].Cells[11].Value =convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds_to, 2);
									dataGridView.Rows[e.RowIndex].Cells[9].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds, 2);

									dataGridView.Rows[e.RowIndex].Cells[8].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena, 2);
									dataGridView.Rows[e.RowIndex].Cells[10].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_to, 2);
									dataGridView.Rows[e.RowIndex].Cells[3].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena, 2);
									dataGridView.Rows[e.RowIndex].Cells[5].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena_dds, 2);

									izchisliCeni(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString());
								}
								else {
									dataGridView.Rows[e.RowIndex].Cells[11].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds_to, 2);
								}
								break;
							case 12:
								// The serial number is copied as text, with no recalculation and
								// no izchisliCeni call.
								prodStoki[e.RowIndex].serialNumber = dataGridView.Rows[e.RowIndex].Cells[12].Value.ToString();
								break;
							default:
								break;
						}
						// Reached only when no exception was thrown; otherwise the catch restores
						// the flag.
						allowDGVchange = true;
					}
				}
			}
			catch (Exception error) {
				allowDGVchange = true;
				MessageBox.Show(error.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		#endregion


		#region Form Events
		/// <summary>
		/// Събитие, което зарежда цената и търговската отстъпка за избраната мерна единица.
		/// </summary>
		/// <param name="sender">Контрола, върху който е хванато събитието</param>
		/// <param name="e">Параметър, указващ на овяващата се сбитието предефинирана информация</param>
		private void comboMerniEd_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// Nothing is loaded until comboKontragent and comboMerniEd both have a selection;
				// the connection is still closed below if it is open.
				if(comboKontragent.SelectedIndex > -1 && comboMerniEd.SelectedIndex > -1) {
					// Holds the ceni pk whose discount is looked up; 0 means none was found, and
					// then select_to is not called.
					long patInPriceList = 0;
					// An empty quantity is passed to zaredi_cena as SQL null. Otherwise the text
					// goes in quoted with a comma turned into a point, so 2,5 becomes '2.5'.
					string kol = (textKolichestvo.Text != "") ? "'" + escapeSql(textKolichestvo.Text.Replace(",", ".")) + "'" : "null";
					// zaredi_cena receives the pks parsed from the comboStoki, comboKontragent and
					// comboMagazin texts, plus the unit text and the quantity. Only the first
					// returned row is read, using its cena, cena_pk and valuta columns.
					Command.CommandText = "select * from zaredi_cena('" + DataManip.ConvertPK.StringToPK(comboStoki.Text) + "', '" + DataManip.ConvertPK.StringToPK(comboKontragent.Text) + "', '" + DataManip.ConvertPK.StringToPK(comboMagazin.Text) + "', '" + escapeSql(comboMerniEd.Text) + "', " + kol + ");";
					if(Command.Connection.State == ConnectionState.Closed) Command.Connection.Open();
					OdbcDataReader read = Command.ExecuteReader();
					if(read.Read()) {
						// Convert.ToString formats the price with the current culture's number
						// format.
						textEdCena.Text = (System.Convert.ToString(((double)read["cena"])));
						patInPriceList = (long)read["cena_pk"];
						// The currency combo moves to the entry whose text equals valuta; if none
						// matches, the selection is left as it was.
						for(int i = 0; i < comboValuti.Items.Count; i++)
							if(comboValuti.Items[i].ToString() == (string)read["valuta"]) {
								comboValuti.SelectedIndex = i;
								break;
							}
					}
					else {
						// With no row, both price fields are cleared; textTO changes only if the
						// lookup below finds a pk.
						textEd_cena_dds.Text = "";
						textEdCena.Text = "";
					}

					// The Command field is replaced by a new OdbcCommand on con, so later users of
					// Command get this one.
					Command = new OdbcCommand("", con);
					// Looks for a general price of the same goods, meaning magazini_fk and
					// kontragenti_fk are both null and ceni_vid_fk is not 2. The goods are matched
					// by the reg_number before the first ". " in comboStoki's text, so "0R1. x"
					// gives 0R1.
					Command.CommandText = "select c.pk, c.cena from stoki a, stoki_merni_ed b, ceni c where c.magazini_fk is null and c.kontragenti_fk is null and c.ceni_vid_fk <> '2' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and a.reg_number = '" + escapeSql(comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". "))) + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'";
					if(Command.Connection.State == ConnectionState.Closed) Command.Connection.Open();
					OdbcDataReader read2 = Command.ExecuteReader();

					// When such a row exists, its pk replaces the cena_pk from zaredi_cena, so the
					// discount is taken for the general price.
					if(read2.Read()) patInPriceList = (long)read2["pk"];
					read2.Close();
					// select_to gets the price pk and the values ConvertPK.StringToReg takes from
					// the comboKontragent and comboMagazin texts; its double result is shown in
					// textTO through ToString.
					if(patInPriceList != 0) textTO.Text = DataManip.SelectDouble("select * from select_to('" + patInPriceList + "','" + DataManip.ConvertPK.StringToReg(comboKontragent.Text) + "','" + DataManip.ConvertPK.StringToReg(comboMagazin.Text) + "')").ToString();
				}
				// Closes the connection once both reads are done, if it was left open.
				if(Command.Connection.State == ConnectionState.Open) {
					Command.Connection.Close();
				}
			}
			catch (Exception error) {
				MessageBox.Show(error.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void FiscOtchetToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// The report form is shown non-modally, and this form stays enabled.
			IzdaiFiscOtchetForm fiscForm = new IzdaiFiscOtchetForm();
			fiscForm.Show();
		}

		private void FiscBonToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try {
				// The receipt command is sent only when the prodajbi row whose pk equals textNomer
				// has platena equal to 1.
				if(DataManip.SelectInt16("select platena from prodajbi where pk = '" + escapeSql(textNomer.Text) + "'") == 1) {
					System.IO.StreamReader file = System.IO.File.OpenText(AppDomain.CurrentDomain.BaseDirectory + "conf\\FiscalPrinter.fennerel");
					file.ReadLine();
					String model = file.ReadLine();
					file.ReadLine();
					String port = file.ReadLine();
					file.ReadLine();
					int baudRate = System.Convert.ToInt32(file.ReadLine());
					file.ReadLine();
					String oper = file.ReadLine();
					file.ReadLine();
					String pass = file.ReadLine();
					file.ReadLine();
					String tabNo = file.ReadLine();

					// The shared serPort is opened with these settings; serPort_DataReceived reads
					// and closes the same field.
					this.serPort.PortName = port;
					this.serPort.BaudRate = baudRate;
					serPort.Open();
					// The model text must equal one of these two strings exactly; for any other
					// model the port is opened and nothing is written.
					if(model == "Datecs FP-1000") {
						FiscalPrinters.DatecsFP1000 fiscalPrinter = new FiscalPrinters.DatecsFP1000();
						// izpratiKomanda is called twice with the same arguments, once for the
						// bytes to write and once for their length, so both calls need to return
						// arrays of the same length.
						serPort.Write(fiscalPrinter.izpratiKomanda(0x3E, 0x20), 0, fiscalPrinter.izpratiKomanda(0x3E, 0x20).Length);
					}
					else if(model == "Datecs FP-60") {
						FiscalPrinters.DatecsFP60 fiscalPrinter = new FiscalPrinters.DatecsFP60();
						serPort.Write(fiscalPrinter.izpratiKomanda(0x3E, 0x20), 0, fiscalPrinter.izpratiKomanda(0x3E, 0x20).Length);
					}
				}
			}
			catch (Exception error) {
				// A missing settings file, a baud rate that does not convert, or a port error ends
				// here as a message box.
				MessageBox.Show(error.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Събитие, което прочита данни от порта за комуникация на везната.
		/// </summary>
		/// <param name="sender">Контрола, върху който е хванато събитието</param>
		/// <param name="e">Параметър, указващ на овяващата се сбитието предефинирана информация</param>
		private void serPort_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
		{
			try {
				// veznaModel decides how the incoming bytes are decoded. SerialPort raises
				// DataReceived on a secondary thread, which is why the text box is updated through
				// Invoke.
				if(veznaModel == 1) {
					byte[] data = new byte[17];
					double kolich= 0;
					// ReadByte waits for each byte, so the loop takes all 17 even if fewer had
					// arrived when the event fired. Byte i is weighted by 10 to the power i − 3;
					// for example, byte 0 = 5, byte 2 = 2 and the rest 0 give 0.005 + 0.2 = 0.205.
					for(int i = 0; i < 17; i++) {
						data[i] = (byte)serPort.ReadByte();
						kolich += data[i]* Math.Pow(10, System.Convert.ToDouble(-3 + i));
					}
					// Invoke is called unconditionally here, and the value is formatted by
					// doubleToString.
					this.Invoke((MethodInvoker)delegate { textKolichestvo.Text = convertirane.doubleToString(kolich); });
				}
				else if(veznaModel == 2) {
					byte[] data = new byte[3];
					double kolich = 0;
					for(int i = 0; i < 3; i++) {
						data[i] = (byte)serPort.ReadByte();
					}
					// A fourth byte is read and discarded.
					serPort.ReadByte();
					// Each of the three bytes holds two decimal digits, one per 4-bit half, split
					// by integer division and remainder by 16. The six digits weigh 100, 10, 1,
					// 0.1, 0.01 and 0.001, so bytes 0x01, 0x23, 0x45 give 10 + 2 + 0.3 + 0.04 +
					// 0.005 = 12.345.
					kolich += System.Convert.ToDouble(data[0] / 16) * 100;
					kolich += System.Convert.ToDouble(data[0] % 16) * 10;
					kolich += System.Convert.ToDouble(data[1] / 16);
					kolich += System.Convert.ToDouble(data[1] % 16) / 10;
					kolich += System.Convert.ToDouble(data[2] / 16) / 100;
					kolich += System.Convert.ToDouble(data[2] % 16) / 1000;
					// Here the text is written only when InvokeRequired is true, and it uses
					// kolich.ToString() in the current culture.
					if(this.InvokeRequired) {
						MethodInvoker action = delegate {
							textKolichestvo.Text = kolich.ToString();
						};
						this.Invoke(action);
					}
				}
				// The port is closed after a single reading for every veznaModel, including values
				// other than 1 and 2, so a further reading needs the port opened again.
				serPort.Close();
			}
			catch (Exception error) {
				MessageBox.Show(error.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		#endregion
	}
}
