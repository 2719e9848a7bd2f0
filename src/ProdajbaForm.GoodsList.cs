/*
 * Handles the goods combo box and saving a sale as a consignment. Typing in the combo filters an
 * in-memory goods list, and two menu items reload the combo from the stoki table, sorted by name
 * or by code. The consignment save does one of two things. For a new sale it inserts an account
 * (smetki), a sale header (prodajbi) and one prodajbi_list row per grid row. For an existing sale
 * it updates the header and account, soft-deletes the old lines and reinserts them. It then
 * adjusts the hidden-sale marker and the unavailable-lot rows. The flags nov_star, changedStoki,
 * saved and zapazena, plus prodStoki indexed in step with the grid rows, carry state between these
 * handlers and the close handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace EvteLin
{
    public partial class ProdajbaForm : Form
    {
        /// <summary>
        /// Doubles every single quote so the value can sit inside a single-quoted SQL literal, e.g.
        /// O'Brien becomes O''Brien. A null input returns null, which the string concatenations
        /// below render as an empty literal.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Runs only when goods were changed and not yet saved. Yes hands off to buttonSave_Click
        /// with null sender and args. No undoes the lot removals recorded in deletedArray.
        /// </summary>
        private void ProdajbaForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (changedStoki && !saved)
            {
                if (MessageBox.Show("Желаете ли да запазите ?", "Garrimex софт", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    this.buttonSave_Click(null, null);
                else
                {
                    // Only the first deletedArrayIndex entries are treated as filled. Each one has
                    // its ne_nalichni_prtidi rows set back to is_del = 0.
                    for (int i = 0; i < deletedArrayIndex; i++)
                    {
                        DataManip.EditRecord("update ne_nalichni_prtidi set is_del = 0 where partida_fk = '" + deletedArray[i] + "'");
                    }
                }
            }
        }

        private void comboStoki_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void comboStoki_TextChanged(object sender, EventArgs e)
        {
            // A non-zero zaredi_stoki turns off live filtering here and the forced drop-down on
            // click.
            if (zaredi_stoki == 0)
            {
                // Filters only when the text is exactly one character longer or shorter than at
                // the last search. Example: searchLength 3, typing a fourth character gives length
                // 4, so the search runs and searchLength becomes 4. If a paste jumps the length
                // from 3 to 6, nothing runs and searchLength stays 3. Later lengths 7, 8 and so on
                // still miss until the text returns to length 2 or 4.
                if (comboStoki.Text.Length == GlobalVars.Prodajbi.searchLength + 1 ||
                    comboStoki.Text.Length == GlobalVars.Prodajbi.searchLength - 1)
                {
                    comboStoki.DroppedDown = true;

                    // Stored before the items are rebuilt, so the next keystroke is compared
                    // against this length.
                    GlobalVars.Prodajbi.searchLength = comboStoki.Text.Length;
                    List<string> stokiList = new List<string>();
                    comboStoki.Items.Clear();
                    // Puts the caret at the end of the text so the next keystroke appends to it.
                    comboStoki.SelectionStart = comboStoki.Text.Length;
                    // The search word is lower-cased and each dictionary key is tested with an
                    // ordinal, case-sensitive substring match. Only keys that contain the
                    // lower-case text match. The entry's value, not its key, is what appears in
                    // the list.
                    String searchword = comboStoki.Text.ToLower();
                    var query = GlobalVars.Prodajbi.StokiList.Where(stoki => stoki.Key.Contains(searchword));
                    // Caps the drop-down at 30 matches, taken in the dictionary's enumeration
                    // order.
                    query = query.Take(30);
                    var list = query.ToList();
                    foreach (KeyValuePair<string, string> stok in list)
                    {
                        comboStoki.Items.Add(stok.Value);
                    }
                }
            }
        }

        private void comboStoki_MouseClick(object sender, MouseEventArgs e)
        {
            // Opens the list on any click while live filtering is on.
            if (zaredi_stoki == 0)
                comboStoki.DroppedDown = true;

        }
        /// <summary>
        /// Rebuilds both the combo items and the shared autocomplete source from non-deleted goods
        /// ordered by name. Items read "&lt;reg_number&gt;. &lt;ime&gt;" while autocomplete holds
        /// names only. A non-text or null column makes the string cast throw, and the catch shows
        /// that message.
        /// </summary>
        private void сортирайСтокиПоИмеToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                comboStoki.Items.Clear();
                GlobalVars.mainVars.source.Clear();
                // Command is shared across handlers. It is opened only when closed and left open
                // afterward.
                if (Command.Connection.State == System.Data.ConnectionState.Closed) Command.Connection.Open();
                Command.CommandText = "select reg_number, ime from stoki where is_del = '0' order by ime asc";
                System.Data.Odbc.OdbcDataReader reader = Command.ExecuteReader();
                while (reader.Read())
                {
                    GlobalVars.mainVars.source.Add((string)reader["ime"]);
                    comboStoki.Items.Add((string)reader["reg_number"] + ". " + (string)reader["ime"]);
                }
                // The same GlobalVars collection that was cleared and refilled above is assigned
                // as the autocomplete source.
                comboStoki.AutoCompleteCustomSource = GlobalVars.mainVars.source;
                reader.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same rebuild as the sort-by-name item, but ordered by kod. Autocomplete holds codes, and
        /// items read "&lt;reg_number&gt;. &lt;kod&gt; &lt;ime&gt;".
        /// </summary>
        private void сортирайСтокиПоКодToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                comboStoki.Items.Clear();
                GlobalVars.mainVars.source.Clear();
                if (Command.Connection.State == System.Data.ConnectionState.Closed) Command.Connection.Open();
                Command.CommandText = "select reg_number, kod, ime from stoki where is_del = '0' order by kod asc";
                System.Data.Odbc.OdbcDataReader reader = Command.ExecuteReader();
                while (reader.Read())
                {
                    GlobalVars.mainVars.source.Add((string)reader["kod"]);
                    comboStoki.Items.Add((string)reader["reg_number"] + ". " + (string)reader["kod"] + " " + (string)reader["ime"]);
                }
                comboStoki.AutoCompleteCustomSource = GlobalVars.mainVars.source;
                reader.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void запазиКатоКонсигнацияToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Set before validation runs. The protocol menu item therefore sees the flag after any
            // save attempt, including one that stops at the missing-data messages.
            GlobalVars.Prodajbi.konsignaciq = true;
            try
            {
                // Every header combo and the number box must be non-empty, and the grid needs at
                // least one row. Otherwise control goes to the messages further down.
                if (textNomer.Text != "" && comboKontragent.Text != "" && comboMagazin.Text != "" && comboSlujitel.Text != "" && comboSklad.Text != "" && comboRabMqsto.Text != "" && dataGridView.Rows.Count > 0)
                {
                    // When nov_star is true, nothing has been written for this sale yet. It is set
                    // false after the first insert, so any later save takes the update branch.
                    if (nov_star)
                    {
                        //Намираме pk за сметки
                        long pkSmetki = DataManip.SelectInt64("execute procedure gen_pk('smetki')");
                        // The account pk comes from the gen_pk procedure and its registration
                        // number is derived from that pk. smetki_fk publishes the pk for other
                        // forms.
                        string regnoSmetki = DataManip.ConvertPK.PkToReg(pkSmetki);
                        GlobalVars.Prodajbi.smetki_fk = pkSmetki;

                        // Defaults to the first currency because the account and header rows look
                        // up the currency pk by these initials.
                        if (comboObshtoValuta.Text == "")
                        {
                            comboObshtoValuta.SelectedIndex = 0;
                        }
                        //Записваме сметка за плащаня
                        DataManip.EditRecord("insert into smetki values ('" + pkSmetki + "', '0', '" + regnoSmetki + "', '" + convertirane.doubleToString(obshto) + "', '" + dateTime.Text + "', '0', '" + dateDeadLinePick.Text + "', '" + DataManip.SelectInt64("select pk from valuti where iniciali = '" + EscapeSql(comboObshtoValuta.Text) + "'") + "')");

                        //Намираме времето и датата
                        string time = DateTime.Now.ToString("HH:mm:ss");
                        // The direct Command calls below need the connection open. EditRecord and
                        // SelectInt64 are called separately and do not use this check.
                        if (Command.Connection.State == System.Data.ConnectionState.Closed) Command.Connection.Open();
                        //Намираме PK на потребеителя
                        long pkUser = GlobalVars.potrebiteli.UserPK;
                        //Pravim nova snimka i zapisvam ostanalite danni
                        long pkProd = DataManip.SelectInt64("execute procedure gen_pk('prodajbi')");
                        // The header pk also comes from gen_pk. textNomer then takes this pk, and
                        // the number box is what the update branch, the hidden-sale marker and the
                        // protocol later key on.
                        string regnoProd = DataManip.ConvertPK.PkToReg(pkProd);
                        textNomer.Text = Convert.ToString(pkProd);
                        // Values are positional, so their order must match the prodajbi column
                        // order. Decimal values have the comma separator replaced by a dot, so
                        // "12,5" is written as "12.5".
                        Command.CommandText = "insert into prodajbi values ('" +
                            pkProd + "', '" +//1
                            "0', '" +//3
                            regnoProd + "', '" +//5
                            dateTime.Text + "', '" +//7
                            time + "', '" +//9
                            DataManip.ConvertPK.StringToPK(comboKontragent.Text) + "', '" +//11
                            DataManip.ConvertPK.StringToPK(comboMagazin.Text) + "', '" +//13
                            EscapeSql(komentar) + "', '" +//15
                            '0' + "', '" + //18
                            smetkaTO.ToString().Replace(",", ".") + "', '" + //19
                            obshto.ToString().Replace(",", ".") + "', '" + //20
                            20 + "', '" +//23
                            dds.ToString().Replace(",", ".") + "', '" +//25
                            DataManip.SelectInt64("select pk from valuti where iniciali = '" + EscapeSql(comboObshtoValuta.Text) + "'") + "', '" +//27
                            dateDeadLinePick.Text + "', '" +//29
                            0 + "', '" +//31
                            Convert.ToString(pkUser) + "', '" + //32
                            DataManip.ConvertPK.StringToPK(comboSlujitel.Text) + "', '" + //33
                            pkSmetki + "', '" + //34
                            DataManip.ConvertPK.StringToPK(comboRabMqsto.Text) + "')";//36
                        // ExecuteScalar is used only to run the insert; its result is discarded.
                        Command.ExecuteScalar();
                        // Grid row i and prodStoki[i] are read together, so the two must stay in
                        // the same order and length.
                        for (int i = 0; i < dataGridView.Rows.Count; i++)
                        {
                            // Line rows get their pk and registration number from pkGen and
                            // regGen, not from the gen_pk procedure used for the headers.
                            long pkListProd = DataManip.pkGen("prodajbi_list");
                            string regnoListProd = DataManip.regGen("prodajbi_list");
                            // Finds the item's unit-link pk from the unit initials shown in the
                            // grid. If no row matches, ExecuteScalar returns null and ToString
                            // throws. The catch reports it, and the header and any lines already
                            // inserted stay in the database.
                            Command.CommandText = "select sme.pk from merni_edinici me, stoki_merni_ed sme where sme.stoki_fk = '" +
                                prodStoki[i].stoka_fk + "' and me.iniciali = '" +
                                EscapeSql(dataGridView.Rows[i].Cells["merna_edinica"].Value.ToString()) +
                                "' and sme.merni_edinici_fk = me.pk";
                            long pkMerEd = Convert.ToInt64(Command.ExecuteScalar().ToString());
                            Command.CommandText = "select pk from valuti where iniciali = '" +
                                 EscapeSql(dataGridView.Rows[i].Cells["valuta"].Value.ToString()) + "'";
                            // The row's currency pk is looked up from the grid's currency
                            // initials, separately from the overall currency.
                            long pkValuta = Convert.ToInt64(Command.ExecuteScalar().ToString());
                            string To;
                            if (dataGridView.Rows[i].Cells["TO"].Value.ToString() == "") To = "0"; else To = dataGridView.Rows[i].Cells["TO"].Value.ToString();
                            // Positional insert of one line row. The literal konsignaciq is
                            // written into the column after cena_dds, and the serial number is
                            // written next.
                            Command.CommandText = "insert into prodajbi_list values ('" +
                                pkListProd + "', '" +//1
                                "0', '" +//3
                                regnoListProd + "', '" +//5
                                pkProd + "', '" +//7
                                prodStoki[i].stoka_fk + "', '" +//9
                                DataManip.ConvertPK.StringToPK(comboSklad.Text) + "', '" +//11
                                convertirane.doubleToString(prodStoki[i].kolichestvo) + "', '" +//13
                                pkMerEd + "', '" +//15
                                convertirane.doubleToString(prodStoki[i].ed_cena) + "', '" +//17
                                "0" + "', '0', '" +//20
                                convertirane.doubleToString(prodStoki[i].ed_cena_dds) + "', '" +//22
                                convertirane.doubleToString(prodStoki[i].dds_procent) + "', '" +//24
                                convertirane.doubleToString(prodStoki[i].cena) + "', '" +//26
                                convertirane.doubleToString(prodStoki[i].cena_dds) + "', '" +//28
                                "konsignaciq" + "', '" +
                                EscapeSql(prodStoki[i].serialNumber) + "', '" +//29
                                pkValuta + "', '" +//31
                                convertirane.doubleToString(prodStoki[i].to_procent) + "', '" +//33
                                convertirane.doubleToString(prodStoki[i].cena_to) + "', '" +//34
                                convertirane.doubleToString(prodStoki[i].cena_dds_to) + "')";//36
                            Command.ExecuteScalar();
                        }
                        // Closed after the last direct insert. Later handlers reopen it on demand.
                        Command.Connection.Close();
                        // zapazena marks this sale as written. The protocol menu item checks it,
                        // and nov_star switches later saves to the update branch.
                        zapazena = true;
                        nov_star = false;
                        // Publishes the counterparty and the new sale pk to globals read by other
                        // forms.
                        GlobalVars.ProdFaktura.kontr = DataManip.ConvertPK.StringToPK(comboKontragent.Text);
                        GlobalVars.Prodajbi.prodPK = Convert.ToInt64(textNomer.Text);
                        MessageBox.Show("Консигнацията е запазена успешно.", "FENNEREL Soft");
                        GlobalVars.Prodajbi.komentar = "";
                        // File.CreateText overwrites conf\Nomenclatures.fennerel under the app
                        // base directory. Each "-Label" line is followed by its value. For combos,
                        // the value is the text before ". ", e.g. "00012. Store" gives "00012". A
                        // combo text without ". " makes IndexOf return -1 and Substring throw
                        // after the database writes are done.
                        StreamWriter streamWriter = File.CreateText(AppDomain.CurrentDomain.BaseDirectory + "conf\\Nomenclatures.fennerel");
                        streamWriter.WriteLine("-Kontragent");
                        streamWriter.WriteLine(comboKontragent.Text.Substring(0, comboKontragent.Text.IndexOf(". ")));
                        streamWriter.WriteLine("-Magazin");
                        streamWriter.WriteLine(comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". ")));
                        streamWriter.WriteLine("-Slujitel");
                        streamWriter.WriteLine(comboSlujitel.Text.Substring(0, comboSlujitel.Text.IndexOf(". ")));
                        streamWriter.WriteLine("-Sklad");
                        streamWriter.WriteLine(comboSklad.Text.Substring(0, comboSklad.Text.IndexOf(". ")));
                        streamWriter.WriteLine("-Rab. Mqsto");
                        streamWriter.WriteLine(comboRabMqsto.Text.Substring(0, comboRabMqsto.Text.IndexOf(". ")));
                        streamWriter.WriteLine("-Zaredi Stoki");
                        streamWriter.WriteLine(GlobalVars.Nomenclaturi.ZarediStoki);
                        streamWriter.WriteLine("-Auto Add");
                        streamWriter.WriteLine(GlobalVars.Nomenclaturi.AutoAdd);
                        streamWriter.WriteLine("-Drehi Info");
                        streamWriter.WriteLine(GlobalVars.Nomenclaturi.DrehiInfo);
                        streamWriter.WriteLine("-Vid Prodajba");
                        streamWriter.WriteLine(GlobalVars.Nomenclaturi.VidProdajba);
                        streamWriter.WriteLine("-Proizvodstvo");
                        // The production flag is written as 1 or 0 rather than True or False.
                        streamWriter.WriteLine(proizvodstvo ? 1 : 0);
                        streamWriter.Close();
                        setColumnParameters();
                    }
                    else
                    {
                        //Promenqme smetkata
                        if (DataManip.SelectInt16("select p.platena from prodajbi p where p.pk = '" + EscapeSql(textNomer.Text) + "'") == 1)
                        {
                            // Only when the sale was marked paid and goods changed does this
                            // branch act. It soft-deletes that account's payments and sets platena
                            // back to 0 on both the sale and the account.
                            if (changedStoki)
                            {
                                DataManip.EditRecord("update plashtaniq set is_del = '1' where smetki_fk = (select p.smetki_fk from prodajbi p where p.pk = '" + EscapeSql(textNomer.Text) + "')");
                                DataManip.EditRecord("update prodajbi set platena = '0' where pk = '" + EscapeSql(textNomer.Text) + "'");
                                DataManip.EditRecord("update smetki set platena = '0' where pk = (select smetki_fk from prodajbi where pk = '" + EscapeSql(textNomer.Text) + "')");
                                MessageBox.Show("По настоящата продажба беше открито плащане, което е изтрито.", "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        // The existing account, found through the sale's smetki_fk, takes the new
                        // total, date, deadline and currency.
                        DataManip.EditRecord("update smetki set smetki_za_plashtane = '" + convertirane.doubleToString(obshto) + "', data = '" + dateTime.Text +
                            "', kraen_srok_plashtane = '" + dateDeadLinePick.Text + "', valuti_fk = '" + DataManip.SelectInt64("select pk from valuti where iniciali = '" + EscapeSql(comboObshtoValuta.Text) + "'") +
                            "' where pk = (select smetki_fk from prodajbi where pk = '" + EscapeSql(textNomer.Text) + "')");

                        //Намираме времето и датата
                        string time = DateTime.Now.ToString("HH:mm:ss");
                        // Identifiers in double quotes need quoting in the SQL, because of a space
                        // or a keyword-like name. Here the user pk is looked up by user name,
                        // while the insert branch uses UserPK directly.
                        DataManip.EditRecord("update prodajbi set data = '" + dateTime.Text + "', \"TIME\" = '" + time + "', kontragenti_fk = '" +
                            DataManip.ConvertPK.StringToPK(comboKontragent.Text) + "', magazini_fk = '" +
                            DataManip.ConvertPK.StringToPK(comboMagazin.Text) + "', smetka = '" +
                            convertirane.doubleToString(smetkaTO) + "', smetka_dds = '" +
                            convertirane.doubleToString(obshto) + "', nomer_dokument = '" +
                            EscapeSql(komentar) + "', \"DANYCHNA OSNOVA\" = '" +
                            convertirane.doubleToString(dds) + "', valuti_fk = '" +
                            DataManip.SelectInt64("select v.pk from valuti v  where v.iniciali = '" + EscapeSql(comboObshtoValuta.Text) + "'") + "', kraen_srok_plashane = '" +
                            dateDeadLinePick.Text + "', potrebiteli_fk = '" +
                            DataManip.SelectInt64("select pk from potrebiteli where \"USER\" = '" + EscapeSql(GlobalVars.potrebiteli.UserName) + "'") + "', slujiteli_fk = '" +
                            DataManip.ConvertPK.StringToPK(comboSlujitel.Text) + "', rab_mesta_fk = '" +
                            DataManip.ConvertPK.StringToPK(comboRabMqsto.Text) + "' where pk = '" + EscapeSql(textNomer.Text) + "'");

                        //Iztriva starite partidi
                        DataManip.EditRecord("update prodajbi_list set is_del = '1' where prodajbi_fk = '" + EscapeSql(textNomer.Text) + "'");
                        //Pravim novi partidi
                        for (int i = 0; i < prodStokiCount; i++)
                        {
                            // The old lines were soft-deleted just above, so every save writes a
                            // full new set with fresh pks. This loop runs prodStokiCount times,
                            // not over the grid row count.
                            long pkListProd = DataManip.pkGen("prodajbi_list");
                            string regnoListProd = DataManip.regGen("prodajbi_list");
                            Command.CommandText = "select sme.pk from merni_edinici me, stoki_merni_ed sme where sme.stoki_fk = '" +
                                prodStoki[i].stoka_fk + "' and me.iniciali = '" +
                                EscapeSql(dataGridView.Rows[i].Cells["merna_edinica"].Value.ToString()) +
                                "' and sme.merni_edinici_fk = me.pk";
                            // Opened only for the two lookups and closed again before the
                            // EditRecord insert below.
                            if (Command.Connection.State == System.Data.ConnectionState.Closed) Command.Connection.Open();
                            long pkMerEd = Convert.ToInt64(Command.ExecuteScalar().ToString());
                            Command.CommandText = "select pk from valuti where iniciali = '" +
                                 EscapeSql(dataGridView.Rows[i].Cells["valuta"].Value.ToString()) + "'";
                            long pkValuta = Convert.ToInt64(Command.ExecuteScalar().ToString());
                            Command.Connection.Close();
                            string To;
                            if (dataGridView.Rows[i].Cells["TO"].Value.ToString() == "") To = "0"; else To = dataGridView.Rows[i].Cells["TO"].Value.ToString();
                            // Same column order as the insert branch. The sale fk here is the
                            // escaped number-box text rather than a freshly generated pk.
                            DataManip.EditRecord("insert into prodajbi_list values ('" +
                                pkListProd + "', '" +//1
                                "0', '" +//3
                                regnoListProd + "', '" +//5
                                EscapeSql(textNomer.Text) + "', '" +//7
                                prodStoki[i].stoka_fk + "', '" +//9
                                DataManip.ConvertPK.StringToPK(comboSklad.Text) + "', '" +//11
                                convertirane.doubleToString(prodStoki[i].kolichestvo) + "', '" +//13
                                pkMerEd + "', '" +//15
                                convertirane.doubleToString(prodStoki[i].ed_cena) + "', '" +//17
                                "0" + "', '0', '" +//20
                                convertirane.doubleToString(prodStoki[i].ed_cena_dds) + "', '" +//22
                                convertirane.doubleToString(prodStoki[i].dds_procent) + "', '" +//24
                                convertirane.doubleToString(prodStoki[i].cena) + "', '" +//26
                                convertirane.doubleToString(prodStoki[i].cena_dds) + "', '" +//28
                                "konsignaciq" + "', '" +
                                EscapeSql(prodStoki[i].serialNumber) + "', '" +//29
                                pkValuta + "', '" +//31
                                convertirane.doubleToString(prodStoki[i].to_procent) + "', '" +//33
                                convertirane.doubleToString(prodStoki[i].cena_to) + "', '" +//34
                                convertirane.doubleToString(prodStoki[i].cena_dds_to) + "')");//36
                        }
                        MessageBox.Show("Промените към консигнация " + textNomer.Text + " са запазени успешно.", "FENNEREL Soft");
                    }
                    // With VisokoNivo set, each save toggles the marker. No active skriti_prodajbi
                    // row means one is inserted; an active row means it is soft-deleted. Saving
                    // twice in a row therefore adds the marker and then removes it.
                    if (VisokoNivo)
                    {
                        if (DataManip.SelectInt(" select count(*) from skriti_prodajbi sp where sp.prodajbi_fk = '" + EscapeSql(textNomer.Text) + "' and sp.is_del = 0") == 0)
                        {
                            DataManip.EditRecord("insert into SKRITI_PRODAJBI values ('"
                                + DataManip.pkGen("SKRITI_PRODAJBI") + "', '"
                                + 0 + "', '"
                                + DataManip.regGen("SKRITI_PRODAJBI") + "', '"
                                + EscapeSql(textNomer.Text) + "');");
                            MessageBox.Show("Успешно сложихте високо ниво на достъп на тази продажба!", "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            DataManip.EditRecord("update SKRITI_PRODAJBI set is_del = '1' where prodajbi_fk = '"
                                + EscapeSql(textNomer.Text) + "';");
                            MessageBox.Show("Успешно махнахте високото ниво на достъп на тази продажба!", "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        // With VisokoNivo cleared, any active marker is soft-deleted and no row is
                        // added.
                        if (DataManip.SelectInt(" select count(*) from skriti_prodajbi sp where sp.prodajbi_fk = '" + EscapeSql(textNomer.Text) + "' and sp.is_del = 0") > 0)
                        {
                            DataManip.EditRecord("update SKRITI_PRODAJBI set is_del = '1' where prodajbi_fk = '"
                                + EscapeSql(textNomer.Text) + "';");
                            MessageBox.Show("Успешно махнахте високото ниво на достъп на  тази продажба!", "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    // Set before the lot checks, so the close handler will not prompt even if a
                    // later step throws.
                    saved = true;
                    // Column 12 is treated as the lot or serial value. Rows where it is null or
                    // empty are skipped.
                    for (int i = 0; i < dataGridView.Rows.Count; i++)
                    {
                        if (dataGridView.Rows[i].Cells[12].Value != null && dataGridView.Rows[i].Cells[12].Value.ToString() != "")
                        {
                            // Resolves the unit-link pk again, this time through SelectInt64,
                            // because it is needed as a procedure argument.
                            long merEdFK = DataManip.SelectInt64("select sme.pk from merni_edinici me, stoki_merni_ed sme where sme.stoki_fk = '"
                                 + prodStoki[i].stoka_fk + "' and me.iniciali = '"
                                 + EscapeSql(dataGridView.Rows[i].Cells["merna_edinica"].Value.ToString())
                                 + "' and sme.merni_edinici_fk = me.pk");
                            // gen_serial_kol receives today's date as dd.MM.yyyy, plus the item,
                            // warehouse, unit-link pk and lot. Its numeric result picks the branch
                            // below.
                            double sum = DataManip.SelectDouble("execute procedure gen_serial_kol('"
                                + DateTime.Now.ToString("dd.MM.yyyy") + "', '"
                                + prodStoki[i].stoka_fk + "', '"
                                + DataManip.ConvertPK.StringToPK(comboSklad.Text) + "', '"
                                + merEdFK + "', '"
                                + EscapeSql(dataGridView.Rows[i].Cells[12].Value.ToString()) + "');");
                            // A result of 0 or less inserts a ne_nalichni_prtidi row for the
                            // serial_nums pk of this lot and item. A positive result soft-deletes
                            // that lot's rows instead. A NaN result fails both tests, so nothing
                            // is changed.
                            if (sum <= 0)
                            {
                                DataManip.EditRecord(
                                              "INSERT INTO NE_NALICHNI_PRTIDI VALUES ("
                                              + DataManip.pkGen("NE_NALICHNI_PRTIDI") + ", '" + 0
                                              + "', '" + DataManip.regGen("NE_NALICHNI_PRTIDI")
                                              + "', '" + DataManip.SelectInt64("select sn.pk from SERIAL_NUMS sn where"
                                              + " sn.ser_pravila = '" + EscapeSql(dataGridView.Rows[i].Cells[12].Value.ToString()) + "' and" +
                                            " sn.stoki_fk = '" + prodStoki[i].stoka_fk + "'") + "');");
                            }
                            else if (sum > 0)
                            {
                                // The serial_nums pk is found by lot text and item, and all of its
                                // ne_nalichni_prtidi rows get IS_DEL = 1.
                                string lot = dataGridView.Rows[i].Cells[12].Value.ToString();
                                long partidaFK = DataManip.SelectInt64("select pk from serial_nums where ser_pravila = '" + EscapeSql(lot) + "' and stoki_fk = '" + prodStoki[i].stoka_fk + "'");
                                DataManip.EditRecord("UPDATE NE_NALICHNI_PRTIDI SET IS_DEL = 1 WHERE (PARTIDA_FK = '" + partidaFK + "')");
                            }
                        }
                    }
                }
                else
                {
                    // A missing counterparty gets its own message. Any other empty field or an
                    // empty grid gets the general one. Both return before changedStoki is cleared.
                    if (comboKontragent.Text == "")
                    {
                        MessageBox.Show("Не сте избрали контрагент. Моля изберете го.", "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }
                    else
                    {
                        MessageBox.Show("Не сте попълнили всички необходими данни.", "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }
                }
                // Reached only after a complete save. An exception skips it, and the catch just
                // shows the message.
                changedStoki = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Opens the consignment info form once the konsignaciq flag is set, whether or not the
        /// save succeeded.
        /// </summary>
        private void консигнационенПротоколToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (GlobalVars.Prodajbi.konsignaciq)
                {
                    // Both globals take the sale pk from the number box. An empty or non-numeric
                    // box makes Convert.ToInt64 throw, and the catch shows the message.
                    GlobalVars.ProdFaktura.prodPK = Convert.ToInt64(textNomer.Text);

                    // Both outcomes of this stokovi_razpiski count set Skladova.prodPK and open
                    // the same form.
                    if (DataManip.SelectInt("select count(*) from stokovi_razpiski f, smetki s, prodajbi p where f.smetki_fk = s.pk and p.smetki_fk = s.pk and p.pk = '" + EscapeSql(textNomer.Text) + "' and f.is_del = '0'") == 0)
                    {
                        GlobalVars.Skladova.prodPK = Convert.ToInt64(textNomer.Text);

                        KonsignaciqInfForm infForm = new KonsignaciqInfForm();
                        infForm.Show();
                    }
                    else
                    {
                        GlobalVars.Skladova.prodPK = Convert.ToInt64(textNomer.Text);

                        KonsignaciqInfForm infForm = new KonsignaciqInfForm();
                        infForm.Show();
                    }
                }
                else if (!zapazena)
                {
                    MessageBox.Show("Нужно е да запазите консигнацията преди да отпечатате консигнационен протокол.", "Garrimex софт", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }

    // Also read by PorychkaForm.
    public struct StrucProdStoki
    {
        /// <summary>
        /// One grid line of the sale. prodStoki holds these in grid-row order, and the save writes
        /// most fields into prodajbi_list.
        /// </summary>
        public long stoka_fk;
        public string stoka_ime;
        public long sklad_fk;
        /// <summary>
        /// Written to the line row as text through convertirane.doubleToString.
        /// </summary>
        public double kolichestvo;
        public string merna_ed;
        public long merna_ed_fk;
        /// <summary>
        /// ed_cena is the unit price without tax and ed_cena_dds the unit price with tax. Both are
        /// stored as given, not recomputed here.
        /// </summary>
        public double ed_cena;
        public double ed_cena_dds;
        /// <summary>
        /// A float, unlike the other amounts. It is widened to double when passed to
        /// doubleToString.
        /// </summary>
        public float dds_procent;
        public double cena;
        public double cena_dds;
        /// <summary>
        /// Written next to cena_to and cena_dds_to, in the last three columns of the line row.
        /// </summary>
        public double to_procent;
        public string valuta;
        public double cena_to;
        public double cena_dds_to;
        /// <summary>
        /// Written to the line row through EscapeSql. A null value leaves that literal empty.
        /// </summary>
        public string serialNumber;
        public string kod;
    }
}
