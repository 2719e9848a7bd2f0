/*
 * Builds a VAT balance report from user-chosen document types and a date range. On load, the form
 * sets the date pickers to a day.month.year text format and fills the expense-type list. On each
 * button click, it assembles one SELECT per enabled document type, joins them with UNION ALL, and
 * shows the rows in the upper grid. It then wraps that same SQL as a subquery to show per-currency
 * totals in the lower grid. The date pickers' text goes straight into every SQL branch, so their
 * format has to match what the database compares against.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using System.Data.Odbc;
using System.Management;

namespace EvteLin
{
    public partial class SpravkaDDSbalansForm : Form
    {
        /// <summary>
        /// Holds the detail rows of the last report; it is cleared and refilled on each click
        /// rather than replaced.
        /// </summary>
        private DataSet DS = new DataSet();

        public SpravkaDDSbalansForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the date display format before any query can read the pickers' Text, and loads the
        /// expense-type names for the optional expense filter.
        /// </summary>
        private void SpravkaDDSbalansForm_Load(object sender, EventArgs e)
        {
            try
            {
                dateTimeFrom.CustomFormat = "dd.MM.yyyy";
                dateTimeFrom.Format = DateTimePickerFormat.Custom;

                dateTimeTo.CustomFormat = "dd.MM.yyyy";
                dateTimeTo.Format = DateTimePickerFormat.Custom;

                string row;
                // Only non-deleted expense types are listed, ordered by pk, so a name's position
                // in the combo follows that ordering.
                string[] rows = DataManip.arrString("select r.ime from razhodi_vid r where r.is_del = '0' order by r.pk");

                for (int i = 0; i < rows.Length; i++)
                {
                    row = rows[i];
                    comboRazhodVid.Items.Add(row);
                }
            }
            catch (Exception err)
            {
                // Any failure while loading is reported in a message box, and the form stays open
                // with whatever was loaded so far.
                System.Windows.Forms.MessageBox.Show(err.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonMake_Click(object sender, EventArgs e)
        {
            try
            {
                // The adapter starts with empty SQL; its command text is set once the query has
                // been built, and Fill opens and closes the connection as needed.
                OdbcConnection kon = new OdbcConnection(GlobalVars.DataBase.conStr);
                OdbcDataAdapter da = new OdbcDataAdapter("", kon);
                string prodajbiStr = "";
                string delivStr = "";
                string ofertiStr = "";
                string porychkiStr = "";
                string vryshtStr = "";
                string razhodiStr = "";

                // With none of these five categories checked there is nothing to query, so the
                // method leaves both grids as they were.
                if (!checkProdajbi.Checked && !checkDost.Checked  && !checkOferti.Checked  && !checkPorychki.Checked && !checkRazhodi.Checked) return;

                if (checkProdajbi.Checked)
                {
                    string whereProdajbi = "";
                    // With the invoice filter on, the sales branch reads invoices instead of
                    // sales, producing one summed row per invoice from its line items. The tax
                    // column is computed as total with tax minus total without.
                    if (checkProdFakt.Checked)  // ако има изискване да има фактури към тях
                    {
                        whereProdajbi = " where f.is_del = '0' and f.data >= '" + dateTimeFrom.Text + "' and f.data <= '" + dateTimeTo.Text + "' ";
                        prodajbiStr = "select f.nomer dokument, f.data, '' vreme, sum(fl.cena_to) smetka, sum(fl.cena_dds_to) smetka_dds, (sum(fl.cena_dds_to) - sum(fl.cena_to)) dds, 'лв.' valuta, 'Да' text_bg from fakturi f, fakturi_list fl ";
                        whereProdajbi += "and fl.fakturi_fk = f.pk ";
                        // Sales are reached through the shared smetki row only when a later filter
                        // needs sales columns; without this join, p would be undefined in those
                        // conditions.
                        if (checkProdFisc.Checked || checkProdPlat.Checked)
                        {
                            prodajbiStr += ", smetki s, prodajbi p";
                            whereProdajbi += "and f.smetki_fk = s.pk and p.smetki_fk = s.pk ";
                        }
                    }
                    else
                    {
                        whereProdajbi = " where p.is_del = '0' and p.valuti_fk = v.pk and p.platena = yn.pk and p.data >= '" + dateTimeFrom.Text + "' and p.data <= '" + dateTimeTo.Text + "' ";
                        prodajbiStr = "select 'Продажба' dokument, p.data, p.\"TIME\" vreme, p.smetka, p.smetka_dds, p.\"DANYCHNA_OSNOVA\" dds, v.iniciali valuta, yn.text_bg from prodajbi p, valuti v, yes_no yn";
                    }

                    if (checkProdFisc.Checked)
                    {
                        // On the plain sales path smetki is not joined yet. The Contains check
                        // avoids joining it twice when the invoice path already added it.
                        if (!prodajbiStr.Contains("smetki s")) // ако липсват сметките до фактурите,трябва да ги добави
                        {
                            prodajbiStr += ", smetki s";
                            whereProdajbi += "and p.smetki_fk = s.pk ";
                        }
                        prodajbiStr += ", plashtaniq pl, kasovi_bonove fb";
                        // Requires a payment on the same account that has at least one cash
                        // receipt linked to it.
                        whereProdajbi += " and p.smetki_fk = pl.smetki_fk and fb.plashtaniq_fk = pl.pk ";
                    }

                    if (checkProdPlat.Checked)
                    {
                        whereProdajbi += "and p.platena = '1' ";
                    }

                    prodajbiStr += whereProdajbi;
                    // Only the invoice path aggregates, so only it needs the GROUP BY; it groups
                    // on the select aliases of the non-summed columns.
                    if (checkProdFakt.Checked) prodajbiStr += "group by dokument, data, vreme, valuta, text_bg ";
                    
                }

                if (checkDost.Checked)
                {
                    string whereDeliv = " where d.is_del = '0' and d.valuti_fk = v.pk and d.platena = yn.pk and d.data >= '" + dateTimeFrom.Text + "' and d.data <= '" + dateTimeTo.Text + "' ";
                    // Delivery amounts are negated so they subtract from the totals; a delivery
                    // with smetka 50 shows as -50.
                    delivStr = "select 'Доставка' dokument, d.data, d.\"TIME\" vreme, (-d.smetka) smetka, (-d.smetka_dds) smetka_dds, (-d.\"DANYCHNA_OSNOVA\") dds, v.iniciali valuta, yn.text_bg from dostavki d, valuti v, yes_no yn";

                    if (checkDostPlat.Checked)
                    {
                        whereDeliv += "and d.platena = '1' ";
                    }
                   
                    delivStr += whereDeliv;

                }

                if (checkOferti.Checked)
                {
                    string whereOferti = " where o.is_del = '0' and o.valuti_fk = v.pk and o.platena = yn.pk and o.data >= '" + dateTimeFrom.Text + "' and o.data <= '" + dateTimeTo.Text + "' ";
                    ofertiStr = "select 'Оферта' dokument, o.data, o.\"TIME\" vreme, o.smetka, o.smetka_dds, o.\"DANYCHNA_OSNOVA\" dds, v.iniciali valuta, yn.text_bg from oferti o, valuti v, yes_no yn";

                    // Keeps only offers whose account has an invoice on it, matched through
                    // smetki.
                    if (checkOfertaFakt.Checked)  // ако има изискване да има фактури към тях
                    {
                        ofertiStr += ", smetki s, fakturi f";
                        whereOferti += "and o.smetki_fk = s.pk and f.smetki_fk = s.pk ";
                    }

                    if (checkOfertaPlat.Checked)
                    {
                        // This condition has no trailing space. That is harmless only while it is
                        // the last text appended before the clause is concatenated.
                        whereOferti += "and o.platena = '1'";
                    }

                    ofertiStr += whereOferti;
                }

                if (checkPorychki.Checked)
                {
                    string wherePorychki = " where po.is_del = '0' and po.valuti_fk = v.pk and po.platena = yn.pk and po.data >= '" + dateTimeFrom.Text + "' and po.data <= '" + dateTimeTo.Text + "' ";
                    porychkiStr = "select 'Поръчка' dokument, po.data, po.\"TIME\" vreme, po.smetka, po.smetka_dds, po.\"DANYCHNA_OSNOVA\" dds, v.iniciali valuta, yn.text_bg from porychki po, valuti v, yes_no yn";

                    if (checkPorFakt.Checked)  // ако има изискване да има фактури към тях
                    {
                        porychkiStr += ", smetki s, fakturi f";
                        wherePorychki += "and po.smetki_fk = s.pk and f.smetki_fk = s.pk ";
                    }

                    if (checkPorPlat.Checked)
                    {
                        wherePorychki += "and po.platena = '1'";
                    }

                    porychkiStr += wherePorychki;
                }

                if (checkRazhodi.Checked)
                {
                    string whereRazhodi = " where r.valuti_fk = v.pk and r.data between '" + dateTimeFrom.Text + "' and '" + dateTimeTo.Text + "' ";
                    // Expense rows derive all three figures from razmer alone. For razmer 120 this
                    // gives smetka 120/6 - 120 = -100, smetka_dds -120 and dds -20. Expense rows
                    // are always marked as paid.
                    razhodiStr = "select 'Разход' dokument, r.data, r.vreme, (r.razmer/6 - r.razmer) smetka, (-r.razmer) smetka_dds, (-r.razmer/6) dds, v.iniciali valuta, 'Да' text_bg from razhodi r, valuti v ";

                    if (comboRazhodVid.SelectedIndex > -1)
                    {
                        // The key is taken as the combo position plus one, so the first listed
                        // type filters on '1'.
                        whereRazhodi = whereRazhodi + "and r.razhodi_vid_fk = '" + (comboRazhodVid.SelectedIndex + 1) + "' ";
                    }

                    razhodiStr += whereRazhodi;
                }

               
               
                // Branches are appended in a fixed order, with UNION ALL only between non-empty
                // parts. Every branch must yield the same eight columns in the same order for the
                // union to be valid.
                string query = "";

                if (prodajbiStr.Length > 0)
                {
                    query = query + prodajbiStr + " ";
                }

                if (delivStr.Length > 0)
                {
                    if (query.Length > 0) query += " union all ";
                    query += delivStr;
                }

                if (ofertiStr.Length > 0)
                {
                    if (query.Length > 0) query += " union all ";
                    query += ofertiStr;
                }

                if (porychkiStr.Length > 0)
                {
                    if (query.Length > 0) query += " union all ";
                    query += porychkiStr;
                }

                if (razhodiStr.Length > 0)
                {
                    if (query.Length > 0) query += " union all ";
                    query += razhodiStr;
                }

                query = query ?? "";

                da.SelectCommand.CommandText = query;
                // The DataSet is cleared before Fill so earlier rows do not accumulate. The same
                // instance is also published through GlobalVars.DataTypes.DS.
                DS.Clear();
                GlobalVars.DataTypes.DS = DS;
                da.Fill(DS);
                // At least one branch was enabled past the early return, so Fill has produced a
                // first table.
                dataGridView1.DataSource = DS.Tables[0].DefaultView;


                double s = 0;
                double d = 0;
                double st = 0;

                // These indexes follow the shared select order: dokument, data, vreme, smetka,
                // smetka_dds, dds, valuta, text_bg.
                dataGridView1.Columns[0].HeaderText = "Документ";
                dataGridView1.Columns[0].Width = 70;
                dataGridView1.Columns[1].HeaderText = "Дата";
                dataGridView1.Columns[1].Width = 70;
                dataGridView1.Columns[2].HeaderText = "Час";
                dataGridView1.Columns[2].Width = 65;
                dataGridView1.Columns[3].HeaderText = "Сметка";
                dataGridView1.Columns[3].Width = 65;
                dataGridView1.Columns[4].HeaderText = "Сметка с ДДС";
                dataGridView1.Columns[4].Width = 70;
                dataGridView1.Columns[5].HeaderText = "ДДС";
                dataGridView1.Columns[5].Width = 65;
                dataGridView1.Columns[6].HeaderText = "Валута";
                dataGridView1.Columns[6].Width = 60;
                dataGridView1.Columns[7].HeaderText = "Платена";
                dataGridView1.Columns[7].Width = 65;


                // Only columns the grid types as double get two-decimal formatting when rounding
                // is checked. An empty format shows the raw value.
                for (int j = 0; j < dataGridView1.Columns.Count; j++)
                {
                    if (dataGridView1.Columns[j].ValueType == typeof(double))
                    {
                        if(checkBoxDo2Znak.Checked) dataGridView1.Columns[j].DefaultCellStyle.Format = "N2";
                        else dataGridView1.Columns[j].DefaultCellStyle.Format = "";
                    }
                }

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Each cell is converted through its string form, so a null cell in these
                    // three columns would throw here and land in the catch.
                    st += Convert.ToDouble(dataGridView1.Rows[i].Cells[3].Value.ToString());
                    s += Convert.ToDouble(dataGridView1.Rows[i].Cells[4].Value.ToString());
                    d += Convert.ToDouble(dataGridView1.Rows[i].Cells[5].Value.ToString());
                }


                // Reuses the exact union as a subquery, so the totals cover the same rows as the
                // upper grid. It yields one row per currency, since amounts in different
                // currencies are not added together.
                da.SelectCommand.CommandText = "select sum(smetka) sum_smetka, sum(smetka_dds) sum_smetka_dds, sum(dds) sum_dds, valuta from ("+ query +") group by valuta";
                DataSet ds = new DataSet();
                da.Fill(ds);
                dataGridView2.DataSource = ds.Tables[0].DefaultView;

                dataGridView2.Columns[0].HeaderText = "Сума сметки";

                dataGridView2.Columns[1].HeaderText = "Сума сметки с ДДС";

                dataGridView2.Columns[2].HeaderText = @"Баланс ДДС";
                 
                dataGridView2.Columns[3].HeaderText = "Валута";
                dataGridView2.Columns[3].Width = 70;
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Keeps the grids filling the window. At the designer height of 600, the upper grid is 339
        /// high and the lower one sits at y 483, matching the initial layout.
        /// </summary>
        private void SpravkaDDSbalansForm_SizeChanged(object sender, EventArgs e)
        {
            dataGridView1.Size = new Size(this.Width - 20, this.Height - 261);
            dataGridView2.Size = new Size(this.Width - 20, 76);
            dataGridView2.Location = new Point(2, this.Height - 117);
        }
    }


}
