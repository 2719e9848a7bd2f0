/*
 * Manages the line items of a delivery form. It adds goods rows to the grid, prefills price,
 * currency, unit and VAT when goods are picked, removes rows and lays out controls on resize. All
 * database access goes through the shared Command and its connection. selectScalar opens that
 * connection only when it is closed, so it can run inside code that already holds it open.
 * buttonAdd_Click computes net, gross and discounted totals and stores them in the next prodStoki
 * slot and in a new grid row, then calls izchisliCeni. Combo entries are read as "reg number.
 * name" and split at the first ". ".
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.Odbc;


namespace EvteLin
{
    public partial class DostavkaForm : Form
    {
        private void setParameters(params string[] values)
        {
            Command.Parameters.Clear();
            for (int i = 0; i < values.Length; i++)
            {
                Command.Parameters.AddWithValue("@p" + i, values[i]);
            }
        }

        /// <summary>
        /// Runs sql on the shared Command and returns the first column of the first row. The
        /// connection's state is noted first: if it was closed, it is opened and closed again in
        /// the finally block, even when the query throws. If it was already open, it is left open,
        /// so callers holding a reader-free open connection (as comboStoki_SelectedIndexChanged
        /// does) keep it.
        /// </summary>
        private object selectScalar(string sql, params string[] values)
        {
            Command.CommandText = sql;
            setParameters(values);
            bool opened = Command.Connection.State != ConnectionState.Open;
            if (opened)
            {
                Command.Connection.Open();
            }
            try
            {
                return Command.ExecuteScalar();
            }
            finally
            {
                if (opened)
                {
                    Command.Connection.Close();
                }
            }
        }

        /// <summary>
        /// Adds the chosen goods as a new grid row and a new prodStoki entry. Empty currency and
        /// unit combos fall back to their first item, and an empty quantity becomes 1. The first
        /// row fixes the overall currency. Later rows in another currency are checked for an
        /// exchange rate on the chosen date. Nothing happens when no goods are selected.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            
            if (comboStoki.SelectedIndex == -1 )
            {
                return;
            }
            if (comboValuti.SelectedIndex == -1 && comboValuti.Items.Count >= 1)
            {
                comboValuti.SelectedIndex = 0;
            }
            if (comboMerniEd.SelectedIndex == -1 && comboMerniEd.Items.Count >= 1)
            {
                comboMerniEd.SelectedIndex = 0;
            }
            // When both price fields are empty, the net price becomes 0. Otherwise an empty net
            // price leaves the price-with-VAT branch below to compute the net price.
            if (textEdCena.Text == "" && textEd_cena_dds.Text == "")
            {
                textEdCena.Text = "0";
            }
            // Defaulting the quantity to 1 here means the empty-quantity message further down is
            // never reached through this path.
            if (textKolichestvo.Text == "")
            {
                textKolichestvo.Text = "1";
            }
            // With an empty grid the new row's currency becomes the overall currency, so no
            // exchange rate is needed.
            if (dataGridView.Rows.Count == 0)
            {
                
                glValuta = comboValuti.Text;
                comboObshtoValuta.SelectedIndex = comboValuti.SelectedIndex;
            }
            else
            {
                bool flag2;
                // A rate counts as present if valutni_kursove has a non-deleted row for the date
                // with the two currencies in either order. The first query tries line currency to
                // overall currency, and the second tries the reverse. Matching currencies need no
                // rate.
                if (comboObshtoValuta.SelectedIndex != comboValuti.SelectedIndex)
                {
                    if (Convert.ToInt32(selectScalar("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and b.iniciali = ? and c.iniciali = ? and a.data = ? and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'", comboValuti.Text, comboObshtoValuta.Text, dateTime.Text)) == 0)
                    {
                        flag2 = Convert.ToInt32(selectScalar("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = ? and b.iniciali = ? and a.data = ? and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'", comboValuti.Text, comboObshtoValuta.Text, dateTime.Text)) != 0;
                    }
                    else
                    {
                        flag2 = true;
                    }
                }
                else
                {
                    flag2 = true;
                }
                // With no rate found, the currency keys, workplace number and overall currency are
                // handed to DostValKursoveZadai through GlobalVars.Dostavki. This form is disabled
                // until that window closes, when formEnable runs. Show is not modal, so this
                // handler goes on to add the row at once.
                if (!flag2)
                {
                    GlobalVars.Dostavki.val1 = Convert.ToInt64(selectScalar("select pk from valuti where iniciali = ?", comboObshtoValuta.Text));
                    GlobalVars.Dostavki.val2 = Convert.ToInt64(selectScalar("select pk from valuti where iniciali = ?", comboValuti.Text));
                    // The workplace number is taken from the text after the first ". " of the
                    // combo entry.
                    GlobalVars.Dostavki.rabMqstoNomer = Convert.ToInt64(comboRabMqsto.Text.Substring(comboRabMqsto.Text.IndexOf(". ") + 1));
                    GlobalVars.Dostavki.valIzchisli = comboObshtoValuta.Text;
                    DostValKursoveZadai dostValKursoveZadai = new DostValKursoveZadai();
                    dostValKursoveZadai.Show();
                    Enabled = false;
                    dostValKursoveZadai.FormClosed += formEnable;
                }
            }
            // Every required field must be filled and at least one of the two unit prices given.
            // Otherwise control drops to the missing-field messages at the end.
            if (comboStoki.Text != "" && textKolichestvo.Text != "" && comboMerniEd.Text != "" && (textEdCena.Text != "" || textEd_cena_dds.Text != "") && textDDSprocent.Text != "" && comboValuti.Text != "")
            {
                try
                {
                    if (RegExChecks.isStrNumber(textKolichestvo.Text) && (RegExChecks.isStrNumber(textEdCena.Text) || RegExChecks.isStrNumber(textEd_cena_dds.Text)) && (RegExChecks.isStrNumber(textDDSprocent.Text) || textDDSprocent.Text == "") && (RegExChecks.isStrNumber(textTO.Text) || textTO.Text == ""))
                    {
                        double num;
                        double num2;
                        // The net unit price wins when present: gross = net + net × VAT / 100,
                        // e.g. net 10 at 20% gives 12. Without it the net is derived back from the
                        // gross as 100 × gross / (100 + VAT), so 12 at 20% gives 10. Values are
                        // rounded to 13 decimals to trim floating-point noise.
                        if (textEdCena.Text != "")
                        {
                            num = Math.Round(stringToDouble(textEdCena.Text), 13);
                            num2 = Math.Round(num + num * stringToDouble(textDDSprocent.Text) / 100.0, 13);
                        }
                        else
                        {
                            num2 = Math.Round(stringToDouble(textEd_cena_dds.Text), 13);
                            num = Math.Round(100.0 * num2 / (100.0 + stringToDouble(textDDSprocent.Text)), 13);
                        }
                        // Line totals are unit price times quantity. With quantity 3 and net 10 at
                        // 20% VAT, num3 = 30 and num4 = 36.
                        double num3 = Math.Round(num * stringToDouble(textKolichestvo.Text), 13);
                        double num4 = Math.Round(num2 * stringToDouble(textKolichestvo.Text), 13);
                        double num5;
                        double num6;
                        double to_procent;
                        // The trade discount is a percentage taken off both totals. With 5% off,
                        // num5 = 30 − 1.5 = 28.5 and num6 = 36 − 1.8 = 34.2. An empty discount
                        // field means 0% and leaves the totals unchanged.
                        if (textTO.Text == "")
                        {
                            to_procent = 0.0;
                            num5 = num3;
                            num6 = num4;
                        }
                        else
                        {
                            to_procent = stringToDouble(textTO.Text);
                            num5 = num3 - num3 * stringToDouble(textTO.Text) / 100.0;
                            num6 = num4 - num4 * stringToDouble(textTO.Text) / 100.0;
                        }
                        
                        // The goods name is the part after the first ". " and is used to look up
                        // the goods code. The reg number before it is used for the goods and
                        // warehouse keys below.
                        kod = Convert.ToString(selectScalar("select kod from stoki where ime = ?", comboStoki.Text.Substring(comboStoki.Text.IndexOf(". ") + 2)));
                        // Fills the next free slot of prodStoki and then advances prodStokiCount.
                        // The slot index matches the order in which rows are added to the grid.
                        prodStoki[prodStokiCount].stoka_ime = comboStoki.Text.Substring(comboStoki.Text.IndexOf(". "));
                        prodStoki[prodStokiCount].stoka_fk = Convert.ToInt64(selectScalar("select pk from stoki where reg_number = ?", comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". "))));
                        prodStoki[prodStokiCount].sklad_fk = Convert.ToInt64(selectScalar("select pk from skaldove where reg_number = ?", comboSklad.Text.Substring(0, comboSklad.Text.IndexOf(". "))));
                        prodStoki[prodStokiCount].kolichestvo = stringToDouble(textKolichestvo.Text);
                        prodStoki[prodStokiCount].merna_ed = comboMerniEd.Text;
                        // The unit key is found by unit initials alone among non-deleted
                        // goods-unit links. If several links exist, whichever row ExecuteScalar
                        // returns first is used.
                        prodStoki[prodStokiCount].merna_ed_fk = Convert.ToInt64(selectScalar("select sm.pk from merni_edinici m, stoki_merni_ed sm where sm.merni_edinici_fk = m.pk and m.iniciali = ? and sm.is_del = '0'", comboMerniEd.Text));
                        prodStoki[prodStokiCount].ed_cena = num;
                        prodStoki[prodStokiCount].ed_cena_dds = num2;
                        prodStoki[prodStokiCount].dds_procent = (float)stringToDouble(textDDSprocent.Text);
                        prodStoki[prodStokiCount].cena = num3;
                        prodStoki[prodStokiCount].cena_dds = num4;
                        prodStoki[prodStokiCount].cena_to = num5;
                        prodStoki[prodStokiCount].cena_dds_to = num6;
                        prodStoki[prodStokiCount].to_procent = to_procent;
                        prodStoki[prodStokiCount].kod = kod;
                        prodStokiCount++;
                        // The currency, unit and goods columns are left null here and replaced
                        // with combo box cells after the row exists.
                        // Under Mono Rows.Add raises CellValueChanged for each value; until the combo
                        // cells below are set the row is not complete, so those calls are kept out.
                        allowDGVchange = false;
                        // Money columns are shown with two decimals through doubleToMoney, while
                        // the unrounded values stay in prodStoki. The VAT and discount columns get
                        // a % suffix, so an empty discount shows as "%".
                        dataGridView.Rows.Add(null, textKolichestvo.Text, null, doubleToMoney(num, 2), textDDSprocent.Text + "%", doubleToMoney(num2, 2), null, textTO.Text + "%", doubleToMoney(num3, 2), doubleToMoney(num4, 2), doubleToMoney(num5, 2), doubleToMoney(num6, 2), "", kod);
                        if (glValuta == null)
                        {
                            glValuta = comboValuti.SelectedItem.ToString();
                        }
                        DataGridViewComboBoxCell dataGridViewComboBoxCell = new DataGridViewComboBoxCell();
                        Command.CommandText = "select iniciali, pk from valuti where is_del = '0'";
                        setParameters();
                        // The connection is opened explicitly here because the three readers below
                        // share it. The selectScalar calls above each opened and closed it
                        // themselves.
                        Command.Connection.Open();
                        OdbcDataReader odbcDataReader = Command.ExecuteReader();
                        while (odbcDataReader.Read())
                        {
                            // The currency cell lists every non-deleted currency, so a line's
                            // currency can later be changed in the grid.
                            dataGridViewComboBoxCell.Items.Add(odbcDataReader["iniciali"]);
                        }
                        // The cell must be placed in the grid before its Value is set. The value
                        // has to be one of the cell's Items, or the grid reports a data error.
                        // Mono inserts an assigned cell, so the old one is removed first.
                        dataGridView.Rows[dataGridView.Rows.Count - 1].Cells.RemoveAt(dataGridView.Columns["valuta"].Index);
                        dataGridView.Rows[dataGridView.Rows.Count - 1].Cells["valuta"] = dataGridViewComboBoxCell;
                        dataGridViewComboBoxCell.Value = comboValuti.Items[comboValuti.SelectedIndex];
                        odbcDataReader.Close();
                        DataGridViewComboBoxCell dataGridViewComboBoxCell2 = new DataGridViewComboBoxCell();
                        // The unit cell offers only the units linked to this goods item, looked up
                        // by its reg number.
                        Command.CommandText = "Select a.iniciali ini from merni_edinici a, stoki_merni_ed b, stoki c where b.merni_edinici_fk = a.pk and b.stoki_fk = c.pk and c.reg_number = ? order by c.ime asc";
                        setParameters(comboStoki.SelectedItem.ToString().Substring(0, comboStoki.SelectedItem.ToString().IndexOf(". ")));
                        odbcDataReader = Command.ExecuteReader();
                        while (odbcDataReader.Read())
                        {
                            dataGridViewComboBoxCell2.Items.Add(odbcDataReader["ini"]);
                        }
                        dataGridView.Rows[dataGridView.Rows.Count - 1].Cells.RemoveAt(dataGridView.Columns["merna_edinica"].Index);
                        dataGridView.Rows[dataGridView.Rows.Count - 1].Cells["merna_edinica"] = dataGridViewComboBoxCell2;
                        dataGridViewComboBoxCell2.Value = comboMerniEd.Items[comboMerniEd.SelectedIndex];
                        odbcDataReader.Close();
                        DataGridViewComboBoxCell dataGridViewComboBoxCell3 = new DataGridViewComboBoxCell();
                        // The goods cell lists every non-deleted goods item as "reg number. name",
                        // the same form as comboStoki entries, so the selected entry is a valid
                        // value.
                        Command.CommandText = "Select reg_number||'. '||ime stoka from stoki where is_del = '0'";
                        setParameters();
                        odbcDataReader = Command.ExecuteReader();
                        while (odbcDataReader.Read())
                        {
                            dataGridViewComboBoxCell3.Items.Add(odbcDataReader["stoka"]);
                        }
                        // The goods column is the grid's first column, so it is addressed by index
                        // 0 rather than by name.
                        dataGridView.Rows[dataGridView.Rows.Count - 1].Cells.RemoveAt(0);
                        dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[0] = dataGridViewComboBoxCell3;
                        dataGridViewComboBoxCell3.Value = comboStoki.Items[comboStoki.SelectedIndex];
                        // Change handling is switched back on only now that all three combo cells
                        // hold valid values.
                        allowDGVchange = true;
                        // Striping: after the add, an even row count means the new row is on an
                        // even position, e.g. the 2nd and 4th rows turn light gray.
                        if (dataGridView.Rows.Count % 2 == 0)
                        {
                            dataGridView.Rows[dataGridView.Rows.Count - 1].DefaultCellStyle.BackColor = Color.LightGray;
                        }
                        // Scrolls to the new row and numbers its header 1-based, matching its
                        // position at the time it was added.
                        dataGridView.FirstDisplayedScrollingRowIndex = dataGridView.RowCount - 1;
                        dataGridView.Rows[dataGridView.Rows.Count - 1].HeaderCell.Value = string.Format("{0}", dataGridView.Rows.Count);
                        odbcDataReader.Close();
                        Command.Connection.Close();
                        // Recomputes the totals in the overall currency once the row and its
                        // prodStoki entry both exist.
                        izchisliCeni(comboObshtoValuta.Text);
                        return;
                    }
                    // Reached when a filled field is not a number. Only the first bad field,
                    // checked in this order, is reported, and no row is added.
                    if (!RegExChecks.isStrNumber(textKolichestvo.Text))
                    {
                        MessageBox.Show("Стойността за количеството е неправилна");
                        return;
                    }
                    if (!RegExChecks.isStrNumber(textEdCena.Text) && textEdCena.Text != "")
                    {
                        MessageBox.Show("Стойността за единичната цена без ДДС Ви е грешна. Моля въведете цяло или дробно число.", "Примерна фирма", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    if (!RegExChecks.isStrNumber(textEd_cena_dds.Text) && textEd_cena_dds.Text != "")
                    {
                        MessageBox.Show("Стойността за единичната цена с ДДС Ви е грешна. Моля въведете цяло или дробно число.", "Примерна фирма", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    if (!RegExChecks.isStrNumber(textDDSprocent.Text))
                    {
                        MessageBox.Show("Стойността за ДДС, която сте въвели е грешна. Моля въведете цяло или дробно число.", "Примерна фирма", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    if (!RegExChecks.isStrNumber(textTO.Text) && textTO.Text != "")
                    {
                        MessageBox.Show("Стойността за търговстка отстъпка, която сте въвели е грешна. Моля въведете цяло или дробно число.", "Примерна фирма", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    return;
                }
                catch (Exception ex)
                {
                    // Any failure while reading keys or building the row (for example a missing
                    // lookup result that cannot be converted) is shown as a message, and the add
                    // is abandoned.
                    MessageBox.Show(ex.Message, "Примерна ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }
            // Reports the first empty required field, in the same order as the check above.
            if (comboStoki.Text == "")
            {
                MessageBox.Show("Моля въведете стока.");
                return;
            }
            if (textKolichestvo.Text == "")
            {
                MessageBox.Show("Моля въведете количеството на стоката.");
                return;
            }
            if (comboMerniEd.Text == "")
            {
                MessageBox.Show("Моля въведете мерни единици.");
                return;
            }
            if (textEdCena.Text == "" && textEd_cena_dds.Text == "")
            {
                MessageBox.Show("Моля задайте цена на стоката.");
                return;
            }
            if (textDDSprocent.Text == "")
            {
                MessageBox.Show("Въведете стойността на ДДСто.");
                return;
            }
            if (comboValuti.Text == "")
            {
                MessageBox.Show("Моля въведете валута.");
            }
        }
        
        /// <summary>
        /// Runs when a goods item is picked. It titles the form, reloads the unit list for that
        /// goods item, and auto-selects when there is a single unit or currency. It then prefills
        /// the net price and currency from the most specific price found, and sets the VAT rate.
        /// The connection stays open for the whole handler, so the nested selectScalar calls leave
        /// it open.
        /// </summary>
        private void comboStoki_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (comboStoki.SelectedIndex == -1)
                {
                    return;
                }
                Command.Connection.Open();
                Text = "Нова доставка номер: " + textNomer.Text + " - " + comboStoki.Text;
                Command.CommandText = "Select a.iniciali ini from merni_edinici a, stoki_merni_ed b, stoki c where b.merni_edinici_fk = a.pk and a.is_del = '0' and b.is_del = '0' and b.stoki_fk = c.pk and c.reg_number = ? order by c.ime";
                setParameters(comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")));
                OdbcDataReader odbcDataReader = Command.ExecuteReader();
                comboMerniEd.Items.Clear();
                while (odbcDataReader.Read())
                {
                    comboMerniEd.Items.Add(odbcDataReader["ini"]);
                }
                odbcDataReader.Close();
                // A single unit or single currency is selected automatically, so the user only has
                // to choose when there are several.
                if (comboMerniEd.Items.Count == 1)
                {
                    comboMerniEd.SelectedIndex = 0;
                }
                if (comboValuti.Items.Count == 1)
                {
                    comboValuti.SelectedIndex = 0;
                }
                // Price lookup needs a chosen unit. Prices whose ceni_vid_fk is '1' are excluded.
                // Candidates are tried from most to least specific: shop and counterparty, then
                // shop with no counterparty, then counterparty with no shop, then neither. The
                // first level with any match supplies the price.
                if (comboMerniEd.SelectedIndex > -1)
                {
                    Command.CommandText = "select count(*) from stoki a, stoki_merni_ed b, ceni c, kontragenti d, magazini m where c.ceni_vid_fk <> '1' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and c.kontragenti_fk = d.pk and c.magazini_fk = m.pk and m.reg_number = ? and d.reg_number = ? and a.reg_number = ? and a.is_del = '0' and b.is_del = '0' and c.is_del = '0' and d.is_del = '0' and m.is_del = '0'";
                    // The counterparty reg number is cut from Text using the position of the first
                    // '.' in SelectedItem. The two strings are the same while the combo shows its
                    // selected entry.
                    setParameters(comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". ")), comboKontragent.Text.Substring(0, comboKontragent.SelectedItem.ToString().IndexOf('.')), comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")));
                    if (Convert.ToInt32(Command.ExecuteScalar()) > 0)
                    {
                        // A fresh command on con replaces the shared Command. Any parameters are
                        // reset, and the open connection keeps being used.
                        Command = new OdbcCommand("", con);
                        Command.CommandText = "select c.cena from stoki a, stoki_merni_ed b, ceni c, kontragenti d, magazini m where c.ceni_vid_fk <> '1' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and c.kontragenti_fk = d.pk and c.magazini_fk = m.pk and m.reg_number = ? and d.reg_number = ? and a.reg_number = ? and a.is_del = '0' and b.is_del = '0' and c.is_del = '0' and d.is_del = '0' and m.is_del = '0'";
                        setParameters(comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". ")), comboKontragent.Text.Substring(0, comboKontragent.SelectedItem.ToString().IndexOf('.')), comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")));
                        // The unboxing cast needs the price column to come back as a double. Any
                        // other type or a DB null throws, and the exception is handled by the
                        // catch below.
                        textEdCena.Text = Convert.ToString((double)Command.ExecuteScalar());
                        Command.CommandText = "select v.iniciali from stoki a, stoki_merni_ed b, ceni c, kontragenti d, magazini m, valuti v where c.valuti_fk = v.pk and c.ceni_vid_fk <> '1' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and c.kontragenti_fk = d.pk and c.magazini_fk = m.pk and m.reg_number = ? and d.reg_number = ? and a.reg_number = ? and a.is_del = '0' and b.is_del = '0' and c.is_del = '0' and d.is_del = '0' and m.is_del = '0' and v.is_del = '0'";
                        setParameters(comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". ")), comboKontragent.Text.Substring(0, comboKontragent.SelectedItem.ToString().IndexOf('.')), comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")));
                        // Selects the currency of the found price. The currency query runs again
                        // on each comparison, and if no item matches, the current currency
                        // selection stays as it was.
                        for (int i = 0; i < comboValuti.Items.Count; i++)
                        {
                            if (comboValuti.Items[i].ToString() == (string)Command.ExecuteScalar())
                            {
                                comboValuti.SelectedIndex = i;
                                break;
                            }
                        }
                    }
                    else if (Convert.ToInt32(selectScalar("select count(*) from stoki a, stoki_merni_ed b, ceni c, magazini m where c.kontragenti_fk is null and c.ceni_vid_fk <> '1' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and c.magazini_fk = m.pk and m.reg_number = ? and a.reg_number = ? and a.is_del = '0' and b.is_del = '0' and c.is_del = '0' and m.is_del = '0'", comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". ")), comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")))) > 0)
                    {
                        Command = new OdbcCommand("", con);
                        Command.CommandText = "select c.cena from stoki a, stoki_merni_ed b, ceni c, magazini m where c.kontragenti_fk is null and c.ceni_vid_fk <> '1' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and c.magazini_fk = m.pk and m.reg_number = ? and a.reg_number = ? and a.is_del = '0' and b.is_del = '0' and c.is_del = '0' and m.is_del = '0'";
                        setParameters(comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". ")), comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")));
                        textEdCena.Text = Convert.ToString((double)Command.ExecuteScalar());
                        Command.CommandText = "select v.iniciali from stoki a, stoki_merni_ed b, ceni c, magazini m, valuti v where c.kontragenti_fk is null and c.valuti_fk = v.pk and c.ceni_vid_fk <> '1' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and c.magazini_fk = m.pk and m.reg_number = ? and a.reg_number = ? and a.is_del = '0' and b.is_del = '0' and c.is_del = '0' and m.is_del = '0' and v.is_del = '0'";
                        setParameters(comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". ")), comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")));
                        for (int i = 0; i < comboValuti.Items.Count; i++)
                        {
                            if (comboValuti.Items[i].ToString() == (string)Command.ExecuteScalar())
                            {
                                comboValuti.SelectedIndex = i;
                                break;
                            }
                        }
                    }
                    else if (Convert.ToInt32(selectScalar("select count(*) from stoki a, stoki_merni_ed b, ceni c, kontragenti d where c.magazini_fk is null and c.ceni_vid_fk <> '1' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and c.kontragenti_fk = d.pk and d.reg_number = ? and a.reg_number = ? and a.is_del = '0' and b.is_del = '0' and c.is_del = '0' and d.is_del = '0'", comboKontragent.Text.Substring(0, comboKontragent.SelectedItem.ToString().IndexOf('.')), comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")))) > 0)
                    {
                        Command = new OdbcCommand("", con);
                        Command.CommandText = "select c.cena from stoki a, stoki_merni_ed b, ceni c, kontragenti d where c.magazini_fk is null and c.ceni_vid_fk <> '1' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and c.kontragenti_fk = d.pk and d.reg_number = ? and a.reg_number = ? and a.is_del = '0' and b.is_del = '0' and c.is_del = '0' and d.is_del = '0'";
                        setParameters(comboKontragent.Text.Substring(0, comboKontragent.SelectedItem.ToString().IndexOf('.')), comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")));
                        textEdCena.Text = Convert.ToString((double)Command.ExecuteScalar());
                        Command.CommandText = "select v.iniciali from stoki a, stoki_merni_ed b, ceni c, kontragenti d, valuti v where c.magazini_fk is null and c.valuti_fk = v.pk and c.ceni_vid_fk <> '1' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and c.kontragenti_fk = d.pk and d.reg_number = ? and a.reg_number = ? and a.is_del = '0' and b.is_del = '0' and c.is_del = '0' and d.is_del = '0' and v.is_del = '0'";
                        setParameters(comboKontragent.Text.Substring(0, comboKontragent.SelectedItem.ToString().IndexOf('.')), comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")));
                        for (int i = 0; i < comboValuti.Items.Count; i++)
                        {
                            if (comboValuti.Items[i].ToString() == (string)Command.ExecuteScalar())
                            {
                                comboValuti.SelectedIndex = i;
                                break;
                            }
                        }
                    }
                    else if (Convert.ToInt32(selectScalar("select count(*) from stoki a, stoki_merni_ed b, ceni c where c.magazini_fk is null and c.kontragenti_fk is null and c.ceni_vid_fk <> '1' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and a.reg_number = ? and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'", comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")))) > 0)
                    {
                        Command = new OdbcCommand("", con);
                        Command.CommandText = "select c.cena from stoki a, stoki_merni_ed b, ceni c where c.magazini_fk is null and c.kontragenti_fk is null and c.ceni_vid_fk <> '1' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and a.reg_number = ? and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'";
                        setParameters(comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")));
                        textEdCena.Text = Convert.ToString((double)Command.ExecuteScalar());
                        Command.CommandText = "select v.iniciali from stoki a, stoki_merni_ed b, ceni c, valuti v where c.magazini_fk is null and c.kontragenti_fk is null and c.valuti_fk = v.pk and c.ceni_vid_fk <> '1' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and a.reg_number = ? and a.is_del = '0' and b.is_del = '0' and c.is_del = '0' and v.is_del = '0'";
                        setParameters(comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")));
                        for (int i = 0; i < comboValuti.Items.Count; i++)
                        {
                            if (comboValuti.Items[i].ToString() == (string)Command.ExecuteScalar())
                            {
                                comboValuti.SelectedIndex = i;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // With no applicable price both price fields are cleared, so the user must
                        // enter one before adding.
                        textEd_cena_dds.Text = "";
                        textEdCena.Text = "";
                    }
                }
                // The VAT rate comes from the company info. If its first dds_nomer is neither the
                // placeholder word compared here nor empty, the rate is 20; otherwise it is 0.
                // With no company row the field keeps its previous value.
                Command.CommandText = "select count(*) from nasha_firma_info";
                setParameters();
                if (Convert.ToInt32(Command.ExecuteScalar()) != 0)
                {
                    Command.CommandText = "select first 1 dds_nomer from nasha_firma_info";
                    if ((string)Command.ExecuteScalar() != "няма" && (string)Command.ExecuteScalar() != "")
                        textDDSprocent.Text = "20";
                    else
                        textDDSprocent.Text = "0";
                }
                Command.Connection.Close();
            }
            catch (Exception ex)
            {
                // Closes the connection only if it is still open, so the next handler can open it
                // again without an error.
                if (Command.Connection.State == ConnectionState.Open)
                {
                    Command.Connection.Close();
                }
                MessageBox.Show(ex.Message, "Примерна ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        private void textBox4_TextChanged(object sender, EventArgs e)
        {
            
        }
        /// <summary>
        /// Keeps the layout anchored to the form size. For an 800×600 form the grid becomes
        /// 784×309, the two buttons sit at x 646, and the bottom panel is 784×91 at y 451.
        /// </summary>
        private void DostavkaForm_SizeChanged(object sender, EventArgs e)
        {
            dataGridView.Size = new Size(Size.Width - 16, Size.Height - 291);
            buttonSave.Location = new Point(Size.Width - 154, 6);
            buttonPay.Location = new Point(Size.Width - 154, 48);
            panel.Size = new Size(Size.Width - 16, 91);
            panel.Location = new Point(0, Size.Height - 149);
        }
        /// <summary>
        /// Goods can be chosen only once counterparty, shop, employee, warehouse and workplace are
        /// all selected. This handler only ever enables the goods combo, never disables it.
        /// </summary>
        private void comboKontragent_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboKontragent.SelectedIndex > -1 && comboMagazin.SelectedIndex > -1 && comboSlujitel.SelectedIndex > -1 && comboSklad.SelectedIndex > -1 && comboRabMqsto.SelectedIndex > -1)
                comboStoki.Enabled = true;
        }
        /// <summary>
        /// Removes the current grid row. deleteSerial and deleteRow receive its index before the
        /// grid row itself is removed, while the index still refers to that line. The totals are
        /// then recomputed. On an empty grid the totals are reset to zero in the overall currency
        /// instead.
        /// </summary>
        private void buttonRemove_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView.Rows.Count > 0)
                {
                    deleteSerial(dataGridView.CurrentRow.Index);
                    deleteRow(dataGridView.CurrentRow.Index);
                    dataGridView.Rows.RemoveAt(dataGridView.CurrentRow.Index);
                    izchisliCeni(comboObshtoValuta.Text);
                }
                else
                {
                    textSmetka.Text = "0.00";
                    textSmetkaDDS.Text = "0.00";
                    textTyrgOtstypka.Text = "0.00";
                    textStoinostDDS.Text = "0.00";
                    labelTotal.Text = "Общо 0.00" + comboObshtoValuta.Text;
                }
            }
            catch (Exception ex)
            {
                // Failures, including having no current row, are shown as a message and the grid
                // is left unchanged past the failing step.
                MessageBox.Show(ex.Message, "Примерна ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

    }
}
