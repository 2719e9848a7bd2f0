/*
 * Manages the line items of a sales form: adding goods with net, VAT-inclusive and discounted
 * prices, removing them, and reacting to goods, counterparty and resize events. Each added row is
 * kept in two places: the grid and the prodStoki array, at the same index, counted by
 * prodStokiCount. Removal relies on that shared index, calls deleteRow, then drops the grid row.
 * Both adding and removing finish by recomputing totals through izchisliCeni. In batch selling
 * mode, adding walks batches through GET_SER_PRAVILA and calls itself with sender "self" to split
 * the quantity across rows, carrying broiPartida and ostavashtiPartida between calls.
 */
namespace EvteLin {
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Data.Odbc;

    public partial class ProdajbaForm : Form {

        /// <summary>
        /// Процедурата служи за изтриване на стоки от датагрида.
        /// </summary>
        private void buttonRemove_Click(object sender, EventArgs e) {
            try {
                // Acts only when there is a current row. An empty grid goes to the else branch,
                // which just zeroes the totals.
                if (dataGridView.Rows.Count > 0 && dataGridView.CurrentRow.Index > -1) {
                    // Only when nov_star is false is the row's batch reservation released in the
                    // database before the row is dropped; otherwise the row is simply removed.
                    if (!nov_star) {
                        String skladID = "";
                        // Column 12 holds the batch text and may be null. Rows added here put ""
                        // in it. When it is null, skladID stays empty and is still passed as the
                        // parameter of gen_serial_kol.
                        if (dataGridView.Rows[dataGridView.CurrentRow.Index].Cells[12].Value != null) {
                            skladID = dataGridView.Rows[dataGridView.CurrentRow.Index].Cells[12].Value.ToString();
                        }
                        // Resolves the stoki_merni_ed key from the unit initials in column 2 and
                        // the goods key in prodStoki. This assumes prodStoki entries and grid rows
                        // share the same index. Convert.ToInt64 turns a null scalar into 0.
                        long sme_pk = Convert.ToInt64(selectScalar("select sme.pk from stoki_merni_ed sme, merni_edinici me where sme.merni_edinici_fk = me.pk and me.iniciali = ? and sme.is_del = 0 and stoki_fk = '" + prodStoki[dataGridView.CurrentRow.Index].stoka_fk + "'", dataGridView.Rows[dataGridView.CurrentRow.Index].Cells[2].Value.ToString()));
                        double kolichestvo_v_partida = Convert.ToDouble(selectScalar("execute procedure gen_serial_kol('" + DateTime.Now.ToString("dd.MM.yyyy") + "', '" + prodStoki[dataGridView.CurrentRow.Index].stoka_fk + "', '" + DataManip.ConvertPK.StringToPK(comboSklad.Text) + "', '" + sme_pk + "', ?);", skladID));
                        // The reservation is released only if the batch quantity plus the row
                        // quantity in column 1 is positive. For example, batch -3 with row 5 gives
                        // 2 and proceeds, while batch -5 with row 5 gives 0 and keeps the marker.
                        if ((kolichestvo_v_partida + convertirane.stringToDouble(Convert.ToString(dataGridView.Rows[dataGridView.CurrentRow.Index].Cells[1].Value))) > 0) {
                            if (dataGridView.Rows[dataGridView.CurrentRow.Index].Cells[12].Value != null && dataGridView.Rows[dataGridView.CurrentRow.Index].Cells[12].Value != (object)"") {
                                string partida_reg = dataGridView.Rows[dataGridView.CurrentRow.Index].Cells[12].Value.ToString();
                                // Finds the serial_nums key for the batch text and goods.
                                long partida_pk = Convert.ToInt64(selectScalar("select pk from serial_nums where ser_pravila = ? and stoki_fk = '" + prodStoki[dataGridView.CurrentRow.Index].stoka_fk + "'", partida_reg));
                                // Soft-deletes, by setting IS_DEL to 1, the unavailability markers
                                // that buttonAdd_Click inserts for this batch.
                                DataManip.EditRecord("UPDATE NE_NALICHNI_PRTIDI SET IS_DEL = 1 WHERE (PARTIDA_FK = '" + partida_pk + "')");
                                // Appends the released batch key to deletedArray, so the next
                                // removal writes to the following slot.
                                deletedArray[deletedArrayIndex] = partida_pk;
                                deletedArrayIndex++;
                            }
                        }
                    }
                    // The change flag is set before the row goes, so the form knows its lines
                    // differ even if later steps throw.
                    changedStoki = true;
                    // deleteRow gets the index while the row still exists. After RemoveAt the
                    // current row moves, so the same expression would point elsewhere.
                    deleteRow(dataGridView.CurrentRow.Index);
                    dataGridView.Rows.RemoveAt(dataGridView.CurrentRow.Index);

                    // Totals are recomputed in the currency chosen in comboObshtoValuta.
                    izchisliCeni(comboObshtoValuta.Text);
                }
                else {
                    // With no rows, all totals are reset to "0.00" and the label shows that value
                    // followed by the summary currency text.
                    changedStoki = true;
                    textSmetka.Text = "0.00";
                    textSmetkaDDS.Text = "0.00";
                    textTyrgOtstypka.Text = "0.00";
                    textStoinostDDS.Text = "0.00";
                    labelTotal.Text = "Общо 0.00" + comboObshtoValuta.Text;
                }
            }
            catch (Exception exception) {
                // Any database or grid exception ends the handler with a message box. Database
                // changes already made above are not rolled back.
                MessageBox.Show(exception.Message, "Орбита ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Процедурата служи за добавяне на стоки в датагрида.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e) {
            try {
                // Marked as changed up front, even if validation below rejects the input.
                changedStoki = true;
                // The first row fixes the form currency glValuta and aligns the summary currency
                // combo with the item currency.
                if (dataGridView.Rows.Count == 0) {
                    glValuta = comboValuti.Text;
                    comboObshtoValuta.SelectedIndex = comboValuti.SelectedIndex;
                }
                // An empty quantity defaults to 1 and an empty net price to 0, so the
                // required-field checks below see values.
                if (textKolichestvo.Text == "")
                    textKolichestvo.Text = "1";
                if (textEdCena.Text == "")
                    textEdCena.Text = "0";

                if (comboValuti.SelectedIndex == -1 && comboValuti.Items.Count > 0) {
                    comboValuti.SelectedIndex = 0;
                }

                // With goods, counterparty, store and unit chosen, a price stored for that exact
                // combination overrides the typed net price.
                if (comboStoki.Text != "" && comboKontragent.Text != "" && comboMagazin.Text != "" && comboMerniEd.Text != "") {
                    long merna_edinica_fk = Convert.ToInt64(selectScalar("select pk from merni_edinici where iniciali = ?", comboMerniEd.Text));
                    String sql = "from ceni c, stoki_merni_ed sme where c.is_del = 0 and sme.is_del = 0 and sme.pk = c.stoki_merni_ed_fk and c.kontragenti_fk = '" + DataManip.ConvertPK.StringToPK(comboKontragent.Text) + "' and c.magazini_fk = '" + DataManip.ConvertPK.StringToPK(comboMagazin.Text) + "' and sme.merni_edinici_fk = '" + merna_edinica_fk + "' and c.stoki_fk = '"
                                     + DataManip.ConvertPK.StringToPK(comboStoki.Text) + "'";

                    // Counting first ensures SelectDouble runs only when a matching price row
                    // exists.
                    if (DataManip.SelectInt("select count(CENA) " + sql) > 0) {
                        double cena = DataManip.SelectDouble("select CENA " + sql);
                        textEdCena.Text = cena.ToString();
                        // The VAT-inclusive price is the price plus a fifth, e.g. 10 becomes 12,
                        // regardless of textDDSprocent.
                        textEd_cena_dds.Text = (cena + cena / 5).ToString();
                    }
                }

                // All required fields are present. Otherwise the else branch reports the first
                // missing one and returns.
                if (comboStoki.Text != "" && textKolichestvo.Text != "" && comboMerniEd.Text != "" && (textEdCena.Text != "" || textEd_cena_dds.Text != "") && textDDSprocent.Text != "" && comboValuti.Text != "") {
                    // Quantity, one of the two prices, VAT and discount must be numeric. When this
                    // fails, the else-if chain below reports the first bad field in the same
                    // order.
                    if (RegExChecks.isStrNumber(textKolichestvo.Text) && (RegExChecks.isStrNumber(textEdCena.Text) || RegExChecks.isStrNumber(textEd_cena_dds.Text)) && (RegExChecks.isStrNumber(textDDSprocent.Text) || textDDSprocent.Text == "") && (RegExChecks.isStrNumber(textTO.Text) || textTO.Text == "")) {
                        double cena_to, cena_toDDS;
                        double cena, cena_dds, ed_cena, ed_cena_dds;

                        // A typed net price wins. At 20% VAT, 10 gives 12. Otherwise the net price
                        // is derived back: 12 * 100 / 120 = 10. Rounding to 13 decimals trims
                        // floating-point noise.
                        if (textEdCena.Text != "") {
                            ed_cena = Math.Round(convertirane.stringToDouble(textEdCena.Text), 13);
                            ed_cena_dds = Math.Round(ed_cena + ed_cena * convertirane.stringToDouble(textDDSprocent.Text) / 100, 13);
                        }
                        else {
                            ed_cena_dds = Math.Round(convertirane.stringToDouble(textEd_cena_dds.Text), 13);
                            ed_cena = Math.Round((ed_cena_dds * 100) / (100 + convertirane.stringToDouble(textDDSprocent.Text)), 13);
                        }
                        // Line totals are unit price times quantity. For example, 10 and 12 with
                        // quantity 3 give 30 and 36.
                        cena = Math.Round(ed_cena * convertirane.stringToDouble(textKolichestvo.Text), 13);
                        cena_dds = Math.Round(ed_cena_dds * convertirane.stringToDouble(textKolichestvo.Text), 13);
                        double to_proc;
                        // An empty discount means 0%. Otherwise, 5% turns 30 into 28.5 and 36 into
                        // 34.2. That branch is not rounded.
                        if (textTO.Text == "") {
                            to_proc = 0;
                            cena_to = Math.Round(cena, 13);
                            cena_toDDS = Math.Round(cena_dds, 13);
                        }
                        else {
                            to_proc = convertirane.stringToDouble(textTO.Text);

                            cena_to = cena - cena * convertirane.stringToDouble(textTO.Text) / 100;
                            cena_toDDS = cena_dds - cena_dds * convertirane.stringToDouble(textTO.Text) / 100;
                        }

                        // The goods text has the form "<reg>. <name>". The part after ". " is the
                        // name used to fetch the goods code.
                        kod = Convert.ToString(selectScalar("select kod from stoki where ime = ?", comboStoki.Text.Substring(comboStoki.Text.IndexOf(". ") + 2)));

                        // Fills the prodStoki slot at prodStokiCount. Unlike the lookup above,
                        // stoka_ime keeps the leading ". ".
                        prodStoki[prodStokiCount].stoka_ime = comboStoki.Text.Substring(comboStoki.Text.IndexOf(". "));
                        prodStoki[prodStokiCount].stoka_fk = DataManip.ConvertPK.StringToPK(comboStoki.Text);
                        prodStoki[prodStokiCount].sklad_fk = DataManip.ConvertPK.StringToPK(comboSklad.Text);
                        prodStoki[prodStokiCount].kolichestvo = convertirane.stringToDouble(textKolichestvo.Text);
                        prodStoki[prodStokiCount].merna_ed = comboMerniEd.Text;
                        // merna_ed_fk stores the stoki_merni_ed key for this goods and unit, not
                        // the merni_edinici key.
                        prodStoki[prodStokiCount].merna_ed_fk = Convert.ToInt64(selectScalar("select sm.pk from merni_edinici m, stoki_merni_ed sm where sm.merni_edinici_fk = m.pk and m.iniciali = ? and sm.is_del = '0' and sm.stoki_fk = ?", comboMerniEd.Text, DataManip.ConvertPK.StringToPK(comboStoki.Text)));
                        prodStoki[prodStokiCount].ed_cena = ed_cena;
                        prodStoki[prodStokiCount].ed_cena_dds = ed_cena_dds;
                        prodStoki[prodStokiCount].dds_procent = (float) convertirane.stringToDouble(textDDSprocent.Text);
                        prodStoki[prodStokiCount].cena = cena;
                        prodStoki[prodStokiCount].cena_dds = cena_dds;
                        prodStoki[prodStokiCount].cena_to = cena_to;
                        prodStoki[prodStokiCount].cena_dds_to = cena_toDDS;
                        prodStoki[prodStokiCount].to_procent = to_proc;
                        prodStoki[prodStokiCount].kod = kod;
                        // The counter advances only after the slot is complete, so it always
                        // equals the number of filled entries.
                        prodStokiCount++;
                        // Under Mono Rows.Add raises CellValueChanged for each value; until the combo
                        // cells below are set the row is not complete, so those calls are kept out.
                        allowDGVchange = false;
                        // Values follow column order. The three nulls are placeholders for the
                        // goods, unit and currency combo cells set below. Column 12 starts as an
                        // empty batch text and column 13 holds the goods code.
                        dataGridView.Rows.Add(null, textKolichestvo.Text, null, convertirane.doubleToMoney(ed_cena, 2), textDDSprocent.Text + "%", convertirane.doubleToMoney(ed_cena_dds, 2), null, textTO.Text, convertirane.doubleToMoney(cena, 2), convertirane.doubleToMoney(cena_dds, 2), convertirane.doubleToMoney(cena_to, 2), convertirane.doubleToMoney(cena_toDDS, 2), "", kod);

                        // If no first-row currency was recorded, the selected currency becomes
                        // glValuta.
                        if (glValuta == null)
                            glValuta = comboValuti.SelectedItem.ToString();
                        // The currency cell offers every item of comboValuti and starts on the
                        // selected one.
                        DataGridViewComboBoxCell merna = new DataGridViewComboBoxCell();
                        for (int p = 0; p < comboValuti.Items.Count; p++)
                            merna.Items.Add(comboValuti.Items[p]);
                        merna.Value = comboValuti.Items[ comboValuti.SelectedIndex ];
                        // Mono inserts an assigned cell, so the old one is removed first.
                        dataGridView.Rows[dataGridView.Rows.Count - 1].Cells.RemoveAt(dataGridView.Columns["valuta"].Index);
                        dataGridView.Rows[dataGridView.Rows.Count - 1].Cells["valuta"] = merna;

                        // The unit cell lists the units loaded for this goods. Its value is set
                        // after the cell is placed in the row.
                        DataGridViewComboBoxCell mered = new DataGridViewComboBoxCell();
                        for (int p = 0; p < comboMerniEd.Items.Count; p++)
                            mered.Items.Add(comboMerniEd.Items[p]);
                        dataGridView.Rows[dataGridView.Rows.Count - 1].Cells.RemoveAt(dataGridView.Columns["merna_edinica"].Index);
                        dataGridView.Rows[dataGridView.Rows.Count - 1].Cells["merna_edinica"] = mered;
                        mered.Value = comboMerniEd.Items[ comboMerniEd.SelectedIndex ];

                        // The goods cell replaces column 0 and shows the selected goods.
                        DataGridViewComboBoxCell stoki = new DataGridViewComboBoxCell();
                        for (int p = 0; p < comboStoki.Items.Count; p++)
                            stoki.Items.Add(comboStoki.Items[p]);
                        dataGridView.Rows[dataGridView.Rows.Count - 1].Cells.RemoveAt(0);
                        dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[0] = stoki;
                        stoki.Value = comboStoki.Items[ comboStoki.SelectedIndex ];
                        // Change handling is re-enabled only once all three combo cells are in
                        // place.
                        allowDGVchange = true;

                        // Batch mode is active when VidProdajba is "1".
                        if (GlobalVars.Nomenclaturi.VidProdajba == "1") {
                            // A button click resets the batch counter and sets the remaining
                            // quantity to the typed amount. Recursive calls with sender "self"
                            // keep both values.
                            if (sender as string != "self") {
                                broiPartida = 0;
                                ostavashtiPartida = convertirane.stringToDouble(textKolichestvo.Text);
                            }
                            DataSet dSet = new DataSet();
                            // Each query returns, in its first row, the batch text (column 0), the
                            // serial key (column 1) and the available quantity (column 2). Every
                            // batch found with quantity of 0 or less gets an unavailability
                            // marker, and the query is repeated. The loop stops when no batch is
                            // returned or one has positive stock.
                            do {
                                dSet = DataManip.SelectDataSet("Select * from GET_SER_PRAVILA(" + DataManip.ConvertPK.StringToPK(comboStoki.Text) + ", " + broiPartida + ", " + DataManip.ConvertPK.StringToPK(comboSklad.Text) + ")");
                                String skladID = dSet.Tables[0].Rows[0][2].ToString();
                                if (dSet.Tables[0].Rows[0][0] != DBNull.Value && (double)dSet.Tables[0].Rows[0][2] <= 0) {
                                    String serial = dSet.Tables[0].Rows[0][0].ToString();
                                    long serial_number_pk = (long)dSet.Tables[0].Rows[0][1];
                                    long partida_fk = Convert.ToInt64(selectScalar("select sn.pk from serial_nums sn where  sn.ser_pravila = ? and sn.stoki_fk = '" + DataManip.ConvertPK.StringToPK(comboStoki.Text) + "'", serial));
                                    // The count check keeps a batch from getting a second active
                                    // marker.
                                    if (DataManip.SelectInt("select count(pk) from ne_nalichni_prtidi where partida_fk = '" + partida_fk + "' and is_del = 0") == 0) {
                                        // Inserts the marker with a generated key, is_del '0', a
                                        // generated registration number and the batch key.
                                        DataManip.EditRecord("INSERT INTO NE_NALICHNI_PRTIDI VALUES (" + DataManip.pkGen("NE_NALICHNI_PRTIDI") + ", '" + 0 + "', '" + DataManip.regGen("NE_NALICHNI_PRTIDI") + "', '" + partida_fk + "');");
                                    }
                                }
                            }
                            while (dSet.Tables[0].Rows[0][0] != DBNull.Value && (double)dSet.Tables[0].Rows[0][2] <= 0);

                            // Batch allocation only happens when the procedure returned exactly
                            // one row.
                            if (dSet.Tables[0].Rows.Count == 1) {
                                // Records the index of the new row as the one being filled from
                                // batches.
                                GlobalVars.Prodajbi.serialSkladIndex = dataGridView.Rows.Count - 1;
                                // When more is needed than this batch holds, the batch is closed
                                // and the counter moves on. The row takes the batch quantity and
                                // the handler recurses to add a row for the rest. For example,
                                // wanting 10 from a batch of 6 gives this row 6 and leaves 4 for
                                // the next row.
                                if (ostavashtiPartida > (double)dSet.Tables[0].Rows[0][2] && dSet.Tables[0].Rows[0][0] != DBNull.Value) {
                                    serialClose(dSet.Tables[0].Rows[0][0].ToString(), (long)dSet.Tables[0].Rows[0][1]);
                                    broiPartida++;
                                    double partida = (double)dSet.Tables[0].Rows[0][2];
                                    ostavashtiPartida = ostavashtiPartida - partida;
                                    if (partida <= 0)
                                        partida = ostavashtiPartida;
                                    dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[1].Value = partida;
                                    buttonAdd_Click("self", null);
                                }
                                else if (dSet.Tables[0].Rows[0][0] != DBNull.Value)
                                {
                                    // The batch covers what is left, so the row gets the remaining
                                    // quantity and the batch is closed.
                                    dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[1].Value = ostavashtiPartida;
                                    serialClose(dSet.Tables[0].Rows[0][0].ToString(), (long)dSet.Tables[0].Rows[0][1]);
                                }
                                else
                                {
                                    // No batch is available. The row still gets the remaining
                                    // quantity, and the notice appears only in recursive calls,
                                    // where earlier batches covered part of the amount.
                                    dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[1].Value = ostavashtiPartida;
                                    if (sender as string == "self")
                                        MessageBox.Show(Convert.ToString(ostavashtiPartida) + dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[2].Value.ToString() + " нямат наличност по никоя партида.", "Орбита ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                        }

                        // Every even-numbered row is shaded light gray.
                        if (dataGridView.Rows.Count % 2 == 0) {
                            dataGridView.Rows[dataGridView.Rows.Count - 1].DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
                        }
                        // Scrolls so the new row is visible.
                        dataGridView.FirstDisplayedScrollingRowIndex = dataGridView.RowCount - 1;

                        // The row header shows the 1-based row number.
                        dataGridView.Rows[dataGridView.Rows.Count - 1].HeaderCell.Value = string.Format("{0}", (dataGridView.Rows.Count));
                        izchisliCeni(comboObshtoValuta.Text);
                        textBox1.Focus();
                    }
                    else if (!RegExChecks.isStrNumber(textKolichestvo.Text)) {
                        MessageBox.Show("Стойността за количеството е неправилна");

                    }
                    else if (!RegExChecks.isStrNumber(textEdCena.Text) && textEdCena.Text != "") {
                        MessageBox.Show("Стойността за единичната цена без ДДС Ви е грешна. Моля въведете цяло или дробно число.", "Орбита Системи", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else if (!RegExChecks.isStrNumber(textEd_cena_dds.Text) && textEd_cena_dds.Text != "") {
                        MessageBox.Show("Стойността за единичната цена с ДДС Ви е грешна. Моля въведете цяло или дробно число.", "Орбита Системи", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else if (!RegExChecks.isStrNumber(textDDSprocent.Text)) {
                        MessageBox.Show("Стойността за ДДС, която сте въвели е грешна. Моля въведете цяло или дробно число.", "Орбита Системи", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else if (!RegExChecks.isStrNumber(textTO.Text) && textTO.Text != "") {
                        MessageBox.Show("Стойността за търговстка отстъпка, която сте въвели е грешна. Моля въведете цяло или дробно число.", "Орбита Системи", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else {
                    // Reports only the first missing field and returns before the quantity box is
                    // cleared.
                    if (comboStoki.Text == "") {
                        MessageBox.Show("Моля въведете стока.");
                        return;
                    }
                    if (textKolichestvo.Text == "") {
                        MessageBox.Show("Моля въведете количеството на стоката.");
                        return;
                    }
                    if (comboMerniEd.Text == "") {
                        MessageBox.Show("Моля въведете мерни единици.");
                        return;
                    }
                    if (textEdCena.Text == "" && textEd_cena_dds.Text == "") {
                        MessageBox.Show("Моля задайте цена на стоката.");
                        return;
                    }
                    if (textDDSprocent.Text == "") {
                        MessageBox.Show("Въведете стойността на ДДСто.");
                        return;
                    }
                    if (comboValuti.Text == "") {
                        MessageBox.Show("Моля въведете валута на стоката.");
                        return;
                    }
                }
                // The quantity is cleared after an accepted or rejected entry. Inner recursive
                // calls clear it as well.
                textKolichestvo.Text = "";
            }
            catch (Exception exception) {
                MessageBox.Show(exception.Message, "Орбита ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Loads the units, price, discount and VAT rate for the selected goods, refreshes stock
        /// through buttonNalichni_Click and updates the window title. Work runs on the shared
        /// Command and connection, opening the connection when it is closed.
        /// </summary>
        private void comboStoki_SelectedIndexChanged(object sender, EventArgs e) {
            try {
                if (Command.Connection.State == ConnectionState.Closed)
                    Command.Connection.Open();
                textTO.Text = "";
                long cena_pk = 0;
                // Uses the part of the goods text before ". " as reg_number. Ordering by osnovna
                // descending puts the base unit first, so index 0 selects it.
                Command.CommandText = "Select a.iniciali ini, b.osnovna osn from merni_edinici a, stoki_merni_ed b, stoki c where b.merni_edinici_fk = a.pk and a.is_del = '0' and b.is_del = '0' and b.stoki_fk = c.pk and c.reg_number = ? order by b.osnovna desc";
                Command.Parameters.Clear();
                Command.Parameters.AddWithValue("@reg_number", comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")));
                OdbcDataReader Reader = Command.ExecuteReader();
                comboMerniEd.Items.Clear();
                while (Reader.Read())
                    comboMerniEd.Items.Add((string)Reader["ini"]);
                Reader.Close();
                if (comboMerniEd.Items.Count > 0)
                    comboMerniEd.SelectedIndex = 0;

                // A sole currency is selected automatically.
                if (comboValuti.Items.Count == 1)
                    comboValuti.SelectedIndex = 0;

                // The quantity is sent to zaredi_cena with commas turned into dots, or as a
                // database NULL when empty.
                object kolichestvo = (textKolichestvo.Text != "") ? (object)textKolichestvo.Text.Replace(",", ".") : DBNull.Value;

                if (Command.Connection.State == ConnectionState.Closed)
                    Command.Connection.Open();

                // The price lookup needs both a counterparty and a unit.
                if (comboKontragent.SelectedIndex > -1 && comboMerniEd.SelectedIndex > -1) {
                    Command.CommandText = "select * from zaredi_cena(?, ?, ?, ?, ?);";
                    Command.Parameters.Clear();
                    Command.Parameters.AddWithValue("@stoka", DataManip.ConvertPK.StringToPK(comboStoki.Text).ToString());
                    Command.Parameters.AddWithValue("@kontragent", DataManip.ConvertPK.StringToPK(comboKontragent.Text).ToString());
                    Command.Parameters.AddWithValue("@magazin", DataManip.ConvertPK.StringToPK(comboMagazin.Text).ToString());
                    Command.Parameters.AddWithValue("@merna_ed", comboMerniEd.Text);
                    Command.Parameters.AddWithValue("@kolichestvo", kolichestvo);
                    Reader = Command.ExecuteReader();
                    
                    // The first row supplies the price, its key and its currency. The currency
                    // combo switches to the item whose text matches, if any.
                    if (Reader.Read()) {
                        textEdCena.Text = Convert.ToString((double)Reader["CENA"]);
                        cena_pk = (long)Reader["CENA_PK"];
                        for (int p = 0; p < comboValuti.Items.Count; p++) {
                            if (comboValuti.Items[p].ToString() == (string)Reader["VALUTA"]) {
                                comboValuti.SelectedIndex = p;
                                break;
                            }
                        }
                    }
                    else {
                        // Without a price row both price boxes are cleared.
                        textEd_cena_dds.Text = "";
                        textEdCena.Text = "";
                    }
                    // The counterparty's general discount is counted first and then read. With
                    // several rows, ExecuteScalar takes the first value.
                    if (Convert.ToInt32(selectScalar("select count(*) from obshti_otstypki o, kontragenti k where o.kontragenti_fk = k.pk and k.reg_number = ? and o.is_del = '0'", comboKontragent.Text.Substring(0, comboKontragent.Text.IndexOf(". ")))) > 0) {
                        textTO.Text = convertirane.doubleToString(Convert.ToDouble(selectScalar("select o.to_procent from obshti_otstypki o, kontragenti k where o.kontragenti_fk = k.pk and k.reg_number = ? and o.is_del = '0'", comboKontragent.Text.Substring(0, comboKontragent.Text.IndexOf(". ")))));

                    }
                    // Command is replaced by a new command on con. Later code, including the next
                    // selection, uses this one.
                    Command = new OdbcCommand("", con);
                    // Looks for a general price for the goods with no store, no counterparty and
                    // ceni_vid_fk other than '2'. If found, its key replaces the one from
                    // zaredi_cena.
                    Command.CommandText = "select c.pk from stoki a, stoki_merni_ed b, ceni c where c.magazini_fk is null and c.kontragenti_fk is null and c.ceni_vid_fk <> '2' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and a.reg_number = ? and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'";
                    Command.Parameters.AddWithValue("@reg_number", comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")));
                    if (Command.Connection.State == ConnectionState.Closed)
                        Command.Connection.Open();
                    OdbcDataReader rd = Command.ExecuteReader();
                    if (rd.Read())
                        cena_pk = (long)rd["pk"];
                    rd.Close();
                    // Any price key found asks select_to for the discount by counterparty and
                    // store registration numbers. The result overrides the general discount set
                    // above, and the connection is closed.
                    if (cena_pk != 0) {
                        textTO.Text = Convert.ToDouble(selectScalar("select * from select_to('" + cena_pk + "', ?, ?)", DataManip.ConvertPK.StringToReg(comboKontragent.Text), DataManip.ConvertPK.StringToReg(comboMagazin.Text))).ToString();
                        Command.Connection.Close();
                    }
                }
                // Reopened because the branch above may have closed it.
                if (Command.Connection.State == ConnectionState.Closed)
                    Command.Connection.Open();

                // Closes the zaredi_cena reader before the command runs again.
                Reader.Close();

                Command.Parameters.Clear();
                Command.CommandText = "select first 1 dds_nomer from nasha_firma_info where is_del=0";
                Reader = Command.ExecuteReader();
                // The VAT rate becomes 20 only when the first active company record has a
                // dds_nomer that is neither "няма" nor empty. Otherwise, including when no record
                // exists, it is 0.
                if (Reader.Read() && (string)Reader["dds_nomer"] != "няма" && (string)Reader["dds_nomer"] != "") {
                    textDDSprocent.Text = "20";
                }
                else {
                    textDDSprocent.Text = "0";
                }
                Command.Connection.Close();

                // Refreshes availability for the newly chosen goods.
                buttonNalichni_Click(null, null);

                // The selected goods text is kept in currentOne and appended to the title after
                // the sale number.
                currentOne = " - " + comboStoki.Text;
                this.Text = "Нова продажба номер: " + textNomer.Text + currentOne;
            }
            catch (Exception exception) {
                MessageBox.Show(exception.Message, "Орбита ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void ProdajbaForm_SizeChanged(object sender, EventArgs e) {

            // The grid fills the width minus 16 px and the height minus 291 px. Both buttons sit
            // 154 px from the right edge. The 91 px panel sits 149 px above the bottom.
            dataGridView.Size = new Size(this.Size.Width - 16, this.Size.Height - 291);

            buttonSave.Location = new Point(this.Size.Width - 154, 6);
            buttonPay.Location = new Point(this.Size.Width - 154, 48);

            panel.Size = new System.Drawing.Size(this.Size.Width - 16, 91);
            panel.Location = new Point(0, this.Size.Height - 149);
        }


        private void comboKontragent_SelectedIndexChanged(object sender, EventArgs e) {
            // Goods can be chosen only once counterparty, store, employee, warehouse and workplace
            // are all selected. Nothing here disables the combo again.
            if (comboKontragent.SelectedIndex > -1 && comboMagazin.SelectedIndex > -1 && comboSlujitel.SelectedIndex > -1 && comboSklad.SelectedIndex > -1 && comboRabMqsto.SelectedIndex > -1) {
                comboStoki.Enabled = true;
            }
        }

        private object selectScalar(string sql, params object[] values) {
            using (OdbcCommand cmd = new OdbcCommand(sql, con)) {
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
                bool opened = false;
                if (cmd.Connection.State == ConnectionState.Closed) {
                    cmd.Connection.Open();
                    opened = true;
                }
                try {
                    return cmd.ExecuteScalar();
                }
                finally {
                    if (opened)
                        cmd.Connection.Close();
                }
            }
        }
    }
}
