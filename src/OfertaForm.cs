/*
 * Edits one commercial offer: a header of counterparty, shop, employee, warehouse, workplace and
 * dates, a grid of goods lines mirrored one-to-one in the prodStoki array, and totals in one
 * chosen currency. OfertaForm_Load fills the combo boxes through the shared ODBC Command, applies
 * defaults from conf\Nomenclatures.fennerel, and, when GlobalVars.Oferti.nova is false, reloads a
 * stored offer and its lines. Lines come from the entry row (buttonAdd_Click) or the barcode box,
 * grid edits recompute the matching prodStoki entry, and izchisliCeni rebuilds all totals,
 * converting line currencies through per-date rates. Saving writes smetki, oferti and oferti_list
 * rows and rewrites the defaults file. Other menu actions hand values to payment, invoice, print
 * and sale forms through GlobalVars.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Data.Odbc;

namespace EvteLin
{
    public partial class OfertaForm : Form
    {
        //Конструктор------------------------------------
        public OfertaForm()
        {
            // Only builds the designer controls; every database load happens later in
            // OfertaForm_Load, after the connection string is set.
            InitializeComponent();
        }

        /// <summary>
        /// Shared text/number converter used by the add, save and grid-edit paths; izchisliCeni and
        /// OfertaForm_Load declare local instances of the same type that hide this field inside
        /// those methods.
        /// </summary>
        Convertirane conv = new Convertirane();

        /// <summary>
        /// One goods line held in memory. The cena fields are line totals (unit price times
        /// quantity), _dds variants include VAT, and _to variants have the trade discount taken
        /// off. Example: ed_cena 10, kolichestvo 3, dds_procent 20, to_procent 5 gives ed_cena_dds
        /// 12, cena 30, cena_dds 36, cena_to 28.5 and cena_dds_to 34.2.
        /// </summary>
        private struct StrucProdStoki
        {
            /// <summary>
            /// Primary key in stoki. The add path looks it up from the registration number before
            /// the first ". " of the combo text; saving uses it to find the good-and-unit link and
            /// as the line's goods column.
            /// </summary>
            public long stoka_fk;
            /// <summary>
            /// On add this is the combo text from the first ". " onward, so it starts with ". "; on
            /// load it is the plain name from the database.
            /// </summary>
            public string stoka_ime;
            /// <summary>
            /// Filled only by buttonAdd_Click; loading a stored offer leaves it at zero, and saving
            /// reads the warehouse from comboSklad instead.
            /// </summary>
            public long sklad_fk;
            public double kolichestvo;
            /// <summary>
            /// Unit initials, the same text shown in the row's merna_edinica cell.
            /// </summary>
            public string merna_ed;
            /// <summary>
            /// Key of the stoki_merni_ed row; on add it is looked up by unit initials and is_del
            /// alone, on load it comes from the stored line.
            /// </summary>
            public long merna_ed_fk;
            public double ed_cena;
            public double ed_cena_dds;
            /// <summary>
            /// VAT rate in percent, for example 20 for 20%.
            /// </summary>
            public float dds_procent;
            public double cena;
            public double cena_dds;
            /// <summary>
            /// Trade discount in percent, applied to both cena and cena_dds to give the _to totals.
            /// </summary>
            public double to_procent;
            /// <summary>
            /// Currency initials. Only the load path fills it; the add path keeps the currency
            /// solely in the grid's valuta cell, which is what izchisliCeni and saving read.
            /// </summary>
            public string valuta;
            public double cena_to;
            public double cena_dds_to;
            /// <summary>
            /// Set from grid column 12 edits. Saving writes null as an empty string and doubles any
            /// single quotes so the SQL literal stays closed.
            /// </summary>
            public string serialNumber;
        }

        //Начало на всички глобални променливи
        long pkKontragent;
        long pkMagazin;
        long pkSlujitel;
        long pkSklad;
        long pkRabMqsto;
        long pkStoki;
        long pkMerniEd;
        long pkValuta;
        long pkProdValuta;
        /// <summary>
        /// Currency of the first line added; assigned when the grid is empty or, after a row is
        /// added, if it is still null.
        /// </summary>
        string glValuta;
        bool changed = false;
        short nov_star;
        /// <summary>
        /// Totals rebuilt from zero by every izchisliCeni call, all in the currency passed to it:
        /// smetka sums net line totals, smetka_dds gross totals, smetkaTO net totals after
        /// discount, tyrgOtstypka the discount amount, dds the VAT on discounted prices, and obshto
        /// is smetkaTO + dds.
        /// </summary>
        double smetka = 0;
        double smetka_dds = 0;
        double smetkaTO = 0;
        double tyrgOtstypka = 0;
        double obshto = 0;
        double dds = 0;
        /// <summary>
        /// True once the offer exists in the database, after a save or a successful load. Payment,
        /// invoicing, printing and sale creation refuse to run while it is false.
        /// </summary>
        bool zapazena = false;
        /// <summary>
        /// Checked in OfertaForm_Load; with the value 1 the goods combo and its autocomplete list
        /// are filled there.
        /// </summary>
        short zaredi_stoki = 1;
        /// <summary>
        /// Guard for dataGridView_CellValueChanged. It is false while code itself adds rows or
        /// rewrites cells, so that only user edits trigger a recalculation and the handler's own
        /// writes do not re-enter it.
        /// </summary>
        bool allowDGVchange = true;
        /// <summary>
        /// Fixed room for 1000 lines; entry i mirrors grid row i and prodStokiCount says how many
        /// are in use. A 1001st add throws IndexOutOfRangeException, which the add handler's catch
        /// shows as a message.
        /// </summary>
        StrucProdStoki[] prodStoki = new StrucProdStoki[1000];
        int prodStokiIndex = 0;
        int prodStokiCount = 0;
        /// <summary>
        /// Cursor for the "=" search in textBox1_KeyDown. It survives between key presses so
        /// repeated PageDown/PageUp steps on to the next match instead of restarting.
        /// </summary>
        int stokaIndex = 0;

        //Край//Глобални променливи---------------------

        //Променя стойността на променливата formElement след като формата бъде затворена.
        private void formEnable(object sender, FormClosedEventArgs e)
        {
            // Runs when an exchange-rate entry form closes. The form was disabled while it was
            // open; the totals are recomputed because a rate for the offer date may exist now.
            this.Enabled = true;
            izchisliCeni(comboObshtoValuta.Text);
        }

        //Заключва или отключва главните полета за редакция да клиента и работното място
        private void unLockProdajba(bool TrueLock_FalseUnlock)
        {
            // true disables every header combo, entry field, line button, the save and pay
            // buttons, comboObshtoValuta and the done and invoicing menus, so a closed offer
            // cannot be changed from them; false enables the same set again. The grid, the undone
            // menu item and the other menu entries are not touched either way.
            try
            {
                if (TrueLock_FalseUnlock)
                {
                    dateTime.Enabled = false;
                    comboKontragent.Enabled = false;
                    comboMagazin.Enabled = false;
                    comboSlujitel.Enabled = false;
                    comboSklad.Enabled = false;
                    comboRabMqsto.Enabled = false;
                    textBox1.Enabled = false;
                    comboStoki.Enabled = false;
                    textKolichestvo.Enabled = false;
                    comboMerniEd.Enabled = false;
                    textEdCena.Enabled = false;
                    textEd_cena_dds.Enabled = false;
                    textDDSprocent.Enabled = false;
                    textTO.Enabled = false;
                    comboValuti.Enabled = false;
                    textTO.Enabled = false;
                    buttonAdd.Enabled = false;
                    buttonRemove.Enabled = false;
                    buttonUndo.Enabled = false;
                    buttonNagore.Enabled = false;
                    buttonNadolu.Enabled = false;
                    buttonSave.Enabled = false;
                    buttonPay.Enabled = false;
                    doneToolStripMenuItem.Enabled = false;
                    fakturiraneToolStripMenuItem.Enabled = false;
                    comboObshtoValuta.Enabled = false;
                }
                else
                {
                    dateTime.Enabled = true;
                    comboKontragent.Enabled = true;
                    comboMagazin.Enabled = true;
                    comboSlujitel.Enabled = true;
                    comboSklad.Enabled = true;
                    comboRabMqsto.Enabled = true;
                    textBox1.Enabled = true;
                    comboStoki.Enabled = true;
                    textKolichestvo.Enabled = true;
                    comboMerniEd.Enabled = true;
                    textEdCena.Enabled = true;
                    textEd_cena_dds.Enabled = true;
                    textDDSprocent.Enabled = true;
                    textTO.Enabled = true;
                    comboValuti.Enabled = true;
                    textTO.Enabled = true;
                    buttonAdd.Enabled = true;
                    buttonRemove.Enabled = true;
                    buttonUndo.Enabled = true;
                    buttonNagore.Enabled = true;
                    buttonNadolu.Enabled = true;
                    buttonSave.Enabled = true;
                    buttonPay.Enabled = true;
                    doneToolStripMenuItem.Enabled = true;
                    fakturiraneToolStripMenuItem.Enabled = true;
                    comboObshtoValuta.Enabled = true;
                }
            }
            catch (Exception Except)
            {
                MessageBox.Show(Except.Message, "Garrimex ERP",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //Събитие, което се случва при затварянето на формата за избиране на стоки
        private void treeFormClosed(object sender, FormClosedEventArgs e)
        {
            // After ProdZamenqemiForm closes, selects the first goods item whose whole text equals
            // GlobalVars.Prodajbi.stokaTree. Selecting it runs comboStoki_SelectedIndexChanged,
            // which loads units, price and discount; when nothing matches, the selection stays as
            // it was.
            for (int t = 0; t < comboStoki.Items.Count; t++)
            {
                if (comboStoki.Items[t].ToString() == GlobalVars.Prodajbi.stokaTree)
                {
                    comboStoki.SelectedIndex = t;
                    break;
                }
            }
        }

        //Изчислява цените на тукущата продажба
        public void izchisliCeni(string Valuta)
        {
            // Row g of the grid is summed from prodStoki[g], so this relies on grid rows and array
            // entries staying in the same order. Only the currency is read from the grid's valuta
            // cell.
            try
            {
                smetka = 0;
                smetka_dds = 0;
                tyrgOtstypka = 0;
                obshto = 0;
                dds = 0;
                smetkaTO = 0;
                // Holds the kurs_prodava rate found for the current row, used either as a
                // multiplier or a divisor.
                double kursTemp;
                Convertirane conv;
                // A row whose currency has no rate to Valuta in either direction on the offer date
                // falls through every branch and adds nothing to the totals.
                for (int g = 0; g < dataGridView.Rows.Count; g++)
                {
                    // Same currency as the target: the line's stored totals are added unchanged.
                    if (dataGridView.Rows[g].Cells["valuta"].Value.ToString() == Valuta)
                    {
                        smetka += prodStoki[g].cena;
                        smetkaTO += prodStoki[g].cena_to;
                        smetka_dds += prodStoki[g].cena_dds;
                        // Discount is net total minus discounted net total, and VAT is counted on
                        // the discounted price: 34.2 - 28.5 = 5.7 in the struct example.
                        tyrgOtstypka += prodStoki[g].cena - prodStoki[g].cena_to;
                        dds += prodStoki[g].cena_dds_to - prodStoki[g].cena_to;
                    }
                    else if (DataManip.SelectInt("select count(*) from valutni_kursove a, " +
                        "valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk" +
                        " and b.iniciali = '" + dataGridView.Rows[g].Cells["valuta"].Value.ToString() + "'" +
                        " and c.iniciali ='" + Valuta + "'and a.data = '" + dateTime.Text + "' and a.is_del = '0'" +
                        " and b.is_del = '0' and c.is_del = '0'") > 0)
                    {
                        // A rate row exists from the row currency (pyrva_valuti_fk) to the target
                        // (vtora_valuti_fk) for the date shown in dateTime, so amounts are
                        // multiplied: 100 at rate 2 adds 200.
                        kursTemp = DataManip.SelectDouble("select a.kurs_prodava from valutni_kursove a, " +
                            "valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk" +
                            " and b.iniciali = '" + dataGridView.Rows[g].Cells["valuta"].Value.ToString() + "'" +
                            " and c.iniciali ='" + Valuta + "'and a.data = '" + dateTime.Text + "' and a.is_del = '0'" +
                            " and b.is_del = '0' and c.is_del = '0'");

                        // Every total of the line is converted with the same rate, keeping
                        // discount and VAT consistent with the converted prices.
                        smetka += prodStoki[g].cena * kursTemp;
                        smetkaTO += prodStoki[g].cena_to * kursTemp;
                        smetka_dds += prodStoki[g].cena_dds * kursTemp;
                        tyrgOtstypka += (prodStoki[g].cena - prodStoki[g].cena_to) * kursTemp;
                        dds += (prodStoki[g].cena_dds_to - prodStoki[g].cena_to) * kursTemp;
                    }
                    else if (DataManip.SelectInt("select count(*) from valutni_kursove a, " +
                        "valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk" +
                        " and c.iniciali = '" + dataGridView.Rows[g].Cells["valuta"].Value.ToString() + "'" +
                        " and b.iniciali ='" + Valuta + "'and a.data = '" + dateTime.Text + "' and a.is_del = '0'" +
                        " and b.is_del = '0' and c.is_del = '0'") > 0)
                    {
                        // Only the opposite pair, from the target to the row currency, is stored,
                        // so amounts are divided by its rate: 100 with a rate of 0.5 adds 200.
                        kursTemp = DataManip.SelectDouble("select a.kurs_prodava from valutni_kursove a, " +
                            "valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk" +
                            " and c.iniciali = '" + dataGridView.Rows[g].Cells["valuta"].Value.ToString() + "'" +
                            " and b.iniciali ='" + Valuta + "'and a.data = '" + dateTime.Text + "' and a.is_del = '0'" +
                            " and b.is_del = '0' and c.is_del = '0'");

                        smetka += prodStoki[g].cena / kursTemp;
                        smetkaTO += prodStoki[g].cena_to / kursTemp;
                        smetka_dds += prodStoki[g].cena_dds / kursTemp;
                        tyrgOtstypka += (prodStoki[g].cena - prodStoki[g].cena_to) / kursTemp;
                        dds += (prodStoki[g].cena_dds_to - prodStoki[g].cena_to) / kursTemp;
                    }
                }
                // All four totals are shown with two decimals.
                conv = new Convertirane();
                textSmetka.Text = conv.doubleToMoney(smetka, 2);
                textSmetkaDDS.Text = conv.doubleToMoney(smetka_dds, 2);
                textStoinostDDS.Text = conv.doubleToMoney(dds, 2);
                textTyrgOtstypka.Text = conv.doubleToMoney(tyrgOtstypka, 2);
                // Moves comboObshtoValuta to Valuta. A real index change raises
                // comboObshtoValuta_SelectedIndexChanged, which calls this method again with the
                // same text; on that call the index no longer changes, so the recursion stops
                // after one level. If several items match, the last one wins.
                for (int i = 0; i < comboObshtoValuta.Items.Count; i++)
                {
                    if (comboObshtoValuta.Items[i].ToString() == Valuta)
                        comboObshtoValuta.SelectedIndex = i;
                }
                // The payable total is the discounted net plus the VAT on it; for the single
                // struct example line that is 28.5 + 5.7 = 34.2, equal to cena_dds_to.
                obshto = smetkaTO + dds;
                // The currency initials are appended right after the amount, with no space.
                labelTotal.Text = "Общо " + conv.doubleToMoney(obshto, 2) + comboObshtoValuta.Text;
            }
            catch (Exception Except)
            {
                MessageBox.Show(Except.Message, "Garrimex ERP",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //Търси клиента от получените от функцията string данни.
        public void findKontr(string kontr)
        {
            // Compares against the whole display text "reg_number. name", so kontr must be given
            // in that exact form; the selection is left as it was when nothing matches.
            for (int i = 0; i < comboKontragent.Items.Count; i++)
            {
                if (comboKontragent.Items[i].ToString() == kontr)
                {
                    comboKontragent.SelectedIndex = i;
                    return;
                }
            }
        }

        //Изтрива стока в dataGridView-то
        private void deleteRow(int Index)
        {
            // Removes entry Index from prodStoki by shifting every later entry one place left and
            // then lowering the count. The grid row must be removed separately and afterwards.
            // Example: count 3 holding A, B, C with Index 0 becomes B, C with count 2; the third
            // slot keeps a copy of C until the next add overwrites it. A negative Index changes
            // nothing.
            try
            {
                if (Index >= 0)
                {
                    for (int i = Index; i < prodStokiCount - 1; i++)
                    {
                        prodStoki[i] = prodStoki[i + 1];
                    }

                    prodStokiCount--;
                }
            }
            catch (Exception Except)
            {
                MessageBox.Show(Except.Message, "Garrimex ERP",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs once when the form opens: date formats, connection, offer number, combo lists,
        /// defaults file and goods list, then the reload of a stored offer if one was requested.
        /// allowDGVchange stays false for the whole method so that filling the grid does not
        /// trigger line recalculation.
        /// </summary>
        private void OfertaForm_Load(object sender, EventArgs e)
        {
            Convertirane conv = new Convertirane();
            allowDGVchange = false;
            // All four date pickers show dd.MM.yyyy; their Text values go straight into SQL and
            // into the rate lookups, so this format is what the database receives.
            dateTime.CustomFormat = "dd.MM.yyyy";
            dateTime.Format = DateTimePickerFormat.Custom;
            dateDeadLinePick.CustomFormat = "dd.MM.yyyy";
            dateDeadLinePick.Format = DateTimePickerFormat.Custom;
            dateValidnaOt.CustomFormat = "dd.MM.yyyy";
            dateValidnaOt.Format = DateTimePickerFormat.Custom;
            dateValidnaDo.CustomFormat = "dd.MM.yyyy";
            dateValidnaDo.Format = DateTimePickerFormat.Custom;
            labelDone.Text = "Неприключена";
            labelDone.ForeColor = Color.DarkGreen;
            dataGridView.Rows.Clear();
            // The connection string must be set before the first Open; Command is bound to con in
            // the designer code.
            con.ConnectionString = GlobalVars.DataBase.conStr;
            zapazena = false;
            Command.Connection.Open();
            OdbcDataReader data;

            try
            {
                // The number shown for a new offer comes from DataManip.pkGen("oferti");
                // buttonSave_Click calls pkGen again for the real insert and writes that value
                // back into textNomer.
                textNomer.Text = Convert.ToString(DataManip.pkGen("oferti"));
                textNomer.Enabled = false;
                this.Text = "Нова оферта номер: " + textNomer.Text;

                //Зарежда Кодовете на контрагентите
                Command.CommandText = "select k.ime ime, k.reg_number reg_number, kv.ime KONTRAGENTI_VID_IME"
                    + " from kontragenti k, kontragenti_vid kv where kv.pk = k.kontragenti_vid_fk "
                    + "and k.klient_dost <> '2' and k.is_del = '0' order by ime asc ";
                // Every header combo lists "reg_number. name". Later code finds records by taking
                // the text before the first ". " (or the first '.'), so this format must be kept.
                // Counterparties with klient_dost '2' and deleted ones are left out.
                data = Command.ExecuteReader();
                while (data.Read())
                    comboKontragent.Items.Add(data["reg_number"] + ". " + data["ime"]);

                //Зарежда Магазините
                Command.CommandText = "Select ime, reg_number from magazini where is_del = '0' order by ime asc";
                // The previous reader is closed before Command runs its next query.
                data.Close();
                data = Command.ExecuteReader();
                while (data.Read())
                    comboMagazin.Items.Add(data["reg_number"] + ". " + data["ime"]);

                //Зарежда Служителите
                Command.CommandText = "Select mime||' '||fime ime, reg_number from slujiteli where is_del = '0' order by ime asc";
                // The employee name is built in SQL from mime and fime joined by a space.
                data.Close();
                data = Command.ExecuteReader();
                while (data.Read())
                    comboSlujitel.Items.Add(data["reg_number"] + ". " + data["ime"]);

                //Зарежда Складовете
                Command.CommandText = "Select ime, reg_number from skaldove where is_del = '0' order by ime asc";
                data.Close();
                data = Command.ExecuteReader();
                while (data.Read())
                    comboSklad.Items.Add(data["reg_number"] + ". " + data["ime"]);

                //Зарежда Валутите
                data.Close();
                // Currencies fill the line currency combo and the total currency combo in one pass
                // and one order, so equal indexes mean equal currencies; buttonAdd_Click relies on
                // this when it copies an index from one to the other.
                Command.CommandText = "Select iniciali from valuti where is_del = '0' order by ime asc";
                data = Command.ExecuteReader();
                while (data.Read())
                {
                    comboValuti.Items.Add(data["iniciali"]);
                    comboObshtoValuta.Items.Add(data["iniciali"]);
                }
                data.Close();

                //Чете данните от Nomenclatures.fennerel и ги задава за подразбиращи се.
                StreamReader sr = File.OpenText(AppDomain.CurrentDomain.BaseDirectory + @"conf\Nomenclatures.fennerel");
                // The defaults file is pairs of lines: a marker such as "-Kontragent" followed by
                // its value, in the order buttonSave_Click writes them. Unknown lines are skipped
                // one at a time. A missing file throws into the catch below, so the goods list is
                // not loaded in that case.
                string s = sr.ReadLine();
                while (s != null)
                {
                    // Each case reads the value line, applies it and reads the next marker, so the
                    // loop always advances and ends when ReadLine returns null.
                    switch (s)
                    {
                        case "-Kontragent":
                            {
                                s = sr.ReadLine();
                                for (int i = 0; i < comboKontragent.Items.Count; i++)
                                {
                                    // The stored value is a registration number, compared with the
                                    // text before the first ". " of each item.
                                    if (comboKontragent.Items[i].ToString().Substring(0, comboKontragent.Items[i].ToString().IndexOf(". ")) == s)
                                    {
                                        comboKontragent.SelectedIndex = i;
                                        break;
                                    }
                                }
                                s = sr.ReadLine();
                            }
                            break;
                        case "-Magazin":
                            {
                                // Selecting the shop here runs comboMagazin_SelectedIndexChanged,
                                // which refills comboRabMqsto for that shop and closes the shared
                                // connection.
                                s = sr.ReadLine();
                                for (int i = 0; i < comboMagazin.Items.Count; i++)
                                {
                                    if (comboMagazin.Items[i].ToString().Substring(0, comboMagazin.Items[i].ToString().IndexOf(". ")) == s)
                                    {
                                        comboMagazin.SelectedIndex = i;
                                        break;
                                    }
                                }
                                s = sr.ReadLine();
                            }
                            break;
                        case "-Slujitel":
                            {
                                s = sr.ReadLine();
                                for (int i = 0; i < comboSlujitel.Items.Count; i++)
                                {
                                    if (comboSlujitel.Items[i].ToString().Substring(0, comboSlujitel.Items[i].ToString().IndexOf(". ")) == s)
                                    {
                                        comboSlujitel.SelectedIndex = i;
                                        break;
                                    }
                                }
                                s = sr.ReadLine();
                            }
                            break;
                        case "-Sklad":
                            {
                                s = sr.ReadLine();
                                for (int i = 0; i < comboSklad.Items.Count; i++)
                                {
                                    if (comboSklad.Items[i].ToString().Substring(0, comboSklad.Items[i].ToString().IndexOf(". ")) == s)
                                    {
                                        comboSklad.SelectedIndex = i;
                                        break;
                                    }
                                }
                                s = sr.ReadLine();
                            }
                            break;
                        case "-Rab. Mqsto":
                            {
                                // Workplaces exist in comboRabMqsto only after a shop was
                                // selected, which is why the file lists "-Magazin" before "-Rab.
                                // Mqsto".
                                s = sr.ReadLine();
                                for (int i = 0; i < comboRabMqsto.Items.Count; i++)
                                {
                                    if (comboRabMqsto.Items[i].ToString().Substring(0, comboRabMqsto.Items[i].ToString().IndexOf(". ")) == s)
                                    {
                                        comboRabMqsto.SelectedIndex = i;
                                        break;
                                    }
                                }
                                s = sr.ReadLine();
                            }
                            break;
                        case "-Zaredi Stoki":
                            {
                                s = sr.ReadLine();
                                // These four values are only kept in GlobalVars.Nomenclaturi so
                                // that buttonSave_Click can write them back unchanged.
                                GlobalVars.Nomenclaturi.ZarediStoki = s;
                                s = sr.ReadLine();
                            }
                            break;
                        case "-Auto Add":
                            {
                                s = sr.ReadLine();
                                GlobalVars.Nomenclaturi.AutoAdd = s;
                                s = sr.ReadLine();
                            }
                            break;
                        case "-Drehi Info":
                            {
                                s = sr.ReadLine();
                                GlobalVars.Nomenclaturi.DrehiInfo = s;
                                s = sr.ReadLine();
                            }
                            break;
                        case "-Vid Prodajba":
                            {
                                s = sr.ReadLine();
                                GlobalVars.Nomenclaturi.VidProdajba = s;
                                s = sr.ReadLine();
                            }
                            break;
                        default:
                            {
                                s = sr.ReadLine();
                            }
                            break;
                    }
                }
                // Setting CheckState raises checkDobavi_CheckedChanged, which writes the same
                // value back into GlobalVars.Nomenclaturi.AutoAdd.
                if (GlobalVars.Nomenclaturi.AutoAdd == "1")
                    checkDobavi.CheckState = CheckState.Checked;
                else
                    checkDobavi.CheckState = CheckState.Unchecked;
                if (zaredi_stoki == 1)
                {
                    // The autocomplete source holds plain names while the items hold "reg_number.
                    // name".
                    AutoCompleteStringCollection source = new AutoCompleteStringCollection();
                    // A shop selection made from the defaults file closes the shared connection,
                    // so it may need to be opened again here.
                    if (Command.Connection.State == ConnectionState.Closed)
                        Command.Connection.Open();
                    Command.CommandText = "Select ime, reg_number, kod from stoki where is_del = '0' order by ime asc";
                    data = Command.ExecuteReader();
                    while (data.Read())
                    {
                        comboStoki.Items.Add(data["reg_number"] + ". " + data["ime"]);
                        source.Add((string)data["ime"]);
                    }
                    comboStoki.AutoCompleteCustomSource = source;
                }
                // The reader is closed only on this path; an exception above leaves it to the
                // garbage collector.
                sr.Close();

                // Focus starts in the barcode box so the first scan or command goes there.
                textBox1.Focus();
            }
            catch (Exception Except)
            {
                MessageBox.Show(Except.Message, "FENNEREL Soft Грешка!",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            //Зарежда съществуваща оферта за редакция
            Command.Connection.Close();
            // Reload of a stored offer, identified by GlobalVars.Oferti.staraOfertaPK.
            if (!GlobalVars.Oferti.nova)
            {
                try
                {
                    // A closed offer (prikliuchena not 0) is shown in dark red and every editing
                    // control is locked through unLockProdajba(true).
                    if (DataManip.SelectInt16("select prikliuchena from oferti where pk = '"
                        + GlobalVars.Oferti.staraOfertaPK + "'") == 0)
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
                    Command.CommandText = "select o.pk nomer, o.data d_data, o.kontragenti_fk, o.magazini_fk, o.platena, "
                        + "o.smetka, o.smetka_dds, o.dds_procent, o.DANYCHNA_OSNOVA, o.valuti_fk, o.prikliuchena, o.rabotnici_fk, "
                        + "o.rabotni_mesta_fk, k.reg_number kreg, m.reg_number mreg"
                        + " from oferti o, kontragenti k, magazini m where o.magazini_fk = m.pk and o.kontragenti_fk = k.pk and o.pk = '"
                        + GlobalVars.Oferti.staraOfertaPK + "'";
                    // The connection was closed just before this branch, so it is opened again for
                    // the header query.
                    Command.Connection.Open();
                    data = Command.ExecuteReader();
                    // The result of Read is not checked; if no row matches, the first field access
                    // throws and the catch shows the message.
                    data.Read();

                    this.Text = "Преглед на оферта номер: " + Convert.ToString((long)data["nomer"]);
                    
                    textNomer.Text = Convert.ToString((long)data["nomer"]);
                    dateTime.Value = (DateTime)data["d_data"];

                    // Here the registration number is the text before the first '.', not before ".
                    // ".
                    for (int i = 0; i < comboKontragent.Items.Count; i++)
                    {
                        if (Convert.ToString((string)data["kreg"])
                            == comboKontragent.Items[i].ToString().Substring(0, comboKontragent.Items[i].ToString().IndexOf('.')))
                        {
                            comboKontragent.SelectedIndex = i;
                            break;
                        }
                    }

                    // On a match the first reader is closed and the shop is selected, which runs
                    // the workplace reload. Then a second, wider query replaces data. The loops
                    // below read sreg, rreg, pk and kraen_srok_plashtane, columns only this second
                    // query returns, so they depend on a shop having matched here.
                    for (int i = 0; i < comboMagazin.Items.Count; i++)
                    {
                        if (Convert.ToString((string)data["mreg"])
                            == comboMagazin.Items[i].ToString().Substring(0, comboMagazin.Items[i].ToString().IndexOf('.')))
                        {
                            // The reader must be closed before SelectedIndex is set, because the
                            // shop handler runs its own query on the same Command and closes the
                            // connection.
                            data.Close();
                            comboMagazin.SelectedIndex = i;

                            Command.CommandText = "select o.pk, o.data, o.kontragenti_fk, o.magazini_fk, o.platena, o.smetka, o.smetka_dds, "
                                + "o.dds_procent, o.DANYCHNA_OSNOVA danychna_osnova, o.kraen_srok_plashtane, "
                                + "o.valuti_fk, v.iniciali, o.prikliuchena, o.rabotnici_fk, s.reg_number sreg, r.reg_number rreg, m.reg_number mreg, o.rabotni_mesta_fk"
                                + " from oferti o, valuti v, slujiteli s, rabotni_mesta r, magazini m where o.pk = '"
                                + GlobalVars.Oferti.staraOfertaPK + "' and o.valuti_fk = v.pk and o.magazini_fk = m.pk and o.rabotnici_fk = s.pk and o.rabotni_mesta_fk = r.pk";
                            // Reopened because the shop handler has just closed the connection.
                            if (Command.Connection.State == ConnectionState.Closed)
                                Command.Connection.Open();
                            data = Command.ExecuteReader();
                            data.Read();
                            break;
                        }
                    }

                    for (int i = 0; i < comboSlujitel.Items.Count; i++)
                    {
                        if (Convert.ToString((string)data["sreg"])
                            == comboSlujitel.Items[i].ToString().Substring(0, comboSlujitel.Items[i].ToString().IndexOf('.')))
                        {
                            comboSlujitel.SelectedIndex = i;
                            break;
                        }
                    }

                    for (int i = 0; i < comboSklad.Items.Count; i++)
                    {
                        // The warehouse is not stored on the offer itself; it is taken from the
                        // first stored line, and this query runs once for each combo item it is
                        // compared with.
                        if (DataManip.SelectString("select first 1 sk.reg_number from oferti_list ol, skaldove sk where oferti_fk = '"
                            + (long)data["pk"] + "' and ol.skaldove_fk = sk.pk") == comboSklad.Items[i].ToString().Substring(0, comboSklad.Items[i].ToString().IndexOf('.')))
                        {
                            comboSklad.SelectedIndex = i;
                            break;
                        }
                    }

                    for (int i = 0; i < comboRabMqsto.Items.Count; i++)
                    {
                        if (Convert.ToString((string)data["rreg"])
                            == comboRabMqsto.Items[i].ToString().Substring(0, comboRabMqsto.Items[i].ToString().IndexOf('.')))
                        {
                            comboRabMqsto.SelectedIndex = i;
                            break;
                        }
                    }

                    // textNomer already holds the stored offer number, so this finds the offer's
                    // saved total currency.
                    string val =  DataManip.SelectString("select v.iniciali from valuti v, oferti o where o.valuti_fk = v.pk and o.pk = '" + textNomer.Text + "'");

                    for (int i = 0; i < comboObshtoValuta.Items.Count; i++)
                    {
                        if (comboObshtoValuta.Items[i].ToString() == val)
                        {
                            comboObshtoValuta.SelectedIndex = i;
                            break;
                        }
                    }
                    // The payment deadline comes from the second header query.
                    dateDeadLinePick.Value = (DateTime)data["kraen_srok_plashtane"];
                    int l = 0;
                    data.Close();
                    // A separate command object reads the lines, so its reader stays open while
                    // Command is used for other queries. Only lines with is_del '0' are read,
                    // which skips those a later save marked as replaced.
                    OdbcDataReader inData = new OdbcCommand("", con) { CommandText = "select ol.pk dost_list, s.reg_number, s.pk stoka, s.ime stoka_ime, ol.kolichestvo, "
                        + "sm.pk merna_ed, m.iniciali merna_iniciali, ol.ed_cena, ol.otstypka_procent "
                        + ", ol.dds_procent, ol.ed_cena_dds, ol.cena, ol.cena_dds, ol.cena_otstypka, "
                        + "ol.cena_otstypka_dds, v.pk valuta, v.iniciali valuta_iniciali "
                        + "from oferti_list ol, kontragenti k, oferti o, stoki s, "
                        + "stoki_merni_ed sm, merni_edinici m, valuti v where "
                        + "oferti_fk = '" + GlobalVars.Oferti.staraOfertaPK + "' and o.kontragenti_fk = k.pk and "
                        + "ol.oferti_fk = o.pk and ol.stoki_merni_ed_fk = sm.pk and ol.valuti_fk = v.pk and "
                        + "sm.merni_edinici_fk = m.pk and ol.stoki_fk = s.pk and ol.is_del = '0' " }.ExecuteReader();

                    while (inData.Read())
                    {
                        //Записва стоките от таблицата в масива
                        prodStoki[prodStokiCount].stoka_fk = (long)inData["stoka"];
                        // The casts assume the driver returns float for the percent columns and
                        // double for the amounts. sklad_fk and serialNumber are not filled on this
                        // path, so a later save writes an empty serial number.
                        prodStoki[prodStokiCount].stoka_ime = (string)inData["stoka_ime"];
                        prodStoki[prodStokiCount].merna_ed_fk = (long)inData["merna_ed"];
                        prodStoki[prodStokiCount].merna_ed = (string)inData["merna_iniciali"];
                        prodStoki[prodStokiCount].ed_cena = (double)inData["ed_cena"];
                        prodStoki[prodStokiCount].ed_cena_dds = (double)inData["ed_cena_dds"];
                        prodStoki[prodStokiCount].to_procent = (float)inData["otstypka_procent"];
                        prodStoki[prodStokiCount].cena_to = (double)inData["cena_otstypka"];
                        prodStoki[prodStokiCount].cena_dds_to = (double)inData["cena_otstypka_dds"];
                        prodStoki[prodStokiCount].kolichestvo = (double)inData["kolichestvo"];
                        prodStoki[prodStokiCount].dds_procent = (float)inData["dds_procent"];
                        prodStoki[prodStokiCount].valuta = (string)inData["valuta_iniciali"];
                        prodStoki[prodStokiCount].cena = (double)inData["cena"];
                        prodStoki[prodStokiCount].cena_dds = (double)inData["cena_dds"];
                        //Добавя редът
                        dataGridView.Rows.Add(null, prodStoki[prodStokiCount].kolichestvo, null, conv.doubleToMoney(prodStoki[prodStokiCount].ed_cena, 2),
                            prodStoki[prodStokiCount].dds_procent + "%", conv.doubleToMoney(prodStoki[prodStokiCount].ed_cena_dds, 2), null,
                            prodStoki[prodStokiCount].to_procent, conv.doubleToMoney(prodStoki[prodStokiCount].cena, 2), 
                            conv.doubleToMoney(prodStoki[prodStokiCount].cena_dds, 2), conv.doubleToMoney(prodStoki[prodStokiCount].cena_to, 2),
                            conv.doubleToMoney(prodStoki[prodStokiCount].cena_dds_to, 2));
                        data.Close();
                        data.Close();
                        //Задава нова комбо клетка за стоки във новият ред
                        DataGridViewComboBoxCell combo = new DataGridViewComboBoxCell();
                        // A loaded row's goods cell offers only its own good, while rows added
                        // through buttonAdd_Click offer the full goods list.
                        combo.Items.Add((string)inData["reg_number"] + ". " + (string)inData["stoka_ime"]);
                        //Mono вмъква клетката, дадена на Cells[i], вместо да замени старата, затова старата се маха първо
                        dataGridView.Rows[dataGridView.Rows.Count - 1].Cells.RemoveAt(0);
                        dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[0] = combo;
                        // The value is set after the cell is placed in the row, and it is one of
                        // the cell's items.
                        combo.Value = (string)inData["reg_number"] + ". " + (string)inData["stoka_ime"];
                        //Задава нова комбо клетка за валути във новият ред
                        combo = new DataGridViewComboBoxCell();
                        combo.Items.Add(prodStoki[prodStokiCount].valuta);
                        dataGridView.Rows[dataGridView.Rows.Count - 1].Cells.RemoveAt(6);
                        dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[6] = combo;
                        combo.Value = prodStoki[prodStokiCount].valuta;
                        data.Close();
                        //Задава нова комбо клетка за мерна единица във новият ред
                        combo = new DataGridViewComboBoxCell();
                        combo.Items.Add(prodStoki[prodStokiCount].merna_ed);
                        dataGridView.Rows[dataGridView.Rows.Count - 1].Cells.RemoveAt(2);
                        dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[2] = combo;
                        combo.Value = prodStoki[prodStokiCount].merna_ed;
                        // Incremented after the row is built, so the entry index and the grid row
                        // index stay equal.
                        prodStokiCount++;
                    }
                    Command.Connection.Close();
                    // Totals are shown in the offer's saved currency; this also selects that
                    // currency in comboObshtoValuta.
                    izchisliCeni(val);
                    // A loaded offer counts as saved, which enables payment, invoicing, printing
                    // and sale creation.
                    zapazena = true;
                }
                catch (Exception Except)
                {
                    MessageBox.Show(Except.Message, "Garrimex софт грешка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            } //КРАЙ НА ЗАРЕЖДАНЕ НА СЪЩЕСТВУВАЩА ОФЕРТА
            // From here on, user edits in the grid recompute their lines.
            allowDGVchange = true;
        }

        /// <summary>
        /// Handler for the workplace combo. It enables the goods combo once all five header combos
        /// have a selection; none of these five handlers disables it.
        /// </summary>
        private void comboBox5_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboKontragent.SelectedIndex > -1 && comboMagazin.SelectedIndex > -1 && comboSlujitel.SelectedIndex > -1 && comboSklad.SelectedIndex > -1 && comboRabMqsto.SelectedIndex > -1)
                comboStoki.Enabled = true;
        }

        /// <summary>
        /// Turns the entry row (goods, quantity, unit, prices, VAT, currency, discount) into one
        /// grid row plus one prodStoki entry, then refreshes the totals.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            try
            {
                //Проверка на празни полета
                if (textKolichestvo.Text == "") textKolichestvo.Text = "1";
                // Blank quantity becomes 1 and blank net price becomes 0. After this textEdCena is
                // never empty, so the net price drives the calculation below.
                if (textEdCena.Text == "") textEdCena.Text = "0";
                // With no currency chosen, the first listed currency is used.
                if (comboValuti.SelectedIndex == -1 && comboValuti.Items.Count >= 1) comboValuti.SelectedIndex = 0;
                //Валутна замяна но само при първият ред
                if (dataGridView.Rows.Count == 0)
                {
                    // The first line decides the total currency. Both currency combos were filled
                    // in the same order, so copying the index selects the same currency.
                    glValuta = comboValuti.Text;
                    comboObshtoValuta.SelectedIndex = comboValuti.SelectedIndex;
                }
                else if (comboObshtoValuta.SelectedIndex != comboValuti.SelectedIndex && 
                    DataManip.SelectInt("select count(*) from valutni_kursove a, " +
                        "valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk" +
                        " and b.iniciali = '" + comboValuti.Text + "'" +
                        " and c.iniciali ='" + comboObshtoValuta.Text + "'and a.data = '" + dateTime.Text + "' and a.is_del = '0'" +
                        " and b.is_del = '0' and c.is_del = '0'") == 0 && DataManip.SelectInt("select count(*) from valutni_kursove a, " +
                        "valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk" +
                        " and c.iniciali = '" + comboValuti.Text + "'" +
                        " and b.iniciali ='" + comboObshtoValuta.Text + "'and a.data = '" + dateTime.Text + "' and a.is_del = '0'" +
                        " and b.is_del = '0' and c.is_del = '0'") == 0)
                {
                    // The line currency differs from the total currency and no rate exists in
                    // either direction for the offer date. OfertaValKursoveZadai is opened with
                    // both currency keys, the workplace number and the target currency, and this
                    // form is disabled until formEnable runs on close. The line is still added
                    // below in the same click.
                    GlobalVars.Oferti.val1 = DataManip.SelectInt64("select pk from valuti where iniciali = '" + comboObshtoValuta.Text + "'");
                    GlobalVars.Oferti.val2 = DataManip.SelectInt64("select pk from valuti where iniciali = '" + comboValuti.Text + "'");
                    // The workplace number is the text after the first '.' of items like "3. 12";
                    // the leading space is accepted by Convert.ToInt64, giving 12.
                    GlobalVars.Oferti.rabMqstoNomer = Convert.ToInt64(comboRabMqsto.Text.Substring(comboRabMqsto.Text.IndexOf(". ") + 1));
                    GlobalVars.Oferti.valIzchisli = comboObshtoValuta.Text;
                    OfertaValKursoveZadai frm = new OfertaValKursoveZadai();
                    frm.Show();
                    frm.FormClosed += new FormClosedEventHandler(formEnable);
                    this.Enabled = false;
                }

                // All required inputs present; otherwise the else branch shows one message for
                // each missing field.
                if (comboStoki.Text != "" && textKolichestvo.Text != "" && comboMerniEd.Text != ""
                    && (textEdCena.Text != "" || textEd_cena_dds.Text != "") && textDDSprocent.Text != ""
                    && comboValuti.Text != "")
                {
                    // Quantity must be numeric, at least one of the two unit prices numeric, and
                    // VAT and discount numeric or empty.
                    if (RegExChecks.isStrNumber(textKolichestvo.Text) && (RegExChecks.isStrNumber(textEdCena.Text) ||
                        RegExChecks.isStrNumber(textEd_cena_dds.Text)) && (RegExChecks.isStrNumber(textDDSprocent.Text) ||
                        textDDSprocent.Text == "") && (RegExChecks.isStrNumber(textTO.Text) || textTO.Text == ""))
                    {
                        double ed_cena, ed_cena_dds, cena, cena_dds;
                        if (textEdCena.Text != "")
                        {
                            // Net to gross: 10 at 20% gives 10 + 10 * 20 / 100 = 12. Rounding to
                            // 13 decimals trims floating-point noise without affecting the
                            // two-decimal display.
                            ed_cena = Math.Round(conv.stringToDouble(textEdCena.Text), 13);
                            ed_cena_dds = Math.Round(ed_cena + ed_cena * conv.stringToDouble(textDDSprocent.Text.ToString()) / 100, 13);
                        }
                        else
                        {
                            ed_cena_dds = Math.Round(conv.stringToDouble(textEd_cena_dds.Text), 13);
                            // Gross to net: 100 * 12 / (100 + 20) = 10.
                            ed_cena = Math.Round((100 * ed_cena_dds) / (100 + conv.stringToDouble(textDDSprocent.Text)), 13);
                        }
                        // Line totals: unit prices times quantity, for example 10 * 3 = 30 and 12
                        // * 3 = 36.
                        cena = Math.Round(ed_cena * conv.stringToDouble(textKolichestvo.Text), 13);
                        cena_dds = Math.Round(ed_cena_dds * conv.stringToDouble(textKolichestvo.Text), 13);
                        double procent;
                        double cena_t, cena_dds_t;
                        // No discount: the discounted totals equal the plain totals and the
                        // percent is stored as 0.
                        if (textTO.Text == "")
                        {
                            procent = 0;
                            cena_t = Math.Round(cena, 13);
                            cena_dds_t = Math.Round(cena_dds, 13);
                        }
                        else
                        {
                            procent = conv.stringToDouble(textTO.Text);
                            // Discount taken off both totals: 30 at 5% gives 28.5 and 36 gives
                            // 34.2. These two values are not rounded like the others.
                            cena_t = cena - cena * conv.stringToDouble(textTO.Text) / 100;
                            cena_dds_t = cena_dds - cena_dds * conv.stringToDouble(textTO.Text) / 100;
                        }

                        //Въвежда в масива нова стока
                        prodStoki[prodStokiCount].stoka_ime = comboStoki.Text.Substring(comboStoki.Text.IndexOf(". "));
                        // The registration number is the combo text before the first ". ", with
                        // single quotes doubled before it goes into the SQL string.
                        prodStoki[prodStokiCount].stoka_fk = DataManip.SelectInt64("select pk from stoki where reg_number = '"
                            + comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")).Replace("'", "''") + "'");
                        prodStoki[prodStokiCount].sklad_fk = DataManip.SelectInt64("select pk from skaldove where reg_number = '"
                            + comboSklad.Text.Substring(0, comboSklad.Text.IndexOf(". ")) + "'");
                        prodStoki[prodStokiCount].kolichestvo = conv.stringToDouble(textKolichestvo.Text);
                        prodStoki[prodStokiCount].merna_ed = comboMerniEd.Text;
                        // The unit link is found by unit initials and is_del only.
                        prodStoki[prodStokiCount].merna_ed_fk = DataManip.SelectInt64("select sm.pk from merni_edinici m, stoki_merni_ed sm" +
                            " where sm.merni_edinici_fk = m.pk and m.iniciali = '" + comboMerniEd.Text + "' and sm.is_del = '0'");
                        prodStoki[prodStokiCount].ed_cena = ed_cena;
                        prodStoki[prodStokiCount].ed_cena_dds = ed_cena_dds;
                        prodStoki[prodStokiCount].dds_procent = (float)conv.stringToDouble(textDDSprocent.Text);
                        prodStoki[prodStokiCount].cena = cena;
                        prodStoki[prodStokiCount].cena_dds = cena_dds;
                        prodStoki[prodStokiCount].cena_to = cena_t;
                        prodStoki[prodStokiCount].cena_dds_to = cena_dds_t;
                        prodStoki[prodStokiCount].to_procent = procent;
                        // The count is raised before the grid row exists, so the new entry's index
                        // equals the index the row will get.
                        prodStokiCount++;

                        //Добавя ред; Mono вдига CellValueChanged за всяка клетка още в Rows.Add, преди редът да е попълнен
                        allowDGVchange = false;
                        // Values follow the designer column order: goods, quantity, unit, net unit
                        // price, VAT%, gross unit price, currency, TO%, net, gross, net after
                        // discount, gross after discount; the serial number cell stays empty. The
                        // three combo columns get null here and receive their own combo cells
                        // below.
                        dataGridView.Rows.Add(null, textKolichestvo.Text, null, conv.doubleToMoney(ed_cena, 2), textDDSprocent.Text + "%", conv.doubleToMoney(ed_cena_dds, 2),
                            null, textTO.Text, conv.doubleToMoney(cena, 2), conv.doubleToMoney(cena_dds, 2), conv.doubleToMoney(cena_t, 2), conv.doubleToMoney(cena_dds_t, 2));

                        // Still null only if the grid already had rows when no first-line currency
                        // had been recorded.
                        if (glValuta == null) glValuta = comboValuti.SelectedItem.ToString();
                        //Вмъква най - нова клетка за валута във последният ред
                        DataGridViewComboBoxCell combo = new DataGridViewComboBoxCell();
                        // The currency cell lists every currency, so the user can later change the
                        // line currency in the grid, which is handled by case 6 of
                        // dataGridView_CellValueChanged.
                        Command.CommandText = "select iniciali, pk from valuti where is_del = '0'";
                        Command.Connection.Open();
                        OdbcDataReader data = Command.ExecuteReader();
                        while (data.Read())
                            combo.Items.Add((string)data["iniciali"]);
                        //Mono вмъква клетката, дадена на Cells[i], вместо да замени старата, затова старата се маха първо
                        dataGridView.Rows[dataGridView.Rows.Count - 1].Cells.RemoveAt(dataGridView.Columns["valuta"].Index);
                        dataGridView.Rows[dataGridView.Rows.Count - 1].Cells["valuta"] = combo;
                        // The cell starts on the currency chosen in the entry row.
                        combo.Value = comboValuti.Items[comboValuti.SelectedIndex];
                        data.Close();
                        //Вмъква най - нова клетка за мерна единица във последният ред
                        combo = new DataGridViewComboBoxCell();
                        // The unit cell lists only the units linked to this good.
                        Command.CommandText = "Select a.iniciali ini from merni_edinici a, stoki_merni_ed b,"
                            + " stoki c where b.merni_edinici_fk = a.pk and b.stoki_fk = c.pk and c.reg_number ='"
                            + comboStoki.SelectedItem.ToString().Substring(0, comboStoki.SelectedItem.ToString().IndexOf(". ")) + "' order by c.ime asc";
                        data = Command.ExecuteReader();
                        while (data.Read())
                            combo.Items.Add((string)data["ini"]);
                        dataGridView.Rows[dataGridView.Rows.Count - 1].Cells.RemoveAt(dataGridView.Columns["merna_edinica"].Index);
                        dataGridView.Rows[dataGridView.Rows.Count - 1].Cells["merna_edinica"] = combo;
                        combo.Value = comboMerniEd.Items[comboMerniEd.SelectedIndex];
                        data.Close();
                        //Вмъква най - нова клетка за стока във последният ред
                        combo = new DataGridViewComboBoxCell();
                        // The goods cell lists every undeleted good as "reg_number. name", the
                        // same format comboStoki uses, so the selected item matches one of them.
                        Command.CommandText = "Select reg_number||'. '||ime stoka from stoki where is_del = '0'";
                        data = Command.ExecuteReader();
                        while (data.Read())
                            combo.Items.Add((string)data["stoka"]);
                        dataGridView.Rows[dataGridView.Rows.Count - 1].Cells.RemoveAt(0);
                        dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[0] = combo;
                        combo.Value = comboStoki.Items[comboStoki.SelectedIndex];
                        data.Close();
                        Command.Connection.Close();
                        // The guard is lifted only after all cells are placed, and the totals are
                        // then rebuilt in the total currency.
                        allowDGVchange = true;
                        izchisliCeni(comboObshtoValuta.Text);
                        // Focus goes back to the barcode box, ready for the next scan.
                        textBox1.Focus();
                    }
                    else if (!RegExChecks.isStrNumber(textKolichestvo.Text))
                    {
                        MessageBox.Show("Стойността за количеството е неправилна");
                    }
                    else if (!RegExChecks.isStrNumber(textEdCena.Text) && textEdCena.Text != "")
                    {
                        MessageBox.Show("Стойността за единичната цена без ДДС Ви е грешна. Моля въведете цяло или дробно число.", "Garrimex софт",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else if (!RegExChecks.isStrNumber(textEd_cena_dds.Text) && textEd_cena_dds.Text != "")
                    {
                        MessageBox.Show("Стойността за единичната цена с ДДС Ви е грешна. Моля въведете цяло или дробно число.", 
                            "Garrimex софт", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else if (!RegExChecks.isStrNumber(textDDSprocent.Text))
                    {
                        MessageBox.Show("Стойността за ДДС, която сте въвели е грешна. Моля въведете цяло или дробно число.", "Garrimex софт",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else if (!RegExChecks.isStrNumber(textTO.Text) && textTO.Text != "")
                    {
                        MessageBox.Show("Стойността за търговстка отстъпка, която сте въвели е грешна. Моля въведете цяло или дробно число.", 
                            "Garrimex софт", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    if (comboStoki.Text == "")
                        MessageBox.Show("Моля въведете стока.");
                    if (textKolichestvo.Text == "")
                        MessageBox.Show("Моля въведете количеството на стоката.");
                    if (comboMerniEd.Text == "")
                        MessageBox.Show("Моля въведете мерни единици.");
                    if (textEdCena.Text == "" && textEd_cena_dds.Text == "")
                        MessageBox.Show("Моля задайте цена на стоката.");
                    if (textDDSprocent.Text == "")
                        MessageBox.Show("Въведете стойността на ДДСто.");
                    if (comboValuti.Text == "")
                        MessageBox.Show("Моля въведете количеството на стоката.");
                }
            }
            catch (Exception Except)
            {
                MessageBox.Show(Except.Message, "Garrimex ERP",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void comboStoki_SelectedIndexChanged_OLD(object sender, EventArgs e)
        {
            try
            {
                if (Command.Connection.State == ConnectionState.Closed)
                    Command.Connection.Open();

                this.Text = "Нова оферта номер: " + textNomer.Text + " - " + comboStoki.Text;
                long pk = 0;
                Command.CommandText = "Select a.iniciali ini from merni_edinici a, stoki_merni_ed b,"
                        + " stoki c where b.merni_edinici_fk = a.pk and a.is_del = '0' and b.is_del = '0' and b.stoki_fk = c.pk and c.reg_number ='"
                        + comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")) + "' order by c.ime";
                OdbcDataReader data = Command.ExecuteReader();
                comboMerniEd.Items.Clear();
                data.Close();
                if (comboMerniEd.Items.Count == 1) comboMerniEd.SelectedIndex = 0;
                if (comboValuti.Items.Count == 1) comboValuti.SelectedIndex = 0;

                if (comboMerniEd.SelectedIndex > -1)
                {
                    // Four price sources are joined with union all: shop and counterparty, shop
                    // only, counterparty only, and neither. Price type 2 and deleted rows are
                    // excluded, and data.Read takes whichever row the database returns first.
                    Command.CommandText = "select c.pk, c.cena, v.iniciali from stoki a, stoki_merni_ed b, ceni c, kontragenti d, magazini m, valuti v"
                            + " where c.ceni_vid_fk <> '2' and c.valuti_fk = v.pk and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and c.kontragenti_fk = d.pk and "
                            + "c.magazini_fk = m.pk and m.reg_number = '" + comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". ")) + "' and d.reg_number = '" + comboKontragent.Text.Substring(0, comboKontragent.SelectedItem.ToString().IndexOf('.')) + "' and a.reg_number = '"
                            + comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")) + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0' and d.is_del = '0' union all select c.pk, c.cena, v.iniciali from stoki a, stoki_merni_ed b, ceni c, "
                            + "magazini m, valuti v where c.kontragenti_fk is null and c.ceni_vid_fk <> '2' and c.valuti_fk = v.pk and b.stoki_fk = a.pk and "
                            + "c.stoki_merni_ed_fk = b.pk and c.magazini_fk = m.pk and m.reg_number = '" + comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". ")) + "' and a.reg_number = '"
                            + comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")) + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0' and m.is_del = '0' union all select c.pk, c.cena, v.iniciali from stoki a, stoki_merni_ed b, ceni c,"
                            + " kontragenti d, valuti v where c.magazini_fk is null and c.ceni_vid_fk <> '2' and c.valuti_fk = v.pk and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and c.kontragenti_fk = d.pk and "
                            + "d.reg_number = '" + comboKontragent.Text.Substring(0, comboKontragent.SelectedItem.ToString().IndexOf('.')) + "' and a.reg_number = '"
                            + comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")) + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0' and d.is_del = '0' union all select c.pk, c.cena, v.iniciali from stoki a, stoki_merni_ed b, ceni c, "
                            + "valuti v where c.magazini_fk is null and c.kontragenti_fk is null and c.ceni_vid_fk <> '2' and c.valuti_fk = v.pk and b.stoki_fk = a.pk and "
                            + "c.stoki_merni_ed_fk = b.pk and a.reg_number = '"
                            + comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")) + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'";

                    data = Command.ExecuteReader();
                    if (data.Read())
                    {
                        // Older price loader. The unit combo is emptied and the reader closed
                        // without reading it, so the price query below runs only if a unit stays
                        // selected.
                        textEdCena.Text = Convert.ToString((double)data["cena"]);
                        pk = (long)data["pk"];
                        for (int i = 0; i < comboValuti.Items.Count; i++)
                        {
                            if (comboValuti.Items[i].ToString() == (string)data["iniciali"])
                            {
                                comboValuti.SelectedIndex = i;
                                break;
                            }
                        }
                    }
                    else
                    {
                        textEdCena.Text = "";
                    }
                }
                else
                {
                    textEd_cena_dds.Text = "";
                    textEdCena.Text = "";
                }
                data.Close();
                // VAT defaults to 20 when the company info row has a VAT number other than empty
                // or the marker "няма", and to 0 otherwise; with no company info row the field is
                // left alone.
                Command.CommandText = "select count(*) from nasha_firma_info";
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
            catch (Exception Except)
            {
                MessageBox.Show(Except.Message, "Garrimex ERP",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void OfertaForm_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the layout tied to the window size: grid width is the form width minus 33 and
            // its height the form height minus 307; the buttons sit 154 pixels from the right
            // edge. A form 1000 pixels wide gets a 967-pixel grid and buttons at x 846.
            dataGridView.Size = new Size(Size.Width - 33, Size.Height - 307);
            buttonSave.Location = new Point(Size.Width - 154, 6);
            buttonPay.Location = new Point(Size.Width - 154, 48);
            panel.Size = new Size(Size.Width - 16, 91);
            // The bottom panel is moved to 149 pixels above the form's lower edge and made 16
            // pixels narrower than the form.
            panel.Location = new Point(0, Size.Height - 149);
        }

        private void comboKontragent_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same readiness check as the other header combos: all five selections enable the
            // goods combo.
            if (comboKontragent.SelectedIndex > -1 && comboMagazin.SelectedIndex > -1 && comboSlujitel.SelectedIndex > -1 && comboSklad.SelectedIndex > -1 && comboRabMqsto.SelectedIndex > -1)
                comboStoki.Enabled = true;
        }

        private void comboStoki_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter picks the first item whose text contains what was typed, anywhere and
            // case-sensitively. Setting SelectedIndex loads units, price and discount before the
            // optional automatic add reads them.
            if (comboStoki.Text != "" && e.KeyCode == Keys.Return)
            {
                for (int i = 0; i < comboStoki.Items.Count; i++)
                {
                    if (comboStoki.Items[i].ToString().IndexOf(comboStoki.Text) >= 0)
                    {
                        comboStoki.SelectedIndex = i;
                        if (checkDobavi.Checked)
                        {
                            buttonAdd_Click(null, null);
                        }
                        break;
                    }
                }
            }
            // F1 opens the goods browser, as it does from the barcode box.
            if (e.KeyCode == Keys.F1)
            {
                stokiToolStripMenuItem_Click(null, null);
            }
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            try
            {
                // The array entry is removed before the grid row, because both use
                // CurrentRow.Index; removing the row first would move CurrentRow to another row.
                if (dataGridView.Rows.Count > 0)
                {
                    deleteRow(dataGridView.CurrentRow.Index);
                    //Изтрива реда от dataGridView-то
                    dataGridView.Rows.RemoveAt(dataGridView.CurrentRow.Index);
                    // Totals are rebuilt in the total currency after the removal.
                    izchisliCeni(comboObshtoValuta.Text);
                }
                else
                {
                    // With an empty grid there is nothing to remove; the totals are just shown as
                    // zero.
                    textSmetka.Text = "0.00";
                    textSmetkaDDS.Text = "0.00";
                    textTyrgOtstypka.Text = "0.00";
                    textStoinostDDS.Text = "0.00";
                    labelTotal.Text = "Общо 0.00" + comboObshtoValuta.Text;
                }
            }
            catch (Exception Except)
            {
                MessageBox.Show(Except.Message, "Garrimex ERP",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Saving needs a number, all five header selections and at least one line;
                // otherwise the click does nothing and shows no message.
                if (textNomer.Text != "" && comboKontragent.Text != "" && comboMagazin.Text != "" && comboSlujitel.Text != "" &&
                    comboSklad.Text != "" && comboRabMqsto.Text != "" && dataGridView.Rows.Count > 0)
                {
                    long smetki_fk;
                    String smetki_fk_reg_number;
                    // A new offer inserts new rows; a stored one updates its header and replaces
                    // its lines.
                    if (GlobalVars.Oferti.nova)
                    {
                        // The account row (smetki) is created first, because the offer row stores
                        // its key in its last column. Its key is also kept in
                        // GlobalVars.Prodajbi.smetki_fk.
                        smetki_fk = DataManip.pkGen("smetki");
                        smetki_fk_reg_number = DataManip.regGen("smetki");
                        GlobalVars.Prodajbi.smetki_fk = smetki_fk;
                        // Positional insert, so the value order must follow the table's column
                        // order: key, '0', registration number, payable total, date, '0', deadline
                        // and total currency key.
                        DataManip.EditRecord("insert into smetki values ('" + smetki_fk + "', '0', '" + smetki_fk_reg_number + "', '"
                            + conv.doubleToString(obshto) + "', '" + dateTime.Text + "', '0', '" + dateDeadLinePick.Text + "', '"
                            + DataManip.SelectInt64("select pk from valuti where iniciali = '" + comboObshtoValuta.Text + "'") + "')");

                        string time = DateTime.Now.ToString("HH:mm:ss");
                        string registratorNomer = DataManip.regGen("oferti");
                        // The user key is looked up by the login name kept in GlobalVars; the
                        // result is cast straight to long.
                        Command.CommandText = "select pk from potrebiteli where \"USER\" = '" + GlobalVars.potrebiteli.UserName + "'";
                        if (Command.Connection.State == ConnectionState.Closed)
                            Command.Connection.Open();
                        long potrebiteli_fk = (long)Command.ExecuteScalar();

                        short valutaPromqna;
                        // The checkbox state is stored in the offer row as 1 or 0.
                        if (checkZapazi.Checked)
                            valutaPromqna = 1;
                        else
                            valutaPromqna = 0;

                        // The real key replaces the number shown since loading, so textNomer
                        // matches the stored offer from here on.
                        long ofertaPK = DataManip.pkGen("oferti");
                        textNomer.Text = Convert.ToString(ofertaPK);

                        Command.CommandText = "insert into oferti values ('" + ofertaPK + "', '0', '"
                            + registratorNomer + "', '" + dateTime.Text + "', '" + time + "', '"
                            + DataManip.SelectInt64("select pk from kontragenti where reg_number = '" + comboKontragent.Text.Substring(0, comboKontragent.Text.IndexOf(". ")) + "'") + "', '"
                            + DataManip.SelectInt64("select pk from magazini where reg_number = '" + comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". ")) + "'") + "', " 
                            + "null, '" + dateValidnaDo.Text + "', '" + dateValidnaOt.Text + "', '1', '" + valutaPromqna + "', "
                            + "null, '" + 0 + "', '" + conv.doubleToString(smetkaTO) + "', '" + conv.doubleToString(obshto) + "', '" 
                            + DataManip.SelectInt64("select pk from valuti where iniciali = '" + comboObshtoValuta.Text + "'")
                            + "', '" + dateDeadLinePick.Text + "', '0', '" + conv.doubleToString(dds) + "', '"
                            + Convert.ToString(potrebiteli_fk) + "', '"
                            + DataManip.SelectInt64("select pk from slujiteli where reg_number = '" + comboSlujitel.Text.Substring(0, comboSlujitel.Text.IndexOf(". ")) + "'") + "', '"
                            + DataManip.SelectInt64("select pk from rabotni_mesta where reg_number = '" + comboRabMqsto.Text.Substring(0, comboRabMqsto.Text.IndexOf(". ")) + "'")
                            + "', '20', '" + smetki_fk + "')";
                        // ExecuteScalar is used here only to run the insert.
                        Command.ExecuteScalar();
                        //Втора таблица
                        for (int i = 0; i < dataGridView.Rows.Count; i++)
                        {
                            // Each line gets its own key and registration number. The loop runs
                            // over the grid rows and reads prodStoki at the same index. The unit
                            // link is found from the good's key and the unit initials in the row's
                            // unit cell, and the currency key from its currency cell.
                            long pk = DataManip.pkGen("oferti_list");
                            string reg_number = DataManip.regGen("oferti_list");
                            Command.CommandText = "select sme.pk from merni_edinici me, stoki_merni_ed sme where sme.stoki_fk = '"
                                + prodStoki[i].stoka_fk + "' and me.iniciali = '"
                                + dataGridView.Rows[i].Cells["merna_edinica"].Value.ToString()
                                + "' and sme.merni_edinici_fk = me.pk";
                            long stoki_merni_ed_fk = Convert.ToInt64(Command.ExecuteScalar().ToString());

                            Command.CommandText = "select pk from valuti where iniciali = '" +
                                dataGridView.Rows[i].Cells["valuta"].Value.ToString() + "'";
                            long val = Convert.ToInt64(Command.ExecuteScalar().ToString());

                            String to;
                            if (dataGridView.Rows[i].Cells["TO"].Value.ToString() == "")
                                to = "0";
                            else
                                to = dataGridView.Rows[i].Cells["TO"].Value.ToString();
                            // Line columns in insert order: key, '0', registration number, offer
                            // key, good, warehouse, quantity, unit link, net unit price, '0',
                            // gross unit price, VAT%, net total, gross total, a fixed note, serial
                            // number, currency, discount%, discounted net and discounted gross.
                            string CommandText = "insert into oferti_list values ('" + pk + "', '0', '" + reg_number + "', '" + ofertaPK + "', '" +
                            +prodStoki[i].stoka_fk + "', '" +
                            +DataManip.SelectInt64("select pk from skaldove where reg_number = '" + comboSklad.Text.Substring(0, comboSklad.Text.IndexOf(". ")) + "'") + "', '"
                            + conv.doubleToString(prodStoki[i].kolichestvo) + "', '" + stoki_merni_ed_fk + "', '" + conv.doubleToString(prodStoki[i].ed_cena) + "', '0', '"
                            + conv.doubleToString(prodStoki[i].ed_cena_dds) + "', '" + 
                            conv.doubleToString(prodStoki[i].dds_procent) + "', '"
                            + conv.doubleToString(prodStoki[i].cena) + "', '" + conv.doubleToString(prodStoki[i].cena_dds) + "', 'Няма забележка', '"
                            + (prodStoki[i].serialNumber ?? "").Replace("'", "''") + "', '" + val + "', '"
                            + conv.doubleToString(prodStoki[i].to_procent) + "', '" + conv.doubleToString(prodStoki[i].cena_to) 
                            + "', '" + conv.doubleToString(prodStoki[i].cena_dds_to) + "')";

                            Command.CommandText = CommandText;
                            Command.ExecuteScalar();
                        }
                        if (Command.Connection.State == ConnectionState.Open)
                            Command.Connection.Close();
                        // After a first save the form behaves as a stored offer: the next save
                        // takes the update branch and the payment and print actions are allowed.
                        zapazena = true;
                        GlobalVars.Oferti.nova = false;
                        GlobalVars.Oferti.ofertaPK = ofertaPK;
                        MessageBox.Show("Офертата е запазена успешно.", "FENNEREL Soft");
                        // File.CreateText overwrites the defaults file with the current header
                        // selections and the four kept settings, in the marker/value pairs
                        // OfertaForm_Load reads.
                        StreamWriter sw = File.CreateText(AppDomain.CurrentDomain.BaseDirectory + @"conf\Nomenclatures.fennerel");
                        sw.WriteLine("-Kontragent");
                        sw.WriteLine(comboKontragent.Text.Substring(0, comboKontragent.Text.IndexOf(". ")));
                        sw.WriteLine("-Magazin");
                        sw.WriteLine(comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". ")));
                        sw.WriteLine("-Slujitel");
                        sw.WriteLine(comboSlujitel.Text.Substring(0, comboSlujitel.Text.IndexOf(". ")));
                        sw.WriteLine("-Sklad");
                        sw.WriteLine(comboSklad.Text.Substring(0, comboSklad.Text.IndexOf(". ")));
                        sw.WriteLine("-Rab. Mqsto");
                        sw.WriteLine(comboRabMqsto.Text.Substring(0, comboRabMqsto.Text.IndexOf(". ")));
                        sw.WriteLine("-Zaredi Stoki");
                        sw.WriteLine(GlobalVars.Nomenclaturi.ZarediStoki);
                        sw.WriteLine("-Auto Add");
                        sw.WriteLine(GlobalVars.Nomenclaturi.AutoAdd);
                        sw.WriteLine("-Drehi Info");
                        sw.WriteLine(GlobalVars.Nomenclaturi.DrehiInfo);
                        sw.WriteLine("-Vid Prodajba");
                        sw.WriteLine(GlobalVars.Nomenclaturi.VidProdajba);
                        sw.Close();
                        // Yes opens a new blank offer form and closes this one; No keeps this
                        // offer open.
                        switch (MessageBox.Show("Бихте ли искали да създадете нова оферта?", "FENNEREL Soft", MessageBoxButtons.YesNo))
                        {
                            case DialogResult.Yes:
                                GlobalVars.Oferti.nova = true;
                                OfertaForm frm = new OfertaForm();
                                frm.Show();
                                GlobalVars.mainVars.pokajiMain = false;
                                this.Close();
                                break;
                            case DialogResult.No:
                                break;
                        }
                    }
                    else
                    {
                        // The account row is found through the offer's smetki_fk and gets the new
                        // total, date, deadline and currency.
                        DataManip.EditRecord("update smetki set smetki_za_plashtane = '"
                            + conv.doubleToString(obshto) + "', data = '" + dateTime.Text + "', kraen_srok_plashtane = '"
                            + dateDeadLinePick.Text + "', valuti_fk = '"
                            + DataManip.SelectInt64("select pk from valuti where iniciali = '" + comboObshtoValuta.Text + "'")
                            + "' where pk = (select smetki_fk from oferti where pk = '" + textNomer.Text + "')");

                        string time = DateTime.Now.ToString("HH:mm:ss");
                        // The header is rewritten in place. smetka gets the discounted net,
                        // smetka_dds the payable total, and dds_procent the VAT amount text with
                        // decimal commas turned into dots.
                        DataManip.EditRecord("update oferti set data = '" + dateTime.Text + "', \"TIME\" = '" + time + "', kontragenti_fk = '"
                            + DataManip.SelectInt64("select pk from kontragenti where reg_number = '" + comboKontragent.Text.Substring(0, comboKontragent.Text.IndexOf(". ")) + "'")
                            + "', magazini_fk = '" + DataManip.SelectInt64("select pk from magazini where reg_number = '" + comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". ")) + "'")
                            + "', smetka = '" + conv.doubleToString(smetkaTO) + "', smetka_dds = '"
                            + conv.doubleToString(obshto) + "', dds_procent = '" + textStoinostDDS.Text.Replace(',', '.')
                            + "', valuti_fk = '" + DataManip.SelectInt64("select pk from valuti where iniciali = '" + comboObshtoValuta.Text + "'")
                            + "', kraen_srok_plashtane = '" + dateDeadLinePick.Text
                            + "', potrebiteli_fk = '" + DataManip.SelectInt64("select pk from potrebiteli where \"USER\" = '" + GlobalVars.potrebiteli.UserName + "'")
                            + "', rabotnici_fk = '" + DataManip.SelectInt64("select pk from slujiteli where reg_number = '" + comboSlujitel.Text.Substring(0, comboSlujitel.Text.IndexOf(". ")) + "'")
                            + "', rabotni_mesta_fk = '" + DataManip.SelectInt64("select pk from rabotni_mesta where reg_number = '" + comboRabMqsto.Text.Substring(0, comboRabMqsto.Text.IndexOf(". ")) + "'")
                            + "' where pk = '" + textNomer.Text + "'");
                        //Втора таблица
                        DataManip.EditRecord("update oferti_list set is_del = '1' where oferti_fk = '" + textNomer.Text + "'");
                        // All earlier lines were just marked is_del '1', and the current lines are
                        // inserted again with new keys, so every save of a stored offer adds a
                        // fresh set of rows; loading reads only undeleted rows.
                        for (int i = 0; i < prodStokiCount; i++)
                        {
                            long pk = DataManip.pkGen("oferti_list");
                            string reg_number = DataManip.regGen("oferti_list");
                            Command.CommandText = "select sme.pk from merni_edinici me, stoki_merni_ed sme where sme.stoki_fk = '"
                                + prodStoki[i].stoka_fk + "' and me.iniciali = '"
                                + dataGridView.Rows[i].Cells["merna_edinica"].Value.ToString()
                                + "' and sme.merni_edinici_fk = me.pk";
                            // The connection is opened and closed for every line around the two
                            // lookups on Command.
                            if (Command.Connection.State == ConnectionState.Closed)
                            {
                                Command.Connection.Open();
                            }
                            long stoki_merni_ed_fk = Convert.ToInt64(Command.ExecuteScalar().ToString());

                            Command.CommandText = "select pk from valuti where iniciali = '" +
                                dataGridView.Rows[i].Cells["valuta"].Value.ToString() + "'";
                            long val = Convert.ToInt64(Command.ExecuteScalar().ToString());
                            if (Command.Connection.State == ConnectionState.Open)
                            {
                                Command.Connection.Close();
                            }

                            String to;
                            if (dataGridView.Rows[i].Cells["TO"].Value.ToString() == "")
                                to = "0";
                            else
                                to = dataGridView.Rows[i].Cells["TO"].Value.ToString();

                            DataManip.EditRecord("insert into oferti_list values ('" + pk + "', '0', '" + reg_number + "', '" + textNomer.Text + "', '" +
                            +prodStoki[i].stoka_fk + "', '" +
                            +DataManip.SelectInt64("select pk from skaldove where reg_number = '" + comboSklad.Text.Substring(0, comboSklad.Text.IndexOf(". "))
                            + "'") + "', '" + conv.doubleToString(prodStoki[i].kolichestvo) + "', '" + stoki_merni_ed_fk
                            + "', '" + conv.doubleToString(prodStoki[i].ed_cena) + "', '0', '"
                            + conv.doubleToString(prodStoki[i].ed_cena_dds) + "', '" + 
                            conv.doubleToString(prodStoki[i].dds_procent) + "', '"
                            + conv.doubleToString(prodStoki[i].cena) + "', '" + conv.doubleToString(prodStoki[i].cena_dds) + "', 'Няма забележка', '"
                            + (prodStoki[i].serialNumber ?? "").Replace("'", "''") + "', '" + val + "', '"
                            + conv.doubleToString(prodStoki[i].to_procent) + "', '" + conv.doubleToString(prodStoki[i].cena_to) + "', '"
                            + conv.doubleToString(prodStoki[i].cena_dds_to) + "')");
                        }
                        MessageBox.Show("Промените към оферта " + textNomer.Text + " са запазена успешно.", "FENNEREL Soft");
                    }
                }
            }
            catch (Exception Except)
            {
                MessageBox.Show(Except.Message, "Garrimex ERP",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter in the barcode box runs a command, and only when a counterparty is
                // selected: "x5" sets the quantity to 5, "--3" removes row 3, "++" saves, "**"
                // saves if needed and opens payment, text containing "%%" searches goods names,
                // and any other text is tried as barcode, goods code and serial number before the
                // line is added.
                if (e.KeyChar == '\r' && comboKontragent.SelectedIndex > -1)
                {
                    if (textBox1.Text != "" && textBox1.Text.Substring(0, 1) == "x")
                    //Промяна на количеството при началото на опашката
                    {
                        // "x2.5" leaves "2.5" as the quantity for the next add; the box is cleared
                        // for the scan that follows.
                        textKolichestvo.Text = textBox1.Text.Substring(1);
                        textBox1.Text = "";
                    }
                    else if (textBox1.Text != "" && textBox1.Text.Length >= 2 && textBox1.Text.Substring(0, 2) == "--"
                        && RegExChecks.isStrInteger(textBox1.Text.Substring(2)) && Convert.ToInt32(textBox1.Text.Substring(2)) <= dataGridView.Rows.Count)
                    {
                        // Row numbers are 1-based: "--3" selects grid row index 2 and removes it.
                        // "--0" passes the range check, and Rows[-1] throws into the catch.
                        dataGridView.CurrentCell = dataGridView.Rows[Convert.ToInt32(textBox1.Text.Substring(2)) - 1].Cells[0];
                        buttonRemove_Click(null, null);
                    }
                    else if (textBox1.Text.Length >= 2 && textBox1.Text.Substring(0, 2) == "++")
                    {
                        buttonSave_Click(null, null);
                    }
                    else if (textBox1.Text.Length >= 2 && textBox1.Text.Substring(0, 2) == "**")
                    {
                        // Payment requires a stored offer, so an unsaved one is saved first.
                        if (!zapazena)
                            buttonSave_Click(null, null);
                        buttonPay_Click(null, null);
                    }
                    else if (textBox1.Text != "" && textBox1.Text.IndexOf("%%") >= 0)
                    //Търсене на стоки по име или част от име при началото на опашката
                    {
                        // Drops the first two characters, so "%%bolt" searches for "bolt"; the
                        // first item containing it is selected.
                        string search = textBox1.Text.Substring(2);
                        for (int i = 0; i < comboStoki.Items.Count; i++)
                        {
                            if (comboStoki.Items[i].ToString().Contains(search))
                            {
                                comboStoki.SelectedIndex = i;
                                break;
                            }
                        }
                    }
                    else if (textBox1.Text != "")
                    {
                        // Single quotes are doubled because the text goes straight into the three
                        // lookups.
                        string kod = textBox1.Text.Replace("'", "''");
                        // All three lookups run before a branch is chosen; barcode wins over goods
                        // code, and goods code over serial number.
                        String stoka = DataManip.SelectString("select a.reg_number from stoki a, barkod b, " +
                                "stoki_merni_ed c where b.stoki_merni_ed_fk = c.pk and " +
                                "c.stoki_fk = a.pk and b.barkod = '" + kod + "' and a.is_del = '0' and b.is_del = '0'");
                        String stoka2 = DataManip.SelectString("select s.reg_number from stoki s where s.kod = '" + kod + "' and s.kod <> '' and s.is_del = 0");
                        String stoka3 = DataManip.SelectString("select s.reg_number from stoki s, serial_nums sn where sn.stoki_fk = s.pk and sn.ser_pravila = '" + kod + "' and sn.is_del = 0");
                        if (stoka != null)//Търсене на стоки по баркод - при началото на опашката
                        {                        
                            for (int i = 0; i < comboStoki.Items.Count; i++)
                            {
                                // The barcode result is a registration number, compared with the
                                // text before the first ". " of each item.
                                string stoka_kod = comboStoki.Items[i].ToString().Substring(0, comboStoki.Items[i].ToString().IndexOf(". "));
                                if (stoka_kod == stoka)
                                {
                                    comboStoki.SelectedIndex = i;
                                    textBox1.Text = "";
                                    break;
                                }
                            }
                        }
                        else if (stoka2 != null)//Търсене по код на стока при началото на опашката
                        {
                            FindInData.FindStoka find = new FindInData.FindStoka();
                            // The goods-code branch compares the whole item text with the value
                            // FindStoka.byKod returns.
                            string polucheno = find.byKod(textBox1.Text);

                            for (int i = 0; i < comboStoki.Items.Count; i++)
                            {
                                string stoka_kod = comboStoki.Items[i].ToString();
                                if (stoka_kod == polucheno)
                                {
                                    comboStoki.SelectedIndex = i;
                                    textBox1.Text = "";
                                    break;
                                }
                            }
                        }
                        else if (stoka3 != null) //Търсене по сериен номер при началото на опашката
                        {
                            for (int i = 0; i < comboStoki.Items.Count; i++)
                            {
                                if (comboStoki.Items[i].ToString().Substring(0, comboStoki.Items[i].ToString().IndexOf(". ")) == stoka3)
                                {
                                    comboStoki.SelectedIndex = i;
                                    break;
                                }
                            }
                        }
                        // buttonAdd_Click runs for every non-command scan, using whatever good
                        // comboStoki holds after the lookups; quantity defaults to 1.
                        if (textKolichestvo.Text == "") textKolichestvo.Text = "1";
                        buttonAdd_Click(null, null);
                    }
                    else
                    {
                    }
                }
                else
                {
                    // Only a missing counterparty is reported; any other key without a
                    // counterparty passes silently.
                    if (comboKontragent.SelectedIndex == -1)
                    {
                        MessageBox.Show("Моля изберете контрагент!", "Garrimex ERP",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception Except)
            {
                MessageBox.Show(Except.Message, "Garrimex ERP",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void comboObshtoValuta_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the total currency re-converts every line; with no lines there is nothing
            // to sum.
            if (dataGridView.Rows.Count > 0)
                izchisliCeni(comboObshtoValuta.Text);
        }

        private void buttonPay_Click(object sender, EventArgs e)
        {
            try
            {
                // Payment needs a stored offer whose platena flag is still 0.
                if (zapazena)
                {
                    if (DataManip.SelectInt16("select platena from oferti where pk = '"
                    + textNomer.Text + "'") == 0)
                    {
                        // The payment form is constructed before the GlobalVars values below are
                        // set, so only its code that runs after construction sees them. The
                        // offer's stored smetka_dds is the payable total written at save time.
                        OfertaPlashtaForm frm = new OfertaPlashtaForm(this);
                        GlobalVars.Oferti.ofertaPK = Convert.ToInt64(textNomer.Text);
                        GlobalVars.Oferti.magaziniFK = DataManip.SelectInt64("select pk from magazini where reg_number = '" + comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". ")) + "'");
                        GlobalVars.Oferti.valuta = DataManip.SelectInt64("select pk from valuti where iniciali ='" + comboObshtoValuta.Text + "'");
                        GlobalVars.Oferti.smetka = DataManip.SelectDouble("select smetka_dds from oferti where pk = '" + textNomer.Text + "'");
                        GlobalVars.Oferti.smetki_fk = DataManip.SelectInt64("select smetki_fk from oferti where pk = '" + textNomer.Text + "'");
                        frm.Show();
                        // This form stays disabled after the payment form opens.
                        this.Enabled = false;
                    }
                    else
                    {
                        MessageBox.Show("Цялата сума по офертата вече е платена.", "Garrimex софт",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    MessageBox.Show("Нужно е да запазите офертата преди да направите плащане.", "Garrimex софт",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception Except)
            {
                MessageBox.Show(Except.Message, "Garrimex ERP",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void comboMagazin_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Besides the readiness check, a shop change always reloads the workplaces of that
                // shop as "reg_number. workplace number", which drops any earlier workplace
                // selection.
                if (comboKontragent.SelectedIndex > -1 && comboMagazin.SelectedIndex > -1 && comboSlujitel.SelectedIndex > -1 && comboSklad.SelectedIndex > -1 && comboRabMqsto.SelectedIndex > -1)
                {
                    comboStoki.Enabled = true;
                }
                {
                    comboRabMqsto.Items.Clear();
                    if (Command.Connection.State == ConnectionState.Closed)
                        Command.Connection.Open();
                    Command.CommandText = "select reg_number||'. '||rab_mqsto_nomer ime from rabotni_mesta where magazini_fk = "
                        + "(select pk from magazini where reg_number = '" + comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf('.')) + "')";
                    OdbcDataReader data = Command.ExecuteReader();
                    while (data.Read())
                    {
                        comboRabMqsto.Items.Add((string)data["ime"]);
                    }
                    // The shared connection is closed here even when a caller opened it; callers
                    // that go on querying open it again.
                    if (Command.Connection.State == ConnectionState.Open)
                        Command.Connection.Close();
                    data.Close();
                }
            }
            catch (Exception Except)
            {
                MessageBox.Show(Except.Message, "Garrimex ERP",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void comboSlujitel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same readiness check as the other header combos.
            if (comboKontragent.SelectedIndex > -1 && comboMagazin.SelectedIndex > -1 && comboSlujitel.SelectedIndex > -1 && comboSklad.SelectedIndex > -1 && comboRabMqsto.SelectedIndex > -1)
                comboStoki.Enabled = true;
        }

        private void comboSklad_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same readiness check as the other header combos.
            if (comboKontragent.SelectedIndex > -1 && comboMagazin.SelectedIndex > -1 && comboSlujitel.SelectedIndex > -1 && comboSklad.SelectedIndex > -1 && comboRabMqsto.SelectedIndex > -1)
                comboStoki.Enabled = true;
        }

        private void newSaleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // After confirmation a fresh form is opened with nova set, takes over the
                // maximized state, and this form closes, dropping unsaved lines.
                if (MessageBox.Show("Сигурни ли сте, че искате да заредите нова оферта? Всяка незаписана информация по текущата ще се изтрие!", "Garrimex софт",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    GlobalVars.Oferti.nova = true;
                    OfertaForm frm = new OfertaForm();
                    frm.Show();
                    GlobalVars.mainVars.pokajiMain = false;
                    if (this.WindowState == FormWindowState.Maximized)
                        frm.WindowState = FormWindowState.Maximized;
                    this.Close();
                }
            }
            catch (Exception Except)
            {
                MessageBox.Show(Except.Message, "Garrimex ERP",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void loadSaleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // After confirmation the offer list form opens and this form closes.
                if (MessageBox.Show("Сигурни ли сте, че искате да заредите съществуваща оферта? Всяка незаписана информация по текущата ще се изтрие!", "Garrimex софт",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    GlobalVars.Oferti.nova = true;
                    SpravkaOferti frm = new SpravkaOferti();
                    frm.Show();
                    //Затваря се, а не се скрива: главната форма чака справката, а не скрита оферта
                    GlobalVars.mainVars.pokajiMain = false;
                    this.Close();
                }
            }
            catch (Exception Except)
            {
                MessageBox.Show(Except.Message, "Garrimex ERP",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void IzdFakturaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // No undeleted invoice linked to this offer's account yet: OfertaFaktInfForm
                // opens. Otherwise OfertaFaktForm opens. Both need a stored offer. The first else
                // pairs with the inner if (zapazena), and the second else with the invoice count
                // check.
                if(DataManip.SelectInt("select count(*) from fakturi where smetki_fk = (select smetki_fk from oferti where pk ='"+textNomer.Text+"') and is_del = '0'") == 0)
                if(zapazena) {
                    GlobalVars.OfertaFaktura.ofertaPK = Convert.ToInt64(textNomer.Text);
                    OfertaFaktInfForm frm = new OfertaFaktInfForm();
                    frm.Show();
                }
                else
                {
                    MessageBox.Show("Не можете да издадете фактура по незапазена оферта.", "Garrimex софт",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                if (zapazena)
                {
                    GlobalVars.OfertaFaktura.ofertaPK = Convert.ToInt64(textNomer.Text);
                    OfertaFaktForm frm = new OfertaFaktForm();
                    frm.Show();
                }
                else
                {
                    MessageBox.Show("Не можете да издадете фактура по незапазена оферта.", "Garrimex софт",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception Except)
            {
                MessageBox.Show(Except.Message, "Garrimex ERP",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Closes without asking, dropping unsaved changes.
            this.Close();
        }

        private void doneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Both the confirmation and a stored offer are needed. Declining, or an unsaved
                // offer, ends the handler with no message.
                if (MessageBox.Show("Сигурни ли сте, че искате да приключите офертата?", "Garrimex софт",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes && zapazena)
                {
                    // Only a fully paid offer (platena 1) can be closed; closing sets prikliuchena
                    // to 1 and locks the editing controls.
                    if (DataManip.SelectInt16("select platena from oferti where pk = '"
                    + textNomer.Text + "'") == 1)
                    {
                        DataManip.EditRecord("update oferti set prikliuchena = '1' where pk = '" + textNomer.Text + "'");
                        unLockProdajba(true);
                        labelDone.Text = "Приключена";
                        labelDone.ForeColor = Color.DarkRed;
                    }
                    else
                        MessageBox.Show("Офертата не е платена. Не можете да приключите неплатена оферта.", "Garrimex софт",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception Except)
            {
                MessageBox.Show(Except.Message, "Garrimex ERP",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void undoneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Reopening needs only confirmation; it clears prikliuchena and enables the
                // editing controls again.
                if (MessageBox.Show("Желаете ли да отключите офертата?", "Garrimex софт",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    DataManip.EditRecord("update oferti set prikliuchena = '0' where pk = '" + textNomer.Text + "'");
                    unLockProdajba(false);
                    labelDone.Text = "Неприключена";
                    labelDone.ForeColor = Color.DarkGreen;
                }
            }
            catch (Exception Except)
            {
                MessageBox.Show(Except.Message, "Garrimex ERP",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Recomputes one prodStoki entry after a user edit, rewrites the cells that depend on it,
        /// and rebuilds the totals. Invalid or empty input puts the previous value back.
        /// </summary>
        private void dataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Skips header-row events (index -1) and indexes outside the current rows.
                if (dataGridView.Rows.Count > e.RowIndex && e.RowIndex != -1)
                {
                    if (allowDGVchange)
                    {
                        // The guard is cleared before cells are rewritten, so those writes do not
                        // re-enter this handler; it is restored after the switch and in the catch.
                        allowDGVchange = false;
                        DostValKursoveZadai frm;
                        //Колона стока
                        switch (e.ColumnIndex)
                        {
                            case 0:
                                {
                                }
                                break;
                            //Колона количество
                            case 1:
                                {
                                    // Quantity edit: unit prices and discount stay, totals follow.
                                    // Quantity 4 with ed_cena 10, 20% VAT and 5% discount gives
                                    // 40, 48, 38 and 45.6.
                                    if (dataGridView.Rows[e.RowIndex].Cells[1].Value.ToString() != "" && RegExChecks.isStrNumber(dataGridView.Rows[e.RowIndex].Cells[1].Value.ToString()))
                                    {
                                        prodStoki[e.RowIndex].kolichestvo = conv.stringToDouble(dataGridView.Rows[e.RowIndex].Cells[1].Value.ToString());
                                        prodStoki[e.RowIndex].cena = prodStoki[e.RowIndex].ed_cena * prodStoki[e.RowIndex].kolichestvo;
                                        prodStoki[e.RowIndex].cena_dds = prodStoki[e.RowIndex].ed_cena_dds * prodStoki[e.RowIndex].kolichestvo;
                                        prodStoki[e.RowIndex].cena_to = prodStoki[e.RowIndex].cena - prodStoki[e.RowIndex].cena * prodStoki[e.RowIndex].to_procent / 100;
                                        prodStoki[e.RowIndex].cena_dds_to = prodStoki[e.RowIndex].cena_dds - prodStoki[e.RowIndex].cena_dds * prodStoki[e.RowIndex].to_procent / 100;
                                        dataGridView.Rows[e.RowIndex].Cells[8].Value = conv.doubleToMoney(prodStoki[e.RowIndex].cena, 2);
                                        dataGridView.Rows[e.RowIndex].Cells[9].Value = conv.doubleToMoney(prodStoki[e.RowIndex].cena_dds, 2);
                                        dataGridView.Rows[e.RowIndex].Cells[10].Value = conv.doubleToMoney(prodStoki[e.RowIndex].cena_to, 2);
                                        dataGridView.Rows[e.RowIndex].Cells[11].Value = conv.doubleToMoney(prodStoki[e.RowIndex].cena_dds_to, 2);
                                        // Totals are rebuilt in the edited row's currency, which
                                        // also moves comboObshtoValuta to that currency; every
                                        // case below does the same.
                                        izchisliCeni(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString());
                                    }
                                    else
                                    {
                                        // Invalid quantity: the stored quantity is written back.
                                        dataGridView.Rows[e.RowIndex].Cells[1].Value = prodStoki[e.RowIndex].kolichestvo;
                                    }
                                }
                                break;
                            //Колона мерна единица
                            case 2:
                                {
                                }
                                break;
                            //колона единична цена без ддс
                            case 3:
                                {
                                    // Net unit price edit: the gross unit price follows from the
                                    // VAT rate, then all four totals; the typed value is shown
                                    // again with two decimals.
                                    if (dataGridView.Rows[e.RowIndex].Cells[3].Value.ToString() != "" && RegExChecks.isStrNumber(dataGridView.Rows[e.RowIndex].Cells[3].Value.ToString()))
                                    {
                                        prodStoki[e.RowIndex].ed_cena = conv.stringToDouble(dataGridView.Rows[e.RowIndex].Cells[3].Value.ToString());
                                        prodStoki[e.RowIndex].ed_cena_dds = prodStoki[e.RowIndex].ed_cena + prodStoki[e.RowIndex].ed_cena * prodStoki[e.RowIndex].dds_procent / 100;
                                        prodStoki[e.RowIndex].cena = prodStoki[e.RowIndex].ed_cena * prodStoki[e.RowIndex].kolichestvo;
                                        prodStoki[e.RowIndex].cena_dds = prodStoki[e.RowIndex].ed_cena_dds * prodStoki[e.RowIndex].kolichestvo;
                                        prodStoki[e.RowIndex].cena_to = prodStoki[e.RowIndex].cena - prodStoki[e.RowIndex].cena * prodStoki[e.RowIndex].to_procent / 100;
                                        prodStoki[e.RowIndex].cena_dds_to = prodStoki[e.RowIndex].cena_dds - prodStoki[e.RowIndex].cena_dds * prodStoki[e.RowIndex].to_procent / 100;
                                        dataGridView.Rows[e.RowIndex].Cells[3].Value = conv.doubleToMoney(prodStoki[e.RowIndex].ed_cena, 2);
                                        dataGridView.Rows[e.RowIndex].Cells[5].Value = conv.doubleToMoney(prodStoki[e.RowIndex].ed_cena_dds, 2);
                                        dataGridView.Rows[e.RowIndex].Cells[8].Value = conv.doubleToMoney(prodStoki[e.RowIndex].cena, 2);
                                        dataGridView.Rows[e.RowIndex].Cells[9].Value = conv.doubleToMoney(prodStoki[e.RowIndex].cena_dds, 2);
                                        dataGridView.Rows[e.RowIndex].Cells[10].Value = conv.doubleToMoney(prodStoki[e.RowIndex].cena_to, 2);
                                        dataGridView.Rows[e.RowIndex].Cells[11].Value = conv.doubleToMoney(prodStoki[e.RowIndex].cena_dds_to, 2);
                                        izchisliCeni(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString());
                                    }
                                    else
                                    {
                                        dataGridView.Rows[e.RowIndex].Cells[3].Value = conv.doubleToMoney(prodStoki[e.RowIndex].ed_cena, 2);
                                    }
                                }
                                break;
                            //колона процент ддс
                            case 4:
                                {
                                    if (dataGridView.Rows[e.RowIndex].Cells[4].Value.ToString() != "" && RegExChecks.isStrNumber(dataGridView.Rows[e.RowIndex].Cells[4].Value.ToString()))
                                    {
                                        // VAT rate edit: the percent sign is stripped before
                                        // parsing. Only the gross side is recomputed; net prices
                                        // and net totals stay as they were.
                                        prodStoki[e.RowIndex].dds_procent = (float)conv.stringToDouble(dataGridView.Rows[e.RowIndex].Cells[4].Value.ToString().Replace('%', ' ').Trim());
                                        prodStoki[e.RowIndex].ed_cena_dds = prodStoki[e.RowIndex].ed_cena + prodStoki[e.RowIndex].dds_procent * prodStoki[e.RowIndex].ed_cena / 100;
                                        prodStoki[e.RowIndex].cena_dds = prodStoki[e.RowIndex].ed_cena_dds * prodStoki[e.RowIndex].kolichestvo;
                                        prodStoki[e.RowIndex].cena_dds_to = prodStoki[e.RowIndex].cena_dds - prodStoki[e.RowIndex].cena_dds * prodStoki[e.RowIndex].to_procent / 100;
                                        dataGridView.Rows[e.RowIndex].Cells[4].Value = prodStoki[e.RowIndex].dds_procent + "%";
                                        dataGridView.Rows[e.RowIndex].Cells[5].Value = conv.doubleToMoney(prodStoki[e.RowIndex].ed_cena_dds, 2);
                                        dataGridView.Rows[e.RowIndex].Cells[9].Value = conv.doubleToMoney(prodStoki[e.RowIndex].cena_dds, 2);
                                        dataGridView.Rows[e.RowIndex].Cells[11].Value = conv.doubleToMoney(prodStoki[e.RowIndex].cena_dds_to, 2);
                                        izchisliCeni(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString());
                                    }
                                    else
                                    {
                                        // On revert the rate is written without the percent sign.
                                        dataGridView.Rows[e.RowIndex].Cells[4].Value = prodStoki[e.RowIndex].dds_procent;
                                    }
                                }
                                break;
                            //колона единична цена с ддс
                            case 5:
                                {
                                    if (dataGridView.Rows[e.RowIndex].Cells[5].Value.ToString() != "" && RegExChecks.isStrNumber(dataGridView.Rows[e.RowIndex].Cells[5].Value.ToString()))
                                    {
                                        // Gross unit price edit: net = 100 * gross / (100 + VAT),
                                        // so 12 at 20% gives 10. The net unit cell gets the raw
                                        // double, not a two-decimal string.
                                        prodStoki[e.RowIndex].ed_cena_dds = conv.stringToDouble(dataGridView.Rows[e.RowIndex].Cells[5].Value.ToString());
                                        prodStoki[e.RowIndex].ed_cena = (100 * prodStoki[e.RowIndex].ed_cena_dds) / (100 + prodStoki[e.RowIndex].dds_procent);
                                        prodStoki[e.RowIndex].cena = prodStoki[e.RowIndex].ed_cena * prodStoki[e.RowIndex].kolichestvo;
                                        prodStoki[e.RowIndex].cena_dds = prodStoki[e.RowIndex].ed_cena_dds * prodStoki[e.RowIndex].kolichestvo;
                                        prodStoki[e.RowIndex].cena_to = prodStoki[e.RowIndex].cena - prodStoki[e.RowIndex].cena * prodStoki[e.RowIndex].to_procent / 100;
                                        prodStoki[e.RowIndex].cena_dds_to = prodStoki[e.RowIndex].cena_dds - prodStoki[e.RowIndex].cena_dds * prodStoki[e.RowIndex].to_procent / 100;
                                        dataGridView.Rows[e.RowIndex].Cells[3].Value = prodStoki[e.RowIndex].ed_cena;
                                        dataGridView.Rows[e.RowIndex].Cells[5].Value = conv.doubleToMoney(prodStoki[e.RowIndex].ed_cena_dds, 2);
                                        dataGridView.Rows[e.RowIndex].Cells[8].Value = conv.doubleToMoney(prodStoki[e.RowIndex].cena, 2);
                                        dataGridView.Rows[e.RowIndex].Cells[9].Value = conv.doubleToMoney(prodStoki[e.RowIndex].cena_dds, 2);
                                        dataGridView.Rows[e.RowIndex].Cells[10].Value = conv.doubleToMoney(prodStoki[e.RowIndex].cena_to, 2);
                                        dataGridView.Rows[e.RowIndex].Cells[11].Value = conv.doubleToMoney(prodStoki[e.RowIndex].cena_dds_to, 2);
                                        izchisliCeni(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString());
                                    }
                                    else
                                    {
                                        dataGridView.Rows[e.RowIndex].Cells[5].Value = conv.doubleToMoney(prodStoki[e.RowIndex].ed_cena_dds, 2);
                                    }
                                }
                                break;
                            //колона валута
                            case 6:
                                {
                                    // Currency edit: if the new currency has no rate to the total
                                    // currency in either direction for the offer date,
                                    // DostValKursoveZadai opens with values passed through
                                    // GlobalVars.Dostavki, and this form is disabled until
                                    // formEnable runs.
                                    if (dataGridView.Rows.Count == 0)
                                    {
                                        glValuta = comboValuti.Text;
                                        comboObshtoValuta.SelectedIndex = comboValuti.SelectedIndex;
                                    }
                                    else if (comboObshtoValuta.Text != dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString() && 
                                        DataManip.SelectInt("select count(*) from valutni_kursove a, " +
                                            "valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk" +
                                            " and b.iniciali = '" + dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString() + "'" +
                                            " and c.iniciali ='" + comboObshtoValuta.Text + "'and a.data = '" + dateTime.Text + "' and a.is_del = '0'" +
                                            " and b.is_del = '0' and c.is_del = '0'") == 0 && DataManip.SelectInt("select count(*) from valutni_kursove a, " +
                                                "valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk" +
                                                " and c.iniciali = '" + dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString() + "'" +
                                                " and b.iniciali ='" + comboObshtoValuta.Text + "'and a.data = '" + dateTime.Text + "' and a.is_del = '0'" +
                                                " and b.is_del = '0' and c.is_del = '0'") == 0)
                                    {
                                        GlobalVars.Dostavki.val1 = DataManip.SelectInt64("select pk from valuti where iniciali = '" + comboObshtoValuta.Text + "'");
                                        GlobalVars.Dostavki.val2 = DataManip.SelectInt64("select pk from valuti where iniciali = '" + dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString() + "'");
                                        GlobalVars.Dostavki.rabMqstoNomer = Convert.ToInt64(comboRabMqsto.Text.Substring(comboRabMqsto.Text.IndexOf(". ") + 1));
                                        GlobalVars.Dostavki.valIzchisli = comboObshtoValuta.Text;
                                        frm = new DostValKursoveZadai();
                                        frm.Show();
                                        this.Enabled = false;
                                        frm.FormClosed += new FormClosedEventHandler(formEnable);
                                    }
                                    // Totals are then shown in the row's new currency.
                                    izchisliCeni(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString());
                                }
                                break;
                            case 7:
                                {
                                    if (dataGridView.Rows[e.RowIndex].Cells[7].Value.ToString() != "" && RegExChecks.isStrNumber(dataGridView.Rows[e.RowIndex].Cells[7].Value.ToString()))
                                    {
                                        // Discount percent edit: only the two discounted totals
                                        // change. 30 and 36 at 10% become 27 and 32.4.
                                        prodStoki[e.RowIndex].to_procent = conv.stringToDouble(dataGridView.Rows[e.RowIndex].Cells[7].Value.ToString().Replace('%', ' ').Trim());
                                        prodStoki[e.RowIndex].cena_to = prodStoki[e.RowIndex].cena - prodStoki[e.RowIndex].cena * prodStoki[e.RowIndex].to_procent / 100;
                                        prodStoki[e.RowIndex].cena_dds_to = prodStoki[e.RowIndex].cena_dds - prodStoki[e.RowIndex].cena_dds * prodStoki[e.RowIndex].to_procent / 100;
                                        dataGridView.Rows[e.RowIndex].Cells[10].Value = conv.doubleToMoney(prodStoki[e.RowIndex].cena_to, 2);
                                        dataGridView.Rows[e.RowIndex].Cells[11].Value = conv.doubleToMoney(prodStoki[e.RowIndex].cena_dds_to, 2);
                                        izchisliCeni(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString());
                                    }
                                    else
                                    {
                                        // On revert the stored percent is written back with a
                                        // percent sign.
                                        double x = prodStoki[e.RowIndex].to_procent;
                                        dataGridView.Rows[e.RowIndex].Cells[7].Value = conv.doubleToString(x) + "%";
                                    }
                                }
                                break;
                            case 8:
                                {
                                    if (dataGridView.Rows[e.RowIndex].Cells[8].Value.ToString() != "" && RegExChecks.isStrNumber(dataGridView.Rows[e.RowIndex].Cells[8].Value.ToString()))
                                    {
                                        // Net total edit: unit price = total / quantity, then the
                                        // VAT and discount values follow. A quantity of 0 makes
                                        // ed_cena infinite or NaN, since double division does not
                                        // throw.
                                        prodStoki[e.RowIndex].cena = conv.stringToDouble(dataGridView.Rows[e.RowIndex].Cells[8].Value.ToString());
                                        prodStoki[e.RowIndex].ed_cena = prodStoki[e.RowIndex].cena / prodStoki[e.RowIndex].kolichestvo;
                                        prodStoki[e.RowIndex].ed_cena_dds = prodStoki[e.RowIndex].ed_cena + prodStoki[e.RowIndex].ed_cena * prodStoki[e.RowIndex].dds_procent / 100;
                                        prodStoki[e.RowIndex].cena_dds = prodStoki[e.RowIndex].ed_cena_dds * prodStoki[e.RowIndex].kolichestvo;
                                        prodStoki[e.RowIndex].cena_to = prodStoki[e.RowIndex].cena - prodStoki[e.RowIndex].cena * prodStoki[e.RowIndex].to_procent / 100;
                                        prodStoki[e.RowIndex].cena_dds_to = prodStoki[e.RowIndex].cena_dds - prodStoki[e.RowIndex].cena_dds * prodStoki[e.RowIndex].to_procent / 100;
                                        dataGridView.Rows[e.RowIndex].Cells[3].Value = conv.doubleToMoney(prodStoki[e.RowIndex].ed_cena, 2);
                                        dataGridView.Rows[e.RowIndex].Cells[5].Value = conv.doubleToMoney(prodStoki[e.RowIndex].ed_cena_dds, 2);
                                        dataGridView.Rows[e.RowIndex].Cells[8].Value = conv.doubleToMoney(prodStoki[e.RowIndex].cena, 2);
                                        dataGridView.Rows[e.RowIndex].Cells[9].Value = conv.doubleToMoney(prodStoki[e.RowIndex].cena_dds, 2);
                                        dataGridView.Rows[e.RowIndex].Cells[10].Value = conv.doubleToMoney(prodStoki[e.RowIndex].cena_to, 2);
                                        dataGridView.Rows[e.RowIndex].Cells[11].Value = conv.doubleToMoney(prodStoki[e.RowIndex].cena_dds_to, 2);
                                        izchisliCeni(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString());
                                    }
                                    else
                                    {
                                        dataGridView.Rows[e.RowIndex].Cells[8].Value = conv.doubleToMoney(prodStoki[e.RowIndex].cena, 2);
                                    }
                                }
                                break;
                            case 9:
                                {
                                    if (dataGridView.Rows[e.RowIndex].Cells[9].Value.ToString() != "" && RegExChecks.isStrNumber(dataGridView.Rows[e.RowIndex].Cells[9].Value.ToString()))
                                    {
                                        // Gross total edit: net total = 100 * 36 / (100 + 20) =
                                        // 30; with quantity 3 the unit prices become 10 and 12.
                                        prodStoki[e.RowIndex].cena_dds = conv.stringToDouble(dataGridView.Rows[e.RowIndex].Cells[9].Value.ToString());
                                        prodStoki[e.RowIndex].cena = (100 * prodStoki[e.RowIndex].cena_dds) / (100 + prodStoki[e.RowIndex].dds_procent);
                                        prodStoki[e.RowIndex].ed_cena = prodStoki[e.RowIndex].cena / prodStoki[e.RowIndex].kolichestvo;
                                        prodStoki[e.RowIndex].ed_cena_dds = prodStoki[e.RowIndex].cena_dds / prodStoki[e.RowIndex].kolichestvo;
                                        prodStoki[e.RowIndex].cena_to = prodStoki[e.RowIndex].cena - prodStoki[e.RowIndex].cena * prodStoki[e.RowIndex].to_procent / 100;
                                        prodStoki[e.RowIndex].cena_dds_to = prodStoki[e.RowIndex].cena_dds - prodStoki[e.RowIndex].cena_dds * prodStoki[e.RowIndex].to_procent / 100;
                                        dataGridView.Rows[e.RowIndex].Cells[9].Value = conv.doubleToMoney(prodStoki[e.RowIndex].cena_dds, 2);
                                        dataGridView.Rows[e.RowIndex].Cells[8].Value = conv.doubleToMoney(prodStoki[e.RowIndex].cena, 2);
                                        dataGridView.Rows[e.RowIndex].Cells[3].Value = conv.doubleToMoney(prodStoki[e.RowIndex].ed_cena, 2);
                                        dataGridView.Rows[e.RowIndex].Cells[5].Value = conv.doubleToMoney(prodStoki[e.RowIndex].ed_cena_dds, 2);
                                        dataGridView.Rows[e.RowIndex].Cells[10].Value = conv.doubleToMoney(prodStoki[e.RowIndex].cena_to, 2);
                                        dataGridView.Rows[e.RowIndex].Cells[11].Value = conv.doubleToMoney(prodStoki[e.RowIndex].cena_dds_to, 2);
                                        izchisliCeni(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString());
                                    }
                                    else
                                    {
                                        dataGridView.Rows[e.RowIndex].Cells[9].Value = conv.doubleToMoney(prodStoki[e.RowIndex].cena_dds, 2);
                                    }
                                }
                                break;
                            case 10:
                                {
                                    if (dataGridView.Rows[e.RowIndex].Cells[10].Value.ToString() != "" && RegExChecks.isStrNumber(dataGridView.Rows[e.RowIndex].Cells[10].Value.ToString()))
                                    {
                                        // Discounted net total edit: the undiscounted net is 100 *
                                        // 28.5 / (100 - 5) = 30, and the rest follows from it. A
                                        // 100% discount divides by zero and gives infinity.
                                        prodStoki[e.RowIndex].cena_to = conv.stringToDouble(dataGridView.Rows[e.RowIndex].Cells[10].Value.ToString());
                                        prodStoki[e.RowIndex].cena_dds_to = prodStoki[e.RowIndex].cena_to + prodStoki[e.RowIndex].dds_procent * prodStoki[e.RowIndex].cena_to / 100;
                                        prodStoki[e.RowIndex].cena = (100 * prodStoki[e.RowIndex].cena_to) / (100 - prodStoki[e.RowIndex].to_procent);
                                        prodStoki[e.RowIndex].ed_cena = prodStoki[e.RowIndex].cena / prodStoki[e.RowIndex].kolichestvo;
                                        prodStoki[e.RowIndex].ed_cena_dds = prodStoki[e.RowIndex].ed_cena + prodStoki[e.RowIndex].ed_cena * prodStoki[e.RowIndex].dds_procent / 100;
                                        prodStoki[e.RowIndex].cena_dds = prodStoki[e.RowIndex].ed_cena_dds * prodStoki[e.RowIndex].kolichestvo;
                                        dataGridView.Rows[e.RowIndex].Cells[10].Value = conv.doubleToMoney(prodStoki[e.RowIndex].cena_to, 2);
                                        dataGridView.Rows[e.RowIndex].Cells[11].Value = conv.doubleToMoney(prodStoki[e.RowIndex].cena_dds_to, 2);
                                        dataGridView.Rows[e.RowIndex].Cells[8].Value = conv.doubleToMoney(prodStoki[e.RowIndex].cena, 2);
                                        dataGridView.Rows[e.RowIndex].Cells[3].Value = conv.doubleToMoney(prodStoki[e.RowIndex].ed_cena, 2);
                                        dataGridView.Rows[e.RowIndex].Cells[5].Value = conv.doubleToMoney(prodStoki[e.RowIndex].ed_cena_dds, 2);
                                        dataGridView.Rows[e.RowIndex].Cells[9].Value = conv.doubleToMoney(prodStoki[e.RowIndex].cena_dds, 2);
                                        izchisliCeni(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString());
                                    }
                                    else
                                    {
                                        dataGridView.Rows[e.RowIndex].Cells[10].Value = conv.doubleToMoney(prodStoki[e.RowIndex].cena_to, 2);
                                    }
                                }
                                break;
                            case 11:
                                {
                                    if (dataGridView.Rows[e.RowIndex].Cells[11].Value.ToString() != "" && RegExChecks.isStrNumber(dataGridView.Rows[e.RowIndex].Cells[11].Value.ToString()))
                                    {
                                        // Discounted gross total edit: undo the discount, 100 *
                                        // 34.2 / 95 = 36, then the VAT, 100 * 36 / 120 = 30, then
                                        // the discounted net, 28.5, and the unit prices.
                                        prodStoki[e.RowIndex].cena_dds_to = conv.stringToDouble(dataGridView.Rows[e.RowIndex].Cells[11].Value.ToString());
                                        prodStoki[e.RowIndex].cena_dds = (100 * prodStoki[e.RowIndex].cena_dds_to) / (100 - prodStoki[e.RowIndex].to_procent);
                                        prodStoki[e.RowIndex].cena = (100 * prodStoki[e.RowIndex].cena_dds) / (100 + prodStoki[e.RowIndex].dds_procent);
                                        prodStoki[e.RowIndex].cena_to = prodStoki[e.RowIndex].cena - prodStoki[e.RowIndex].cena * prodStoki[e.RowIndex].to_procent / 100;
                                        prodStoki[e.RowIndex].ed_cena = prodStoki[e.RowIndex].cena / prodStoki[e.RowIndex].kolichestvo;
                                        prodStoki[e.RowIndex].ed_cena_dds = prodStoki[e.RowIndex].cena_dds / prodStoki[e.RowIndex].kolichestvo;
                                        dataGridView.Rows[e.RowIndex].Cells[11].Value = conv.doubleToMoney(prodStoki[e.RowIndex].cena_dds_to, 2);
                                        dataGridView.Rows[e.RowIndex].Cells[9].Value = conv.doubleToMoney(prodStoki[e.RowIndex].cena_dds, 2);
                                        dataGridView.Rows[e.RowIndex].Cells[8].Value = conv.doubleToMoney(prodStoki[e.RowIndex].cena, 2);
                                        dataGridView.Rows[e.RowIndex].Cells[10].Value = conv.doubleToMoney(prodStoki[e.RowIndex].cena_to, 2);
                                        dataGridView.Rows[e.RowIndex].Cells[3].Value = conv.doubleToMoney(prodStoki[e.RowIndex].ed_cena, 2);
                                        dataGridView.Rows[e.RowIndex].Cells[5].Value = conv.doubleToMoney(prodStoki[e.RowIndex].ed_cena_dds, 2);
                                        izchisliCeni(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString());
                                    }
                                    else
                                    {
                                        dataGridView.Rows[e.RowIndex].Cells[11].Value = conv.doubleToMoney(prodStoki[e.RowIndex].cena_dds_to, 2);
                                    }
                                }
                                break;
                            case 12:
                                // The serial number is stored as typed; saving doubles its quotes.
                                prodStoki[e.RowIndex].serialNumber = dataGridView.Rows[e.RowIndex].Cells[12].Value.ToString();
                                break;
                        }
                        allowDGVchange = true;
                    }
                }
            }
            catch (Exception Except)
            {
                // The guard is reset here too, so a failed edit does not stop later edits from
                // being processed.
                allowDGVchange = true;
                MessageBox.Show(Except.Message, "Garrimex ERP",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void CrystalPrintToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Printing needs a stored offer. The offer number and the counterparty key, as a
            // string, go to the print form through GlobalVars.OfertaFaktura.
            if (zapazena)
            {
                GlobalVars.OfertaFaktura.ofertaPK = Convert.ToInt64(textNomer.Text);
                GlobalVars.OfertaFaktura.Klient_PK = DataManip.ConvertPK.StringToPK(comboKontragent.Text).ToString();
                OfertaPrintInfoForm frm = new OfertaPrintInfoForm();
                frm.Show();
            }
            else
            {
                MessageBox.Show("Не можете да създадете форма за принтиране на оферта, ако тя не е запазена.", "Garrimex софт",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void prodajbaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The offer's account key links it to a sale: a prodajbi row with the same
                // smetki_fk means a sale already exists.
                long smetka_fk = DataManip.SelectInt64("select smetki_fk from oferti where pk = '" + textNomer.Text + "'");
                // A sale is created only for a stored offer, with no sale on its account yet,
                // after the user confirms; declining shows no message.
                if (zapazena && DataManip.SelectInt("select count(*) from prodajbi where smetki_fk = '" + smetka_fk + "'") == 0 && MessageBox.Show("Искате ли да създадете продажба по офертата и да я запишете в базата данни?", "Garrimex ERP",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    long prodajbi_fk = DataManip.pkGen("prodajbi");
                    long potrebiteli_fk = DataManip.SelectInt64("select pk from potrebiteli where \"USER\" = '" + GlobalVars.potrebiteli.UserName + "'");
                    // The sale header reuses the offer's account, totals, deadline, currency,
                    // employee and workplace, and is dated today; the column order must match the
                    // prodajbi table.
                    DataManip.EditRecord("insert into prodajbi values ('" + prodajbi_fk + "', '0', '"
                        + DataManip.regGen("prodajbi") + "', '" + DateTime.Today.ToString("dd.MM.yyyy") + "', '" + DateTime.Today.ToString("HH:mm:ss") + "', '"
                        + DataManip.SelectInt64("select pk from kontragenti where reg_number = '" + comboKontragent.Text.Substring(0, comboKontragent.Text.IndexOf(". ")) + "'")
                        + "', '" + DataManip.SelectInt64("select pk from magazini where reg_number = '"
                        + comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". ")) + "'") + "', " + "null, '0', '" + conv.doubleToString(smetkaTO) + "', '"
                        + conv.doubleToString(obshto) + "', '20', '" + textStoinostDDS.Text.Replace(',', '.') + "', '" 
                        + DataManip.SelectInt64("select pk from valuti where iniciali = '" + comboObshtoValuta.Text + "'") + "', '"
                        + dateDeadLinePick.Text + "', '0', '" + Convert.ToString(potrebiteli_fk) + "', '"
                        + DataManip.SelectInt64("select pk from slujiteli where reg_number = '" + comboSlujitel.Text.Substring(0, comboSlujitel.Text.IndexOf(". ")) + "'") + "', '"
                        + smetka_fk + "', '" + DataManip.SelectInt64("select pk from rabotni_mesta where reg_number = '" + comboRabMqsto.Text.Substring(0, comboRabMqsto.Text.IndexOf(". ")) + "'") + "')");

                    int i;
                    long stoki_merni_ed_fk;
                    // Each offer line is copied to prodajbi_list with the same prices, VAT,
                    // discount and serial number; the unit link and currency come from the grid
                    // cells at the same index.
                    for (i = 0; i < prodStokiCount; i++)
                    {
                        Command.CommandText = "select sme.pk from merni_edinici me, stoki_merni_ed sme where sme.stoki_fk = '"
                            + prodStoki[i].stoka_fk + "' and me.iniciali = '"
                            + dataGridView.Rows[i].Cells["merna_edinica"].Value.ToString()
                            + "' and sme.merni_edinici_fk = me.pk";
                        stoki_merni_ed_fk = DataManip.SelectInt64(Command.CommandText);
                        long val = DataManip.SelectInt64("select pk from valuti where iniciali = '" +
                                       dataGridView.Rows[i].Cells["valuta"].Value.ToString() + "'");
                        DataManip.EditRecord("insert into prodajbi_list values ('" + DataManip.pkGen("prodajbi_list") + "', '0', '" + DataManip.regGen("prodajbi_list")
                            + "', '" + prodajbi_fk + "', '" + prodStoki[i].stoka_fk + "', '"
                            + DataManip.SelectInt64("select pk from skaldove where reg_number = '" + comboSklad.Text.Substring(0, comboSklad.Text.IndexOf(". ")) + "'")
                            + "', '" + conv.doubleToString(prodStoki[i].kolichestvo) + "', '" + stoki_merni_ed_fk + "', '" + conv.doubleToString(prodStoki[i].ed_cena) 
                            + "', '0', '0', '" + conv.doubleToString(prodStoki[i].ed_cena_dds) + "', '" + conv.doubleToString(prodStoki[i].dds_procent)
                            + "', '" + conv.doubleToString(prodStoki[i].cena) + "', '" + conv.doubleToString(prodStoki[i].cena_dds)
                            + "', 'Няма забележка', '" + (prodStoki[i].serialNumber ?? "").Replace("'", "''")
                            + "', '" + val + "', '" + conv.doubleToString(prodStoki[i].to_procent) + "', '" + conv.doubleToString(prodStoki[i].cena_to) + "', '"
                            + conv.doubleToString(prodStoki[i].cena_dds_to) + "')");
                    }

                    // The new sale is opened in ProdajbaForm as a stored sale, and this offer form
                    // closes.
                    GlobalVars.Prodajbi.nova = false;
                    GlobalVars.Prodajbi.staraProdPK = prodajbi_fk;
                    ProdajbaForm frm = new ProdajbaForm();
                    frm.Show();
                    this.Close();
                }
                else if (!zapazena)
                {
                    MessageBox.Show("Офертата не е запазена. Не можете да създадете продажба по незапазена оферта.", "Garrimex софт",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (DataManip.SelectInt("select count(*) from prodajbi where smetki_fk = '" + smetka_fk + "'") > 0)
                {
                    MessageBox.Show("Вече съществува продажба по тази оферта.", "Garrimex софт",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception Except)
            {
                MessageBox.Show(Except.Message, "Garrimex ERP",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void comboMerniEd_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Runs only when the good has more than one unit; for a single unit
                // comboStoki_SelectedIndexChanged loads the price itself.
                if (comboMerniEd.SelectedIndex > -1 && comboMerniEd.Items.Count > 1)
                {
                    long pk = 0;
                    String kol;
                    // The quantity goes in with its decimal comma turned into a dot and quotes
                    // doubled; blank is passed as SQL null.
                    if (textKolichestvo.Text != "") kol = "'" + textKolichestvo.Text.Replace(",", ".").Replace("'", "''") + "'";
                    else kol = "null";

                    // The database function zaredi_cena takes the good, counterparty and shop
                    // keys, the unit initials and the quantity, and returns a price, its key and
                    // its currency initials.
                    Command.CommandText = "select * from zaredi_cena('" +
                                          DataManip.ConvertPK.StringToPK(comboStoki.Text) + "', '" +
                                          DataManip.ConvertPK.StringToPK(comboKontragent.Text) + "', '" +
                                          DataManip.ConvertPK.StringToPK(comboMagazin.Text) + "', '" +
                                          comboMerniEd.Text + "', " + kol + ");";
                    if (Command.Connection.State == ConnectionState.Closed)
                        Command.Connection.Open();
                    OdbcDataReader data = Command.ExecuteReader();

                    // A price row fills the net price and selects its currency; no row clears both
                    // price boxes.
                    if (data.Read())
                    {
                        textEdCena.Text = Convert.ToString((double)data["cena"]);
                        pk = (long)data["cena_pk"];
                        for (int i = 0; i < comboValuti.Items.Count; i++)
                        {
                            if (comboValuti.Items[i].ToString() == (string)data["valuta"])
                            {
                                comboValuti.SelectedIndex = i;
                                break;
                            }
                        }
                    }
                    else
                    {
                        textEd_cena_dds.Text = "";
                        textEdCena.Text = "";
                    }
                    data.Close();
                    Command.Connection.Close();
                }
            }
            catch (Exception Except)
            {
                MessageBox.Show(Except.Message, "Garrimex ERP",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            // Text starting with "=" turns PageDown and PageUp into a case-insensitive search
            // through the goods list, stepping from stokaIndex. Items a-bolt, nut, b-bolt with
            // "=bolt": PageDown selects 0, then 2, then wraps to 0.
            if (textBox1.Text.Length > 1 && textBox1.Text.Substring(0, 1) == "=")
            {
                if (e.KeyCode == Keys.Next)
                {
                    // Past the end, forward search restarts at the first item.
                    if (stokaIndex >= comboStoki.Items.Count)
                    {
                        stokaIndex = 0;
                    }
                    while (stokaIndex < comboStoki.Items.Count)
                    {

                        if (comboStoki.Items[stokaIndex].ToString().ToLower().Contains(textBox1.Text.Substring(1).ToLower()))
                        {
                            comboStoki.SelectedIndex = stokaIndex;
                            // The cursor moves past the match, so the next press continues after
                            // it; with no match it ends at the item count and the next press
                            // wraps.
                            stokaIndex++;
                            break;
                        }
                        stokaIndex++;
                    }
                }
                else if (e.KeyCode == Keys.Prior)
                {
                    // Out of range, backward search starts at the last item. Straight after a
                    // forward match on the last item, PageUp selects that same item again.
                    if (stokaIndex < 0 || stokaIndex >= comboStoki.Items.Count)
                    {
                        stokaIndex = comboStoki.Items.Count - 1;
                    }
                    while (stokaIndex >= 0)
                    {

                        if (comboStoki.Items[stokaIndex].ToString().ToLower().Contains(textBox1.Text.Substring(1).ToLower()))
                        {
                            comboStoki.SelectedIndex = stokaIndex;
                            stokaIndex--;
                            break;
                        }
                        stokaIndex--;
                    }
                }
            }
            else if (e.KeyCode == Keys.F1)
            {
                // F1 opens the goods browser, unless the text starts with "=".
                stokiToolStripMenuItem_Click(null, null);
            }
        }

        //In The Spravki Menu
        private void nameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The counterparty search form gets a reference to this form.
            OfertaFindKontrForm frm = new OfertaFindKontrForm(this);
            frm.Show();
        }

        //In The Spravki Menu
        private void ZameniToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The substitute-goods report needs a good, a warehouse, a counterparty and a
                // shop. Their keys go through GlobalVars.zamenki, and the good chosen there is
                // selected here by treeFormClosed when the report closes.
                if (comboStoki.SelectedIndex > -1 && comboSklad.SelectedIndex > -1 && comboKontragent.SelectedIndex > -1 && comboMagazin.SelectedIndex > -1)
                {
                    GlobalVars.zamenki.stoka = DataManip.ConvertPK.RegToPK(comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")));
                    GlobalVars.zamenki.sklad = DataManip.ConvertPK.RegToPK(comboSklad.Text.Substring(0, comboSklad.Text.IndexOf(". ")));
                    GlobalVars.zamenki.kontragent = DataManip.ConvertPK.RegToPK(comboKontragent.Text.Substring(0, comboKontragent.Text.IndexOf(". ")));
                    GlobalVars.zamenki.magazin = DataManip.ConvertPK.RegToPK(comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". ")));
                    ProdZamenqemiForm frm = new ProdZamenqemiForm();
                    frm.Show();
                    frm.FormClosed += new FormClosedEventHandler(treeFormClosed);
                }
            }
            catch (Exception Except)
            {
                MessageBox.Show(Except.Message, "Garrimex ERP",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //Метода за зареждане на стоки от събитията FormClosed и Validating на формата stoki
        private void stoki_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // After the goods browser closes, the list is rebuilt in name order as
                // "reg_number. name"; the autocomplete list is left as it was.
                comboStoki.Items.Clear();
                Command.CommandText = "Select ime, reg_number from stoki where is_del = '0' order by ime asc";
                if (Command.Connection.State == ConnectionState.Closed)
                {
                    Command.Connection.Open();
                }
                OdbcDataReader data = Command.ExecuteReader();
                while (data.Read())
                {
                    comboStoki.Items.Add(data["reg_number"] + ". " + data["ime"]);
                }
                Command.Connection.Close();
                // A good is selected only if GlobalVars.stoki.zaredi was set to true while the
                // browser was open; the quantity box then gets focus.
                if (GlobalVars.stoki.zaredi)
                {
                    for (int i = 0; i < comboStoki.Items.Count; i++)
                    {
                        if (comboStoki.Items[i].ToString() == GlobalVars.stoki.stoka)
                        {
                            comboStoki.SelectedIndex = i;
                            break;
                        }
                    }
                }
                textKolichestvo.Select();
            }
            catch (Exception Except)
            {
                // The shared connection is closed on failure as well.
                Command.Connection.Close();
                MessageBox.Show(Except.Message, "Garrimex ERP",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //In The Spravki Menu
        private void stokiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Tells the goods browser to show stock for the current warehouse and that it was
                // called from here.
                GlobalVars.stoki.nalichnosti = true;
                GlobalVars.stoki.sklad = comboSklad.Text;
                GlobalVars.Prodajbi.stokiCall = true;
                StokiForm frm = new StokiForm();
                frm.Show();
                // zaredi is cleared after Show, so stoki_FormClosed selects a good only if it is
                // set again while the browser is open.
                GlobalVars.stoki.zaredi = false;
                frm.FormClosed += new FormClosedEventHandler(stoki_FormClosed);
            }
            catch (Exception Except)
            {
                MessageBox.Show(Except.Message, "Garrimex ERP",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void textKolichestvo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the quantity box adds the line at once.
            if (e.KeyChar == '\r')
            {
                buttonAdd_Click(null, null);
            }
        }

        /// <summary>
        /// Main loader for a newly selected good: its units, the price for the counterparty, shop,
        /// unit and quantity, the trade discount, and the default VAT rate.
        /// </summary>
        private void comboStoki_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (Command.Connection.State == ConnectionState.Closed)
                    Command.Connection.Open();
                // The discount is cleared first, so the previous good's discount does not carry
                // over when none is found.
                textTO.Text = "";
                long pk = 0;
                Command.CommandText = "Select a.iniciali ini from merni_edinici a, stoki_merni_ed b,"
                        + " stoki c where b.merni_edinici_fk = a.pk and a.is_del = '0' and b.is_del = '0' and b.stoki_fk = c.pk and c.reg_number ='"
                        + comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")) + "' order by c.ime";
                OdbcDataReader data = Command.ExecuteReader();
                // Clearing the items resets the unit selection, which raises
                // comboMerniEd_SelectedIndexChanged with index -1, and that handler does nothing.
                comboMerniEd.Items.Clear();
                while (data.Read())
                    comboMerniEd.Items.Add((string)data["ini"]);
                data.Close();
                // With a single unit it is selected automatically;
                // comboMerniEd_SelectedIndexChanged then skips because the count is 1, so the
                // price is loaded below instead.
                if (comboMerniEd.Items.Count == 1) comboMerniEd.SelectedIndex = 0;
                if (comboValuti.Items.Count == 1) comboValuti.SelectedIndex = 0;

                String kol;
                if (textKolichestvo.Text != "") kol = "'" + textKolichestvo.Text.Replace(",", ".").Replace("'", "''") + "'";
                else kol = "null";

                if (Command.Connection.State == ConnectionState.Closed)
                    Command.Connection.Open();
                // Price and discount need a counterparty and a unit; without them only the VAT
                // default below is applied.
                if (comboKontragent.SelectedIndex > -1 && comboMerniEd.SelectedIndex > -1)
                {
                    // Same zaredi_cena call as in comboMerniEd_SelectedIndexChanged; the columns
                    // are read here under upper-case names.
                    Command.CommandText = "select * from zaredi_cena('" +
                                          DataManip.ConvertPK.StringToPK(comboStoki.Text) + "', '" +
                                          DataManip.ConvertPK.StringToPK(comboKontragent.Text) + "', '" +
                                          DataManip.ConvertPK.StringToPK(comboMagazin.Text) + "', '" +
                                          comboMerniEd.Text + "', " + kol +
                                          ");";
                    data = Command.ExecuteReader();
                    if (data.Read())
                    {
                        textEdCena.Text = Convert.ToString((double)data["CENA"]);
                        pk = (long)data["CENA_PK"];
                        for (int i = 0; i < comboValuti.Items.Count; i++)
                        {
                            if (comboValuti.Items[i].ToString() == (string)data["VALUTA"])
                            {
                                comboValuti.SelectedIndex = i;
                                break;
                            }
                        }
                    }
                    else
                    {
                        textEd_cena_dds.Text = "";
                        textEdCena.Text = "";
                    }


                    // A general discount stored for this counterparty becomes the first discount
                    // value.
                    if (DataManip.SelectInt(@"select count(*) from obshti_otstypki o, kontragenti k where
                            o.kontragenti_fk = k.pk and k.reg_number = '" + comboKontragent.Text.Substring(0, comboKontragent.Text.IndexOf(". ")) + @"' 
                            and o.is_del = '0'") > 0)
                    {
                        textTO.Text = conv.doubleToString(DataManip.SelectDouble(@"select o.to_procent from obshti_otstypki o, kontragenti k where
                            o.kontragenti_fk = k.pk and k.reg_number = '" + 
                            comboKontragent.Text.Substring(0, comboKontragent.Text.IndexOf(". ")) + @"' 
                            and o.is_del = '0'"));
                    }

                    // Command is replaced by a new command on the same connection; every handler
                    // uses this new object from now on.
                    Command = new OdbcCommand("", con);
                    // Looks for a general price of the good (no shop, no counterparty, price type
                    // not 2). If one exists, the select_to function, given its key and the shop
                    // and counterparty registration numbers, supplies the discount and replaces
                    // the general one.
                    Command.CommandText = "select c.pk from stoki a, stoki_merni_ed b, ceni c where" +
                        " c.magazini_fk is null and c.kontragenti_fk is null and c.ceni_vid_fk <> '2' and" +
                        " b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and a.reg_number = '"
                            + comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")) + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'";
                    if (Command.Connection.State == ConnectionState.Closed)
                        Command.Connection.Open();
                    OdbcDataReader temp = Command.ExecuteReader();
                    if (temp.Read()) pk = (long)temp["pk"];
                    temp.Close();
                    if (pk != 0)
                    {
                        textTO.Text = DataManip.SelectDouble("select * from select_to('" + pk + "', '" + 
                            DataManip.ConvertPK.StringToReg(comboMagazin.Text) + "', '" + 
                            DataManip.ConvertPK.StringToReg(comboKontragent.Text) + "')").ToString();
                        Command.Connection.Close();
                    }
                }
                if (Command.Connection.State == ConnectionState.Closed)
                    Command.Connection.Open();
                data.Close();
                // VAT defaults to 20 when the first undeleted company info row has a VAT number
                // that is neither empty nor "няма", and to 0 otherwise, including when no row
                // exists.
                Command.CommandText = "select first 1 dds_nomer from nasha_firma_info where is_del=0";
                data = Command.ExecuteReader();
                if (data.Read() && (string)data["dds_nomer"] != "няма" && (string)data["dds_nomer"] != "")
                    textDDSprocent.Text = "20";
                else
                    textDDSprocent.Text = "0";
                Command.Connection.Close();
            }
            catch (Exception Except)
            {
                MessageBox.Show(Except.Message, "Garrimex ERP",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void checkDobavi_CheckedChanged(object sender, EventArgs e)
        {
            // Copies the checkbox into GlobalVars.Nomenclaturi.AutoAdd; buttonSave_Click writes it
            // to the defaults file and comboStoki_KeyDown reads the checkbox itself.
            if (checkDobavi.CheckState == CheckState.Checked)
                GlobalVars.Nomenclaturi.AutoAdd = "1";
            else
                GlobalVars.Nomenclaturi.AutoAdd = "0";
        }

        private void dateTime_ValueChanged(object sender, EventArgs e)
        {

        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            
        }

        private void buttonSearch_Click(object sender, EventArgs e)
        {

        }

        private void сортирайСтокиПоИмеToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Rebuilds the goods list in name order. The autocomplete list is the shared
                // GlobalVars.mainVars.source, cleared and refilled with plain names.
                comboStoki.Items.Clear();
                GlobalVars.mainVars.source.Clear();
                if (Command.Connection.State == ConnectionState.Closed)
                    Command.Connection.Open();
                Command.CommandText = "select reg_number, ime from stoki where is_del = '0' order by ime asc";
                OdbcDataReader dataTemp = Command.ExecuteReader();
                while (dataTemp.Read())
                {
                    GlobalVars.mainVars.source.Add((string)dataTemp["ime"]);
                    comboStoki.Items.Add((string)dataTemp["reg_number"] + ". " + (string)dataTemp["ime"]);
                }
                comboStoki.AutoCompleteCustomSource = GlobalVars.mainVars.source;
                dataTemp.Close();
            }
            catch (Exception Except)
            {
                MessageBox.Show(Except.Message, "Garrimex ERP",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void сортирайСтокиПоКодToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Rebuilds the list in goods-code order as "reg_number. kod name", with
                // autocomplete on codes. Items still begin with "reg_number. ", so code that
                // splits on the first ". " keeps working.
                comboStoki.Items.Clear();
                GlobalVars.mainVars.source.Clear();
                if (Command.Connection.State == ConnectionState.Closed)
                    Command.Connection.Open();
                Command.CommandText = "select reg_number, kod, ime from stoki where is_del = '0' order by kod asc";
                OdbcDataReader dataTemp = Command.ExecuteReader();
                while (dataTemp.Read())
                {
                    GlobalVars.mainVars.source.Add((string)dataTemp["kod"]);
                    comboStoki.Items.Add((string)dataTemp["reg_number"] + ". " + (string)dataTemp["kod"] + " " + (string)dataTemp["ime"]);
                }
                comboStoki.AutoCompleteCustomSource = GlobalVars.mainVars.source;
                dataTemp.Close();
            }
            catch (Exception Except)
            {
                MessageBox.Show(Except.Message, "Garrimex ERP",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void стокиСToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Hands the offer number and the warehouse key to the report of goods with
            // insufficient stock and opens it.
            GlobalVars.OfertaFaktura.ofertaPK = Convert.ToInt64(textNomer.Text);
            GlobalVars.Oferti.sklad = DataManip.ConvertPK.StringToPK(comboSklad.Text);
            SpravkaOfertiNedostigForm frm = new SpravkaOfertiNedostigForm();
            frm.Show();
        }
    }
}
