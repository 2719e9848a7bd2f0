/*
 * Queries invoice rows over ODBC into a read-only grid and hands a chosen row on to other forms.
 * On load, comboNachin gets an "all" entry followed by payment methods shown as "pk. name", and
 * comboKochan gets start numbers from fakturi_kochani. buttonMake_Click builds one of two queries,
 * depending on the radio buttons, binds the result and relabels the columns by position. The
 * double-click handler and the two buttons pass keys to the next form through GlobalVars static
 * fields, which they set before creating that form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.Odbc;
using System.Data;
using EvteLin;


namespace EvteLin
{
    public partial class SpravkaFakturi : Form
    {
        public SpravkaFakturi()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each click rebuilds the grid's source from scratch. Any exception from building,
        /// querying or formatting is shown in a message box and not passed on.
        /// </summary>
        private void buttonMake_Click(object sender, EventArgs e)
        {
            try
            {
                string sart = "";
                List<OdbcParameter> parametri = new List<OdbcParameter>();
                if (radioFakt.Checked)
                {
                    // Index 0 is the "Всички" entry added in Load and maps to SQL null. Any other
                    // choice sends its list position as a quoted literal (1 for the first loaded
                    // method), not the pk text shown in the item.
                    string pnachin = "null";
                    if (comboNachin.SelectedIndex > 0)
                        pnachin = "'" + Convert.ToString(comboNachin.SelectedIndex) + "'";
                    // Empty filters become the literal null. Non-empty ones become ? placeholders.
                    // ODBC binds parameters by position, not by name, so they are added in the
                    // order their placeholders appear in the text.
                    string fnom = "null";
                    string prnom = "null";

                    if (textFNomer.Text != "")
                    {
                        fnom = "?";
                        parametri.Add(new OdbcParameter("fnom", textFNomer.Text));
                    }

                    if (textPNomer.Text != "")
                    {
                        prnom = "?";
                        parametri.Add(new OdbcParameter("prnom", textPNomer.Text));
                    }

                    // dateTo is passed as the first argument and dateFrom as the second. Both are
                    // formatted day.month.four-digit-year.
                    sart = "Select * from spravka_fakturi('" + dateTo.Value.ToString("dd.MM.yyyy") + "', '" + dateFrom.Value.ToString("dd.MM.yyyy") + "', " + fnom + ", " + prnom + ", " + pnachin + ")";
                }
                else if (radioKreditni.Checked)
                {
                    // Lists only kind-3 rows whose sale and invoice both have is_del '0'. The
                    // select list yields exactly the eleven columns, in the order the header code
                    // below expects.
                    sart = "select f.nomer, f.data fakt_data, p.pk prodajba, p.data prod_data, p.\"TIME\" prod_time, k.ime kontragent, m.ime magazin, f.stoinost, f.suma_plashtane, v.iniciali valuta, np.nachin "
                        + "from prodajbi p, fakturi f, smetki s, magazini m, kontragenti k, valuti v, nachini_plashtaniq np where p.smetki_fk = s.pk and f.smetki_fk = s.pk and p.kontragenti_fk = k.pk "
                        + "and p.magazini_fk = m.pk and p.valuti_fk = v.pk and p.is_del = '0' and f.is_del = '0' and f.fakturi_vid_fk = 3 and np.pk = f.nachini_plashtane_fk ";

                    // The range is added only when from is not after to. The Text check also
                    // admits equal displayed dates whose time parts differ. A reversed range drops
                    // the date filter entirely.
                    if (dateFrom.Value <= dateTo.Value || (dateFrom.Text == dateTo.Text))
                    {
                        sart += "and (f.data between '" + dateFrom.Value.ToString("dd.MM.yyyy") + "' and '" + dateTo.Value.ToString("dd.MM.yyyy") + "') ";
                    }

                    if (textFNomer.Text != "")
                    {
                        sart += "and f.nomer = ? ";
                        parametri.Add(new OdbcParameter("fnom", textFNomer.Text));
                    }

                    if (textPNomer.Text != "")
                    {
                        sart += "and p.pk = ? ";
                        parametri.Add(new OdbcParameter("prnom", textPNomer.Text));
                    }

                }

                // Fill opens and closes the connection itself when it is closed.
                OdbcConnection conDataBase = new OdbcConnection(GlobalVars.DataBase.conStr);
                OdbcDataAdapter Da = new OdbcDataAdapter(sart, conDataBase);
                Da.SelectCommand.Parameters.AddRange(parametri.ToArray());
                DataSet ds = new DataSet();
                Da.Fill(ds);

                dataGridFakturi.DataSource = ds.Tables[0].DefaultView;

                // Headers and widths are set by index, so either query must return at least eleven
                // columns in this order. Fewer raise an exception, which is caught below.
                dataGridFakturi.Columns[0].HeaderText = "Фактура Номер";
                dataGridFakturi.Columns[0].Width = 80;
                dataGridFakturi.Columns[1].HeaderText = "Фактура Дата";
                dataGridFakturi.Columns[1].Width = 70;
                dataGridFakturi.Columns[2].HeaderText = "Продажба Номер";
                dataGridFakturi.Columns[2].Width = 85;
                dataGridFakturi.Columns[3].HeaderText = "Продажба Дата";
                dataGridFakturi.Columns[3].Width = 70;
                dataGridFakturi.Columns[4].HeaderText = "Фактура Час";
                dataGridFakturi.Columns[4].Width = 70;
                dataGridFakturi.Columns[5].HeaderText = "Контрагент";
                dataGridFakturi.Columns[5].Width = 90;
                dataGridFakturi.Columns[6].HeaderText = "Магазин";
                dataGridFakturi.Columns[6].Width = 90;
                dataGridFakturi.Columns[7].HeaderText = "Сметка";
                dataGridFakturi.Columns[7].Width = 75;
                dataGridFakturi.Columns[8].HeaderText = "Сметка с ДДС";
                dataGridFakturi.Columns[8].Width = 75;
                dataGridFakturi.Columns[9].HeaderText = "Вал.";
                dataGridFakturi.Columns[9].Width = 50;
                dataGridFakturi.Columns[10].HeaderText = "Начин на плащане";
                dataGridFakturi.Columns[10].Width = 100;

                // Only double columns are touched. Checked gives "N2", for example 1234.5 shows as
                // 1,234.50 in an English culture. An empty format restores the default display.
                // Stored values are unchanged.
                for (int i = 0; i < dataGridFakturi.Columns.Count; i++)
                {
                    if (dataGridFakturi.Columns[i].ValueType == typeof(double))
                    {
                        if (checkBoxDo2Znak.Checked)
                            dataGridFakturi.Columns[i].DefaultCellStyle.Format = "N2";
                        else
                            dataGridFakturi.Columns[i].DefaultCellStyle.Format = "";
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Норда ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The group box and grid follow the form's outer width, less fixed pixel margins, and the
        /// grid also follows its height. buttonMake stays 130 pixels from the right edge.
        /// </summary>
        private void SpravkaFakturi_SizeChanged(object sender, EventArgs e)
        {
            groupKochan.Size = new System.Drawing.Size(this.Size.Width - 22, 103);
            dataGridFakturi.Size = new System.Drawing.Size(this.Size.Width - 22, this.Size.Height - 174);
            buttonMake.Location = new System.Drawing.Point(this.Size.Width - 130, 10);
        }

        /// <summary>
        /// Reads CurrentRow rather than e.RowIndex. By the column order above, cell 2 is the sale
        /// number and cell 0 the invoice number. A null CurrentRow or a non-numeric cell throws and
        /// is reported by the catch.
        /// </summary>
        private void dataGridFakturi_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (dataGridFakturi.CurrentRow.Index > -1)
                {
                    if (MessageBox.Show("Искате ли да заредите продажба номер " + dataGridFakturi.Rows[dataGridFakturi.CurrentRow.Index].Cells[2].Value.ToString() + " към която е издадена фактура номер " + dataGridFakturi.Rows[dataGridFakturi.CurrentRow.Index].Cells[0].Value.ToString() + "?", "Норда", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                    {
                        // These globals must be set before ProdajbaForm is constructed, because
                        // the new form is created straight after.
                        GlobalVars.Prodajbi.nova = false;
                        GlobalVars.Prodajbi.staraProdPK = Convert.ToInt64(dataGridFakturi.Rows[dataGridFakturi.CurrentRow.Index].Cells[2].Value.ToString());
                        ProdajbaForm ProdajbaAdd = new ProdajbaForm();
                        ProdajbaAdd.Show();
                        GlobalVars.mainVars.pokajiMain = false;
                    }
                }
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Норда ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Finds the invoice pk by the number in cell 0 of the current row, then reads its kind.
        /// Kind 1 opens ProdFaktTotalForm with ProdFaktura.faktPK. Kind 3 copies the pk into
        /// KreditnoDebitno and looks up the sale sharing its smetki_fk. Any other kind opens
        /// nothing, yet this form still closes.
        /// </summary>
        private void buttonLoadFakt_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridFakturi.Rows.Count > 0)
                {
                    GlobalVars.ProdFaktura.faktPK = DataManip.SelectInt64("select f.pk from fakturi f where f.nomer = '" + dataGridFakturi.Rows[dataGridFakturi.CurrentRow.Index].Cells[0].Value.ToString() + "'");
                    long vid = DataManip.SelectInt64("select fakturi_vid_fk from fakturi where pk = " + GlobalVars.ProdFaktura.faktPK);

                    if (vid == 1)
                    {
                        ProdFaktTotalForm ProdFaktAddTotal = new ProdFaktTotalForm();
                        ProdFaktAddTotal.Show();
                    }
                    else if (vid == 3)
                    {
                        GlobalVars.KreditnoDebitno.faktPK = GlobalVars.ProdFaktura.faktPK;
                        GlobalVars.KreditnoDebitno.prodPK = DataManip.SelectInt64("select p.pk from prodajbi p, fakturi f where f.smetki_fk = p.smetki_fk and f.pk = " + GlobalVars.KreditnoDebitno.faktPK);
                        KreditnoIzvForm KrIzvForm = new KreditnoIzvForm();
                        KrIzvForm.Show();
                    }
                    // Runs only when no exception occurred, so a failed lookup leaves the form
                    // open with the error shown.
                    this.Close();
                }
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Норда ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Does nothing until a start number is selected. The combo text is passed to the new form
        /// before this one closes.
        /// </summary>
        private void buttonKreditno_Click(object sender, EventArgs e)
        {
            if (comboKochan.SelectedIndex > -1)
            {
                KreditnoIzvInfForm KredInfFrom = new KreditnoIzvInfForm(comboKochan.Text);
                KredInfFrom.Show();
                this.Close();
            }
        }

        /// <summary>
        /// "Всички" is added first and selected, so the loaded methods start at index 1, which
        /// buttonMake_Click relies on. The reader casts pk to int and nachin to string. A column of
        /// another type or a null value throws: comboNachin stays partly filled and comboKochan
        /// stays empty.
        /// </summary>
        private void SpravkaFakturi_Load(object sender, EventArgs e)
        {
            try
            {
                OdbcConnection conDataBase = new OdbcConnection(GlobalVars.DataBase.conStr);
                OdbcCommand cmdDataBase = new OdbcCommand("select pk pk, nachin nachin from nachini_plashtaniq", conDataBase);
                cmdDataBase.Connection.Open();
                OdbcDataReader myReader;
                myReader = cmdDataBase.ExecuteReader();

                comboNachin.Items.Add("Всички");
                comboNachin.SelectedIndex = 0;
                while (myReader.Read())
                    comboNachin.Items.Add(((int)myReader["pk"]).ToString() + ". " + ((string)myReader["nachin"]));

                // start_nomer is cast to varchar(10), so comboKochan holds text, and that text is
                // what buttonKreditno_Click passes on.
                string[] cki = DataManip.arrString("select cast(fk.start_nomer as varchar(10)) as kochan from fakturi_kochani fk");

                foreach (string ck in cki)
                    comboKochan.Items.Add(ck);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Норда грешка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
