/*
 * Saves a sale from the form to the database by building literal SQL strings, and also handles the
 * entry-box shortcuts, the currency change and the start of a payment. buttonSave_Click takes one
 * of two paths depending on nov_star. A new sale inserts an account row, a sale row and one line
 * row per grid row, then stores the chosen nomenclature prefixes in a file and offers a payment.
 * An existing sale updates those rows instead, soft-deletes its old lines and writes them again.
 * Both paths then set or clear the hidden-sale row and check serial-numbered lines against stock.
 * Grid row i and prodStoki[i] describe the same item, and the fields zapazena, nov_star,
 * changedStoki and the GlobalVars members carry state between saves and the payment form.
 */
using System;
using System.Runtime.Remoting.Messaging;
using System.Windows.Forms;
using System.Data.Odbc;


namespace EvteLin
{
    public partial class ProdajbaForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Записва продажбата в базата данни.
        /// </summary>
        private void buttonSave_Click(object sender, System.EventArgs e)
        {
            long smetkiPK;   //Главен ключ за таблица "СМЕТКИ"
            string smetkiReg;   // Регистрационен ключ за таблица "СМЕТКИ"
            long prodPK;     //Главен ключ за таблица "ПРОДАЖБИ"
            string prodReg;     // Регистрационен ключ за таблица "ПРОДАЖБИ"

            string date;
            long user;  //Главен ключ за потребител


            // Every database call and message below runs inside this try. The statements are
            // separate, so an exception part way through leaves the rows already written in place.
            // The catch only closes the shared connection and shows the error.
            try
            {
                // The number box must be non-empty even for a new sale, where its text is later
                // replaced by the generated sale key.
                if (textNomer.Text != "" && comboKontragent.Text != "" && comboMagazin.Text != ""
                    && comboSlujitel.Text != "" && comboSklad.Text != "" && comboRabMqsto.Text != "" && dataGridView.Rows.Count > 0)
                {
                    // komentar may be null, in which case it becomes an empty string. Its single
                    // quotes are doubled here by hand so the same value can go straight into both
                    // the insert and the update.
                    string komentarSql = (komentar ?? "").Replace("'", "''");
                    // nov_star true means the sale has no rows yet and must be inserted. After a
                    // successful insert it is set false, so a second save of the same form takes
                    // the update path.
                    if (nov_star)
                    {
                        // The account row is created first because the sale row written below
                        // stores smetkiPK as its foreign key. The key is also kept in
                        // GlobalVars.Prodajbi.smetki_fk.
                        smetkiPK = DataManip.SelectInt64("execute procedure gen_pk('smetki')");
                        smetkiReg = DataManip.ConvertPK.PkToReg(smetkiPK);
                        GlobalVars.Prodajbi.smetki_fk = smetkiPK;
                        if (comboObshtoValuta.Text == "")
                        {
                            // With no total currency chosen, the first list entry is used, so the
                            // currency lookups below have initials to search for. When the index
                            // changes, SelectedIndexChanged fires, and its handler runs
                            // izchisliCeni for a non-empty grid before obshto is written.
                            comboObshtoValuta.SelectedIndex = 0;
                        }
                        // The account row takes the total obshto as formatted by
                        // convertirane.doubleToString, the date and deadline text from the
                        // pickers, and the currency key found by its initials.
                        DataManip.EditRecord("insert into smetki values ('" + smetkiPK + "', '0', '" + smetkiReg + "', '"
                            + convertirane.doubleToString(obshto) + "', '" + SqlText(dateTime.Text) + "', '0', '" + SqlText(dateDeadLinePick.Text) + "', '" + DataManip.SelectInt64("select pk from valuti where iniciali = '" + SqlText(comboObshtoValuta.Text) + "'") + "')");
                        
                        // Only the time of day comes from the clock; the sale date itself comes
                        // from the date picker text.
                        date = DateTime.Now.ToString("HH:mm:ss");
                        // The sale insert and the line loop run through the form's own Command
                        // object, so its connection is opened here and closed after the loop.
                        if (Command.Connection.State == System.Data.ConnectionState.Closed) Command.Connection.Open();
                        user = GlobalVars.potrebiteli.UserPK;
                        prodPK = DataManip.SelectInt64("execute procedure gen_pk('prodajbi')");
                        prodReg = DataManip.ConvertPK.PkToReg(prodPK);
                        // The generated sale key replaces whatever was typed in the number box.
                        // Every later query in this method and in buttonPay_Click finds the sale
                        // through textNomer.Text.
                        textNomer.Text = Convert.ToString(prodPK);


                        // The values follow the table's column order because no column list is
                        // given, so adding or moving a column in prodajbi needs the same change
                        // here. Totals go through ToString with a comma replaced by a dot, so a
                        // culture that writes 12,50 still sends 12.50.
                        Command.CommandText = "insert into prodajbi values ('" + prodPK + "', '0', '" + prodReg + "', '"
                                                                               + SqlText(dateTime.Text) + "', '" + date + "', '"
                                                                               + DataManip.ConvertPK.StringToPK(comboKontragent.Text) + "', '"
                                                                               + DataManip.ConvertPK.StringToPK(comboMagazin.Text) + "', '"
                                                                               + komentarSql + "', '"
                                                                               + '0' + "', '" + smetkaTO.ToString().Replace(",", ".") + "', '" + obshto.ToString().Replace(",", ".") + "', '20', '" + dds.ToString().Replace(",", ".") + "', '"
                                                                               + DataManip.SelectInt64("select pk from valuti where iniciali = '" + SqlText(comboObshtoValuta.Text) + "'") + "', '" + SqlText(dateDeadLinePick.Text) + "', '0', '"
                                                                               + Convert.ToString(user) + "', '"
                                                                               + DataManip.ConvertPK.StringToPK(comboSlujitel.Text) + "', '"
                                                                               + smetkiPK + "', '"
                                                                               + DataManip.ConvertPK.StringToPK(comboRabMqsto.Text) + "')";
                        // ExecuteScalar is used only to run the insert; its result is ignored.
                        Command.ExecuteScalar();

                        // Each grid row becomes one line row. Row i of the grid and prodStoki[i]
                        // are read together, so prodStoki must be in the same order and have at
                        // least as many entries as there are rows.
                        for (int i = 0; i < dataGridView.Rows.Count; i++)
                        {
                            long prodStoki_list_pk = DataManip.pkGen("prodajbi_list");
                            string prodStoki_list_reg = DataManip.regGen("prodajbi_list");
                            // The unit-of-measure link is found from the item key and the unit
                            // initials in the row's merna_edinica cell. If nothing matches,
                            // ExecuteScalar returns null, ToString throws, and the catch reports
                            // it after the sale row is already stored.
                            Command.CommandText = "select sme.pk from merni_edinici me, stoki_merni_ed sme where sme.stoki_fk = '" + prodStoki[i].stoka_fk + "' and me.iniciali = '" + SqlText(dataGridView.Rows[i].Cells["merna_edinica"].Value.ToString()) + "' and sme.merni_edinici_fk = me.pk";
                            long stoki_merni_ed_fk = Convert.ToInt64(Command.ExecuteScalar().ToString());
                            
                            // The line's currency key is looked up from the row's own valuta cell,
                            // not from the total currency combo.
                            Command.CommandText = "select pk from valuti where iniciali = '" + SqlText(dataGridView.Rows[i].Cells["valuta"].Value.ToString()) + "'";
                            long valuti_fk = Convert.ToInt64(Command.ExecuteScalar().ToString());
                            string cena_to;
                            if (dataGridView.Rows[i].Cells["TO"].Value.ToString() == "") cena_to = "0"; else cena_to = dataGridView.Rows[i].Cells["TO"].Value.ToString();

                            // Prices, VAT and TO values come from prodStoki rather than from the
                            // grid cells, and the note column gets the fixed "no note" text. The
                            // line references the sale by prodPK and the warehouse by the key
                            // parsed from comboSklad.
                            Command.CommandText = "insert into prodajbi_list values ('" + prodStoki_list_pk + "', '0', '" + prodStoki_list_reg + "', '"
                                                                           + prodPK + "', '"
                                                                           + prodStoki[i].stoka_fk + "', '"
                                                                           + DataManip.ConvertPK.StringToPK(comboSklad.Text) + "', '"
                                                                           + convertirane.doubleToString(prodStoki[i].kolichestvo) + "', '"
                                                                           + stoki_merni_ed_fk + "', '"
                                                                           + convertirane.doubleToString(prodStoki[i].ed_cena) + "', '0', '0', '"
                                                                           + convertirane.doubleToString(prodStoki[i].ed_cena_dds) + "', '"
                                                                           + convertirane.doubleToString(prodStoki[i].dds_procent) + "', '"
                                                                           + convertirane.doubleToString(prodStoki[i].cena) + "', '"
                                                                           + convertirane.doubleToString(prodStoki[i].cena_dds) + "', '"
                                                                           + "Няма забележка" + "', '"
                                                                           + SqlText(Convert.ToString(prodStoki[i].serialNumber)) + "', '"
                                                                           + valuti_fk + "', '"
                                                                           + convertirane.doubleToString(prodStoki[i].to_procent) + "', '"
                                                                           + convertirane.doubleToString(prodStoki[i].cena_to) + "', '"
                                                                           + convertirane.doubleToString(prodStoki[i].cena_dds_to) + "')";
                            Command.ExecuteScalar();
                        }
                        // This close is reached only when the loop completes; if anything above
                        // throws, the catch closes the connection instead.
                        Command.Connection.Close();

                        // With the production option on, the stored procedure prod_proizvodstvo
                        // runs for the new sale, with prodPK passed as both of its arguments.
                        if (proizvodstvo)
                            DataManip.EditRecord("execute procedure prod_proizvodstvo('" + prodPK + "','" + prodPK + "')");

                        // zapazena tells buttonPay_Click and the ** shortcut that the sale is
                        // stored. Together with nov_star set to false, it moves the form into edit
                        // mode.
                        zapazena = true;
                        nov_star = false;
                        // The counterparty key and the sale key are left in GlobalVars. The sale
                        // key is read back from textNomer, which holds prodPK at this point.
                        GlobalVars.ProdFaktura.kontr = DataManip.ConvertPK.StringToPK(comboKontragent.Text);
                        GlobalVars.Prodajbi.prodPK = Convert.ToInt64(textNomer.Text);
                        MessageBox.Show("Продажбата е запазена успешно.", "FENNEREL Soft");
                        // The shared comment is cleared so the next sale does not start with it;
                        // komentarSql already holds the value that was written.
                        GlobalVars.Prodajbi.komentar = "";

                        // Записване на номенклатурите върху твърдия диск
                        System.IO.StreamWriter fil = System.IO.File.CreateText(AppDomain.CurrentDomain.BaseDirectory + "conf\\Nomenclatures.fennerel");

                        // The file alternates a label line starting with "-" and a value line.
                        // Each combo text must start with a key followed by ". ", as in "12.
                        // Name", where only 12 is written. Without ". ", IndexOf gives -1,
                        // Substring throws, and the catch shows the error after the sale is
                        // already saved.
                        fil.WriteLine("-Kontragent");
                        fil.WriteLine(comboKontragent.Text.Substring(0, comboKontragent.Text.IndexOf(". ")));
                        fil.WriteLine("-Magazin");
                        fil.WriteLine(comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". ")));
                        fil.WriteLine("-Slujitel");
                        fil.WriteLine(comboSlujitel.Text.Substring(0, comboSlujitel.Text.IndexOf(". ")));
                        fil.WriteLine("-Sklad");
                        fil.WriteLine(comboSklad.Text.Substring(0, comboSklad.Text.IndexOf(". ")));
                        fil.WriteLine("-Rab. Mqsto");
                        fil.WriteLine(comboRabMqsto.Text.Substring(0, comboRabMqsto.Text.IndexOf(". ")));
                        fil.WriteLine("-Zaredi Stoki");
                        fil.WriteLine(GlobalVars.Nomenclaturi.ZarediStoki);
                        fil.WriteLine("-Auto Add");
                        fil.WriteLine(GlobalVars.Nomenclaturi.AutoAdd);
                        fil.WriteLine("-Drehi Info");
                        fil.WriteLine(GlobalVars.Nomenclaturi.DrehiInfo);
                        fil.WriteLine("-Vid Prodajba");
                        fil.WriteLine(GlobalVars.Nomenclaturi.VidProdajba);
                        fil.WriteLine("-Proizvodstvo");
                        // The production flag is written as 1 or 0 rather than as True or False.
                        fil.WriteLine(proizvodstvo ? 1 : 0);
					
                        // Close flushes the buffered lines to the file.
                        fil.Close();
                        setColumnParameters();
                        // Answering Yes opens the payment form at once. buttonPay_Click passes its
                        // zapazena check because the flag was set above.
                        switch (MessageBox.Show("Желаете ли да направите плащане по продажбата?", "FENNEREL Soft", MessageBoxButtons.YesNo))
                        {
                            case DialogResult.Yes:
                                buttonPay_Click(null, null);
                                break;
                            case DialogResult.No:
                                break;
                        }
                      

                    }
                    else
                    {
                        //UPDATE
                        for (int i = 0; i < comboKontragent.Items.Count; i++)
                        {
                            // The counterparty combo is set back to the item whose text equals
                            // GlobalVars.Prodajbi.kontragent. The loop does not stop at a match,
                            // so with duplicate texts the last one wins; with no match the
                            // selection stays as it is.
                            if (comboKontragent.Items[i].ToString() == GlobalVars.Prodajbi.kontragent)
                            {
                                comboKontragent.SelectedIndex = i;
                            }
                        }

                        // A paid sale whose items were changed loses its payment: the payments of
                        // its account are soft-deleted and both paid flags are reset, so it must
                        // be paid again against the new total. A paid sale without item changes
                        // keeps its payment.
                        if (DataManip.SelectInt16("select p.platena from prodajbi p where p.pk = '" + SqlText(textNomer.Text) + "'") == 1)      // Ако има вече направено плащане
                        {
                            if (changedStoki)
                            {
                                // The payments and the account are reached through the sale's
                                // smetki_fk in three separate statements, run in this order.
                                DataManip.EditRecord("update plashtaniq set is_del = '1' where smetki_fk = (select p.smetki_fk from prodajbi p where p.pk = '" + SqlText(textNomer.Text) + "')");
                                DataManip.EditRecord("update prodajbi set platena = '0' where pk = '" + SqlText(textNomer.Text) + "'");
                                DataManip.EditRecord("update smetki set platena = '0' where pk = (select smetki_fk from prodajbi where pk = '" + SqlText(textNomer.Text) + "')");
                                MessageBox.Show("По настоящата продажба беше открито плащане, което е изтрито.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                        

                        // The account takes the edited total, date, deadline and currency. It is
                        // found through the sale's smetki_fk, not through a key held on the form.
                        DataManip.EditRecord("update smetki set smetki_za_plashtane = '" + convertirane.doubleToString(obshto) + "', data = '" + SqlText(dateTime.Text)
                        + "', kraen_srok_plashtane = '" + SqlText(dateDeadLinePick.Text) + "', valuti_fk = '" + DataManip.SelectInt64("select pk from valuti where iniciali = '" + SqlText(comboObshtoValuta.Text) + "'")
                        + "' where pk = (select smetki_fk from prodajbi where pk = '" + SqlText(textNomer.Text) + "')");

                        // An unpaid sale becomes paid again when its live payments add up to
                        // obshto, for example two payments of 50 against a total of 100. Both are
                        // compared in whole cents, the amounts that the payment screen shows.
                        if ((platena = DataManip.SelectInt16("select p.platena from prodajbi p where p.pk = '" + SqlText(textNomer.Text) + "'")) == 0)
                        {
                            // With no live payments SUM yields no value and the text is empty, so
                            // the comparison is skipped and the sale stays unpaid.
                            if (DataManip.SelectObject("select sum(suma) suma from plashtaniq p,prodajbi pr where pr.smetki_fk = p.smetki_fk and p.is_del = 0 and pr.pk = '" + SqlText(textNomer.Text) + "'").ToString() != "")
                            {

                                if (Math.Round(DataManip.SelectDouble("select sum(suma) suma from plashtaniq p,prodajbi pr where pr.smetki_fk = p.smetki_fk and p.is_del = 0 and pr.pk = '" + SqlText(textNomer.Text) + "'"), 2) == Math.Round(obshto, 2))
                                {
                                    platena = 1;
                                }
                            }
                        }

                        date = DateTime.Now.ToString("HH:mm:ss");
                        
                        // platena is written from the field: the stored flag that the check above
                        // reads (0 once changed items dropped the payments), or 1 set there.
                        DataManip.EditRecord("update prodajbi set data = '" + SqlText(dateTime.Text) + "', kontragenti_fk = '"
                        + DataManip.ConvertPK.StringToPK(comboKontragent.Text) + "', magazini_fk = '" + DataManip.ConvertPK.StringToPK(comboMagazin.Text)
                        + "', smetka = '" + convertirane.doubleToString(smetkaTO) + "', smetka_dds = '" + convertirane.doubleToString(obshto) + "', nomer_dokument = '" + komentarSql
                        + "', \"DANYCHNA OSNOVA\" = '" + convertirane.doubleToString(dds) + "'"
                        + ", valuti_fk = '" + DataManip.SelectInt64("select v.pk from valuti v  where v.iniciali = '" + SqlText(comboObshtoValuta.Text) + "'")
                        + "', kraen_srok_plashane = '" + SqlText(dateDeadLinePick.Text) + "', potrebiteli_fk = '"
                        + DataManip.SelectInt64("select pk from potrebiteli where \"USER\" = '" + SqlText(GlobalVars.potrebiteli.UserName) + "'")
                        + "', slujiteli_fk = '" + DataManip.ConvertPK.StringToPK(comboSlujitel.Text) + "', platena = '" + platena + "', rab_mesta_fk = '"
                        + DataManip.ConvertPK.StringToPK(comboRabMqsto.Text) + "' where pk = '" + SqlText(textNomer.Text) + "'");
                        // All current lines of the sale are soft-deleted and then written again
                        // from prodStoki with new keys. Every save of an edit therefore adds a
                        // fresh set of line rows and keeps the old ones with is_del 1.
                        DataManip.EditRecord("update prodajbi_list set is_del = '1' where prodajbi_fk = '" + SqlText(textNomer.Text) + "'");
                        // This loop runs over prodStokiCount entries while reading grid rows by
                        // the same index, so the grid needs at least that many rows.
                        for (int i = 0; i < prodStokiCount; i++)
                        {
                            long prodStoki_list_pk = DataManip.pkGen("prodajbi_list");
                            string prodStoki_list_reg = DataManip.regGen("prodajbi_list");
                            Command.CommandText = "select sme.pk from merni_edinici me, stoki_merni_ed sme where sme.stoki_fk = '" + prodStoki[i].stoka_fk + "' and me.iniciali = '" + SqlText(dataGridView.Rows[i].Cells["merna_edinica"].Value.ToString()) + "' and sme.merni_edinici_fk = me.pk";
                            // Here the connection is opened per row for the two lookups and closed
                            // again before EditRecord writes the line.
                            if (Command.Connection.State == System.Data.ConnectionState.Closed) Command.Connection.Open();
                            long stoki_merni_ed_fk = Convert.ToInt64(Command.ExecuteScalar().ToString());
                            
                            Command.CommandText = "select pk from valuti where iniciali = '" + SqlText(dataGridView.Rows[i].Cells["valuta"].Value.ToString()) + "'";
                            long valuti_fk = Convert.ToInt64(Command.ExecuteScalar().ToString());
                            Command.Connection.Close();
                            string zabeleshka = "Няма забележка";
                            // In a consignment sale, rows the user has not selected in the grid
                            // get the konsignaciq note; selected rows get the normal "no note"
                            // text.
                            if (konsignaciq && !dataGridView.Rows[i].Selected)
                                zabeleshka = "konsignaciq";
                            string cena_to;
                            if (dataGridView.Rows[i].Cells["TO"].Value.ToString() == "") cena_to = "0"; else cena_to = dataGridView.Rows[i].Cells["TO"].Value.ToString();
                            
                            // The line points at the sale through the number box text, which holds
                            // the existing sale key in edit mode.
                            DataManip.EditRecord("insert into prodajbi_list values ('" + prodStoki_list_pk + "', '0', '" + prodStoki_list_reg + "', '"
                                                                           + SqlText(textNomer.Text) + "', '"
                                                                           + prodStoki[i].stoka_fk + "', '"
                                                                           + DataManip.ConvertPK.StringToPK(comboSklad.Text) + "', '"
                                                                           + convertirane.doubleToString(prodStoki[i].kolichestvo) + "', '"
                                                                           + stoki_merni_ed_fk + "', '"
                                                                           + convertirane.doubleToString(prodStoki[i].ed_cena) + "', '0', '0', '"
                                                                           + convertirane.doubleToString(prodStoki[i].ed_cena_dds) + "', '"
                                                                           + convertirane.doubleToString(prodStoki[i].dds_procent) + "', '"
                                                                           + convertirane.doubleToString(prodStoki[i].cena) + "', '"
                                                                           + convertirane.doubleToString(prodStoki[i].cena_dds) + "', '"
                                                                           + zabeleshka +  "', '"
                                                                           + SqlText(Convert.ToString(prodStoki[i].serialNumber)) + "', '"
                                                                           + valuti_fk + "', '"
                                                                           + convertirane.doubleToString(prodStoki[i].to_procent) + "', '"
                                                                           + convertirane.doubleToString(prodStoki[i].cena_to) + "', '"
                                                                           + convertirane.doubleToString(prodStoki[i].cena_dds_to) + "')");
                        }
                        MessageBox.Show("Промените към продажба " + textNomer.Text + " са запазени успешно.", "FENNEREL Soft");
                    }

                    // VisokoNivo acts as a toggle on each save. When it is set and the sale has no
                    // live hidden row, one is inserted; when a live row already exists, it is
                    // soft-deleted. Saving twice with the option on therefore hides the sale and
                    // then shows it again.
                    if (VisokoNivo) // Високо ниво
                    {
                        if (DataManip.SelectInt(" select count(*) from skriti_prodajbi sp where sp.prodajbi_fk = '" + SqlText(textNomer.Text) + "' and sp.is_del = 0") == 0)
                        {
                            // Both keys come from the DataManip generators, and the row references
                            // the sale by the number box text.
                            DataManip.EditRecord("insert into SKRITI_PRODAJBI values ('" + DataManip.pkGen("SKRITI_PRODAJBI") + "', '0', '"
                                + DataManip.regGen("SKRITI_PRODAJBI") + "', '" + SqlText(textNomer.Text) + "');");
                            MessageBox.Show("Успешно сложихте високо ниво на достъп на тази продажба!", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            DataManip.EditRecord("update SKRITI_PRODAJBI set is_del = '1' where prodajbi_fk = '" + SqlText(textNomer.Text) + "';");
                            MessageBox.Show("Успешно махнахте високото ниво на достъп на тази продажба!", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    else
                    {
                        // With the option off, any live hidden row is soft-deleted so the sale is
                        // visible again. A sale without one gets no message.
                        if (DataManip.SelectInt(" select count(*) from skriti_prodajbi sp where sp.prodajbi_fk = '" + SqlText(textNomer.Text) + "' and sp.is_del = 0") > 0)
                        {
                            DataManip.EditRecord("update SKRITI_PRODAJBI set is_del = '1' where prodajbi_fk = '" + SqlText(textNomer.Text) + "';");
                            MessageBox.Show("Успешно махнахте високото ниво на достъп на  тази продажба!", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }

                    // saved is set after both new and edited sales, unlike zapazena, which only
                    // the insert path sets here.
                    saved = true;

                    // Ако някои от артикуловете имат пореден номер записвам го в базата данни


                    for (int i = 0; i < dataGridView.Rows.Count; i++)
                    {
                        // Column index 12 of the grid holds the serial or batch text; rows with a
                        // null or empty value there are skipped.
                        if (dataGridView.Rows[i].Cells[12].Value != null && dataGridView.Rows[i].Cells[12].Value.ToString() != "")
                        {

                            long stoki_merni_ed_fk = DataManip.SelectInt64("select sme.pk from merni_edinici me, stoki_merni_ed sme where sme.stoki_fk = '" + prodStoki[i].stoka_fk + "' and me.iniciali = '" + SqlText(dataGridView.Rows[i].Cells["merna_edinica"].Value.ToString()) + "' and sme.merni_edinici_fk = me.pk");

                            // gen_serial_kol receives today's date in dd.MM.yyyy form, the item,
                            // the warehouse, the unit link and the serial text. Its numeric result
                            // decides the branch below.
                            double seria = DataManip.SelectDouble("execute procedure gen_serial_kol('" + DateTime.Now.ToString("dd.MM.yyyy") + "', '" + prodStoki[i].stoka_fk + "', '" + DataManip.ConvertPK.StringToPK(comboSklad.Text) + "', '" + stoki_merni_ed_fk + "', '" + SqlText(dataGridView.Rows[i].Cells[12].Value.ToString()) + "');");


                            // At zero or below, a NE_NALICHNI_PRTIDI row is added that points at
                            // the serial_nums row with this text for this item, and a repeated
                            // save adds another such row each time. At a positive value, the rows
                            // pointing at that serial_nums key are soft-deleted instead.
                            if (seria <= 0)
                            {
                                DataManip.EditRecord("INSERT INTO NE_NALICHNI_PRTIDI VALUES (" + DataManip.pkGen("NE_NALICHNI_PRTIDI") + ", '" + "0" + "', '" + DataManip.regGen("NE_NALICHNI_PRTIDI") + "', '" + DataManip.SelectInt64("select sn.pk from SERIAL_NUMS sn where sn.ser_pravila = '" + SqlText(dataGridView.Rows[i].Cells[12].Value.ToString()) + "' and sn.stoki_fk = '" + prodStoki[i].stoka_fk + "'") + "');");
                            }
                            else if (seria > 0)
                            {
                                string serPravilo = dataGridView.Rows[i].Cells[12].Value.ToString();
                                long serPK = DataManip.SelectInt64("select pk from serial_nums where ser_pravila = '" + SqlText(serPravilo) + "' and stoki_fk = '" + prodStoki[i].stoka_fk + "'");
                                DataManip.EditRecord("UPDATE NE_NALICHNI_PRTIDI SET IS_DEL = 1 WHERE (PARTIDA_FK = '" + serPK + "')");
                            }
                        }
                    }
                }
                else
                {
                    // A missing counterparty has its own message. A missing number, store,
                    // employee, warehouse, workplace or empty grid gets the general one.
                    if (comboKontragent.Text == "")
                    {
                        MessageBox.Show("Не сте избрали контрагент. Моля изберете го.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                    else
                    {
                        MessageBox.Show("Не сте попълнили всички необходими данни.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                }
                // This is reached only after a successful save, not after a refused one or an
                // exception.
                changedStoki = false;
            }
            catch (Exception ex)
            {
                // The Command connection may still be open if the exception came from the new-sale
                // insert or from a line lookup, so it is closed before the message.
                if (Command.Connection.State != System.Data.ConnectionState.Closed)
                    Command.Connection.Close();
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Turns the entry box into a command line that acts on Enter. With a counterparty chosen,
        /// a leading x sets the quantity, --n or -n removes grid row n counted from 1, ++ saves, **
        /// saves only an unsaved sale, and %% searches item names. Any other text is looked up as a
        /// barcode, article code or serial number and then added. The tests run in this order, so
        /// -- is caught before the single - branch.
        /// </summary>
        private void textBox1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                // 0x0D is the carriage return that Enter sends. Any key pressed while no
                // counterparty is selected shows the message in the else branch; with one
                // selected, keys other than Enter do nothing here.
                if (e.KeyChar == 0x0D && comboKontragent.SelectedIndex > -1)
                {
                    if (textBox1.Text != "" && textBox1.Text.Substring(0, 1) == "x")
                    {
                        // For x5 the quantity box gets 5 and the entry box is cleared. The text
                        // after x is not checked here.
                        textKolichestvo.Text = textBox1.Text.Substring(1);
                        textBox1.Text = "";
                    }
                    else if (textBox1.Text != "" && textBox1.Text.Length >= 2 && textBox1.Text.Substring(0, 2) == "--"
                        && RegExChecks.isStrInteger(textBox1.Text.Substring(2)) && Convert.ToInt32(textBox1.Text.Substring(2)) <= dataGridView.Rows.Count)
                    {
                        // For --3 the current cell moves to the first cell of row index 2, and
                        // buttonRemove_Click then runs with that cell current. --0 gives index -1,
                        // which throws and is shown by the catch. Unlike the single - form, this
                        // one does not clear the entry box.
                        dataGridView.CurrentCell = dataGridView.Rows[Convert.ToInt32(textBox1.Text.Substring(2)) - 1].Cells[0];
                        buttonRemove_Click(null, null);
                    }
                    else if (textBox1.Text != "" && textBox1.Text.Length >= 2 && textBox1.Text.Substring(0, 2) == "++")
                    {
                        buttonSave_Click(null, null);
                    }
                    else if (textBox1.Text != "" && textBox1.Text.Length >= 2 && textBox1.Text.Substring(0, 2) == "**")
                    {
                        // ** saves only while zapazena is false, so repeating it does not update
                        // an already stored sale. ++ runs the save every time.
                        if (!zapazena) buttonSave_Click(null, null);
                    }
                    else if (textBox1.Text != "" && textBox1.Text.Substring(0, 1) == "-")
                    {
                        // The number must be an integer no larger than the row count. For example,
                        // -2 makes row index 1 current and clears the box after the removal.
                        if (RegExChecks.isStrInteger(textBox1.Text.Substring(1)) && Convert.ToInt32(textBox1.Text.Substring(1)) <= dataGridView.Rows.Count)
                        {
                            int delindex = Convert.ToInt32(textBox1.Text.Substring(1)) - 1;
                            dataGridView.CurrentCell = dataGridView.Rows[delindex].Cells[0];
                            buttonRemove_Click(null, null);
                            textBox1.Text = "";
                        }
                    }
                    else
                    {
                        if (textBox1.Text != "" && textBox1.Text.IndexOf("%%") >= 0)
                        {
                            // The first two characters are dropped by position, so the %% marker
                            // is expected at the start. The first combo item containing the rest
                            // is selected; nothing is added and the box is not cleared.
                            string str = textBox1.Text.Substring(2);
                            for (int i = 0; i < comboStoki.Items.Count; i++)
                            {
                                if (comboStoki.Items[i].ToString().Contains(str))
                                {
                                    comboStoki.SelectedIndex = i;
                                    break;
                                }
                            }
                        }
                        else if (textBox1.Text != "")
                        {
                            // Quotes are doubled here by hand. Each of the three lookups below is
                            // checked against null, and the first non-null one decides how the
                            // item is found: barcode first, then article code, then serial number.
                            string tekst = textBox1.Text.Replace("'", "''");
                            string barkod = DataManip.SelectString("select a.reg_number from stoki a, barkod b, stoki_merni_ed c where b.stoki_merni_ed_fk = c.pk and c.stoki_fk = a.pk and b.barkod = '" + tekst + "' and a.is_del = '0' and b.is_del = '0'");
                            // Article Code
                            string artikul_kod = DataManip.SelectString("select s.reg_number from stoki s where s.kod = '" + tekst + "' and s.kod <> '' and s.is_del = 0");
                            // Serial Number
                            string serial_number = DataManip.SelectString("select s.reg_number from stoki s, serial_nums sn where sn.stoki_fk = s.pk and sn.ser_pravila = '" + tekst + "' and sn.is_del = 0");
                            if (barkod != null)
                            {
                                for (int i = 0; i < comboStoki.Items.Count; i++)
                                {
                                    // Combo items start with the reg number followed by ". ", so
                                    // the text before that marker is compared with the reg number
                                    // found by barcode.
                                    string substr = comboStoki.Items[i].ToString().Substring(0, comboStoki.Items[i].ToString().IndexOf(". "));
                                    if (substr == barkod)
                                    {
                                        comboStoki.SelectedIndex = i;
                                        textBox1.Text = "";
                                        break;
                                    }
                                }
                            }
                            else if (artikul_kod != null)
                            {
                                FindInData.FindStoka o = new FindInData.FindStoka();
                                // For an article code, the item text comes from FindStoka.byKod on
                                // the raw entry text, and it must equal a combo item exactly.
                                string str = o.byKod(textBox1.Text);

                                for (int i = 0; i < comboStoki.Items.Count; i++)
                                {
                                    string substr = comboStoki.Items[i].ToString();
                                    if (substr == str)
                                    {
                                        comboStoki.SelectedIndex = i;
                                        textBox1.Text = "";
                                        break;
                                    }
                                }
                            }
                            else if (serial_number != null)
                            {
                                for(int i = 0; i < comboStoki.Items.Count; i++)
                                {

                                    // For a serial number, the reg number may appear anywhere in
                                    // the item text, and the entry box is not cleared in this
                                    // case.
                                    if (comboStoki.Items[i].ToString().IndexOf(serial_number) >= 0)
                                    {
                                        comboStoki.SelectedIndex = i;
                                        break;
                                    }
                                }
                            }
                            // An empty quantity defaults to 1. buttonAdd_Click runs even when no
                            // lookup matched, and then works on whatever item the combo already
                            // shows.
                            if (textKolichestvo.Text == "") textKolichestvo.Text = "1";
                            buttonAdd_Click(null, null);
                        }
                    }
                }
                else
                {
                    if (comboKontragent.SelectedIndex == -1)
                    {
                        MessageBox.Show("Моля изберете контрагент!", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void comboObshtoValuta_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Prices are recalculated for the newly chosen currency only when there are lines. The
            // save path also triggers this when it fills in an empty currency.
            if (dataGridView.Rows.Count > 0)
                izchisliCeni(comboObshtoValuta.Text);
        }


        /// <summary>
        /// Opens the payment form for a saved sale that is not yet paid. Otherwise it shows either
        /// the "save first" message or the "already fully paid" message, depending on which
        /// condition failed.
        /// </summary>
        private void buttonPay_Click(object sender, EventArgs e)
        {
            try
            {
                // The payment check uses the platena flag stored in the database, not the form's
                // platena field, so it reflects the reset done by an edit save.
                if (zapazena && DataManip.SelectInt16("select platena from prodajbi where pk = '" + SqlText(textNomer.Text) + "'") == 0)
                {
                    GlobalVars.prodPlasht.klientPK = DataManip.ConvertPK.StringToPK(comboKontragent.Text);
                    object nachPlashtane = DataManip.SelectObject("select nachin_plashtane_fk from kontragenti where pk = '" + GlobalVars.prodPlasht.klientPK + "'");
                    // A counterparty without a payment method returns DBNull, which maps to 0. Any
                    // other value is unboxed as long, which succeeds only when the database
                    // returned an Int64.
                    if (nachPlashtane == System.DBNull.Value)
                        GlobalVars.prodPlasht.nachinPlashtane = 0;
                    else
                    {
                        GlobalVars.prodPlasht.nachinPlashtane = (long)nachPlashtane;
                    }

                    // The payment form receives this form, and its FormClosed is wired to
                    // formEnable3 before it is shown.
                    ProdajbaPlashtaForm nov_prodajbaPlashtaForm = new ProdajbaPlashtaForm(this);
                    nov_prodajbaPlashtaForm.FormClosed += new System.Windows.Forms.FormClosedEventHandler(formEnable3);

                    // These GlobalVars are filled after the payment form is constructed but before
                    // Show, so its constructor sees only klientPK and nachinPlashtane from this
                    // call. smetka and smetki_fk are read back from the stored sale, not from the
                    // form's totals.
                    GlobalVars.Prodajbi.prodPK = Convert.ToInt64(textNomer.Text);
                    GlobalVars.Prodajbi.magaziniFK = DataManip.ConvertPK.StringToPK(comboMagazin.Text);
                    GlobalVars.Prodajbi.valuta = DataManip.SelectInt64("select pk from valuti where iniciali ='" + SqlText(comboObshtoValuta.Text) + "'");
                    GlobalVars.Prodajbi.smetka = DataManip.SelectDouble("select smetka_dds from prodajbi where pk = '" + SqlText(textNomer.Text) + "'");
                    GlobalVars.Prodajbi.smetki_fk = DataManip.SelectInt64("select smetki_fk from prodajbi where pk = '" + SqlText(textNomer.Text) + "'");
                    nov_prodajbaPlashtaForm.Show();
                    // Show is modeless, so this method returns at once with this form disabled.
                    // formEnable3 is the handler wired to the payment form's closing.
                    this.Enabled = false;
                }
                else if (!zapazena)
                {
                    MessageBox.Show("Нужно е да запазите продажбата преди да направите плащане.", "Екстрийм софт", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show("Цялата сума по продажбата вече е платена.", "Екстрийм софт", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Подготвя текст за вмъкване като SQL низов литерал.
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubling each single quote lets the value sit inside a '...' literal, so it's
            // becomes it''s. Null stays null, and a null joined into a query string adds nothing.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
