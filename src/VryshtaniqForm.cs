/*
 * Lets a user record goods returned against one sale or delivery, or edit the lines of an existing
 * sale complaint. Load reads the GlobalVars.Vryshtaniq settings, fills the lookup combo boxes and
 * fills the source grid dataGridView1 with the lines of the sale or delivery; for an existing
 * complaint it also fills the return grid dataGridView2. The add and remove buttons keep
 * dataGridView2 rows and the reklamacii array in step by index, with reklamaciiCount as their
 * shared length, and save walks that array to write header and line rows over ODBC. Combo items
 * have the form "reg_number. name", and most lookups recover the register number by cutting the
 * text at the first ". ".
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.Odbc;
using System.Management;

namespace EvteLin
{
    public partial class VryshtaniqForm : Form
    {
        //############################################# Променливи, константи
        int reklamaciiCount = 0;            //Брой на реклапациите
        /// <summary>
        /// Key of the complaint header: copied from staraReklamPK when an existing complaint is
        /// edited, or set to the newly generated key when a new sale complaint is saved; the credit
        /// note menu item passes it on, and it stays 0 otherwise.
        /// </summary>
        public long reklamaciqPK = 0;       //Нова реклама или колекция
        /// <summary>
        /// 1 for a new complaint, 2 once Load finds GlobalVars.Vryshtaniq.nov_star set to 2; only
        /// the sale branch of save reads it to choose between inserting a new complaint and
        /// rewriting the old one.
        /// </summary>
        public short nov_star = 1;          //Дали е нова рекламация или е стара

        /// <summary>
        /// Slot i holds the data behind row i of dataGridView2, and only the first reklamaciiCount
        /// slots are live; the array has a fixed 100 slots, so index 100 raises
        /// IndexOutOfRangeException.
        /// </summary>
        vyrnati[] reklamacii = new vyrnati[100];    //Всяка редова рекламащия от съответната колекция
        /// <summary>
        /// Register number of the source line last picked by ButtonVyrniClick, read from column 0
        /// of dataGridView1; only that handler uses it.
        /// </summary>
        string reg_number = "";
        //############################################# Структури
        struct vyrnati
        {
            public long plPK;
            /// <summary>
            /// Goods key, filled by Load for stored lines and by ButtonAddClick only while editing
            /// an existing complaint; only the existing-complaint save branch writes it.
            /// </summary>
            public long stokaPK;
            /// <summary>
            /// Display text "reg_number. name" of the goods, filled only by Load.
            /// </summary>
            public string stoka;
            /// <summary>
            /// Returned quantity; save multiplies it by the unit prices of the matching source
            /// line.
            /// </summary>
            public double kolichestvo;
            /// <summary>
            /// Key of the unit of measure, found by its initials when a line is added.
            /// </summary>
            public long merniEd_fk;
            /// <summary>
            /// Key of the goods and unit pairing row; save uses it with the source document key to
            /// find the source line and its prices.
            /// </summary>
            public long stokiMedniEd;
            /// <summary>
            /// Unit initials as shown in the return grid.
            /// </summary>
            public string mernaEd;
            /// <summary>
            /// Serial number; save binds it to a "?" marker instead of putting it in the query
            /// text.
            /// </summary>
            public string serienNomer;
            /// <summary>
            /// Return reason; only the existing-complaint save branch writes it, as the second
            /// bound parameter.
            /// </summary>
            public string prichina;
            /// <summary>
            /// Warehouse key, 0 when the "Никой" entry of comboSklad was chosen.
            /// </summary>
            public long sklad_fk;
        }

        //############################################# Конструктор
        public VryshtaniqForm()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
        }

        /// <summary>
        /// Closes the gap left by removing slot Index by shifting every later live slot down by one
        /// and shrinking reklamaciiCount. With three slots and Index 0, slots 1 and 2 move to 0 and
        /// 1 and the count becomes 2; old slot 2 keeps a stale copy that now lies outside the
        /// count. A negative Index changes nothing.
        /// </summary>
        private void deleteRow(int Index)
        {
           
            if(Index >= 0)
            {
                // Stops one short of the count because each step reads slot a + 1.
                for (int a = Index; a < (reklamaciiCount - 1); a++)
                {
                    reklamacii[a] = reklamacii[a + 1];
                }
                reklamaciiCount--;
            }
        }

        /// <summary>
        /// Runs one insert on its own connection and binds values in order. ODBC matches parameters
        /// to "?" markers by position, so the generated names p0, p1 only need to be unique, and
        /// the values must follow the order of the markers in the query. A null value is sent as an
        /// empty string. The using blocks close the connection even when the insert throws, and the
        /// exception passes to the caller.
        /// </summary>
        private static void executeInsert(string query, params string[] values)
        {
            using (OdbcConnection insCon = new OdbcConnection(GlobalVars.DataBase.conStr))
            using (OdbcCommand insCmd = new OdbcCommand(query, insCon))
            {
                for (int p = 0; p < values.Length; p++)
                    insCmd.Parameters.AddWithValue("p" + p, values[p] ?? "");
                insCon.Open();
                insCmd.ExecuteNonQuery();
            }
        }

        ////////////////////////////////////////////////////////
        //                                                     /
        //                       Load                         \
        //#######################################################
        void VryshtaniqForm_Load(object sender, EventArgs e)
        {
            // Any failure here, including a NULL column reaching one of the direct casts, stops
            // the rest of the load and is shown in a message box, so combo boxes and grids filled
            // later may stay empty.
            try
            {
                #region Зарежда се подадени през променлива рекламации от колекция
                // Selects the lines of the existing complaint that are not flagged deleted; the
                // reader below looks up columns by these aliases.
                string qSelList = "select s.reg_number||'. '||s.ime stoka_ime, s.pk stoka_pk, rpl.kolichestvo kol, me.iniciali ini, rpl.serien_nomer serial, "+
                                    "rpl.prichina prichina, skl.pk sklad_pk, skl.ime sklad_ime, sme.pk sme_pk, me.pk me_pk "+
                                    "from stoki s, reklamacii_prod_list rpl, merni_edinici me, skaldove skl, stoki_merni_ed sme "+
                                    "where s.pk = rpl.stoki_fk and skl.pk = rpl.skladove_fk and me.pk = sme.merni_edinici_fk and rpl.stoki_merni_ed_fk = sme.pk "+
                                    "and rpl.is_del = 0 and rpl.reklamacii_prod_fk = '"+GlobalVars.Vryshtaniq.staraReklamPK+"'";
                                   
                // This connection stays open through the combo box queries and is closed once the
                // goods list is loaded; the data adapter then reuses it.
                OdbcConnection con = new OdbcConnection(GlobalVars.DataBase.conStr);
                OdbcCommand execQryList = new OdbcCommand(qSelList, con);
                execQryList.Connection.Open();
                // The reader is always executed, but its rows are read only for an existing
                // complaint; for a new one it is closed unread before the command is reused.
                OdbcDataReader readerList = execQryList.ExecuteReader();
                DataSet dsList = new DataSet();

                // Only an existing complaint (value 2) preloads the return grid and the reklamacii
                // array.
                if (GlobalVars.Vryshtaniq.nov_star == 2)
                {
                    // a is both the grid row index and the array slot, so the two stay aligned
                    // from the first row.
                    int a = 0;
                    while (readerList.Read())
                    {
                        // Cell order is goods, quantity, unit, serial number, reason, warehouse,
                        // the same order ButtonAddClick uses.
                        dataGridView2.Rows.Add(new object[] { (string)readerList["stoka_ime"], (double)readerList["kol"], 
                                                              (string)readerList["ini"], (string)readerList["serial"], (string)readerList["prichina"], (string)readerList["sklad_ime"]});
                        // A reason stored as "0" is shown as an empty cell.
                        if (dataGridView2.Rows[a].Cells[4].Value.ToString().Equals("0"))
                       
                        dataGridView2.Rows[a].Cells[4].Value = ""; 

                        // Each slot gets the keys and values of the same row, so save can rebuild
                        // the lines without reading the grid text again.
                        reklamacii[a].mernaEd = (string)readerList["ini"];
                        reklamacii[a].merniEd_fk = (long)readerList["me_pk"];
    
                        reklamacii[a].serienNomer = (string)readerList["serial"];
                        reklamacii[a].sklad_fk = (long)readerList["sklad_pk"];
                        reklamacii[a].kolichestvo = (double)readerList["kol"];
                        reklamacii[a].prichina = (string)readerList["prichina"];
                        reklamacii[a].stoka = (string)readerList["stoka_ime"];
                        reklamacii[a].stokaPK = (long)readerList["stoka_pk"];
                        reklamacii[a].stokiMedniEd = (long)readerList["sme_pk"];
                        a++;
                    }
                    readerList.Close();
                    // The count becomes the grid row count, which is the slot ButtonAddClick fills
                    // next.
                    reklamaciiCount = dataGridView2.Rows.Count;
                    Convertirane conv = new Convertirane();

                }
                #endregion
                // dateTime.Text is put into the header insert unchanged on save, so this format is
                // also the date text sent to the database.
                dateTime.CustomFormat = "dd.MM.yyyy";
                dateTime.Format = DateTimePickerFormat.Custom;

                // The designer adapter shares this connection for the grid fill below.
                DA.SelectCommand.Connection = con;
                #region Зареждат се търговските обекти, служителите и складовете
                // The mode and the old complaint key are copied into the form only here, after the
                // stored lines were already loaded above.
                if (GlobalVars.Vryshtaniq.nov_star == 2)
                {
                    nov_star = 2;
                    reklamaciqPK = GlobalVars.Vryshtaniq.staraReklamPK;
                }
                // Shows the key of the source sale or delivery; the credit note menu item parses
                // it back with Convert.ToInt32.
                textNomer.Text = System.Convert.ToString(GlobalVars.Vryshtaniq.PrimKey);

                // Stores, employees and warehouses are all listed as "reg_number. name" so later
                // handlers can cut the register number back out.
                execQryList.CommandText = "select reg_number, ime from magazini where is_del = '0'";
                // Closes the first reader before the same command runs its next query.
                readerList.Close();
                readerList = execQryList.ExecuteReader();
                while (readerList.Read())
                {
                    comboMagazini.Items.Add((string)readerList["reg_number"] + ". " + (string)readerList["ime"]);
                }
                readerList.Close();

                execQryList.CommandText = "select reg_number, mime, fime from slujiteli where is_del = '0'";
                readerList = execQryList.ExecuteReader();
                while (readerList.Read())
                {
                    comboSlujitel.Items.Add((string)readerList["reg_number"] + ". " + (string)readerList["mime"] + " " + (string)readerList["fime"]);
                }
                readerList.Close();

                execQryList.CommandText = "select reg_number, ime from skaldove where is_del = '0'";
                readerList = execQryList.ExecuteReader();
                // This first entry means no warehouse; ButtonAddClick stores warehouse key 0 for
                // it.
                comboSklad.Items.Add("Никой");
                while (readerList.Read())
                {
                    comboSklad.Items.Add((string)readerList["reg_number"] + ". " + (string)readerList["ime"]);
                }
                readerList.Close();
                #endregion
                #region Зареждат се артикулите от съответната продажба или доставка
                // prod_dost 1 lists the goods on the sale lines; any other value lists the goods
                // on the delivery lines of the same key.
                if(GlobalVars.Vryshtaniq.prod_dost == 1)
                    execQryList.CommandText = "select s.reg_number, s.ime from prodajbi p, prodajbi_list pl, stoki s where pl.prodajbi_fk = p.pk and pl.stoki_fk = s.pk and pl.is_del = '0' and p.pk = '" + GlobalVars.Vryshtaniq.PrimKey + "'";
                else
                    execQryList.CommandText = "select s.reg_number, s.ime from dostavki d, dostavki_list dl, stoki s where dl.dostavki_fk = d.pk and dl.stoki_fk = s.pk and dl.is_del = '0' and d.pk = '" + GlobalVars.Vryshtaniq.PrimKey + "'";

                readerList = execQryList.ExecuteReader();
                while (readerList.Read())
                {
                    comboStoki.Items.Add((string)readerList["reg_number"] + ". " + (string)readerList["ime"]);
                }
                
                readerList.Close();
                // DataAdapter.Fill opens a closed connection itself and closes it again
                // afterwards, so closing it here does not block the grid fill.
                execQryList.Connection.Close();

                #endregion
                #region Вмъкват се в grid-а прод. или дост.
                // The radio button checked here decides which tables ButtonVyrniClick,
                // ButtonAddClick and ButtonSaveClick use later.
                if (GlobalVars.Vryshtaniq.prod_dost == 1)
                {
                    // Setup a command 
                    radioProd.Checked = true;

                    // Column order fixes the grid indexes used elsewhere: 0 is the line register
                    // number and 2 the quantity.
                    DA.SelectCommand.CommandText = "select pl.reg_number, s.ime, pl.kolichestvo, me.iniciali, pl.ed_cena, pl.dds_procent, pl.ed_cena_dds, pl.cena, pl.cena_dds, pl.cena_dds_otstypka, pl.serien_nomer "
                                             + "from prodajbi p, prodajbi_list pl, stoki s, stoki_merni_ed sm, merni_edinici me "
                                             + "where pl.prodajbi_fk = p.pk and pl.stoki_merni_ed_fk = sm.pk and sm.merni_edinici_fk = me.pk and sm.stoki_fk = s.pk "
                                             + "and pl.is_del = '0' and p.pk = '" + GlobalVars.Vryshtaniq.PrimKey + "'";
                    DA.Fill(dsList);
                    // The grid is bound to the first table of the filled data set.
                    dataGridView1.DataSource = dsList.Tables[0].DefaultView;

                    // Headers and widths follow the eleven columns of the query in order.
                    dataGridView1.Columns[0].HeaderText = "Номер";
                    dataGridView1.Columns[0].Width = 70;
                    dataGridView1.Columns[1].HeaderText = "Стока";
                    dataGridView1.Columns[1].Width = 80;
                    dataGridView1.Columns[2].HeaderText = "Кол.";
                    dataGridView1.Columns[2].Width = 65;
                    dataGridView1.Columns[3].HeaderText = "Мерни ед.";
                    dataGridView1.Columns[3].Width = 70;
                    dataGridView1.Columns[4].HeaderText = "Ед. цена";
                    dataGridView1.Columns[4].Width = 70;
                    dataGridView1.Columns[5].HeaderText = "ДДС %";
                    dataGridView1.Columns[5].Width = 70;
                    dataGridView1.Columns[6].HeaderText = "Ед. цена ДДС";
                    dataGridView1.Columns[6].Width = 70;
                    dataGridView1.Columns[7].HeaderText = "Цена";
                    dataGridView1.Columns[7].Width = 70;
                    dataGridView1.Columns[8].HeaderText = "Цена ДДС";
                    dataGridView1.Columns[8].Width = 70;
                    dataGridView1.Columns[9].HeaderText = "Цена ДДС ТО";
                    dataGridView1.Columns[9].Width = 70;
                    dataGridView1.Columns[10].HeaderText = "Сериен номер";
                    dataGridView1.Columns[10].Width = 70;
                }
                else
                {
                    // Setup a command 
                    radioDost.Checked = true;

                    // Same eleven-column layout as the sale query, so the header setup and the
                    // quantity check work for both source kinds.
                    DA.SelectCommand.CommandText = "select dl.reg_number, s.ime, dl.kolichestvo, me.iniciali, dl.ed_cena, dl.dds_procent, dl.ed_cena_dds, dl.cena, dl.cena_dds, dl.cena_dds_otstypka, dl.serien_nomer "
                                             + "from dostavki d, dostavki_list dl, stoki s, stoki_merni_ed sm, merni_edinici me "
                                             + "where dl.dostavki_fk = d.pk and dl.stoki_merni_ed_fk = sm.pk and sm.merni_edinici_fk = me.pk "
                                             + "and sm.stoki_fk = s.pk and dl.is_del = '0' and d.pk = '" + GlobalVars.Vryshtaniq.PrimKey + "'";
                    DA.Fill(dsList);
                    dataGridView1.DataSource = dsList.Tables[0].DefaultView;

                    dataGridView1.Columns[0].HeaderText = "Номер";
                    dataGridView1.Columns[0].Width = 70;
                    dataGridView1.Columns[1].HeaderText = "Стока";
                    dataGridView1.Columns[1].Width = 80;
                    dataGridView1.Columns[2].HeaderText = "Кол.";
                    dataGridView1.Columns[2].Width = 65;
                    dataGridView1.Columns[3].HeaderText = "Мерни ед.";
                    dataGridView1.Columns[3].Width = 70;
                    dataGridView1.Columns[4].HeaderText = "Ед. цена";
                    dataGridView1.Columns[4].Width = 70;
                    dataGridView1.Columns[5].HeaderText = "ДДС %";
                    dataGridView1.Columns[5].Width = 70;
                    dataGridView1.Columns[6].HeaderText = "Ед. цена ДДС";
                    dataGridView1.Columns[6].Width = 70;
                    dataGridView1.Columns[7].HeaderText = "Цена";
                    dataGridView1.Columns[7].Width = 70;
                    dataGridView1.Columns[8].HeaderText = "Цена ДДС";
                    dataGridView1.Columns[8].Width = 70;
                    dataGridView1.Columns[9].HeaderText = "Цена ДДС ТО";
                    dataGridView1.Columns[9].Width = 70;
                    dataGridView1.Columns[10].HeaderText = "Сериен номер";
                    dataGridView1.Columns[10].Width = 70;
                    
                }
                #endregion
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Орион ERP", MessageBoxButtons.OK, MessageBoxIcon.Error); 
            }
        }
        #region Бутони
        /// <summary>
        /// Copies the goods and unit of the selected source line into the entry combo boxes. It
        /// reads the line register number from column 0, asks the database for that line's goods
        /// register number and unit initials, and selects the matching combo items. The goods must
        /// be selected first: that fires ComboStokiSelectedIndexChanged, which refills
        /// comboMerniEd, so the unit can only be matched afterwards.
        /// </summary>
        void ButtonVyrniClick(object sender, EventArgs e)
        {
            try
            {
                // With no current row, CurrentRow is null and this access throws; the catch shows
                // the error.
                if (dataGridView1.CurrentRow.Index > -1)
                {
                     #region Попълват се полетата ако е продажба
                    if(radioProd.Checked)
                    {
                       
                        reg_number = dataGridView1.Rows[dataGridView1.CurrentRow.Index].Cells[0].Value.ToString();
                        // Looks up the goods register number of this sale line by the line
                        // register number.
                        string tmpStr = DataManip.SelectString("select s.reg_number from prodajbi_list pl, stoki s where pl.stoki_fk = s.pk and pl.reg_number = '"+reg_number+"'");
                        for(int x = 0; x < comboStoki.Items.Count; x++)
                        {
                            // Compares with the text before the first ". " of each item; the loop
                            // does not stop at a match, so when several items match, the last one
                            // stays selected.
                            if(tmpStr == comboStoki.Items[x].ToString().Substring(0, comboStoki.Items[x].ToString().IndexOf(". ")))
                            {
                                comboStoki.SelectedIndex = x;
                            }
                        }
                        // Unit initials of the same sale line, matched against the refilled unit
                        // list.
                        tmpStr = DataManip.SelectString("select me.iniciali from prodajbi_list pl, stoki_merni_ed sm, merni_edinici me "+
                                                        "where pl.stoki_merni_ed_fk = sm.pk and sm.merni_edinici_fk = me.pk and pl.reg_number = '"+reg_number+"'");
                        for(int x = 0; x < comboMerniEd.Items.Count; x++)
                        {
                            if(tmpStr == comboMerniEd.Items[x].ToString())
                            {
                                comboMerniEd.SelectedIndex = x;
                            }
                        }
                    }
                    #endregion
                    #region Попълват се полетата ако е доставка
                    else
                    {

                        reg_number = dataGridView1.Rows[dataGridView1.CurrentRow.Index].Cells[0].Value.ToString();
                        // Same steps as for a sale, but against the delivery line table.
                        string tmpStr = DataManip.SelectString("select s.reg_number from dostavki_list dl, stoki s where dl.stoki_fk = s.pk and dl.reg_number = '" + reg_number + "'");
                        for (int x = 0; x < comboStoki.Items.Count; x++)
                        {
                            if (tmpStr == comboStoki.Items[x].ToString().Substring(0, comboStoki.Items[x].ToString().IndexOf(". ")))
                            {
                                comboStoki.SelectedIndex = x;
                            }
                        }
                        tmpStr = DataManip.SelectString("select me.iniciali from dostavki_list dl, stoki_merni_ed sm, merni_edinici me "
                                                        + "where dl.stoki_merni_ed_fk = sm.pk and sm.merni_edinici_fk = me.pk and dl.reg_number = '" + reg_number + "'");
                        for (int x = 0; x < comboMerniEd.Items.Count; x++)
                        {
                            if (tmpStr == comboMerniEd.Items[x].ToString())
                            {
                                comboMerniEd.SelectedIndex = x;
                            }
                        }
                    
                    }
                    #endregion
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Орион ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        /// <summary>
        /// Adds one return line for the goods chosen in comboStoki unless the total would exceed
        /// what the source document holds for that goods. It appends a row to dataGridView2, fills
        /// slot reklamaciiCount of reklamacii with the same data plus looked-up keys, and then
        /// advances the count, so grid row and array slot share an index.
        /// </summary>
        void ButtonAddClick(object sender, EventArgs e)
        {
            try
            {
                #region Добавя се нов артикул в рекламацията
                #region Продажба
                // An empty or non-numeric quantity makes the click do nothing, with no message.
                if (!String.IsNullOrEmpty(textKolichestvo.Text) && RegExChecks.isStrNumber(textKolichestvo.Text))
                {


                    bool par = true;
                    // kol1 sums the quantity of this goods already on the return grid; kol2 sums
                    // its quantity on the source grid.
                    double kol1 = 0;
                    double kol2 = 0;

                    Convertirane converter = new Convertirane();
                    int i;
                    con.ConnectionString = GlobalVars.DataBase.conStr;

                    #region		Проверка за количество
                    
                        // Each source row's goods register number is found from its line register
                        // number in the sale or delivery line table, following the radio button.
                        for (i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            if (DataManip.SelectString("select s.reg_number from stoki s, " + (radioProd.Checked ? "prodajbi_list" : "dostavki_list") + " pl where pl.stoki_fk = s.pk and pl.reg_number = '" + dataGridView1.Rows[i].Cells[0].Value.ToString() + "'") == comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")))
                            {
                                kol2 += converter.stringToDouble(dataGridView1.Rows[i].Cells[2].Value.ToString());
                            }
                        }
                        for (i = 0; i < dataGridView2.Rows.Count; i++)
                        {
                            // Return rows are matched by the text before ". " in their goods cell,
                            // which holds the combo text "reg_number. name".
                            if (dataGridView2.Rows[i].Cells[0].Value.ToString().Substring(0, dataGridView2.Rows[i].Cells[0].Value.ToString().IndexOf(". ")) == comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")))
                            {
                                kol1 += converter.stringToDouble(dataGridView2.Rows[i].Cells[1].Value.ToString());
                            }
                        }

                        // Example: the source lines hold 5 and the return grid already has 3;
                        // adding 2 gives 5 <= 5 and is accepted, adding 3 gives 6 and shows the
                        // message instead.
                        if (kol1 + converter.stringToDouble(textKolichestvo.Text) <= kol2)
                        {

                            // Setup a command 
                            OdbcCommand execQryList = new OdbcCommand("", con);
                            #endregion
                            DataGridViewComboBoxCell cStoki = new DataGridViewComboBoxCell();

                            // Cell order matches the rows Load adds, so return grid columns mean
                            // the same for stored and new lines.
                            dataGridView2.Rows.Add(new string[] { comboStoki.Text, textKolichestvo.Text, comboMerniEd.Text, textSerialNumber.Text, textPrichina.Text, comboSklad.Text });

                            Convertirane conv = new Convertirane();
                            reklamacii[reklamaciiCount].kolichestvo = conv.stringToDouble(textKolichestvo.Text);
                            reklamacii[reklamaciiCount].mernaEd = comboMerniEd.Text;
                            // The unit key is found by its initials alone.
                            reklamacii[reklamaciiCount].merniEd_fk = DataManip.SelectInt64("select pk from merni_edinici where iniciali = '" + comboMerniEd.Text + "'");
                            // stokaPK is filled only while editing an existing complaint, because
                            // only that save branch writes it; it is taken from the goods text of
                            // the row just added.
                            if (GlobalVars.Vryshtaniq.nov_star == 2)
                            {
                                long stokaPK = DataManip.ConvertPK.StringToPK(dataGridView2.Rows[reklamaciiCount].Cells[0].Value.ToString());
                                reklamacii[reklamaciiCount].stokaPK = stokaPK;
                            }

                            // Key of the pairing of the chosen unit initials with the chosen goods
                            // register number; save uses it to find the source line prices.
                            reklamacii[reklamaciiCount].stokiMedniEd = DataManip.SelectInt64("select sm.pk from merni_edinici me, stoki_merni_ed sm, stoki s " +
                                                                                        "where sm.merni_edinici_fk = me.pk and me.iniciali = '" + comboMerniEd.Text + "' and " +
                                                                                        "sm.stoki_fk = s.pk and s.reg_number = '" + comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")) + "'");
                            // The "Никой" entry stores warehouse key 0; any other entry is
                            // resolved by its register number.
                            if (comboSklad.Text == "Никой")
                                reklamacii[reklamaciiCount].sklad_fk = 0;
                            else
                                reklamacii[reklamaciiCount].sklad_fk = DataManip.SelectInt64("select pk from skaldove where reg_Number = '" + comboSklad.Text.Substring(0, comboSklad.Text.IndexOf(". ")) + "'");
                            // Advanced only after the slot is filled, so it always points at the
                            // next free slot.
                            reklamaciiCount++;
                        }
                        else
                        {
                            MessageBox.Show("Количеството стока, която искате да върнете с повече от количеството по " +
                                            "текущата продажба.", "Орион ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    
                    #endregion
                }
                #endregion 
            }                    
            
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Орион ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Writes the return to the database. A sale return either inserts a new complaint header
        /// and one line per return row, or, for an existing complaint, flags its old lines deleted
        /// and inserts the current rows again under the same key. A delivery return always inserts
        /// a new header and its lines. Line prices come from the source line found by the source
        /// key and the pairing key stored in reklamacii.
        /// </summary>
        void ButtonSaveClick(object sender, EventArgs e)
        {
            try
            {

                // All four are needed; otherwise the branches below report only the first missing
                // item, checked in the order store, workplace, employee, lines.
                if (comboSlujitel.SelectedIndex > -1 && comboMagazini.SelectedIndex > -1 &&
                    comboRabMesta.SelectedIndex > -1 && dataGridView2.Rows.Count > 0)
                {
                    #region Записва се към продажба
                    if (radioProd.Checked)
                    {
                        if (nov_star == 1)
                        {
                            long reklama;

                            // New header key, kept in reklamaciqPK so the credit note menu item
                            // can pass it on.
                            reklama = DataManip.pkGen("reklamacii_prod");
                            reklamaciqPK = reklama;
                            //qReklama1
                            string qReklama = "insert into reklamacii_prod values('" + reklama + "', '0', '" + DataManip.regGen("reklamacii_prod") + "', '" + GlobalVars.Vryshtaniq.PrimKey + "', '"
                                                                                        + dateTime.Text + "', '" + DateTime.Now.ToString("HH:mm:ss") + "', '0', '" + dateTime.Text + "', "
                                                                                        + "'0', '1', '" + (DataManip.SelectInt("select count(*) from reklamacii_prod where prodajbi_fk = '" + GlobalVars.Vryshtaniq.PrimKey + "'") + 1) + "', '"
                                                                                        + DataManip.SelectInt64("select pk from magazini where reg_number = '" + comboMagazini.Text.Substring(0, comboMagazini.Text.IndexOf(". ")) + "'") + "', '"
                                                                                        + DataManip.SelectInt64("select pk from rabotni_mesta where reg_number = '" + comboRabMesta.Text.Substring(0, comboRabMesta.Text.IndexOf(". ")) + "'") + "', '"
                                                                                        + DataManip.SelectInt64("select pk from potrebiteli where \"USER\" = '" + GlobalVars.potrebiteli.UserName + "'") + "', '"
                                                                                        + DataManip.SelectInt64("select pk from slujiteli where reg_number = '" + comboSlujitel.Text.Substring(0, comboSlujitel.Text.IndexOf(". ")) + "'") + "', '0')";
                            // The header's sequence value is the number of complaints already on
                            // this sale plus one, so the first complaint on a sale gets 1; the
                            // picker date is written into two columns.
                            DataManip.EditRecord(qReklama);

                            double rekCena = 0;

                            // Row i of the grid and slot i of reklamacii describe the same line,
                            // so the loop takes its data from the array.
                            for (int i = 0; i < dataGridView2.Rows.Count; i++)
                            {

                                // Setup a command 
                                OdbcCommand execQryList = new OdbcCommand("", con);

                                Convertirane conv = new Convertirane();

                                // Reads the prices of the sale line with the same pairing key; the
                                // field connection con is opened and closed for each row.
                                execQryList.CommandText = "select ed_cena, ed_cena_dds, cena, cena_dds, dds_procent, dds_razmer, cena_otstypka, cena_dds_otstypka, valuti_fk, otstypka_procent from prodajbi_list "
                                                        + "where prodajbi_fk = '" + GlobalVars.Vryshtaniq.PrimKey + "' and stoki_merni_ed_fk = '" + reklamacii[i].stokiMedniEd + "'";
                                execQryList.Connection.Open();
                                OdbcDataReader readerList = execQryList.ExecuteReader();
                                // Only the first matching sale line is used; if none matches, the
                                // column reads below throw and the catch ends the save, leaving
                                // rows inserted earlier in place.
                                readerList.Read();

                                // Each line gets its own generated key and register number.
                                long reklPLPK = DataManip.pkGen("reklamacii_prod_list");
                                //qReklamaList
                                string qReklamaList = "insert into reklamacii_prod_list values('" + reklPLPK + "', '0', '" + DataManip.regGen("reklamacii_prod_list") + "', '"
                                                                                                 + reklama + "', '"
                                                                                                 + DataManip.SelectInt64("select s.pk from stoki s, stoki_merni_ed sm where sm.stoki_fk = s.pk and sm.pk = '" + reklamacii[i].stokiMedniEd + "'") + "', '"
                                                                                                 + reklamacii[i].sklad_fk + "', '" + conv.doubleToString(reklamacii[i].kolichestvo) + "', '"
                                                                                                 + reklamacii[i].stokiMedniEd + "', '" + conv.doubleToString((double)readerList["ed_cena"]) + "', '"
                                                                                                 + conv.doubleToString((double)readerList["ed_cena_dds"]) + "', '"
                                                                                                 + conv.doubleToString((double)readerList["ed_cena"] * reklamacii[i].kolichestvo) + "', '"
                                                                                                 + conv.doubleToString((double)readerList["ed_cena_dds"] * reklamacii[i].kolichestvo - (double)readerList["ed_cena"] * reklamacii[i].kolichestvo) + "', '"
                                                                                                 + conv.doubleToString((double)readerList["ed_cena_dds"] * reklamacii[i].kolichestvo) + "', '"
                                                                                                 + conv.doubleToString((float)readerList["otstypka_procent"]) + "', '', "
                                                                                                 + "?, '0', '"
                                                                                                 + (long)readerList["valuti_fk"] + "', '0')";

                                // Amounts per line, for example ed_cena 10, ed_cena_dds 12 and
                                // quantity 2: net 20, VAT 24 - 20 = 4, gross 24; the single "?" in
                                // the query receives the serial number.
                                executeInsert(qReklamaList, reklamacii[i].serienNomer);
                                rekCena += (double)readerList["cena_dds"];
                                readerList.Close();
                                execQryList.Connection.Close();
                            }
                            
                        }
                        else
                        {
                            // Editing replaces the whole line set: the current lines of the old
                            // complaint are flagged deleted, then every grid row is inserted
                            // again, including the rows Load brought in.
                            string qRekOld = "update reklamacii_prod_list set is_del = 1 where reklamacii_prod_fk = '" + GlobalVars.Vryshtaniq.staraReklamPK + "'";
                            DataManip.EditRecord(qRekOld);

                            for (int i = 0; i < dataGridView2.Rows.Count; i++)
                            {
                                // Setup a command 
                                OdbcConnection con = new OdbcConnection(GlobalVars.DataBase.conStr);
                                OdbcCommand execQryList = new OdbcCommand("", con);
                                // Opens only a closed connection; each row uses a fresh connection
                                // object.
                                if (execQryList.Connection.State == ConnectionState.Closed) execQryList.Connection.Open();
                                execQryList.CommandText = "select ed_cena, ed_cena_dds, cena, cena_dds, dds_procent, dds_razmer, cena_otstypka, cena_dds_otstypka, valuti_fk, otstypka_procent from prodajbi_list "
                                                        + "where prodajbi_fk = '" + GlobalVars.Vryshtaniq.PrimKey + "' and stoki_merni_ed_fk = '" + reklamacii[i].stokiMedniEd + "'";
                                OdbcDataReader readerList = execQryList.ExecuteReader();
                                // As in the new-complaint branch, only the first matching sale
                                // line supplies the prices.
                                readerList.Read();

                                Convertirane conv = new Convertirane();

                                //qReklamaList
                                string qReklamaList = "insert into reklamacii_prod_list values ('" + DataManip.pkGen("reklamacii_prod_list") + "', " + "0" + ", '"
                                    + DataManip.regGen("reklamacii_prod_list") + "', '" + GlobalVars.Vryshtaniq.staraReklamPK + "', '"
                                    + reklamacii[i].stokaPK + "', '" + reklamacii[i].sklad_fk + "', '" + conv.doubleToString(reklamacii[i].kolichestvo) + "', '"
                                    + reklamacii[i].stokiMedniEd + "', '" + conv.doubleToString((double)readerList["ed_cena"]) + "', '"
                                    + conv.doubleToString((double)readerList["ed_cena_dds"]) + "', '"
                                    + conv.doubleToString((double)readerList["ed_cena"] * reklamacii[i].kolichestvo) + "', '"
                                    + conv.doubleToString((double)readerList["ed_cena_dds"] * reklamacii[i].kolichestvo - (double)readerList["ed_cena"] * reklamacii[i].kolichestvo) + "', '"
                                    + conv.doubleToString((double)readerList["ed_cena_dds"] * reklamacii[i].kolichestvo) + "', '"
                                    + conv.doubleToString((float)readerList["otstypka_procent"]) + "', ' ', "
                                    + "?, " + "0" + ", '"
                                    + (long)readerList["valuti_fk"] + "', "
                                    + "?)";
                                // The two "?" markers take the serial number and then the reason,
                                // in that order. This branch writes lines only, so the chosen
                                // store, workplace and employee are not saved here, though save
                                // still requires them.
                                executeInsert(qReklamaList, reklamacii[i].serienNomer, reklamacii[i].prichina);
                                readerList.Close();
                                execQryList.Connection.Close();
                            }
                        }
                    }
                    #endregion
                    #region Записва се към доставка
                    else
                    {
                        long reklama;

                        // Delivery returns always get a new header key; reklamaciqPK is not
                        // updated in this branch.
                        reklama = DataManip.pkGen("reklamacii_dost");
                        //qReklama2
                        string qReklama = "insert into reklamacii_dost values('" + GlobalVars.Vryshtaniq.PrimKey + "', '" + reklama + "', '0', '" + DataManip.regGen("reklamacii_dost") + "', '"
                                                                                    + dateTime.Text + "', '" + DateTime.Now.ToString("HH:mm:ss") + "', '0', '" + dateTime.Text + "', "
                                                                                    + "'0', '" + (DataManip.SelectInt("select count(*) from reklamacii_dost where prodajbi = '"
                                                                                        + GlobalVars.Vryshtaniq.PrimKey + "'") + 1) + "', '"
                                                                                    + DataManip.SelectInt64("select pk from magazini where reg_number = '" + comboMagazini.Text.Substring(0, comboMagazini.Text.IndexOf(". ")) + "'") + "', '0', '"
                                                                                    + DataManip.SelectInt64("select pk from rabotni_mesta where reg_number = '" + comboRabMesta.Text.Substring(0, comboRabMesta.Text.IndexOf(". ")) + "'") + "', '"
                                                                                    + DataManip.SelectInt64("select pk from potrebiteli where \"USER\" = '" + GlobalVars.potrebiteli.UserName + "'") + "', '"
                                                                                    + DataManip.SelectInt64("select pk from slujiteli where reg_number = '" + comboSlujitel.Text.Substring(0, comboSlujitel.Text.IndexOf(". ")) + "'") + "')";
                        // In this header the delivery key comes first, and the sequence value
                        // counts existing delivery complaints whose prodajbi column holds the
                        // delivery key, plus one.
                        DataManip.EditRecord(qReklama);

                        double rekCena = 0;

                        for (int i = 0; i < dataGridView2.Rows.Count; i++)
                        {
                            // Setup a command 
                            OdbcCommand execQryList = new OdbcCommand("", con);

                            Convertirane conv = new Convertirane();

                            // The two "?" markers are filled by the two AddWithValue calls in the
                            // same order.
                            execQryList.CommandText = "select ed_cena, ed_cena_dds, cena, cena_dds, dds_procent, dds_razmer, cena_otstypka, cena_otstypka_dds, valuti_fk, stoki_fk from dostavki_list "
                                                    + "where dostavki_fk = ? and stoki_merni_ed_fk = ?";
                            execQryList.Parameters.AddWithValue("dostavki_fk", GlobalVars.Vryshtaniq.PrimKey);
                            execQryList.Parameters.AddWithValue("stoki_merni_ed_fk", reklamacii[i].stokiMedniEd);
                            // The connection is opened after the parameters are bound and closed
                            // again at the end of each row.
                            execQryList.Connection.Open();
                            OdbcDataReader readerList = execQryList.ExecuteReader();
                            readerList.Read();

                            //qReklamaList
                            string qReklamaList = "insert into reklamacii_dost_list values('" + DataManip.pkGen("reklamacii_dost_list") + "', '0', '" + DataManip.regGen("reklamacii_dost_list") + "', '"
                                                                                             + reklama + "', '"
                                                                                             + (long)readerList["stoki_fk"] + "', '"
                                                                                             + reklamacii[i].sklad_fk + "', '" + conv.doubleToString(reklamacii[i].kolichestvo) + "', '"
                                                                                             + reklamacii[i].stokiMedniEd + "', '" + conv.doubleToString((double)readerList["ed_cena"]) + "', '"
                                                                                             + conv.doubleToString((double)readerList["ed_cena_dds"]) + "', '"
                                                                                             + conv.doubleToString((double)readerList["ed_cena"] * reklamacii[i].kolichestvo) + "', '"
                                                                                             + conv.doubleToString((double)readerList["ed_cena_dds"] * reklamacii[i].kolichestvo - (double)readerList["ed_cena"] * reklamacii[i].kolichestvo) + "', '"
                                                                                             + conv.doubleToString((double)readerList["ed_cena_dds"] * reklamacii[i].kolichestvo) + "', '"
                                                                                             + conv.doubleToString((float)readerList["dds_procent"]) + "', '', "
                                                                                             + "?, " + "null" + ", '"
                                                                                             + (long)readerList["valuti_fk"] + "', '0')";
                            // Same amount formulas as the sale lines; here the goods key comes
                            // from the delivery line's stoki_fk, and the percentage column takes
                            // dds_procent.
                            executeInsert(qReklamaList, reklamacii[i].serienNomer);
                            rekCena += (double)readerList["cena_dds"];
                            readerList.Close();
                            execQryList.Connection.Close();
                        }
                    }
                    #endregion
                    // Shown only after every row was inserted without an exception.
                    MessageBox.Show("Връщането е извършено.", "Орион ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (comboMagazini.SelectedIndex == -1)
                {
                    MessageBox.Show("Не сте въвели в кой магазин е извършено връщането на стоката.", "Орион Системи", 
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (comboRabMesta.SelectedIndex == -1)
                {
                    MessageBox.Show("Не сте въвели на кое работно място е отчетено връщането на сотка.", "Орион Системи",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (comboSlujitel.SelectedIndex == -1)
                {
                    MessageBox.Show("Не сте въвели от кой служител е осъществено връщането на стока.", "Орион Системи",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (dataGridView2.Rows.Count == 0)
                {
                    MessageBox.Show("Никакви артикули не бяха маркирани като върнати. Моля въведете поне един.", "Орион Системи",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Орион ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        /// <summary>
        /// Removes the selected return row from both the array and the grid. deleteRow runs first
        /// because RemoveAt moves the current row, so reading CurrentRow.Index afterwards could
        /// name a different row.
        /// </summary>
        void ButtonRemoveClick(object sender, EventArgs e)
        {
            try
            {
                // Checks the row count before touching CurrentRow.
                if (dataGridView2.Rows.Count > 0 && dataGridView2.CurrentRow.Index > -1)
                {
                    deleteRow(dataGridView2.CurrentRow.Index);
                    dataGridView2.Rows.RemoveAt(dataGridView2.CurrentRow.Index);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Орион ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region Combo box-ове
        /// <summary>
        /// Reloads the workplaces of the chosen store, listed as "reg_number. number". Clearing the
        /// list drops any earlier workplace choice, so save stays blocked until one is picked
        /// again.
        /// </summary>
        void ComboMagaziniSelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                con.ConnectionString = GlobalVars.DataBase.conStr;
                comboRabMesta.Items.Clear();

                // Setup a command
                OdbcCommand execQryList = new OdbcCommand("select rm.reg_number, rm.rab_mqsto_nomer from rabotni_mesta rm, "
                                                        + "magazini m where rm.magazini_fk = m.pk and rm.is_del = '0' and "
                                                        + "m.reg_number = ?", con);
                // The store is matched by the register number before the first ". " of the combo
                // text.
                execQryList.Parameters.AddWithValue("reg_number", comboMagazini.Text.Substring(0, comboMagazini.Text.IndexOf(". ")));
                execQryList.Connection.Open();

                OdbcDataReader readerList = execQryList.ExecuteReader();
                while (readerList.Read())
                {
                    // The workplace number column is read as long and joined after the register
                    // number.
                    comboRabMesta.Items.Add((string)readerList["reg_number"] + ". " + (long)readerList["rab_mqsto_nomer"]);
                }
                execQryList.Connection.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Орион ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Reloads the units of measure paired with the chosen goods, matched by the register
        /// number before ". ".
        /// </summary>
        void ComboStokiSelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                con.ConnectionString = GlobalVars.DataBase.conStr;
                comboMerniEd.Items.Clear();

                // Setup a command 
                OdbcCommand execQryList = new OdbcCommand("select me.iniciali from merni_edinici me, stoki_merni_ed sm, stoki s "
                                                        + "where sm.stoki_fk = s.pk and sm.merni_edinici_fk = me.pk and "
                                                        + "s.reg_number = ?", con);
                execQryList.Parameters.AddWithValue("reg_number", comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")));
                execQryList.Connection.Open();

                OdbcDataReader readerList = execQryList.ExecuteReader();
                while (readerList.Read())
                {
                    comboMerniEd.Items.Add((string)readerList["iniciali"]);
                }
                execQryList.Connection.Close();

                // With exactly one unit it is selected at once, so ButtonAddClick can be used
                // without a unit choice.
                if (comboMerniEd.Items.Count == 1)
                    comboMerniEd.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Орион ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region ToolStrip Елементи
        /// <summary>
        /// Hands the sale key, complaint key and workplace key to the credit note forms through
        /// GlobalVars.KreditnoDebitno, then opens one of two forms depending on whether the sale's
        /// account already has an invoice of kind '3' reached through one of its complaints.
        /// </summary>
        void KreditnoToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                // textNomer was set from the source key in Load; text that is not a valid int
                // makes Convert.ToInt32 throw, which the catch shows.
                GlobalVars.KreditnoDebitno.prodPK = Convert.ToInt32(textNomer.Text);
                // Stays 0 until a new sale complaint is saved or an existing one is opened.
                GlobalVars.KreditnoDebitno.reklamPK = reklamaciqPK;

                // An empty workplace choice is passed as 0.
                if (comboRabMesta.Text != "")
                    GlobalVars.KreditnoDebitno.rabMesta = DataManip.ConvertPK.StringToPK(comboRabMesta.Text);
                else
                    GlobalVars.KreditnoDebitno.rabMesta = 0;

                // A count of zero opens the information form instead of the credit note form.
                if (DataManip.SelectInt("select count(*) from prodajbi p, fakturi f, reklamacii_prod r, smetki s where r.prodajbi_fk = p.pk and p.smetki_fk = s.pk and "+
                    "f.smetki_fk = s.pk and f.fakturi_vid_fk = '3' and p.pk = '"+GlobalVars.Vryshtaniq.PrimKey+"'") == 0)
                {
                    KreditnoIzvInfForm prodKredInfForm = new KreditnoIzvInfForm();
                    prodKredInfForm.Show();
                }
                else
                {
                    // "first 1" keeps a single invoice key when the account has several of that
                    // kind.
                    GlobalVars.KreditnoDebitno.faktPK = DataManip.SelectInt64("select first 1 f.pk from fakturi f, smetki s, prodajbi p where f.smetki_fk = s.pk and p.smetki_fk = s.pk and "
                                                                            + "f.fakturi_vid_fk = '3' and p.pk = '" + GlobalVars.KreditnoDebitno.prodPK + "'");
                    KreditnoIzvForm prodKredForm = new KreditnoIzvForm();
                    prodKredForm.Show();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Орион ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region DataGridView
        /// <summary>
        /// Empty handler; clicking a source grid cell has no effect.
        /// </summary>
        void DataGridView1CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            
        }
        #endregion
        #region TextBox елементи

        /// <summary>
        /// Empty handler; the chosen unit is read from comboMerniEd.Text when a line is added.
        /// </summary>
        void ComboMerniEdSelectedIndexChanged(object sender, EventArgs e)
        {
           
        }
        #endregion
    }
}
