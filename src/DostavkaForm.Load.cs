/*
 * Fills the delivery form when it opens: it sets the fixed pickers and choices, loads the pick
 * lists from the database, then applies default picks read from a nomenclature file. When
 * GlobalVars.Dostavki.nova is false, it goes on to load the saved delivery whose pk is
 * GlobalVars.Dostavki.staraDostPK. That covers the header fields, the selection of each combo, and
 * one grid row per non-deleted dostavki_list line, each row with its own combo cells. The lists
 * filled here, except the currency ones, hold "reg_number. ime" text, and later matching recovers
 * the number from the text before the dot. zapazena ends true only if a saved delivery loaded
 * without error.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace EvteLin
{
    public partial class DostavkaForm : Form
    {
        //Load
        private void DostavkaForm_Load(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Maximized;
            
            
            // Held false while the combos and grid are filled; it is set true again only at the
            // very end of this method, after every grid row has been added.
            allowDGVchange = false;
            // nov_star true means a new delivery; false makes the second half of this method load
            // an existing one.
            nov_star = GlobalVars.Dostavki.nova;

            getColumnParameters();

            dateTime.CustomFormat = "dd.MM.yyyy";
            dateTime.Format = DateTimePickerFormat.Custom;
            dateDeadLinePick.CustomFormat = "dd.MM.yyyy";
            dateDeadLinePick.Format = DateTimePickerFormat.Custom;

            // The open-state label text and green colour are the defaults; a saved delivery may
            // switch them below.
            labelDone.Text = "Неприключена";
            comboVid.Items.Add("Доставка");
            comboVid.Items.Add("Кредитно изв.");
            comboVid.Items.Add("Дебитно изв.");
            comboVid.Items.Add("Стокова");
            // Index 0 selects the first of the four document kinds.
            comboVid.SelectedIndex = 0;
            labelDone.ForeColor = Color.DarkGreen;

            dataGridView.Rows.Clear();

            //base maniplation
            con.ConnectionString = GlobalVars.DataBase.conStr;
            // Starts false and is set true only after a saved delivery is fully loaded.
            zapazena = false;
            // The connection stays open for all list queries and the nomenclature reading; it is
            // closed after the catch, so it is closed whether or not a step in the block fails.
            Command.Connection.Open();
            try
            {
                // The number comes from DataManip.pkGen for the dostavki table and the box is
                // disabled; for a saved delivery the text is overwritten below.
                textNomer.Text = Convert.ToString(DataManip.pkGen("dostavki"));
                textNomer.Enabled = false;

                this.Text = "Нова доставка номер: " + textNomer.Text;

                // Each item is built as reg_number, a dot and a space, then the name, e.g. "17. "
                // plus the name; every lookup below splits on that separator to get "17" back.
                // Only kontragenti with klient_dost other than '1' are listed.
                Command.CommandText = "select ime, reg_number from kontragenti where klient_dost <> '1' and is_del = '0' order by ime asc";
                OdbcDataReader reader = Command.ExecuteReader();

                while (reader.Read())
                {
                    comboKontragent.Items.Add(reader["reg_number"] + ". " + reader["ime"]);
                }
                Command.CommandText = "Select ime, reg_number from magazini where is_del = '0' order by ime asc";
                // The previous reader is closed before the next query, since one command is reused
                // for all six lists.
                reader.Close();
                reader = Command.ExecuteReader();

                while (reader.Read())
                {
                    comboMagazin.Items.Add(reader["reg_number"] + ". " + reader["ime"]);
                }
                // The || operator joins mime and fime with a space into one column aliased ime, so
                // the item is built just like the other lists.
                Command.CommandText = "Select mime||' '||fime ime, reg_number from slujiteli where is_del = '0' order by ime asc";
                reader.Close();
                reader = Command.ExecuteReader();

                while (reader.Read())
                {
                    comboSlujitel.Items.Add(reader["reg_number"] + ". " + reader["ime"]);
                }
                Command.CommandText = "Select ime, reg_number from skaldove where is_del = '0' order by ime asc";
                reader.Close();
                reader = Command.ExecuteReader();

                while (reader.Read())
                {
                    comboSklad.Items.Add(reader["reg_number"] + ". " + reader["ime"]);
                }
                // Only stoki with materialna = '1' are offered here.
                Command.CommandText = "Select ime, reg_number from stoki where is_del = '0' and materialna = '1' order by ime asc";
                reader.Close();
                reader = Command.ExecuteReader();

                while (reader.Read())
                {
                    comboStoki.Items.Add(reader["reg_number"] + ". " + reader["ime"]);
                }
                Command.CommandText = "Select iniciali from valuti where is_del = '0' order by ime asc";
                reader.Close();
                reader = Command.ExecuteReader();

                while (reader.Read())
                {
                    // The same currency codes fill both the per-line currency combo and the total
                    // currency combo; these items hold only the code, with no number prefix.
                    comboValuti.Items.Add((string)reader["iniciali"]);
                    comboObshtoValuta.Items.Add((string)reader["iniciali"]);
                }
                reader.Close();

                //nomenklaturi

                System.IO.StreamReader str = System.IO.File.OpenText(System.AppDomain.CurrentDomain.BaseDirectory + "conf\\NomenclaturesDost.fennerel");
                string str1 = str.ReadLine();
                int i;
                // After each handled marker two lines are consumed, the value and the next marker;
                // unknown lines are skipped one at a time, so stray lines between pairs are passed
                // over. At end of file ReadLine returns null and the loop ends.
                while (str1 != null)
                {
                    switch (str1)
                    {
                        case "-Kontragent":
                            str1 = str.ReadLine();
                            i = 0;
                            while (i < comboKontragent.Items.Count)
                            {
                                // The value is compared with the text before ". " in each item;
                                // for value "3" the item "3. " plus a name is selected. With no
                                // match the earlier selection stays. Setting SelectedIndex to a
                                // new value raises the combo's SelectedIndexChanged event.
                                if (comboKontragent.Items[i].ToString().Substring(0, comboKontragent.Items[i].ToString().IndexOf(". ")) == str1)
                                {
                                    comboKontragent.SelectedIndex = i;
                                    break;
                                }
                                i++;
                            }
                            str1 = str.ReadLine();
                            break;
                        case "-Magazin":
                            str1 = str.ReadLine();
                            i = 0;
                            while (i < comboMagazin.Items.Count)
                            {
                                if (comboMagazin.Items[i].ToString().Substring(0, comboMagazin.Items[i].ToString().IndexOf(". ")) == str1)
                                {
                                    comboMagazin.SelectedIndex = i;
                                    break;
                                }
                                i++;
                            }
                            str1 = str.ReadLine();
                            break;
                        case "-Slujitel":
                            str1 = str.ReadLine();
                            i = 0;
                            while (i < comboSlujitel.Items.Count)
                            {
                                if (comboSlujitel.Items[i].ToString().Substring(0, comboSlujitel.Items[i].ToString().IndexOf(". ")) == str1)
                                {
                                    comboSlujitel.SelectedIndex = i;
                                    break;
                                }
                                i++;
                            }
                            str1 = str.ReadLine();
                            break;
                        case "-Sklad":
                            str1 = str.ReadLine();
                            i = 0;
                            while (i < comboSklad.Items.Count)
                            {
                                if (comboSklad.Items[i].ToString().Substring(0, comboSklad.Items[i].ToString().IndexOf(". ")) == str1)
                                {
                                    comboSklad.SelectedIndex = i;
                                    break;
                                }
                                i++;
                            }
                            str1 = str.ReadLine();
                            break;
                        // comboRabMqsto is not filled in this method, so it only matches if it
                        // already holds items in the same format.
                        case "-Rab. Mqsto":
                            str1 = str.ReadLine();
                            i = 0;
                            while (i < comboRabMqsto.Items.Count)
                            {
                                if (comboRabMqsto.Items[i].ToString().Substring(0, comboRabMqsto.Items[i].ToString().IndexOf(". ")) == str1)
                                {
                                    comboRabMqsto.SelectedIndex = i;
                                    break;
                                }
                                i++;
                            }
                            str1 = str.ReadLine();
                            break;
                        // These four markers only store the raw value line in
                        // GlobalVars.Nomenclaturi; no combo is touched.
                        case "-Zaredi Stoki":
                            str1 = str.ReadLine();
                            GlobalVars.Nomenclaturi.ZarediStoki = str1;
                            str1 = str.ReadLine();
                            break;
                        case "-Auto Add":
                            str1 = str.ReadLine();
                            GlobalVars.Nomenclaturi.AutoAdd = str1;
                            str1 = str.ReadLine();
                            break;
                        case "-Drehi Info":
                            str1 = str.ReadLine();
                            GlobalVars.Nomenclaturi.DrehiInfo = str1;
                            str1 = str.ReadLine();
                            break;
                        case "-Vid Prodajba":
                            str1 = str.ReadLine();
                            GlobalVars.Nomenclaturi.VidProdajba = str1;
                            str1 = str.ReadLine();
                            break;
                        default:
                            str1 = str.ReadLine();
                            break;
                    }
                }
                str.Close();
                textBox1.Focus();

                // Only the exact value "1" checks the box and any other value unchecks it; if the
                // file has no -Auto Add pair, the value held from before decides.
                if (GlobalVars.Nomenclaturi.AutoAdd == "1")
                    checkDobavi.CheckState = CheckState.Checked;
                else
                    checkDobavi.CheckState = CheckState.Unchecked;

                //End nomenklaturi
            }
            catch (Exception ev)
            {
                // A failure anywhere in the block, whether a query, the file or an index lookup,
                // shows its message and leaves the remaining lists and defaults unset.
                MessageBox.Show(ev.Message,"FENNEREL Soft Грешка!",MessageBoxButtons.OK,MessageBoxIcon.Hand);
            }
            Command.Connection.Close();

            if (nov_star == false)
            {
                try
                {
                    // prikliuchena equal to 0 means open; any other value shows the closed text in
                    // dark red and calls unLockProdajba(true).
                    if(DataManip.SelectInt16("select prikliuchena from dostavki where pk = '" + GlobalVars.Dostavki.staraDostPK + "'")==0)
                    {
                        labelDone.Text = "Неприключена";
                        labelDone.ForeColor = Color.DarkGreen;
                    }
                    else
                    {
                        labelDone.Text = "Приключена";
                        labelDone.ForeColor = Color.DarkRed;
                        unLockProdajba(true);
                    }
                  

                    // Inner joins return the row only when the delivery's kontragent and shop both
                    // exist; with no row, Read returns false and the first column read throws into
                    // the catch.
                    Command.CommandText = "select d.pk nomer, d.data d_data, d.kontragenti_fk, d.magazini_fk, d.platena, d.smetka, d.smetka_dds, d.dds_procent, d.DANYCHNA_OSNOVA, d.valuti_fk, d.prikliuchena, d.rabotnici_fk, d.rabotni_mesta_fk, k.reg_number kreg, m.reg_number mreg, d.nomer_dokument from dostavki d, kontragenti k, magazini m where d.magazini_fk = m.pk and d.kontragenti_fk = k.pk and d.pk = ?";
                    // Parameters are cleared first so only this pk is bound to the single ?
                    // placeholder.
                    Command.Parameters.Clear();
                    Command.Parameters.AddWithValue("pk", GlobalVars.Dostavki.staraDostPK);
                    Command.Connection.Open();
                    OdbcDataReader reader;
                    reader = Command.ExecuteReader();
                    reader.Read();
                    // nomer is cast to long, so the pk column must come back as a 64-bit integer
                    // or the cast throws.
                    this.Text = "Преглед на доставка номер: " + Convert.ToString((long)reader["nomer"]);

                    textNomer.Text = Convert.ToString((long)reader["nomer"]);


                    dateTime.Value = (DateTime)reader["d_data"];
                    int x = 0;
                    for (; x < comboKontragent.Items.Count; x++)
                    {
                        // Here the split is at the first '.', so the number is the text up to the
                        // first dot; this equals reg_number as long as reg_number has no dot of
                        // its own.
                        if (Convert.ToString((string)reader["kreg"]) == comboKontragent.Items[x].ToString().Substring(0, comboKontragent.Items[x].ToString().IndexOf('.')))
                        {
                            comboKontragent.SelectedIndex = x;
                            break;
                        }
                    }
                    x = 0;
                    for (; x < comboMagazin.Items.Count; x++)
                    {
                        // After the shop is matched, the reader is swapped for a second query. That
                        // query carries the staff, workplace, deadline and document fields that
                        // the loops below read.
                        if (Convert.ToString((string)reader["mreg"]) == comboMagazin.Items[x].ToString().Substring(0, comboMagazin.Items[x].ToString().IndexOf('.')))
                        {
                            // The shop's handler runs a query of its own on this command, clears
                            // its parameters and closes the connection.
                            reader.Close();
                            comboMagazin.SelectedIndex = x;
                            break;
                        }
                    }
                    // If no shop matched, the reader is still open and is closed here so the
                    // command can run the next query.
                    if (!reader.IsClosed) reader.Close();
                    // The pk is bound again before the second query rather than relying on the
                    // earlier binding still being there.
                    Command.Parameters.Clear();
                    Command.Parameters.AddWithValue("pk", GlobalVars.Dostavki.staraDostPK);
                    // This query also joins valuti, slujiteli, rabotni_mesta and magazini, so a
                    // delivery lacking any of those links returns no row and the load ends in the
                    // catch.
                    Command.CommandText = "select d.pk, d.data, d.kontragenti_fk, d.magazini_fk, d.platena, d.smetka, d.smetka_dds, d.dds_procent, d.DANYCHNA_OSNOVA danychna_osnova, d.kraen_srok_plashtane, d.valuti_fk, v.iniciali, d.prikliuchena, d.rabotnici_fk, s.reg_number sreg, r.reg_number rreg, m.reg_number mreg, d.rabotni_mesta_fk, d.nomer_dokument from dostavki d, valuti v, slujiteli s, rabotni_mesta r, magazini m where d.pk = ? and d.valuti_fk = v.pk and d.magazini_fk = m.pk and d.rabotnici_fk = s.pk and d.rabotni_mesta_fk = r.pk";

                    // Reopened only when closed, since opening an already open connection throws.
                    if (Command.Connection.State == System.Data.ConnectionState.Closed)
                        Command.Connection.Open();
                    reader = Command.ExecuteReader();
                    reader.Read();
                    
                    x = 0;
                    for (; x < comboSlujitel.Items.Count; x++)
                    {
                        if (Convert.ToString((string)reader["sreg"]) == comboSlujitel.Items[x].ToString().Substring(0, comboSlujitel.Items[x].ToString().IndexOf('.')))
                        {
                            comboSlujitel.SelectedIndex = x;
                            break;
                        }
                    }
                    x = 0;
                    for (; x < comboSklad.Items.Count; x++)
                    {
                        // The store comes from the first dostavki_list line with a skaldove link,
                        // fetched by DataManip.SelectString; the query does not depend on x, so it
                        // runs again for each item compared.
                        if (DataManip.SelectString("select first 1 sk.reg_number from dostavki_list dl, skaldove sk where dostavki_fk = '" + (long)reader["pk"] + "' and dl.skladove_fk = sk.pk") == comboSklad.Items[x].ToString().Substring(0, comboSklad.Items[x].ToString().IndexOf('.')))
                        {
                            comboSklad.SelectedIndex = x;
                            break;
                        }
                    }
                    x = 0;
                    for (; x < comboRabMqsto.Items.Count; x++)
                    {
                        if (Convert.ToString((string)reader["rreg"]) == comboRabMqsto.Items[x].ToString().Substring(0, comboRabMqsto.Items[x].ToString().IndexOf('.')))
                        {
                            comboRabMqsto.SelectedIndex = x;
                            break;
                        }
                    }

                    // When nomer_dokument is null the text box keeps its current text.
                    if (reader["nomer_dokument"] != System.DBNull.Value)
                    {
                        textPoDok.Text = (string)reader["nomer_dokument"];
                    }

                    // kraen_srok_plashtane is cast straight to DateTime, so a null deadline throws
                    // here.
                    dateDeadLinePick.Value = ((DateTime)reader["kraen_srok_plashtane"]);
                    // textNomer.Text holds the pk set above, so this reads the currency of the
                    // same delivery; it picks the total currency and is passed to izchisliCeni at
                    // the end.
                    String ValutaFinal = DataManip.SelectString("select v.iniciali from valuti v, dostavki d where d.valuti_fk = v.pk and d.pk = '" + textNomer.Text + "'");

                    x = 0;
                    for (; x < comboObshtoValuta.Items.Count; x++)
                    {
                        if (comboObshtoValuta.Items[x].ToString() == ValutaFinal)
                        {
                            comboObshtoValuta.SelectedIndex = x;
                            break;
                        }
                    }
                    int prodStoykaCounter = 0;
                    reader.Close();
                    Command.Parameters.Clear();
                    // A separate command is used for the lines so its reader can stay open while
                    // Command runs the per-row combo queries inside the loop. Only lines with
                    // dl.is_del = '0' are read.
                    OdbcCommand loop_command = new OdbcCommand("", con) { CommandText = "select dl.pk dost_list, s.reg_number, s.pk stoka, s.ime stoka_ime, dl.kolichestvo, sm.pk merna_ed, m.iniciali merna_iniciali, dl.ed_cena, dl.otstypka_procent , dl.dds_procent, dl.ed_cena_dds, dl.cena, dl.cena_dds, dl.cena_otstypka, dl.cena_otstypka_dds, v.pk valuta, v.iniciali valuta_iniciali, dl.serien_nomer from dostavki_list dl, kontragenti k, dostavki d, stoki s, stoki_merni_ed sm, merni_edinici m, valuti v where dostavki_fk = ? and d.kontragenti_fk = k.pk and dl.dostavki_fk = d.pk and dl.stoki_merni_ed_fk = sm.pk and dl.valuti_fk = v.pk and sm.merni_edinici_fk = m.pk and dl.stoki_fk = s.pk and dl.is_del = '0'" };
                    loop_command.Parameters.AddWithValue("dostavki_fk", GlobalVars.Dostavki.staraDostPK);
                    OdbcDataReader loop_reader;
                    loop_reader = loop_command.ExecuteReader();
                    while (loop_reader.Read())
                    {
                        // Each line goes into prodStoki at index prodStokiCount, which rises by
                        // one at the end of the row, so lines are appended after any already
                        // counted. The casts need exact types: long keys, double amounts and float
                        // for dds_procent; any other type throws InvalidCastException.
                        prodStoki[prodStokiCount].stoka_fk = (long)loop_reader["stoka"];
                        prodStoki[prodStokiCount].stoka_ime = (string)loop_reader["stoka_ime"];
                        prodStoki[prodStokiCount].merna_ed_fk = (long)loop_reader["merna_ed"];
                        prodStoki[prodStokiCount].merna_ed = (string)loop_reader["merna_iniciali"];
                        prodStoki[prodStokiCount].ed_cena = (double)loop_reader["ed_cena"];
                        prodStoki[prodStokiCount].ed_cena_dds = (double)loop_reader["ed_cena_dds"];
                        prodStoki[prodStokiCount].to_procent = (double)loop_reader["otstypka_procent"];
                        prodStoki[prodStokiCount].cena_to = (double)loop_reader["cena_otstypka"];
                        prodStoki[prodStokiCount].cena_dds_to = (double)loop_reader["cena_otstypka_dds"];
                        prodStoki[prodStokiCount].kolichestvo = (double)loop_reader["kolichestvo"];
                        prodStoki[prodStokiCount].dds_procent = (float)loop_reader["dds_procent"];
                        prodStoki[prodStokiCount].valuta = (string)loop_reader["valuta_iniciali"];
                        prodStoki[prodStokiCount].cena = (double)loop_reader["cena"];
                        prodStoki[prodStokiCount].cena_dds = (double)loop_reader["cena_dds"];

                        // A null serial number leaves this slot's serialNumber as it was.
                        if (loop_reader["serien_nomer"] != System.DBNull.Value)
                        {
                            prodStoki[prodStokiCount].serialNumber = (string)loop_reader["serien_nomer"]; 
                        }

                        // Columns 0, 2 and 6 are added empty and replaced with combo cells below;
                        // the VAT percent gets a percent sign, e.g. 20 becomes "20%", and money
                        // columns go through doubleToMoney with 2.
                        dataGridView.Rows.Add(null, prodStoki[prodStokiCount].kolichestvo, null, doubleToMoney(prodStoki[prodStokiCount].ed_cena,2), String.Concat(prodStoki[prodStokiCount].dds_procent,"%"), doubleToMoney(prodStoki[prodStokiCount].ed_cena_dds,2), null, prodStoki[prodStokiCount].to_procent, doubleToMoney(prodStoki[prodStokiCount].cena,2), doubleToMoney(prodStoki[prodStokiCount].cena_dds,2), doubleToMoney(prodStoki[prodStokiCount].cena_to, 2), doubleToMoney(prodStoki[prodStokiCount].cena_dds_to, 2), prodStoki[prodStokiCount].serialNumber);

                        // Closes whatever reader Command last left open before it runs the product
                        // query.
                        reader.Close();

                        // The product cell lists every non-deleted product, not only the stoki
                        // with materialna = '1' shown in comboStoki.
                        DataGridViewComboBoxCell stokaCell = new DataGridViewComboBoxCell();
                        Command.CommandText = "select reg_number, ime from stoki where is_del = '0'";
                        reader = Command.ExecuteReader();

                        while (reader.Read())
                        {
                            stokaCell.Items.Add(reader["reg_number"] + ". " + reader["ime"]);
                        }
                        // The new row is always the last one, so Count - 1 addresses it.
                        // Mono inserts an assigned cell, so the old one is removed first.
                        dataGridView.Rows[dataGridView.Rows.Count - 1].Cells.RemoveAt(0);
                        dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[0] = stokaCell;

                        int selectIndex=0;
                        int selectIndex3 = 0;
                        x = 0;
                        // Matched against reg_number plus ". " plus the stored name; with no match
                        // selectIndex stays 0 and the first product is shown, and an empty list
                        // makes Items[0] throw.
                        for (; x < stokaCell.Items.Count; x++)
                            if (stokaCell.Items[x].ToString() == loop_reader["reg_number"] + ". " + loop_reader["stoka_ime"])
                            {
                                selectIndex = x;
                                break;
                            }
                        stokaCell.Value = stokaCell.Items[selectIndex];
                        reader.Close();

                        // The currency cell lists all non-deleted codes and selects the line's own
                        // currency, falling back to the first code.
                        DataGridViewComboBoxCell valutaCell = new DataGridViewComboBoxCell();
                        Command.CommandText = "select iniciali from valuti where is_del = '0'";
                        reader = Command.ExecuteReader();

                        while (reader.Read())
                        {
                            valutaCell.Items.Add((string)reader["iniciali"]);
                        }
                        dataGridView.Rows[dataGridView.Rows.Count - 1].Cells.RemoveAt(6);
                        dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[6] = valutaCell;
                        int selectIndex2 = 0;
                        x = 0;
                        for (; x < valutaCell.Items.Count; x++)
                        {
                            if (valutaCell.Items[x].ToString() == prodStoki[prodStokiCount].valuta)
                            {
                                selectIndex2 = x;
                                break;
                            }
                        }
                        valutaCell.Value = valutaCell.Items[selectIndex2];
                        reader.Close();

                        DataGridViewComboBoxCell mernaEdCell = new DataGridViewComboBoxCell();
                        Command.CommandText = "Select a.iniciali ini from merni_edinici a, stoki_merni_ed b, stoki c where b.merni_edinici_fk = a.pk and b.stoki_fk = c.pk and c.pk = ? and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'";
                        Command.Parameters.AddWithValue("pk", prodStoki[prodStokiCount].stoka_fk);
                        reader = Command.ExecuteReader();
                        // Cleared right after ExecuteReader so the next row's parameterless
                        // queries carry no stale binding, and the next AddWithValue starts from an
                        // empty list.
                        Command.Parameters.Clear();

                        while (reader.Read())
                        {
                            mernaEdCell.Items.Add((string)reader["ini"]);
                        }
                        dataGridView.Rows[dataGridView.Rows.Count - 1].Cells.RemoveAt(2);
                        dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[2] = mernaEdCell;

                        x = 0;
                        for (; x < mernaEdCell.Items.Count; x++)
                            if (mernaEdCell.Items[x].ToString() == prodStoki[prodStokiCount].merna_ed)
                            {
                                selectIndex3 = x;
                                break;
                            }

                        // If the product has no active units, the stored unit is added as the only
                        // item, so selectIndex3 of 0 points at it.
                        if (mernaEdCell.Items.Count == 0)
                            mernaEdCell.Items.Add(prodStoki[prodStokiCount].merna_ed);
                        mernaEdCell.Value = mernaEdCell.Items[selectIndex3];

                        reader.Close();
                        prodStokiCount += 1;
                    }

                    // izchisliCeni gets the delivery's currency only after all lines are in
                    // prodStoki and the grid.
                    izchisliCeni(ValutaFinal);

                    Command.Connection.Close();
                    // Reached only if every step above succeeded; an exception leaves zapazena
                    // false.
                    zapazena = true;
                }
                catch(Exception e1)
                {
                    // Cleared so the next use of Command does not carry the pk binding left by a
                    // failed query.
                    Command.Parameters.Clear();
                    MessageBox.Show(e1.Message, "FENNEREL Soft грешка!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            // Set for both new and saved deliveries, and also after a caught error.
            allowDGVchange = true;
        }

        private void comboBox5_SelectedIndexChanged(object sender, EventArgs e)
        {
            // comboStoki is enabled only once contragent, shop, staff, store and workplace all
            // have a selection; nothing here disables it again.
            if (comboKontragent.SelectedIndex > -1 && comboMagazin.SelectedIndex > -1 && comboSlujitel.SelectedIndex > -1 && comboSklad.SelectedIndex > -1 && comboRabMqsto.SelectedIndex > -1)
                comboStoki.Enabled = true;
        }

        private void button1_Click(object sender, EventArgs e)
        {
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }
        
    }
}
