/*
 * Implements a sales entry window whose line items are kept in the prodStoki array, indexed in
 * step with the rows of dataGridView. Child windows hand their results back through
 * GlobalVars.Prodajbi and GlobalVars.stoki. The close handlers here read those values and select
 * the matching combo item, re-enable the form, or recalculate totals. izchisliCeni sums every row
 * into one chosen currency, using exchange rates from valutni_kursove for the date shown in
 * dateTime. Column widths and visibility are saved to and restored from an XML file under conf,
 * and SQL is built by string concatenation with values passed through sqlText.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Data.Odbc;
using System.Xml;
using System.Collections.Generic;

namespace EvteLin
{
    public partial class ProdajbaForm : System.Windows.Forms.Form
    {

        /// <summary>
        /// Used to format the calculated totals as money text with two decimals.
        /// </summary>
        Convertirane convertirane = new Convertirane();

        string currentOne = "";
        bool changedStoki = false;

        /// <summary>
        /// Running totals that izchisliCeni zeroes and rebuilds on each call, always expressed in
        /// the currency it was asked for.
        /// </summary>
        double smetka = 0, smetka_dds = 0, smetkaTO = 0; double tyrgOtstypka = 0; double obshto = 0; double dds = 0;

        bool allowDGVchange = true;
        int stokaIndex = 0;
        /// <summary>
        /// Filled by komentarClosed from the comment window's global value.
        /// </summary>
        string komentar = "";
        short zaredi_stoki = 1;
        long mern_ed_fk_serial = 0;

        int broiPartida = 0;
        double ostavashtiPartida = 0;

        long[] deletedArray = new long[100];
        int deletedArrayIndex = 0;
        int platena = 0;
        int veznaModel = 0;
        short veznaModelSet = 0;
        bool saved = false;
        bool konsignaciq = false;
        bool proizvodstvo = false;
        string kod = "";
        /// <summary>
        /// Holds up to 100 line items, where entry i describes grid row i; izchisliCeni and
        /// serialClose both rely on that alignment, and prodStokiCount tracks how many entries are
        /// in use.
        /// </summary>
        StrucProdStoki[] prodStoki = new StrucProdStoki[100];
        int prodStokiCount = 0;
        bool VisokoNivo = false;
        List<string> ImportiraniBarcodove = new List<string>();

        public ProdajbaForm()
        {
            InitializeComponent();
        }

        private static string sqlText(object value)
        {
            // Doubles every single quote so the value can sit inside a quoted SQL literal; a null
            // value becomes an empty string through Convert.ToString.
            return Convert.ToString(value).Replace("'", "''");
        }

        private void klientLoadKarta(Object sender, FormClosedEventArgs e)
        {
            // Selects the client whose whole item text equals the registration value left by the
            // client window, then moves focus to textBox1.
            for (int i = 0; i < comboKontragent.Items.Count; i++)
            {
                if (comboKontragent.Items[i].ToString() == GlobalVars.Prodajbi.klienti.kliendReg)
                {
                    comboKontragent.SelectedIndex = i;
                    break;
                };
            };
            textBox1.Focus();
        }

        private string checkPrava(string kod)
        {
            // Counts rights rows that link the current user's group to the right with this code
            // through potr_grupi_prava, counting only links that are not marked deleted.
            int PravaCount = DataManip.SelectInt("select count(*) from potrebiteli_grupi pg, potr_grupi_prava pgp, vidove_prava vp, potrebiteli p where pgp.potr_grupi_fk = pg.pk and pgp.vidove_prava_fk = vp.pk and vp.kod = '" + sqlText(kod) + "' and p.potr_grupi_fk = pg.pk and p.pk = '" + sqlText(GlobalVars.potrebiteli.UserPK) + "' and pgp.is_del = '0'");
            // An empty string means access is allowed; any other result is the message to show the
            // user.
            if (PravaCount > 0) { return ""; }
            else { return "Вашите права на достъп не позволяват да работите с този модул."; }
        }

        private void treeFormClosed(object sender, FormClosedEventArgs e)
        {
            // Selects the good whose item text exactly equals the value returned by the tree
            // window; with no match the selection is left unchanged.
            for (int i = 0; i < comboStoki.Items.Count; i++)
            {
                if (comboStoki.Items[i].ToString() == GlobalVars.Prodajbi.stokaTree)
                {
                    comboStoki.SelectedIndex = i;
                    break;
                };
            };
        }

        private void KontragentFormClosed(object sender, FormClosedEventArgs e)
        {
            string comboReg;
            for (int i = 0; i < comboKontragent.Items.Count; i++)
            {
                // Compares only the part that StringToReg extracts from each side, so an item
                // matches even when the rest of its text differs from
                // GlobalVars.Prodajbi.kontragent.
                comboReg = DataManip.ConvertPK.StringToReg(comboKontragent.Items[i].ToString());
                if (comboReg == DataManip.ConvertPK.StringToReg(GlobalVars.Prodajbi.kontragent))
                {
                    comboKontragent.SelectedIndex = i;
                    break;
                };
            };
        }

        private void stoki_FormClosed(Object sender, FormClosedEventArgs e)
        {
            try
            {
                // The goods window sets GlobalVars.stoki.zaredi when a good was chosen there.
                bool izbrana = GlobalVars.stoki.zaredi;
                // The global flag is overwritten with the nomenclature setting here, so the
                // earlier line keeps the goods window's answer in izbrana before it is lost.
                if (GlobalVars.Nomenclaturi.ZarediStoki == "1") GlobalVars.stoki.zaredi = true; else GlobalVars.stoki.zaredi = false;

                if (GlobalVars.stoki.zaredi)
                {
                    // With ZarediStoki set to "1", the combo holds the full list and the returned
                    // good is selected by exact text match.
                    for (int i = 0; i < comboStoki.Items.Count; i++)
                    {
                        long SelectStokaPK = DataManip.ConvertPK.StringToPK(comboStoki.Items[i].ToString());
                        if (comboStoki.Items[i].ToString() == GlobalVars.stoki.stoka)
                        {
                            comboStoki.SelectedIndex = i;
                            break;
                        };
                    };
                }
                else
                {
                    if (izbrana)
                    {
                        // Otherwise the combo is reduced to the single chosen good, and only when
                        // a good was actually chosen in the goods window.
                        comboStoki.Items.Clear();
                        comboStoki.Items.Add(GlobalVars.stoki.stoka);
                        comboStoki.SelectedIndex = 0;
                    };
                };
                if (comboStoki.Text != "" && checkDobavi.CheckState == CheckState.Checked)
                {
                    // Adds the line at once, as if the add button had been pressed, but only when
                    // a good is shown, the add checkbox is ticked and the goods window asked for
                    // it.
                    if (GlobalVars.stoki.dobavi) { buttonAdd_Click(null, null); };
                };
                textKolichestvo.Select();
            }
            catch (Exception ex)
            {
                Command.Connection.Close();
                MessageBox.Show(ex.Message, "Екстрийм ERP", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Stop);
            };
        }

        private void formEnable(Object sender, FormClosedEventArgs e)
        {
            this.Enabled = true;
            // Totals are recalculated in the currency now shown in comboObshtoValuta, because the
            // closed window may have changed line items.
            izchisliCeni(comboObshtoValuta.Text);
        }

        private void formEnable2(Object sender, FormClosedEventArgs e)
        {
            this.Enabled = true;
        }

        private void formEnable3(Object sender, FormClosedEventArgs e)
        {
            
            this.Enabled = true;
            // On Yes, a fresh sale form is opened with the new-sale flag set and this form's
            // maximized state. pokajiMain is cleared before this form closes.
            if (MessageBox.Show("Желаете ли да направите нова продажба?", "Екстрийм ERP", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                GlobalVars.Prodajbi.nova = true;
                ProdajbaForm frm = new ProdajbaForm();
                frm.Show();
                if (this.WindowState == FormWindowState.Maximized) { frm.WindowState = FormWindowState.Maximized; };
                GlobalVars.mainVars.pokajiMain = false;
                this.Close();
            };
        }

        public void findKontr(Object sender, FormClosedEventArgs e)
        {
            for (int i = 0; i < comboKontragent.Items.Count; i++)
            {
                // Unlike KontragentFormClosed, this match requires the whole item text to be
                // equal.
                if (comboKontragent.Items[i].ToString() == GlobalVars.Prodajbi.kontragent)
                {
                    comboKontragent.SelectedIndex = i;
                    break;
                };
            };
        }

        private void komentarClosed(Object sender, FormClosedEventArgs e)
        {
            komentar = GlobalVars.Prodajbi.komentar;
            // Clearing the global value keeps this comment from being picked up again by a later
            // comment window.
            GlobalVars.Prodajbi.komentar = "";
        }

        public void serialClose(string serialNumber, long merna_ed_FK)
        {
            int index = -1;
            for (int i = 0; i < dataGridView.Rows.Count; i++)
            {
                if (dataGridView.Rows[i].Cells[0].Value.Equals(GlobalVars.Prodajbi.serialSkladIndex)) { index = i; break; };
            };

            // The serial number is stored at grid row serialSkladIndex, column 12, and at the same
            // index in prodStoki, so both stay aligned.
            dataGridView.Rows[GlobalVars.Prodajbi.serialSkladIndex].Cells[12].Value = serialNumber;
            prodStoki[GlobalVars.Prodajbi.serialSkladIndex].serialNumber = serialNumber;
            this.Enabled = true;
        }

        private void unLockProdajba(bool TrueLock_FalseUnlock)
        {
            // true disables and false enables the same set of header, line-entry, total and action
            // controls.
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
                buttonSave.Enabled = false;
                buttonPay.Enabled = false;
                doneToolStripMenuItem.Enabled = false;
                fakturiraneToolStripMenuItem.Enabled = false;
                comboObshtoValuta.Enabled = false;
                textNalichni.Enabled = false;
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
                buttonSave.Enabled = true;
                buttonPay.Enabled = true;
                doneToolStripMenuItem.Enabled = true;
                fakturiraneToolStripMenuItem.Enabled = true;
                comboObshtoValuta.Enabled = true;
                textNalichni.Enabled = true;
            };
        }

        public void izchisliCeni(string Valuta)
        {
            try
            {
                // All totals are reset first, so each call gives a full recalculation rather than
                // adding to an earlier result.
                smetka = 0; smetka_dds = 0; tyrgOtstypka = 0; obshto = 0; dds = 0; smetkaTO = 0;

                for (int i = 0; i < dataGridView.Rows.Count; i++)
                {
                    if (dataGridView.Rows[i].Cells["valuta"].Value.ToString() == Valuta)
                    {
                        // A row already in the target currency is added as it is: for example cena
                        // 10, cena_to 9 and cena_dds_to 10.8 add 1 to tyrgOtstypka and 1.8 to dds.
                        smetka += prodStoki[i].cena;
                        smetkaTO += prodStoki[i].cena_to;
                        smetka_dds += prodStoki[i].cena_dds;
                        tyrgOtstypka += prodStoki[i].cena - prodStoki[i].cena_to;
                        dds += (prodStoki[i].cena_dds_to - prodStoki[i].cena_to);
                    }
                    else
                    {
                        double kurs;
                        // The rate is looked up for the exact date text in dateTime, first with
                        // the row's currency as the first currency of the pair and the target as
                        // the second.
                        if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and b.iniciali = '" + sqlText(dataGridView.Rows[i].Cells["valuta"].Value.ToString()) + "' and c.iniciali ='" + sqlText(Valuta) + "'and a.data = '" + sqlText(dateTime.Text) + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") > 0)
                        {
                            kurs = DataManip.SelectDouble("select a.kurs_prodava from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and b.iniciali = '" + sqlText(dataGridView.Rows[i].Cells["valuta"].Value.ToString()) + "' and c.iniciali = '" + sqlText(Valuta) + "'and a.data = '" + sqlText(dateTime.Text) + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'");

                            // A rate stored as row currency to target is multiplied in: a 100 EUR
                            // row with a EUR to BGN rate of 1.9558 adds 195.58.
                            smetka += prodStoki[i].cena * kurs;
                            smetkaTO += prodStoki[i].cena_to * kurs;
                            smetka_dds += prodStoki[i].cena_dds * kurs;
                            tyrgOtstypka += (prodStoki[i].cena - prodStoki[i].cena_to) * kurs;
                            dds += ((prodStoki[i].cena_dds_to * kurs) - (prodStoki[i].cena_to * kurs));
                        }
                        else
                        {
                            // Failing that, the reversed pair is tried, with the target first and
                            // the row's currency second. If neither pair has a rate for that date,
                            // the row adds nothing to any total.
                            if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + sqlText(dataGridView.Rows[i].Cells["valuta"].Value.ToString()) + "' and b.iniciali ='" + sqlText(Valuta) + "'and a.data = '" + sqlText(dateTime.Text) + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") > 0)
                            {
                                kurs = DataManip.SelectDouble("select a.kurs_prodava from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + sqlText(dataGridView.Rows[i].Cells["valuta"].Value.ToString()) + "' and b.iniciali ='" + sqlText(Valuta) + "'and a.data = '" + sqlText(dateTime.Text) + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'");

                                // A reversed rate is divided out: a 110 USD row with a EUR to USD
                                // rate of 1.10 adds 100 EUR.
                                smetka += prodStoki[i].cena / kurs;
                                smetkaTO += prodStoki[i].cena_to / kurs;
                                smetka_dds += prodStoki[i].cena_dds / kurs;
                                tyrgOtstypka += (prodStoki[i].cena - prodStoki[i].cena_to) / kurs;
                                dds += ((prodStoki[i].cena_dds_to / kurs) - (prodStoki[i].cena_to / kurs));
                            };
                        };
                    };
                };

                textSmetka.Text = convertirane.doubleToMoney(smetka, 2);
                textSmetkaDDS.Text = convertirane.doubleToMoney(smetka_dds, 2);
                textStoinostDDS.Text = convertirane.doubleToMoney(dds, 2);
                textTyrgOtstypka.Text = convertirane.doubleToMoney(tyrgOtstypka, 2);
                // This loop has no break, so the last combo item whose text equals Valuta ends up
                // selected.
                for (int i = 0; i < comboObshtoValuta.Items.Count; i++)
                {
                    if (comboObshtoValuta.Items[i].ToString() == Valuta)
                        comboObshtoValuta.SelectedIndex = i;
                };
                // The grand total is the sum of the cena_to values plus the tax part, so with the
                // numbers above obshto is 9 + 1.8 = 10.8.
                obshto = smetkaTO + dds;
                // The label reads comboObshtoValuta.Text after the loop above, so it shows the
                // currency that was just selected.
                labelTotal.Text = "Общо " + convertirane.doubleToMoney(obshto, 2) + comboObshtoValuta.Text;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Stop);
            };
        }

        private void getColumnParameters()
        {
            // The layout file is read from conf under the application's base directory, the same
            // path that setColumnParameters writes.
            XmlTextReader reader = new XmlTextReader(AppDomain.CurrentDomain.BaseDirectory + "\\conf\\ProdDataGridCols.xml");
            // With no resolver set, external resources named in the file are not resolved while it
            // is read.
            reader.XmlResolver = null;

            // Parse the file and apply each column's settings.
            reader.ReadToFollowing("DataGridView");
            while (reader.Read())
            {
                // Only nodes that carry a name attribute are applied; a name that matches no grid
                // column makes Columns[name] null, and the assignment then throws.
                if (reader.GetAttribute("name") != null)
                {
                    dataGridView.Columns[reader.GetAttribute("name")].Width = Convert.ToInt32(reader.GetAttribute("size"));
                    // Only the exact text "true" makes a column visible; the position attribute is
                    // written by setColumnParameters but not read back here.
                    dataGridView.Columns[reader.GetAttribute("name")].Visible = reader.GetAttribute("visible") == "true" ? true : false;
                };
            };
            reader.Close();
        }

        private void setColumnParameters()
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.IndentChars = ("\t");
            // XmlWriter.Create replaces any existing layout file, and every current grid column is
            // written in display index order.
            XmlWriter writer = XmlWriter.Create(AppDomain.CurrentDomain.BaseDirectory + "\\conf\\ProdDataGridCols.xml", settings);
            writer.WriteStartDocument();
            writer.WriteStartElement("DataGridView");                           //<DataGridView>
            
            for (int i = 0; i < dataGridView.Columns.Count; i++)
            {
                    writer.WriteStartElement("Column");                         //  <Column      
                    writer.WriteAttributeString("name", dataGridView.Columns[i].Name);      //name="Shifer"
                    writer.WriteAttributeString("size", dataGridView.Columns[i].Width.ToString());        //size="125"
                    // Lowercasing turns Boolean's "True" into the "true" that getColumnParameters
                    // compares against.
                    writer.WriteAttributeString("visible", Convert.ToString(dataGridView.Columns[i].Visible).ToLower());       //visible="true"
                    writer.WriteAttributeString("position", i.ToString());
                    writer.WriteEndElement();                                   //    />
            }
            writer.WriteEndElement();                                           //</DataGridView>

            writer.WriteEndDocument();
            writer.Close();
        }

        private void deleteRow(int Index)
        {
            // A negative index leaves the array untouched.
            if (Index < 0)
            {
            }
            else
            {
                // Later entries are shifted down by one to keep prodStoki aligned with grid rows
                // after a row is removed. For example, removing index 1 of 3 moves entry 2 into
                // slot 1, and the count drops to 2.
                for (int i = Index; i < prodStokiCount - 1; i++)
                {
                    prodStoki[i] = prodStoki[i + 1];                
                };
                prodStokiCount--;
            };
        }

        private static string UppercaseFirst(string s)
        {
            // Check for empty string.
            if (string.IsNullOrEmpty(s))
            {
                return string.Empty;
            }
            // Return char and concat substring.
            int i = s.IndexOf(".") + 2;
            return char.ToUpper(s[i]) + s.Substring(i + 1);
        }
    }
}
