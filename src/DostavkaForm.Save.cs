/*
 * Writes the form's header and grid lines to the database. When nov_star is true it inserts a
 * smetki row, a dostavki row and one dostavki_list line per grid row; otherwise it updates the
 * record whose pk is in textNomer and replaces its lines. It also runs keyboard commands typed
 * into textBox1 and re-prices grid rows when comboObshtoValuta changes. Saving assumes prodStoki
 * and serials are in grid row order, and that every combo text starts with a reg number followed
 * by ". ". The handlers share state through fields: obshto, smetkaTO and dds carry the totals, and
 * zapazena and nov_star record save status, so a successful first save sends later saves down the
 * update branch.
 */
using System;
using System.Windows.Forms;
namespace EvteLin
{
    public partial class DostavkaForm : System.Windows.Forms.Form
    {
        #region Buttons

        /// <summary>
        /// If any required field is empty it only sets stokova. Otherwise it runs the insert or
        /// update branch, then clears ne_nalichni_prtidi marks for batches shown in the grid. On an
        /// exception it closes Command's connection if it is open and shows the message. Writes
        /// made before the exception are not undone here.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The number field must be filled even for a new record, where it is then
                // overwritten with the generated pk. The grid must also hold at least one row.
                if ((textNomer.Text != "") && (comboKontragent.Text != "") && (comboMagazin.Text != "") && (comboSlujitel.Text != "") && (comboSklad.Text != "") && (comboRabMqsto.Text != "") && (dataGridView.Rows.Count > 0))
                {
                    if (nov_star == true)
                    {
                        // The smetki row is created first so its pk can be kept in
                        // GlobalVars.Prodajbi.smetki_fk and written into the dostavki row as its
                        // link.
                        long smetki_fk = DataManip.pkGen("smetki");
                        string reg_number = DataManip.regGen("smetki");
                        GlobalVars.Prodajbi.smetki_fk = smetki_fk;
                        // This is a positional insert, so the value order must match the smetki
                        // table's columns. The currency pk is looked up from the initials shown in
                        // comboObshtoValuta.
                        DataManip.EditRecord("insert into smetki values ('" + smetki_fk + "', '0', '" + reg_number + "', '" + doubleToString(obshto) + "', '" + dateTime.Text + "', '0', '" + dateDeadLinePick.Text + "', '" + DataManip.SelectInt64("select pk from valuti where iniciali = '" + quoteSql(comboObshtoValuta.Text) + "'") + "')");
                        
                        // The TIME column gets the clock time of the save, while the date comes
                        // from the dateTime picker.
                        string Time = System.DateTime.Now.ToString("HH:mm:ss");

                        long pk = DataManip.pkGen("dostavki");
                        // The new pk is shown in the number field, and the end of this branch
                        // reads it back into GlobalVars.Dostavki.dostPK.
                        textNomer.Text = Convert.ToString(pk);
                        string registerNum = DataManip.ConvertPK.PkToReg(pk);

                        // If no potrebiteli row matches the user name, ExecuteScalar returns null
                        // and the cast to long throws.
                        Command.CommandText = "select pk from potrebiteli where \"USER\" = '" + quoteSql(GlobalVars.potrebiteli.UserName) + "'";
                        // The connection is opened once here and stays open through the row loop
                        // until it is closed after the loop. The catch closes it if anything in
                        // between throws.
                        Command.Connection.Open();
                        long potrebiteliPK = (long)Command.ExecuteScalar();
                        // Each combo text is cut before its first ". " to get the reg number, so
                        // "0007. Name" gives "0007". A text without ". " makes IndexOf return -1,
                        // and Substring then throws. The comboVid index is stored one-based.
                        Command.CommandText = "insert into dostavki values ('" + pk + "', '0', '" + registerNum + "', '" + dateTime.Text + "', '" + Time + "', '" + DataManip.SelectInt64("select pk from kontragenti where reg_number = '" + quoteSql(comboKontragent.Text.Substring(0, comboKontragent.Text.IndexOf(". "))) + "'") + "', '" + DataManip.SelectInt64("select pk from magazini where reg_number = '" + quoteSql(comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". "))) + "'") + "', '" + textPoDok.Text.Replace("'", "''") + "', '" + '0' + "', '" + doubleToString(smetkaTO) + "', '" + doubleToString(obshto) + "', '20', '" + doubleToString(dds) + "', '" + DataManip.SelectInt64("select pk from valuti where iniciali = '" + quoteSql(comboObshtoValuta.Text) + "'") + "', '" + dateDeadLinePick.Text + "', '0', '" + Convert.ToString(potrebiteliPK) + "', '" + DataManip.SelectInt64("select pk from slujiteli where reg_number = '" + quoteSql(comboSlujitel.Text.Substring(0, comboSlujitel.Text.IndexOf(". "))) + "'") + "', '" + smetki_fk + "', '" + DataManip.SelectInt64("select pk from rabotni_mesta where reg_number = '" + quoteSql(comboRabMqsto.Text.Substring(0, comboRabMqsto.Text.IndexOf(". "))) + "'") + "', '" + (comboVid.SelectedIndex + 1) + "')";
                        Command.ExecuteScalar();

                        // Grid row i is paired with prodStoki[i] and serials[i], so both lists
                        // must hold at least as many entries as the grid has rows.
                        for (int i = 0; i < dataGridView.Rows.Count; i++)
                        {
                            long pok = DataManip.pkGen("dostavki_list");
                            string rnpok = DataManip.regGen("dostavki_list");
                            // This finds the stoki_merni_ed link for this row's item and the unit
                            // initials shown in the grid. If no link exists, the result is null,
                            // and calling ToString on it throws, stopping the save with earlier
                            // rows already written.
                            Command.CommandText = "select sme.pk from merni_edinici me, stoki_merni_ed sme where sme.stoki_fk = '" + prodStoki[i].stoka_fk + "' and me.iniciali = '" + quoteSql(dataGridView.Rows[i].Cells["merna_edinica"].Value.ToString()) + "' and sme.merni_edinici_fk = me.pk";
                            long merna_edinica_fk = Convert.ToInt64(Command.ExecuteScalar().ToString());
                            Command.CommandText = "select pk from valuti where iniciali = '" + quoteSql(dataGridView.Rows[i].Cells["valuta"].Value.ToString()) + "'";
                            long valuta_fk = Convert.ToInt64(Command.ExecuteScalar().ToString());
                            string smetkaDDSTO = "0";
                            if (dataGridView.Rows[i].Cells["TO"].Value.ToString() != "") smetkaDDSTO = dataGridView.Rows[i].Cells["TO"].Value.ToString();
                            // A row without a serial gets the bare SQL word null; otherwise the
                            // serial is pre-wrapped in quotes, which is why the insert below adds
                            // no quotes around it.
                            string serial = "null";
                            if (serials[i].serial != null) serial = "'" + quoteSql(serials[i].serial) + "'";
                            // The sklad pk is looked up again for every row from the same combo
                            // text.
                            Command.CommandText = "insert into dostavki_list values ('" + pok + "', '0', '" + rnpok + "', '" + pk + "', '" + prodStoki[i].stoka_fk + "', '" + DataManip.SelectInt64("select pk from skaldove where reg_number = '" + quoteSql(comboSklad.Text.Substring(0, comboSklad.Text.IndexOf(". "))) + "'") + "', '" + doubleToString(prodStoki[i].kolichestvo) + "', '" + merna_edinica_fk + "', '" + doubleToString(prodStoki[i].ed_cena) + "', '" + doubleToString(prodStoki[i].ed_cena_dds) + "', '0', '" + doubleToString(prodStoki[i].dds_procent) + "', '" + doubleToString(prodStoki[i].cena) + "', '" + doubleToString(prodStoki[i].cena_dds) + "', 'Няма забележка', " + serial + ", '" + valuta_fk + "', '" + doubleToString(prodStoki[i].to_procent) + "', '" + doubleToString(prodStoki[i].cena_to) + "', '" + doubleToString(prodStoki[i].cena_dds_to) + "')";
                            Command.ExecuteScalar();

                            // A serial not yet recorded for this item gets a new serial_nums row
                            // plus a srok_na_godnost row holding validnaDo formatted as
                            // dd.MM.yyyy. A serial that already exists goes to the else branch
                            // instead.
                            if ((serials[i].serial != null) && (DataManip.SelectInt("select count(*) from serial_nums sn where sn.ser_pravila = '" + quoteSql(serials[i].serial) + "' and sn.stoki_fk = '" + prodStoki[i].stoka_fk + "'") == 0))
                            {
                                long pk2 = DataManip.pkGen("serial_nums");
                                DataManip.EditRecord("insert into serial_nums values ('" + pk2 + "', '0', '" + DataManip.regGen("serial_nums") + "', '" + prodStoki[i].stoka_fk + "', '" + quoteSql(serials[i].serial) + "');");
                                DataManip.EditRecord("insert into srok_na_godnost values ('" + DataManip.pkGen("srok_na_godnost") + "', '0', '" + DataManip.regGen("srok_na_godnost") + "', '" + pk2 + "', null, '" + serials[i].validnaDo.ToString("dd.MM.yyyy") + "', '" + quoteSql(serials[i].uslovie) + "', '');");
                            }
                            else if (serials[i].serial != null)
                            {
                                // This reads the stored expiry of the first matching
                                // srok_na_godnost row. A null result means there is none, and
                                // nothing is asked.
                                object validnaDo = DataManip.SelectObject("select first 1 sg.godno_do from srok_na_godnost sg, serial_nums sn where sg.serial_nums_fk = sn.pk and sn.ser_pravila = '" + quoteSql(serials[i].serial) + "' and sn.stoki_fk = '" + prodStoki[i].stoka_fk + "'");
                                
                                // This compares whole DateTime values, so a different time of day
                                // also counts as a mismatch.
                                if ((validnaDo != null) && ((DateTime)validnaDo != serials[i].validnaDo))
                                {
                                    // Only a Yes answer overwrites the stored date. The
                                    // dostavki_list line has already been written whichever answer
                                    // is given.
                                    if (MessageBox.Show("Към стока: " + prodStoki[i].stoka_ime + " има партида със зададен срок на годност - " + (DateTime)validnaDo + ", зададеният от Вас срок е - " + serials[i].validnaDo + " желает ли да го заместите?", "Екстрийм ERP", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                                    {
                                        // It fetches the pk of the same first matching row, so the
                                        // update changes only that one row.
                                        long pk2 = DataManip.SelectInt64("select first 1 sg.pk from srok_na_godnost sg, serial_nums sn where sg.serial_nums_fk = sn.pk and sn.ser_pravila = '" + quoteSql(serials[i].serial) + "' and sn.stoki_fk = '" + prodStoki[i].stoka_fk + "'");
                                        DataManip.EditRecord("update srok_na_godnost sg set sg.godno_do = '" + serials[i].validnaDo.ToString("dd.MM.yyyy") + "' where sg.pk = " + pk2);
                                    }
                                }
                            }
                        }
                        Command.Connection.Close();
                        // Marks the form saved and switches it to edit mode, so a second save runs
                        // the update branch against the pk just generated.
                        zapazena = true;
                        nov_star = false;
                        GlobalVars.Dostavki.dostPK = Convert.ToInt64(textNomer.Text);
                        MessageBox.Show("Доставката е запазена успешно.", "FENNEREL Soft");
                        // The chosen reg numbers and the GlobalVars.Nomenclaturi settings are
                        // written as pairs of lines, a header line followed by its value, under
                        // conf in the application base directory. CreateText replaces any earlier
                        // file. If the folder is missing it throws, and by then the database
                        // writes are already done.
                        System.IO.StreamWriter file = System.IO.File.CreateText(AppDomain.CurrentDomain.BaseDirectory + "conf\\NomenclaturesDost.fennerel");
                        file.WriteLine("-Kontragent");
                        file.WriteLine(comboKontragent.Text.Substring(0, comboKontragent.Text.IndexOf(". ")));
                        file.WriteLine("-Magazin");
                        file.WriteLine(comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". ")));
                        file.WriteLine("-Slujitel");
                        file.WriteLine(comboSlujitel.Text.Substring(0, comboSlujitel.Text.IndexOf(". ")));
                        file.WriteLine("-Sklad");
                        file.WriteLine(comboSklad.Text.Substring(0, comboSklad.Text.IndexOf(". ")));
                        file.WriteLine("-Rab. Mqsto");
                        file.WriteLine(comboRabMqsto.Text.Substring(0, comboRabMqsto.Text.IndexOf(". ")));
                        file.WriteLine("-Zaredi Stoki");
                        file.WriteLine(GlobalVars.Nomenclaturi.ZarediStoki);
                        file.WriteLine("-Auto Add");
                        file.WriteLine(GlobalVars.Nomenclaturi.AutoAdd);
                        file.WriteLine("-Drehi Info");
                        file.WriteLine(GlobalVars.Nomenclaturi.DrehiInfo);
                        file.WriteLine("-Vid Prodajba");
                        file.WriteLine(GlobalVars.Nomenclaturi.VidProdajba);
                        file.Close();
                        setColumnParameters();
                        // On Yes, a new form opens with GlobalVars.Dostavki.nova set and
                        // pokajiMain cleared, and then this form closes. On No, this form stays
                        // open in edit mode.
                        switch (MessageBox.Show("Бихте ли искали да създадете нова доставка?", "FENNEREL Soft", MessageBoxButtons.YesNo))
                        {
                            case System.Windows.Forms.DialogResult.Yes:
                                GlobalVars.Dostavki.nova = true;
                                DostavkaForm prForm = new DostavkaForm();
                                prForm.Show();
                                GlobalVars.mainVars.pokajiMain = false;
                                Close();
                                break;
                            case System.Windows.Forms.DialogResult.No:
                                break;
                        }
                    }
                    else
                    {
                        // If the record is flagged as paid, its plashtaniq rows are marked is_del
                        // and the paid flags on both dostavki and smetki are reset to 0 before
                        // anything else is edited.
                        int platena_pred = DataManip.SelectInt16("select d.platena from dostavki d where d.pk = '" + quoteSql(textNomer.Text) + "'");
                        if (platena_pred == 1)
                        {
                            DataManip.EditRecord("update plashtaniq set is_del = '1' where smetki_fk = (select d.smetki_fk from dostavki d where d.pk = '" + quoteSql(textNomer.Text) + "')");
                            DataManip.EditRecord("update dostavki set platena = '0' where pk = '" + quoteSql(textNomer.Text) + "'");
                            DataManip.EditRecord("update smetki set platena = '0' where pk = (select smetki_fk from dostavki where pk = '" + quoteSql(textNomer.Text) + "')");
                            MessageBox.Show("По настоящата доставка беше открито плащане, което е изтрито.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }

                        // The linked smetki row is reached through the smetki_fk stored on
                        // dostavki, not through a pk held by the form.
                        DataManip.EditRecord("update smetki set smetki_za_plashtane = '" + doubleToString(obshto) + "', data = '" + dateTime.Text + "', kraen_srok_plashtane = '" + dateDeadLinePick.Text + "', valuti_fk = '" + DataManip.SelectInt64("select pk from valuti where iniciali = '" + quoteSql(comboObshtoValuta.Text) + "'") + "' where pk = (select smetki_fk from dostavki where pk = '" + quoteSql(textNomer.Text) + "')");

                        string Time = System.DateTime.Now.ToString("HH:mm:ss");

                        // Unlike the insert branch, dds_procent comes from textStoinostDDS with
                        // commas turned into dots. The user pk is also read through DataManip
                        // rather than Command.
                        DataManip.EditRecord("update dostavki set data = '" + dateTime.Text + "', \"TIME\" = '" + Time + "', kontragenti_fk = '" + DataManip.SelectInt64("select pk from kontragenti where reg_number = '" + quoteSql(comboKontragent.Text.Substring(0, comboKontragent.Text.IndexOf(". "))) + "'") + "', magazini_fk = '" + DataManip.SelectInt64("select pk from magazini where reg_number = '" + quoteSql(comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". "))) + "'") + "', smetka = '" + doubleToString(smetkaTO) + "', smetka_dds = '" + doubleToString(obshto) + "', dds_procent = '" + quoteSql(textStoinostDDS.Text.Replace(',', '.')) + "', valuti_fk = '" + DataManip.SelectInt64("select pk from valuti where iniciali = '" + quoteSql(comboObshtoValuta.Text) + "'") + "', kraen_srok_plashtane = '" + dateDeadLinePick.Text + "', potrebiteli_fk = '" + DataManip.SelectInt64("select pk from potrebiteli where \"USER\" = '" + quoteSql(GlobalVars.potrebiteli.UserName) + "'") + "', rabotnici_fk = '" + DataManip.SelectInt64("select pk from slujiteli where reg_number = '" + quoteSql(comboSlujitel.Text.Substring(0, comboSlujitel.Text.IndexOf(". "))) + "'") + "', rabotni_mesta_fk = '" + DataManip.SelectInt64("select pk from rabotni_mesta where reg_number = '" + quoteSql(comboRabMqsto.Text.Substring(0, comboRabMqsto.Text.IndexOf(". "))) + "'") + "', nomer_dokument = '" + textPoDok.Text.Replace("'", "''") + "', dostavki_vid = '" + (comboVid.SelectedIndex + 1) + "' where pk = '" + quoteSql(textNomer.Text) + "'");
                        // Old lines are marked is_del rather than removed, and a full new set is
                        // inserted below with fresh pks, so every saved edit adds rows to
                        // dostavki_list.
                        DataManip.EditRecord("update dostavki_list set is_del = '1' where dostavki_fk = '" + quoteSql(textNomer.Text) + "'");

                        // This loop is bounded by prodStokiCount while it still indexes grid rows
                        // by i, so the count must not exceed the grid's row count.
                        for (int i = 0; i < prodStokiCount; i++)
                        {
                            string serial = "null";
                            if (serials[i].serial != null) serial = "'" + quoteSql(serials[i].serial) + "'";
                            
                            long pok = DataManip.pkGen("dostavki_list");
                            string rnpok = DataManip.regGen("dostavki_list");
                            Command.CommandText = "select sme.pk from merni_edinici me, stoki_merni_ed sme where sme.stoki_fk = '" + prodStoki[i].stoka_fk + "' and me.iniciali = '" + quoteSql(dataGridView.Rows[i].Cells["merna_edinica"].Value.ToString()) + "' and sme.merni_edinici_fk = me.pk";
                            // On this branch the connection is opened and closed around each row's
                            // two lookups.
                            Command.Connection.Open();
                            long merna_edinica_fk = Convert.ToInt64(Command.ExecuteScalar().ToString());
                            Command.CommandText = "select pk from valuti where iniciali = '" + quoteSql(dataGridView.Rows[i].Cells["valuta"].Value.ToString()) + "'";
                            long valuta_fk = Convert.ToInt64(Command.ExecuteScalar().ToString());
                            Command.Connection.Close();
                            string smetkaDDSTO = "0";
                            if (dataGridView.Rows[i].Cells["TO"].Value.ToString() != "") smetkaDDSTO = dataGridView.Rows[i].Cells["TO"].Value.ToString();
                            // The serial column here takes prodStoki[i].serialNumber. When that is
                            // null, quoteSql returns null, concatenation treats it as empty, and
                            // the column receives '' rather than SQL null.
                            DataManip.EditRecord("insert into dostavki_list values ('" + pok + "', '0', '" + rnpok + "', '" + quoteSql(textNomer.Text) + "', '" + prodStoki[i].stoka_fk + "', '" + DataManip.SelectInt64("select pk from skaldove where reg_number = '" + quoteSql(comboSklad.Text.Substring(0, comboSklad.Text.IndexOf(". "))) + "'") + "', '" + doubleToString(prodStoki[i].kolichestvo) + "', '" + merna_edinica_fk + "', '" + doubleToString(prodStoki[i].ed_cena) + "', '" + doubleToString(prodStoki[i].ed_cena_dds) + "', '0', '" + doubleToString(prodStoki[i].dds_procent) + "', '" + doubleToString(prodStoki[i].cena) + "', '" + doubleToString(prodStoki[i].cena_dds) + "', 'Няма забележка', '" + quoteSql(prodStoki[i].serialNumber) + "', '" + valuta_fk + "', '" + doubleToString(prodStoki[i].to_procent) + "', '" + doubleToString(prodStoki[i].cena_to) + "', '" + doubleToString(prodStoki[i].cena_dds_to) + "')");

                            // Only new serials are recorded on this branch. The stored expiry of
                            // an existing serial is not compared or offered for replacement.
                            if ((serials[i].serial != null) && (DataManip.SelectInt("select count(*) from serial_nums sn where sn.ser_pravila = '" + quoteSql(serials[i].serial) + "' and sn.stoki_fk = '" + prodStoki[i].stoka_fk + "'") == 0))
                            {
                                long pk2 = DataManip.pkGen("serial_nums");
                                DataManip.EditRecord("insert into serial_nums values ('" + pk2 + "', '0', '" + DataManip.regGen("serial_nums") + "', '" + prodStoki[i].stoka_fk + "', '" + quoteSql(serials[i].serial) + "');");
                                DataManip.EditRecord("insert into srok_na_godnost values ('" + DataManip.pkGen("srok_na_godnost") + "', '0', '" + DataManip.regGen("srok_na_godnost") + "', '" + pk2 + "', null, '" + serials[i].validnaDo.ToString("dd.MM.yyyy") + "', '" + quoteSql(serials[i].uslovie) + "', '');");
                            }
                        }
                        MessageBox.Show("Промените към доставка " + textNomer.Text + " са запазена успешно.", "FENNEREL Soft");
                    }

                    // This runs after either branch. For each grid row with text in column 12, it
                    // finds the serial_nums pk for that text and the item whose pk comes from
                    // column 0, then marks its ne_nalichni_prtidi rows deleted.
                    for (int i = 0; i < dataGridView.Rows.Count; i++)
                    {
                        if (dataGridView.Rows[i].Cells[12].Value.ToString() != "")
                        {
                            long partida_fk = DataManip.SelectInt64("select sn.pk from serial_nums sn, stoki s where sn.stoki_fk = s.pk and s.pk = '" + DataManip.ConvertPK.StringToPK(dataGridView.Rows[i].Cells[0].Value.ToString()) + "' and sn.ser_pravila = '" + quoteSql(dataGridView.Rows[i].Cells[12].Value.ToString()) + "'");
                            // The count check skips the update when no row exists for that batch.
                            if (DataManip.SelectInt("select count(pk) from ne_nalichni_prtidi where partida_fk = '" + partida_fk + "'") != 0) DataManip.EditRecord("UPDATE NE_NALICHNI_PRTIDI SET IS_DEL = 1 WHERE (PARTIDA_FK = '" + partida_fk + "')");
                        }
                    }
                }

                // This is set even when the field check failed and nothing was saved. It is
                // skipped only when an exception is thrown.
                stokova = true;
            }
            catch (Exception ex)
            {
                // Only a connection left open by the Command steps is closed, so a later Open on
                // the same Command does not fail on an already open connection.
                if (Command.Connection.State != System.Data.ConnectionState.Closed) Command.Connection.Close();
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        /// <summary>
        /// Doubles single quotes so a value can sit inside a '...' SQL literal; for example, it's
        /// becomes it''s. A null value is returned as null.
        /// </summary>
        private static string quoteSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Acts only on Enter while a kontragent is selected. The prefix picks the action: xN sets
        /// the quantity, --N removes row N, ++ saves, ** saves if needed and then pays. Any other
        /// text is looked up as a barcode, then a kod, then a serial, and the match is added.
        /// </summary>
        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar == (char)13) && (comboKontragent.SelectedIndex > -1))
                {
                    // "x" followed by text only sets the quantity for the next add; for example,
                    // "x3" makes textKolichestvo "3" and clears the input.
                    if ((textBox1.Text != "") && (textBox1.Text.Substring(0, 1) == "x"))
                    {
                        textKolichestvo.Text = textBox1.Text.Substring(1);
                        textBox1.Text = "";
                    }
                    else if ((textBox1.Text.StartsWith("--", StringComparison.Ordinal)) && (RegExChecks.isStrInteger(textBox1.Text.Substring(2))) && (Convert.ToInt32(textBox1.Text.Substring(2)) <= dataGridView.Rows.Count))
                    {
                        // N counts rows from 1, so row N sits at index N - 1.
                        dataGridView.CurrentCell = dataGridView.Rows[Convert.ToInt32(textBox1.Text.Substring(2)) - 1].Cells[0];
                        // buttonRemove_Click acts on the current cell, so the row must be selected
                        // on the line above first.
                        buttonRemove_Click(null, null);
                    }
                    else if (textBox1.Text.StartsWith("++", StringComparison.Ordinal))
                    {
                        buttonSave_Click(null, null);
                    }
                    else if (textBox1.Text.StartsWith("**", StringComparison.Ordinal))
                    {
                        // An unsaved form is saved before buttonPay_Click runs. Pay is still
                        // called if that save fails its field check.
                        if (zapazena == false) buttonSave_Click(null, null);
                        buttonPay_Click(null, null);
                    }
                    else if (textBox1.Text != "")
                    {
                        // The selection is cleared first, so when no lookup matches,
                        // buttonAdd_Click runs with no item selected.
                        comboStoki.SelectedIndex = -1;
                        // All three lookups run before any is used, and the first non-null result
                        // wins, in the order barcode, kod, serial.
                        string kod = DataManip.SelectString("select a.reg_number from stoki a, barkod b, stoki_merni_ed c where b.stoki_merni_ed_fk = c.pk and c.stoki_fk = a.pk and b.barkod = '" + textBox1.Text.Replace("'", "''") + "' and a.is_del = '0' and b.is_del = '0'");
                        string kod2 = DataManip.SelectString("select s.reg_number from stoki s where s.kod = '" + textBox1.Text.Replace("'", "''") + "' and s.kod <> '' and s.is_del = 0");
                        string kodPartida = DataManip.SelectString("select s.reg_number from stoki s, serial_nums sn where sn.stoki_fk = s.pk and sn.ser_pravila = '" + textBox1.Text.Replace("'", "''") + "' and sn.is_del = 0");
                        if (kod != null)
                        {
                            for (int i = 0; i < comboStoki.Items.Count; i++)
                            {
                                // The barcode match compares the part of each item's text before
                                // ". " with the reg number returned by the query.
                                string kod_arr = comboStoki.Items[i].ToString().Substring(0, comboStoki.Items[i].ToString().IndexOf(". "));
                                if (kod_arr == kod)
                                {
                                    comboStoki.SelectedIndex = i;
                                    textBox1.Text = "";
                                    break;
                                }
                            }
                        }
                        else if (kod2 != null)
                        {
                            FindInData.FindStoka findStoka = new FindInData.FindStoka();
                            // A kod match is turned into item text by FindStoka.byKod and compared
                            // with each item's full text.
                            string imeStoka = findStoka.byKod(textBox1.Text);
                            for (int i = 0; i < comboStoki.Items.Count; i++)
                            {
                                string kod_arr = comboStoki.Items[i].ToString();
                                if (kod_arr == imeStoka)
                                {
                                    comboStoki.SelectedIndex = i;
                                    textBox1.Text = "";
                                    break;
                                }
                            }
                        }
                        else if (kodPartida != null)
                        {
                            for (int i = 0; i < comboStoki.Items.Count; i++)
                            {
                                // The first item whose text contains the reg number anywhere is
                                // selected. textBox1 is not cleared on this branch.
                                if (comboStoki.Items[i].ToString().IndexOf(kodPartida) >= 0)
                                {
                                    comboStoki.SelectedIndex = i;
                                    break;
                                }
                            }
                        }
                        // An empty quantity defaults to 1 before the add.
                        if (textKolichestvo.Text == "") textKolichestvo.Text = "1";
                        buttonAdd_Click(null, null);
                    }
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        private void comboObshtoValuta_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // clicked is raised while the loop runs and lowered at the end. An exception skips
                // the lowering, leaving it true.
                clicked = true;
                string valutaTeWo = comboObshtoValuta.Text;
                // The running totals are set to zero here and are not recomputed in this handler.
                smetka = 0;
                smetka_dds = 0;
                tyrgOtstypka = 0;
                obshto = 0;
                dds = 0;
                smetkaTO = 0;
                for (int i = 0; i < dataGridView.Rows.Count; i++)
                {
                    // If a rate exists for dateTime from the row's currency to the chosen one,
                    // cena_dds_to is multiplied by kurs_prodava; for example, 10 at a rate of
                    // 1.95583 gives 19.5583.
                    if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and b.iniciali = '" + quoteSql(dataGridView.Rows[i].Cells["valuta"].Value.ToString()) + "' and c.iniciali ='" + quoteSql(valutaTeWo) + "'and a.data = '" + dateTime.Text + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") > 0)
                    {
                        double kurs = DataManip.SelectDouble("select a.kurs_prodava from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and b.iniciali = '" + quoteSql(dataGridView.Rows[i].Cells["valuta"].Value.ToString()) + "' and c.iniciali ='" + quoteSql(valutaTeWo) + "'and a.data = '" + dateTime.Text + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'");
                        dataGridView.Rows[i].Cells["cena_dds_to"].Value = prodStoki[i].cena_dds_to * kurs;
                    }
                    else if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + quoteSql(dataGridView.Rows[i].Cells["valuta"].Value.ToString()) + "' and b.iniciali ='" + quoteSql(valutaTeWo) + "'and a.data = '" + dateTime.Text + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") > 0)
                    {
                        // If the rate exists only in the reverse direction, the unit price in
                        // column 3 is divided by kurs_prodava instead; for example, 19.5583 /
                        // 1.95583 gives 10. The two branches change different cells, and both
                        // start from prodStoki values, which this handler does not change.
                        double kurs = DataManip.SelectDouble("select a.kurs_prodava from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + quoteSql(dataGridView.Rows[i].Cells["valuta"].Value.ToString()) + "' and b.iniciali ='" + quoteSql(valutaTeWo) + "'and a.data = '" + dateTime.Text + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'");
                        dataGridView.Rows[i].Cells[3].Value = prodStoki[i].ed_cena / kurs;
                    }
                    // The currency cell is set to the chosen currency even when no rate was found,
                    // in which case the row's prices are left as they were.
                    dataGridView.Rows[i].Cells["valuta"].Value = comboObshtoValuta.Text;
                }
                clicked = false;
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }
    }
}
