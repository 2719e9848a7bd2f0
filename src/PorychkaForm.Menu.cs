/*
 * Handles the keyboard, combo box and menu events of the order form. One text box works as a
 * command line: on Enter it sets the quantity, removes a grid row, saves, saves and pays, or looks
 * up a barcode and adds the matching product through the add button's handler. The store, employee
 * and warehouse combos gate the product combo, and the store combo also reloads workstations
 * through the shared ODBC Command. Payment, invoicing and the done and undone menu items all key
 * on the order number in textNomer and on the zapazena flag. They pass values to other forms
 * through GlobalVars before showing them.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;

namespace EvteLin
{
    public partial class PorychkaForm : Form
    {
		/// <summary>
		/// Doubles every single quote so the value can sit inside a quoted SQL literal, and turns
		/// null into an empty string; for example O'Brien becomes O''Brien.
		/// </summary>
		private static string EscapeSql(string value)
		{
			return value == null ? "" : value.Replace("'", "''");
		}

		////////////////////////////////////////////////SELECT PRODUCTS///////////////////////
		private void textBox1_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
            try
            {
                // Commands run only on Enter and only once a counterparty is chosen; any other key
                // reaches the text box unchanged.
                if (e.KeyChar == '\r' && comboKontragent.SelectedIndex > -1)
                {
                    // A leading x presets the quantity for the next scanned product: typing x5
                    // puts 5 in textKolichestvo and clears the input, so the next barcode is added
                    // with quantity 5.
                    if (textBox1.Text != "" && textBox1.Text.Substring(0, 1) == "x")
                    {
                        textKolichestvo.Text = textBox1.Text.Substring(1);
                        textBox1.Text = "";
                    }
                    else if (textBox1.Text.StartsWith("--", StringComparison.Ordinal) && RegExChecks.isStrInteger(textBox1.Text.Substring(2)) && Convert.ToInt32(textBox1.Text.Substring(2)) <= dataGridView.Rows.Count)
                    {
                        // --N removes row N, counted from 1: --3 makes the first cell of row index
                        // 2 current, and the remove handler acts on that current cell. An N of 0
                        // passes the guard but gives index -1, and the exception is reported by
                        // the catch below.
                        dataGridView.CurrentCell = dataGridView.Rows[Convert.ToInt32(textBox1.Text.Substring(2)) - 1].Cells[0];
                        buttonRemove_Click(null, null);
                    }
                    else if (textBox1.Text.StartsWith("++", StringComparison.Ordinal))
                    {
                        // ++ saves the order.
                        buttonSave_Click(null, null);
                    }
                    else if (textBox1.Text.StartsWith("**", StringComparison.Ordinal))
                    {
                        // ** pays, saving first when the order is not yet saved, because
                        // buttonPay_Click only opens payment for a saved order.
                        if(!zapazena)
                            buttonSave_Click(null, null);
                        buttonPay_Click(null, null);
                    }
                    else if (textBox1.Text != "")
                    {
                        // Any other text is taken as a barcode and mapped, through the product's
                        // unit of measure, to the registration number of a non-deleted product.
                        string reg_number = DataManip.SelectString("select a.reg_number from stoki a, barkod b, stoki_merni_ed c where b.stoki_merni_ed_fk = c.pk and c.stoki_fk = a.pk and b.barkod = '" + EscapeSql(textBox1.Text) + "' and a.is_del = '0'");

                        for (int i = 0; i < comboStoki.Items.Count; i++)
                        {
                            // Combo items read as 'regNumber. name', so the text before the first
                            // '. ' is compared with the looked-up number. An item without '. '
                            // makes IndexOf return -1 and Substring throw, which the catch
                            // reports.
                            string regNumber = comboStoki.Items[i].ToString().Substring(0, comboStoki.Items[i].ToString().IndexOf(". "));
                            if (regNumber == reg_number)
                            {
                                comboStoki.SelectedIndex = i;
                                textBox1.Text = "";
                                // A quantity preset by an x command is kept; otherwise one unit is
                                // added.
                                if (textKolichestvo.Text == "")
                                    textKolichestvo.Text = "1";
                                buttonAdd_Click(null, null);
                                // Only the first matching item is added. If no item matches, the
                                // barcode stays in the box and nothing is added.
                                break;
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Any failure in command handling, including one thrown by the handlers called
                // above, is shown as an error box instead of escaping the key event.
                MessageBox.Show(ex.Message, "Примерна система", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}

		private void comboObshtoValuta_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			// Prices are recalculated in the newly chosen currency only when the grid already has
			// rows.
			if (dataGridView.Rows.Count > 0)
                izchisliCeni(comboObshtoValuta.Text);
		}

		private void buttonPay_Click(System.Object sender, System.EventArgs e)
		{
            try
            {
                // The payment form opens only for a saved order whose platena flag in porychki is
                // 0.
                if (zapazena && DataManip.SelectInt16("select platena from porychki where pk = '" + EscapeSql(textNomer.Text) + "'")==0)
                {
                    PorychkaPlashtaForm porychkaPlashtaForm = new PorychkaPlashtaForm(this);
                    // The order key, the store key (looked up from the text before '. ' in the
                    // store combo), the currency key, the order's smetka_dds amount and its
                    // account key are all placed in GlobalVars.Porychki before the payment form is
                    // shown.
                    GlobalVars.Porychki.PorPK = Convert.ToInt64(textNomer.Text);
                    GlobalVars.Porychki.magaziniFK = DataManip.SelectInt64("select pk from magazini where reg_number = '" + EscapeSql(comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". "))) + "'");
                    GlobalVars.Porychki.valuta = DataManip.SelectInt64("select pk from valuti where iniciali ='" + EscapeSql(comboObshtoValuta.Text) + "'");
                    GlobalVars.Porychki.smetka = DataManip.SelectDouble("select smetka_dds from porychki where pk = '" + EscapeSql(textNomer.Text) + "'");
                    GlobalVars.Porychki.smetki_fk = DataManip.SelectInt64("select smetki_fk from porychki where pk = '" + EscapeSql(textNomer.Text) + "'");
                    porychkaPlashtaForm.Show();
                    // This form is disabled while the payment form is shown; the payment form was
                    // given this form in its constructor.
                    this.Enabled = false;
                }
                else if (!zapazena)
                {
                    MessageBox.Show("Нужно е да запазите поръчката преди да направите плащане.", "Примерна фирма", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("Цялата сума по поръчката вече е платена.", "Примерна фирма", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Примерна система", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}

		private void comboMagazin_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
            try
            {
                // Products become selectable only when counterparty, store, employee, warehouse
                // and workstation are all chosen. The workstation list is always reloaded for
                // the selected store.
                if (comboKontragent.SelectedIndex > -1 && comboMagazin.SelectedIndex > -1 && comboSlujitel.SelectedIndex > -1 && comboSklad.SelectedIndex > -1 && comboRabMqsto.SelectedIndex > -1)
                {
                    comboStoki.Enabled = true;
                }
                {
                    // Items are cleared before reading, so stations of a previously chosen store
                    // do not remain.
                    comboRabMqsto.Items.Clear();
                    // The shared Command's connection is opened only when it is closed, and closed
                    // again after reading.
                    if (Command.Connection.State == System.Data.ConnectionState.Closed)
                        Command.Connection.Open();
                    // The store's registration number is the combo text before its first period,
                    // and each row comes back as 'regNumber. stationNumber' through the ||
                    // concatenation.
                    Command.CommandText = "select reg_number||'. '||rab_mqsto_nomer ime from rabotni_mesta where magazini_fk = (select pk from magazini where reg_number = '" + EscapeSql(comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf('.'))) + "')";
                    System.Data.Odbc.OdbcDataReader reader = Command.ExecuteReader();
                    while (reader.Read())
                    {
                        comboRabMqsto.Items.Add((string)reader["ime"]);
                    }
                    if (Command.Connection.State == System.Data.ConnectionState.Open)
                        Command.Connection.Close();

                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Примерна система", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}

		private void comboSlujitel_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
            // Same five-combo check as in the store handler; these handlers only ever enable
            // product selection and never disable it.
            if (comboKontragent.SelectedIndex > -1 && comboMagazin.SelectedIndex > -1 && comboSlujitel.SelectedIndex > -1 && comboSklad.SelectedIndex > -1 && comboRabMqsto.SelectedIndex > -1)
				comboStoki.Enabled = true;	
		}

		private void comboSklad_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
            if (comboKontragent.SelectedIndex > -1 && comboMagazin.SelectedIndex > -1 && comboSlujitel.SelectedIndex > -1 && comboSklad.SelectedIndex > -1 && comboRabMqsto.SelectedIndex > -1)
				comboStoki.Enabled = true;	
		}

        private void newSaleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // On Yes, a fresh PorychkaForm opens with GlobalVars.Porychki.nova set and keeps
                // this form's maximized state, and then this form closes.
                DialogResult result = MessageBox.Show("Сигурни ли сте, че искате да заредите нова поръчка? Всяка незаписана информация по текущата ще се изтрие!", "Примерна фирма", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    GlobalVars.Porychki.nova = true;
                    PorychkaForm newPorychkaForm = new PorychkaForm();
                    newPorychkaForm.Show();
                    if(this.WindowState == FormWindowState.Maximized)
                        newPorychkaForm.WindowState = FormWindowState.Maximized;
                    // Set to false before Close, in the same way as in
                    // loadSaleToolStripMenuItem_Click.
                    GlobalVars.mainVars.pokajiMain = false;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Примерна система", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void loadSaleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult result = MessageBox.Show("Сигурни ли сте, че искате да заредите съществуваща доставка? Всяка незаписана информация по текущата ще се изтрие!", "Примерна фирма", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    // Sets GlobalVars.Oferti.nova rather than the Porychki flag, then opens
                    // SpravkaPorychki in place of this form.
                    GlobalVars.Oferti.nova = true;
                    SpravkaPorychki spravkaPorychki = new SpravkaPorychki();
                    spravkaPorychki.Show();
                    GlobalVars.mainVars.pokajiMain = false;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Примерна система", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void IzdFakturaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Checks whether a non-deleted invoice already exists for the order's account. If
                // none exists, the invoice details form opens to issue one. Otherwise the existing
                // invoice is shown, for the delivery made from the order (on the same account). Both
                // paths require a saved order.
                if (DataManip.SelectInt("select count(*) from fakturi where smetki_fk = (select smetki_fk from porychki where pk ='" + EscapeSql(textNomer.Text) + "') and is_del = '0'") == 0)
                {
                    // The order number in textNomer is converted and passed on, so this branch
                    // needs a saved order.
                    if(zapazena)
                    {
                        // The invoice-details path passes the order through GlobalVars.Porychki.
                        // The existing-invoice path passes the delivery through
                        // GlobalVars.DostFaktura.
                        GlobalVars.Porychki.PorPK = Convert.ToInt64(textNomer.Text);
                        DostFaktInfForm porychkaFakturaInfForm = new DostFaktInfForm();
                        porychkaFakturaInfForm.Show();
                    }
                    else
                    {
                        MessageBox.Show("Не можете да издадете фактура по незапазена продажба.", "Примерна фирма", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    if(zapazena)
                    {
                        // Takes the lowest non-deleted delivery key that shares the order's
                        // account. Coalesce turns no match into 0, and dostPK then holds 0.
                        GlobalVars.DostFaktura.dostPK = DataManip.SelectInt64("select coalesce(min(d.pk), 0) from dostavki d, porychki p where d.smetki_fk = p.smetki_fk and d.is_del = '0' and p.pk = '" + EscapeSql(textNomer.Text) + "'");
                        DostFaktForm porychkaFakturaForm = new DostFaktForm();
                        porychkaFakturaForm.Show();
                    }
                    else
                    {
                        MessageBox.Show("Не можете да издадете фактура по незапазена продажба.", "Примерна фирма", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Примерна система", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Closes without the confirmation prompt that the new and load items show.
            this.Close();
        }

        private void doneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult result = MessageBox.Show("Сигурни ли сте, че искате да приключите поръчката?", "Примерна фирма", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // An unsaved order is left unchanged, even after Yes.
                if (result == DialogResult.Yes && zapazena)
                {
                    // Only a fully paid order, with platena of 1, is set to prikliuchena = '1'.
                    // unLockProdajba is then called with true, and the label shows the done state
                    // in dark red.
                    if (DataManip.SelectInt16("select platena from porychki where pk = '" + EscapeSql(textNomer.Text) + "'") == 1)
                    {
                        DataManip.EditRecord("update porychki set prikliuchena = '1' where pk = '" + EscapeSql(textNomer.Text) + "'");
                        unLockProdajba(true);
                        labelDone.Text = "Приключена";
						labelDone.ForeColor = Color.DarkRed;
                    }
                    else
                        MessageBox.Show("Доставката не е платена. Не можете да приключите неплатена доставка.", "Примерна фирма", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Примерна система", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void undoneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult result = MessageBox.Show("Желаете ли да отключите поръчката?", "Примерна фирма", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    // Unlike closing, reopening checks neither zapazena nor platena. It resets
                    // prikliuchena to '0', calls unLockProdajba(false) and shows the open state in
                    // dark green.
                    DataManip.EditRecord("update porychki set prikliuchena = '0' where pk = '" + EscapeSql(textNomer.Text) + "'");
                    unLockProdajba(false);
                    labelDone.Text = "Неприключена";
					labelDone.ForeColor = Color.DarkGreen;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Примерна система", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
	}
}
