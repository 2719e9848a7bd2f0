/*
 * Button, combo-box and menu handlers for this form read and update the dostavki row whose key is
 * the number typed in textNomer. SelectScalar runs one-parameter lookups on the shared ODBC
 * Command, while the rest of the SQL goes through DataManip. Paying fills GlobalVars.Dostavki,
 * opens DostavkaPlashtaForm and disables this form. Closing the record needs platena = 1 and sets
 * prikliuchena, and unLockProdajba switches the form to match. comboStoki is enabled once all five
 * combo boxes have a selection, and choosing a comboMagazin entry reloads comboRabMqsto.
 */
using System;
using System.Data;
using System.Drawing;
using System.Management;
using System.Windows.Forms;

namespace EvteLin
{
    public partial class DostavkaForm : Form
    {
        /// <summary>
        /// Runs sql with one positional ? marker bound to value and returns the first column of the
        /// first row, which callers convert. The connection is opened only if it is closed, and
        /// closed in finally even when ExecuteScalar throws. Parameters are cleared before and
        /// after, so leftovers from other queries on the shared Command never bind here.
        /// </summary>
        private object SelectScalar(string sql, object value)
        {
            if (Command.Connection.State == ConnectionState.Closed)
                Command.Connection.Open();
            try
            {
                Command.CommandText = sql;
                Command.Parameters.Clear();
                Command.Parameters.AddWithValue("value", value);
                return Command.ExecuteScalar();
            }
            finally
            {
                Command.Parameters.Clear();
                if (Command.Connection.State == ConnectionState.Open)
                    Command.Connection.Close();
            }
        }

        private void buttonPay_Click(object sender, EventArgs e)
        {
            try
            {
                // zapazena is tested first, so the form is not queried before it has been saved. A
                // non-numeric textNomer makes Convert.ToInt64 throw FormatException, which the
                // catch below shows in a message box.
                if (zapazena && DataManip.SelectInt16("select platena from dostavki where pk = '" + Convert.ToInt64(textNomer.Text) + "'") == 0)
                {
                    DostavkaPlashtaForm dPF = new DostavkaPlashtaForm(this);
                    // These GlobalVars.Dostavki values are set after dPF is constructed but before
                    // dPF.Show is called.
                    GlobalVars.Dostavki.dostPK = Convert.ToInt64(textNomer.Text);
                    // The registration number is the text before the first ". ", so "12. Central"
                    // gives "12". If the text has no ". ", IndexOf returns -1 and Substring throws
                    // ArgumentOutOfRangeException, which ends in the catch.
                    GlobalVars.Dostavki.magaziniFK = Convert.ToInt64(SelectScalar("select pk from magazini where reg_number = ?", comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". "))));
                    // The currency key is found by matching the whole comboObshtoValuta text
                    // against valuti.iniciali.
                    GlobalVars.Dostavki.valuta = Convert.ToInt64(SelectScalar("select pk from valuti where iniciali = ?", comboObshtoValuta.Text));
                    GlobalVars.Dostavki.smetka = DataManip.SelectDouble("select smetka_dds from dostavki where pk = '" + GlobalVars.Dostavki.dostPK + "'");
                    GlobalVars.Dostavki.smetki_fk = DataManip.SelectInt64("select smetki_fk from dostavki where pk = '" + GlobalVars.Dostavki.dostPK + "'");
                    dPF.Show();
                    // This form stays disabled while the payment form is open; dPF receives a
                    // reference to this form through its constructor.
                    this.Enabled = false;
                }
                else if(!zapazena)
                {
                    MessageBox.Show("Нужно е да запазите доставката преди да направите плащане.", "Велира Системи", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show("Цялата сума по доставката вече е платена.", "Велира Системи", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Велира ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void comboMagazin_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The same five-selection check appears in the Slujitel and Sklad handlers. It
                // only ever enables comboStoki and never disables it.
                if (comboKontragent.SelectedIndex > -1 && comboMagazin.SelectedIndex > -1 && comboSlujitel.SelectedIndex > -1 && comboSklad.SelectedIndex > -1 && comboRabMqsto.SelectedIndex > -1)
                {
                    comboStoki.Enabled = true;
                }

                if (comboMagazin.SelectedIndex > -1)
                {
                    // Clearing the items resets comboRabMqsto's selection, so work places from the
                    // previously chosen store do not remain.
                    comboRabMqsto.Items.Clear();

                    if (Command.Connection.State == ConnectionState.Closed)
                        Command.Connection.Open();
                    // Each item is built as "reg_number. rab_mqsto_nomer" from rabotni_mesta rows
                    // of the chosen store that have is_del = '0'.
                    Command.CommandText = "select reg_number||'. '||rab_mqsto_nomer ime from rabotni_mesta where magazini_fk = (select pk from magazini where reg_number = ?) and is_del = '0'";
                    Command.Parameters.Clear();
                    // The text is cut at the first '.', so "12. Central" gives "12"; with no '.',
                    // Substring throws and the catch reports it.
                    Command.Parameters.AddWithValue("reg_number", comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf('.')));
                    System.Data.Odbc.OdbcDataReader dataReader = Command.ExecuteReader();
                    Command.Parameters.Clear();
                    while (dataReader.Read())
                    {
                        // The string cast throws if ime comes back as DBNull, and the catch below
                        // shows that error.
                        comboRabMqsto.Items.Add((string)dataReader["ime"]);
                    }
                    if (Command.Connection.State == ConnectionState.Open)
                        Command.Connection.Close();
                    dataReader.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Велира ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }

        private void comboSlujitel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboKontragent.SelectedIndex > -1 && comboMagazin.SelectedIndex > -1 && comboSlujitel.SelectedIndex > -1 && comboSklad.SelectedIndex > -1 && comboRabMqsto.SelectedIndex > -1)
                comboStoki.Enabled = true;
        }

        private void comboSklad_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboKontragent.SelectedIndex > -1 && comboMagazin.SelectedIndex > -1 && comboSlujitel.SelectedIndex > -1 && comboSklad.SelectedIndex > -1 && comboRabMqsto.SelectedIndex > -1)
                comboStoki.Enabled = true;
        }

        /// <summary>
        /// After confirmation, a fresh DostavkaForm is opened with GlobalVars.Dostavki.nova set to
        /// true. It copies the maximized state, and then this form is closed.
        /// </summary>
        private void newSaleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("Сигурни ли сте, че искате да заредите нова доставка? Всяка незаписана информация по текущата ще се изтрие!", "Велира Системи", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    GlobalVars.mainVars.pokajiMain = false;
                    GlobalVars.Dostavki.nova = true;
                    DostavkaForm dF = new DostavkaForm();
                    dF.Show();

                    if (this.WindowState == FormWindowState.Maximized)
                        dF.WindowState = FormWindowState.Maximized;
                    GlobalVars.mainVars.pokajiMain = false;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Велира ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// After confirmation, SpravkaProdajbi is opened and this form is left open.
        /// </summary>
        private void loadSaleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("Сигурни ли сте, че искате да заредите нова доставка? Всяка незаписана информация по текущата ще се изтрие!", "Велира Системи", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    SpravkaProdajbi sP = new SpravkaProdajbi();
                    sP.Show();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Велира ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void IzdFakturaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The current number is passed to DostSkladovaInfForm through
                // GlobalVars.DostStokova before that form is created.
                GlobalVars.DostStokova.dostavkaPK = Convert.ToInt64(textNomer.Text);
                DostSkladovaInfForm f = new DostSkladovaInfForm();
                f.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Велира ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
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
                // The confirmation is asked before zapazena is checked, so on an unsaved form
                // answering Yes does nothing.
                if (MessageBox.Show("Сигурни ли сте, че искате да приключите доставката?", "Велира Системи", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes
    && zapazena)
                {
                    long dostavkaPK = Convert.ToInt64(textNomer.Text);
                    // The record is closed only when platena equals exactly 1; any other value
                    // shows the not-paid message.
                    if (DataManip.SelectInt16("select platena from dostavki where pk = '" + dostavkaPK + "'") == 1)
                    {
                        DataManip.EditRecord("update dostavki set prikliuchena = '1' where pk = '" +
                                    dostavkaPK + "'");
                        // Passing true to unLockProdajba, together with the dark red label, marks
                        // the record as closed.
                        unLockProdajba(true);
                        labelDone.Text = "Приключена";
                        labelDone.ForeColor = Color.DarkRed;
                    }
                    else MessageBox.Show("Доставката не е платена. Не можете да приключите неплатена доставка."
                , "Велира Системи", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Велира ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void undoneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Reopening sets prikliuchena to '0' without any paid check, and
                // unLockProdajba(false) reverses the lock done by doneToolStripMenuItem_Click.
                if (MessageBox.Show("Желаете ли да отключите доставката?", "Велира Системи", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    DataManip.EditRecord("update dostavki set prikliuchena = '0' where pk = '" +
                                    Convert.ToInt64(textNomer.Text) + "'");
                    unLockProdajba(false);
                    labelDone.Text = "Неприключена";
                    labelDone.ForeColor = Color.DarkGreen;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Велира ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

    }
}
