/*
 * Runs the goods catalogue form: the report tab fills a DataSet from a stored-procedure query and
 * binds it to dataGridSpravka, and the edit tab creates or updates one item. For that item it
 * writes the base unit, base price, barcodes, opening stock and English name as SQL strings run
 * through DataManip. The field nov_star switches between new-item mode (1) and editing the row
 * whose key is in starPK (2). buttonLoad_Click fills the edit tab from the selected grid row and
 * sets mode 2, while izchistiVsichko resets fields, in-memory arrays and mode back to 1. After
 * each query, FiltyrConf applies the column layout from conf files, then the price toggle and
 * two-decimal formatting are applied. Other forms exchange choices with this one through
 * GlobalVars: Load reads flags set by callers, and the grid's Home key or double-click writes the
 * chosen item back and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Data.Odbc;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.IO;
using EvteLin;


namespace EvteLin
{
    public partial class StokiForm : Form

    {
        /// <summary>
        /// Price record holding keys for unit, counterparty, shop, currency and price kind, plus
        /// the price and a quantity; the Ceni array of these is recreated by izchistiVsichko and
        /// compacted by CeniRemoveRecord.
        /// </summary>
        private struct ceni
        {
            public string ime;
            public long merna_ed;
            public long kontragent;
            public long magazin;
            public double cena;
            public long valuta;
            public long cena_vid;
            public long kontragenti_vid;
            public double Kolichestvo;
        }
        /// <summary>
        /// Unit-of-measure record stored in the merniEd array; MerniRemoveRecord shifts entries of
        /// that array.
        /// </summary>
        private struct merniEdinici
        {
            public long PK;
            public string ime;
            public string iniciali;
            public bool osnovna;
            public string komentar;
            public double vryzka;
        }
        /// <summary>
        /// Barcode record whose fields mirror the columns buttonLoad_Click reads from the barkod
        /// table; buttonSave_Click reads mnojitel back by list position, so entry i is meant to
        /// describe listBarkod item i.
        /// </summary>
        private struct barcode
        {
            public string barkod;
            public short formula;
            public double kolichestvo;
            public long stoki_merni_ed;
            public long mnojitel;
            public string komentar;
        }
        private long merniPK = DataManip.pkGen("stoki_merni_ed");
        /// <summary>
        /// Primary key of the item loaded for editing; set by buttonLoad_Click and used by the edit
        /// branch of buttonSave_Click, by buttonIztrii_Click and by buttonDreha_Click.
        /// </summary>
        private long starPK;
        /// <summary>
        /// Form mode: 1 means the next save inserts a new item, 2 means it updates the item in
        /// starPK; buttonLoad_Click sets 2, izchistiVsichko and the end of an edit save set 1.
        /// </summary>
        private short nov_star = 1;
        /// <summary>
        /// Set when the garment dialog is opened for a new item and cleared by izchistiVsichko.
        /// </summary>
        private bool stokaDreha = false;
        private merniEdinici[] merniEd = new merniEdinici[100];
        private ceni[] Ceni = new ceni[100];
        /// <summary>
        /// All three arrays have a fixed capacity of 100; writing slot 100 or beyond throws
        /// IndexOutOfRangeException, which the calling handler's catch shows as a message.
        /// </summary>
        private barcode[] barkod = new barcode[100];
        /// <summary>
        /// Number of used slots in each array; barkodCount is also the next free slot that
        /// buttonLoad_Click writes to.
        /// </summary>
        private int ceniCount = 0, merniEdCount = 0, barkodCount = 0;
        private int merniEdCurrent = 0;
        /// <summary>
        /// Result of the last report; buttonMake_Click replaces it and checkDDSTS1_CheckedChanged
        /// edits its price cells in place.
        /// </summary>
        private DataSet DS = new DataSet();

        /// <summary>
        /// Only builds the controls; lookups and combo contents are loaded in StokiForm_Load when
        /// the form is shown.
        /// </summary>
        public StokiForm()
        {
            InitializeComponent();
 
        }
        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; a null input is returned as null.
        /// </summary>
        private static string sqlText(string value)
        {
            if (value == null)
                return value;
            return value.Replace("'", "''");
        }
        /// <summary>
        /// Lets another form open this one on a given item: it runs the report, selects the grid
        /// row for that item and loads it into the edit tab.
        /// </summary>
        public void OtCheteriCeni(long stoka_FK)
        {
            // Passing nulls runs the report with whatever filters are currently set on the report
            // tab.
            buttonMake_Click(null, null);
            // The grid's first column is compared with the item's registration number, so the key
            // is converted to that form first.
            string stoka = DataManip.ConvertPK.PkToReg(stoka_FK);
            for (int i = 0; i < dataGridSpravka.Rows.Count ; i++)
            {
                if (dataGridSpravka.Rows[i].Cells[0].Value.ToString() == stoka)
                {
                    // Setting CurrentCell also moves CurrentRow, which buttonLoad_Click reads to
                    // know which item to load.
                    dataGridSpravka.CurrentCell = dataGridSpravka.Rows[i].Cells["STOKA_IME"];
                    break;
                }
            }
            // buttonLoad_Click still asks for confirmation; if no row matched, it loads whichever
            // row is current.
            buttonLoad_Click(null, null);
        }

        /// <summary>
        /// Moves the merniEd entries that follow Index one slot toward the front, overwriting the
        /// entry at Index.
        /// </summary>
        private void MerniRemoveRecord(int Index)
        {
         
            try
            {
                for (int i = Index; i <=merniEdCount-3; i++)
                    merniEd[i] = merniEd[i + 1];
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Арго ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Attached to the unit-editing form's FormClosed so units added there appear in the combos
        /// as soon as it closes.
        /// </summary>
        private void merniOnClose(object sender, EventArgs e)
        {           
          reloadMerniEd();      
        }
        /// <summary>
        /// Refills the unit combos with the initials of every unit not marked deleted; any error is
        /// shown and the combos keep what was added before it.
        /// </summary>
        private void reloadMerniEd()
        {
            try
            {             
                string iniciali;
                comboMerna_ed.Items.Clear();
                // The is_del = '0' test, used in almost every query here, hides soft-deleted rows.
                string[] izbiri = DataManip.arrString("select iniciali from merni_edinici where is_del = '0'");
                for (int i = 0; i < izbiri.Length; i++)
                {

                    iniciali = izbiri[i];
                    comboMerna_ed.Items.Add(iniciali);
                    comboMerna_ez.Items.Add(iniciali);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Арго ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Refills the item-name combo of the edit tab from all items not marked deleted, using its
        /// own connection rather than the designer's con.
        /// </summary>
        private void loadComboStoki()
        {
            try
            {
                OdbcConnection con = new OdbcConnection(GlobalVars.DataBase.conStr);
                OdbcCommand cmd = new OdbcCommand("", con);
                cmd.CommandText = "select ime from stoki where is_del = '0'";
                cmd.Connection.Open();
                OdbcDataReader reader = cmd.ExecuteReader();
                comboStoki.Items.Clear();
                while (reader.Read())
                {
                    comboStoki.Items.Add((string)reader["ime"]);
                }
                cmd.Connection.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Арго ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Returns the edit tab to a blank new-item state: it recreates the arrays, zeroes their
        /// counts, clears every input and reloads the name and unit combos.
        /// </summary>
        private void izchistiVsichko()
        {
            merniEd = new merniEdinici[100];
            Ceni = new ceni[100];
            barkod = new barcode[100];
            barkodCount = 0;
            ceniCount = 0;
            merniEdCount = 0;
            stokaDreha = false;
            txtBarkod.Text = "";
            textGrupa.Text = "";
            textNalichnost.Text = "";
            textKod.Text = "";
            textTeglo.Text = "";
            checkMaterialna.Checked = true;
            radioProdukt.Checked = true;
            radioSurovina.Checked = false;
            textProizvoditel.Text = "";
            textProizvedV.Text = "";
            txtCena.Text = "";
            listBarkod.Items.Clear();
            textSnimka.Text = "";
            textKomentar.Text = "";
            // Needs at least one currency in the combo; with none, this throws
            // ArgumentOutOfRangeException, which the caller's catch reports.
            comboValuta.SelectedIndex = 0;
            // Cleared here because reloadMerniEd adds to comboMerna_ez without clearing it, so
            // without this line each reset would list every unit again.
            comboMerna_ez.Items.Clear();
            // Back to new-item mode, so the next save inserts a fresh item instead of updating
            // starPK.
            nov_star = 1;
            loadComboStoki();
            reloadMerniEd();
        }
        /// <summary>
        /// Removes entry Index by shifting the later entries one slot left and decrementing the
        /// count. Example: with ceniCount 3 and Index 0, i runs 0 to 1, entries 1 and 2 move to
        /// slots 0 and 1, and ceniCount becomes 2.
        /// </summary>
        private void CeniRemoveRecord(int Index)
        {

            try
            {
                for (int i = Index; i <= ceniCount - 2; i++)
                    Ceni[i] = Ceni[i + 1];
                ceniCount--;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Арго ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Moves the barkod entries that follow Index one slot toward the front, overwriting the
        /// entry at Index.
        /// </summary>
        private void BarkodRemoveRecord(int Index)
        {

            try
            {
                for (int i = Index; i <= barkodCount - 3; i++)
                    barkod[i] = barkod[i + 1];
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Арго ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Accepts either '.' or the current culture's separator by turning dots into that
        /// separator before parsing; e.g. in a culture using ',' the text 3.5 becomes 3,5 and
        /// parses to 3.5. Unparsable text shows a message and yields 0.
        /// </summary>
        private double stringToDouble(string str)
        {
            try
            {
                double result;               
                char decSep = Convert.ToChar(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                result = Convert.ToDouble(str.Replace('.', decSep));
                return result;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Арго ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }
        }
        /// <summary>
        /// Inverse direction for SQL text: a value that the current culture prints as 3,5 becomes
        /// 3.5, so it can be embedded in a query.
        /// </summary>
        private string doubleToString(double chislo)
        {
            string result = Convert.ToString(chislo);
            result = result.Replace(',', '.');
            return result;
        }
        /// <summary>
        /// Reads the nomenclature switches, fills the lookup combos from the database and applies
        /// any preselection a caller put in GlobalVars. Any exception stops the rest of the method
        /// and is shown once.
        /// </summary>
        private void StokiForm_Load(object sender, EventArgs e)
        {
            
            try
            {
                // The file is a list of marker lines, each followed by its value line. The path is
                // built from the application base directory. A missing file throws here, so none
                // of the combos below are filled.
                StreamReader s = System.IO.File.OpenText( AppDomain.CurrentDomain.BaseDirectory + @"\conf\Nomenclatures.fennerel");
                string str = s.ReadLine();
                while (str != null)
                {
                    switch (str)
                    {
                        // After a marker, the next line is taken as its value and a further line
                        // is read. This way a value line is never tested as a marker; e.g. the
                        // marker followed by 1 sets ZarediStoki to "1".
                        case "-Zaredi Stoki":
                            {
                                str = s.ReadLine();
                                GlobalVars.Nomenclaturi.ZarediStoki = str;
                                str = s.ReadLine();
                                break;
                            }
                        case "-Drehi Info":
                            {
                                str = s.ReadLine();
                                GlobalVars.Nomenclaturi.DrehiInfo = str;
                                str = s.ReadLine();
                                break;
                            }
                        // Lines that are not known markers are skipped one at a time.
                        default:
                            str = s.ReadLine();
                            break;
                    };
              
                }
                s.Close();

                this.WindowState = FormWindowState.Maximized;
                // The command is bound to the designer's con object, so assigning its connection
                // string on the next line still takes effect, as long as it happens before Open.
                OdbcCommand parts = new OdbcCommand("", con);
                con.ConnectionString = GlobalVars.DataBase.conStr;

                // Only the first 300 non-deleted items by key are listed in the combos.
                parts.CommandText = "select first 300 reg_number, ime from stoki where is_del = '0' order by pk";
                // The combos are filled only when both the config switch is "1" and the shared
                // zarediStoki flag is set; "Всички" at index 0 is the entry buttonMake_Click
                // treats as no item filter.
                if (GlobalVars.Nomenclaturi.ZarediStoki == "1")
                {

                    parts.Connection.Open();
                    if (GlobalVars.stoki.zarediStoki)
                    {
                        OdbcDataReader reader = parts.ExecuteReader();
                        comboStokaSp.Items.Add("Всички");
                        while (reader.Read())
                        {
                            comboStoki.Items.Add((string)reader["ime"]);
                            comboStokaSp.Items.Add((string)reader["reg_number"] + ". " + (string)reader["ime"]);
                        }
                        comboStokaSp.SelectedIndex = 0;
                        reader.Close();
                    }
                }
                // Opens the connection only if the branch above did not; opening an already open
                // OdbcConnection throws.
                if (!(parts.Connection.State == ConnectionState.Open))
                {
                    parts.Connection.Open();
                }

                parts.CommandText = "select iniciali from valuti where is_del = '0'";
                OdbcDataReader odbcReader = parts.ExecuteReader();
                while (odbcReader.Read())
                {
                    comboValuta.Items.Add((string)odbcReader["iniciali"]);
                }
                // Preselects the first currency, so the save has a currency even if the user never
                // touches the combo; an empty currency table makes this throw.
                comboValuta.SelectedIndex = 0;
                odbcReader.Close();

                // Warehouses are listed as "reg. name"; buttonMake_Click converts that text back
                // with StringToPK and buttonSave_Click cuts the part before ". " to find the
                // warehouse.
                parts.CommandText = "select reg_number||'. '||ime sklad from skaldove where is_del = '0'";
                odbcReader = parts.ExecuteReader();
                while (odbcReader.Read())
                {
                    comboSklad.Items.Add((string)odbcReader["sklad"]);
                    comboSkladove.Items.Add((string)odbcReader["sklad"]);
                }
                odbcReader.Close();
                
                parts.Connection.Close();
                // Puts the cursor in the search box, so typing and Enter or F2 run a report at
                // once.
                textImeFilter.Select();
                // A caller asks for the stock view: checking checkCeni fires its CheckedChanged,
                // which enables comboSkladove before a warehouse is chosen. The flag is cleared so
                // it applies to this opening only.
                if (GlobalVars.stoki.nalichnosti)
                {
                    checkCeni.Checked = true;
                    GlobalVars.stoki.nalichnosti = false;
                    // Selects the warehouse whose text exactly equals the one the caller stored;
                    // with no match nothing is selected.
                    for (int i = 0; i < comboSkladove.Items.Count; i++)
                    {
                        if (comboSkladove.Items[i].ToString() == GlobalVars.stoki.sklad)
                        {
                            comboSkladove.SelectedIndex = i;
                            break;
                        }
                    }
                }
                  
                if (GlobalVars.Nomenclaturi.DrehiInfo == "1")
                {
                    buttonSpravkaInfo.Visible = false;
                    buttonDreha.Visible = false;

                }
                else
                {
                    buttonSpravkaInfo.Visible = false;
                    buttonDreha.Visible = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Арго ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Stores the chosen file path in textSnimka, which is saved in the item's snimka column,
        /// and previews it; a file that is not an image makes FromFile throw and the message is
        /// shown.
        /// </summary>
        private void buttonChoisPic_Click(object sender, EventArgs e)
        {
            try
            {
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    textSnimka.Text = openFileDialog.FileName.ToString();
                    pictureGoods.Image = Image.FromFile(textSnimka.Text);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Арго ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Saves the edit tab. In mode 1 it inserts a new item with its base unit, base price,
        /// barcodes, optional opening stock and English name. In mode 2 it updates the loaded item,
        /// its base price and any newly added barcodes. Failed checks show a message and write
        /// nothing.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            try
            {
                Convertirane convertirane = new Convertirane();
                // Name, product or raw-material kind, and unit are required before anything is
                // written.
                if (comboStoki.Text != "" && (radioProdukt.Checked || radioSurovina.Checked) && comboMerna_ed.Text != "")
                {

                    // The insert path is taken only in new-item mode and when no non-deleted item
                    // already has this name.
                    if (nov_star == 1 && DataManip.SelectInt("select count(pk) from stoki where ime = '" + sqlText(comboStoki.Text) + "' and is_del = '0'") == 0)
                    {

                        long stoki_pk = DataManip.pkGen("stoki");
                        // The code must be unused among non-deleted items, unless it is empty or a
                        // single space, in which case any number of items may share it.
                        if (DataManip.SelectInt("select count(pk) from stoki where kod = '" + sqlText(textKod.Text) + "' and is_del = '0'") == 0 || textKod.Text == "" || textKod.Text == " ")
                        {
                            string tegloS;
                            string kodS;
                            short m, vid;
                            // Flags stored as numbers: materialna 1 or 0, and kind 1 for product
                            // or 2 for raw material, the values buttonLoad_Click maps back to the
                            // radio buttons.
                            if (checkMaterialna.Checked) m = 1;
                            else m = 0;
                            if (radioProdukt.Checked) vid = 1;
                            else vid = 2;
                            TreeOperations.TreeOperations tree = new TreeOperations.TreeOperations();
                            long l_vid = 1;
                            // The group box holds "reg. name" text, so the name after ". " is
                            // looked up in stoki_vid; e.g. "12. Напитки" gives "Напитки". With no
                            // group entered, group key 1 is used.
                            if (textGrupa.Text != "")
                            {
                                object r = DataManip.SelectObject("select pk from stoki_vid where ime = '" + sqlText(textGrupa.Text.Substring(textGrupa.Text.IndexOf(". ") + 2)) + "'");
                                if (r != null)
                                {
                                    l_vid = Convert.ToInt64(r);
                                }
                                else
                                {
                                    // A group not found is created under node 1 from the full box
                                    // text, and its key is read back by that same full text.
                                    tree.insertNode("stoki_vid", textGrupa.Text.ToString(), 1);
                                    l_vid = DataManip.SelectInt64("select pk from stoki_vid where ime = '" + sqlText(textGrupa.Text.ToString()) + "'");
                                }
                            }
                            else
                            {
                                l_vid = 1;
                            }
                            // Weight accepts a comma as decimal separator, e.g. 1,5 is stored as
                            // 1.5; an empty box stores SQL null.
                            if (textTeglo.Text == "") tegloS = "null";
                            else tegloS = "'" + sqlText(textTeglo.Text.Replace(",", ".")) + "'";
                            if (textKod.Text == "") kodS = "null";
                            else kodS = "'" + sqlText(textKod.Text) + "'";
                            // Column values are positional, so they must follow the stoki table's
                            // column order: key, deleted flag, registration number, name, code,
                            // weight, materialna, maker, origin, kind, group, picture, comment.
                            DataManip.EditRecord("insert into stoki values ('" + stoki_pk + "', '0', '" +
                                    DataManip.regGen("stoki") + "', '" + comboStoki.Text.Replace("'","''") + "', " + kodS + ", " + tegloS + ", '" + m + "', '" + sqlText(textProizvoditel.Text) + "', '" +
                                    sqlText(textProizvedV.Text) + "', '" + vid + "', '" + l_vid + "', '" + sqlText(textSnimka.Text) + "', '" + sqlText(textKomentar.Text) + "')");
                            // The final value of the stoki_merni_ed row is 1, the same osnovna
                            // value that buttonLoad_Click looks for when it picks the base unit.
                            int stoki_merni_ed = 1;


                            // The unit is found by the initials shown in comboMerna_ed; the new
                            // link row ties it to the item just inserted.
                            DataManip.EditRecord("insert into stoki_merni_ed values('" + DataManip.pkGen("stoki_merni_ed") + "', '0', '" + DataManip.regGen("stoki_merni_ed") + "', '" +
                                    stoki_pk + "', '" + DataManip.SelectInt64("select pk from merni_edinici where iniciali = '" + sqlText(comboMerna_ed.Text.ToString()) + "'") + "', '" + stoki_merni_ed + "')");

                            /* залагане на цени в таблицата с цени*/

                            string Qo="";
                            // An empty price box stores a base price of 0.
                            if (txtCena.Text == "" )
                            {
                               
                                Qo = "0";
                            }
                            else Qo = txtCena.Text;



                            // The price is stored as typed when this query returns the literal
                            // "няма", and multiplied by 5/6 otherwise, e.g. 120 becomes 100.
                            // buttonLoad_Click multiplies by 6/5 under the same test, so 100 shows
                            // again as 120.
                            if (DataManip.SelectString("select dds_nomer from nasha_firma_info") == "няма")
                            {
                                DataManip.EditRecord("insert into ceni values('" + DataManip.pkGen("ceni") + "', '0', '" + DataManip.regGen("ceni") + "', 'Основна', '1', '" +
                                    stoki_pk + "', '" + DataManip.SelectInt64("select pk from stoki_merni_ed where stoki_fk = " + stoki_pk) + "', null, '" + sqlText(Qo.ToString().Replace(',', '.')) + "', '" + DataManip.SelectInt64("select pk from valuti where iniciali = '" + sqlText(comboValuta.Text) + "'") + "', " +
                                    "null, null, " +
                                    "null)");
                            }
                            else
                            {
                                DataManip.EditRecord("insert into ceni values('" + DataManip.pkGen("ceni") + "', '0', '" + DataManip.regGen("ceni") + "', 'Основна', '1', '" +
                                                       stoki_pk + "', '" + DataManip.SelectInt64("select pk from stoki_merni_ed where stoki_fk = " + stoki_pk) + "', null, '" + (convertirane.stringToDouble(Qo) * 5 / 6).ToString().Replace(',', '.') + "', '" + DataManip.SelectInt64("select pk from valuti where iniciali = '" + sqlText(comboValuta.Text) + "'") + "', " +
                                                       "null, null, " +
                                                       "null)");
                            }

                            /* залагане на баркодовете */

                            string barkomerna, kol;
                            // One barkod row per list entry, linked to the base unit row. mnojitel
                            // is read from the barkod array by list position; after
                            // izchistiVsichko that array holds default structs, so it is 0 here.
                            for (int i = 0; i < listBarkod.Items.Count; i++)
                            {
                                if (listBarkod.Items[i].ToString() == "")
                                {
                                    barkomerna = "null";
                                    kol = "0";
                                }
                                else
                                {
                                    barkomerna = "'" + listBarkod.Items[i].ToString() + "'";
                                    kol = "'1'";
                                }
                                DataManip.EditRecord("insert into barkod values('" + DataManip.pkGen("barkod") + "', '0', '" + DataManip.regGen("barkod") + "', '" +
                                  sqlText(listBarkod.Items[i].ToString()) + "', 0, '1', '" + DataManip.SelectInt64("select sm.pk from merni_edinici me, stoki_merni_ed sm where sm.merni_edinici_fk = me.pk and me.iniciali = '" + sqlText(comboMerna_ed.Text) + "' and sm.stoki_fk = '" + stoki_pk + "'") + "', '" + barkod[i].mnojitel + "', 'null')");

                            }


                            /*Записване на началните количества*/

                            if (textNalichnost.Text != "" && comboMerna_ed.Text != "" && comboSklad.Text != "")
                            {

                                // An opening quantity is written as a stock-revision header plus
                                // one line, only when quantity, unit and warehouse are all filled.
                                long pk = DataManip.pkGen("revizii");
                                // Date and time are written as text in dd.MM.yyyy and HH:mm:ss
                                // form. The warehouse is found by the registration number before
                                // ". ", e.g. "3. Основен" gives "3".
                                DataManip.EditRecord("insert into revizii values ('" + pk + "', '0', '" + DataManip.regGen("revizii") +
                                    "', '" + System.DateTime.Now.ToString("dd.MM.yyyy") + "', '" + System.DateTime.Now.ToString("HH:mm:ss") + "', '" +
                                    DataManip.SelectInt64("select pk from skaldove where reg_number = '" + sqlText(comboSklad.Text.Substring(0, comboSklad.Text.IndexOf(". "))) + "'") + "', '1', '1', '" + GlobalVars.potrebiteli.UserPK + "', '1', '1', '');");
                                // The line stores the typed quantity with a comma turned into a
                                // dot, against the base unit row found by the unit initials.
                                DataManip.EditRecord("insert into revizii_list values ('" + DataManip.pkGen("revizii_list") + "', '0', '" + DataManip.regGen("revizii_list") +
                                    "', '" + pk + "', '" + stoki_pk + "', '0', '" + sqlText(textNalichnost.Text.Replace(",", ".")) + "', '0', '" +
                                    DataManip.SelectInt64("select sm.pk from stoki s, stoki_merni_ed sm, merni_edinici me where sm.stoki_fk = s.pk and sm.merni_edinici_fk = me.pk and s.pk = '" + stoki_pk + "' and me.iniciali = '" + sqlText(comboMerna_ed.Text) + "'") + "', null, null, '2', '1', null);");
                            }
                            /*Запис на имената на английски */
                            if (comboMerna_ez.Text != "" && txtImeEng.Text != "")
                            {
                                // The English name row is written only when both the English name
                                // and its unit are filled.
                                DataManip.EditRecord("Insert into stoki_ezici values ('"+
                                    DataManip.pkGen("stoki_ezici")+"', "+
                                    0+", '"+
                                    DataManip.regGen("stoki_ezici")+"', '"+
                                    stoki_pk+"', '"+
                                    sqlText(txtImeEng.Text)+"', '"+
                                    sqlText(comboMerna_ez.Text)+"')");
                            }

                            MessageBox.Show("Стоката е регистрирана успешно.");
                            // A successful insert resets the tab so the next entry starts blank in
                            // new-item mode.
                            izchistiVsichko();

                        }
                        else
                        {
                            // Shown when the name is free but the code is already used, and
                            // nothing is written.
                            MessageBox.Show("Вече съществува стока с такъв код, моля въведете нов код на стоката.", "Арго ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else if (DataManip.SelectInt("select count(pk) from stoki where kod = '" + sqlText(textKod.Text) + "' and is_del = '0'") > 0 && nov_star == 1)
                        MessageBox.Show("Вече съществува стока с такъв код, моля въведете нов код на стоката.", "Арго ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else if (DataManip.SelectInt("select count(pk) from stoki where ime = '" + sqlText(comboStoki.Text) + "' and is_del = '0'") > 0 && nov_star == 1)
                    {
                        // Reached only when the name is taken and the code is not, because the
                        // code test above runs first.
                        MessageBox.Show("Вече съществува стока с такова име, моля въведете ново име на стоката.", "Арго ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    } /*Запис при редакция;  nov_star=2 покзава че просто редактираме стоката, затова не it е необходимо да се прави проверка за това дали има друга стока със същото име и код*/
                    else if (nov_star == 2)
                    {

                        // con is the designer connection whose string Load set; it is opened here
                        // and closed after the barcodes are written.
                        OdbcCommand cmd = new OdbcCommand();
                        cmd.Connection = con;
                        cmd.CommandText = "select pk from stoki_merni_ed where stoki_fk = '" + starPK + "'";
                        cmd.Connection.Open();
                        OdbcDataReader reader = cmd.ExecuteReader();
                        string tegloS;
                        short m;
                        short vid;
                        if (checkMaterialna.Checked) m = 1;
                        else m = 0;
                        if (radioProdukt.Checked) vid = 1;
                        else vid = 2;
                        if (textTeglo.Text == "") tegloS = "null";
                        else tegloS = "'" + sqlText(textTeglo.Text.Replace(",", ".")) + "'";
                        // Updates the item's own columns by starPK. The group and unit are not
                        // part of this update, and an empty code is written as an empty string
                        // instead of the null the insert uses.
                        DataManip.EditRecord("update stoki set ime = '" + sqlText(comboStoki.Text) + "', kod = '" + sqlText(textKod.Text) + "', teglo = " + tegloS + ", materialna = '" + m + "', proizvoditel = '" +
                            sqlText(textProizvoditel.Text) + "', proizvedeno_v = '" + sqlText(textProizvedV.Text) + "', prod_surovina = '" + vid + "', snimka = '" + sqlText(textSnimka.Text) + "', komentar = '" + sqlText(textKomentar.Text) + "' where pk = '" + starPK + "'");


                        /*Обновяване на цените*/
                        if (txtCena.Text != "")
                        {
                            if (DataManip.SelectString("select dds_nomer from nasha_firma_info") == "няма")
                            {
                                // This updates only the base price row of the item.
                                DataManip.EditRecord("update ceni set cena = '" + sqlText((txtCena.Text.ToString()).Replace(',', '.')) + "' where stoki_fk = '" + starPK + "' and ceni_vid_fk = '1'");

                            }
                            else
                            {
                                // Same rule as the insert: 120 typed is stored as 100 unless the
                                // firm-info query returns "няма"; an empty price box leaves the
                                // stored price untouched.
                                DataManip.EditRecord("update ceni set cena = '" + (convertirane.stringToDouble(txtCena.Text) * 5 / 6).ToString().Replace(',', '.') + "' where stoki_fk = '" + starPK + "' and ceni_vid_fk = '1'");
                            }
                        }
                        // Back to new-item mode before the barcodes are written; izchistiVsichko
                        // at the end sets it again.
                        nov_star = 1;


                        // Barcodes of the item are checked against its stoki_merni_ed row found
                        // here.
                        long merni = DataManip.SelectInt64("select pk from stoki_merni_ed where stoki_fk = '" + starPK + "'");
                        /* Ако има нови баркодове да ги добави към проекта */
                        object bar = DataManip.SelectObject("select pk from barkod where stoki_merni_ed_fk = '" + merni + "'");
                        string barkomerna, kol;
                        // With no barcodes stored yet, every list entry is inserted with quantity
                        // 0.
                        if (bar == null)
                        {
                            for (int i = 0; i < listBarkod.Items.Count; i++)
                            {
                                if (listBarkod.Items[i].ToString() == "")
                                {
                                    barkomerna = "null";
                                    kol = "0";
                                }
                                else
                                {
                                    barkomerna = "'" + listBarkod.Items[i].ToString() + "'";
                                    kol = "'0'";
                                }
                                DataManip.EditRecord("insert into barkod values('" + DataManip.pkGen("barkod") + "', '0', '" + DataManip.regGen("barkod") + "', '" +
                                    sqlText(listBarkod.Items[i].ToString()) + "', " + kol + ", '1', '" + DataManip.SelectInt64("select sm.pk from merni_edinici me, stoki_merni_ed sm where sm.merni_edinici_fk = me.pk and me.iniciali = '" + sqlText(comboMerna_ed.Text) + "' and sm.stoki_fk = '" + starPK + "'") + "', '" + barkod[i].mnojitel + "', 'null')");

                            }
                        }
                        else
                        {
                            // Example: with 2 barcodes stored and 3 in the list, only list index 2
                            // is inserted. This relies on buttonLoad_Click having placed the
                            // stored barcodes first in the list.
                            long[] barkodbase = DataManip.arrLong("select pk from barkod where stoki_merni_ed_fk = '" + merni + "'");
                            //ако в базата има повече баркодове отколкото са в формата не нуждаем да правим нищо, понеже ако данни трябва да бъдат записани те ще бъдат последията 
                            for (int i = barkodbase.Length; i < listBarkod.Items.Count; i++)
                            {
                                if (listBarkod.Items[i].ToString() == "")
                                {
                                    barkomerna = "null";
                                    kol = "0";
                                }
                                else
                                {
                                    barkomerna = "'" + listBarkod.Items[i].ToString() + "'";
                                    kol = "'0'";
                                }
                                DataManip.EditRecord("insert into barkod values('" + DataManip.pkGen("barkod") + "', '0', '" + DataManip.regGen("barkod") + "', '" +
                                    sqlText(listBarkod.Items[i].ToString()) + "', " + kol + ", '1', '" + DataManip.SelectInt64("select sm.pk from merni_edinici me, stoki_merni_ed sm where sm.merni_edinici_fk = me.pk and me.iniciali = '" + sqlText(comboMerna_ed.Text) + "' and sm.stoki_fk = '" + starPK + "'") + "', '" + barkod[i].mnojitel + "', 'null')");
                            }
                        }
                        MessageBox.Show("Промените са записани успешно.");
                        cmd.Connection.Close();
                        // Resets the tab after the update so a second save cannot update starPK
                        // again.
                        izchistiVsichko();
                    }
                }
                else if (comboStoki.Text == "")
                {
                    // Each missing requirement has its own message, tested in the order name,
                    // kind, units.
                    MessageBox.Show("Не сте въвели името на стоката.", "Арго Системс", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (!(radioProdukt.Checked || radioSurovina.Checked))
                {
                    MessageBox.Show("Не сте въвели дали сотката е суровина или продукт за продаване.", "Арго Системс", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (merniEdCount == 0)
                {
                    MessageBox.Show("Не сте въвели никакви мерни единици на стоката. Нужно е да въведете поне една.", "Арго Системс", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Арго ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Opens the unit-editing form without blocking this one; its FormClosed handler reloads
        /// the unit combos.
        /// </summary>
        private void buttonOpenMerniEd_Click(object sender, EventArgs e)
        {
            
            try
            {
                StokiMerniEdForm merniEd = new StokiMerniEdForm();
                merniEd.FormClosed += new FormClosedEventHandler(merniOnClose);
                merniEd.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Арго ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


        }
        /// <summary>
        /// Loads the selected report row into the edit tab and switches to edit mode. It reads the
        /// item, its base unit, base price and barcodes, then shows the edit tab.
        /// </summary>
        private void buttonLoad_Click(object sender, EventArgs e)
        {
            try
            {

                if (dataGridSpravka.Rows.Count > 0 && dataGridSpravka.CurrentRow.Index > -1)
                {
                    if (MessageBox.Show("Желаете ли да заредите избраната стока? Всяка незапазена промяна по текущата ще бъде изгубена.", "Арго Системс", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    {
                        GlobalVars.stoki.me = true;
                        OdbcCommand cmd = new OdbcCommand("", con);
                        // Clearing first empties the arrays and the barcode list before they are
                        // filled. Mode 2 is set after it because izchistiVsichko sets mode 1.
                        izchistiVsichko();
                        nov_star = 2;


                        /*зареждане на материала*/
                        cmd.CommandText = "select * from stoki where reg_number = '" + dataGridSpravka.Rows[dataGridSpravka.CurrentRow.Index].Cells[0].Value.ToString() + "'";
                        cmd.Connection.Open();
                        OdbcDataReader reader = cmd.ExecuteReader();
                        // Assumes the registration number from the grid's first column matches a
                        // row; if none does, reading pk throws and the message is shown.
                        reader.Read();
                        // Remembered so the later save updates this item and delete can tell
                        // whether the loaded item is being removed.
                        starPK = (long)reader["pk"];
                        comboStoki.Text = (string)reader["ime"];
                        if (reader["kod"] != System.DBNull.Value)
                            textKod.Text = (string)reader["kod"];
                        else textKod.Text = "";
                        if (reader["teglo"] != System.DBNull.Value)
                            textTeglo.Text = Convert.ToString((double)reader["teglo"]);
                        else textTeglo.Text = "";
                        // The casts need the flag columns to arrive as 16-bit integers; a
                        // different type throws InvalidCastException.
                        short m = (short)reader["materialna"];
                        short vid = (short)reader["prod_surovina"];
                        if (reader["proizvoditel"] != System.DBNull.Value)
                            textProizvoditel.Text = (string)reader["proizvoditel"];
                        else textProizvoditel.Text = "";
                        if (reader["proizvedeno_v"] != System.DBNull.Value)
                            textProizvedV.Text = (string)reader["proizvedeno_v"];
                        else textProizvedV.Text = "";
                        if (reader["snimka"] != System.DBNull.Value)
                            textSnimka.Text = (string)reader["snimka"];
                        else textSnimka.Text = "";
                        if (reader["komentar"] != System.DBNull.Value)
                            textKomentar.Text = (string)reader["komentar"];
                        else textKomentar.Text = "";
                        if (m == 0) checkMaterialna.Checked = false;
                        else checkMaterialna.Checked = true;
                        // Kind 1 selects product and any other value raw material, mirroring the 1
                        // or 2 written by the save.
                        if (vid == 1) radioProdukt.Checked = true;
                        else radioSurovina.Checked = true;
                        reader.Close();


                        // Only the link row marked osnovna = '1' is read, so the unit combo shows
                        // the base unit.
                        cmd.CommandText = "select sm.pk, me.pk, me.iniciali from merni_edinici me, stoki_merni_ed sm, stoki s where sm.stoki_fk = s.pk and sm.merni_edinici_fk = me.pk and s.pk = '" + starPK + "' and sm.osnovna = '1'";
                        reader = cmd.ExecuteReader();
                        while (reader.Read())
                        {
                            // Selects the combo entry whose text equals the unit initials; if
                            // several match, the last one stays selected.
                            for (int i = 0; i < comboMerna_ed.Items.Count; i++)
                            {
                                if (comboMerna_ed.Items[i].ToString() == (string)reader["iniciali"])
                                {
                                    comboMerna_ed.SelectedIndex = i;
                                }
                            }
                        }
                        reader.Close();
                        /*Цени в спрваката*/

                        cmd.CommandText = "select cena from ceni where stoki_fk = '" + starPK + "' and is_del = '0' and ceni_vid_fk = '1'";
                        reader = cmd.ExecuteReader();
                        while (reader.Read())
                        {
                            // Shows the stored base price as is when the query returns "няма",
                            // otherwise adds a fifth, e.g. 100 is shown as 120, which the save's
                            // ×5/6 turns back into 100; if several base-price rows exist, the last
                            // one read is shown.
                            if (DataManip.SelectString("select dds_nomer from nasha_firma_info") == "няма")
                            {
                                txtCena.Text = ((double)reader["cena"]).ToString();
                            }
                            else
                            {
                                txtCena.Text = (((double)reader["cena"]) + ((double)reader["cena"]) * 1.0 / 5.0).ToString();
                            }
                        }
                        reader.Close();

                        /*зареждане баркодовете*/
                        cmd.CommandText = "select sm.pk merni, me.iniciali, b.komentar, b.barkod, b.kolichestvo, b.mnojitel, b.formula from merni_edinici me, barkod b, stoki_merni_ed sm, stoki s where b.stoki_merni_ed_fk = sm.pk and sm.stoki_fk = s.pk and sm.merni_edinici_fk = me.pk and s.pk = '" + starPK + "' and b.is_del = '0'";
                        reader = cmd.ExecuteReader();
                        while (reader.Read())
                        {
                            // Each barcode goes to slot barkodCount and to the list in the same
                            // order, so list index i matches barkod[i], which the save reads for
                            // mnojitel.
                            barkod[barkodCount].stoki_merni_ed = (long)reader["merni"];
                            barkod[barkodCount].barkod = (string)reader["barkod"];
                            barkod[barkodCount].kolichestvo = (double)reader["kolichestvo"];
                            if (reader["komentar"] != System.DBNull.Value)
                                barkod[barkodCount].komentar = (string)reader["komentar"];
                            if (reader["formula"] != System.DBNull.Value)
                                barkod[barkodCount].formula = (short)reader["formula"];
                            if (reader["mnojitel"] != System.DBNull.Value)
                                barkod[barkodCount].mnojitel = (long)reader["mnojitel"];
                            listBarkod.Items.Add((string)reader["barkod"]);
                            barkodCount++;
                        }
                        reader.Close();
                        cmd.Connection.Close();
                        // Index 1 is tabStoka, the edit tab, because tabSpravka was added to
                        // tabArr first.
                        tabArr.SelectedIndex = 1;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Арго ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Builds and runs the report query from the filter controls, binds the result, then
        /// reapplies the price toggle, column layout and number format.
        /// </summary>
        private void buttonMake_Click(object sender, EventArgs e)
        {
            try
            {
                string stokaString = "";
                string stokaS = "null";
                string skladS = "null";
                string where="";
                string colVal="Null";
                string imest;
                string query="";
                long kodOt, kodDo;
                DS = new DataSet();
                
                // Index 0 is "Всички", so only a real item adds an item key to the query.
                if (comboStokaSp.SelectedIndex > 0)
                    stokaS = DataManip.ConvertPK.StringToPK(comboStokaSp.Text).ToString();
                if (comboSkladove.Text!="")
                    skladS = DataManip.ConvertPK.StringToPK(comboSkladove.Text).ToString();
                // The code range is applied only when both bounds parse as whole numbers, e.g.
                // from 10 to 20 gives " where STOKA_KOD >=10 and STOKA_KOD <=20".
                if(textSKODDO.Text !="" && textSKODOT.Text!="" && long.TryParse(textSKODOT.Text, out kodOt) && long.TryParse(textSKODDO.Text, out kodDo))
                    where = " where STOKA_KOD >="+kodOt+" and STOKA_KOD <="+kodDo;
                // Row limit capped at 300, e.g. 50 stays 50 and 500 becomes 300; non-numeric text
                // throws FormatException and the report is not run.
                if (textBroiRed.Text != "" && Convert.ToInt32 (textBroiRed.Text)<300)
                    imest = textBroiRed.Text;
                else imest = "300";
                // The search text becomes a quoted literal, or SQL null when empty.
                if (textImeFilter.Text != "")
                
                    stokaString = "'" + sqlText(textImeFilter.Text) + "'";
                else stokaString = "null";
                // With prices and stock checked, the warehouse-aware procedure is used; otherwise
                // the faster one, which takes no warehouse argument.
                if (checkCeni.CheckState == CheckState.Checked)
                {
                   query ="select * from sel_stoki_ceni("+skladS+", "+stokaS+", "+colVal+", "+stokaString+", "+imest+") "+where;
                }
                else 
                {
                    query ="select * from SEL_STOKI_CENI_FAST("+stokaS+", "+colVal+", "+stokaString+", "+imest+")"+where;
                }
                DS = DataManip.SelectDataSet(query);
                // Binds the table's DefaultView, the view whose filter the search box sets later.
                dataGridSpravka.DataSource = DS.Tables[0].DefaultView; 
                checkDDSTS1.Visible = true;
                // Freshly queried prices come from the database unadjusted, so the toggle is
                // reapplied when it is already checked.
                if (checkDDSTS1.Checked)
                {
                    checkDDSTS1_CheckedChanged (null,  null);
                }
                // Layout first, then number format, because the format is applied to the columns
                // the layout leaves in place.
                FiltyrConf();
                checkBoxDo2Znak_CheckedChanged(null, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Арго ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Sets header texts and widths for the two report shapes: without prices the name column
        /// comes first, with prices the number column comes first. Every column named here must
        /// exist in the grid or the call throws.
        /// </summary>
        private void ReOrderOld()
        {
            if (checkCeni.CheckState == CheckState.Unchecked)
            {
                dataGridSpravka.Columns["STOKA_IME"].HeaderText = "Име";
                dataGridSpravka.Columns["STOKA_IME"].Width = 100;
                dataGridSpravka.Columns["STOKA_IME"].DisplayIndex = 0;

                dataGridSpravka.Columns["STOKA_REG"].HeaderText = "Номер";
                dataGridSpravka.Columns["STOKA_REG"].Width = 100;
                dataGridSpravka.Columns["STOKA_REG"].DisplayIndex = 1;

                dataGridSpravka.Columns["PROIZVODITEL"].HeaderText = "Производител";
                dataGridSpravka.Columns["PROIZVODITEL"].Width = 100;

 

                dataGridSpravka.Columns["PROIZVEDENO_V"].HeaderText = " Произведено в";
                dataGridSpravka.Columns["PROIZVEDENO_V"].Width = 100;

   

                dataGridSpravka.Columns["KOMENTAR"].HeaderText = "Коментар";
                dataGridSpravka.Columns["KOMENTAR"].Width = 100;


                dataGridSpravka.Columns["BARKOD"].HeaderText = "Баркод";
                dataGridSpravka.Columns["BARKOD"].Width = 100;

      
                dataGridSpravka.Columns["CENA"].HeaderText = "Цена";
                dataGridSpravka.Columns["CENA"].Width = 100;

                dataGridSpravka.Columns["CENA_DDS"].HeaderText = "Цена с ДДС";
                dataGridSpravka.Columns["CENA_DDS"].Width = 100;

     
                dataGridSpravka.Columns["STOKA_KOD"].HeaderText = "Код";
                dataGridSpravka.Columns["STOKA_KOD"].Width = 100;

      
                dataGridSpravka.Columns["STOKA_TEGLO"].HeaderText = "Тегло";
                dataGridSpravka.Columns["STOKA_TEGLO"].Width = 100;

            }
            else
            {
                dataGridSpravka.Columns["STOKA_IME"].HeaderText = "Име";
                dataGridSpravka.Columns["STOKA_IME"].Width = 100;
                dataGridSpravka.Columns["STOKA_IME"].DisplayIndex = 1;
                dataGridSpravka.Columns["STOKA_REG"].HeaderText = "Номер";
                dataGridSpravka.Columns["STOKA_REG"].Width = 100;
                dataGridSpravka.Columns["STOKA_REG"].DisplayIndex = 0;
                dataGridSpravka.Columns["STOKA_KOD"].HeaderText = "Код";
                dataGridSpravka.Columns["STOKA_KOD"].Width = 100;
                dataGridSpravka.Columns["DOST_CENA"].HeaderText = "Дос. цена";
                dataGridSpravka.Columns["DOST_CENA"].Width = 100;
                dataGridSpravka.Columns["PROD_CENA"].HeaderText = "Прод. цена";
                dataGridSpravka.Columns["PROD_CENA"].Width = 100;
                dataGridSpravka.Columns["NALICHNI"].HeaderText = "Количество";
                dataGridSpravka.Columns["NALICHNI"].Width = 100;
            }
        }
        /// <summary>
        /// Reads the column layout for the current report shape from one of two conf files and
        /// applies it to the grid. Each column takes a block of five lines: name, display index,
        /// width, header text and visibility.
        /// </summary>
        private void FiltyrConf()
        {
            try
            {
                List<string> list = new List<string>();
                string s;
                // The relative path resolves against the process's current directory, unlike Load,
                // which builds its path from the application base directory.
                StreamReader reader = new StreamReader(@"conf\StokiForm (1).fennerel");
                if (checkCeni.CheckState == CheckState.Checked)
                {
                    reader = new StreamReader(@"conf\StokiForm (1).fennerel");
                }
                else
                {
                    reader = new StreamReader(@"conf\StokiForm (2).fennerel");
                }
                s = reader.ReadLine();

                while (s != null)
                {
                    list.Add(s);
                    s = reader.ReadLine();
                }

                reader.Close();

                // Integer division drops a trailing incomplete block, e.g. 27 lines give 5
                // columns.
                int gg = list.Count / 5;

                // When the grid's column count differs from the number of blocks, the columns are
                // replaced with that many blank ones, which the blocks then name.
                if (dataGridSpravka.Columns.Count != gg)
                {
                    dataGridSpravka.Columns.Clear();
                    for (int i = 0; i < gg; i++)
                    {
                        dataGridSpravka.Columns.Add("", "");
                    }
                }


                // Each pass consumes one five-line block from the front of the list and applies it
                // to column dt; the inner loop runs once because of the break.
                for (int dt = 0; dt < dataGridSpravka.Columns.Count; dt++)
                {

                    for (int i = 0; i < list.Count; i++)
                    {
                        // The first character of the name line is dropped, e.g. a line
                        // "-STOKA_IME" names the column STOKA_IME.
                        dataGridSpravka.Columns[dt].Name = list[0].ToString().Substring(1);
                        string nameDG = list[0].ToString().Substring(1);
                        list.RemoveAt(0);

                        // Values start two characters after the first colon, so a line
                        // "DisplayIndex: 2" yields 2.
                        dataGridSpravka.Columns[nameDG].DisplayIndex = Convert.ToInt32(list[0].ToString().Substring((list[0].ToString().IndexOf(":") + 2)));
                        list.RemoveAt(0);
                        dataGridSpravka.Columns[nameDG].Width = Convert.ToInt32(list[0].ToString().Substring((list[0].ToString().IndexOf(":") + 2)));
                        list.RemoveAt(0);
                        dataGridSpravka.Columns[nameDG].HeaderText = list[0].ToString().Substring((list[0].ToString().IndexOf(":") + 2));
                        list.RemoveAt(0);
                        // Convert.ToBoolean accepts True or False in any letter case; other text
                        // throws and the rest of the layout is skipped.
                        dataGridSpravka.Columns[nameDG].Visible = Convert.ToBoolean(list[0].ToString().Substring((list[0].ToString().IndexOf(":") + 2)));
                        list.RemoveAt(0);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Арго ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// After the user confirms, clears the edit tab into new-item mode and shows it.
        /// </summary>
        private void buttonNew_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("Сигурни ли сте, че желаете да заредите нова стока. Всички незапазени промени по текущата ще бъдат изтрити.", "Арго Системс", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    izchistiVsichko();
                    tabArr.SelectedIndex = 1;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Арго ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


        }
        private void buttonIztrii_Click(object sender, EventArgs e)
        {

            try
            {
                if (dataGridSpravka.Rows.Count > 0 && dataGridSpravka.CurrentRow.Index > -1)
                {

                    if (MessageBox.Show("Сигурни ли сте, че искате да изтриете маркираната стока? Това ще изтрие и всички документи като продажби, доставки и т.н. направени към нея.", "Арго Системс", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        // If the row being deleted is the item loaded for editing, the edit tab is
                        // cleared so a later save cannot update a deleted item.
                        if (nov_star == 2 && DataManip.SelectString("select reg_number from stoki where pk = '" + starPK + "'") == dataGridSpravka.Rows[dataGridSpravka.CurrentRow.Index].Cells[0].Value.ToString())
                        {
                            buttonNew_Click(null, null);
                            // Set even when the user answers No in the clearing prompt, so the
                            // form leaves edit mode either way.
                            nov_star = 1;
                        }
                        // The delete is soft: it only sets is_del, which every listing query here
                        // filters out.
                        DataManip.EditRecord("update stoki set is_del = '1' where reg_number = '" + dataGridSpravka.Rows[dataGridSpravka.CurrentRow.Index].Cells["STOKA_REG"].Value.ToString() + "'");
                        // Reruns the report so the deleted item disappears from the grid.
                        buttonMake_Click(null, null);

                    }

                }
                else if (dataGridSpravka.CurrentRow.Index == -1)
                {
                    MessageBox.Show("Не сте избрали коя стока искате да изтриете.", "Арго Системс", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Арго ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


        }
        /// <summary>
        /// Reloads the unit combos when focus enters the tab control, picking up units added
        /// elsewhere.
        /// </summary>
        private void tabArr_Enter(object sender, EventArgs e)
        {
            reloadMerniEd();
        }
        /// <summary>
        /// Refills the report's item combo with every non-deleted item as "reg. name", sorted by
        /// name.
        /// </summary>
        private void buttonSortAlph_Click(object sender, EventArgs e)
        {
            try
            {
                OdbcConnection con = new OdbcConnection(GlobalVars.DataBase.conStr);
                OdbcCommand cmd = new OdbcCommand("select reg_number||'. '||ime stoka from stoki where is_del = '0' order by ime", con);
                cmd.Connection.Open();
                OdbcDataReader reader = cmd.ExecuteReader();
                comboStokaSp.Items.Clear();
                while (reader.Read())
                {
                    comboStokaSp.Items.Add((string)reader["stoka"]);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Арго ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Refills the same combo sorted by key instead of name.
        /// </summary>
        private void buttonSortNum_Click(object sender, EventArgs e)
        {

            try
            {
                OdbcConnection con = new OdbcConnection(GlobalVars.DataBase.conStr);
                OdbcCommand cmd = new OdbcCommand("select reg_number||'. '||ime stoka from stoki where is_del = '0' order by pk", con);
                cmd.Connection.Open();
                OdbcDataReader reader = cmd.ExecuteReader();
                comboStokaSp.Items.Clear();
                while (reader.Read())
                {

                    comboStokaSp.Items.Add((string)reader["stoka"]);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Арго ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// The group form leaves its choice in GlobalVars.stoki.groupa, which is copied here when
        /// it closes.
        /// </summary>
        private void stokiGroup_FormClosed(object sender, EventArgs e)
        {
            textGrupa.Text = GlobalVars.stoki.groupa;
        }
        /// <summary>
        /// Opens the group picker without blocking; the group box is filled when the picker closes.
        /// </summary>
        private void buttonFindGroup_Click(object sender, EventArgs e)
        {
            try
            {
                ProdajbaStokiGroup pr = new ProdajbaStokiGroup();
                pr.Show();
                pr.FormClosed += new FormClosedEventHandler(stokiGroup_FormClosed);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Арго ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Enter in the search box runs a new database query, unless the text contains '@', in
        /// which case it filters the rows already shown.
        /// </summary>
        private void textImeFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar != '\r')
                {
                    return;
                }

                // With an empty grid there is nothing to filter, so a query is always run.
                if (dataGridSpravka.Rows.Count == 0)
                {
                    buttonMake_Click(null, null);
                    return;
                }

                if (textImeFilter.Text.IndexOf("@") == -1)
                {
                    buttonMake_Click(null, null);
                        
                }
                else if (dataGridSpravka.Rows.Count > 0 && textImeFilter.Text.IndexOf("@") != -1)
                {
                    // The '@' signs are removed and the rest matched anywhere in the grid's second
                    // column, e.g. @abc keeps rows whose second column contains abc.
                    BindingSource bs = new BindingSource();
                    bs.DataSource = dataGridSpravka.DataSource;
                    bs.Filter = string.Format("CONVERT(" + dataGridSpravka.Columns[1].DataPropertyName + ", System.String) like '%" + textImeFilter.Text.Replace("@", "") + "%'");
                    dataGridSpravka.DataSource = bs;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Арго ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Opens the substitutes form for the selected item, passing the item key and fixed
        /// warehouse, counterparty and shop keys of 1 through GlobalVars.zamenki.
        /// </summary>
        private void buttonZamen_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridSpravka.Rows.Count > 0 && dataGridSpravka.CurrentRow.Index > -1)
                {
                    GlobalVars.zamenki.stoka = DataManip.ConvertPK.RegToPK(dataGridSpravka.Rows[dataGridSpravka.CurrentRow.Index].Cells[0].Value.ToString());
                    GlobalVars.zamenki.sklad = 1;
                    GlobalVars.zamenki.kontragent = 1;
                    GlobalVars.zamenki.magazin = 1;
                    ProdZamenqemiForm zf = new ProdZamenqemiForm();
                    zf.Show();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Арго ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


        }
        /// <summary>
        /// The warehouse filter applies only to the price-and-stock report, so it is enabled only
        /// then. Unchecking clears the selection, which makes buttonMake_Click send a null
        /// warehouse.
        /// </summary>
        private void checkCeni_CheckedChanged(object sender, EventArgs e)
        {
            if (checkCeni.Checked)
            {

                comboSkladove.Enabled = true;

            }
            else
            {
                comboSkladove.Enabled = false;
                if (comboSkladove.Items.Count > 0)
                    comboSkladove.SelectedIndex = -1;

            }
        }
        /// <summary>
        /// F2 in the search box reruns the report without pressing Enter.
        /// </summary>
        private void textImeFilter_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.F2)
                {
                    buttonMake_Click(null, null);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Арго ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Home on a row returns that item to the calling form: it stores "reg. name" from the
        /// first two cells, sets the zaredi flag and closes this form.
        /// </summary>
        private void dataGridSpravka_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Home)
                {
                    if (dataGridSpravka.Rows.Count > 0 && dataGridSpravka.CurrentRow.Index > -1)
                    {
                        GlobalVars.stoki.stoka = dataGridSpravka.Rows[dataGridSpravka.CurrentRow.Index].Cells[0].Value.ToString() + ". " + dataGridSpravka.Rows[dataGridSpravka.CurrentRow.Index].Cells[1].Value.ToString();
                        GlobalVars.stoki.zaredi = true;
                        this.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Арго ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        /// <summary>
        /// Proposes the next numeric code as the largest all-digit code plus one; codes with any
        /// non-digit are ignored, e.g. 7, 12 and A3 give 13.
        /// </summary>
        private void buttonGenNomer_Click(object sender, EventArgs e)
        {
            try
            {
                textKod.Text = Convert.ToString(DataManip.SelectInt64("select (max(cast(s.kod as integer))+1) kod from stoki s where s.kod similar to '[0-9]+'"));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Арго ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }



        }
        /// <summary>
        /// Double-click picks the row the same way as Home, but only when the sales form opened
        /// this one, and also sets the dobavi flag.
        /// </summary>
        private void dataGridSpravka_DoubleClick(object sender, EventArgs e)
        {
            if (GlobalVars.Prodajbi.stokiCall)
            {
                try
                {
                    if (dataGridSpravka.Rows.Count > 0 && dataGridSpravka.CurrentRow.Index > -1)
                    {
                        GlobalVars.stoki.stoka = dataGridSpravka.Rows[dataGridSpravka.CurrentRow.Index].Cells[0].Value.ToString() + ". " + dataGridSpravka.Rows[dataGridSpravka.CurrentRow.Index].Cells[1].Value.ToString();
                        GlobalVars.stoki.zaredi = true;
                        GlobalVars.stoki.dobavi = true;
                        this.Close();

                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Арго ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

        }
        /// <summary>
        /// For a new item it opens the garment details form. For a loaded item it copies the first
        /// drehi_info row's model, size, colour and composition into GlobalVars.stoki.
        /// </summary>
        private void buttonDreha_Click(object sender, EventArgs e)
        {
            try
            {
                if (nov_star == 1)
                {
                    stokaDreha = true;
                    StokiDrehiForm sd = new StokiDrehiForm(0);
                    sd.Show();
                }
                else
                {
                    OdbcCommand cmd = new OdbcCommand("select * from drehi_info di where stoki_fk = '" + starPK + "'", con);
                    cmd.Connection.Open();
                    OdbcDataReader reader = cmd.ExecuteReader();
                    if (reader.Read())
                    {
                        GlobalVars.stoki.model = reader["model"].ToString();
                        GlobalVars.stoki.razmer = reader["razmer"].ToString();
                        GlobalVars.stoki.cvqt = reader["cvqt"].ToString();
                        GlobalVars.stoki.systav = reader["systav"].ToString();
                    }
                    cmd.Connection.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Арго ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


        }
        private void buttonSpravkaInfo_Click(object sender, EventArgs e)
        {
            // Opens the garment report form without blocking.
            SpravkaDrehiInfo s = new SpravkaDrehiInfo();
            s.Show();
        }
        /// <summary>
        /// Numeric double columns show two decimals with the culture's group separators when
        /// checked, e.g. 1234.567 as 1,234.57 in an English culture. Unchecked, the default format
        /// shows full precision; other column types are left alone.
        /// </summary>
        private void checkBoxDo2Znak_CheckedChanged(object sender, EventArgs e)
        {

            for (int i = 0; i < dataGridSpravka.Columns.Count; i++)
            {
                if (dataGridSpravka.Columns[i].ValueType == typeof(double))
                {
                    if (checkBoxDo2Znak.Checked)
                        dataGridSpravka.Columns[i].DefaultCellStyle.Format = "N2";
                    else 
                        dataGridSpravka.Columns[i].DefaultCellStyle.Format = "";
                }
            }
        }
        /// <summary>
        /// Adjusts the price cells of the loaded report in place: checked multiplies by 1 + 1/5
        /// (100 becomes 120), unchecked subtracts a sixth (120 becomes 100), so toggling twice
        /// returns the original. Empty cells are skipped, and with no result loaded nothing
        /// happens.
        /// </summary>
        private void checkDDSTS1_CheckedChanged(object sender, EventArgs e)
        {
            if (DS.Tables.Count == 0 )
            {
               
            }
            else
            {
            double preoh;
            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                // The price columns depend on which procedure produced DS, so checkCeni must not
                // have changed since the last report or the column lookups throw.
                if (checkCeni.CheckState == CheckState.Unchecked)
                {
                    if (DS.Tables[0].Rows[i]["CENA"].ToString() != "")
                    {
                        if (checkDDSTS1.CheckState == CheckState.Checked)
                        {
                            preoh = Convert.ToDouble(DS.Tables[0].Rows[i]["CENA"].ToString());
                            DS.Tables[0].Rows[i]["CENA"] = preoh + preoh / 5;

                        }
                        else
                        {
                            preoh = (double)DS.Tables[0].Rows[i]["CENA"];
                            DS.Tables[0].Rows[i]["CENA"] = preoh - preoh / 6;
                        }
                    }
                    if (DS.Tables[0].Rows[i]["CENA_DDS"].ToString() != "")
                    {
                        if (checkDDSTS1.CheckState == CheckState.Checked)
                        {
                            preoh = (double)DS.Tables[0].Rows[i]["CENA_DDS"];
                            DS.Tables[0].Rows[i]["CENA_DDS"] = preoh + preoh / 5;

                        }
                        else
                        {
                            preoh = (double)DS.Tables[0].Rows[i]["CENA_DDS"];
                            DS.Tables[0].Rows[i]["CENA_DDS"] = preoh - preoh / 6;
                        }
                    }
                }
                else
                {
                    if (DS.Tables[0].Rows[i]["DOST_CENA"].ToString() != "")
                    {
                        if (checkDDSTS1.CheckState == CheckState.Checked)
                        {
                            preoh = (double)DS.Tables[0].Rows[i]["DOST_CENA"];
                            DS.Tables[0].Rows[i]["DOST_CENA"] = preoh + preoh / 5;

                        }
                        else
                        {
                            preoh = (double)DS.Tables[0].Rows[i]["DOST_CENA"];
                            DS.Tables[0].Rows[i]["DOST_CENA"] = preoh - preoh / 6;
                        }
                    }
                    if (DS.Tables[0].Rows[i]["PROD_CENA"].ToString() != "")
                    {
                        if (checkDDSTS1.CheckState == CheckState.Checked)
                        {
                            preoh = (double)DS.Tables[0].Rows[i]["PROD_CENA"];
                            DS.Tables[0].Rows[i]["PROD_CENA"] = preoh + preoh / 5;

                        }
                        else
                        {
                            preoh = (double)DS.Tables[0].Rows[i]["PROD_CENA"];
                            DS.Tables[0].Rows[i]["PROD_CENA"] = preoh - preoh / 6;
                        }
                    }
                }
                // Four more price columns are adjusted only when the sixth column of the result is
                // named CENA1.
                if ( DS.Tables[0].Columns[5].ColumnName == "CENA1")
                {
                    if (DS.Tables[0].Rows[i]["CENA1"].ToString() != "")
                    {
                        if (checkDDSTS1.CheckState == CheckState.Checked)
                        {
                            preoh = Convert.ToDouble(DS.Tables[0].Rows[i]["CENA1"].ToString());
                            DS.Tables[0].Rows[i]["CENA1"] = preoh + preoh / 5;

                        }
                        else
                        {
                            preoh = (double)DS.Tables[0].Rows[i]["CENA1"];
                            DS.Tables[0].Rows[i]["CENA1"] = preoh - preoh / 6;
                        }
                    }
                    if (DS.Tables[0].Rows[i]["CENA2"].ToString() != "")
                    {
                        if (checkDDSTS1.CheckState == CheckState.Checked)
                        {
                            preoh = Convert.ToDouble(DS.Tables[0].Rows[i]["CENA2"].ToString());
                            DS.Tables[0].Rows[i]["CENA2"] = preoh + preoh / 5;

                        }
                        else
                        {
                            preoh = (double)DS.Tables[0].Rows[i]["CENA2"];
                            DS.Tables[0].Rows[i]["CENA2"] = preoh - preoh / 6;
                        }
                    }
                    if (DS.Tables[0].Rows[i]["CENA3"].ToString() != "")
                    {
                        if (checkDDSTS1.CheckState == CheckState.Checked)
                        {
                            preoh = Convert.ToDouble(DS.Tables[0].Rows[i]["CENA3"].ToString());
                            DS.Tables[0].Rows[i]["CENA3"] = preoh + preoh / 5;

                        }
                        else
                        {
                            preoh = (double)DS.Tables[0].Rows[i]["CENA3"];
                            DS.Tables[0].Rows[i]["CENA3"] = preoh - preoh / 6;
                        }
                    }
                    if (DS.Tables[0].Rows[i]["CENA4"].ToString() != "")
                    {
                        if (checkDDSTS1.CheckState == CheckState.Checked)
                        {
                            preoh = Convert.ToDouble(DS.Tables[0].Rows[i]["CENA4"].ToString());
                            DS.Tables[0].Rows[i]["CENA4"] = preoh + preoh / 5;

                        }
                        else
                        {
                            preoh = (double)DS.Tables[0].Rows[i]["CENA4"];
                            DS.Tables[0].Rows[i]["CENA4"] = preoh - preoh / 6;
                        }
                    }
                }
            }
            
             // Rebinding makes the grid show the changed values.
             dataGridSpravka.DataSource = DS.Tables[0];
            }
        }
        /// <summary>
        /// Returns an empty string when any non-deleted permission of the current user's group has
        /// this code, otherwise a message text.
        /// </summary>
        private string checkPrava(string kod)
        {
            if (DataManip.SelectInt("select count(*) from potrebiteli_grupi pg, potr_grupi_prava pgp, vidove_prava vp, potrebiteli p where pgp.potr_grupi_fk = pg.pk and pgp.vidove_prava_fk = vp.pk and vp.kod = '" + kod + "' and p.potr_grupi_fk = pg.pk and p.pk = '" + GlobalVars.potrebiteli.UserPK + "' and pgp.is_del = '0'") > 0)
            {
                return "";
            }
            else
            {
                return "Вашите права на достъп не позволяват да работите с този модул.";
            }
        }
        /// <summary>
        /// Opens the revaluation form for the selected item, but only for users holding the
        /// permission code passed to checkPrava; without it nothing is shown.
        /// </summary>
        private void buttonPreocenka_Click(object sender, EventArgs e)
        {

            string prava = checkPrava("3R3P1");
            if (prava == "")
            {
                long star = DataManip.ConvertPK.RegToPK(dataGridSpravka.Rows[dataGridSpravka.CurrentRow.Index].Cells["STOKA_REG"].Value.ToString());
                preocenkaForm pr = new preocenkaForm(star);
                pr.Show();
            }

        }
        /// <summary>
        /// Filters the rows already in the grid on every keystroke, by name, code or serial number
        /// depending on the selected radio button, without a new query.
        /// </summary>
        private void textImeFilter_TextChanged(object sender, EventArgs e)
        {
            if (dataGridSpravka.Columns.Count > 0)
            {
                BindingSource bs = new BindingSource();
                bs.DataSource = dataGridSpravka.DataSource;
                string ime = textImeFilter.Text;
                // A typed '%' becomes a space, so the only wildcards in the LIKE pattern are the
                // two added around the text.
                if (ime.Contains("%"))
                {
                    ime = ime.Replace("%", " ");
                }
                // Quotes and braces are doubled for the filter and string.Format, and the brackets
                // and '*' of the LIKE pattern are bracketed, so that any text filters as typed.
                ime = System.Text.RegularExpressions.Regex.Replace(ime.Replace("'", "''").Replace("{", "{{").Replace("}", "}}"), @"[\[\]*]", "[$0]");
                if (radioIme.Checked)
                {
                    // Columns created by FiltyrConf may have no data property yet, and the filter
                    // needs the source column name, so it is set to the column's own name.
                    if (dataGridSpravka.Columns["STOKA_IME"].DataPropertyName == "")
                        dataGridSpravka.Columns["STOKA_IME"].DataPropertyName = "STOKA_IME";
                    bs.Filter = string.Format("CONVERT(" + dataGridSpravka.Columns["STOKA_IME"].DataPropertyName + ", System.String) like '%" + ime + "%'");
                    
                }
                else if (radioKod.Checked)
                {
                    if (dataGridSpravka.Columns["STOKA_KOD"].DataPropertyName == "")
                        dataGridSpravka.Columns["STOKA_KOD"].DataPropertyName = "STOKA_KOD";
                    bs.Filter = string.Format("CONVERT(" + dataGridSpravka.Columns["STOKA_KOD"].DataPropertyName + ", System.String) like '%" + ime + "%'");
                    
                }
                else if (radioSerNumbers.Checked)
                {
                    if (dataGridSpravka.Columns["STOKA_SERIEN_NOMER"].DataPropertyName == "")
                        dataGridSpravka.Columns["STOKA_SERIEN_NOMER"].DataPropertyName = "STOKA_SERIEN_NOMER";
                    bs.Filter = string.Format("CONVERT(" + dataGridSpravka.Columns["STOKA_SERIEN_NOMER"].DataPropertyName + ", System.String) like '%" + ime + "%'");
                    
                }
                // Setting Filter on the BindingSource applies it to the underlying list, here the
                // bound view, so rebinding the grid to that same source shows the filtered rows.
                dataGridSpravka.DataSource = bs.DataSource;
            }
        }
        private void buttonSpravkaInfo_Click_1(object sender, EventArgs e)
        {
            // Same as buttonSpravkaInfo_Click; this is the handler the Designer attaches to the
            // button.
            SpravkaDrehiInfo s = new SpravkaDrehiInfo();
            s.Show();
        }



        /// <summary>
        /// Adds the typed barcode to the list only, with no duplicate check; it reaches the
        /// database when the item is saved.
        /// </summary>
        private void btnAddBarkod_Click(object sender, EventArgs e)
        {
            if (txtBarkod.Text != "")
            {
                listBarkod.Items.Add(txtBarkod.Text);
                txtBarkod.Text = "";
            }
            else
            {
                MessageBox.Show("Не сте попълнили полето баркод");
            }
        }

        /// <summary>
        /// Removes the selected barcode from the list only; the edit save inserts new barcodes but
        /// never deletes stored ones.
        /// </summary>
        private void buttonRemove_Click(object sender, EventArgs e)
        {
            if (listBarkod.Items.Count > -1)
            {

                listBarkod.Items.Remove(listBarkod.SelectedItem);

            }
            else
            {
                MessageBox.Show("Не сте попълнили полето баркод");
            }
        }

        
    }
}
