/*
 * Loads the order form and adds goods lines to it. On load it takes a fresh order number, fills
 * the lookup combos from the database as "reg_number. name" items, and preselects defaults from a
 * settings file of "-Key" and value line pairs. When an existing order is opened, it then reloads
 * that order's header, status and lines. Each goods line is kept twice: as a prodStoki entry at
 * index prodStokiCount, and as a grid row whose stock, unit and currency cells are swapped for
 * combo cells. allowDGVchange stays false while rows are built, and both paths end by handing the
 * total currency to izchisliCeni.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data.Odbc;

namespace EvteLin
{
    public partial class PorychkaForm : Form
    {
        /// <summary>
        /// Runs in two stages. The first stage always prepares a blank new order. The second stage
        /// runs only when GlobalVars.Porychki.nova is false, and overwrites that blank state with
        /// the order whose key is GlobalVars.Porychki.staraPorPK.
        /// </summary>
        private void PorychkaForm_Load(object sender, EventArgs e)
        {
            Convertirane conv = new Convertirane();
            // Kept false for the whole load so the grid's change handler skips the rows and combo
            // cells built below; it is set back to true as the last step.
            allowDGVchange = false;
            // All five date pickers show day.month.year, e.g. 07.03.2024. Because buttonAdd_Click
            // puts dateTime.Text straight into the rate query, that query's date literal uses this
            // format.
            dateTime.CustomFormat = "dd.MM.yyyy";
            dateTime.Format = DateTimePickerFormat.Custom;
            dateDeadLinePick.CustomFormat = "dd.MM.yyyy";
            dateDeadLinePick.Format = DateTimePickerFormat.Custom;
            dateDostKraenSrok.CustomFormat = "dd.MM.yyyy";
            dateDostKraenSrok.Format = DateTimePickerFormat.Custom;
            dateDostNaiRano.CustomFormat = "dd.MM.yyyy";
            dateDostNaiRano.Format = DateTimePickerFormat.Custom;
            dateDostJelanaData.CustomFormat = "dd.MM.yyyy";
            dateDostJelanaData.Format = DateTimePickerFormat.Custom;
            // A new order starts as not closed (green). Loading a closed order replaces this with
            // the red "closed" text.
            labelDone.Text = "Неприключена";
            labelDone.ForeColor = System.Drawing.Color.DarkGreen;
            dataGridView.Rows.Clear();
            con.ConnectionString = GlobalVars.DataBase.conStr;
            zapazena = false;
            // One connection is opened for all the lookup queries and closed again after the try
            // block, whether or not an exception was shown.
            if (Command.Connection.State == System.Data.ConnectionState.Closed) Command.Connection.Open();
            try
            {
                // The number comes from DataManip.pkGen for the porychki table. The box is
                // disabled so the key cannot be edited.
                textNomer.Text = Convert.ToString(DataManip.pkGen("porychki"));
                textNomer.Enabled = false;
                this.Text = "Нова поръчка номер: " + textNomer.Text;
                // Counterparties whose klient_dost flag is '1' are left out, as are deleted rows.
                // Items read "reg_number. ime", and the settings and load code later match on the
                // part before the separator.
                Command.CommandText = "select ime, reg_number from kontragenti where klient_dost <> '1' and is_del = '0' order by ime asc";
                OdbcDataReader Reader = Command.ExecuteReader();
                while (Reader.Read()) comboKontragent.Items.Add((String)Reader["reg_number"] + ". " + (String)Reader["ime"]);
                Command.CommandText = "Select ime, reg_number from magazini where is_del = '0' order by ime asc";
                // Each reader is closed before the next ExecuteReader on the same Command, since
                // an ODBC command cannot run a new reader while the old one is open.
                Reader.Close();
                Reader = Command.ExecuteReader();
                while (Reader.Read()) comboMagazin.Items.Add((String)Reader["reg_number"] + ". " + (String)Reader["ime"]);
                // Employees are shown with the two name columns joined by a space, but ordered and
                // matched through reg_number like the other combos.
                Command.CommandText = "Select mime||' '||fime ime, reg_number from slujiteli where is_del = '0' order by ime asc";
                Reader.Close();
                Reader = Command.ExecuteReader();
                while (Reader.Read()) comboSlujitel.Items.Add((String)Reader["reg_number"] + ". " + (String)Reader["ime"]);
                Command.CommandText = "Select ime, reg_number from skaldove where is_del = '0' order by ime asc";
                Reader.Close();
                Reader = Command.ExecuteReader();
                while (Reader.Read()) comboSklad.Items.Add((String)Reader["reg_number"] + ". " + (String)Reader["ime"]);
                Command.CommandText = "Select ime, reg_number from stoki where is_del = '0' order by ime asc";
                Reader.Close();
                Reader = Command.ExecuteReader();
                while (Reader.Read()) comboStoki.Items.Add((String)Reader["reg_number"] + ". " + (String)Reader["ime"]);
                Command.CommandText = "Select iniciali from valuti where is_del = '0' order by ime asc";
                Reader.Close();
                Reader = Command.ExecuteReader();
                // Both currency combos get the same list in the same order. This is why
                // buttonAdd_Click can copy a SelectedIndex from one to the other.
                while (Reader.Read()) { comboValuti.Items.Add((String)Reader["iniciali"]); comboObshtoValuta.Items.Add((String)Reader["iniciali"]); }
                Reader.Close();
                #region Начални Настройки
                // The settings file is a path relative to the working directory. A missing file
                // throws, and the catch below reports it, so the defaults are skipped and
                // checkDobavi keeps its designer state.
                System.IO.StreamReader npNastr = System.IO.File.OpenText("conf\\Nomenclatures.fennerel");
                String line;
                int contN = 0;
                line = npNastr.ReadLine();
                // Each recognised "-Key" line uses the line after it as its value, and reading
                // then moves past that value. Any other line is skipped on its own, so stray lines
                // do not break the pairing.
                while (line != null)
                {
                    switch (line)
                    {
                        case ("-Kontragent"):
                            line = npNastr.ReadLine();
                            for (contN = 0; contN < comboKontragent.Items.Count; contN++)
                            {
                                // Compares the text before ". " with the value line, e.g. item
                                // "12. Sofia" against a value of "12". The first match is
                                // selected. If nothing matches, the combo keeps its current
                                // selection.
                                if (comboKontragent.Items[contN].ToString().Substring(0, comboKontragent.Items[contN].ToString().IndexOf(". ")) == line)
                                {
                                    comboKontragent.SelectedIndex = contN;
                                    break;
                                }
                            }
                            line = npNastr.ReadLine();
                            break;
                        case ("-Magazin"):
                            line = npNastr.ReadLine();
                            for (contN = 0; contN < comboMagazin.Items.Count; contN++)
                            {
                                if (comboMagazin.Items[contN].ToString().Substring(0, comboMagazin.Items[contN].ToString().IndexOf(". ")) == line)
                                {
                                    comboMagazin.SelectedIndex = contN;
                                    break;
                                }
                            }
                            line = npNastr.ReadLine();
                            break;
                        case ("-Slujitel"):
                            line = npNastr.ReadLine();
                            for (contN = 0; contN < comboSlujitel.Items.Count; contN++)
                            {
                                if (comboSlujitel.Items[contN].ToString().Substring(0, comboSlujitel.Items[contN].ToString().IndexOf(". ")) == line)
                                {
                                    comboSlujitel.SelectedIndex = contN;
                                    break;
                                }
                            }
                            line = npNastr.ReadLine();
                            break;
                        case ("-Sklad"):
                            line = npNastr.ReadLine();
                            for (contN = 0; contN < comboSklad.Items.Count; contN++)
                            {
                                if (comboSklad.Items[contN].ToString().Substring(0, comboSklad.Items[contN].ToString().IndexOf(". ")) == line)
                                {
                                    comboSklad.SelectedIndex = contN;
                                    break;
                                }
                            }
                            line = npNastr.ReadLine();
                            break;
                        // This uses the same prefix match. It only selects something if
                        // comboRabMqsto already holds items in "reg. name" form.
                        case ("-Rab. Mqsto"):
                            line = npNastr.ReadLine();
                            for (contN = 0; contN < comboRabMqsto.Items.Count; contN++)
                            {
                                if (comboRabMqsto.Items[contN].ToString().Substring(0, comboRabMqsto.Items[contN].ToString().IndexOf(". ")) == line)
                                {
                                    comboRabMqsto.SelectedIndex = contN;
                                    break;
                                }
                            }
                            line = npNastr.ReadLine();
                            break;
                        // These four keys are copied as raw strings into GlobalVars.Nomenclaturi.
                        // Only AutoAdd is read in this method.
                        case ("-Zaredi Stoki"):
                            line = npNastr.ReadLine();
                            GlobalVars.Nomenclaturi.ZarediStoki = line;
                            line = npNastr.ReadLine();
                            break;
                        case ("-Auto Add"):
                            line = npNastr.ReadLine();
                            GlobalVars.Nomenclaturi.AutoAdd = line;
                            line = npNastr.ReadLine();
                            break;
                        case ("-Drehi Info"):
                            line = npNastr.ReadLine();
                            GlobalVars.Nomenclaturi.DrehiInfo = line;
                            line = npNastr.ReadLine();
                            break;
                        case ("-Vid Prodajba"):
                            line = npNastr.ReadLine();
                            GlobalVars.Nomenclaturi.VidProdajba = line;
                            line = npNastr.ReadLine();
                            break;
                        default:
                            line = npNastr.ReadLine();
                            break;
                    }
                }
                npNastr.Close();
                textBox1.Focus();
                // The "add automatically" box is ticked only for the exact value "1". Any other
                // value, or a file without the key, leaves it unticked.
                if (GlobalVars.Nomenclaturi.AutoAdd == "1") checkDobavi.CheckState = CheckState.Checked;
                else checkDobavi.CheckState = CheckState.Unchecked;
                #endregion
            }
            catch (Exception Exp)
            {
                MessageBox.Show(Exp.Message, "FENNEREL Soft Грешка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Command.Connection.Close();
            // The rest of the method runs only when an existing order is opened.
            if (!GlobalVars.Porychki.nova)
            {
                try
                {
                    // A prikliuchena value other than 0 marks the order closed, and
                    // unLockProdajba(true) is called for that case only.
                    if (DataManip.SelectInt16("select prikliuchena from porychki where pk = '" + GlobalVars.Porychki.staraPorPK + "'") == 0)
                    {
                        labelDone.Text = "Неприключена";
                        labelDone.ForeColor = System.Drawing.Color.DarkGreen;
                    }
                    else
                    {
                        labelDone.Text = "Приключена";
                        labelDone.ForeColor = System.Drawing.Color.DarkRed;
                        unLockProdajba(true);
                    }
                    // This reads the header through joins to kontragenti and magazini. An order
                    // with no matching counterparty or shop returns no row.
                    Command.CommandText = "select d.pk nomer, d.data d_data, d.kontragenti_fk, d.magazini_fk, d.platena, d.smetka, d.smetka_dds, d.dds_procent, d.DANYCHNA_OSNOVA, d.valuti_fk, d.prikliuchena, d.rabotnici_fk, d.rabotni_mesta_fk, k.reg_number kreg, m.reg_number mreg from porychki d, kontragenti k, magazini m where d.magazini_fk = m.pk and d.kontragenti_fk = k.pk and d.pk = '" + GlobalVars.Porychki.staraPorPK + "'";
                    if (Command.Connection.State == System.Data.ConnectionState.Closed) Command.Connection.Open();
                    OdbcDataReader Reader = Command.ExecuteReader();
                    // The result of Read is not checked, so the code assumes the order exists. If
                    // no row comes back, the column reads below throw and the catch shows the
                    // message.
                    Reader.Read();
                    // The (long), (DateTime), (String) and (float) casts unbox the reader values
                    // directly. Each database column must therefore come back as exactly that .NET
                    // type, or InvalidCastException ends the load in the catch.
                    this.Text = "Преглед на поръчка номер: " + Convert.ToString((long)Reader["nomer"]);
                    textNomer.Text = Convert.ToString((long)Reader["nomer"]);
                    GlobalVars.Porychki.PorPK = (long)Reader["nomer"];
                    dateTime.Value = (DateTime)Reader["d_data"];
                    for (int i = 0; i < comboKontragent.Items.Count; i++)
                    {
                        // Here the prefix is cut at the first '.', not at ". ". For items of the
                        // form "reg. name" the result is the same.
                        if (Convert.ToString((String)Reader["kreg"]) == comboKontragent.Items[i].ToString().Substring(0, comboKontragent.Items[i].ToString().IndexOf('.'))) { comboKontragent.SelectedIndex = i; break; }
                    }
                    for (int i = 0; i < comboMagazin.Items.Count; i++)
                    {
                        if (Convert.ToString((String)Reader["mreg"]) == comboMagazin.Items[i].ToString().Substring(0, comboMagazin.Items[i].ToString().IndexOf('.')))
                        {
                            // On the shop match the header reader is swapped for a second query
                            // that also joins currency, employee and workplace.
                            Reader.Close(); comboMagazin.SelectedIndex = i;
                            Command.CommandText = "select p.pk, p.data, p.kontragenti_fk, p.magazini_fk, p.platena, p.smetka, p.smetka_dds, p.dds_procent, p.DANYCHNA_OSNOVA danychna_osnova, p.kraen_srok_plashtane, p.valuti_fk, v.iniciali, p.prikliuchena, p.rabotnici_fk, s.reg_number sreg, r.reg_number rreg, m.reg_number mreg, p.rabotni_mesta_fk from porychki p, valuti v, slujiteli s, rabotni_mesta r, magazini m where p.pk = '" + GlobalVars.Porychki.staraPorPK + "' and p.valuti_fk = v.pk and p.magazini_fk = m.pk and p.rabotnici_fk = s.pk and p.rabotni_mesta_fk = r.pk";
                            if (Command.Connection.State == System.Data.ConnectionState.Closed) Command.Connection.Open();
                            Reader = Command.ExecuteReader();
                            Reader.Read();
                            break;
                        }
                    }
                    // The employee, workplace and payment-deadline reads use columns (sreg, rreg,
                    // kraen_srok_plashtane) that only the second query returns. So they depend on
                    // the shop match above having replaced the reader.
                    for (int i = 0; i < comboSlujitel.Items.Count; i++)
                    {
                        if (Convert.ToString((String)Reader["sreg"]) == comboSlujitel.Items[i].ToString().Substring(0, comboSlujitel.Items[i].ToString().IndexOf('.'))) { comboSlujitel.SelectedIndex = i; break; }
                    }
                    for (int i = 0; i < comboSklad.Items.Count; i++)
                    {
                        // The warehouse is not stored on the order header. It is taken from the
                        // first order line's warehouse, with one query run per combo item until
                        // one matches.
                        if (DataManip.SelectString("select first 1 sk.reg_number from porychki_fk pl, skaldove sk where porychki_fk = '" + (long)Reader["pk"] + "' and pl.skaldove_fk = sk.pk") == comboSklad.Items[i].ToString().Substring(0, comboSklad.Items[i].ToString().IndexOf('.'))) { comboSklad.SelectedIndex = i; break; }
                    }
                    for (int i = 0; i < comboRabMqsto.Items.Count; i++)
                    {
                        if (Convert.ToString((String)Reader["rreg"]) == comboRabMqsto.Items[i].ToString().Substring(0, comboRabMqsto.Items[i].ToString().IndexOf('.')))
                        {
                            comboRabMqsto.SelectedIndex = i;
                            break;
                        }
                    }
                    dateDeadLinePick.Value = (DateTime)Reader["kraen_srok_plashtane"];
                    // The total currency is looked up by the order key shown in textNomer. At this
                    // point that is the loaded order's number.
                    string obshtoValuta = DataManip.SelectString("select v.iniciali from valuti v, porychki p where p.valuti_fk = v.pk and p.pk = '"+textNomer.Text+"'");
                    for (int i = 0; i < comboObshtoValuta.Items.Count; i++)
                    {
                        if (comboObshtoValuta.Items[i].ToString() == obshtoValuta)
                        {
                            comboObshtoValuta.SelectedIndex = i; break;
                        }
                    }
                    Reader.Close();
                    // Lines are read through a separate command on con, because Command is reused
                    // inside the loop to fill each row's combo cells while Reader2 stays open.
                    OdbcCommand comm = new OdbcCommand("", con);
                    comm.CommandText = "select pl.pk dost_list, s.reg_number, s.pk stoka, s.ime stoka_ime, pl.kolichestvo, sm.pk merna_ed, m.iniciali merna_iniciali, pl.ed_cena, pl.otstypka_procent , pl.dds_procent, pl.ed_cena_dds, pl.cena, pl.cena_dds, pl.cena_otstypka, pl.cena_otstypka_dds, v.pk valuta, v.iniciali valuta_iniciali from porychki_fk pl, kontragenti k, porychki p, stoki s, stoki_merni_ed sm, merni_edinici m, valuti v where porychki_fk = '" + GlobalVars.Porychki.staraPorPK + "' and p.kontragenti_fk = k.pk and pl.porychki_fk = p.pk and pl.stoki_merni_ed_fk = sm.pk and pl.valuti_fk = v.pk and sm.merni_edinici_fk = m.pk and pl.stoki_fk = s.pk and pl.is_del = '0'";
                    OdbcDataReader Reader2 = comm.ExecuteReader();
                    while (Reader2.Read())
                    {
                        // prodStokiCount is the next free slot. Each loaded line fills that slot,
                        // adds one grid row, and then advances the counter, so entries and rows
                        // are appended in the same order.
                        prodStoki[prodStokiCount].stoka_fk = (long)Reader2["stoka"];
                        prodStoki[prodStokiCount].stoka_ime = (String)Reader2["stoka_ime"];
                        prodStoki[prodStokiCount].merna_ed_fk = (long)Reader2["merna_ed"];
                        prodStoki[prodStokiCount].merna_ed = (String)Reader2["merna_iniciali"];
                        prodStoki[prodStokiCount].ed_cena = (double)Reader2["ed_cena"];
                        prodStoki[prodStokiCount].ed_cena_dds = (double)Reader2["ed_cena_dds"];
                        prodStoki[prodStokiCount].to_procent = (float)Reader2["otstypka_procent"];
                        prodStoki[prodStokiCount].cena_to = (double)Reader2["cena_otstypka"];
                        prodStoki[prodStokiCount].cena_dds_to = (double)Reader2["cena_otstypka_dds"];
                        prodStoki[prodStokiCount].kolichestvo = (double)Reader2["kolichestvo"];
                        prodStoki[prodStokiCount].dds_procent = (float)Reader2["dds_procent"];
                        prodStoki[prodStokiCount].valuta = (String)Reader2["valuta_iniciali"];
                        prodStoki[prodStokiCount].cena = (double)Reader2["cena"];
                        prodStoki[prodStokiCount].cena_dds = (double)Reader2["cena_dds"];
                        // Column layout is 0 stock, 1 quantity, 2 unit, 3 unit price net, 4 VAT %,
                        // 5 unit price gross, 6 currency, 7 discount %, 8 net, 9 gross, 10 net
                        // after discount, 11 gross after discount. Columns 0, 2 and 6 are null
                        // here and get combo cells next. Money values are formatted with two
                        // decimals.
                        dataGridView.Rows.Add(null, prodStoki[prodStokiCount].kolichestvo, null, doubleToMoney(prodStoki[prodStokiCount].ed_cena, 2), Convert.ToString(prodStoki[prodStokiCount].dds_procent) + "%", doubleToMoney(prodStoki[prodStokiCount].ed_cena_dds, 2), null, prodStoki[prodStokiCount].to_procent, doubleToMoney(prodStoki[prodStokiCount].cena, 2), doubleToMoney(prodStoki[prodStokiCount].cena_dds, 2), doubleToMoney(prodStoki[prodStokiCount].cena_to, 2), doubleToMoney(prodStoki[prodStokiCount].cena_dds_to, 2));
                        Reader.Close();
                        DataGridViewComboBoxCell grid_stoki = new DataGridViewComboBoxCell();
                        Command.CommandText = "select reg_number, ime from stoki where is_del = '0'";
                        Reader = Command.ExecuteReader();
                        while (Reader.Read()) { grid_stoki.Items.Add((String)Reader["reg_number"] + ". " + (String)Reader["ime"]); }
                        // zameniKletka places the newly built combo cell in column 0. It is the
                        // same helper buttonAdd_Click uses for its new rows.
                        zameniKletka(0, grid_stoki);
                        int p = 0, st = 0;
                        // The line's "reg. name" is matched against the combo list. If nothing
                        // matches, p stays 0 and the first stock item is shown. An empty list
                        // would make Items[p] throw.
                        for (int i = 0; i < grid_stoki.Items.Count; i++) if (grid_stoki.Items[i].ToString() == (String)Reader2["reg_number"] + ". " + (String)Reader2["stoka_ime"]) { p = i; break; }
                        grid_stoki.Value = grid_stoki.Items[p];
                        Reader.Close();
                        DataGridViewComboBoxCell grid_valuti = new DataGridViewComboBoxCell();
                        Command.CommandText = "select iniciali from valuti where is_del = '0'";
                        Reader = Command.ExecuteReader();
                        while (Reader.Read()) { grid_valuti.Items.Add((String)Reader["iniciali"]); }
                        zameniKletka(6, grid_valuti);
                        int valind = 0;
                        // The currency cell gets the line's own currency, which can differ from
                        // the order's total currency. It falls back to the first item the same
                        // way.
                        for (int i = 0; i < grid_valuti.Items.Count; i++) if (grid_valuti.Items[i].ToString() == prodStoki[prodStokiCount].valuta) { valind = i; break; }
                        grid_valuti.Value = grid_valuti.Items[valind];
                        Reader.Close();
                        DataGridViewComboBoxCell grid_mereds = new DataGridViewComboBoxCell();
                        // Units offered for the row are only those linked to that stock through
                        // stoki_merni_ed, with deleted links, units and stock left out.
                        Command.CommandText = "Select a.iniciali ini from merni_edinici a, stoki_merni_ed b, stoki c where b.merni_edinici_fk = a.pk and b.stoki_fk = c.pk and c.pk ='" + prodStoki[prodStokiCount].stoka_fk + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'";
                        Reader = Command.ExecuteReader();
                        while (Reader.Read()) { grid_mereds.Items.Add((String)Reader["ini"]); }
                        zameniKletka(2, grid_mereds);
                        for (int i = 0; i < grid_mereds.Items.Count; i++) if (grid_mereds.Items[i].ToString() == prodStoki[prodStokiCount].merna_ed) { st = i; break; }
                        grid_mereds.Value = grid_mereds.Items[st];
                        Reader.Close();
                        prodStokiCount++;
                    }
                    Command.Connection.Close();
                    // Totals are recalculated in the order's total currency once every line is in
                    // the grid. The form is then marked as saved, because nothing has changed
                    // since loading.
                    izchisliCeni(obshtoValuta);
                    zapazena = true;
                }
                catch (Exception exp) { MessageBox.Show(exp.Message, "Нортекс грешка!", MessageBoxButtons.OK, MessageBoxIcon.Error); }
            }
            // Reached on both paths, even after an error message, so user edits in the grid are
            // handled again from here on.
            allowDGVchange = true;
        }

        /// <summary>
        /// Enables the stock combo only once the counterparty, shop, employee, warehouse and
        /// workplace are all chosen. Clearing one later does not disable it again.
        /// </summary>
        private void comboBox5_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboKontragent.SelectedIndex > -1 && comboMagazin.SelectedIndex > -1 && comboSlujitel.SelectedIndex > -1 && comboSklad.SelectedIndex > -1 && comboRabMqsto.SelectedIndex > -1)
                comboStoki.Enabled = true;
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        private void button1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Validates the entry fields, works out the line's net, gross and discounted amounts,
        /// appends them to prodStoki and the grid, and recalculates the totals.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e) {
            try {
                // For the first line, its currency becomes the order's total currency, and the
                // total combo copies its index. This works because both combos hold the same list
                // in the same order.
                if (dataGridView.Rows.Count == 0) {
                    glValuta = comboValuti.Text;
                    comboObshtoValuta.SelectedIndex = comboValuti.SelectedIndex;
                } else {
                    // vok is false only when the line currency differs from the total currency and
                    // valutni_kursove has no rate between them for the order date in either
                    // direction. The same currency, or a rate stored either way round, is enough.
                    bool vok = !(
                        comboObshtoValuta.SelectedIndex != comboValuti.SelectedIndex &&
                            DataManip.SelectInt(
                                "select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and b.iniciali = '" + 
                                    comboValuti.Text.Replace("'", "''") + 
                                    "' and c.iniciali ='" + 
                                    comboObshtoValuta.Text.Replace("'", "''") + 
                                    "'and a.data = '" + 
                                    dateTime.Text + 
                                    "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") == 0 &&
                            DataManip.SelectInt(
                                "select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + 
                                    comboValuti.Text.Replace("'", "''") + 
                                    "' and b.iniciali ='" + 
                                    comboObshtoValuta.Text.Replace("'", "''") + 
                                    "'and a.data = '" + 
                                    dateTime.Text + 
                                    "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") == 0
                    );
                    // Without a usable rate, the total currency key goes to val1 and the line
                    // currency key to val2 for the rate form. This form is disabled until
                    // formEnable runs when that form closes.
                    if (!vok) {
                        GlobalVars.Dostavki.val1 = DataManip.SelectInt64("select pk from valuti where iniciali = '" + comboObshtoValuta.Text.Replace("'", "''") + "'");
                        GlobalVars.Dostavki.val2 = DataManip.SelectInt64("select pk from valuti where iniciali = '" + comboValuti.Text.Replace("'", "''") + "'");
                        // Parses the workplace combo text from just after the ". " separator.
                        GlobalVars.Dostavki.rabMqstoNomer = Convert.ToInt64(comboRabMqsto.Text.Substring(comboRabMqsto.Text.IndexOf(". ") + 1));
                        GlobalVars.Dostavki.valIzchisli = comboObshtoValuta.Text;
                        DostValKursoveZadai kursove = new DostValKursoveZadai();
                        // Show is not modal, so the method goes on and adds the line below while
                        // the rate form is still open.
                        kursove.Show();
                        kursove.FormClosed += formEnable;
                        this.Enabled = false;
                    }
                }
                // Requires stock, quantity, unit, VAT, currency, and at least one of the two unit
                // prices. Whichever price is filled in decides the direction of the calculation
                // below.
                if (comboStoki.Text != "" && textKolichestvo.Text != "" && comboMerniEd.Text != "" && (textEdCena.Text != "" || textEd_cena_dds.Text != "") && textDDSprocent.Text != "" && comboValuti.Text != "") {
                    if (RegExChecks.isStrNumber(textKolichestvo.Text) && (RegExChecks.isStrNumber(textEdCena.Text) || RegExChecks.isStrNumber(textEd_cena_dds.Text)) && (RegExChecks.isStrNumber(textDDSprocent.Text) || textDDSprocent.Text == "") && (RegExChecks.isStrNumber(textTO.Text) || textTO.Text == "")) {
                        double cEdBDDS, cEdSDDS, cBDDS, cSDDS, cTO, cTODDS, to;
                        // With a net unit price, gross = net × (1 + VAT/100); e.g. 100 at 20%
                        // gives 120. If both prices are entered, the net one wins and the gross
                        // box is ignored.
                        if (textEdCena.Text != "") {
                            cEdBDDS = Math.Round(stringToDouble(textEdCena.Text), 13);
                            cEdSDDS = Math.Round(cEdBDDS + cEdBDDS * stringToDouble(textDDSprocent.Text) / 100, 13);
                        } else {
                            cEdSDDS = Math.Round(stringToDouble(textEd_cena_dds.Text), 13);
                            // Here net comes back from gross, e.g. 100 × 120 / (100 + 20) = 100.
                            cEdBDDS = Math.Round(100*cEdSDDS / (100+stringToDouble(textDDSprocent.Text)), 13);
                        }
                        // Line totals are unit prices times quantity, e.g. 3 × 100 = 300 net and 3
                        // × 120 = 360 gross. Rounding to 13 places only trims floating-point
                        // noise.
                        cBDDS = Math.Round((cEdBDDS * stringToDouble(textKolichestvo.Text)), 13);
                        cSDDS = Math.Round((cEdSDDS * stringToDouble(textKolichestvo.Text)), 13);
                        // With no discount, the discounted amounts equal the plain totals and the
                        // stored percentage is 0.
                        if (textTO.Text == "") {
                            to = 0;
                            cTO = Math.Round(cBDDS, 13);
                            cTODDS = Math.Round(cSDDS, 13);
                        } else {
                            to = stringToDouble(textTO.Text);
                            // The percentage is taken off both totals, e.g. 10% of 300 gives 270
                            // net and 10% of 360 gives 324 gross. These two are not rounded.
                            cTO = cBDDS - cBDDS * stringToDouble(textTO.Text) / 100;
                            cTODDS = cSDDS - cSDDS * stringToDouble(textTO.Text) / 100;
                        }
                        // Keeps the combo text from the separator on, e.g. "15. Bolt" gives ".
                        // Bolt".
                        prodStoki[prodStokiCount].stoka_ime = comboStoki.Text.Substring(comboStoki.Text.IndexOf(". "));
                        prodStoki[prodStokiCount].stoka_fk = DataManip.SelectInt64("select pk from stoki where reg_number = '" + comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")).Replace("'", "''") + "'");
                        // The warehouse for the line is whatever the header warehouse combo shows
                        // at the time of adding.
                        prodStoki[prodStokiCount].sklad_fk = DataManip.SelectInt64("select pk from skaldove where reg_number = '" + comboSklad.Text.Substring(0, comboSklad.Text.IndexOf(". ")).Replace("'", "''") + "'");
                        prodStoki[prodStokiCount].kolichestvo = stringToDouble(textKolichestvo.Text);
                        prodStoki[prodStokiCount].merna_ed = comboMerniEd.Text;
                        // merna_ed_fk holds the key of the stock-unit link row in stoki_merni_ed,
                        // not the unit's own key. The load path fills it the same way.
                        prodStoki[prodStokiCount].merna_ed_fk = DataManip.SelectInt64("select sm.pk from merni_edinici m, stoki_merni_ed sm where sm.merni_edinici_fk = m.pk and m.iniciali = '" + comboMerniEd.Text.Replace("'", "''") + "' and sm.stoki_fk = '" + prodStoki[prodStokiCount].stoka_fk + "' and sm.is_del = '0'");
                        prodStoki[prodStokiCount].ed_cena = cEdBDDS;
                        prodStoki[prodStokiCount].ed_cena_dds = cEdSDDS;
                        prodStoki[prodStokiCount].dds_procent = (float)stringToDouble(textDDSprocent.Text);
                        prodStoki[prodStokiCount].cena = cBDDS;
                        prodStoki[prodStokiCount].cena_dds = cSDDS;
                        prodStoki[prodStokiCount].cena_to = cTO;
                        prodStoki[prodStokiCount].cena_dds_to = cTODDS;
                        prodStoki[prodStokiCount].to_procent = to;
                        // The prodStoki entry is complete before the grid row exists, so the entry
                        // and the row keep the same position.
                        prodStokiCount++;
                        // Mono raises CellValueChanged for each value Rows.Add sets (.NET sets them
                        // before the row joins the grid) and for each combo cell below; the handler skips them.
                        allowDGVchange = false;
                        // Same column layout as the rows built on load, except quantity, VAT and
                        // discount are shown as typed, not reformatted.
                        dataGridView.Rows.Add(null, textKolichestvo.Text, null, doubleToMoney(cEdBDDS, 2), textDDSprocent.Text + "%", doubleToMoney(cEdSDDS, 2), null, textTO.Text, doubleToMoney(cBDDS, 2), doubleToMoney(cSDDS, 2), doubleToMoney(cTO, 2), doubleToMoney(cTODDS, 2));
                        // Sets the global currency only if the first-line branch above has not
                        // already set it.
                        if (glValuta == null) glValuta = comboValuti.SelectedItem.ToString();
                        DataGridViewComboBoxCell valGrid = new DataGridViewComboBoxCell();
                        Command.CommandText = "select iniciali, pk from valuti where is_del = '0'";
                        if (Command.Connection.State == System.Data.ConnectionState.Closed) Command.Connection.Open();
                        OdbcDataReader srok = Command.ExecuteReader();
                        while (srok.Read()) valGrid.Items.Add((String)srok["iniciali"]);
                        // The combo columns are found by name here ("valuta", "merna_edinica") but
                        // by fixed index on load. Both ways must point at the same columns.
                        zameniKletka(dataGridView.Columns["valuta"].Index, valGrid);
                        // The cell value is the item chosen in the entry combo. It must also
                        // appear in the cell's own item list for the grid to display it.
                        valGrid.Value = comboValuti.Items[comboValuti.SelectedIndex];
                        srok.Close();
                        DataGridViewComboBoxCell merGridCombo = new DataGridViewComboBoxCell();
                        // Units are looked up by the stock's reg_number. Unlike on load, deleted
                        // links and units are not filtered out here.
                        Command.CommandText = "Select a.iniciali ini from merni_edinici a, stoki_merni_ed b, stoki c where b.merni_edinici_fk = a.pk and b.stoki_fk = c.pk and c.reg_number ='" + comboStoki.SelectedItem.ToString().Substring(0, comboStoki.SelectedItem.ToString().IndexOf(". ")).Replace("'", "''") + "' order by c.ime asc";
                        srok = Command.ExecuteReader();
                        while (srok.Read()) merGridCombo.Items.Add((String)srok["ini"]);
                        zameniKletka(dataGridView.Columns["merna_edinica"].Index, merGridCombo);
                        merGridCombo.Value = comboMerniEd.Items[comboMerniEd.SelectedIndex];
                        srok.Close();
                        DataGridViewComboBoxCell stokGridCombo = new DataGridViewComboBoxCell();
                        Command.CommandText = "Select reg_number||'. '||ime stoka from stoki where is_del = '0'";
                        srok = Command.ExecuteReader();
                        while (srok.Read()) stokGridCombo.Items.Add((String)srok["stoka"]);
                        zameniKletka(0, stokGridCombo);
                        stokGridCombo.Value = comboStoki.Items[comboStoki.SelectedIndex];
                        // Re-enabled only after all three combo cells have their values, so none
                        // of those assignments reach the change handler.
                        allowDGVchange = true;
                        srok.Close();
                        Command.Connection.Close();
                        // Totals are recalculated in whichever total currency is selected now.
                        izchisliCeni(comboObshtoValuta.Text);
                    } else {
                        // Only the first failing numeric check is reported.
                        if (!RegExChecks.isStrNumber(textKolichestvo.Text)) {
                            MessageBox.Show("Стойността за количеството е неправилна");
                        } else if(!RegExChecks.isStrNumber(textEdCena.Text) && textEdCena.Text != "") {
                            MessageBox.Show("Стойността за единичната цена без ДДС Ви е грешна. Моля въведете цяло или дробно число.", "Нортекс", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        } else if(!RegExChecks.isStrNumber(textEd_cena_dds.Text) && textEd_cena_dds.Text != "") {
                            MessageBox.Show("Стойността за единичната цена с ДДС Ви е грешна. Моля въведете цяло или дробно число.", "Нортекс", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        } else if(!RegExChecks.isStrNumber(textDDSprocent.Text)) {
                            MessageBox.Show("Стойността за ДДС, която сте въвели е грешна. Моля въведете цяло или дробно число.", "Нортекс", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        } else if(!RegExChecks.isStrNumber(textTO.Text) && textTO.Text != "") {
                            MessageBox.Show("Стойността за търговстка отстъпка, която сте въвели е грешна. Моля въведете цяло или дробно число.", "Нортекс", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                } else {
                    // Unlike the numeric checks, each missing field gets its own message, so
                    // several boxes can appear one after another.
                    if (comboStoki.Text == "") MessageBox.Show("Моля въведете стока.");
                    if (textKolichestvo.Text == "") MessageBox.Show("Моля въведете количеството на стоката.");
                    if (comboMerniEd.Text == "") MessageBox.Show("Моля въведете мерни единици.");
                    if(textEdCena.Text == "" && textEd_cena_dds.Text == "") MessageBox.Show("Моля задайте цена на стоката.");
                    if (textDDSprocent.Text == "") MessageBox.Show("Въведете стойността на ДДСто.");
                    if (comboValuti.Text == "") MessageBox.Show("Моля въведете валута.");
                }
            } catch(Exception Exp) {MessageBox.Show(Exp.Message, "Нортекс ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);}
        }
    }
}
