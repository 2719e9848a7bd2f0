/*
 * Menu commands and selection handlers for the sale form. Picking a store reloads the work-place
 * list through the shared ODBC `Command`. Once every header combo has a selection, the goods combo
 * is enabled. Menu items open a new sale form or the sales lookup, or send the current sale to the
 * invoice forms by setting fields on `GlobalVars.ProdFaktura` before showing them. The done and
 * undone items write the `prikliuchena` flag on the `prodajbi` row and then call `unLockProdajba`
 * with the matching value.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.Odbc;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Drawing;

namespace EvteLin
{
    public partial class ProdajbaForm : Form
    {
        /// <summary>
        /// Runs the same five-combo check as the other handlers before reloading work places.
        /// Clearing `comboRabMqsto` afterwards drops its selection, but none of these handlers ever
        /// disables `comboStoki` again.
        /// </summary>
        private void comboMagazin_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (comboKontragent.SelectedIndex > -1 &&
                    comboMagazin.SelectedIndex > -1 &&
                    comboSlujitel.SelectedIndex > -1 &&
                    comboSklad.SelectedIndex > -1 &&
                    comboRabMqsto.SelectedIndex > -1)
                {
                    comboStoki.Enabled = true;
                }

                if (comboMagazin.SelectedIndex > -1)
                {
                    comboRabMqsto.Items.Clear();

                    // `Command` is shared by the form, so it is opened only when closed and closed
                    // again after reading.
                    if (Command.Connection.State == ConnectionState.Closed)
                        Command.Connection.Open();

                    // The store text is expected as "regnumber. name", and the text before the
                    // first '.' is the store's reg number; for "12. Central" the lookup uses '12'.
                    // Text with no '.' makes `IndexOf` return -1, `Substring` throws, and the
                    // catch shows the message. Single quotes are doubled for the SQL literal. Each
                    // loaded item has the same "reg_number. number" form, and only rows with
                    // `is_del` = '0' are listed.
                    Command.CommandText = "select reg_number||'. '||rab_mqsto_nomer ime from rabotni_mesta where magazini_fk = " +
                                          "(select pk from magazini where reg_number = '" + comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf('.')).Replace("'", "''") + "') " +
                                          "and is_del = '0'";
                    OdbcDataReader Reader = Command.ExecuteReader();
                    while (Reader.Read())
                    {
                        comboRabMqsto.Items.Add((string)Reader["ime"]);
                    }

                    if (Command.Connection.State == ConnectionState.Open)
                        Command.Connection.Close();

                    Reader.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Нордекс ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Enables the goods combo once the employee choice completes the set of five selections.
        /// </summary>
        private void comboSlujitel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboKontragent.SelectedIndex > -1 &&
                comboMagazin.SelectedIndex > -1 &&
                comboSlujitel.SelectedIndex > -1 &&
                comboSklad.SelectedIndex > -1 &&
                comboRabMqsto.SelectedIndex > -1)
                comboStoki.Enabled = true;
        }
        /// <summary>
        /// Same enabling check, run when the warehouse selection changes.
        /// </summary>
        private void comboSklad_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboKontragent.SelectedIndex > -1 &&
                comboMagazin.SelectedIndex > -1 &&
                comboSlujitel.SelectedIndex > -1 &&
                comboSklad.SelectedIndex > -1 &&
                comboRabMqsto.SelectedIndex > -1)
                comboStoki.Enabled = true;
        }
        /// <summary>
        /// A Yes answer opens a second sale form and keeps this one open. A No answer asks again
        /// and, if confirmed, opens the new form and closes this one. Declining the second question
        /// does nothing.
        /// </summary>
        private void newSaleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("Искате ли текущата продажба да остане отворена?", "Нордекс Системи", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The flag is set before the new form is constructed, so it is already in
                    // place while that form is built.
                    GlobalVars.Prodajbi.nova = true;
                    ProdajbaForm prForm = new ProdajbaForm();
                    prForm.Show();

                    // The new form copies the maximized state, so switching forms keeps the same
                    // layout.
                    if (this.WindowState == FormWindowState.Maximized)
                        prForm.WindowState = FormWindowState.Maximized;

                    GlobalVars.mainVars.pokajiMain = false;
                }
                else
                {
                    if (MessageBox.Show("Сигурни ли сте, че искате да заредите нова продажба? Всяка незаписана информация по текущата ще се изтрие!", "Нордекс Системи", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        GlobalVars.Prodajbi.nova = true;
                        ProdajbaForm prForm = new ProdajbaForm();
                        prForm.Show();

                        if (this.WindowState == FormWindowState.Maximized)
                            prForm.WindowState = FormWindowState.Maximized;

                        GlobalVars.mainVars.pokajiMain = false;
                        // This form closes only after the new one is shown, so the application
                        // always has a visible sale window.
                        this.Close();
                    }
                }
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Нордекс ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// After confirmation this opens the sales lookup; the current form stays open.
        /// </summary>
        private void loadSaleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("Сигурни ли сте, че искате да заредите нова продажба? Всяка незаписана информация по текущата ще се изтрие!", "Нордекс Системи", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    SpravkaProdajbi spravkaProd = new SpravkaProdajbi();
                    spravkaProd.Show();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Нордекс ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Picks the invoice form for the sale in `textNomer`. The outer test counts kind '2'
        /// invoices on the account (`smetki`) shared by this sale and an offer. With none, a sale
        /// that has no live kind '1' invoice gets a new invoice through `ProdFaktInfForm`.
        /// Otherwise the rights check decides between editing and viewing the totals. When a kind
        /// '2' invoice exists, the sale must have `platena` = 1 before any form opens.
        /// </summary>
        private void IzdFakturaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (DataManip.SelectInt("select count(*) from fakturi f, oferti o, prodajbi p, smetki s where o.smetki_fk = s.pk and p.smetki_fk = s.pk and f.smetki_fk = s.pk and p.pk = '" + textNomer.Text.Replace("'", "''") + "' and f.fakturi_vid_fk = '2'") == 0)
                {
                    if (DataManip.SelectInt("select count(*) from fakturi f, smetki s, prodajbi p where f.smetki_fk = s.pk and p.smetki_fk = s.pk and p.pk = '" + textNomer.Text.Replace("'", "''") + "' and f.is_del = '0'and f.fakturi_vid_fk = '1'") == 0)
                    {
                        GlobalVars.ProdFaktura.staraFakt = false;
                        // `Convert.ToInt64` throws on non-numeric text, and the outer catch
                        // reports it.
                        GlobalVars.ProdFaktura.prodPK = Convert.ToInt64(textNomer.Text);

                        ProdFaktInfForm fInf = new ProdFaktInfForm();
                        fInf.Show();
                    }
                    else
                    {
                        // An empty string from `checkPrava` is treated as permission granted; any
                        // other value sends the user straight to the totals form.
                        string Forbidden = checkPrava("7R3P1");
                        DialogResult Result;

                        if (Forbidden == "")
                        {
                            Result = MessageBox.Show("Желаете ли да направите промяна по вече съществуващата фактура за тази продажба? ", "Нордекс Системи", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                            // Answering No shows the totals of the existing invoice without
                            // marking it as an old invoice being edited.
                            if (Result == DialogResult.No)
                            {
                                GlobalVars.ProdFaktura.prodPK = Convert.ToInt64(textNomer.Text);
                                // This lookup does not filter on invoice kind, so `first 1`
                                // returns one non-deleted invoice on the sale's account, whatever
                                // its kind.
                                GlobalVars.ProdFaktura.faktPK = DataManip.SelectInt64("select first 1 f.pk from fakturi f, smetki s, prodajbi p where f.smetki_fk = s.pk and p.smetki_fk = s.pk and f.is_del = '0' and p.pk = '" + textNomer.Text.Replace("'", "''") + "'");
                                GlobalVars.ProdFaktura.staraFakt = false;
                                ProdFaktTotalForm fForm = new ProdFaktTotalForm();
                                fForm.Show();
                            }
                            else
                            {
                                GlobalVars.ProdFaktura.prodPK = Convert.ToInt64(textNomer.Text);
                                GlobalVars.ProdFaktura.faktPK = DataManip.SelectInt64("select first 1 f.pk from fakturi f, prodajbi pr where pr.smetki_fk = f.smetki_fk and pr.pk = '" + textNomer.Text.Replace("'", "''") + "' and f.is_del = 0 and pr.is_del = 0 ");
                                // `staraFakt` = true together with `kontr` sends the info form
                                // into editing the existing invoice for the selected counterparty.
                                GlobalVars.ProdFaktura.staraFakt = true;
                                GlobalVars.ProdFaktura.kontr = DataManip.ConvertPK.StringToPK(comboKontragent.Text);

                                ProdFaktInfForm fInf = new ProdFaktInfForm();
                                fInf.Show();
                            }
                        }
                        else
                        {
                            // Without the right, the existing invoice is opened only in the totals
                            // form, still flagged as an old invoice.
                            GlobalVars.ProdFaktura.prodPK = Convert.ToInt64(textNomer.Text);
                            GlobalVars.ProdFaktura.faktPK = DataManip.SelectInt64("select first 1 f.pk from fakturi f, prodajbi pr where pr.smetki_fk = f.smetki_fk and pr.pk = '" + textNomer.Text.Replace("'", "''") + "' and f.is_del = 0 and pr.is_del = 0 ");
                            GlobalVars.ProdFaktura.staraFakt = true;
                            GlobalVars.ProdFaktura.kontr = DataManip.ConvertPK.StringToPK(comboKontragent.Text);

                            ProdFaktTotalForm fForm = new ProdFaktTotalForm();
                            fForm.Show();
                        }
                    }
                }
                else
                {
                    if (DataManip.SelectInt("select count(*) from fakturi f, smetki s, prodajbi p where f.smetki_fk = s.pk and p.smetki_fk = s.pk and p.pk = '" + textNomer.Text.Replace("'", "''") + "' and f.is_del = '0' and f.fakturi_vid_fk = '1'") == 0)
                    {
                        // A new invoice is allowed only when `platena` equals 1; any other value
                        // shows the "not fully paid" message.
                        if (DataManip.SelectInt16("select platena from prodajbi where pk = '" + textNomer.Text.Replace("'", "''") + "'") == 1)
                        {
                            GlobalVars.ProdFaktura.prodPK = Convert.ToInt64(textNomer.Text);
                            GlobalVars.ProdFaktura.staraFakt = false;

                            ProdFaktInfForm fInf = new ProdFaktInfForm();
                            fInf.Show();
                        }
                        else
                        {
                            MessageBox.Show("Не е платена цялата сума по продажбата. Не може да се издаде фактура.", "Нордекс Системи", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    else
                    {
                        if (DataManip.SelectInt16("select platena from prodajbi where pk = '" + textNomer.Text.Replace("'", "''") + "'") == 1)
                        {
                            GlobalVars.ProdFaktura.prodPK = Convert.ToInt64(textNomer.Text);
                            // Unlike the lookups above, this one is limited to kind '1' invoices.
                            GlobalVars.ProdFaktura.faktPK = DataManip.SelectInt64("select first 1 f.pk from fakturi f, smetki s, prodajbi p where f.smetki_fk = s.pk and p.smetki_fk = s.pk and f.is_del = '0' and f.fakturi_vid_fk = '1' and p.pk = '" + textNomer.Text.Replace("'", "''") + "'");
                            ProdFaktTotalForm fForm = new ProdFaktTotalForm();
                            fForm.Show();
                        }
                        else
                        {
                            MessageBox.Show("Не е платена цялата сума по продажбата. Не може да се издаде фактура.", "Нордекс Системи", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }
                // `prodPK` is set again after every path that did not throw, including those that
                // only showed the unpaid message.
                GlobalVars.ProdFaktura.prodPK = Convert.ToInt64(textNomer.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Нордекс ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void doneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The question is asked first, and `zapazena` is checked only after Yes. An
                // unsaved sale is left unchanged with no further message.
                if (MessageBox.Show("Сигурни ли сте, че искате да приключите продажбата?", "Нордекс Системи", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes && zapazena)
                {
                    // Only a sale with `platena` = 1 can be marked done.
                    if (DataManip.SelectInt16("select platena from prodajbi where pk = '" + textNomer.Text.Replace("'", "''") + "'") == 1)
                    {
                        DataManip.EditRecord("update prodajbi set prikliuchena = '1' where pk = '" + textNomer.Text.Replace("'", "''") + "'");
                        // Called with true after `prikliuchena` is set to '1'; the undone handler
                        // pairs '0' with false.
                        unLockProdajba(true);
                        labelDone.Text = "Приключена";
                        labelDone.ForeColor = Color.DarkRed;
                    }
                    else MessageBox.Show("Продажбата не е платена. Не можете да приключите неплатена продажба.", "Нордекс Системи", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Нордекс ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void undoneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("Желаете ли да отключите продажбата?", "Нордекс Системи", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Reopening has no paid or saved check, unlike closing.
                    DataManip.EditRecord("update prodajbi set prikliuchena = '0' where pk = '" + textNomer.Text.Replace("'", "''") + "'");
                    unLockProdajba(false);
                    labelDone.Text = "Неприключена";
                    labelDone.ForeColor = Color.DarkGreen;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Нордекс ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
