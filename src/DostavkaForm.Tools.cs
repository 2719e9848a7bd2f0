/*
 * Event handlers for the delivery form: looking up a price, searching and re-sorting the goods
 * list, loading rows from XML and importing barcodes, opening helper forms, and spreading an
 * amount over the rows. Most handlers take the key of a chosen record from the text before the
 * first ". " in a combo box, such as "12" from "12. Name", and turn it into a pk or a SQL filter.
 * Two stores are kept in step by index: the rows of dataGridView and the prodStoki array, with
 * prodStokiCount marking how many array slots are filled. Helper forms get their input through
 * GlobalVars fields, which must be set before the form is created or shown. Failures in most
 * handlers are caught and shown in an error message box, leaving the form as it was at the point
 * of failure.
 */
using System;
using System.Windows.Forms;
using System.Data.Odbc;
using System.Data;

namespace EvteLin
{
    public partial class DostavkaForm : Form
    {
        /// <summary>
        /// One record per delivery row in prodStoki. Slot i belongs to grid row i: the XML loader
        /// fills it, the barcode import writes serialNumber at the last row's index, and
        /// razpredeliRazhodClose reads cena_dds_to from it.
        /// </summary>
        private struct StrucProdStoki
        {

            public long stoka_fk;
            public string stoka_ime;
            public long sklad_fk;
            public double kolichestvo;
            public string merna_ed;
            public long merna_ed_fk;
            public double ed_cena;
            public double ed_cena_dds;
            public float dds_procent;
            public double cena;
            public double cena_dds;
            public double to_procent;
            public string valuta;
            public double cena_to;
            public double cena_dds_to;
            public string serialNumber;
            public string kod;
        }

        /// <summary>
        /// Serial data kept in the serials array at the index of the grid row it belongs to. The
        /// barcode import sets serial, stokaPK and uslovie; validnaDo is not set in these handlers.
        /// </summary>
        private struct StrucSerials
        {
            public long stokaPK;
            public string serial;
            public DateTime validnaDo;
            public string uslovie;
        }

        /// <summary>
        /// Doubles every single quote so the value stays inside one quoted SQL literal, for example
        /// O'Neil becomes O''Neil. A null value becomes an empty string through Convert.ToString.
        /// </summary>
        private static string SqlValue(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Fills textEdCena and selects the matching currency for the chosen goods, store, partner
        /// and unit. It tries four levels of price rows from most to least specific: store and
        /// partner, store only (kontragenti_fk null), partner only (magazini_fk null), then
        /// neither. The first level whose count is above zero supplies both cena and
        /// valuti.iniciali. Price rows with ceni_vid_fk '1' are excluded at every level. If a combo
        /// text has no separator, IndexOf returns -1 and Substring throws, which the catch reports.
        /// </summary>
        private void comboMerniEd_SelectedIndexChanged(Object sender, EventArgs e)
        {
            try
            {
                // SelectedIndex is -1 when no unit is chosen, so nothing is looked up and the
                // fields keep their old values.
                if (comboMerniEd.SelectedIndex > -1)
                {
                    // Level one: a price tied to both the chosen store and the chosen partner. The
                    // partner key is cut from comboKontragent.Text at the position of the first
                    // '.' in the selected item's string.
                    if (DataManip.SelectInt("select count(*) from stoki a, stoki_merni_ed b, ceni c, kontragenti d, magazini m, merni_edinici me where b.merni_edinici_fk = me.pk and c.ceni_vid_fk <> '1' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and c.kontragenti_fk = d.pk and c.magazini_fk = m.pk and m.reg_number = '"
                                            + SqlValue(comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". ")))
                                            + "' and d.reg_number = '"
                                            + SqlValue(comboKontragent.Text.Substring(0, comboKontragent.SelectedItem.ToString().IndexOf('.')))
                                            + "' and a.reg_number = '" + SqlValue(comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")))
                                            + "' and me.iniciali = '" + SqlValue(comboMerniEd.Text) + "'") > 0)
                    {
                        // Convert.ToString formats the double with the current culture, so the
                        // decimal separator in textEdCena follows the machine's settings.
                        textEdCena.Text = Convert.ToString(DataManip.SelectDouble("select c.cena from stoki a, stoki_merni_ed b, ceni c, kontragenti d, magazini m, merni_edinici me where b.merni_edinici_fk = me.pk and c.ceni_vid_fk <> '1' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and c.kontragenti_fk = d.pk and c.magazini_fk = m.pk and m.reg_number = '"
                                        + SqlValue(comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". ")))
                                        + "' and d.reg_number = '"
                                        + SqlValue(comboKontragent.Text.Substring(0, comboKontragent.SelectedItem.ToString().IndexOf('.')))
                                        + "' and a.reg_number = '" + SqlValue(comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")))
                                        + "' and me.iniciali = '" + SqlValue(comboMerniEd.Text) + "'"));
                        string valuta = DataManip.SelectString("select v.iniciali from stoki a, stoki_merni_ed b, ceni c, kontragenti d, magazini m, valuti v, merni_edinici me where b.merni_edinici_fk = me.pk and c.valuti_fk = v.pk and c.ceni_vid_fk <> '1' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and c.kontragenti_fk = d.pk and c.magazini_fk = m.pk and m.reg_number = '"
                                        + SqlValue(comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". ")))
                                        + "' and d.reg_number = '"
                                        + SqlValue(comboKontragent.Text.Substring(0, comboKontragent.SelectedItem.ToString().IndexOf('.')))
                                        + "' and a.reg_number = '" + SqlValue(comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")))
                                        + "' and me.iniciali = '" + SqlValue(comboMerniEd.Text) + "'");
                        // Selects the comboValuti item whose text equals the currency iniciali. If
                        // no item matches, the currency selection stays as it was.
                        for (int i = 0; i < comboValuti.Items.Count; i++)
                            if (comboValuti.Items[i].ToString() == valuta)
                            {
                                comboValuti.SelectedIndex = i;
                                break;
                            }
                    }
                    else
                    {
                        // Level two: a price for the chosen store with no partner, used when level
                        // one has no rows.
                        if (DataManip.SelectInt("select count(*) from stoki a, stoki_merni_ed b, ceni c, magazini m, merni_edinici me where b.merni_edinici_fk = me.pk and c.kontragenti_fk is null and c.ceni_vid_fk <> '1' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and c.magazini_fk = m.pk and m.reg_number = '"
                                                + SqlValue(comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". ")))
                                                + "' and a.reg_number = '"
                                                + SqlValue(comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")))
                                                + "' and me.iniciali = '" + SqlValue(comboMerniEd.Text) + "'") > 0)
                        {
                            textEdCena.Text = Convert.ToString(DataManip.SelectDouble("select c.cena from stoki a, stoki_merni_ed b, ceni c, magazini m, merni_edinici me where b.merni_edinici_fk = me.pk and c.kontragenti_fk is null and c.ceni_vid_fk <> '1' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and c.magazini_fk = m.pk and m.reg_number = '"
                                            + SqlValue(comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". ")))
                                            + "' and a.reg_number = '"
                                            + SqlValue(comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")))
                                            + "' and me.iniciali = '" + SqlValue(comboMerniEd.Text) + "'"));
                            string valuta = DataManip.SelectString("select v.iniciali from stoki a, stoki_merni_ed b, ceni c, magazini m, valuti v, merni_edinici me where b.merni_edinici_fk = me.pk and c.kontragenti_fk is null and c.valuti_fk = v.pk and c.ceni_vid_fk <> '1' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and c.magazini_fk = m.pk and m.reg_number = '"
                                            + SqlValue(comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". ")))
                                            + "' and a.reg_number = '"
                                            + SqlValue(comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")))
                                            + "' and me.iniciali = '" + SqlValue(comboMerniEd.Text) + "'");
                            for (int i = 0; i < comboValuti.Items.Count; i++)
                                if (comboValuti.Items[i].ToString() == valuta)
                                {
                                    comboValuti.SelectedIndex = i;
                                    break;
                                }
                        }
                        else
                        {
                            // Level three: a price for the chosen partner with no store.
                            if (DataManip.SelectInt("select count(*) from stoki a, stoki_merni_ed b, ceni c, kontragenti d, merni_edinici me where b.merni_edinici_fk = me.pk and c.magazini_fk is null and c.ceni_vid_fk <> '1' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and c.kontragenti_fk = d.pk and d.reg_number = '"
                                                    + SqlValue(comboKontragent.Text.Substring(0, comboKontragent.SelectedItem.ToString().IndexOf('.')))
                                                    + "' and a.reg_number = '"
                                                    + SqlValue(comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")))
                                                    + "' and me.iniciali = '" + SqlValue(comboMerniEd.Text) + "'") > 0)
                            {
                                textEdCena.Text = Convert.ToString(DataManip.SelectDouble("select c.cena from stoki a, stoki_merni_ed b, ceni c, kontragenti d, merni_edinici me where b.merni_edinici_fk = me.pk and c.magazini_fk is null and c.ceni_vid_fk <> '1' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and c.kontragenti_fk = d.pk and d.reg_number = '"
                                            + SqlValue(comboKontragent.Text.Substring(0, comboKontragent.SelectedItem.ToString().IndexOf('.')))
                                            + "' and a.reg_number = '"
                                            + SqlValue(comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")))
                                            + "' and me.iniciali = '" + SqlValue(comboMerniEd.Text) + "'"));
                                string valuta = DataManip.SelectString("select v.iniciali from stoki a, stoki_merni_ed b, ceni c, kontragenti d, valuti v, merni_edinici me where b.merni_edinici_fk = me.pk and c.magazini_fk is null and c.valuti_fk = v.pk and c.ceni_vid_fk <> '1' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and c.kontragenti_fk = d.pk and d.reg_number = '"
                                            + SqlValue(comboKontragent.Text.Substring(0, comboKontragent.SelectedItem.ToString().IndexOf('.')))
                                            + "' and a.reg_number = '"
                                            + SqlValue(comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")))
                                            + "' and me.iniciali = '" + SqlValue(comboMerniEd.Text) + "'");
                                for (int i = 0; i < comboValuti.Items.Count; i++)
                                    if (comboValuti.Items[i].ToString() == valuta)
                                    {
                                        comboValuti.SelectedIndex = i;
                                        break;
                                    }
                            }
                            else
                            {
                                // Level four: a general price with neither store nor partner,
                                // matched only on goods reg_number and unit iniciali.
                                if (DataManip.SelectInt("select count(*) from stoki a, stoki_merni_ed b, ceni c, merni_edinici me where c.magazini_fk is null and c.kontragenti_fk is null and b.merni_edinici_fk = me.pk and c.ceni_vid_fk <> '1' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and a.reg_number = '"
                                                + SqlValue(comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")))
                                                + "' and me.iniciali = '" + SqlValue(comboMerniEd.Text) + "'") > 0)
                                {
                                    textEdCena.Text = Convert.ToString(DataManip.SelectDouble("select c.cena from stoki a, stoki_merni_ed b, ceni c, merni_edinici me where c.magazini_fk is null and c.kontragenti_fk is null and b.merni_edinici_fk = me.pk and c.ceni_vid_fk <> '1' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and a.reg_number = '"
                                                    + SqlValue(comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")))
                                                    + "' and me.iniciali = '" + SqlValue(comboMerniEd.Text) + "'"));
                                    string valuta = DataManip.SelectString("select v.iniciali from stoki a, stoki_merni_ed b, ceni c, valuti v, merni_edinici me where c.magazini_fk is null and c.kontragenti_fk is null and b.merni_edinici_fk = me.pk and c.valuti_fk = v.pk and c.ceni_vid_fk <> '1' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and a.reg_number = '"
                                                    + SqlValue(comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")))
                                                    + "' and me.iniciali = '" + SqlValue(comboMerniEd.Text) + "'");
                                    for (int i = 0; i < comboValuti.Items.Count; i++)
                                        if (comboValuti.Items[i].ToString() == valuta)
                                        {
                                            comboValuti.SelectedIndex = i;
                                            break;
                                        }
                                }
                                else
                                {
                                    // No level has a price, so both price boxes are emptied. This
                                    // stops a price from the previous selection from staying on
                                    // screen.
                                    textEd_cena_dds.Text = "";
                                    textEdCena.Text = "";
                                }
                            }
                        }

                    }
                }
            }
            catch (System.Exception exc)
            {
                // Any failure in the lookups, whether from the database or from cutting the combo
                // texts, ends here.
                MessageBox.Show(exc.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Searches comboStoki when textBox1 starts with "=" and has at least one more character.
        /// The rest of the text is matched case-insensitively as a substring of each item. PageDown
        /// (Keys.Next) searches forward from stokaIndex and PageUp (Keys.Prior) searches backward.
        /// stokaIndex is kept past the match, so repeated presses step from match to match. For
        /// example, with items "1. Alpha", "2. Beta", "3. Alphabet", the text "=alp" and stokaIndex
        /// 0, the first PageDown selects index 0 and the next one selects index 2.
        /// </summary>
        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (textBox1.Text.Length > 1)
                if (textBox1.Text.Substring(0, 1) == "=")
                    if (e.KeyCode == Keys.Next)
                    {
                        // A forward search that ran off the end, or found nothing last time,
                        // starts again from the first item.
                        if (stokaIndex >= comboStoki.Items.Count) { stokaIndex = 0; }
                        while (stokaIndex < comboStoki.Items.Count)
                        {
                            if (comboStoki.Items[stokaIndex].ToString().ToLower().Contains(textBox1.Text.Substring(1).ToLower()))
                            {
                                comboStoki.SelectedIndex = stokaIndex;
                                // Moves one step past the match, so the next PageDown starts after
                                // it instead of finding it again.
                                stokaIndex++;
                                break;
                            }
                            stokaIndex++;
                        }
                    }
                    else if (e.KeyCode == Keys.Prior)
                    {
                        // A backward search that ran below zero wraps to the last item.
                        if (stokaIndex < 0) { stokaIndex = comboStoki.Items.Count - 1; }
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
        
        /// <summary>
        /// Opens StokiForm with the stokiCall and checkCall flags set first. zaredi is true only
        /// while Show runs, which is when the new form's Load event fires, and is cleared right
        /// after. stoki_FormClosed is attached after Show, once the form already exists.
        /// </summary>
        private void stokiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                GlobalVars.Prodajbi.stokiCall = true;

                StokiForm stoki = new StokiForm();
                GlobalVars.Nalichnosti.checkCall = true;
                GlobalVars.stoki.zaredi = true;
                stoki.Show();
                GlobalVars.stoki.zaredi = false;
                stoki.FormClosed += new FormClosedEventHandler(stoki_FormClosed);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the group form and calls treeFormClosed when it closes.
        /// </summary>
        private void grupiStokiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ProdajbaStokiGroup prodStokiGroupForm = new ProdajbaStokiGroup();
                prodStokiGroupForm.Show();
                prodStokiGroupForm.FormClosed += new FormClosedEventHandler(treeFormClosed);
            }
            catch (System.Exception exc)
            {
                MessageBox.Show(exc.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Puts the current row's price (grid cell 3), the pk of the unit named in comboMerniEd and
        /// the pk of the goods chosen in comboStoki into GlobalVars.Prodajbi.ceni. It does this
        /// before creating PromeniProdCenaDostForm, so those values are already there when the form
        /// starts.
        /// </summary>
        private void PromeniProdToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView.Rows.Count > 0)
                    if (dataGridView.CurrentRow.Index > -1)
                    {
                        Convertirane convert = new Convertirane();
                        // Convertirane.stringToDouble parses the price text shown in column 3 of
                        // the current row.
                        GlobalVars.Prodajbi.ceni.cena = convert.stringToDouble(dataGridView.Rows[dataGridView.CurrentRow.Index].Cells[3].Value.ToString());
                        // The unit pk comes from the stoki_merni_ed link whose unit iniciali equal
                        // comboMerniEd.Text and whose is_del is '0'.
                        GlobalVars.Prodajbi.ceni.merna_ed = DataManip.SelectInt64("select sm.pk from merni_edinici m, stoki_merni_ed sm where sm.merni_edinici_fk = m.pk and m.iniciali = '" + SqlValue(comboMerniEd.Text) + "' and sm.is_del = '0'");
                        GlobalVars.Prodajbi.ceni.stoka = DataManip.SelectInt64("select pk from stoki where reg_number = '" + SqlValue(comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". "))) + "'");

                        PromeniProdCenaDostForm promCenaF = new PromeniProdCenaDostForm();
                        promCenaF.Show();
                    }
            }
            catch (System.Exception exc)
            {
                MessageBox.Show(exc.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the replacements form only when goods, warehouse, partner and store are all
        /// chosen. Each key is cut at the first ". " and turned into a pk in GlobalVars.zamenki
        /// before the form is created.
        /// </summary>
        private void ZameniToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (comboStoki.SelectedIndex > -1 && comboSklad.SelectedIndex > -1 &&
                    comboKontragent.SelectedIndex > -1 && comboMagazin.SelectedIndex > -1)
                {
                    GlobalVars.zamenki.stoka = DataManip.ConvertPK.RegToPK(comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")));
                    GlobalVars.zamenki.sklad = DataManip.ConvertPK.RegToPK(comboSklad.Text.Substring(0, comboSklad.Text.IndexOf(". ")));
                    GlobalVars.zamenki.kontragent = DataManip.ConvertPK.RegToPK(comboKontragent.Text.Substring(0, comboKontragent.Text.IndexOf(". ")));
                    GlobalVars.zamenki.magazin = DataManip.ConvertPK.RegToPK(comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". ")));

                    ProdZamenqemiForm zamenqemiForm = new ProdZamenqemiForm();
                    zamenqemiForm.Show();
                    zamenqemiForm.FormClosed += new FormClosedEventHandler(treeFormClosed);
                }
            }
            catch (System.Exception exc)
            {
                MessageBox.Show(exc.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sets indexProdDost to 1 before opening the partner search, and attaches findKontr before
        /// Show so the close handler is already in place.
        /// </summary>
        private void намериДоставчикToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GlobalVars.Prodajbi.indexProdDost = 1;
            ProdFindKontrForm findKont = new ProdFindKontrForm();
            findKont.FormClosed += new FormClosedEventHandler(findKontr);
            findKont.Show();
        }

        /// <summary>
        /// Stores the pk of the chosen goods in GlobalVars.zamenki.stoka, using the whole combo
        /// text, and then opens the form for the last delivery prices.
        /// </summary>
        private void PosledniDostavniToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (comboStoki.Items.Count > 0)
                    if (comboStoki.SelectedIndex > -1)
                    {
                        GlobalVars.zamenki.stoka = DataManip.ConvertPK.StringToPK(comboStoki.Text);
                        PosDostCeniForm posDostCeni = new PosDostCeniForm();
                        posDostCeni.Show();
                    }
            }
            catch (System.Exception exc)
            {
                MessageBox.Show(exc.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Asks for confirmation only when the grid has rows and zapazena is false. Answering No
        /// sets e.Cancel, which keeps the form open. An empty grid or a saved delivery closes
        /// without asking.
        /// </summary>
        private void DostavkaForm_FormClosing(Object sender, FormClosingEventArgs e)
        {
            if (dataGridView.Rows.Count > 0)
                if (zapazena == false)
                {
                    DialogResult res = MessageBox.Show("Сигурни ли сте, че искате да затвориете доставката. Всяка незапазена информация по нея ще бъде загубена.", "Екстрийм ERP", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (res == DialogResult.No)
                        e.Cancel = true;
                }
        }

        /// <summary>
        /// Replaces the current rows with the rows of ProdExport.xml from the application's base
        /// directory. The short-circuit || shows the confirmation only when the grid already has
        /// rows. Each XML row becomes one grid row and one prodStoki slot at the same index i.
        /// </summary>
        private void LoadFromXMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView.Rows.Count == 0 || MessageBox.Show("Сигурни ли сте, че искате да заредите продажба от XML? Всички незапазени промени по текущата доставка ще се изтрият.", "Екстрийм ERP", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Only the first table of the DataSet is read.
                    DataSet xmlTable = DataManip.XMLToTable(AppDomain.CurrentDomain.BaseDirectory + "\\ProdExport.xml");

                    // Starts over with a fresh array of 100 empty records and an empty grid, so
                    // old slots cannot remain. With room for 100 slots, a 101st XML row throws
                    // IndexOutOfRangeException, which the catch shows after the first 100 rows are
                    // loaded.
                    prodStoki = new StrucProdStoki[100];
                    prodStokiCount = 0;
                    dataGridView.Rows.Clear();
                    for (int i = 0; i < xmlTable.Tables[0].Rows.Count; i++)
                    {
                        DataGridViewComboBoxCell cellStoka = new DataGridViewComboBoxCell();
                        cellStoka.Items.Add(xmlTable.Tables[0].Rows[i][0].ToString());
                        DataGridViewComboBoxCell cellMerna_Ed = new DataGridViewComboBoxCell();
                        cellMerna_Ed.Items.Add(xmlTable.Tables[0].Rows[i][2].ToString());
                        DataGridViewComboBoxCell cellValuta = new DataGridViewComboBoxCell();
                        cellValuta.Items.Add(xmlTable.Tables[0].Rows[i][6].ToString());
                        // Under Mono Rows.Add raises CellValueChanged for each value, as do the combo cells below.
                        allowDGVchange = false;
                        // The XML columns map to grid columns by position, 0 to 12. Columns 0, 2
                        // and 6 are passed as null here and filled below with combo cells.
                        dataGridView.Rows.Add(null, xmlTable.Tables[0].Rows[i][1], null, xmlTable.Tables[0].Rows[i][3], xmlTable.Tables[0].Rows[i][4], xmlTable.Tables[0].Rows[i][5], null, xmlTable.Tables[0].Rows[i][7],
                            xmlTable.Tables[0].Rows[i][8], xmlTable.Tables[0].Rows[i][9], xmlTable.Tables[0].Rows[i][10], xmlTable.Tables[0].Rows[i][11], xmlTable.Tables[0].Rows[i][12]);
                        // The item, unit and currency cells are replaced with combo cells that
                        // each hold the single loaded value. The value is set after the value is
                        // added to the cell's items, so the grid accepts it.
                        // Mono inserts an assigned cell, so the old one is removed first.
                        dataGridView.Rows[i].Cells.RemoveAt(dataGridView.Columns["stoka"].Index);
                        dataGridView.Rows[i].Cells["stoka"] = cellStoka;
                        cellStoka.Value = xmlTable.Tables[0].Rows[i][0].ToString();
                        dataGridView.Rows[i].Cells.RemoveAt(dataGridView.Columns["merna_edinica"].Index);
                        dataGridView.Rows[i].Cells["merna_edinica"] = cellMerna_Ed;
                        cellMerna_Ed.Value = xmlTable.Tables[0].Rows[i][2].ToString();
                        dataGridView.Rows[i].Cells.RemoveAt(dataGridView.Columns["valuta"].Index);
                        dataGridView.Rows[i].Cells["valuta"] = cellValuta;
                        cellValuta.Value = xmlTable.Tables[0].Rows[i][6].ToString();
                        // Cell-change handling is switched back on only after the three combo
                        // cells hold their values.
                        allowDGVchange = true;

                        // The casts below unbox the XML values, so each column must hold exactly
                        // the type cast to: string, double, or float for column 4. Any other type
                        // throws InvalidCastException and stops the load at that row.
                        prodStoki[prodStokiCount].stoka_ime = (string)xmlTable.Tables[0].Rows[i][0];
                        prodStoki[prodStokiCount].stoka_fk = DataManip.ConvertPK.StringToPK((string)xmlTable.Tables[0].Rows[i][0]);
                        // The warehouse and the quantity come from the form's current controls, so
                        // every loaded row gets the same sklad_fk and kolichestvo.
                        prodStoki[prodStokiCount].sklad_fk = DataManip.ConvertPK.StringToPK(comboSklad.Text);
                        prodStoki[prodStokiCount].kolichestvo = stringToDouble(textKolichestvo.Text);
                        prodStoki[prodStokiCount].merna_ed = (string)xmlTable.Tables[0].Rows[i][2];
                        // Looks up the unit pk by iniciali the same way the price-change handler
                        // does, through a non-deleted stoki_merni_ed link.
                        prodStoki[prodStokiCount].merna_ed_fk = DataManip.SelectInt64("select sm.pk from merni_edinici m, stoki_merni_ed sm where sm.merni_edinici_fk = m.pk and m.iniciali = '" + SqlValue(xmlTable.Tables[0].Rows[i][2]) + "' and sm.is_del = '0'");
                        prodStoki[prodStokiCount].ed_cena = (double)xmlTable.Tables[0].Rows[i][3];
                        prodStoki[prodStokiCount].ed_cena_dds = (double)xmlTable.Tables[0].Rows[i][5];
                        prodStoki[prodStokiCount].dds_procent = (float)xmlTable.Tables[0].Rows[i][4];
                        prodStoki[prodStokiCount].cena = (double)xmlTable.Tables[0].Rows[i][8];
                        prodStoki[prodStokiCount].cena_dds = (double)xmlTable.Tables[0].Rows[i][9];
                        prodStoki[prodStokiCount].cena_to = (double)xmlTable.Tables[0].Rows[i][10];
                        prodStoki[prodStokiCount].cena_dds_to = (double)xmlTable.Tables[0].Rows[i][11];
                        prodStoki[prodStokiCount].to_procent = (double)xmlTable.Tables[0].Rows[i][7];
                        prodStoki[prodStokiCount].serialNumber = (string)xmlTable.Tables[0].Rows[i][12];
                        prodStokiCount++;
                    }

                }
            }
            catch (System.Exception exc)
            {
                MessageBox.Show(exc.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Imports a barcode list read after the ImportFromBarcoReaderForm dialog closes. The list
        /// is read in pairs: an even index is a barcode, fed to textBox1_KeyPress as if Enter were
        /// pressed, and the next odd index is a serial. The serial is written to the grid's last
        /// row, cell 12, and to prodStoki and serials at that index. For example, ["A", "S1", "B",
        /// "S2"] enters A and gives S1 to the last row, then enters B and gives S2. With an odd
        /// count, the last barcode is entered without a serial.
        /// </summary>
        private void импортНаToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ImportFromBarcoReaderForm imp = new ImportFromBarcoReaderForm();
            imp.ShowDialog();
            ImportiraniBarcodove = GlobalVars.ImportBarcodove;

            // The checkDobavi state is saved and forced to Checked for the import. Through
            // checkDobavi_CheckedChanged this sets AutoAdd to "1". Restoring the state at the end
            // raises the event again and resets AutoAdd.
            CheckState tempState = checkDobavi.CheckState;
            checkDobavi.CheckState = CheckState.Checked;

            if (ImportiraniBarcodove != null)
            {
                textKolichestvo.Text = "1";
                // Each entered barcode uses quantity 1, and a DDS percent of 20 when none was
                // typed.
                if (textDDSprocent.Text == "") textDDSprocent.Text = "20";

                KeyPressEventArgs key = new KeyPressEventArgs('\r');
                key.KeyChar = '\r';

                for (int i = 0; i < ImportiraniBarcodove.Count; i++ )
                {
                    textBox1.Text = ImportiraniBarcodove[i];
                    textBox1_KeyPress(null, key);

                    // The last grid row is taken after the keypress handler has run, so the serial
                    // goes to whatever row that handler left at the end.
                    int a = dataGridView.Rows.Count - 1;

                    if (ImportiraniBarcodove.Count == (i + 1)) {break;}

                    // Moves i onto the serial. Together with the loop's i++, this steps two
                    // entries per pass.
                    i++;
                    dataGridView.Rows[a].Cells[12].Value = ImportiraniBarcodove[i];
                    prodStoki[a].serialNumber = ImportiraniBarcodove[i];


                    serials[a].serial = ImportiraniBarcodove[i];
                    serials[a].stokaPK = prodStoki[a].stoka_fk;
                    serials[a].uslovie = "";

                }
            }

            // Restores the check state and clears the three inputs used during the import, whether
            // or not a list was returned.
            checkDobavi.CheckState = tempState;
            textBox1.Text = "";
            textKolichestvo.Text = "";
            textDDSprocent.Text = "";
        }

        private void checkDobavi_CheckedChanged(object sender, EventArgs e)
        {            
            // Checked maps to AutoAdd "1". Unchecked and Indeterminate both map to "0".
            if (checkDobavi.CheckState == CheckState.Checked)
                GlobalVars.Nomenclaturi.AutoAdd = "1"; else GlobalVars.Nomenclaturi.AutoAdd = "0";
        }

        private void dataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Only a double-click in column 12, the serial column, opens the serial form. This
                // form is disabled after the serial form is shown, so input goes to the serial
                // form.
                if (e.ColumnIndex == 12)
                {
                    dostavkaSerialForm dostSerial = new dostavkaSerialForm(this);
                    dostSerial.Show();
                    this.Enabled = false;

                }
            }
            catch (System.Exception exc)
            {
                MessageBox.Show(exc.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Reloads comboStoki ordered by ime, using the "reg_number. ime" format that the other
        /// handlers cut at ". ". The autocomplete source is cleared and refilled with the names
        /// only. The shared Command's connection is opened only if it is closed. The string casts
        /// throw on a NULL column, and the catch reports it.
        /// </summary>
        private void сортирайСтокиПоИмеToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                comboStoki.Items.Clear();
                GlobalVars.mainVars.source.Clear();
                if (Command.Connection.State == ConnectionState.Closed) Command.Connection.Open();
                this.Command.CommandText = "select reg_number, ime from stoki where is_del = '0' order by ime asc";
                OdbcDataReader res = Command.ExecuteReader();
                while (res.Read())
                {
                    GlobalVars.mainVars.source.Add((string)res["ime"]);
                    comboStoki.Items.Add((string)res["reg_number"] + ". " + (string)res["ime"]);
                }
                comboStoki.AutoCompleteCustomSource = GlobalVars.mainVars.source;
                res.Close();
            }
            catch (System.Exception exc)
            {
                MessageBox.Show(exc.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same reload ordered by kod. Items read "reg_number. kod ime", so the key before ". " is
        /// unchanged, and autocomplete offers the codes.
        /// </summary>
        private void сортирайСтокиПоКодToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                comboStoki.Items.Clear();
                GlobalVars.mainVars.source.Clear();
                if (Command.Connection.State == ConnectionState.Closed) Command.Connection.Open();
                this.Command.CommandText = "select reg_number, kod, ime from stoki where is_del = '0' order by kod asc";
                OdbcDataReader res = Command.ExecuteReader();
                while (res.Read())
                {
                    GlobalVars.mainVars.source.Add((string)res["kod"]);
                    comboStoki.Items.Add((string)res["reg_number"] + ". " + (string)res["kod"] + " " + (string)res["ime"]);
                }
                comboStoki.AutoCompleteCustomSource = GlobalVars.mainVars.source;
                res.Close();
            }
            catch (System.Exception exc)
            {
                MessageBox.Show(exc.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void comboObshtoValuta_MouseClick(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// Spreads razhod over the rows in proportion to each row's prodStoki cena_dds_to share of
        /// obshto, and writes the result only to the grid's cena_dds_to cell. For example, with
        /// obshto 200, a row value of 50 and razhod 40, the new value is 50 + 40 × (50 / 200) = 60.
        /// Rows whose stored value is 0 are skipped. Because the stored values are read, not the
        /// cells, running it twice adds to the original values rather than the already raised ones.
        /// If obshto is 0, the double division gives infinity or NaN instead of throwing.
        /// </summary>
        public void razpredeliRazhodClose(double razhod)
        {
            try
            {
                double obshtoCena = obshto;
                for (int i = 0; i < dataGridView.Rows.Count; i++)
                {
                    double cenaDDSto = prodStoki[i].cena_dds_to;
                    if (cenaDDSto == 0)
                    { continue; }
                    else
                    {
                        double newCenaDDSto = cenaDDSto + (razhod * (cenaDDSto / obshtoCena));
                        dataGridView.Rows[i].Cells["cena_dds_to"].Value = newCenaDDSto;
                    }

                }
            }
            catch (System.Exception exc)
            {
                MessageBox.Show(exc.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The distribution form receives this form, giving it access to the public
        /// razpredeliRazhodClose.
        /// </summary>
        private void razpredeliRazhodToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DostRazpredeliRazhodForm frm = new DostRazpredeliRazhodForm(this);
            frm.Show();
        }

        /// <summary>
        /// Allows adding an expense only when a dostavki row with pk equal to textNomer exists,
        /// which is how a saved delivery is recognised. The pk is put in
        /// GlobalVars.Dostavki.dostPK2 before NovRazhod is created, and novOnFormClosed clears it
        /// when that form closes.
        /// </summary>
        private void AddRazhodToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Int32 dost = Convert.ToInt32(textNomer.Text);
            if (DataManip.SelectInt("select count(pk) nomer from dostavki where pk = '" + dost + "'") > 0)
            {
                GlobalVars.Dostavki.dostPK2 = dost;
                NovRazhod newRazhod = new NovRazhod();
                newRazhod.Show();
                newRazhod.FormClosed += new FormClosedEventHandler(novOnFormClosed);
            }
            else
                MessageBox.Show("Не сте запазили доставката.");
        }

        /// <summary>
        /// Sets dostPK2 back to 0 once the expense form closes, so the delivery pk does not carry
        /// over to later use.
        /// </summary>
        void novOnFormClosed(object sender, FormClosedEventArgs e)
        {
            GlobalVars.Dostavki.dostPK2 = 0;
        }
    }
}
