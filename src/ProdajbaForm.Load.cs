/*
 * Sets up the sales form when it opens, either for a new sale or for viewing a stored one
 * (nov_star false). It locks the price fields when checkPrava returns anything for its code, then
 * fills the customer, shop, employee, warehouse and currency combos from the database over the
 * shared Command. Next it reads the nomenclature configuration file to preselect defaults and set
 * global options, and loads products into comboStoki or the shared GlobalVars.Prodajbi.StokiList,
 * either in full or only the rows after LastPK. For a stored sale it then loads the header and
 * line items into the combos, the grid and the prodStoki array, and calls izchisliCeni.
 * allowDGVchange stays false for the whole load, and the second handler enables comboStoki once
 * all five combos have a selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EvteLin.Properties;
using System.Data.Odbc;
using System.IO;

namespace EvteLin
{
    public partial class ProdajbaForm : Form
    {
        /// <summary>
        /// Both try blocks catch every exception and show only a message box, so a failed step does
        /// not stop the method: the connection is still closed and allowDGVchange and comboStoki
        /// are still re-enabled at the end.
        /// </summary>
        private void ProdajbaForm_Load(object sender, EventArgs e)
        {

            // Any non-empty result from checkPrava makes the Ed_cena, DDS_procent and TO text
            // boxes read-only, together with the eight price columns of the grid; an empty string
            // leaves them editable.
            if (checkPrava("7R4P1") != "")
            {
                textEd_cena_dds.ReadOnly = true;
                textEdCena.ReadOnly = true;
                textDDSprocent.ReadOnly = true;
                textTO.ReadOnly = true;
                dataGridView.Columns["Ed_cena"].ReadOnly = true;
                dataGridView.Columns["DDS_procent"].ReadOnly = true;
                dataGridView.Columns["ed_cena_dds"].ReadOnly = true;
                dataGridView.Columns["TO"].ReadOnly = true;
                dataGridView.Columns["cena"].ReadOnly = true;
                dataGridView.Columns["cena_dds"].ReadOnly = true;
                dataGridView.Columns["cena_TO"].ReadOnly = true;
                dataGridView.Columns["cena_dds_to"].ReadOnly = true;
            }
            
            // zaredi_stoki here still holds the value it had before this load, because it is set
            // from the configuration file only further down.
            if (zaredi_stoki == 1)
                sortiraiToolStripMenuItem.Visible = true;
            this.WindowState = FormWindowState.Maximized;
            toolTipComboStoki.SetToolTip(comboStoki, comboStoki.Text);
            // Stays false until the last lines of the method, after both the list loading and the
            // stored-sale loading have finished or failed.
            allowDGVchange = false;
            // A false value is the only thing that triggers the stored-sale section after the
            // lists are loaded.
            nov_star = GlobalVars.Prodajbi.nova;
            getColumnParameters();
            // Both pickers show a two-digit day, a two-digit month and a four-digit year,
            // separated by dots.
            dateTime.CustomFormat = "dd.MM.yyyy";
            dateTime.Format = DateTimePickerFormat.Custom;
            dateDeadLinePick.CustomFormat = "dd.MM.yyyy";
            dateDeadLinePick.Format = DateTimePickerFormat.Custom;

            // This is the default status; for a stored sale it is set again from the prikliuchena
            // column.
            labelDone.Text = "Неприключена";
            labelDone.ForeColor = Color.DarkGreen;

            dataGridView.Rows.Clear();
            // con is the connection that Command2 uses later for the line items of a stored sale.
            con.ConnectionString = GlobalVars.DataBase.conStr;

            // Set to true only after a stored sale and all its lines have loaded without an
            // exception.
            zapazena = false;
            if (Command.Connection.State == ConnectionState.Closed)
                Command.Connection.Open();
            OdbcDataReader DataReader;

            

            // An exception anywhere in this block skips the rest of the list and product loading;
            // the connection is closed right after the catch.
            try
            {
                AutoCompleteStringCollection autoSource = new AutoCompleteStringCollection();
                // A new sale gets the number from DataManip.pkGen, and the box is disabled so it
                // can't be edited; for a stored sale the text is later replaced with that sale's
                // pk.
                textNomer.Text = Convert.ToString(DataManip.pkGen("prodajbi"));
                textNomer.Enabled = false;

                this.Text = "Нова продажба номер: " + textNomer.Text;
                // Customers whose klient_dost is '2' and rows marked deleted are left out.
                Command.CommandText = "select k.ime ime, k.reg_number reg_number, kv.ime KONTRAGENTI_VID_IME from kontragenti k, kontragenti_vid kv where kv.pk = k.kontragenti_vid_fk and k.klient_dost <> '2' and k.is_del = '0'";
                DataReader = Command.ExecuteReader();
                List<string[]> kontrListSorted = new List<string[]>();
                while (DataReader.Read())
                {
                    // Slot 0 holds reg_number, slot 1 the name joined with the kind, and slot 2 an
                    // upper-case copy of slot 1 used only as the sort key. For example, reg 12,
                    // name Alfa and kind Firm give "12. Alfa - Firm" in the combo and "Alfa -
                    // Firm" in the autocomplete list.
                    string[] arr = new string[3];
                    arr[0] = (string)DataReader["reg_number"];
                    arr[1] = (string)DataReader["ime"] + " - " + (string)DataReader["KONTRAGENTI_VID_IME"];
                    arr[2] = arr[1].ToUpper();
                    kontrListSorted.Add(arr);
                }
                // Sorting on the upper-case copy ignores letter case, so "alfa" and "Alfa" sort
                // together.
                kontrListSorted = kontrListSorted.OrderBy(arr => arr[2]).ToList();
                // zaredi combobox kontragent
                for (int i = 0; i < kontrListSorted.Count; i++)
                {
                    // Every combo item starts with the reg number and ". ", and the selection code
                    // below depends on that prefix; the autocomplete source gets the text without
                    // the number.
                    string title = kontrListSorted[i][0] + ". " + kontrListSorted[i][1];
                    comboKontragent.Items.Add(title);
                    autoSource.Add(kontrListSorted[i][1]);
                }
                comboKontragent.AutoCompleteCustomSource = autoSource;

                // zaredi combobox magazin
                Command.CommandText = "Select ime, reg_number from magazini where is_del = '0' order by ime asc";
                // The reader is closed before the same Command runs its next query, and the same
                // is done before each later query.
                DataReader.Close();
                DataReader = Command.ExecuteReader();
                while (DataReader.Read())
                    comboMagazin.Items.Add((String)DataReader["reg_number"] + ". " + (string)DataReader["ime"]);

                // zaredi combobox Slujitel
                Command.CommandText = "Select mime||' '||fime ime, reg_number from slujiteli where is_del = '0' order by ime asc";
                DataReader.Close();
                DataReader = Command.ExecuteReader();
                while (DataReader.Read())
                    comboSlujitel.Items.Add((String)DataReader["reg_number"] + ". " + (string)DataReader["ime"]);
                // da se izpishe potrebitelia
                String reged = DataManip.SelectString("Select s.reg_number||'. '||s.mime||' '||s.fime ime " +
                    "from slujiteli s, potrebiteli p " +
                    "where p.pk = '" + GlobalVars.potrebiteli.UserPK + "' and p.rabotnici_fk = s.pk");
                // reged is built in the same "reg. first last" shape as the items, so the current
                // user's employee can be matched as an item.
                comboSlujitel.SelectedItem = reged;

                // zaredi combobox sklad
                Command.CommandText = "Select ime, reg_number from skaldove where is_del = '0' order by ime asc";
                // Warehouses come from the skaldove table, in the same "reg. name" item format.
                DataReader.Close();
                DataReader = Command.ExecuteReader();
                while (DataReader.Read())
                    comboSklad.Items.Add((String)DataReader["reg_number"] + ". " + (string)DataReader["ime"]);

                // zaredi combobox valuti
                Command.CommandText = "Select iniciali from valuti where is_del = '0'";
                // Each currency's initials go into both the line currency combo and the overall
                // currency combo.
                DataReader.Close();
                DataReader = Command.ExecuteReader();

                while (DataReader.Read())
                {
                    comboValuti.Items.Add((string)DataReader["iniciali"]);
                    comboObshtoValuta.Items.Add((string)DataReader["iniciali"]);
                }

                DataReader.Close();

                // cheteme ot failcheto
                StreamReader confFile = File.OpenText(AppDomain.CurrentDomain.BaseDirectory + @"\conf\Nomenclatures.fennerel");
                string row;
                // A null row means end of file and ends the loop.
                row = confFile.ReadLine();
                while (row != null)
                {
                    switch (row)
                    {
                        case "-Kontragent":
                            row = confFile.ReadLine();
                            for (int i = 0; i < comboKontragent.Items.Count; i++)
                            {
                                // The text before the first ". " is the reg number, which is
                                // compared with the value line; the first match is selected and
                                // the search stops.
                                if (comboKontragent.Items[i].ToString().Substring(0, comboKontragent.Items[i].ToString().IndexOf(". ")) == row)
                                {
                                    comboKontragent.SelectedIndex = i;
                                    break;
                                }
                            }
                            // Each case reads the line after the value and uses continue so that
                            // line is checked as the next key without another read.
                            row = confFile.ReadLine();
                            continue;

                        case "-Magazin":
                            row = confFile.ReadLine();
                            for (int i = 0; i < comboMagazin.Items.Count; i++)
                            {
                                if (comboMagazin.Items[i].ToString().Substring(0, comboMagazin.Items[i].ToString().IndexOf(". ")) == row)
                                {
                                    comboMagazin.SelectedIndex = i;
                                    break;
                                }
                            }
                            row = confFile.ReadLine();
                            continue;

                        case "-Sklad":
                            row = confFile.ReadLine();
                            for (int i = 0; i < comboSklad.Items.Count; i++)
                            {
                                if (comboSklad.Items[i].ToString().Substring(0, comboSklad.Items[i].ToString().IndexOf(". ")) == row)
                                {
                                    comboSklad.SelectedIndex = i;
                                    break;
                                }
                            }
                            row = confFile.ReadLine();
                            continue;

                        case "-Rab. Mqsto":
                            row = confFile.ReadLine();
                            for (int i = 0; i < comboRabMqsto.Items.Count; i++)
                            {
                                if (comboRabMqsto.Items[i].ToString().Substring(0, comboRabMqsto.Items[i].ToString().IndexOf(". ")) == row)
                                {
                                    comboRabMqsto.SelectedIndex = i;
                                    break;
                                }
                            }
                            row = confFile.ReadLine();
                            continue;

                        // The four option values below are stored as raw strings in
                        // GlobalVars.Nomenclaturi, for use outside this switch.
                        case "-Zaredi Stoki":
                            row = confFile.ReadLine();
                            GlobalVars.Nomenclaturi.ZarediStoki = row;
                            row = confFile.ReadLine();
                            continue;

                        case "-Auto Add":
                            row = confFile.ReadLine();
                            GlobalVars.Nomenclaturi.AutoAdd = row;
                            row = confFile.ReadLine();
                            continue;

                        case "-Drehi Info":
                            row = confFile.ReadLine();
                            GlobalVars.Nomenclaturi.DrehiInfo = row;
                            row = confFile.ReadLine();
                            continue;

                        case "-Vid Prodajba":
                            row = confFile.ReadLine();
                            GlobalVars.Nomenclaturi.VidProdajba = row;
                            row = confFile.ReadLine();
                            continue;
                        case "-Proizvodstvo":
                            row = confFile.ReadLine();
                            // Only the exact text "1" turns proizvodstvo on; any other value, or a
                            // missing line, turns it off.
                            proizvodstvo = row == "1" ? true : false;
                            row = confFile.ReadLine();
                            continue;
                        default:
                            // Advances one line and leaves the switch, so unknown lines are
                            // skipped one by one.
                            row = confFile.ReadLine();
                            break;
                    }

                }
                confFile.Close();
                // Only the exact text "1" checks checkDobavi; any other value, including no value
                // read, leaves it unchecked.
                if (GlobalVars.Nomenclaturi.AutoAdd == "1")
                    checkDobavi.CheckState = CheckState.Checked;
                else
                    checkDobavi.CheckState = CheckState.Unchecked;
                // A missing ZarediStoki value converts to 0, while text that is not a number
                // throws and sends control to the catch, skipping product loading.
                zaredi_stoki = Convert.ToInt16(GlobalVars.Nomenclaturi.ZarediStoki);
                // The first load fills the product data in full; later loads reuse it and add only
                // what is new.
                if (GlobalVars.Prodajbi.FirstLoad)
                {
                    if (Command.Connection.State == ConnectionState.Closed)
                        Command.Connection.Open();
                    // zaredi combobox stoka
                    Command.CommandText = "Select ime, reg_number, kod from stoki where is_del = '0' order by ime asc";
                    DataReader = Command.ExecuteReader();
                    // With zaredi_stoki 1 the products go straight into comboStoki. Any other
                    // value fills StokiList with a lower-case key and a display value: reg 7 and
                    // name "Bolt M8" give key "7. bolt m8" and value "7. Bolt M8".
                    GlobalVars.Prodajbi.StokiList.Clear();
                    AutoCompleteStringCollection autoSource2 = new AutoCompleteStringCollection();
                    while (DataReader.Read())
                    {
                        if (zaredi_stoki == 1)
                        {
                            comboStoki.Items.Add((String)DataReader["reg_number"] + ". " + (string)DataReader["ime"]);
                            autoSource2.Add((string)DataReader["ime"]);
                        }
                        else
                            GlobalVars.Prodajbi.StokiList.Add(DataReader["reg_number"].ToString() + ". " + DataReader["ime"].ToString().ToLower(), (string)DataReader["reg_number"] + ". " + (string)DataReader["ime"]);

                    }
                    if (zaredi_stoki == 1)
                    {   
                        comboStoki.AutoCompleteCustomSource = autoSource2;

                    }
                    // LastPK is the highest pk among non-deleted products; later loads fetch only
                    // rows after it through zaredi_stoki. It is set here only when zaredi_stoki is
                    // 0.
                    if (zaredi_stoki == 0)
                        GlobalVars.Prodajbi.LastPK = DataManip.SelectInt64("select max(pk) from stoki where is_del = 0");

                    GlobalVars.Prodajbi.FirstLoad = false;
                }
                else
                {
                    // On later loads, mode 1 reloads comboStoki in full and adds the names to the
                    // shared GlobalVars.mainVars.source. Other modes keep StokiList and append
                    // only the newer products.
                    if (zaredi_stoki == 1)
                    {
                        if (Command.Connection.State == ConnectionState.Closed)
                            Command.Connection.Open();
                        // zaredi combobox stoka
                        Command.CommandText = "Select ime, reg_number, kod from stoki where is_del = '0' order by ime asc";
                        DataReader = Command.ExecuteReader();

                        while (DataReader.Read())
                        {
                            GlobalVars.mainVars.source.Add((string)DataReader["ime"]);
                            if (zaredi_stoki == 1)
                                comboStoki.Items.Add((String)DataReader["reg_number"] + ". " + (string)DataReader["ime"]);

                        }
                        comboStoki.AutoCompleteCustomSource = GlobalVars.mainVars.source;


                        GlobalVars.Prodajbi.FirstLoad = false;
                    }
                    else
                    {
                        if (Command.Connection.State == ConnectionState.Closed)
                            Command.Connection.Open();
                        DataReader.Close();
                        // Rows returned by the zaredi_stoki function with a null ime are skipped;
                        // the others are added to StokiList in the same key/value shape as on
                        // first load.
                        Command.CommandText = "select * from zaredi_stoki('" + GlobalVars.Prodajbi.LastPK + "')";
                        DataReader = Command.ExecuteReader();
                        while (DataReader.Read())
                        {
                            if (DataReader["ime"] == System.DBNull.Value)
                                continue;
                            GlobalVars.Prodajbi.StokiList.Add(DataReader["reg_number"].ToString()
                                + ". " + DataReader["ime"].ToString().ToLower(),
                                (string)DataReader["reg_number"] + ". " + (string)DataReader["ime"]);
                        }
                        
                        DataReader.Close();
                        // LastPK moves forward so the next load fetches only products added after
                        // this one.
                        GlobalVars.Prodajbi.LastPK = DataManip.SelectInt64("select max(pk) from stoki where is_del = 0");

                    }
                    confFile.Close();
                    // Focus moves to textBox1 only on loads after the first.
                    textBox1.Focus();
                }
            }
            catch (Exception ese)
            {
                MessageBox.Show(ese.Message, "FENNEREL Soft Грешка!", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            // Closed even after an error, so the stored-sale section below opens the connection
            // itself.
            Command.Connection.Close();

            // Izpolvane za star zapis
            if (!nov_star)
            {
                try
                {
                    // prikliuchena 0 shows the sale as open in green. Any other value shows it as
                    // closed in red and calls unLockProdajba(true).
                    if (DataManip.SelectInt16("select prikliuchena from prodajbi where pk = '" + GlobalVars.Prodajbi.staraProdPK + "'") == 0)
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

                    // This first query supplies the number, date, document number, customer and
                    // shop. Its reader is then swapped for a second query.
                    Command.CommandText = "select p.pk nomer, p.data p_data, p.kontragenti_fk, p.magazini_fk, p.platena, p.smetka," +
                        " p.smetka_dds, p.dds_procent, p.\"DANYCHNA OSNOVA\", p.valuti_fk, p.prikliuchena, p.slujiteli_fk, p.rab_mesta_fk, " +
                        "k.reg_number kreg, m.reg_number mreg, p.nomer_dokument doc_num from prodajbi p, kontragenti k, magazini m " +
                        "where p.magazini_fk = m.pk and p.kontragenti_fk = k.pk " +
                        "and p.pk = '" + GlobalVars.Prodajbi.staraProdPK + "'";
                    // The connection was closed after the list loading, so it has to be opened
                    // again here.
                    Command.Connection.Open();
                    DataReader = Command.ExecuteReader();
                    // The query filters on the sale's pk, so only the first row is read.
                    DataReader.Read();
                    this.Text = "Преглед на продажба номер: " + Convert.ToString((long)DataReader["nomer"]);
                    textNomer.Text = Convert.ToString((long)DataReader["nomer"]);
                    // komentar is set only when the sale has a document number; otherwise it keeps
                    // its earlier value.
                    if (DataReader["doc_num"] != System.DBNull.Value)
                    {
                        komentar = (string)DataReader["doc_num"];
                    }
                    dateTime.Value = (DateTime)DataReader["p_data"];
                    // The customer and shop are matched on the text before the first '.', which is
                    // the reg number: "12. Alfa - Firm" gives "12".
                    for (int i = 0; i < comboKontragent.Items.Count; i++)
                    {
                        if (Convert.ToString((string)DataReader["kreg"]) == comboKontragent.Items[i].ToString().Substring(0, comboKontragent.Items[i].ToString().IndexOf('.')))
                        {
                            comboKontragent.SelectedIndex = i;
                            break;
                        }
                    }
                    for (int i = 0; i < comboMagazin.Items.Count; i++)
                    {
                        if (Convert.ToString((string)DataReader["mreg"]) == comboMagazin.Items[i].ToString().Substring(0, comboMagazin.Items[i].ToString().IndexOf('.')))
                        {
                            comboMagazin.SelectedIndex = i;
                            break;
                        }
                    }
                    // The second query adds the employee, workplace, payment deadline and
                    // currency, which the first one did not select.
                    DataReader.Close();
                    Command.CommandText = "select p.pk, p.data, p.kontragenti_fk, p.magazini_fk, p.platena, p.smetka, p.smetka_dds, p.dds_procent, p.\"DANYCHNA OSNOVA\" danychna_osnova," +
                        " p.kraen_srok_plashane, p.valuti_fk, v.iniciali, p.prikliuchena, p.slujiteli_fk, s.reg_number sreg, r.reg_number rreg, m.reg_number mreg, p.rab_mesta_fk from prodajbi p, valuti v, slujiteli s, rabotni_mesta r, magazini m" +
                        " where p.pk = '" + GlobalVars.Prodajbi.staraProdPK + "' and p.valuti_fk = v.pk and p.magazini_fk = m.pk and p.slujiteli_fk = s.pk and p.rab_mesta_fk = r.pk";
                    if (Command.Connection.State == ConnectionState.Closed)
                        Command.Connection.Open();
                    DataReader = Command.ExecuteReader();
                    DataReader.Read();
                    for (int i = 0; i < comboSlujitel.Items.Count; i++)
                    {
                        if (Convert.ToString((string)DataReader["sreg"]) == comboSlujitel.Items[i].ToString().Substring(0, comboSlujitel.Items[i].ToString().IndexOf('.')))
                        {
                            comboSlujitel.SelectedIndex = i;
                            break;
                        }
                    }
                    for (int i = 0; i < comboSklad.Items.Count; i++)
                    {
                        // The warehouse is taken from the first line item's skaldove row. This
                        // lookup runs once for each combo item compared until a match is found.
                        if (DataManip.SelectString("select first 1 sk.reg_number from prodajbi_list pl, skaldove sk where prodajbi_fk = '" + (long)DataReader["pk"] + "' and pl.skladove_fk = sk.pk")
                            == comboSklad.Items[i].ToString().Substring(0, comboSklad.Items[i].ToString().IndexOf('.')))
                        {
                            comboSklad.SelectedIndex = i;
                            break;
                        }
                    }
                    for (int i = 0; i < comboRabMqsto.Items.Count; i++)
                    {
                        if (Convert.ToString((string)DataReader["rreg"]) == comboRabMqsto.Items[i].ToString().Substring(0, comboRabMqsto.Items[i].ToString().IndexOf('.')))
                        {
                            comboRabMqsto.SelectedIndex = i;
                            break;
                        }
                    }
                    dateDeadLinePick.Value = (DateTime)DataReader["kraen_srok_plashane"];
                    // textNomer.Text now holds the stored sale's pk, so this returns that sale's
                    // currency initials. They are used for the combo selection and for
                    // izchisliCeni at the end.
                    String valuta = DataManip.SelectString("select v.iniciali from valuti v, prodajbi p where p.valuti_fk = v.pk and p.pk = '" +
                        textNomer.Text + "'");
                    for (int i = 0; i < comboObshtoValuta.Items.Count; i++)
                    {
                        if (comboObshtoValuta.Items[i].ToString() == valuta)
                        {
                            comboObshtoValuta.SelectedIndex = i;
                            break;
                        }
                    }
                    DataReader.Close();
                    // Line items are read with a separate command on con rather than the shared
                    // Command.
                    OdbcCommand Command2 = new OdbcCommand("", con);
                    OdbcDataReader DataReader2;
                    // Only line items with is_del '0' are returned; each row carries its product,
                    // unit, currency and all price fields.
                    Command2.CommandText = "select pl.pk prod_list, s.reg_number, s.pk stoka, s.ime stoka_ime," +
                        " pl.kolichestvo, sm.pk merna_ed, m.iniciali merna_iniciali, pl.ed_cena, pl.otstypka_procent " +
                        ", pl.dds_procent, pl.ed_cena_dds, pl.cena, pl.cena_dds, pl.cena_otstypka, pl.cena_dds_otstypka," +
                        "pl.serien_nomer, v.pk valuta, v.iniciali valuta_iniciali, pl.zabelejka " +
                        " from prodajbi_list pl, kontragenti k, prodajbi p, stoki s, stoki_merni_ed sm, merni_edinici m, valuti v" +
                        " where prodajbi_fk = '" + GlobalVars.Prodajbi.staraProdPK + "' and p.kontragenti_fk = k.pk  and pl.prodajbi_fk = p.pk" +
                        " and pl.stoki_merni_ed_fk = sm.pk and pl.valuti_fk = v.pk" +
                        " and sm.merni_edinici_fk = m.pk and pl.stoki_fk = s.pk and pl.is_del = '0'";
                    DataReader2 = Command2.ExecuteReader();
                    while (DataReader2.Read())
                    {
                        // Each row fills the next prodStoki slot, and prodStokiCount moves forward
                        // after the grid row is built. The casts expect the exact database types,
                        // so a different type throws and ends the load in the catch below.
                        prodStoki[prodStokiCount].stoka_fk = (long)DataReader2["stoka"];
                        prodStoki[prodStokiCount].stoka_ime = (string)DataReader2["stoka_ime"];
                        prodStoki[prodStokiCount].merna_ed_fk = (long)DataReader2["merna_ed"];
                        prodStoki[prodStokiCount].merna_ed = (string)DataReader2["merna_iniciali"];
                        prodStoki[prodStokiCount].ed_cena = (double)DataReader2["ed_cena"];
                        prodStoki[prodStokiCount].ed_cena_dds = (double)DataReader2["ed_cena_dds"];
                        prodStoki[prodStokiCount].to_procent = (float)DataReader2["otstypka_procent"];
                        prodStoki[prodStokiCount].cena_to = (double)DataReader2["cena_otstypka"];
                        prodStoki[prodStokiCount].cena_dds_to = (double)DataReader2["cena_dds_otstypka"];
                        prodStoki[prodStokiCount].kolichestvo = (double)DataReader2["kolichestvo"];
                        prodStoki[prodStokiCount].dds_procent = (float)(double)DataReader2["dds_procent"];
                        prodStoki[prodStokiCount].valuta = (string)DataReader2["valuta_iniciali"];
                        prodStoki[prodStokiCount].cena = (double)DataReader2["cena"];
                        prodStoki[prodStokiCount].cena_dds = (double)DataReader2["cena_dds"];
                        prodStoki[prodStokiCount].serialNumber = (string)DataReader2["serien_nomer"];
                        // One line whose zabelejka is "konsignaciq" is enough to set konsignaciq
                        // for the whole sale; it is not reset in this method.
                        if (DataReader2["zabelejka"].ToString() == "konsignaciq")
                        {
                            konsignaciq = true;
                        }
                         // Grid column order: 0 product, 1 quantity, 2 unit, 3 ed_cena, 4 VAT
                         // percent with "%", 5 ed_cena_dds, 6 currency, 7 to_procent, 8 cena, 9
                         // cena_dds, 10 cena_to, 11 cena_dds_to, 12 serial number. Columns 0, 2
                         // and 6 start as null and are replaced with combo cells below. Money
                         // values go through convertirane.doubleToMoney with the argument 2.
                         dataGridView.Rows.Add(

                    null, prodStoki[prodStokiCount].kolichestvo, null, convertirane.doubleToMoney(prodStoki[prodStokiCount].ed_cena, 2),
                    prodStoki[prodStokiCount].dds_procent + "%", convertirane.doubleToMoney(prodStoki[prodStokiCount].ed_cena_dds, 2),
                    null, prodStoki[prodStokiCount].to_procent, convertirane.doubleToMoney(prodStoki[prodStokiCount].cena, 2),
                    convertirane.doubleToMoney(prodStoki[prodStokiCount].cena_dds, 2),
                    convertirane.doubleToMoney(prodStoki[prodStokiCount].cena_to, 2),
                    convertirane.doubleToMoney(prodStoki[prodStokiCount].cena_dds_to, 2),
                    prodStoki[prodStokiCount].serialNumber);
                        DataReader.Close();
                        DataGridViewComboBoxCell c = new DataGridViewComboBoxCell();
                        c.Items.Add((String)DataReader2["reg_number"] + ". " + (string)DataReader2["stoka_ime"]);
                        // Each combo cell holds only the stored value, so the line shows its
                        // product, currency and unit without loading the full lists. The value is
                        // set after the item is added, so it is always among the cell's items.
                        // Mono inserts an assigned cell, so the old one is removed first.
                        dataGridView.Rows[dataGridView.Rows.Count - 1].Cells.RemoveAt(0);
                        dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[0] = c;
                        c.Value = (String)DataReader2["reg_number"] + ". " + (string)DataReader2["stoka_ime"];

                        // The currency cell at index 6 and, after it, the unit cell at index 2 are
                        // replaced in the same way as the product cell.
                        DataGridViewComboBoxCell c2 = new DataGridViewComboBoxCell();
                        c2.Items.Add(prodStoki[prodStokiCount].valuta);
                        dataGridView.Rows[dataGridView.Rows.Count - 1].Cells.RemoveAt(6);
                        dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[6] = c2;
                        c2.Value = prodStoki[prodStokiCount].valuta;
                        DataReader.Close();

                        DataGridViewComboBoxCell c3 = new DataGridViewComboBoxCell();
                        c3.Items.Add(prodStoki[prodStokiCount].merna_ed);
                        dataGridView.Rows[dataGridView.Rows.Count - 1].Cells.RemoveAt(2);
                        dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[2] = c3;
                        c3.Value = prodStoki[prodStokiCount].merna_ed;

                        // After the loop, prodStokiCount equals the number of lines loaded from
                        // the stored sale.
                        prodStokiCount++;
                    }
                    Command.Connection.Close();
                    // Reached only if every line loaded. izchisliCeni then gets the sale's
                    // currency initials.
                    zapazena = true;
                    izchisliCeni(valuta);

                }
                catch (Exception ese)
                {
                    MessageBox.Show(ese.Message, "Демо система грешка!",
                                       MessageBoxButtons.OK, MessageBoxIcon.Error);

                }

            }
            // Set back to true on every path, because both catch blocks swallow their exceptions.
            allowDGVchange = true;
            // comboStoki is enabled here for both new and stored sales.
            comboStoki.Enabled = true;
        }

        private void comboBox5_SelectedIndexChanged(object sender, EventArgs e)
        {
            // comboStoki is enabled only when customer, shop, employee, warehouse and workplace
            // all have a selection; this handler never disables it again.
            if (comboKontragent.SelectedIndex > -1 && comboMagazin.SelectedIndex > -1 && comboSlujitel.SelectedIndex > -1 && comboSklad.SelectedIndex > -1 && comboRabMqsto.SelectedIndex > -1)
                comboStoki.Enabled = true;
        }



    }
}
