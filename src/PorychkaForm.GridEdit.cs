using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace EvteLin
{
    public partial class PorychkaForm : Form
    {

        private void dataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {

            try
            {
                // A RowIndex of -1 is the header row. The count check keeps the
                // prodStoki[e.RowIndex] lookups in range.
                if (dataGridView.Rows.Count > e.RowIndex && e.RowIndex != -1)
                {
                    if (allowDGVchange)
                    {
                        // Writing cells below raises CellValueChanged again, so the flag is
                        // cleared first and every nested event skips its work. This keeps one user
                        // edit to one recalculation. It is set back only after the switch
                        // finishes.
                        allowDGVchange = false;

                        switch (e.ColumnIndex)
                        {
                            case 0:
                                break;
                            case 1:

                                if (dataGridView.Rows[e.RowIndex].Cells[1].Value.ToString() != "" && RegExChecks.isStrNumber(dataGridView.Rows[e.RowIndex].Cells[1].Value.ToString()))
                                {
                                    prodStoki[e.RowIndex].kolichestvo = stringToDouble(dataGridView.Rows[e.RowIndex].Cells[1].Value.ToString());
                                    prodStoki[e.RowIndex].cena = prodStoki[e.RowIndex].ed_cena * prodStoki[e.RowIndex].kolichestvo;
                                    prodStoki[e.RowIndex].cena_dds = prodStoki[e.RowIndex].ed_cena_dds * prodStoki[e.RowIndex].kolichestvo;
                                    // The discount is taken after quantity and VAT are applied.
                                    // For example, a total of 100 with to_procent 10 gives 100 -
                                    // 100 * 10 / 100 = 90. The same percentage is applied to the
                                    // gross total.
                                    prodStoki[e.RowIndex].cena_to = prodStoki[e.RowIndex].cena - (prodStoki[e.RowIndex].cena * prodStoki[e.RowIndex].to_procent) / 100;
                                    prodStoki[e.RowIndex].cena_dds_to = prodStoki[e.RowIndex].cena_dds - (prodStoki[e.RowIndex].cena_dds * prodStoki[e.RowIndex].to_procent) / 100;


                                    dataGridView.Rows[e.RowIndex].Cells[8].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena,2);
                                    dataGridView.Rows[e.RowIndex].Cells[9].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds,2);
                                    dataGridView.Rows[e.RowIndex].Cells[10].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_to,2);
                                    dataGridView.Rows[e.RowIndex].Cells[11].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds_to,2);



                                    // Every accepted edit ends by recalculating the order totals,
                                    // passing the currency shown in column 6 of the row.
                                    izchisliCeni(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString());

                                }
                                else
                                {
                                    // Rejected input is overwritten with the last accepted
                                    // quantity. Because the flag is cleared, this write does not
                                    // re-enter the handler.
                                    dataGridView.Rows[e.RowIndex].Cells[1].Value = prodStoki[e.RowIndex].kolichestvo;
                                }
                                break;
                            case 2:
                                break;
                            case 3:

                                if (dataGridView.Rows[e.RowIndex].Cells[3].Value.ToString() != "" && RegExChecks.isStrNumber(dataGridView.Rows[e.RowIndex].Cells[3].Value.ToString()))
                                {
                                    prodStoki[e.RowIndex].ed_cena = stringToDouble(dataGridView.Rows[e.RowIndex].Cells[3].Value.ToString());
                                    // Adds VAT to the unit price. For example, 100 at 20% gives
                                    // 120. Totals are rebuilt from both unit prices so that all
                                    // four totals stay consistent.
                                    prodStoki[e.RowIndex].ed_cena_dds = prodStoki[e.RowIndex].ed_cena + ((prodStoki[e.RowIndex].ed_cena * prodStoki[e.RowIndex].dds_procent) / 100);
                                    prodStoki[e.RowIndex].cena = prodStoki[e.RowIndex].ed_cena * prodStoki[e.RowIndex].kolichestvo;
                                    prodStoki[e.RowIndex].cena_dds = prodStoki[e.RowIndex].ed_cena_dds * prodStoki[e.RowIndex].kolichestvo;
                                    prodStoki[e.RowIndex].cena_to = prodStoki[e.RowIndex].cena - (prodStoki[e.RowIndex].cena * prodStoki[e.RowIndex].to_procent) / 100;
                                    prodStoki[e.RowIndex].cena_dds_to = prodStoki[e.RowIndex].cena_dds - (prodStoki[e.RowIndex].cena_dds * prodStoki[e.RowIndex].to_procent) / 100;


                                    dataGridView.Rows[e.RowIndex].Cells[3].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena,2);
                                    dataGridView.Rows[e.RowIndex].Cells[5].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena_dds,2);
                                    dataGridView.Rows[e.RowIndex].Cells[8].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena,2);
                                    dataGridView.Rows[e.RowIndex].Cells[9].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds,2);
                                    dataGridView.Rows[e.RowIndex].Cells[10].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_to,2);
                                    dataGridView.Rows[e.RowIndex].Cells[11].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds_to,2);

                                    izchisliCeni(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString());


                                }
                                else
                                {
                                    dataGridView.Rows[e.RowIndex].Cells[3].Value = doubleToMoney(prodStoki[e.RowIndex].ed_cena, 2);
                                }
                                break;

                            case 4:
                                if (dataGridView.Rows[e.RowIndex].Cells[4].Value.ToString() != "" && RegExChecks.isStrNumber(dataGridView.Rows[e.RowIndex].Cells[4].Value.ToString()))
                                {
                                    // The percent sign the grid shows is replaced and trimmed
                                    // before parsing, so the stored rate is a bare number such as
                                    // 20.
                                    prodStoki[e.RowIndex].dds_procent = (float)stringToDouble(dataGridView.Rows[e.RowIndex].Cells[4].Value.ToString().Replace('%', ' ').Trim());
                                    
                                    prodStoki[e.RowIndex].ed_cena_dds = prodStoki[e.RowIndex].ed_cena + prodStoki[e.RowIndex].dds_procent * prodStoki[e.RowIndex].ed_cena /100;
                                    prodStoki[e.RowIndex].cena_dds = prodStoki[e.RowIndex].ed_cena_dds * prodStoki[e.RowIndex].kolichestvo;
                                    prodStoki[e.RowIndex].cena_dds_to = prodStoki[e.RowIndex].cena_dds - (prodStoki[e.RowIndex].cena_dds * prodStoki[e.RowIndex].to_procent) / 100;

                                    // The value is shown again with the percent suffix, which the
                                    // parse above strips on the next edit.
                                    dataGridView.Rows[e.RowIndex].Cells[4].Value = prodStoki[e.RowIndex].dds_procent + "%";
                                    dataGridView.Rows[e.RowIndex].Cells[5].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena_dds,2);
                                    dataGridView.Rows[e.RowIndex].Cells[9].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds,2);
                                    dataGridView.Rows[e.RowIndex].Cells[11].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds_to,2);

                                    izchisliCeni(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString());

                                }
                                else
                                {
                                    dataGridView.Rows[e.RowIndex].Cells[4].Value = prodStoki[e.RowIndex].dds_procent;
                                }
                                break;

                            case 5:

                                if (dataGridView.Rows[e.RowIndex].Cells[5].Value.ToString() != "" && RegExChecks.isStrNumber(dataGridView.Rows[e.RowIndex].Cells[5].Value.ToString()))
                                {
                                    prodStoki[e.RowIndex].ed_cena_dds = stringToDouble(dataGridView.Rows[e.RowIndex].Cells[5].Value.ToString());
                                    // Removes VAT from the gross unit price. For example, 120 at
                                    // 20% gives 100 * 120 / 120 = 100.
                                    prodStoki[e.RowIndex].ed_cena = (100 * prodStoki[e.RowIndex].ed_cena_dds) / (100 + prodStoki[e.RowIndex].dds_procent);
                                    prodStoki[e.RowIndex].cena = prodStoki[e.RowIndex].ed_cena * prodStoki[e.RowIndex].kolichestvo;
                                    prodStoki[e.RowIndex].cena_dds = prodStoki[e.RowIndex].ed_cena_dds * prodStoki[e.RowIndex].kolichestvo;
                                    prodStoki[e.RowIndex].cena_to = prodStoki[e.RowIndex].cena - (prodStoki[e.RowIndex].cena * prodStoki[e.RowIndex].to_procent) / 100;
                                    prodStoki[e.RowIndex].cena_dds_to = prodStoki[e.RowIndex].cena_dds  - (prodStoki[e.RowIndex].cena_dds * prodStoki[e.RowIndex].to_procent) / 100;


                                    dataGridView.Rows[e.RowIndex].Cells[3].Value = prodStoki[e.RowIndex].ed_cena;
                                    dataGridView.Rows[e.RowIndex].Cells[5].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena_dds,2);
                                    dataGridView.Rows[e.RowIndex].Cells[8].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena,2);
                                    dataGridView.Rows[e.RowIndex].Cells[9].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds,2);
                                    dataGridView.Rows[e.RowIndex].Cells[10].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_to,2);
                                    dataGridView.Rows[e.RowIndex].Cells[11].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds_to,2);

                                    izchisliCeni(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString());


                                }
                                else
                                {
                                    dataGridView.Rows[e.RowIndex].Cells[5].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena_dds,2);
                                }
                                break;

                            case 6:

                                // With no rows there is nothing to convert, so the order currency
                                // simply follows the selected line currency.
                                if (dataGridView.Rows.Count == 0)
                                {
                                    glValuta = comboValuti.Text;
                                    comboObshtoValuta.SelectedIndex = comboValuti.SelectedIndex;
                                }
                                else 
                                {
                                    bool b;
                                    // A conversion is needed only when the line currency and the
                                    // order currency differ. A rate in either direction, dated on
                                    // the order date and not marked deleted, counts as present.
                                    if (comboObshtoValuta.Text != dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString())
                                    {
                                        if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and b.iniciali = '" + sqlText(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString()) + "' and c.iniciali ='" + sqlText(comboObshtoValuta.Text) + "'and a.data = '" + sqlText(dateTime.Text) + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") == 0)
                                        {
                                            if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + sqlText(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString()) + "' and b.iniciali ='" + sqlText(comboObshtoValuta.Text) + "'and a.data = '" + sqlText(dateTime.Text) + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") == 0)
                                            {
                                                b = false;
                                            }
                                            else b = true;
                                        }
                                        else b = true;
                                    }
                                    else b = true;
                                    // No rate exists in either direction, so the rate entry form
                                    // is opened with both currency keys and the workplace number
                                    // passed in GlobalVars.Dostavki.
                                    if (!b)
                                    {
                                        GlobalVars.Dostavki.val1 = DataManip.SelectInt64("select pk from valuti where iniciali = '" + sqlText(comboObshtoValuta.Text) + "'");
                                        GlobalVars.Dostavki.val2 = DataManip.SelectInt64("select pk from valuti where iniciali = '" + sqlText(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString()) + "'");
                                        // The workplace combo text reads as number, then ". ",
                                        // then a name. The text after the separator is parsed.
                                        // When the separator is absent, IndexOf gives -1 and the
                                        // whole text is parsed.
                                        GlobalVars.Dostavki.rabMqstoNomer = Convert.ToInt64(comboRabMqsto.Text.Substring(comboRabMqsto.Text.IndexOf(". ") + 1));
                                        GlobalVars.Dostavki.valIzchisli = comboObshtoValuta.Text;

                                        DostValKursoveZadai valkurs = new DostValKursoveZadai();
                                        valkurs.Show();

                                        // This form stays disabled while rates are entered. The
                                        // formEnable handler attached below runs when that form
                                        // closes.
                                        this.Enabled = false;

                                        valkurs.FormClosed += new FormClosedEventHandler(formEnable);
                                    }
                                }

                                // Totals are recalculated even when the rate form was just opened,
                                // so they may be computed before a rate is entered.
                                izchisliCeni(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString());
                                break;

                            case 7:

                                if (dataGridView.Rows[e.RowIndex].Cells[7].Value.ToString() != "" && RegExChecks.isStrNumber(dataGridView.Rows[e.RowIndex].Cells[7].Value.ToString()))
                                {
                                    // The percent sign is removed the same way as for the VAT
                                    // rate. Only the two discounted totals depend on this value.
                                    prodStoki[e.RowIndex].to_procent = stringToDouble(dataGridView.Rows[e.RowIndex].Cells[7].Value.ToString().Replace('%', ' ').Trim());
                                    prodStoki[e.RowIndex].cena_to = prodStoki[e.RowIndex].cena - (prodStoki[e.RowIndex].cena * prodStoki[e.RowIndex].to_procent) / 100;
                                    prodStoki[e.RowIndex].cena_dds_to = prodStoki[e.RowIndex].cena_dds - (prodStoki[e.RowIndex].cena_dds * prodStoki[e.RowIndex].to_procent) / 100;

                                    dataGridView.Rows[e.RowIndex].Cells[10].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_to,2);
                                    dataGridView.Rows[e.RowIndex].Cells[11].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds_to,2);

                                    izchisliCeni(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString());


                                }
                                else
                                {

                                    double tempRazlikaNaTO = prodStoki[e.RowIndex].to_procent;
                                    dataGridView.Rows[e.RowIndex].Cells[7].Value = doubleToString(tempRazlikaNaTO) + "%";
                                }
                                break;
                            case 8:

                                if (dataGridView.Rows[e.RowIndex].Cells[8].Value.ToString() != "" && RegExChecks.isStrNumber(dataGridView.Rows[e.RowIndex].Cells[8].Value.ToString()))
                                {
                                    prodStoki[e.RowIndex].cena = stringToDouble(dataGridView.Rows[e.RowIndex].Cells[8].Value.ToString());
                                    // The unit price is taken from the line total, so a zero
                                    // quantity makes the divisor zero.
                                    prodStoki[e.RowIndex].ed_cena = prodStoki[e.RowIndex].cena / prodStoki[e.RowIndex].kolichestvo;
                                    prodStoki[e.RowIndex].ed_cena_dds = prodStoki[e.RowIndex].ed_cena + ((prodStoki[e.RowIndex].ed_cena * prodStoki[e.RowIndex].dds_procent) / 100);
                                    prodStoki[e.RowIndex].cena_dds = prodStoki[e.RowIndex].ed_cena_dds * prodStoki[e.RowIndex].kolichestvo;
                                    prodStoki[e.RowIndex].cena_to = prodStoki[e.RowIndex].cena -  (prodStoki[e.RowIndex].cena * prodStoki[e.RowIndex].to_procent) / 100;
                                    prodStoki[e.RowIndex].cena_dds_to = prodStoki[e.RowIndex].cena_dds - (prodStoki[e.RowIndex].cena_dds * prodStoki[e.RowIndex].to_procent) / 100;

                                    dataGridView.Rows[e.RowIndex].Cells[3].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena,2);
                                    dataGridView.Rows[e.RowIndex].Cells[5].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena_dds,2);
                                    dataGridView.Rows[e.RowIndex].Cells[8].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena,2);
                                    dataGridView.Rows[e.RowIndex].Cells[9].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds,2);
                                    dataGridView.Rows[e.RowIndex].Cells[10].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_to,2);
                                    dataGridView.Rows[e.RowIndex].Cells[11].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds_to,2);

                                    izchisliCeni(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString());
                                }
                                else
                                {
                                    dataGridView.Rows[e.RowIndex].Cells[8].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena,2);
                                }
                                break;

                            case 9:

                                if (dataGridView.Rows[e.RowIndex].Cells[9].Value.ToString() != "" && RegExChecks.isStrNumber(dataGridView.Rows[e.RowIndex].Cells[9].Value.ToString()))
                                {
                                    prodStoki[e.RowIndex].cena_dds = stringToDouble(dataGridView.Rows[e.RowIndex].Cells[9].Value.ToString());
                                    // Removes VAT from the gross line total. For example, 240 at
                                    // 20% gives 200. The unit prices are then divided by the
                                    // quantity.
                                    prodStoki[e.RowIndex].cena = (100 * prodStoki[e.RowIndex].cena_dds) / (100 + prodStoki[e.RowIndex].dds_procent);
                                    prodStoki[e.RowIndex].ed_cena = prodStoki[e.RowIndex].cena / prodStoki[e.RowIndex].kolichestvo;
                                    prodStoki[e.RowIndex].ed_cena_dds = prodStoki[e.RowIndex].cena_dds / prodStoki[e.RowIndex].kolichestvo;
                                    prodStoki[e.RowIndex].cena_to = prodStoki[e.RowIndex].cena - (prodStoki[e.RowIndex].cena * prodStoki[e.RowIndex].to_procent) / 100;
                                    prodStoki[e.RowIndex].cena_dds_to = prodStoki[e.RowIndex].cena_dds - (prodStoki[e.RowIndex].cena_dds * prodStoki[e.RowIndex].to_procent) / 100;

                                    dataGridView.Rows[e.RowIndex].Cells[9].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds,2);
                                    dataGridView.Rows[e.RowIndex].Cells[8].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena,2);
                                    dataGridView.Rows[e.RowIndex].Cells[3].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena,2);
                                    dataGridView.Rows[e.RowIndex].Cells[5].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena_dds,2);
                                    dataGridView.Rows[e.RowIndex].Cells[10].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_to,2);
                                    dataGridView.Rows[e.RowIndex].Cells[11].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds_to,2);

                                    izchisliCeni(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString());

                                }
                                else
                                {
                                    dataGridView.Rows[e.RowIndex].Cells[9].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds,2);
                                }
                                break;

                            case 10:

                                if (dataGridView.Rows[e.RowIndex].Cells[10].Value.ToString() != "" && RegExChecks.isStrNumber(dataGridView.Rows[e.RowIndex].Cells[10].Value.ToString()))
                                {
                                    prodStoki[e.RowIndex].cena_to = stringToDouble(dataGridView.Rows[e.RowIndex].Cells[10].Value.ToString());
                                    prodStoki[e.RowIndex].cena_dds_to = prodStoki[e.RowIndex].cena_to + ((prodStoki[e.RowIndex].dds_procent * prodStoki[e.RowIndex].cena_to) / 100);
                                    // Reverses the discount. For example, 90 after a 10% discount
                                    // gives 100 * 90 / 90 = 100. With to_procent equal to 100 the
                                    // divisor is zero.
                                    prodStoki[e.RowIndex].cena = (100 * prodStoki[e.RowIndex].cena_to) / (100 - prodStoki[e.RowIndex].to_procent);
                                    prodStoki[e.RowIndex].ed_cena = prodStoki[e.RowIndex].cena / prodStoki[e.RowIndex].kolichestvo;
                                    prodStoki[e.RowIndex].ed_cena_dds = prodStoki[e.RowIndex].ed_cena + (prodStoki[e.RowIndex].ed_cena * prodStoki[e.RowIndex].dds_procent) / 100;
                                    prodStoki[e.RowIndex].cena_dds = prodStoki[e.RowIndex].ed_cena_dds * prodStoki[e.RowIndex].kolichestvo;

                                    dataGridView.Rows[e.RowIndex].Cells[10].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_to,2);
                                    dataGridView.Rows[e.RowIndex].Cells[11].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds_to,2);
                                    dataGridView.Rows[e.RowIndex].Cells[8].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena,2);
                                    dataGridView.Rows[e.RowIndex].Cells[3].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena,2);
                                    dataGridView.Rows[e.RowIndex].Cells[5].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena_dds,2);
                                    dataGridView.Rows[e.RowIndex].Cells[9].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds,2);

                                    izchisliCeni(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString());

                                }
                                else
                                {
                                    dataGridView.Rows[e.RowIndex].Cells[10].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_to,2);
                                }
                                break;

                            case 11:

                                if (dataGridView.Rows[e.RowIndex].Cells[11].Value.ToString() != "" && RegExChecks.isStrNumber(dataGridView.Rows[e.RowIndex].Cells[11].Value.ToString()))
                                {
                                    prodStoki[e.RowIndex].cena_dds_to = stringToDouble(dataGridView.Rows[e.RowIndex].Cells[11].Value.ToString());
                                    // Reverses the discount and then the VAT. For example, 108 at
                                    // 10% discount and 20% VAT gives cena_dds 120, then cena 100,
                                    // then cena_to 90.
                                    prodStoki[e.RowIndex].cena_dds = (100 * prodStoki[e.RowIndex].cena_dds_to) / (100 - prodStoki[e.RowIndex].to_procent);
                                    prodStoki[e.RowIndex].cena = (100 * prodStoki[e.RowIndex].cena_dds) / (100 + prodStoki[e.RowIndex].dds_procent);
                                    prodStoki[e.RowIndex].cena_to = prodStoki[e.RowIndex].cena - (prodStoki[e.RowIndex].cena * prodStoki[e.RowIndex].to_procent) / 100;
                                    prodStoki[e.RowIndex].ed_cena = prodStoki[e.RowIndex].cena / prodStoki[e.RowIndex].kolichestvo;
                                    prodStoki[e.RowIndex].ed_cena_dds = prodStoki[e.RowIndex].cena_dds / prodStoki[e.RowIndex].kolichestvo;

                                    dataGridView.Rows[e.RowIndex].Cells[11].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds_to,2);
                                    dataGridView.Rows[e.RowIndex].Cells[9].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds,2);
                                    dataGridView.Rows[e.RowIndex].Cells[8].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena,2);
                                    dataGridView.Rows[e.RowIndex].Cells[10].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_to,2);
                                    dataGridView.Rows[e.RowIndex].Cells[3].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena,2);
                                    dataGridView.Rows[e.RowIndex].Cells[5].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena_dds,2);

                                    izchisliCeni(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString());

                                }
                                else
                                {
                                    dataGridView.Rows[e.RowIndex].Cells[11].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds_to,2);
                                }

                                break;

                            default:
                                break;
                        }
                        allowDGVchange = true;
                    }
                }
            }
            catch(Exception ex)
            {
                // Any failure, such as a null cell value or an unparsable number, is reported in a
                // message box.
                allowDGVchange = true;
                MessageBox.Show(ex.Message,"Garrimex ERP",MessageBoxButtons.OK,MessageBoxIcon.Error);

            }
        }

        private void DostavkaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {

                    // The account key is read before the prompt because the duplicate-delivery
                    // check, before the prompt and in the last branch, needs it.
                    long smetkaPK = DataManip.SelectInt64("select smetki_fk from porychki where pk = '" + sqlText(textNomer.Text) + "'");
                // A delivery can be created only from a saved order that has none yet, and only
                // after the user confirms.
                if (zapazena && dostavkiPoSmetka(smetkaPK) == 0 && MessageBox.Show("Искате ли да създадете доставка по поръчката и да я запишете в базата данни?", "Garrimex ERP", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                        long doskavkaPK = DataManip.pkGen("dostavki");
                        long potrebitelPK = DataManip.SelectInt64("select pk from potrebiteli where \"USER\" = '" + sqlText(GlobalVars.potrebiteli.UserName) + "'");
                        // Each combo text holds a registration number, then ". ", then a name. The
                        // part before the separator looks up the key. A text without the separator
                        // makes Substring throw, and the catch below reports it. The date and time
                        // are written as dd.MM.yyyy and HH:mm:ss.
                        DataManip.EditRecord("insert into dostavki values ('" + doskavkaPK + "', '0', '" + DataManip.regGen("dostavki") + "', '" + System.DateTime.Now.ToString("dd.MM.yyyy") + "', '" + System.DateTime.Now.ToString("HH:mm:ss") + "', '" + DataManip.SelectInt64("select pk from kontragenti where reg_number = '" + sqlText(comboKontragent.Text.Substring(0, comboKontragent.Text.IndexOf(". "))) + "'") + "', '" + DataManip.SelectInt64("select pk from magazini where reg_number = '" + sqlText(comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". "))) + "'") + "', null, '" + 0 + "', '" + doubleToString(smetkaTO) + "', '" + doubleToString(obshto) + "', '20', '" + sqlText(textStoinostDDS.Text.Replace(',', '.')) + "', '" + DataManip.SelectInt64("select pk from valuti where iniciali = '" + sqlText(comboObshtoValuta.Text) + "'") + "', '" + sqlText(dateDeadLinePick.Text) + "', '0', '" + Convert.ToString(potrebitelPK) + "', '" + DataManip.SelectInt64("select pk from slujiteli where reg_number = '" + sqlText(comboSlujitel.Text.Substring(0, comboSlujitel.Text.IndexOf(". "))) + "'") + "', '" + smetkaPK + "', '" + DataManip.SelectInt64("select pk from rabotni_mesta where reg_number = '" + sqlText(comboRabMqsto.Text.Substring(0, comboRabMqsto.Text.IndexOf(". "))) + "'") + "', '1');");


                        // Grid row i and prodStoki[i] are read together, so both must list the
                        // lines in the same order and count.
                        for (int i = 0; i < prodStokiCount; i++)
                        {
                            // The unit of measure is resolved through the item-unit table, so the
                            // unit must be registered for that item.
                            long merna_edinica_fk = DataManip.SelectInt64("select sme.pk from merni_edinici me, stoki_merni_ed sme where sme.stoki_fk = '" + prodStoki[i].stoka_fk + "' and me.iniciali = '" + sqlText(dataGridView.Rows[i].Cells["merna_edinica"].Value.ToString()) + "' and sme.merni_edinici_fk = me.pk");
                            long valuta_fk = DataManip.SelectInt64("select pk from valuti where iniciali = '" + sqlText(dataGridView.Rows[i].Cells["valuta"].Value.ToString()) + "'");
                            DataManip.EditRecord("insert into dostavki_list values ('" + DataManip.pkGen("dostavki_list") + "', '0', '" + DataManip.regGen("dostavki_list") + "', '" + doskavkaPK + "', '" + prodStoki[i].stoka_fk + "', '" + DataManip.SelectInt64("select pk from skaldove where reg_number = '" + sqlText(comboSklad.Text.Substring(0, comboSklad.Text.IndexOf(". "))) + "'") + "', '" + doubleToString(prodStoki[i].kolichestvo) + "', '" + merna_edinica_fk + "', '" + doubleToString(prodStoki[i].ed_cena) + "', '" + doubleToString(prodStoki[i].ed_cena_dds) + "', '0', '" + doubleToString(prodStoki[i].dds_procent) + "', '" + doubleToString(prodStoki[i].cena) + "', '" + doubleToString(prodStoki[i].cena_dds) + "', 'Няма забележка', '" + sqlText(prodStoki[i].serialNumber) + "', '" + valuta_fk + "', '" + doubleToString(prodStoki[i].to_procent) + "', '" + doubleToString(prodStoki[i].cena_to) + "', '" + doubleToString(prodStoki[i].cena_dds_to) + "')");
                        }



                        GlobalVars.Porychki.PorPK = Convert.ToInt64(textNomer.Text);
                        // The link row ties the order to the new delivery, so the delivery can be
                        // found from the order.
                        DataManip.EditRecord("insert into PORYCHKA_DOSTAVKI_LINK values ('" + DataManip.pkGen("PORYCHKA_DOSTAVKI_LINK") + "', '0', '" + DataManip.regGen("PORYCHKA_DOSTAVKI_LINK") + "', '" + GlobalVars.Porychki.PorPK + "', '" + doskavkaPK + "')");
                        // DostavkaForm is opened in edit mode for the new delivery, so these
                        // globals are set before it is created.
                        GlobalVars.Dostavki.nova = false;
                        GlobalVars.Dostavki.staraDostPK = doskavkaPK;
                        DostavkaForm dostForm = new DostavkaForm();
                        dostForm.Show();
                        // This is set before Close so that closing this form does not bring the
                        // main window back while the delivery form is open.
                        GlobalVars.mainVars.pokajiMain = false;
                        this.Close();
                }
                else if (!zapazena)
                {
                        // This branch runs only when the order is unsaved, whatever the user would
                        // have answered.
                        MessageBox.Show("Офертата не е запазена. Не можете да създадете продажба по незапазена оферта.", "Garrimex софт", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (dostavkiPoSmetka(smetkaPK) > 0)
                {
                        MessageBox.Show("Вече съществува доставка по тази поръчка.", "Garrimex софт", MessageBoxButtons.OK, MessageBoxIcon.Information);

                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }

        }

   }

}
