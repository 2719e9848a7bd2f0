/*
 * Menu, button and key handlers of the sale form. Most copy the sale number from textNomer and the
 * selected combo values into GlobalVars fields, then open another form that reads them. Several
 * first count matching database rows to choose between a form that creates a document and one that
 * shows an existing document. Other handlers read the grid rows to build an XML export or totals,
 * ask a stored procedure for stock on hand, send a command to a serial scale set up from a config
 * file, or step through the goods list with a text filter. Most wrap their work in try/catch and
 * show any exception text in an error message box, so a bad number or failed query is reported
 * instead of escaping the handler.
 */
namespace EvteLin
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Data;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using System.Data.Odbc;
    
    public partial class ProdajbaForm : Form
    {
        /// <summary>
        /// Counts non-deleted fakturi rows with fakturi_vid_fk '4' linked through smetki to this
        /// sale. With none, it opens ProdDebitnoInfForm with only prodPK set. Otherwise it also
        /// loads that row's pk into faktPK and opens ProdDebForm. Single quotes in textNomer are
        /// doubled so the text stays one SQL literal. A non-numeric sale number makes
        /// Convert.ToInt64 throw, and the catch reports it.
        /// </summary>
        private void KDizvestieToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if(DataManip.SelectInt("select count(*) from fakturi f, smetki s, prodajbi p where f.smetki_fk = s.pk and p.smetki_fk = s.pk and p.pk = '" + textNomer.Text.Replace("'", "''") + "' and f.is_del = '0'and f.fakturi_vid_fk = '4'") == 0)
                {
                    GlobalVars.KreditnoDebitno.prodPK = Convert.ToInt64(textNomer.Text);
                    ProdDebitnoInfForm form = new ProdDebitnoInfForm();
                    form.Show();
                }
                else
                {
                    GlobalVars.KreditnoDebitno.prodPK = Convert.ToInt64(textNomer.Text);
                    // Uses the same joins and filters as the count above, so in this branch at
                    // least one row matches.
                    GlobalVars.KreditnoDebitno.faktPK = DataManip.SelectInt64("select f.pk from fakturi f, smetki s, prodajbi p where f.smetki_fk = s.pk and p.smetki_fk = s.pk and p.pk = '" + textNomer.Text.Replace("'", "''") + "' and f.is_del = '0'and f.fakturi_vid_fk = '4'");
                    ProdDebForm form = new ProdDebForm();
                    form.Show();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Демо ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shows stock on hand for the selected goods, warehouse and unit of measure. It passes
        /// four values to the gen_nalichnosti procedure: today's date as dd.MM.yyyy, the goods pk,
        /// the warehouse pk and the stoki_merni_ed pk that links the goods to the chosen unit. Only
        /// the procedure's numeric result reaches the form.
        /// </summary>
        private void buttonNalichni_Click(object sender, EventArgs e)
        {
            try
            {
                if (comboSklad.SelectedIndex > -1 && comboStoki.Text != "" && comboMerniEd.SelectedIndex > -1)
                {
                    // The pieces are joined with "', '" and wrapped in quotes by the call below,
                    // so they become four separate literals. For goods pk 12, warehouse 3 and unit
                    // link 45 the call reads gen_nalichnosti('<date>', '12', '3', '45').
                    string option = DateTime.Now.ToString("dd.MM.yyyy") + "', '" + DataManip.ConvertPK.StringToPK(comboStoki.Text) + "', '" +
                                    DataManip.ConvertPK.StringToPK(comboSklad.Text) + "', '" +
                    DataManip.SelectInt64("select sm.pk " +
                                   "from stoki s, stoki_merni_ed sm, merni_edinici me " +
                                   "where sm.stoki_fk = s.pk and sm.merni_edinici_fk = me.pk " +
                                   "and s.reg_number = '" + comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")).Replace("'", "''") + "' " +
                                   "and me.iniciali = '" + comboMerniEd.Text.Replace("'", "''") + "' and me.is_del = '0'");

                    // The returned double is turned into text with the current culture's number
                    // format.
                    double nalichni = DataManip.SelectDouble("execute procedure gen_nalichnosti('" + option + "');");
                    textNalichni.Text = Convert.ToString(nalichni);
                }
                else if (comboSklad.SelectedIndex == -1)
                    MessageBox.Show("Не сте избрали към кой склад искате да направите справката.", "Демо ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else if (comboStoki.SelectedIndex == -1)
                    MessageBox.Show("Не сте избрали стоката, на която желаете да проверите скалдовата наличност.", "Демо ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else if (comboMerniEd.SelectedIndex == -1)
                    MessageBox.Show("Не сте избрали, в какви мерни единици, да направите справка за скалдовата наличност на стоката.", "Демо ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Демо ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// When textBox1 holds "=" plus a filter and all four header combos are selected, PageDown
        /// and PageUp step through comboStoki. Each press selects the next or previous item whose
        /// text contains the filter, ignoring case. The stokaIndex field keeps the position between
        /// key presses.
        /// </summary>
        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (textBox1.Text.Length > 1 && textBox1.Text.Substring(0, 1) == "=" && comboKontragent.SelectedIndex > -1 && comboSklad.SelectedIndex > -1 && comboSlujitel.SelectedIndex > -1 && comboRabMqsto.SelectedIndex > -1)
            {
                if (e.KeyCode == Keys.PageDown)
                {
                    // Wraps to the start only when the last forward search ran off the end. With
                    // items "1. Bolt", "2. Nut", "3. Bolt M8" and filter "=bolt", presses select
                    // item 0, then item 2, then item 0 again.
                    if (stokaIndex >= comboStoki.Items.Count) stokaIndex = 0;
                    while (stokaIndex < comboStoki.Items.Count)
                    {
                        if (comboStoki.Items[stokaIndex].ToString().ToLower().Contains(textBox1.Text.Substring(1).ToLower()))
                        {
                            comboStoki.SelectedIndex = stokaIndex;
                            // Leaves stokaIndex one past the match so the next PageDown continues
                            // after it rather than finding the same item.
                            stokaIndex = stokaIndex + 1; break;
                        }
                        stokaIndex = stokaIndex + 1;
                    }
                }
                else if (e.KeyCode == Keys.PageUp)
                {
                    // Also resets when stokaIndex is past the end, for example after a forward
                    // search ended at Items.Count, so backward search starts from the last item.
                    if (stokaIndex < 0 || stokaIndex >= comboStoki.Items.Count) stokaIndex = comboStoki.Items.Count - 1;
                    while (stokaIndex >= 0)
                    {
                        if (comboStoki.Items[stokaIndex].ToString().ToLower().Contains(textBox1.Text.Substring(1).ToLower()))
                        {
                            comboStoki.SelectedIndex = stokaIndex;
                            // Moves one before the match; a run that finds nothing ends at -1, and
                            // the check above wraps it on the next press.
                            stokaIndex = stokaIndex - 1; break;
                        }
                        stokaIndex = stokaIndex - 1;
                    }
                }
                else if (comboKontragent.SelectedIndex == -1)
                    MessageBox.Show("Не сте избрали контрагент.", "Демо ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else if (comboSlujitel.SelectedIndex == -1)
                    MessageBox.Show("Не сте избрали служител.", "Демо ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else if (comboSklad.SelectedIndex == -1)
                    MessageBox.Show("Не сте избрали склад.", "Демо ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else if (comboRabMqsto.SelectedIndex == -1)
                    MessageBox.Show("Не сте избрали работно място.", "Демо ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (e.KeyCode == Keys.F5)
            {
                // F5 reads the scale by running the scale button's handler.
                buttonVezna_Click(null, null);
            }
            else if (e.KeyCode == Keys.F6)
            {
                // F6 and F1 both open the goods list.
                stokiToolStripMenuItem_Click(null, null);
            }
            else if (e.KeyCode == Keys.F1)
            {
                stokiToolStripMenuItem_Click(null, null);
            }
        }

        /// <summary>
        /// Works only on a saved sale (zapazena). It checks for a non-deleted stokovi_razpiski row
        /// linked to the sale. If there is none it opens SertifikatStokiInfForm to create one;
        /// otherwise it opens SertifikatStokiForm.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            try
            {
                if (zapazena)
                {
                    if (DataManip.SelectInt("select count(*) from stokovi_razpiski f, smetki s, prodajbi p where f.smetki_fk = s.pk and p.smetki_fk = s.pk and p.pk = '" + textNomer.Text.Replace("'", "''") + "' and f.is_del = '0'") == 0)
                    {
                        GlobalVars.Skladova.prodPK = Convert.ToInt64(textNomer.Text);
                        // Resets stokova to 0 before either form opens.
                        // приемоПредавателенПротоколToolStripMenuItem_Click sets 1 instead and
                        // goes through toolSertifikat_Click.
                        GlobalVars.stokovaRazpiska.stokova = 0;
                        SertifikatStokiInfForm form = new SertifikatStokiInfForm();
                        form.Show();
                    }
                    else
                    {
                        GlobalVars.Skladova.prodPK = Convert.ToInt64(textNomer.Text);
                        GlobalVars.stokovaRazpiska.stokova = 0;
                        SertifikatStokiForm form = new SertifikatStokiForm();
                        form.Show();
                    }
                }
                else if (!zapazena)
                {
                    MessageBox.Show("Нужно е да запазите продажбата преди да изкарате стокова разписка.", "Демо фирма", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Демо ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shows the combo's current text as a tooltip for 5000 ms.
        /// </summary>
        private void comboStoki_MouseEnter(object sender, EventArgs e)
        {
            toolTipComboStoki.Show(comboStoki.Text, comboStoki, 5000);
        }

        /// <summary>
        /// Reads a line-based config where each key line ("-Model", "-Speed", "-Port") is followed
        /// by its value line. For example "-Port", "COM3", "-Speed", "9600" gives port COM3 at 9600
        /// baud. Only when all three values are non-empty does it configure serPort, open it if
        /// needed and write the fixed byte command for the matching model. A model equal to neither
        /// name sends nothing.
        /// </summary>
        private void buttonVezna_Click(object sender, EventArgs e)
        {
            try
            {
                // The path is relative to the application base directory. A missing file makes
                // OpenText throw, and the catch shows the message.
                StreamReader stream = File.OpenText(AppDomain.CurrentDomain.BaseDirectory + @"conf\Libra.fennerel");
                string line = stream.ReadLine(), model = "", speed = "", port = "";

                while (line != null)
                {
                    switch (line)
                    {
                        // Each known key reads its value, then the next line, so the loop resumes
                        // at the following key. Unknown lines are skipped one at a time.
                        case "-Model": model = stream.ReadLine(); line = stream.ReadLine(); break;
                        case "-Speed": speed = stream.ReadLine(); line = stream.ReadLine(); break;
                        case "-Port": port = stream.ReadLine(); line = stream.ReadLine(); break;
                        default: line = stream.ReadLine(); break;
                    }
                }

                if (port != "" && speed != "" && model != "")
                {
                    stream.Close();

                    // veznaModelSet guards the baud rate and port name, so they are taken from the
                    // file only on the first successful call in this form. Later edits to those
                    // entries have no effect until veznaModelSet is 0 again.
                    if (veznaModelSet == 0)
                    {
                        // A non-numeric speed makes Convert.ToInt32 throw before the port is
                        // touched.
                        serPort.BaudRate = Convert.ToInt32(speed);
                        serPort.PortName = port;
                        veznaModelSet = 1;
                    }

                    if (model == "Втора цифра")
                    {
                        // veznaModel records which of the two models was last triggered.
                        veznaModel = 1;

                        if (!serPort.IsOpen) serPort.Open();

                        // The eight-byte command for this model is written as one block.
                        byte[] mybyte = new byte[8];
                        mybyte[0] = 0x00;
                        mybyte[1] = 0x00;
                        mybyte[2] = 0x02;
                        mybyte[3] = 0x00;
                        mybyte[4] = 0x00;
                        mybyte[5] = 0x00;
                        mybyte[6] = 0x00;
                        mybyte[7] = 0x00;

                        serPort.Write(mybyte, 0, mybyte.Length);
                    }
                    else if (model == "Трета цифра")
                    {
                        veznaModel = 2;

                        if (!serPort.IsOpen) serPort.Open();

                        // The other model takes a two-byte command.
                        byte[] mybyte = new byte[2];
                        mybyte[0] = 0xAA;
                        mybyte[1] = 0xAA;

                        serPort.Write(mybyte, 0, mybyte.Length);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Демо ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Entering grid column 12 opens the serial-number form for that row. The export below
        /// names column 12 "serien_nomer". The goods pk comes from cell 0 of the current row, the
        /// warehouse pk from comboSklad, and the row index is stored so the chosen serial can be
        /// put back into the right row.
        /// </summary>
        private void dataGridView_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex == 12)
                {
                    GlobalVars.Prodajbi.serialStokaPK = DataManip.ConvertPK.StringToPK(dataGridView.Rows[dataGridView.CurrentRow.Index].Cells[0].Value.ToString());
                    GlobalVars.Prodajbi.serialSkladPK = DataManip.ConvertPK.StringToPK(comboSklad.Text);
                    GlobalVars.Prodajbi.serialSkladIndex = dataGridView.CurrentRow.Index;
                    prodajbaSerialForm form = new prodajbaSerialForm(this);
                    form.Show();
                    // The sale form is disabled after the serial form opens, so input goes to that
                    // form. Nothing in this handler enables it again.
                    this.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Демо ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the goods-group form without waiting. treeFormClosed runs when it closes, the same
        /// handler VzaimoToolStripMenuItem_Click uses.
        /// </summary>
        private void groupStokiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ProdajbaStokiGroup group = new ProdajbaStokiGroup();
                group.Show();
                // Subscribing after Show still works because Show returns at once and the form
                // cannot close before this line runs.
                group.FormClosed += new FormClosedEventHandler(treeFormClosed);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Демо ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Unlike the invoice and proforma handlers, this does not check zapazena. It needs only a
        /// numeric sale number and the work-place pk taken from comboRabMqsto.
        /// </summary>
        private void ekspedicionenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                GlobalVars.EkspProtokol.prodPK = Convert.ToInt64(textNomer.Text);
                GlobalVars.EkspProtokol.rabMqsto = DataManip.ConvertPK.StringToPK(comboRabMqsto.Text);
                EkspedicionenInfoForm form = new EkspedicionenInfoForm();
                form.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Демо ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// A proforma can be opened only for a saved sale. Otherwise an information message is
        /// shown.
        /// </summary>
        private void proformaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (zapazena == true)
                {
                    GlobalVars.ProdFaktura.prodPK = Convert.ToInt64(textNomer.Text);
                    ProdProfInfForm profForm = new ProdProfInfForm();
                    profForm.Show();
                }
                else if (zapazena == false)
                {
                    MessageBox.Show("Нужно е да запазите продажбата преди да изкарате проформа.", "Демо фирма", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Демо ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// kontragentCall tells KontragentForm it was opened from a sale. KontragentFormClosed
        /// handles the result when that form closes.
        /// </summary>
        private void FindKontrToolStripMenuItem_Click(object sender, EventArgs e)
        {
            KontragentForm frmKontr = new KontragentForm();
            GlobalVars.Prodajbi.kontragentCall = true;
            frmKontr.Show();
            frmKontr.FormClosed += new FormClosedEventHandler(KontragentFormClosed);
        }

        /// <summary>
        /// Opens the client form without waiting. klientLoadKarta runs when it closes.
        /// </summary>
        private void zToolStripMenuItem_Click(object sender, EventArgs e)
        {
            prodKlientskiForm form = new prodKlientskiForm();
            form.FormClosed += new FormClosedEventHandler(klientLoadKarta);
            form.Show();
        }

        /// <summary>
        /// Adds up the quantity column over all grid rows. It also adds quantity times weight for
        /// rows whose goods have a non-null teglo. For example, 3 pieces with teglo 0.5 and 2
        /// pieces without teglo give kol 5 and teglo 1.5. Both totals are stored in
        /// GlobalVars.Prodajbi.statistika before ProdajbiAnaliz opens.
        /// </summary>
        private void analizToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try 
	        {	        
		        double kol = 0;
                double teglo = 0;

                for (int i = 0; i < dataGridView.Rows.Count; i++)
                {
                    // An empty quantity cell makes Value.ToString throw. The catch then reports it
                    // and no analysis form opens.
                    kol = kol + convertirane.stringToDouble(dataGridView.Rows[i].Cells["kolichestvo"].Value.ToString());

                    // Each row opens its own ODBC connection just for the weight-exists check and
                    // closes it at the end of the iteration.
                    OdbcConnection connection = new OdbcConnection(GlobalVars.DataBase.conStr);
                    // Cell 0 holds the goods text, and StringToReg turns it into the reg_number
                    // used in both weight queries.
                    OdbcCommand tegloCom = new OdbcCommand("select count(*) from stoki where teglo is not null and reg_number = '" + DataManip.ConvertPK.StringToReg(dataGridView.Rows[i].Cells[0].Value.ToString()).Replace("'", "''") + "'", connection);
                    tegloCom.Connection.Open();

                    if (Convert.ToInt32(tegloCom.ExecuteScalar()) > 0)
                    {
                        teglo = teglo + convertirane.stringToDouble(dataGridView.Rows[i].Cells["kolichestvo"].Value.ToString()) *
                            DataManip.SelectDouble("select teglo from stoki where reg_number = '" + DataManip.ConvertPK.StringToReg(dataGridView.Rows[i].Cells[0].Value.ToString()).Replace("'", "''") + "'");
                    }

                    tegloCom.Connection.Close();
                }

                GlobalVars.Prodajbi.statistika.kolichestva = kol;
                GlobalVars.Prodajbi.statistika.teglo = teglo;

		        ProdajbiAnaliz form = new ProdajbiAnaliz();
                form.Show();
	        }
	        catch (Exception ex)
	        {
		        MessageBox.Show(ex.Message, "Демо ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// A foreign-language invoice needs a non-deleted fakturi_vid_fk '1' invoice for the sale.
        /// If no fakturi_ezici row exists yet, it opens the form to create one. Otherwise it loads
        /// the first linked fakturi_fk into faktPK and opens the totals form. The fakturi_ezici
        /// checks do not filter on the invoice type.
        /// </summary>
        private void FakturaEzikToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (DataManip.SelectInt("select count(*) from fakturi f, smetki s, prodajbi p where f.smetki_fk = s.pk and p.smetki_fk = s.pk and p.pk = '" + textNomer.Text.Replace("'", "''") + "' and f.is_del = '0'and f.fakturi_vid_fk = '1'") > 0)
                {
                    if (DataManip.SelectInt("select count(*) from fakturi_ezici fe, fakturi f, smetki s, prodajbi p where f.smetki_fk = s.pk and p.smetki_fk = s.pk and fe.fakturi_fk = f.pk and p.pk = '" + textNomer.Text.Replace("'", "''") + "' and f.is_del = '0' and fe.is_del = '0'") == 0)
                    {
                        GlobalVars.ProdFaktura.prodPK = Convert.ToInt64(textNomer.Text);
                        ProdFaktInfLanguageForm form = new ProdFaktInfLanguageForm();
                        form.Show();
                    }
                    else
                    {
                        GlobalVars.ProdFaktura.prodPK = Convert.ToInt64(textNomer.Text);
                        GlobalVars.ProdFaktura.faktPK = DataManip.SelectInt64("select first 1 fe.fakturi_fk from fakturi_ezici fe, fakturi f, smetki s, prodajbi p where f.smetki_fk = s.pk and p.smetki_fk = s.pk and fe.fakturi_fk = f.pk and p.pk = '" + textNomer.Text.Replace("'", "''") + "' and f.is_del = '0' and fe.is_del = '0'");
                        ProdFaktTotalForm form = new ProdFaktTotalForm();
                        form.Show();
                    }
                }
                else
                {
                    MessageBox.Show("Нужно е първо да издадете фактура на български език.", "Демо ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Демо ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the goods list with stock display on for the selected warehouse. stokiCall marks
        /// the call as coming from a sale. stoki_FormClosed runs when the list closes.
        /// </summary>
        private void stokiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                GlobalVars.stoki.nalichnosti = true;
                GlobalVars.stoki.sklad = comboSklad.Text;
                GlobalVars.stoki.zarediStoki = false;
                GlobalVars.Prodajbi.stokiCall = true;
                StokiForm form = new StokiForm();
                form.Show();
                // These two flags are cleared after Show returns. Code the goods form runs while
                // it is being shown sees their earlier values.
                GlobalVars.stoki.zaredi = false;
                GlobalVars.stoki.dobavi = false;
                form.FormClosed += new FormClosedEventHandler(stoki_FormClosed);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Демо ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Needs goods, warehouse, partner and shop to be selected. Each value is the combo text
        /// before ". " turned from reg number to pk. A text without ". " throws, and the catch
        /// reports it.
        /// </summary>
        private void VzaimoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (comboStoki.SelectedIndex > -1 && comboSklad.SelectedIndex > -1 && comboKontragent.SelectedIndex > -1 && comboMagazin.SelectedIndex > -1)
                {
                    GlobalVars.zamenki.stoka = DataManip.ConvertPK.RegToPK(comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")));
                    GlobalVars.zamenki.sklad = DataManip.ConvertPK.RegToPK(comboSklad.Text.Substring(0, comboSklad.Text.IndexOf(". ")));
                    GlobalVars.zamenki.kontragent = DataManip.ConvertPK.RegToPK(comboKontragent.Text.Substring(0, comboKontragent.Text.IndexOf(". ")));
                    GlobalVars.zamenki.magazin = DataManip.ConvertPK.RegToPK(comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". ")));
                    ProdZamenqemiForm form = new ProdZamenqemiForm();
                    form.Show();
                    form.FormClosed += new FormClosedEventHandler(treeFormClosed);
                }
                else
                {
                    MessageBox.Show("Не сте избрали тока.");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Демо ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// prodPK is updated only for a saved sale. For an unsaved one, ProdKomentarForm sees
        /// whatever value the field already held. komentarClosed runs when it closes.
        /// </summary>
        private void AddKomentarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (zapazena == true) GlobalVars.Prodajbi.prodPK = Convert.ToInt64(textNomer.Text);
                ProdKomentarForm form = new ProdKomentarForm();
                form.FormClosed += new FormClosedEventHandler(komentarClosed);
                form.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Демо ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Puts the selected goods pk into zamenki.stoka, the same field the substitute and price
        /// handlers use, then opens the last-delivery prices form.
        /// </summary>
        private void PosledniDostToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (comboStoki.Items.Count > 0 && comboStoki.SelectedIndex > -1)
                {
                    GlobalVars.zamenki.stoka = DataManip.ConvertPK.StringToPK(comboStoki.Text);

                    PosDostCeniForm form = new PosDostCeniForm();
                    form.Show();
                }
                else
                {
                    MessageBox.Show("Не сте избрали стока.");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Демо ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same goods check and zamenki.stoka assignment as the last-delivery handler, but opens
        /// the price list form.
        /// </summary>
        private void ShowPricesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (comboStoki.Items.Count > 0 && comboStoki.SelectedIndex > -1)
                {
                    GlobalVars.zamenki.stoka = DataManip.ConvertPK.StringToPK(comboStoki.Text);
                    ShowPricesForm form = new ShowPricesForm();
                    form.Show();
                }
                else
                {
                    MessageBox.Show("Не сте избрали стока.");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Демо ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Needs a selected partner. The supplier goods form is opened first, and stoki_FormClosed
        /// runs when it closes.
        /// </summary>
        private void StokiPoDostavchikToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (comboKontragent.SelectedIndex == -1) MessageBox.Show("Моля, изберете контрагент", "Демо ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                {
                    StokiDostavchikForm form = new StokiDostavchikForm();
                    form.FormClosed += new FormClosedEventHandler(stoki_FormClosed);
                    form.Show();

                    // These five header values are assigned after Show returns. The supplier goods
                    // form can rely on them only in code that runs after it has opened.
                    GlobalVars.Prodajbi.slujiteliFK = DataManip.ConvertPK.StringToPK(comboSlujitel.Text);
                    GlobalVars.Prodajbi.kontragentiFK = DataManip.ConvertPK.StringToPK(comboKontragent.Text);
                    GlobalVars.Prodajbi.skladoveFK = DataManip.ConvertPK.StringToPK(comboSklad.Text);
                    GlobalVars.Prodajbi.magaziniFK = DataManip.ConvertPK.StringToPK(comboMagazin.Text);
                    GlobalVars.Prodajbi.rabMqstoNomer = DataManip.ConvertPK.StringToPK(comboRabMqsto.Text);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Демо ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Enter in the quantity box adds the line as if the add button were clicked.
        /// </summary>
        private void textKolichestvo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                buttonAdd_Click(null, null);
            }
        }

        /// <summary>
        /// Chooses between creating a goods receipt (SertifikatStokiInfForm) and showing the
        /// existing one (SertifikatStokiForm), using the same stokovi_razpiski check as
        /// toolStripMenuItem1_Click. It does not require zapazena and leaves stokova unchanged, so
        /// callers set it first.
        /// </summary>
        private void toolSertifikat_Click(object sender, EventArgs e)
        {
            try
            {
                if (DataManip.SelectInt("select count(*) from stokovi_razpiski f, smetki s, prodajbi p where f.smetki_fk = s.pk and p.smetki_fk = s.pk and p.pk = '" + textNomer.Text.Replace("'", "''") + "' and f.is_del = '0'") == 0)
                {
                    GlobalVars.Skladova.prodPK = Convert.ToInt64(textNomer.Text);
                    SertifikatStokiInfForm form = new SertifikatStokiInfForm();
                    form.Show();
                }
                else
                {
                    GlobalVars.Skladova.prodPK = Convert.ToInt64(textNomer.Text);
                    SertifikatStokiForm form = new SertifikatStokiForm();
                    form.Show();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Демо ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Copies grid columns 0–12 of every row, as strings, into a "Stoki" table and writes it to
        /// ProdExport.xml in the application directory.
        /// </summary>
        private void ExportToXMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                DataSet data = new DataSet();
                data.Tables.Add("Stoki");
                data.Tables[0].Columns.Add("stoka", typeof(String));
                data.Tables[0].Columns.Add("kolichestvo", typeof(String));
                data.Tables[0].Columns.Add("ME", typeof(String));
                data.Tables[0].Columns.Add("ed_cena", typeof(String));
                data.Tables[0].Columns.Add("dds_procent", typeof(String));
                data.Tables[0].Columns.Add("ed_cena_dds", typeof(String));
                data.Tables[0].Columns.Add("valuta", typeof(String));
                data.Tables[0].Columns.Add("to_procent", typeof(String));
                data.Tables[0].Columns.Add("cena", typeof(String));
                data.Tables[0].Columns.Add("cena_dds", typeof(String));
                data.Tables[0].Columns.Add("cena_to", typeof(String));
                data.Tables[0].Columns.Add("cena_dds_to", typeof(String));
                data.Tables[0].Columns.Add("serien_nomer", typeof(String));

                for (int i = 0; i < dataGridView.Rows.Count; i++)
                {
                    // Cells 0–11 must all have values or ToString throws. The file is written only
                    // after the loop, so a failing row means no file is written. Only cell 12
                    // allows a null value, which becomes "".
                    data.Tables[0].Rows.Add(
                         dataGridView.Rows[i].Cells[0].Value.ToString(),
                         dataGridView.Rows[i].Cells[1].Value.ToString(),
                         dataGridView.Rows[i].Cells[2].Value.ToString(),
                         dataGridView.Rows[i].Cells[3].Value.ToString(),
                         dataGridView.Rows[i].Cells[4].Value.ToString(),
                         dataGridView.Rows[i].Cells[5].Value.ToString(),
                         dataGridView.Rows[i].Cells[6].Value.ToString(),
                         dataGridView.Rows[i].Cells[7].Value.ToString(),
                         dataGridView.Rows[i].Cells[8].Value.ToString(),
                         dataGridView.Rows[i].Cells[9].Value.ToString(),
                         dataGridView.Rows[i].Cells[10].Value.ToString(),
                         dataGridView.Rows[i].Cells[11].Value.ToString(),
                         dataGridView.Rows[i].Cells[12].Value == null ? "" : dataGridView.Rows[i].Cells[12].Value.ToString());
                }

                DataManip.TableToXML(AppDomain.CurrentDomain.BaseDirectory + "\\ProdExport.xml", data);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Демо ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Waits for the search dialog to close, then builds the item text as "reg. name", the same
        /// form the comboStoki items use, and selects it. The lookup runs however the dialog was
        /// closed.
        /// </summary>
        private void buttonSearch_Click(object sender, EventArgs e)
        {
            SearchArtForm form = new SearchArtForm();
            form.ShowDialog();
            string stoka = DataManip.ConvertPK.PkToReg(SearchArtForm.GetStokaPK()) + ". " + SearchArtForm.GetStokaName();
            comboStoki.SelectedItem = stoka;
        }

        private void гаранционнаКартаToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<string> selectedSnomer = new List<string>();
            // Collects the cell 0 text of every row that has one. The list is handed to the
            // warranty card form.
            List<string> selectedStoki = new List<string>();

            for (int i = 0; i < dataGridView.Rows.Count; i++)
            {
                if (dataGridView.Rows[i].Cells[12].Value != null)
                    selectedSnomer.Add(dataGridView.Rows[i].Cells[12].Value.ToString());

                if (dataGridView.Rows[i].Cells[0].Value != null)
                    selectedStoki.Add(dataGridView.Rows[i].Cells[0].Value.ToString());
            }

            GaranciqInfForm form = new GaranciqInfForm(selectedStoki);
            form.Show();
        }

        private void техническоПосещениеToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void приемоПредавателенПротоколToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // stokova 1 is set before the shared receipt handler runs, so the receipt forms open
            // with that value.
            GlobalVars.stokovaRazpiska.stokova = 1;
            toolSertifikat_Click(null, null);
        }

        private void високоНивоНаДостъпToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Sets VisokoNivo; nothing in this file clears it.
            VisokoNivo = true;
        }

        private void fakturiraneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Enables the invoicing menu item only when the sale has a slujiteli_fk pointing to an
            // existing slujiteli row. The inner select returns one row per match, and the outer
            // query counts those rows.
            if (DataManip.SelectInt(@"select count(*) from (select s.mime||' '||s.fime slujitel from slujiteli s, prodajbi p where p.slujiteli_fk = s.pk and p.pk = '" + textNomer.Text.Replace("'", "''") + "')") > 0) IzdFakturaToolStripMenuItem.Enabled = true;
            else IzdFakturaToolStripMenuItem.Enabled = false;
        }

        /// <summary>
        /// Feeds each barcode from the import dialog through the same Enter handling as typing into
        /// textBox1. Each gets quantity 1, and DDS 20 if the DDS box is empty.
        /// </summary>
        private void импортОтБаркодЧетецToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ImportFromBarcoReaderForm form = new ImportFromBarcoReaderForm();
            form.ShowDialog();
            ImportiraniBarcodove = GlobalVars.ImportBarcodove;
            CheckState ch = checkDobavi.CheckState;
            // Forcing checkDobavi on fires checkDobavi_CheckedChanged, which sets AutoAdd to "1",
            // so each simulated Enter adds its line. The saved state is put back after the loop.
            checkDobavi.CheckState = CheckState.Checked;
            if (ImportiraniBarcodove != null)
            {
                for (int i = 0; i < ImportiraniBarcodove.Count; i++)
                {
                    textKolichestvo.Text = "1";
                    if (textDDSprocent.Text == "") textDDSprocent.Text = "20";
                    textBox1.Text = ImportiraniBarcodove[i];
                    KeyPressEventArgs args = new KeyPressEventArgs('\x000d');
                    args.KeyChar = '\r';
                    textBox1_KeyPress(null, args);
                }
                checkDobavi.CheckState = ch;
                // Clears the inputs used for the simulated entry so the form does not keep the
                // last barcode, quantity or DDS.
                textBox1.Text = "";
                textKolichestvo.Text = "";
                textDDSprocent.Text = "";
            }
        }

        /// <summary>
        /// Enter selects the first partner whose text contains what was typed. The
        /// culture-sensitive IndexOf here matches case-sensitively, so typing "Sof" finds "12.
        /// Sofia Trade" but not "sofia".
        /// </summary>
        private void comboKontragent_KeyDown(object sender, KeyEventArgs e)
        {
            if (comboKontragent.Text != "" && e.KeyCode == Keys.Enter)
            {
                for (int i = 0; i < comboKontragent.Items.Count; i++)
                {
                    if (comboKontragent.Items[i].ToString().IndexOf(comboKontragent.Text) > -1)
                    {
                        comboKontragent.SelectedIndex = i;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Works like the partner search. When checkDobavi is on, the matched goods are added at
        /// once.
        /// </summary>
        private void comboStoki_KeyDown(object sender, KeyEventArgs e)
        {
            if (comboStoki.Text != "" && e.KeyCode == Keys.Enter)
            {
                for (int i = 0; i < comboStoki.Items.Count; i++)
                {
                    if (comboStoki.Items[i].ToString().IndexOf(comboStoki.Text) > -1)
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
            // F1 opens the goods list whatever the combo text is.
            if (e.KeyCode == Keys.F1)
            {
                stokiToolStripMenuItem_Click(null, null);
            }
        }

        private void checkDobavi_CheckedChanged(object sender, EventArgs e)
        {
            // Stores the auto-add setting as the string "1" or "0" rather than a bool.
            if (checkDobavi.CheckState == CheckState.Checked) GlobalVars.Nomenclaturi.AutoAdd = "1";
            else GlobalVars.Nomenclaturi.AutoAdd = "0";
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {

        }

        private void spravkiToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
    }
}
