/*
 * Keeps a grid of delivery lines and the prodStoki list in step when the user edits a cell. The
 * row index of the edited cell picks the prodStoki entry. The column index picks which stored
 * value is parsed from the cell, and the other price fields of that entry are derived from it and
 * written back to their cells. Every branch that succeeds then calls izchisliCeni with the row's
 * column 6 text. While those writes happen, the allowDGVchange flag is cleared so they cannot
 * start the recalculation again. escapeSql prepares text for the SQL strings built in the column 6
 * branch.
 */
using System;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace EvteLin
{
    public partial class DostavkaForm : Form
    {
        /// <summary>
        /// Turns null into an empty string and doubles each single quote, so a value such as ab'c
        /// becomes ab''c. That keeps the text inside the quoted literal it is concatenated into.
        /// </summary>
        private static string escapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Expects prodStoki to line up with the grid rows, so prodStoki[e.RowIndex] describes the
        /// edited row. Any exception in the body lands in the catch, where it is shown in a message
        /// box.
        /// </summary>
        private void dataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // RowIndex -1 is the header row, and the count check keeps the index inside the
                // row collection. A false flag means this call was caused by the handler's own
                // cell writes.
                if (dataGridView.Rows.Count > e.RowIndex && e.RowIndex != -1 && allowDGVchange)
                {
                    // Writing cells below raises CellValueChanged again for the same row. With
                    // this flag cleared, those nested calls fail the check above and return, so
                    // only the user's edit drives the recalculation. The flag is set back at the
                    // end of the switch, or in the catch below if the switch throws.
                    allowDGVchange = false;
                    // Column meaning, as used below: 1 kolichestvo, 3 ed_cena, 4 dds_procent, 5
                    // ed_cena_dds, 6 the row's currency code, 7 to_procent, 8 cena, 9 cena_dds, 10
                    // cena_to, 11 cena_dds_to, 12 serialNumber. Columns 2 and 13 cause no change.
                    switch (e.ColumnIndex)
                    {
                        case 1:
                            // Every numeric branch has the same shape. If the text is non-empty
                            // and passes isStrNumber, it becomes the new stored value and the
                            // dependent fields are recomputed. Otherwise the cell is reset from
                            // the value still held in prodStoki.
                            if (dataGridView.Rows[e.RowIndex].Cells[1].Value.ToString() != "" && RegExChecks.isStrNumber(dataGridView.Rows[e.RowIndex].Cells[1].Value.ToString()))
                            {                                                            
                                // The totals are rebuilt from the unchanged unit prices. Example:
                                // kolichestvo 4, ed_cena 2.5, ed_cena_dds 3 and to_procent 10 give
                                // cena 10, cena_dds 12, cena_to 10 - 1 = 9 and cena_dds_to 12 -
                                // 1.2 = 10.8.
                                prodStoki[e.RowIndex].kolichestvo = stringToDouble(dataGridView.Rows[e.RowIndex].Cells[1].Value.ToString());
                                prodStoki[e.RowIndex].cena = prodStoki[e.RowIndex].ed_cena * prodStoki[e.RowIndex].kolichestvo;
                                prodStoki[e.RowIndex].cena_dds = prodStoki[e.RowIndex].ed_cena_dds * prodStoki[e.RowIndex].kolichestvo;
                                prodStoki[e.RowIndex].cena_to = prodStoki[e.RowIndex].cena - ((prodStoki[e.RowIndex].cena * prodStoki[e.RowIndex].to_procent) / 100);
                                prodStoki[e.RowIndex].cena_dds_to = prodStoki[e.RowIndex].cena_dds - ((prodStoki[e.RowIndex].cena_dds * prodStoki[e.RowIndex].to_procent) / 100);
                                // Only the four total cells change here. The unit price cells 3
                                // and 5 already hold values that do not depend on the quantity.
                                dataGridView.Rows[e.RowIndex].Cells[8].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena, 2);
                                dataGridView.Rows[e.RowIndex].Cells[9].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds, 2);
                                dataGridView.Rows[e.RowIndex].Cells[10].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_to, 2);
                                dataGridView.Rows[e.RowIndex].Cells[11].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds_to, 2);
                                // Runs after the row's own fields are updated, so izchisliCeni
                                // sees the new values for this row. The row's currency text from
                                // column 6 is passed along.
                                izchisliCeni(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString());
                            }
                            else
                            {
                                // Puts the previous quantity back. The flag is still cleared, so
                                // this write does not come back into the recalculation.
                                dataGridView.Rows[e.RowIndex].Cells[1].Value = prodStoki[e.RowIndex].kolichestvo;
                            }
                            break;
                        case 2:
                            break;
                        case 3:
                            if (dataGridView.Rows[e.RowIndex].Cells[3].Value.ToString() != "" && RegExChecks.isStrNumber(dataGridView.Rows[e.RowIndex].Cells[3].Value.ToString()))
                            {
                                // The VAT-bearing unit price is derived from the net one. Example:
                                // ed_cena 10 and dds_procent 20 give ed_cena_dds 10 + 2 = 12. With
                                // kolichestvo 4, cena is 40 and cena_dds is 48.
                                prodStoki[e.RowIndex].ed_cena = stringToDouble(dataGridView.Rows[e.RowIndex].Cells[3].Value.ToString());
                                prodStoki[e.RowIndex].ed_cena_dds = prodStoki[e.RowIndex].ed_cena + ((prodStoki[e.RowIndex].ed_cena * prodStoki[e.RowIndex].dds_procent) / 100);
                                prodStoki[e.RowIndex].cena = prodStoki[e.RowIndex].ed_cena * prodStoki[e.RowIndex].kolichestvo;
                                prodStoki[e.RowIndex].cena_dds = prodStoki[e.RowIndex].ed_cena_dds * prodStoki[e.RowIndex].kolichestvo;
                                prodStoki[e.RowIndex].cena_to = prodStoki[e.RowIndex].cena - ((prodStoki[e.RowIndex].cena * prodStoki[e.RowIndex].to_procent) / 100);
                                prodStoki[e.RowIndex].cena_dds_to = prodStoki[e.RowIndex].cena_dds - ((prodStoki[e.RowIndex].cena_dds * prodStoki[e.RowIndex].to_procent) / 100);
                                // The edited cell is itself rewritten through doubleToMoney, so
                                // the shown value is formatted like the derived cells.
                                dataGridView.Rows[e.RowIndex].Cells[3].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena, 2);
                                dataGridView.Rows[e.RowIndex].Cells[5].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena_dds, 2);
                                dataGridView.Rows[e.RowIndex].Cells[8].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena, 2);
                                dataGridView.Rows[e.RowIndex].Cells[9].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds, 2);
                                dataGridView.Rows[e.RowIndex].Cells[10].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_to, 2);
                                dataGridView.Rows[e.RowIndex].Cells[11].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds_to, 2);
                                izchisliCeni(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString());
                            }
                            else
                            {
                                // This reset uses the form's own doubleToMoney, not the
                                // convertirane one used in the success path.
                                dataGridView.Rows[e.RowIndex].Cells[3].Value = doubleToMoney(prodStoki[e.RowIndex].ed_cena, 2);
                            }
                            break;
                        case 4:
                            if (dataGridView.Rows[e.RowIndex].Cells[4].Value.ToString() != "" && RegExChecks.isStrNumber(dataGridView.Rows[e.RowIndex].Cells[4].Value.ToString()))
                            {
                                // Replacing '%' with a space and trimming turns text such as "20%"
                                // or "20 %" into "20" before parsing. The result is narrowed to
                                // float.
                                prodStoki[e.RowIndex].dds_procent = (float)stringToDouble(dataGridView.Rows[e.RowIndex].Cells[4].Value.ToString().Replace('%',' ').Trim());
                                // cena and cena_to do not depend on dds_procent, so only the three
                                // VAT-bearing fields and their cells are recomputed.
                                prodStoki[e.RowIndex].ed_cena_dds = prodStoki[e.RowIndex].ed_cena + ((prodStoki[e.RowIndex].dds_procent * prodStoki[e.RowIndex].ed_cena) / 100);
                                prodStoki[e.RowIndex].cena_dds = prodStoki[e.RowIndex].ed_cena_dds * prodStoki[e.RowIndex].kolichestvo;
                                prodStoki[e.RowIndex].cena_dds_to = prodStoki[e.RowIndex].cena_dds - ((prodStoki[e.RowIndex].cena_dds * prodStoki[e.RowIndex].to_procent) / 100);
                                // Shown with a percent sign appended, so the next edit of this
                                // cell carries a '%' that the strip on the parse step removes.
                                dataGridView.Rows[e.RowIndex].Cells[4].Value = prodStoki[e.RowIndex].dds_procent + "%";
                                dataGridView.Rows[e.RowIndex].Cells[5].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena_dds, 2);
                                dataGridView.Rows[e.RowIndex].Cells[9].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds, 2);
                                dataGridView.Rows[e.RowIndex].Cells[11].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds_to, 2);
                                izchisliCeni(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString());
                            }
                            else
                            {
                                // The reset writes the bare number without the '%' suffix that the
                                // success path adds.
                                dataGridView.Rows[e.RowIndex].Cells[4].Value = prodStoki[e.RowIndex].dds_procent;
                            }
                            break;
                        case 5:
                            if (dataGridView.Rows[e.RowIndex].Cells[5].Value.ToString() != "" && RegExChecks.isStrNumber(dataGridView.Rows[e.RowIndex].Cells[5].Value.ToString()))
                            {
                                // Works backwards from the gross unit price. Example: ed_cena_dds
                                // 12 and dds_procent 20 give ed_cena 12 * 100 / 120 = 10. The
                                // totals then follow from kolichestvo exactly as in the quantity
                                // branch.
                                prodStoki[e.RowIndex].ed_cena_dds = stringToDouble(dataGridView.Rows[e.RowIndex].Cells[5].Value.ToString());
                                prodStoki[e.RowIndex].ed_cena = (prodStoki[e.RowIndex].ed_cena_dds * 100) / (100 + prodStoki[e.RowIndex].dds_procent);
                                prodStoki[e.RowIndex].cena = prodStoki[e.RowIndex].ed_cena * prodStoki[e.RowIndex].kolichestvo;
                                prodStoki[e.RowIndex].cena_dds = prodStoki[e.RowIndex].ed_cena_dds * prodStoki[e.RowIndex].kolichestvo;
                                prodStoki[e.RowIndex].cena_to = prodStoki[e.RowIndex].cena - ((prodStoki[e.RowIndex].cena * prodStoki[e.RowIndex].to_procent) / 100);
                                prodStoki[e.RowIndex].cena_dds_to = prodStoki[e.RowIndex].cena_dds - ((prodStoki[e.RowIndex].cena_dds * prodStoki[e.RowIndex].to_procent) / 100);
                                // Column 3 receives the unformatted double here, unlike the
                                // formatted writes used for the same cell in other branches.
                                dataGridView.Rows[e.RowIndex].Cells[3].Value = prodStoki[e.RowIndex].ed_cena;
                                dataGridView.Rows[e.RowIndex].Cells[5].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena_dds, 2);
                                dataGridView.Rows[e.RowIndex].Cells[8].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena, 2);
                                dataGridView.Rows[e.RowIndex].Cells[9].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds, 2);
                                dataGridView.Rows[e.RowIndex].Cells[10].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_to, 2);
                                dataGridView.Rows[e.RowIndex].Cells[11].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds_to, 2);
                                izchisliCeni(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString());
                            }
                            else
                            {
                                dataGridView.Rows[e.RowIndex].Cells[5].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena_dds, 2);
                            }
                            break;
                        // Column 6 holds a currency code. This branch only prepares exchange-rate
                        // details and recalculates; no stored price field changes.
                        case 6:
                            if (dataGridView.Rows.Count == 0) 
                            {
                                glValuta = comboValuti.Text;
                            }
                            else
                            {
                                // The first query counts rates from the row's currency to the
                                // total currency on the date in dateTime.Text. The second counts
                                // rates in the opposite direction. The && short-circuits, so no
                                // query runs when the two codes match. A rate stored in either
                                // direction skips the block.
                                if (comboObshtoValuta.Text != dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString() && DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and b.iniciali = '" + escapeSql(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString()) + "' and c.iniciali ='" + escapeSql(comboObshtoValuta.Text) + "'and a.data = '" + escapeSql(dateTime.Text) + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") == 0 && DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + escapeSql(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString()) + "' and b.iniciali ='" + escapeSql(comboObshtoValuta.Text) + "'and a.data = '" + escapeSql(dateTime.Text) + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") == 0)
                                {
                                    // When no rate is found, val1 gets the pk of the total
                                    // currency and val2 the pk of the row currency. These are left
                                    // in GlobalVars.Dostavki, together with the work place number
                                    // and the currency name, for code elsewhere to use.
                                    GlobalVars.Dostavki.val1 = DataManip.SelectInt64("select pk from valuti where iniciali = '" + escapeSql(comboObshtoValuta.Text) + "'");
                                    GlobalVars.Dostavki.val2 = DataManip.SelectInt64("select pk from valuti where iniciali = '" + escapeSql(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString()) + "'");
                                    // Takes everything after the position of ". ". For example,
                                    // "Main. 12" yields " 12", and Convert.ToInt64 accepts the
                                    // leading space to give 12. If ". " is absent, IndexOf returns
                                    // -1 and the whole text is parsed.
                                    GlobalVars.Dostavki.rabMqstoNomer = Convert.ToInt64(comboRabMqsto.Text.Substring(comboRabMqsto.Text.IndexOf(". ")+1));
                                    GlobalVars.Dostavki.valIzchisli = comboObshtoValuta.Text;
                                }
                            }
                            // Runs whether or not a missing rate was recorded above.
                            izchisliCeni(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString());
                            break;
                        case 7:
                             if (dataGridView.Rows[e.RowIndex].Cells[7].Value.ToString() != "" && RegExChecks.isStrNumber(dataGridView.Rows[e.RowIndex].Cells[7].Value.ToString()))
                             {
                                 // Stored as a plain number after removing '%'. Only the two
                                 // discounted totals depend on it.
                                 prodStoki[e.RowIndex].to_procent = stringToDouble(dataGridView.Rows[e.RowIndex].Cells[7].Value.ToString().Replace('%', ' ').Trim());
                                 // Example: cena 10, cena_dds 12 and to_procent 10 give cena_to 9
                                 // and cena_dds_to 10.8. Unit prices and undiscounted totals stay
                                 // as they were.
                                 prodStoki[e.RowIndex].cena_to = prodStoki[e.RowIndex].cena - ((prodStoki[e.RowIndex].cena * prodStoki[e.RowIndex].to_procent) / 100);
                                 prodStoki[e.RowIndex].cena_dds_to = prodStoki[e.RowIndex].cena_dds - ((prodStoki[e.RowIndex].cena_dds * prodStoki[e.RowIndex].to_procent) / 100);
                                 dataGridView.Rows[e.RowIndex].Cells[10].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_to, 2);
                                 dataGridView.Rows[e.RowIndex].Cells[11].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds_to, 2);
                                 izchisliCeni(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString());
                             }
                             else
                             {
                                 // Restores the last good percentage and adds the '%' sign back
                                 // for display.
                                 double res = prodStoki[e.RowIndex].to_procent;
                                 dataGridView.Rows[e.RowIndex].Cells[7].Value = doubleToString(res) + "%";
                             }
                            break;
                        case 8:
                             if (dataGridView.Rows[e.RowIndex].Cells[8].Value.ToString() != "" && RegExChecks.isStrNumber(dataGridView.Rows[e.RowIndex].Cells[8].Value.ToString()))
                             {
                                 prodStoki[e.RowIndex].cena = stringToDouble(dataGridView.Rows[e.RowIndex].Cells[8].Value.ToString());
                                 // The unit price is the total divided by the quantity. With a
                                 // double quantity of 0, this division gives Infinity or NaN
                                 // rather than throwing, and those values flow into every cell
                                 // written below.
                                 prodStoki[e.RowIndex].ed_cena = prodStoki[e.RowIndex].cena / prodStoki[e.RowIndex].kolichestvo;
                                 // Example: cena 40, kolichestvo 4 and dds_procent 20 give ed_cena
                                 // 10, ed_cena_dds 12 and cena_dds 48. With to_procent 10, cena_to
                                 // is 36 and cena_dds_to is 43.2.
                                 prodStoki[e.RowIndex].ed_cena_dds = prodStoki[e.RowIndex].ed_cena + ((prodStoki[e.RowIndex].ed_cena * prodStoki[e.RowIndex].dds_procent) / 100);
                                 prodStoki[e.RowIndex].cena_dds = prodStoki[e.RowIndex].ed_cena_dds * prodStoki[e.RowIndex].kolichestvo;
                                 prodStoki[e.RowIndex].cena_to = prodStoki[e.RowIndex].cena - ((prodStoki[e.RowIndex].cena * prodStoki[e.RowIndex].to_procent) / 100);
                                 prodStoki[e.RowIndex].cena_dds_to = prodStoki[e.RowIndex].cena_dds - ((prodStoki[e.RowIndex].cena_dds * prodStoki[e.RowIndex].to_procent) / 100);
                                 dataGridView.Rows[e.RowIndex].Cells[3].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena, 2);
                                 dataGridView.Rows[e.RowIndex].Cells[5].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena_dds, 2);
                                 dataGridView.Rows[e.RowIndex].Cells[8].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena, 2);
                                 dataGridView.Rows[e.RowIndex].Cells[9].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds, 2);
                                 dataGridView.Rows[e.RowIndex].Cells[10].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_to, 2);
                                 dataGridView.Rows[e.RowIndex].Cells[11].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds_to, 2);
                                 izchisliCeni(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString());
                             }
                             else
                             {
                                 dataGridView.Rows[e.RowIndex].Cells[8].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena, 2);
                             }
                            break;
                        case 9:
                            if (dataGridView.Rows[e.RowIndex].Cells[9].Value.ToString() != "" && RegExChecks.isStrNumber(dataGridView.Rows[e.RowIndex].Cells[9].Value.ToString()))
                            {
                                // The net total is extracted from the gross one, then both are
                                // spread over the quantity. Example: cena_dds 12 and dds_procent
                                // 20 give cena 10. With kolichestvo 4, that gives ed_cena 2.5 and
                                // ed_cena_dds 3.
                                prodStoki[e.RowIndex].cena_dds = stringToDouble(dataGridView.Rows[e.RowIndex].Cells[9].Value.ToString()); ;
                                prodStoki[e.RowIndex].cena = (prodStoki[e.RowIndex].cena_dds * 100) / (100 + prodStoki[e.RowIndex].dds_procent);
                                prodStoki[e.RowIndex].ed_cena = prodStoki[e.RowIndex].cena / prodStoki[e.RowIndex].kolichestvo;
                                // ed_cena_dds comes straight from cena_dds here, instead of from
                                // ed_cena plus dds_procent as in other branches. Both routes give
                                // the same number up to rounding.
                                prodStoki[e.RowIndex].ed_cena_dds = prodStoki[e.RowIndex].cena_dds / prodStoki[e.RowIndex].kolichestvo;
                                prodStoki[e.RowIndex].cena_to = prodStoki[e.RowIndex].cena - ((prodStoki[e.RowIndex].cena * prodStoki[e.RowIndex].to_procent) / 100);
                                prodStoki[e.RowIndex].cena_dds_to = prodStoki[e.RowIndex].cena_dds - ((prodStoki[e.RowIndex].cena_dds * prodStoki[e.RowIndex].to_procent) / 100);
                                dataGridView.Rows[e.RowIndex].Cells[9].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds, 2);
                                dataGridView.Rows[e.RowIndex].Cells[8].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena, 2);
                                dataGridView.Rows[e.RowIndex].Cells[3].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena, 2);
                                dataGridView.Rows[e.RowIndex].Cells[5].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena_dds, 2);
                                dataGridView.Rows[e.RowIndex].Cells[10].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_to, 2);
                                dataGridView.Rows[e.RowIndex].Cells[11].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds_to, 2);
                                izchisliCeni(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString());
                            }
                            else
                            {
                                dataGridView.Rows[e.RowIndex].Cells[9].Value = doubleToMoney(prodStoki[e.RowIndex].cena_dds, 2);
                            }
                            break;
                        case 10:
                            if (dataGridView.Rows[e.RowIndex].Cells[10].Value.ToString() != "" && RegExChecks.isStrNumber(dataGridView.Rows[e.RowIndex].Cells[10].Value.ToString()))
                            {
                                // The discounted net total drives every other field. Example:
                                // cena_to 9 and dds_procent 20 give cena_dds_to 10.8. With
                                // to_procent 10, cena = 900 / 90 = 10, and the unit and gross
                                // values follow from cena.
                                prodStoki[e.RowIndex].cena_to = stringToDouble(dataGridView.Rows[e.RowIndex].Cells[10].Value.ToString());
                                prodStoki[e.RowIndex].cena_dds_to = prodStoki[e.RowIndex].cena_to + ((prodStoki[e.RowIndex].dds_procent * prodStoki[e.RowIndex].cena_to) / 100);
                                // A to_procent of 100 makes the divisor 0, which in double
                                // arithmetic yields Infinity or NaN instead of an exception.
                                prodStoki[e.RowIndex].cena = (prodStoki[e.RowIndex].cena_to * 100) / (100 - prodStoki[e.RowIndex].to_procent);
                                prodStoki[e.RowIndex].ed_cena = prodStoki[e.RowIndex].cena / prodStoki[e.RowIndex].kolichestvo;
                                prodStoki[e.RowIndex].ed_cena_dds = prodStoki[e.RowIndex].ed_cena + ((prodStoki[e.RowIndex].ed_cena * prodStoki[e.RowIndex].dds_procent) / 100);
                                // cena_dds is rebuilt from the unit price times the quantity, so
                                // it matches the derived unit price rather than being computed
                                // from cena_to.
                                prodStoki[e.RowIndex].cena_dds = prodStoki[e.RowIndex].ed_cena_dds * prodStoki[e.RowIndex].kolichestvo;
                                dataGridView.Rows[e.RowIndex].Cells[10].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_to, 2);
                                dataGridView.Rows[e.RowIndex].Cells[11].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds_to, 2);
                                dataGridView.Rows[e.RowIndex].Cells[8].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena, 2);
                                dataGridView.Rows[e.RowIndex].Cells[3].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena, 2);
                                dataGridView.Rows[e.RowIndex].Cells[5].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena_dds, 2);
                                dataGridView.Rows[e.RowIndex].Cells[9].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds, 2);
                                izchisliCeni(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString());
                            }
                            else
                            {
                                dataGridView.Rows[e.RowIndex].Cells[10].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_to, 2);
                            }
                            break;
                        case 11:
                            if (dataGridView.Rows[e.RowIndex].Cells[11].Value.ToString() != "" && RegExChecks.isStrNumber(dataGridView.Rows[e.RowIndex].Cells[11].Value.ToString()))
                            {
                                // Undoes the discount first, then the VAT. Example: cena_dds_to
                                // 10.8 and to_procent 10 give cena_dds 12. With dds_procent 20,
                                // cena is 10, then cena_to is 9. The same divide-by-zero limits
                                // apply to to_procent 100 and kolichestvo 0.
                                prodStoki[e.RowIndex].cena_dds_to = stringToDouble(dataGridView.Rows[e.RowIndex].Cells[11].Value.ToString());
                                prodStoki[e.RowIndex].cena_dds = (prodStoki[e.RowIndex].cena_dds_to * 100) / (100 - prodStoki[e.RowIndex].to_procent);
                                prodStoki[e.RowIndex].cena = (prodStoki[e.RowIndex].cena_dds * 100) / (100 + prodStoki[e.RowIndex].dds_procent);
                                prodStoki[e.RowIndex].cena_to = prodStoki[e.RowIndex].cena - ((prodStoki[e.RowIndex].cena * prodStoki[e.RowIndex].to_procent) / 100);
                                prodStoki[e.RowIndex].ed_cena = prodStoki[e.RowIndex].cena / prodStoki[e.RowIndex].kolichestvo;
                                prodStoki[e.RowIndex].ed_cena_dds = prodStoki[e.RowIndex].cena_dds / prodStoki[e.RowIndex].kolichestvo;
                                // All six dependent cells are rewritten, including the edited one,
                                // so the entered value is shown in the same format as the others.
                                dataGridView.Rows[e.RowIndex].Cells[11].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds_to, 2);
                                dataGridView.Rows[e.RowIndex].Cells[9].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds, 2);
                                dataGridView.Rows[e.RowIndex].Cells[8].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena, 2);
                                dataGridView.Rows[e.RowIndex].Cells[10].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_to, 2);
                                dataGridView.Rows[e.RowIndex].Cells[3].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena, 2);
                                dataGridView.Rows[e.RowIndex].Cells[5].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena_dds, 2);
                                izchisliCeni(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString());
                            }
                            else
                            {
                                dataGridView.Rows[e.RowIndex].Cells[11].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds_to, 2);
                            }
                            break;
                        case 12:
                            // The serial number is copied as text with no check and no
                            // recalculation, so izchisliCeni is not called for this column.
                            prodStoki[e.RowIndex].serialNumber = dataGridView.Rows[e.RowIndex].Cells[12].Value.ToString();
                            break;
                        case 13:
                            break;
                    }
                    // Re-enables recalculation only after all writes for this edit are done.
                    // Setting it earlier would let those writes run the handler again.
                    allowDGVchange = true;
                }
            }
            catch (Exception ex)
            {
                // Without this reset, one failed edit would leave the flag false and every later
                // edit would be ignored. Fields and cells already changed before the failure are
                // not rolled back.
                allowDGVchange = true;
                MessageBox.Show(ex.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

    }
}
