/*
 * Builds a payment report from an ODBC database and shows it in dataGridView, with an optional
 * chart and a summary grid. SpravkaPlashtForm_Load fills the filter combos, and
 * comboMagazini_SelectedIndexChanged refills comboKasa for the chosen magazini row.
 * buttonMake_Click reads every filter, builds SQL text, fills the grids through the DA adapter and
 * totals the amount column into labelAllSuma. The grouped field picks between a union of one
 * SELECT per checked document checkbox and a single aggregate over prodajbi payments; each
 * grouping checkbox handler recomputes it. checkPrava narrows the rows for users who lack either
 * of two rights codes.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Drawing;
using System.Windows.Forms;


namespace EvteLin
{
    public partial class SpravkaPlashtForm : Form
    {
        /// <summary>
        /// Picks the query shape in buttonMake_Click: false builds the per-document union, true
        /// builds the grouped aggregate. Every grouping checkbox handler recomputes it from the
        /// same nine checkboxes, so it is true exactly when at least one of them is checked.
        /// </summary>
        private bool grouped = false;
        /// <summary>
        /// Accumulator for the summing loops in buttonMake_Click. Each loop adds the amount of
        /// every grid row, then resets this to 0, so nothing carries over from one report run to
        /// the next.
        /// </summary>
        private double ObhtaSuma = 0;
        /// <summary>
        /// Holds the result of the most recent checkPrava call. An empty string means the right was
        /// found; any other value is the message text, and the callers test for that non-empty case
        /// to add restrictions.
        /// </summary>
        private string allRight;

        public SpravkaPlashtForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the look of chartPlashtaniq: an embossed border skin, a top-to-bottom gradient from
        /// a light blue-grey to white, a 2-pixel solid dark blue border line and the BrightPastel
        /// palette. Only the first chart area is styled, so every setting below writes through
        /// ChartAreas[0].
        /// </summary>
        private void chartStyle()
        {
            chartPlashtaniq.BorderSkin.SkinStyle = System.Windows.Forms.DataVisualization.Charting.BorderSkinStyle.Emboss;
            chartPlashtaniq.BackColor = System.Drawing.ColorTranslator.FromHtml("#D3DFF0");
            chartPlashtaniq.BorderlineDashStyle =System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            chartPlashtaniq.Palette =System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.BrightPastel;
            chartPlashtaniq.BackSecondaryColor = Color.White;
            chartPlashtaniq.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            chartPlashtaniq.BorderlineWidth = 2;
            chartPlashtaniq.BorderlineColor = Color.FromArgb(26, 59, 105);

            // Tunes the 3D view of the first chart area with rotation 10, perspective 10 and
            // inclination 15. IsClustered false keeps series in separate rows, and WallWidth 0
            // removes the side walls.
            chartPlashtaniq.ChartAreas[0].Area3DStyle.Rotation = 10;
            chartPlashtaniq.ChartAreas[0].Area3DStyle.Perspective = 10;
            chartPlashtaniq.ChartAreas[0].Area3DStyle.Inclination = 15;
            chartPlashtaniq.ChartAreas[0].Area3DStyle.IsRightAngleAxes = false;
            chartPlashtaniq.ChartAreas[0].Area3DStyle.WallWidth = 0;
            chartPlashtaniq.ChartAreas[0].Area3DStyle.IsClustered = false;


            // Gives the Y axis line a quarter-opaque grey and hides the X grid with a transparent
            // colour. The Y major grid becomes a dashed, quarter-opaque blue, so horizontal value
            // lines stay visible while vertical lines do not.
            chartPlashtaniq.ChartAreas[0].AxisY.LineColor = Color.FromArgb(64, 64, 64, 64);
            chartPlashtaniq.ChartAreas[0].AxisX.MajorGrid.LineColor = Color.Transparent;
            chartPlashtaniq.ChartAreas[0].AxisY.MajorGrid.LineColor = Color.FromArgb(64, 64, 64, 255);
            chartPlashtaniq.ChartAreas[0].AxisY.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
        }

        /// <summary>
        /// Checks whether the current user's group holds the right with code kod. It returns an
        /// empty string when it does, and a fixed message string otherwise. Callers only compare
        /// the result with an empty string, so the message text itself is never shown by the code
        /// in this class.
        /// </summary>
        private string checkPrava(string kod)
        {
            // Counts rows that join potrebiteli (matched on GlobalVars.potrebiteli.UserPK) to its
            // group, the group to its rights links, and the links to vidove_prava rows with the
            // given kod. Only the links' is_del is tested. Any count above zero means the right is
            // present.
            if (DataManip.SelectInt("select count(*) " +
                                            "from potrebiteli_grupi pg, " +
                                            "potr_grupi_prava pgp, " +
                                            "vidove_prava vp, " +
                                            "potrebiteli p " +
                                            "where pgp.potr_grupi_fk = pg.pk " +
                                            "and pgp.vidove_prava_fk = vp.pk " +
                                            "and vp.kod = '" + kod + "' " +
                                            "and p.potr_grupi_fk = pg.pk " +
                                            "and p.pk = '" + GlobalVars.potrebiteli.UserPK + "' " +
                                            "and pgp.is_del = '0'") > 0)
            {
                return "";
            }
            else
            {
                return "Вашите права на достъп не позволяват да работите с този модул.";
            }
        }

        /// <summary>
        /// Appends a new series to chartPlashtaniq and configures it through Series[Count - 1],
        /// which is the series just added. The second argument becomes XValueMember (the category
        /// column) and the third becomes YValueMembers, so calls pass the dimension column first
        /// and the sum_suma or avg_suma column second. Columns are resolved against whatever
        /// DataSource the caller set beforehand.
        /// </summary>
        private void addChartSeries(string name, string y, string x)
        {
            chartPlashtaniq.Series.Add(name);
            chartPlashtaniq.Series[chartPlashtaniq.Series.Count - 1].XValueMember = y;
            chartPlashtaniq.Series[chartPlashtaniq.Series.Count - 1].YValueMembers = x;
            // Stacked columns put the sum and average series on top of each other in one bar per
            // category when both are added. A diagonal gradient and a silver border are applied to
            // each bar.
            chartPlashtaniq.Series[chartPlashtaniq.Series.Count - 1].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.StackedColumn;
            chartPlashtaniq.Series[chartPlashtaniq.Series.Count - 1].BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.DiagonalLeft;
            chartPlashtaniq.Series[chartPlashtaniq.Series.Count - 1].BorderColor = System.Drawing.Color.Silver;
        }

        /// <summary>
        /// Fills comboSort1, comboSort2 and comboSort3 with identical item lists, so the same index
        /// means the same sort key in each. Index 0 is the no-sort entry. The order of the items
        /// added here must match the case numbers in sortStr, because sortStr reads SelectedIndex
        /// and not the item text.
        /// </summary>
        private void addSort(bool grouped)
        {
            comboSort1.Items.Clear();
            comboSort2.Items.Clear();
            comboSort3.Items.Clear();

            comboSort1.Items.Add("Без сортировка");
            comboSort2.Items.Add("Без сортировка");
            comboSort3.Items.Add("Без сортировка");

            // Selects the no-sort entry first, so each combo has a valid selection even before the
            // remaining items are appended.
            comboSort1.SelectedIndex = 0;
            comboSort2.SelectedIndex = 0;
            comboSort3.SelectedIndex = 0;

            // Detail mode offers 12 keys in ascending/descending pairs. Indices 1–2 are data, 3–4
            // vreme, 5–6 suma, 7–8 valuta, 9–10 kasa and 11–12 magazin, which are the column
            // aliases of the union query.
            if (!grouped)
            {
                comboSort1.Items.Add("↑Дата");
                comboSort2.Items.Add("↑Дата");
                comboSort3.Items.Add("↑Дата");

                comboSort1.Items.Add("↓Дата");
                comboSort2.Items.Add("↓Дата");
                comboSort3.Items.Add("↓Дата");

                comboSort1.Items.Add("↑Час");
                comboSort2.Items.Add("↑Час");
                comboSort3.Items.Add("↑Час");

                comboSort1.Items.Add("↓Час");
                comboSort2.Items.Add("↓Час");
                comboSort3.Items.Add("↓Час");

                comboSort1.Items.Add("↑Сума");
                comboSort2.Items.Add("↑Сума");
                comboSort3.Items.Add("↑Сума");

                comboSort1.Items.Add("↓Сума");
                comboSort2.Items.Add("↓Сума");
                comboSort3.Items.Add("↓Сума");

                comboSort1.Items.Add("↑Валута");
                comboSort2.Items.Add("↑Валута");
                comboSort3.Items.Add("↑Валута");

                comboSort1.Items.Add("↓Валута");
                comboSort2.Items.Add("↓Валута");
                comboSort3.Items.Add("↓Валута");

                comboSort1.Items.Add("↑Каса");
                comboSort2.Items.Add("↑Каса");
                comboSort3.Items.Add("↑Каса");

                comboSort1.Items.Add("↓Каса");
                comboSort2.Items.Add("↓Каса");
                comboSort3.Items.Add("↓Каса");

                comboSort1.Items.Add("↑Магазин");
                comboSort2.Items.Add("↑Магазин");
                comboSort3.Items.Add("↑Магазин");

                comboSort1.Items.Add("↓Магазин");
                comboSort2.Items.Add("↓Магазин");
                comboSort3.Items.Add("↓Магазин");
            }
            else
            {
                // Grouped mode offers four entries (indices 1–4) in ascending/descending pairs for
                // the two aggregate columns.
                comboSort1.Items.Add("↑Сума платени");
                comboSort2.Items.Add("↑Сума платени");
                comboSort3.Items.Add("↑Сума платени");

                comboSort1.Items.Add("↓Сума платени");
                comboSort2.Items.Add("↓Сума платени");
                comboSort3.Items.Add("↓Сума платени");

                comboSort1.Items.Add("↑Средно платени");
                comboSort2.Items.Add("↑Средно платени");
                comboSort3.Items.Add("↑Средно платени");

                comboSort1.Items.Add("↓Средно платени");
                comboSort2.Items.Add("↓Средно платени");
                comboSort3.Items.Add("↓Средно платени");
            }
        }

        /// <summary>
        /// Turns the three sort combos into an ORDER BY clause over the union query's aliases. Each
        /// combo adds one term or nothing, and commas are placed only between terms that exist. For
        /// example, comboSort1 = 2, comboSort2 = 0 and comboSort3 = 5 gives "Order by data desc ,
        /// suma asc ".
        /// </summary>
        private string sortStr(bool grouped)
        {
            string sort = "Order by ";

            if (!grouped)
            {
                switch (comboSort1.SelectedIndex)
                {
                    case 1:
                        sort += "data asc ";
                        break;
                    case 2:
                        sort += "data desc ";
                        break;
                    case 3:
                        sort += "vreme asc ";
                        break;
                    case 4:
                        sort += "vreme desc ";
                        break;
                    case 5:
                        sort += "suma asc ";
                        break;
                    case 6:
                        sort += "suma desc ";
                        break;
                    case 7:
                        sort += "valuta asc ";
                        break;
                    case 8:
                        sort += "valuta desc ";
                        break;
                    case 9:
                        sort += "kasa asc ";
                        break;
                    case 10:
                        sort += "kasa desc ";
                        break;
                    case 11:
                        sort += "magazin asc ";
                        break;
                    case 12:
                        sort += "magazin desc ";
                        break;
                }
                // A comma is needed only when both the first and second keys produce a term. If
                // the first is at 0, the second term is written directly after "Order by ".
                if (comboSort1.SelectedIndex > 0 && comboSort2.SelectedIndex > 0) sort += ", ";

                switch (comboSort2.SelectedIndex)
                {
                    case 1:
                        sort += "data asc ";
                        break;
                    case 2:
                        sort += "data desc ";
                        break;
                    case 3:
                        sort += "vreme asc ";
                        break;
                    case 4:
                        sort += "vreme desc ";
                        break;
                    case 5:
                        sort += "suma asc ";
                        break;
                    case 6:
                        sort += "suma desc ";
                        break;
                    case 7:
                        sort += "valuta asc ";
                        break;
                    case 8:
                        sort += "valuta desc ";
                        break;
                    case 9:
                        sort += "kasa asc ";
                        break;
                    case 10:
                        sort += "kasa desc ";
                        break;
                    case 11:
                        sort += "magazin asc ";
                        break;
                    case 12:
                        sort += "magazin desc ";
                        break;
                }
                // The third term gets a comma when either earlier combo produced a term. This
                // covers the case where the first is 0, the second is set and the third is set.
                if (comboSort3.SelectedIndex > 0 && (comboSort1.SelectedIndex > 0 || comboSort2.SelectedIndex > 0)) sort += ", ";

                switch (comboSort3.SelectedIndex)
                {
                    case 1:
                        sort += "data asc ";
                        break;
                    case 2:
                        sort += "data desc ";
                        break;
                    case 3:
                        sort += "vreme asc ";
                        break;
                    case 4:
                        sort += "vreme desc ";
                        break;
                    case 5:
                        sort += "suma asc ";
                        break;
                    case 6:
                        sort += "suma desc ";
                        break;
                    case 7:
                        sort += "valuta asc ";
                        break;
                    case 8:
                        sort += "valuta desc ";
                        break;
                    case 9:
                        sort += "kasa asc ";
                        break;
                    case 10:
                        sort += "kasa desc ";
                        break;
                    case 11:
                        sort += "magazin asc ";
                        break;
                    case 12:
                        sort += "magazin desc ";
                        break;
                }
            }
            else 
            {
                switch (comboSort1.SelectedIndex)
                {
                    case 1:
                        break;
                }
            }
            // If no combo added anything the clause is still the bare prefix, so an empty string
            // is returned and the outer query gets no ORDER BY.
            if (sort == "Order by ") return ""; else return sort;
        }

        /// <summary>
        /// Prepares the form: it maximizes the window, points the con connection at the global
        /// connection string, formats the date pickers and fills every filter combo from the
        /// database. Any exception is shown in a message box and the remaining setup steps are
        /// skipped.
        /// </summary>
        private void SpravkaPlashtForm_Load(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Maximized;
            try
            {
                // com, DA and con share this connection; it must be set before the first Open
                // below.
                con.ConnectionString = GlobalVars.DataBase.conStr;

                // The dd.MM.yyyy format matters beyond display, because dateFrom.Text and
                // dateTo.Text are pasted directly into the SQL date comparisons in
                // buttonMake_Click.
                dateFrom.CustomFormat = "dd.MM.yyyy";
                dateFrom.Format = DateTimePickerFormat.Custom;
                dateTo.CustomFormat = "dd.MM.yyyy";
                dateTo.Format = DateTimePickerFormat.Custom;

                // The form starts in detail mode (grouped is false), so the sort combos get the 12
                // detail keys.
                addSort(false);
                

                // Each magazini row is listed as "reg_number. ime". Later code recovers reg_number
                // by cutting the text at the first ". ", so this format must stay in step with
                // those Substring calls.
                com.CommandText = "select reg_number, ime " +
                                    "from magazini " +
                                    "where is_del = '0'";
                com.Connection.Open();
                OdbcDataReader dr = com.ExecuteReader();
                // Index 0 of every filter combo is the all entry, and all filters test
                // SelectedIndex > 0, so index 0 means no filter. Setting SelectedIndex here raises
                // comboMagazini_SelectedIndexChanged while the connection is open. That handler
                // opens the connection only for an index above 0, so no second Open happens.
                comboMagazini.Items.Add("Всички");
                comboMagazini.SelectedIndex = 0;
                while (dr.Read())
                {
                    comboMagazini.Items.Add((string)dr["reg_number"] + ". " + (string)dr["ime"]);
                }
                dr.Close();

                com.CommandText = "select reg_number, mime, fime " +
                                    "from slujiteli " +
                                    "where is_del = '0'";
                dr = com.ExecuteReader();
                dr.Close();

                // Bank accounts are listed by their iban value alone. The report filter compares
                // bs.iban with the combo text, so no prefix parsing is needed.
                com.CommandText = "select iban " +
                                    "from bankovi_smetki " +
                                    "where is_del = '0'";
                dr = com.ExecuteReader();
                comboBankovaSmetka.Items.Add("Всички");
                comboBankovaSmetka.SelectedIndex = 0;
                while (dr.Read())
                {
                    comboBankovaSmetka.Items.Add((string)dr["iban"]);
                }
                dr.Close();

                // The database builds the "reg_number. ime" text for kontragenti, the same format
                // the counterparty filter later cuts at ". ".
                com.CommandText = "select reg_number||'. '||ime kontragent " +
                                    "from kontragenti " +
                                    "where is_del = '0'";
                dr = com.ExecuteReader();
                comboKontr.Items.Add("Всички");
                comboKontr.SelectedIndex = 0;
                while (dr.Read())
                {
                    comboKontr.Items.Add((string)dr["kontragent"]);
                }
                dr.Close();
                com.Connection.Close();

                // The all entry is index 0, and the next three items get indices 1, 2 and 3.
                // buttonMake_Click writes SelectedIndex itself as the nachin value, so reordering
                // these items changes which rows the filter matches. comboBankovaSmetka is already
                // filled at this point, which matters because selecting index 0 here fires
                // comboNacinPlasht_SelectedIndexChanged, and that handler sets the bank combo's
                // SelectedIndex to 0.
                comboNacinPlasht.Items.Add("Всички");
                comboNacinPlasht.SelectedIndex = 0;
                comboNacinPlasht.Items.Add("В брой");
                comboNacinPlasht.Items.Add("По банков път");
                comboNacinPlasht.Items.Add("С карта");
            }
            catch (Exception ex)
            {        
                // Any failure during loading, such as a connection or cast error, lands here and
                // is reported, leaving later combos unfilled.
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Rebuilds comboKasa for the selected magazini row. When the all entry (index 0) is
        /// selected, comboKasa is left empty with no selection, so the kasi filters, which need
        /// SelectedIndex &gt; 0, are skipped.
        /// </summary>
        private void comboMagazini_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                comboKasa.Items.Clear();
                // The reg_number prefix is cut from the combo text at the first ". ". That text
                // exists only for indices above 0, so index 0 must not enter this branch.
                if (comboMagazini.SelectedIndex > 0)
                {
                    // Lists kasi reached through rabotni_mesta of the chosen magazini row,
                    // skipping deleted kasi.
                    com.CommandText = "select k.reg_number, k.nomer " +
                                        "from kasi k, rabotni_mesta rm, magazini m " +
                                        "where k.rab_mesta_fk = rm.pk " +
                                        "and rm.magazini_fk = m.pk " +
                                        "and m.pk in (select pk from magazini where m.reg_number = '" +
                                            comboMagazini.Text.Substring(0, comboMagazini.Text.IndexOf(". ")) + "') " +
                                        "and k.is_del = '0'";
                    com.Connection.Open();
                    OdbcDataReader dr = com.ExecuteReader();
                    comboKasa.Items.Clear();
                    comboKasa.Items.Add("Всички");
                    comboKasa.SelectedIndex = 0;
                    while (dr.Read())
                    {
                        // Items use the same "reg_number. nomer" shape so the kasi filter can cut
                        // at ". ". nomer is read as an int, so a column of another type would
                        // throw a cast error here.
                        comboKasa.Items.Add((string)dr["reg_number"] + ". " + (int)dr["nomer"]);
                    }
                    com.Connection.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds and runs the report. It shows the rows in dataGridView, sums the amounts into
        /// labelAllSuma and, in detail mode, fills dataGridSumi from gen_oborot_pari. The grouped
        /// field selects the branch. Every SQL fragment is plain text concatenation, and any
        /// exception, including a database error, is caught at the end and shown in a message box.
        /// </summary>
        private void buttonMake_Click(object sender, EventArgs e)
        {
            try
            {
                // When a chart is requested but neither series is ticked, the sum series is ticked
                // so the chart has something to draw.
                if (checkChartShow.Checked && !checkSumPlasht.Checked && !checkAvgPlasht.Checked)
                {
                    checkSumPlasht.Checked = true;
                }

                #region grouped
                if (!grouped)
                {
                    // Detail mode does nothing unless at least one document checkbox is ticked;
                    // otherwise the grid and labels keep their previous contents.
                    if (checkProdajba.Checked ||
                        checkDostavka.Checked ||
                        checkOferta.Checked ||
                        checkPorychka.Checked ||
                        checkZaemi.Checked ||
                        checkVryshtaniq.Checked ||
                        checkRazhodi.Checked)
                    {
                        // selectString grows into one union of blocks, one per ticked checkbox.
                        // whereString is rebuilt by each block, and groupOrder stays empty in this
                        // branch.
                        string selectString = "";
                        string whereString = "";
                        string groupOrder = "";

                        if (checkProdajba.Checked)
                        {
                            #region prodajbi
                            // Every block selects the same ten columns in the same order: a
                            // literal document label, the document pk, payment date and time,
                            // kontragenti name, payment amount, valuta initials, kasi number,
                            // magazini name and source iban. union all needs matching column
                            // counts, and the grid headers set later are assigned by position. The
                            // left join and full join with bankovi_transferi and bankovi_smetki
                            // leave smetka empty for payments without a transfer.
                            selectString = "select 'Продажба' dokument_vid, " +
                                                        "pr.pk dok_nomer, " +
                                                        "p.data data, " +
                                                        "p.\"TIME\" vreme, " +
                                                        "kon.ime, " +
                                                        "p.suma suma, " +
                                                        "v.iniciali valuta, " +
                                                        "k.nomer kasa, " +
                                                        "m.ime magazin, " +
                                                        "bs.iban smetka " +
                                            "from  kontragenti kon, " +
                                            "valuti v, " +
                                            "kasi k, " +
                                            "rabotni_mesta rm, " +
                                            "magazini m, " +
                                            "slujiteli s, " +
                                            "(plashtaniq p left join bankovi_transferi bt on p.bankovi_transferi_fk = bt.pk full join bankovi_smetki bs on bt.ot_bankovi_smetki_fk = bs.pk), " +
                                            "smetki sm, " +
                                            "prodajbi pr ";

                            // A plashtaniq row is tied to a prodajbi row through the shared smetki
                            // row. It is kept only if it is dated at or after the sale: a later
                            // date, or the same date with a time not earlier than the sale's.
                            whereString =
                                            " where pr.kontragenti_FK=kon.PK " +
                                            "and p.valuti_fk = v.pk " +
                                            "and p.kasi_fk = k.pk " +
                                            "and k.rab_mesta_fk = rm.pk " +
                                            "and rm.magazini_fk = m.pk " +
                                            "and p.valuti_fk = v.pk " +
                                            "and p.smetki_fk = sm.pk " +
                                            "and pr.smetki_fk = sm.pk " +
                                            "and (pr.data < p.data or pr.data = p.data and p.\"TIME\" >= pr.\"TIME\") " +
                                            "and pr.slujiteli_fk = s.pk " +
                                            "and pr.is_del = '0' " +
                                            "and p.is_del = '0' " +
                                            "";

                            // A DateTimePicker Value carries a time of day, so equal days can
                            // still compare unequal; the Text comparison catches that case. When
                            // the from date is after the to date no date condition is added at
                            // all, so every date is included. For example, 10.05 to 01.05 returns
                            // the whole history.
                            if (dateFrom.Value <= dateTo.Value ||
                                dateFrom.Text == dateTo.Text)
                            {
                                whereString += " and (p.data between '" + dateFrom.Text + "' and '" + dateTo.Text + "') ";
                            }
                            // Users without right 7R2P1 do not see sales listed in skriti_prodajbi
                            // with is_del 0.
                            allRight = checkPrava("7R2P1");
                            if (allRight != "")
                            {
                                whereString += " and pr.pk not in (select sp.prodajbi_fk from skriti_prodajbi sp where sp.is_del = 0) ";
                            }
                            // The document number filter is applied only when the text passes
                            // RegExChecks.isStrInteger; other text is silently ignored instead of
                            // causing an error.
                            if (textNomer.Text != "" && RegExChecks.isStrInteger(textNomer.Text))
                            {
                                whereString = whereString + "and pr.pk = '" + textNomer.Text + "'";
                            }
                            // The magazini pk is resolved by a separate query on the reg_number
                            // prefix of the combo text, so each such filter costs one extra
                            // database round trip.
                            if (comboMagazini.SelectedIndex > 0)
                            {
                                whereString += "and m.pk = '" +
                                            DataManip.SelectInt64("select pk " +
                                                                    "from magazini " +
                                                                    "where reg_number = '" +
                                                                        comboMagazini.Text.Substring(0, comboMagazini.Text.IndexOf(". ")) + "'") +
                                        "' ";
                            }
                            // The minimum and maximum amount bounds are inclusive and are used
                            // only when RegExChecks.isStrMoney accepts the text.
                            if (textSumaMin.Text != "" && RegExChecks.isStrMoney(textSumaMin.Text))
                            {
                                whereString = whereString + "and p.suma >= '" + textSumaMin.Text + "' ";
                            }
                            if (textSumaMax.Text != "" && RegExChecks.isStrMoney(textSumaMax.Text))
                            {
                                whereString = whereString + "and p.suma <= '" + textSumaMax.Text + "' ";
                            }
                            // The selected index (1, 2 or 3) is written directly as the nachin
                            // value.
                            if (comboNacinPlasht.SelectedIndex > 0)
                            {
                                whereString += "and p.nachin = '" +
                                                comboNacinPlasht.SelectedIndex + "' ";
                            }
                            // Like the magazini filter, the kasi pk is looked up by the reg_number
                            // prefix of comboKasa's text.
                            if (comboKasa.SelectedIndex > 0)
                            {
                                whereString += "and p.kasi_fk = '" +
                                            DataManip.SelectInt64("select pk " +
                                                                    "from kasi " +
                                                                    "where reg_number = '" +
                                                                        comboKasa.Text.Substring(0, comboKasa.Text.IndexOf(". ")) + "'") +
                                        "' ";
                            }
                            // The iban filter is applied only when a specific nachin is also
                            // chosen. With the all entry for nachin, the account selection has no
                            // effect, and index 1 disables the account combo and clears its
                            // selection.
                            if (comboNacinPlasht.SelectedIndex > 0 && comboBankovaSmetka.SelectedIndex > 0)
                            {
                                whereString = whereString + "and bs.iban = '" + comboBankovaSmetka.Text + "' ";
                            }
                            // The kontragenti pk comes from a subquery on the reg_number prefix.
                            // Only the prodajbi and oferti blocks add this condition; the other
                            // blocks return rows whatever comboKontr shows.
                            if (comboKontr.SelectedIndex > 0)
                            {
                                whereString = whereString + "and pr.kontragenti_fk = (select pk from kontragenti where reg_number = '" +
                                        comboKontr.Text.Substring(0, comboKontr.Text.IndexOf(". ")) + "') ";
                            }

                            // Users without right 6R5P1 see only prodajbi rows whose
                            // potrebiteli_fk is their own user pk. The dostavki, oferti and
                            // porychki blocks repeat this rule for their own tables.
                            if (checkPrava("6R5P1") != "")
                                whereString += " and pr.potrebiteli_fk = " + GlobalVars.potrebiteli.UserPK;
                            selectString += whereString;
                            #endregion
                        }

                        if (checkDostavka.Checked)
                        {
                            #region usloviq za dostavki
                            // Each block starts with "union all select" if any block before it in
                            // this method's order is ticked, and otherwise replaces selectString.
                            // Reordering the blocks therefore means updating these checkbox lists.
                            if (checkProdajba.Checked)
                                selectString += "union all select ";
                            else
                                selectString = "select ";

                            selectString += "'Доставка' dokument_vid, " +
                                                        "d.pk dok_nomer, " +
                                                        "p.data data, " +
                                                        "p.\"TIME\" vreme, " +
                                                        "kon.ime, " +
                                                        "p.suma suma, " +
                                                        "v.iniciali valuta, " +
                                                        "k.nomer kasa, " +
                                                        "m.ime magazin, " +
                                                        "bs.iban smetka " +
                                            "from kontragenti kon, " +
                                            "valuti v, " +
                                            "kasi k, " +
                                            "rabotni_mesta rm, " +
                                            "magazini m, " +
                                            "slujiteli s, " +
                                            "(plashtaniq p left join bankovi_transferi bt on p.bankovi_transferi_fk = bt.pk full join bankovi_smetki bs on bt.ot_bankovi_smetki_fk = bs.pk), " +
                                            "smetki sm, " +
                                            "dostavki d ";

                            // A dostavki payment is tied through the shared smetki row and kept
                            // only when it is at or after the delivery, compared first by date and
                            // then by time.
                            whereString = "where kon.PK = d.kontragenti_FK " +
                            "and p.valuti_fk = v.pk " +
                                    "and p.kasi_fk = k.pk " +
                                    "and k.rab_mesta_fk = rm.pk " +
                                    "and rm.magazini_fk = m.pk " +
                                    "and p.valuti_fk = v.pk " +
                                    "and p.smetki_fk = sm.pk " +
                                    "and d.smetki_fk = sm.pk " +
                                    "and (p.data > d.data or p.data = d.data and p.\"TIME\" >= d.\"TIME\") " +
                                    "and d.rabotnici_fk = s.pk " +
                                    "and d.is_del = '0' " +
                                    "and p.is_del = '0' ";

                            if (dateFrom.Value <= dateTo.Value ||
                                dateFrom.Text == dateTo.Text)
                            {
                                whereString += "and (p.data between '" + dateFrom.Text + "' and '" + dateTo.Text + "') ";
                            }
                            if (textNomer.Text != "" && RegExChecks.isStrInteger(textNomer.Text))
                            {
                                whereString = whereString + "and d.pk = '" + textNomer.Text + "'";
                            }
                            if (comboMagazini.SelectedIndex > 0)
                            {
                                whereString += "and m.pk = '" +
                                            DataManip.SelectInt64("select pk " +
                                                                    "from magazini " +
                                                                    "where reg_number = '" +
                                                                        comboMagazini.Text.Substring(0, comboMagazini.Text.IndexOf(". ")) + "'") +
                                        "' ";
                            }
                            if (textSumaMin.Text != "" && RegExChecks.isStrMoney(textSumaMin.Text))
                            {
                                whereString = whereString + "and p.suma >= '" + textSumaMin.Text + "' and p.is_del = '0'  ";
                            }
                            if (textSumaMax.Text != "" && RegExChecks.isStrMoney(textSumaMax.Text))
                            {
                                whereString = whereString + "and p.suma <= '" + textSumaMax.Text + "' and p.is_del = '0'  ";
                            }
                            if (comboNacinPlasht.SelectedIndex > 0)
                            {
                                whereString += "and p.nachin = '" +
                                                comboNacinPlasht.SelectedIndex + "' ";
                            }
                            if (comboKasa.SelectedIndex > 0)
                            {
                                whereString += "and p.kasi_fk = '" +
                                            DataManip.SelectInt64("select pk " +
                                                                    "from kasi " +
                                                                    "where reg_number = '" +
                                                                        comboKasa.Text.Substring(0, comboKasa.Text.IndexOf(". ")) + "'") +
                                        "' ";
                            }
                            if (comboNacinPlasht.SelectedIndex > 0 && comboBankovaSmetka.SelectedIndex > 0)
                            {
                                whereString = whereString + "and bs.iban = '" + comboBankovaSmetka.Text + "' ";
                            }
                            if (checkPrava("6R5P1") != "")
                                whereString += " and d.potrebiteli_fk = " + GlobalVars.potrebiteli.UserPK;
                            selectString += whereString;
                            #endregion
                        }

                        if (checkOferta.Checked)
                        {
                            #region ofertaaa

                            if (checkProdajba.Checked || checkDostavka.Checked)
                            {
                                selectString += "union all select ";
                            }
                            else
                            {
                                selectString = "select ";
                            }

                            selectString += "'Оферта' dokument_vid, " +
                                                        "o.pk dok_nomer, " +
                                                        "p.data data, " +
                                                        "p.\"TIME\" vreme, " +
                                                        "kon.ime, " +
                                                        "p.suma suma, " +
                                                        "v.iniciali valuta, " +
                                                        "k.nomer kasa, " +
                                                        "m.ime magazin, " +
                                                        "bs.iban smetka " +
                                            "from kontragenti kon, " +
                                            "valuti v, " +
                                            "kasi k, " +
                                            "rabotni_mesta rm, " +
                                            "magazini m, " +
                                            "slujiteli s, " +
                                            "(plashtaniq p left join bankovi_transferi bt on p.bankovi_transferi_fk = bt.pk full join bankovi_smetki bs on bt.ot_bankovi_smetki_fk = bs.pk), " +
                                            "smetki sm left join prodajbi pr on pr.smetki_fk = sm.pk, " +
                                            "oferti o ";

                            // oferti payments are tied through the shared smetki row, and prodajbi
                            // is left-joined on that same row. A payment is kept when it comes
                            // strictly before the sale, or when no sale exists and the joined pr
                            // columns are null.
                            whereString = "where kon.PK = o.kontragenti_FK " +
                            "and o.rabotnici_fk = s.pk " +
                            "and p.valuti_fk = v.pk " +
                                    "and p.kasi_fk = k.pk " +
                                    "and k.rab_mesta_fk = rm.pk " +
                                    "and rm.magazini_fk = m.pk " +
                                    "and p.valuti_fk = v.pk " +
                                    "and p.smetki_fk = sm.pk " +
                                    "and o.smetki_fk = sm.pk " +
                                    "and (pr.data > p.data or pr.data = p.data and pr.\"TIME\" > p.\"TIME\" or pr.data is null and pr.\"TIME\" is null) " +
                                    "and o.is_del = '0' " +
                                    "and p.is_del = '0' ";

                            if (dateFrom.Value <= dateTo.Value ||
                                dateFrom.Text == dateTo.Text)
                            {
                                whereString += "and (p.data between '" + dateFrom.Text + "' and '" + dateTo.Text + "') ";
                            }
                            allRight = checkPrava("7R2P1");
                            if (allRight != "")
                            {
                                // Because pr can be null for oferti without a sale, the
                                // hidden-sales exclusion allows the null case explicitly; a bare
                                // NOT IN on a null pk would drop those rows.
                                whereString += " and (pr.pk is null or pr.pk not in (select sp.prodajbi_fk from skriti_prodajbi sp where sp.is_del = 0)) ";
                            }
                            if (textNomer.Text != "" && RegExChecks.isStrInteger(textNomer.Text))
                            {
                                whereString = whereString + "and o.pk = '" + textNomer.Text + "'";
                            }
                            if (comboMagazini.SelectedIndex > 0)
                            {
                                whereString += "and m.pk = '" +
                                            DataManip.SelectInt64("select pk " +
                                                                    "from magazini " +
                                                                    "where reg_number = '" +
                                                                        comboMagazini.Text.Substring(0, comboMagazini.Text.IndexOf(". ")) + "'") +
                                        "' ";
                            }
                            if (textSumaMin.Text != "" && RegExChecks.isStrMoney(textSumaMin.Text))
                            {
                                whereString = whereString + "and p.suma >= '" + textSumaMin.Text + "' and p.is_del = '0'  ";
                            }
                            if (textSumaMax.Text != "" && RegExChecks.isStrMoney(textSumaMax.Text))
                            {
                                whereString = whereString + "and p.suma <= '" + textSumaMax.Text + "' and p.is_del = '0'   ";
                            }
                            if (comboNacinPlasht.SelectedIndex > 0)
                            {
                                whereString += "and p.nachin = '" +
                                                comboNacinPlasht.SelectedIndex + "' ";
                            }
                            if (comboKasa.SelectedIndex > 0)
                            {
                                whereString += "and p.kasi_fk = '" +
                                            DataManip.SelectInt64("select pk " +
                                                                    "from kasi " +
                                                                    "where reg_number = '" +
                                                                        comboKasa.Text.Substring(0, comboKasa.Text.IndexOf(". ")) + "'") +
                                        "' ";
                            }
                            if (comboNacinPlasht.SelectedIndex > 0 && comboBankovaSmetka.SelectedIndex > 0)
                            {
                                whereString = whereString + "and bs.iban = '" + comboBankovaSmetka.Text + "' ";
                            }
                            if (comboKontr.SelectedIndex > 0)
                            {
                                whereString = whereString + "and o.kontragenti_fk = (select pk from kontragenti where reg_number = '" +
                                        comboKontr.Text.Substring(0, comboKontr.Text.IndexOf(". ")) + "') ";
                            }
                            if (checkPrava("6R5P1") != "")
                                whereString += " and o.potrebiteli_fk = " + GlobalVars.potrebiteli.UserPK;
                            selectString += whereString;
                            #endregion
                        }

                        // porychki payments are tied through the shared smetki row, and dostavki
                        // is joined on it without an outer join. An order payment therefore
                        // appears only if a dostavki row exists on the same smetki, and only when
                        // the payment comes strictly before that delivery.
                        if (checkPorychka.Checked)
                        {
                            #region porychkaaa
                            if (checkProdajba.Checked || checkDostavka.Checked || checkOferta.Checked)
                            {
                                selectString += "union all select ";
                            }
                            else
                            {
                                selectString = "select ";
                            }

                            selectString += "'Поръчка' dokument_vid, " +
                                                        "po.pk dok_nomer, " +
                                                        "p.data data, " +
                                                        "p.\"TIME\" vreme, " +
                                                        "kon.ime, " +
                                                        "p.suma suma, " +
                                                        "v.iniciali valuta, " +
                                                        "k.nomer kasa, " +
                                                        "m.ime magazin, " +
                                                        "bs.iban smetka " +
                                            "from kontragenti kon, " +
                                            "valuti v, " +
                                            "kasi k, " +
                                            "rabotni_mesta rm, " +
                                            "magazini m, " +
                                            "slujiteli s, " +
                                            "(plashtaniq p left join bankovi_transferi bt on p.bankovi_transferi_fk = bt.pk full join bankovi_smetki bs on bt.ot_bankovi_smetki_fk = bs.pk), " +
                                            "smetki sm, " +
                                            "porychki po, " +
                                            "dostavki d ";

                            whereString = "where kon.PK = po.kontragenti_FK " +
                            "and p.valuti_fk = v.pk " +
                                    "and p.kasi_fk = k.pk " +
                                    "and k.rab_mesta_fk = rm.pk " +
                                    "and rm.magazini_fk = m.pk " +
                                    "and p.valuti_fk = v.pk " +
                                    "and p.smetki_fk = sm.pk " +
                                    "and po.smetki_fk = sm.pk " +
                                    "and d.smetki_fk = sm.pk " +
                                    "and (d.data > p.data or d.data = p.data and d.\"TIME\" > p.\"TIME\") " +
                                    "and po.is_del = '0' " +
                                    "and p.is_del = '0' ";

                            if (dateFrom.Value <= dateTo.Value ||
                                dateFrom.Text == dateTo.Text)
                            {
                                whereString += "and (p.data between '" + dateFrom.Text + "' and '" + dateTo.Text + "') ";
                            }
                            if (textNomer.Text != "" && RegExChecks.isStrInteger(textNomer.Text))
                            {
                                whereString = whereString + "and po.pk = '" + textNomer.Text + "'";
                            }
                            if (comboMagazini.SelectedIndex > 0)
                            {
                                whereString += "and m.pk = '" +
                                            DataManip.SelectInt64("select pk " +
                                                                    "from magazini " +
                                                                    "where reg_number = '" +
                                                                        comboMagazini.Text.Substring(0, comboMagazini.Text.IndexOf(". ")) + "'") +
                                        "' ";
                            }
                            if (textSumaMin.Text != "" && RegExChecks.isStrMoney(textSumaMin.Text))
                            {
                                whereString = whereString + "and p.suma >= '" + textSumaMin.Text + "' ";
                            }
                            if (textSumaMax.Text != "" && RegExChecks.isStrMoney(textSumaMax.Text))
                            {
                                whereString = whereString + "and p.suma <= '" + textSumaMax.Text + "' ";
                            }
                            if (comboNacinPlasht.SelectedIndex > 0)
                            {
                                whereString += "and p.nachin = '" +
                                                comboNacinPlasht.SelectedIndex + "' ";
                            }
                            if (comboKasa.SelectedIndex > 0)
                            {
                                whereString += "and p.kasi_fk = '" +
                                            DataManip.SelectInt64("select pk " +
                                                                    "from kasi " +
                                                                    "where reg_number = '" +
                                                                        comboKasa.Text.Substring(0, comboKasa.Text.IndexOf(". ")) + "'") +
                                        "' ";
                            }
                            if (comboNacinPlasht.SelectedIndex > 0 && comboBankovaSmetka.SelectedIndex > 0)
                            {
                                whereString = whereString + "and bs.iban = '" + comboBankovaSmetka.Text + "' ";
                            }
                            if (checkPrava("6R5P1") != "")
                                whereString += " and po.potrebiteli_fk = " + GlobalVars.potrebiteli.UserPK;
                            selectString += whereString;
                            #endregion
                        }

                        // zaemi payments are tied only through the shared smetki row, with no date
                        // ordering against the loan. This block has no kontragenti or 6R5P1
                        // condition.
                        if (checkZaemi.Checked)
                        {
                            #region zaemiii
                            if (checkProdajba.Checked || checkDostavka.Checked || checkOferta.Checked || checkPorychka.Checked)
                            {
                                selectString += "union all select ";
                            }
                            else
                            {
                                selectString = "select ";
                            }

                            selectString += "'Заем' dokument_vid, " +
                                                        "z.pk dok_nomer, " +
                                                        "p.data data, " +
                                                        "p.\"TIME\" vreme, " +
                                                        "kon.ime, " +
                                                        "p.suma suma, " +
                                                        "v.iniciali valuta, " +
                                                        "k.nomer kasa, " +
                                                        "m.ime magazin, " +
                                                        "bs.iban smetka " +
                                            "from valuti v, " +
                                            "kasi k, " +
                                            "rabotni_mesta rm, " +
                                            "kontragenti kon, " +
                                            "magazini m, " +
                                            "slujiteli s, " +
                                            "(plashtaniq p left join bankovi_transferi bt on p.bankovi_transferi_fk = bt.pk full join bankovi_smetki bs on bt.ot_bankovi_smetki_fk = bs.pk), " +
                                            "smetki sm, " +
                                            "zaemi z ";

                            whereString = "where kon.PK = z.kontragenti_FK " +
                            "and p.valuti_fk = v.pk " +
                                    "and p.kasi_fk = k.pk " +
                                    "and k.rab_mesta_fk = rm.pk " +
                                    "and rm.magazini_fk = m.pk " +
                                    "and p.valuti_fk = v.pk " +
                                    "and p.smetki_fk = sm.pk " +
                                    "and z.smetki_fk = sm.pk " +
                                    "and z.is_del = '0' " +
                                    "and p.is_del = '0' ";

                            if (dateFrom.Value <= dateTo.Value ||
                                dateFrom.Text == dateTo.Text)
                            {
                                whereString += "and (p.data between '" + dateFrom.Text + "' and '" + dateTo.Text + "') ";
                            }
                            if (textNomer.Text != "" && RegExChecks.isStrInteger(textNomer.Text))
                            {
                                // The number filter here matches z.nomer, whereas the other blocks
                                // match the document pk.
                                whereString = whereString + "and z.nomer = '" + textNomer.Text + "'";
                            }
                            if (comboMagazini.SelectedIndex > 0)
                            {
                                whereString += "and m.pk = '" +
                                            DataManip.SelectInt64("select pk " +
                                                                    "from magazini " +
                                                                    "where reg_number = '" +
                                                                        comboMagazini.Text.Substring(0, comboMagazini.Text.IndexOf(". ")) + "'") +
                                        "' ";
                            }
                            if (textSumaMin.Text != "" && RegExChecks.isStrMoney(textSumaMin.Text))
                            {
                                whereString = whereString + "and p.suma >= '" + textSumaMin.Text + "' ";
                            }
                            if (textSumaMax.Text != "" && RegExChecks.isStrMoney(textSumaMax.Text))
                            {
                                whereString = whereString + "and p.suma <= '" + textSumaMax.Text + "' ";
                            }
                            if (comboNacinPlasht.SelectedIndex > 0)
                            {
                                whereString += "and p.nachin = '" +
                                                comboNacinPlasht.SelectedIndex + "' ";
                            }
                            if (comboKasa.SelectedIndex > 0)
                            {
                                whereString += "and p.kasi_fk = '" +
                                            DataManip.SelectInt64("select pk " +
                                                                    "from kasi " +
                                                                    "where reg_number = '" +
                                                                        comboKasa.Text.Substring(0, comboKasa.Text.IndexOf(". ")) + "'") +
                                        "' ";
                            }
                            if (comboNacinPlasht.SelectedIndex > 0 && comboBankovaSmetka.SelectedIndex > 0)
                            {
                                whereString = whereString + "and bs.iban = '" + comboBankovaSmetka.Text + "' ";
                            }
                            selectString += whereString;
                            #endregion
                        }

                        if (checkRazhodi.Checked)
                        {
                            #region razhodi
                            if (checkProdajba.Checked || checkDostavka.Checked || checkOferta.Checked || checkPorychka.Checked || checkZaemi.Checked)
                            {
                                selectString += "union all select ";
                            }
                            else
                            {
                                selectString = "select ";
                            }

                            // razhodi rows are not payments. The label joins the fixed prefix with
                            // r.opisanie, and the kasi, magazini, kontragenti and iban columns are
                            // constant empty strings. The date range is always applied here,
                            // formatted from Value, whatever the from/to order. No amount, nachin,
                            // magazini or number filter applies.
                            selectString += "'Разход'||'-'||r.opisanie dokument_vid, r.pk dok_nomer, r.data data, r.vreme vreme, " +
                                "'' kontragenti, r.razmer suma, v.iniciali valuta, '' kasa, '' magazin, '' smetka " +
                                "from razhodi r, valuti v " +
                                " where r.valuti_fk = v.pk and r.is_del = '0' and (r.data between '" + dateFrom.Value.ToString("dd.MM.yyyy") + "' and '" + dateTo.Value.ToString("dd.MM.yyyy") + "') ";

                            #endregion
                        }

                        if (checkMesteneKasi.Checked)
                        {
                        }

                        string userFilter = "";
                        if ((whereString + groupOrder).ToString().IndexOf("dostavki") > -1)
                        {
                            userFilter = " and d.potrebiteli_fk = " + GlobalVars.potrebiteli.UserPK;
                        }
                        if ((whereString + groupOrder).ToString().IndexOf("oferti") > -1)
                        {
                            userFilter = " and o.potrebiteli_fk = " + GlobalVars.potrebiteli.UserPK;
                        }
                        if ((whereString + groupOrder).ToString().IndexOf("porychki") > -1)
                        {
                            userFilter = " and po.potrebiteli_fk = " + GlobalVars.potrebiteli.UserPK;
                        }
                        if ((whereString + groupOrder).ToString().IndexOf("zaemi") > -1)
                        {
                            userFilter = " and z.potrebiteli_fk = " + GlobalVars.potrebiteli.UserPK;
                        }
                        if ((whereString + groupOrder).ToString().IndexOf("razhodi") > -1)
                        {
                            userFilter = " and r.potrebiteli_fk = " + GlobalVars.potrebiteli.UserPK;
                        }
                        if ((whereString + groupOrder).ToString().IndexOf("prodajbi") > -1)
                        {
                            userFilter = " and pr.potrebiteli_fk = " + GlobalVars.potrebiteli.UserPK;
                        }

                        if (checkVryshtaniq.Checked)
                        {
                            #region reklamacii
                            if (checkProdajba.Checked || checkDostavka.Checked || checkOferta.Checked || checkPorychka.Checked || checkZaemi.Checked || checkRazhodi.Checked)
                            {
                                selectString += "union all select ";
                            }
                            else
                            {
                                selectString = "select ";
                            }

                            // Each reklamacii_prod row becomes one line whose amount is the sum of
                            // its list rows' cena_dds, grouped by the return. Only the date range
                            // and the magazini join apply. The second column is the return pk,
                            // which lines up with dok_nomer by position.
                            selectString += "'Връщане' dokument_vid, rpl.reklamacii_prod_fk, " +
                                "r.data data, r.vreme vreme, " +
                                "'' kontragenti, " +
                                "sum(rpl.cena_dds) suma, " +
                                "'' valuta, " +
                                "'' kasa, " +
                                "m.ime magazin, " +
                                "'' smetka " +
                                "from reklamacii_prod r, reklamacii_prod_list rpl, " +
                                " magazini m " +
                                " where r.is_del = '0' and (r.data between '" + dateFrom.Value.ToString("dd.MM.yyyy") + "' and '" + dateTo.Value.ToString("dd.MM.yyyy") + "') " +
                                "and r.magazini_fk = m.pk and rpl.reklamacii_prod_fk = r.pk group by rpl.reklamacii_prod_fk, data, vreme, kontragenti, valuta, kasa, magazin, smetka";
                            #endregion
                        }

                        allRight = checkPrava("6R5P1");
                        if (allRight != "")
                        {
                            whereString += userFilter;
                        }

                        // The union is wrapped in an outer select so that sortStr's ORDER BY sorts
                        // the combined rows by the shared aliases rather than only the last block.
                        selectString = "select * from (" + selectString + ") " + sortStr(false);

                        Convertirane convert = new Convertirane();

                        // The DA adapter's command text is overwritten on every run; the same
                        // adapter also fills the summary grid below.
                        DA.SelectCommand.CommandText = selectString;
                        DataSet tableDataSet = new DataSet();
                        DA.Fill(tableDataSet);

                        // The detail result is published in GlobalVars.DataTypes.DS. The grouped
                        // branch does not update it, so after a grouped run it still holds the
                        // last detail result.
                        GlobalVars.DataTypes.DS = tableDataSet;

                        dataGridView.DataSource = tableDataSet.Tables[0].DefaultView;

                        // Headers and widths are set by column index, which relies on every union
                        // block producing the same ten columns in the same order.
                        dataGridView.Columns[0].HeaderText = "Документ";
                        dataGridView.Columns[0].Width = 85;
                        dataGridView.Columns[1].HeaderText = "Номер";
                        dataGridView.Columns[1].Width = 80;
                        dataGridView.Columns[2].HeaderText = "Дата";
                        dataGridView.Columns[2].Width = 70;
                        dataGridView.Columns[3].HeaderText = "Час";
                        dataGridView.Columns[3].Width = 70;
                        dataGridView.Columns[4].HeaderText = "Контрагент";
                        dataGridView.Columns[4].Width = 80;
                        dataGridView.Columns[5].HeaderText = "Сума";
                        dataGridView.Columns[5].Width = 65;
                        // When the two-decimals box is ticked, N2 adds thousands separators and
                        // two decimals to the amount column; an empty format shows raw values.
                        if (checkBoxDo2Znak.Checked) dataGridView.Columns[5].DefaultCellStyle.Format = "N2"; else dataGridView.Columns[5].DefaultCellStyle.Format = "";
                        dataGridView.Columns[6].HeaderText = "Валута";
                        dataGridView.Columns[6].Width = 70;
                        dataGridView.Columns[7].HeaderText = "Каса";
                        dataGridView.Columns[7].Width = 90;
                        dataGridView.Columns[8].HeaderText = "Магазин";
                        dataGridView.Columns[8].Width = 90;
                        dataGridView.Columns[9].HeaderText = "От банкова сметка";
                        dataGridView.Columns[9].Width = 100;

                        // The total adds column 5 of every grid row and rewrites the label on each
                        // pass. For example, rows of 10.5 and 20 give 30.5 formatted to two
                        // decimals. With no rows the loop body never runs, so the label keeps its
                        // previous text.
                        for (int i = 0; i < dataGridView.Rows.Count; i++)
                        {
                            ObhtaSuma += Convert.ToDouble(dataGridView.Rows[i].Cells[5].Value);
                            labelAllSuma.Text = "Обща сума: " + convert.doubleToMoney(ObhtaSuma, 2);
                        }
                        ObhtaSuma = 0;

                        #region sum & avg table

                        // Builds the argument list for gen_oborot_pari. Seven flags come first,
                        // '1' or null, in the order prodajbi, dostavki, oferti, porychki, zaemi,
                        // returns, razhodi; returns come before razhodi here, unlike the union
                        // blocks. These are followed by the number, from date, to date, magazini
                        // pk, minimum, maximum, nachin index, kasi pk and iban, for 16 arguments
                        // in all.
                        string select2 = "(";
                        if (checkProdajba.Checked)
                        {
                            select2 += "'1', ";
                        }
                        else
                        {
                            select2 += "null, ";
                        }
                        if (checkDostavka.Checked)
                        {
                            select2 += "'1', ";
                        }
                        else
                        {
                            select2 += "null, ";
                        }
                        if (checkOferta.Checked)
                        {
                            select2 += "'1', ";
                        }
                        else
                        {
                            select2 += "null, ";
                        }
                        if (checkPorychka.Checked)
                        {
                            select2 += "'1', ";
                        }
                        else
                        {
                            select2 += "null, ";
                        }
                        if (checkZaemi.Checked)
                        {
                            select2 += "'1', ";
                        }
                        else
                        {
                            select2 += "null, ";
                        }
                        if (checkVryshtaniq.Checked)
                        {
                            select2 += "'1', ";
                        }
                        else
                        {
                            select2 += "null, ";
                        }
                        if (checkRazhodi.Checked)
                        {
                            select2 += "'1' ";
                        }
                        else
                        {
                            select2 += "null ";
                        }
                        // Each optional argument uses the same acceptance test as the union blocks
                        // and passes null when that test fails, so the procedure and the grid see
                        // the same filters.
                        if (textNomer.Text != "" && RegExChecks.isStrInteger(textNomer.Text))
                        {
                            select2 = select2 + ", '" + textNomer.Text + "'";
                        }
                        else
                        {
                            select2 += ", null ";
                        }
                        // When the date range is skipped, both date arguments become null in one
                        // step, keeping the argument count at 16.
                        if (dateFrom.Value <= dateTo.Value ||
                                dateFrom.Text == dateTo.Text)
                        {
                            select2 = select2 + ", '" + dateFrom.Text + "'";
                            select2 = select2 + ", '" + dateTo.Text + "'";
                        }
                        else
                        {
                            select2 += ", null, null ";
                        }
                        if (comboMagazini.SelectedIndex > 0)
                        {
                            select2 += ", '" +
                                            DataManip.SelectInt64("select pk " +
                                                                    "from magazini " +
                                                                    "where reg_number = '" +
                                                                        comboMagazini.Text.Substring(0, comboMagazini.Text.IndexOf(". ")) + "'") +
                                        "'";
                        }
                        else
                        {
                            select2 += ", null ";
                        }
                        if (textSumaMin.Text != "" && RegExChecks.isStrMoney(textSumaMin.Text))
                        {
                            select2 = select2 + ", '" + textSumaMin.Text + "'";
                        }
                        else
                        {
                            select2 += ", null ";
                        }
                        if (textSumaMax.Text != "" && RegExChecks.isStrMoney(textSumaMax.Text))
                        {
                            select2 = select2 + ", '" + textSumaMax.Text + "'";
                        }
                        else
                        {
                            select2 += ", null ";
                        }
                        if (comboNacinPlasht.SelectedIndex > 0)
                        {
                            select2 += ", '" + comboNacinPlasht.SelectedIndex + "'";
                        }
                        else
                        {
                            select2 += ", null ";
                        }
                        if (comboKasa.SelectedIndex > 0)
                        {
                            select2 += ", '" +
                                            DataManip.SelectInt64("select pk " +
                                                                    "from kasi " +
                                                                    "where reg_number = '" +
                                                                        comboKasa.Text.Substring(0, comboKasa.Text.IndexOf(". ")) + "'") +
                                        "'";
                        }
                        else
                        {
                            select2 += ", null ";
                        }
                        // The iban is passed only together with a specific nachin, matching the
                        // union blocks.
                        if (comboNacinPlasht.SelectedIndex > 0 && comboBankovaSmetka.SelectedIndex > 0)
                        {
                            select2 = select2 + ", '" + comboBankovaSmetka.Text + "'";
                        }
                        else
                        {
                            select2 += ", null ";
                        }
                        // gen_oborot_pari is queried as a table-returning routine; select * takes
                        // whatever columns it yields.
                        select2 = "select * from gen_oborot_pari" + select2 + ")";

                        DataSet ds = new DataSet();
                        OdbcDataAdapter da = new OdbcDataAdapter();
                        DA.SelectCommand.CommandText = select2;
                        DA.Fill(ds);
                        dataGridSumi.DataSource = ds.Tables[0].DefaultView;

                        // The four summary headers are set by position, so the routine must return
                        // at least four columns in this order.
                        dataGridSumi.Columns[0].HeaderText = "Приходи";
                        dataGridSumi.Columns[0].Width = 70;
                        dataGridSumi.Columns[1].HeaderText = "Разходи";
                        dataGridSumi.Columns[1].Width = 70;
                        dataGridSumi.Columns[2].HeaderText = "Печалба";
                        dataGridSumi.Columns[2].Width = 70;
                        dataGridSumi.Columns[3].HeaderText = "Валута";
                        dataGridSumi.Columns[3].Width = 70;

                        #endregion
                    }
                }
                #endregion
                #region groupedddd
                else
                {
                    string selectString = "";
                    string whereString = "";
                    // Grouping always includes valuta, so amounts in different currencies are
                    // never added together. Each ticked dimension appends its own term.
                    string groupOrder = "group by valuta";

                    // The grouped report is built only from prodajbi payments. Without that
                    // checkbox ticked, this branch produces no query.
                    if (checkProdajba.Checked)
                    {
                        selectString = "select ";
                        // Only one of the date, month and year boxes can be ticked, because their
                        // handlers untick each other. The query therefore has at most one time
                        // dimension.
                        if (checkData.Checked)
                        {
                            selectString += "pl.data, ";
                            groupOrder += ",pl.data";
                        }
                        if (checkMesec.Checked)
                        {
                            selectString += "extract(month from pl.data) mesec, ";
                            groupOrder += ", mesec";
                        }
                        if (checkGodina.Checked)
                        {
                            selectString += "extract(year from pl.data) godina, ";
                            groupOrder += ",godina";
                        }
                        if (checkNachin.Checked)
                        {
                            selectString += "np.nachin, ";
                            groupOrder += ", np.nachin";
                        }
                        // The kasi dimension also selects the magazini name so each kasi appears
                        // with its magazini. The next check skips adding magazin a second time.
                        if (checkKasa.Checked)
                        {
                            selectString += "m.ime magazin, k.ime kasa, ";
                            groupOrder += ", magazin, kasa";
                        }
                        if (checkMagazin.Checked && !checkKasa.Checked)
                        {
                            selectString += "m.ime magazin, ";
                            groupOrder += ", magazin";
                        }
                        if (checkSlujitel.Checked)
                        {
                            selectString += "sl.mime||' '||sl.fime slujitel, ";
                            groupOrder += ", slujitel";
                        }
                        if (checkSmetka.Checked)
                        {
                            selectString += "bs.iban, ";
                            groupOrder += ", bs.iban";
                        }
                        if (checkKontr.Checked)
                        {
                            selectString += "kon.ime kontragent, ";
                            groupOrder += ", kon.ime";
                        }
                        // The aggregates come after the chosen dimensions, so their positions
                        // shift with the dimensions chosen, and later code addresses them by name.
                        selectString += "sum(pl.suma) sum_suma, avg(pl.suma) avg_suma, v.iniciali valuta ";
                        // The bank tables are left-joined, so payments without a transfer keep a
                        // null iban rather than being dropped. nachini_plashtaniq supplies the
                        // nachin text for grouping.
                        selectString += "from nachini_plashtaniq np, (plashtaniq pl left join bankovi_transferi bt on pl.bankovi_transferi_fk = bt.pk left join bankovi_smetki bs on bt.ot_bankovi_smetki_fk = bs.pk), smetki sm, prodajbi p, kasi k, magazini m, slujiteli sl, rabotni_mesta rm, valuti v, kontragenti kon ";

                        // Same payment-to-sale timing rule as the detail prodajbi block, but the
                        // magazini row is taken from the sale (p.magazini_fk), not from the kasi's
                        // rabotni_mesta.
                        whereString = "where p.slujiteli_fk = sl.pk and pl.smetki_fk = sm.pk and p.magazini_fk = m.pk and p.smetki_fk = sm.pk and pl.nachin = np.pk and pl.kasi_fk = k.pk and k.rab_mesta_fk = rm.pk and pl.valuti_fk = v.pk and p.kontragenti_fk = kon.pk and p.is_del = '0' and pl.is_del = 0 and (p.data < pl.data or p.data = pl.data and pl.\"TIME\" >= p.\"TIME\")";

                        if (dateFrom.Value <= dateTo.Value ||
                            dateFrom.Text == dateTo.Text)
                        {
                            whereString += "and (pl.data between '" + dateFrom.Text + "' and '" + dateTo.Text + "') ";
                        }
                        // The same hidden-sales rule as in detail mode, applied to p, which is the
                        // prodajbi alias in this query.
                        allRight = checkPrava("7R2P1");
                        if (allRight != "")
                        {
                            whereString += " and p.pk not in (select sp.prodajbi_fk from skriti_prodajbi sp where sp.is_del = 0) ";
                        }
                        if (textNomer.Text != "" && RegExChecks.isStrInteger(textNomer.Text))
                        {
                            whereString = whereString + "and p.pk = '" + textNomer.Text + "'";
                        }
                        if (comboMagazini.SelectedIndex > 0)
                        {
                            whereString += "and m.pk = '" +
                                        DataManip.SelectInt64("select pk " +
                                                                "from magazini " +
                                                                "where reg_number = '" +
                                                                    comboMagazini.Text.Substring(0, comboMagazini.Text.IndexOf(". ")) + "'") +
                                    "' ";
                        }
                        if (textSumaMin.Text != "" && RegExChecks.isStrMoney(textSumaMin.Text))
                        {
                            whereString = whereString + "and pl.suma >= '" + textSumaMin.Text + "' ";
                        }
                        if (textSumaMax.Text != "" && RegExChecks.isStrMoney(textSumaMax.Text))
                        {
                            whereString = whereString + "and pl.suma <= '" + textSumaMax.Text + "' ";
                        }
                        if (comboNacinPlasht.SelectedIndex > 0)
                        {
                            whereString += "and pl.nachin = '" +
                                            comboNacinPlasht.SelectedIndex + "' ";
                        }
                        if (comboKasa.SelectedIndex > 0)
                        {
                            whereString += "and pl.kasi_fk = '" +
                                        DataManip.SelectInt64("select pk " +
                                                                "from kasi " +
                                                                "where reg_number = '" +
                                                                    comboKasa.Text.Substring(0, comboKasa.Text.IndexOf(". ")) + "'") +
                                    "' ";
                        }
                        if (comboNacinPlasht.SelectedIndex > 0 && comboBankovaSmetka.SelectedIndex > 0)
                        {
                            whereString = whereString + "and bs.iban = '" + comboBankovaSmetka.Text + "' ";
                        }

                        // For example, ticking the month and nachin boxes ends the query with
                        // "group by valuta, mesec, np.nachin".
                        selectString += whereString + groupOrder;

                        DataSet tableDataSet = new DataSet();

                        DA.SelectCommand.CommandText = selectString;
                        DA.Fill(tableDataSet);

                        dataGridView.DataSource = tableDataSet.Tables[0].DefaultView;
                        // Mono finds grid columns by name case-sensitively; the database gives the names upper-case
                        foreach (DataGridViewColumn col in dataGridView.Columns) col.Name = col.Name.ToLower();

                        // Each ticked dimension relabels its own column and the two aggregates.
                        // When charting is on, it clears the series, rebinds the chart to the
                        // result table and adds the ticked series with itself as the X column.
                        // Several ticked dimensions run one after another, so the last one in this
                        // order decides the chart's X axis.
                        if (checkData.Checked)
                        {
                            dataGridView.Columns["data"].HeaderText = "Дата";
                            dataGridView.Columns["sum_suma"].HeaderText = "Обща сума";
                            dataGridView.Columns["avg_suma"].HeaderText = "Средна цена";

                            if (checkChartShow.Checked)
                            {
                                chartPlashtaniq.Series.Clear();
                                chartPlashtaniq.DataSource = tableDataSet.Tables[0];
                                chartPlashtaniq.Visible = true;
                                if (checkSumPlasht.Checked)
                                {
                                    addChartSeries("Сума плащания", "data", "sum_suma");
                                }
                                if (checkAvgPlasht.Checked)
                                {
                                    addChartSeries("Средно пащане", "data", "avg_suma");
                                }
                            }
                            else
                            {
                                chartPlashtaniq.Visible = false;
                            }
                        }
                        if (checkMesec.Checked)
                        {
                            dataGridView.Columns["mesec"].HeaderText = "Месец";
                            dataGridView.Columns["sum_suma"].HeaderText = "Обща сума";
                            dataGridView.Columns["avg_suma"].HeaderText = "Средна цена";

                            if (checkChartShow.Checked)
                            {
                                chartPlashtaniq.Series.Clear();
                                chartPlashtaniq.DataSource = tableDataSet.Tables[0];
                                chartPlashtaniq.Visible = true;
                                if (checkSumPlasht.Checked)
                                {
                                    addChartSeries("Сума плащания", "mesec", "sum_suma");
                                }
                                if (checkAvgPlasht.Checked)
                                {
                                    addChartSeries("Средно пащане", "mesec", "avg_suma");
                                }
                            }
                            else
                            {
                                chartPlashtaniq.Visible = false;
                            }
                        }
                        if (checkGodina.Checked)
                        {
                            dataGridView.Columns["godina"].HeaderText = "Година";
                            dataGridView.Columns["sum_suma"].HeaderText = "Сума";
                            dataGridView.Columns["avg_suma"].HeaderText = "Средна цена";

                            if (checkChartShow.Checked)
                            {
                                chartPlashtaniq.Series.Clear();
                                chartPlashtaniq.DataSource = tableDataSet.Tables[0];
                                chartPlashtaniq.Visible = true;
                                if (checkSumPlasht.Checked)
                                {
                                    addChartSeries("Сума плащания", "godina", "sum_suma");
                                }
                                if (checkAvgPlasht.Checked)
                                {
                                    addChartSeries("Средно пащане", "godina", "avg_suma");
                                }
                            }
                            else
                            {
                                chartPlashtaniq.Visible = false;
                            }
                        }
                        if (checkNachin.Checked)
                        {
                            dataGridView.Columns["nachin"].HeaderText = "Начин на плащане";
                            dataGridView.Columns["sum_suma"].HeaderText = "Сума";
                            dataGridView.Columns["avg_suma"].HeaderText = "Средна цена";

                            #region chart

                            if (checkChartShow.Checked)
                            {
                                chartPlashtaniq.Series.Clear();
                                chartPlashtaniq.DataSource = tableDataSet.Tables[0];
                                chartPlashtaniq.Visible = true;
                                if (checkSumPlasht.Checked)
                                {
                                    addChartSeries("Сума плащания", "nachin", "sum_suma");
                                }
                                if (checkAvgPlasht.Checked)
                                {
                                    addChartSeries("Средно пащане", "nachin", "avg_suma");
                                }
                            }
                            else
                            {
                                chartPlashtaniq.Visible = false;
                            }
                            #endregion
                        }
                        if (checkMagazin.Checked)
                        {
                            dataGridView.Columns["magazin"].HeaderText = "Магазин";
                            dataGridView.Columns["sum_suma"].HeaderText = "Обща сума";
                            dataGridView.Columns["avg_suma"].HeaderText = "Средна цена";
                            if (checkChartShow.Checked)
                            {
                                chartPlashtaniq.Series.Clear();
                                chartPlashtaniq.DataSource = tableDataSet.Tables[0];
                                chartPlashtaniq.Visible = true;
                                if (checkSumPlasht.Checked)
                                {
                                    addChartSeries("Сума плащания", "magazin", "sum_suma");
                                }
                                if (checkAvgPlasht.Checked)
                                {
                                    addChartSeries("Средно пащане", "magazin", "avg_suma");
                                }
                            }
                            else
                            {
                                chartPlashtaniq.Visible = false;
                            }
                        }
                        // The kasi block charts against magazin, not kasa, so its chart shows the
                        // same categories as the magazini block that runs before it.
                        if (checkKasa.Checked)
                        {
                            dataGridView.Columns["kasa"].HeaderText = "Каса";
                            dataGridView.Columns["sum_suma"].HeaderText = "Обща сума";
                            dataGridView.Columns["avg_suma"].HeaderText = "Средна цена";
                            dataGridView.Columns["magazin"].HeaderText = "Магазин";
                            if (checkChartShow.Checked)
                            {
                                chartPlashtaniq.Series.Clear();
                                chartPlashtaniq.DataSource = tableDataSet.Tables[0];
                                chartPlashtaniq.Visible = true;
                                if (checkSumPlasht.Checked)
                                {
                                    addChartSeries("Сума плащания", "magazin", "sum_suma");
                                }
                                if (checkAvgPlasht.Checked)
                                {
                                    addChartSeries("Средно пащане", "magazin", "avg_suma");
                                }
                            }
                            else
                            {
                                chartPlashtaniq.Visible = false;
                            }
                        }
                        if (checkKontr.Checked)
                        {
                            dataGridView.Columns["sum_suma"].HeaderText = "Сума";
                            dataGridView.Columns["avg_suma"].HeaderText = "Средна цена";
                            dataGridView.Columns["kontragent"].HeaderText = "Контрагент";

                            if (checkChartShow.Checked)
                            {
                                chartPlashtaniq.Series.Clear();
                                chartPlashtaniq.DataSource = tableDataSet.Tables[0];
                                chartPlashtaniq.Visible = true;
                                if (checkSumPlasht.Checked)
                                {
                                    addChartSeries("Сума плащания", "kontragent", "sum_suma");
                                }
                                if (checkAvgPlasht.Checked)
                                {
                                    addChartSeries("Средно пащане", "kontragent", "avg_suma");
                                }
                            }
                            else
                            {
                                chartPlashtaniq.Visible = false;
                            }

                        }
                        if (checkSlujitel.Checked)
                        {
                            dataGridView.Columns["slujitel"].HeaderText = "Служител";
                            dataGridView.Columns["sum_suma"].HeaderText = "Сума";
                            dataGridView.Columns["avg_suma"].HeaderText = "Средна цена";

                            #region chart

                            if (checkChartShow.Checked)
                            {
                                chartPlashtaniq.Series.Clear();
                                chartPlashtaniq.DataSource = tableDataSet.Tables[0];
                                chartPlashtaniq.Visible = true;
                                if (checkSumPlasht.Checked)
                                {
                                    addChartSeries("Сума плащания", "slujitel", "sum_suma");
                                }
                                if (checkAvgPlasht.Checked)
                                {
                                    addChartSeries("Средно пащане", "slujitel", "avg_suma");
                                }
                            }
                            else
                            {
                                chartPlashtaniq.Visible = false;
                            }

                            #endregion
                        }

                        if (checkSmetka.Checked)
                        {
                            dataGridView.Columns["iban"].HeaderText = "Сметка";
                            dataGridView.Columns["sum_suma"].HeaderText = "Обща сума";
                            dataGridView.Columns["avg_suma"].HeaderText = "Средна цена";

                            if (checkChartShow.Checked)
                            {
                                chartPlashtaniq.Series.Clear();
                                chartPlashtaniq.DataSource = tableDataSet.Tables[0];
                                chartPlashtaniq.Visible = true;
                                if (checkSumPlasht.Checked)
                                {
                                    addChartSeries("Сума плащания", "iban", "sum_suma");
                                }
                                if (checkAvgPlasht.Checked)
                                {
                                    addChartSeries("Средно пащане", "iban", "avg_suma");
                                }
                            }
                            else
                            {
                                chartPlashtaniq.Visible = false;
                            }
                        }

                        // Only visible double-typed columns, which are the aggregate columns, get
                        // the two-decimals format.
                        for (int i = 0; i < dataGridView.ColumnCount; i++)
                        {
                            if (dataGridView.Columns[i].Visible && dataGridView.Columns[i].ValueType == typeof(double))
                            {
                                if (checkBoxDo2Znak.CheckState == CheckState.Checked)
                                {
                                    dataGridView.Columns[i].DefaultCellStyle.Format = "N2";
                                }
                                else
                                {
                                    dataGridView.Columns[i].DefaultCellStyle.Format = "";
                                }
                            }
                        }
                        Convertirane convert = new Convertirane();
                        for (int i = 0; i < dataGridView.Rows.Count; i++)
                        {
                            // The total reads sum_suma by name, which works only because of the
                            // renaming above. Rows of different valuta are added together here,
                            // unlike in the grouped query.
                            ObhtaSuma += Convert.ToDouble(dataGridView.Rows[i].Cells["sum_suma"].Value);
                            labelAllSuma.Text = "Обща сума: " + convert.doubleToMoney(ObhtaSuma, 2);
                        }
                        ObhtaSuma = 0;
                    }

                    if (checkRazhodi.Checked)
                    {
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Forwards to the main report handler, which does not use its sender or event arguments,
        /// so passing nulls is enough.
        /// </summary>
        private void buttonMake2_Click(object sender, EventArgs e)
        {
            buttonMake_Click(null, null);
        }

        private void buttonMake3_Click(object sender, EventArgs e)
        {
            buttonMake_Click(null, null);
        }

        /// <summary>
        /// Sizes the controls from the form size. For a 1200×800 form, tabControl1 becomes
        /// 1160×166, dataGridView 1160×487 and dataGridSumi 1160×64 placed at y 686.
        /// </summary>
        private void SpravkaPlashtForm_SizeChanged(object sender, EventArgs e)
        {
            tabControl1.Size = new System.Drawing.Size(this.Size.Width - 40, 166);
            dataGridView.Size = new System.Drawing.Size(this.Size.Width - 40, this.Size.Height - 313);
            dataGridSumi.Location = new Point(12, this.Size.Height - 114);
            dataGridSumi.Size = new System.Drawing.Size(this.Size.Width - 40, 64);
        }

        /// <summary>
        /// Each grouping checkbox handler recomputes grouped from the same nine checkboxes. Adding
        /// a new grouping checkbox means adding it to every copy of this condition.
        /// </summary>
        private void checkSmetka_CheckedChanged(object sender, EventArgs e)//checkbox: check banKOVA smetka grupirane po 
        {
            if (checkNachin.Checked || checkKasa.Checked || checkMagazin.Checked || checkSlujitel.Checked || checkSmetka.Checked || checkData.Checked || checkMesec.Checked || checkGodina.Checked || checkKontr.Checked)
            {
                grouped = true;
            }
            else
            {
                grouped = false;
            }
        }

        /// <summary>
        /// The nachin index 1 disables the account combo and clears its selection to -1, so the
        /// iban condition, which needs SelectedIndex &gt; 0, cannot apply. Any other index
        /// re-enables the combo and selects the all entry.
        /// </summary>
        private void comboNacinPlasht_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboNacinPlasht.SelectedIndex == 1)
            {
                comboBankovaSmetka.Enabled = false;
                comboBankovaSmetka.SelectedIndex = -1;
            }
            else
            {
                comboBankovaSmetka.Enabled = true;
                comboBankovaSmetka.SelectedIndex = 0;
            }
        }

        private void checkNachin_CheckedChanged(object sender, EventArgs e)//checkbox: check nachin plashtane grupirane po 
        {
            if (checkNachin.Checked || checkKasa.Checked || checkMagazin.Checked || checkSlujitel.Checked || checkSmetka.Checked || checkData.Checked || checkMesec.Checked || checkGodina.Checked || checkKontr.Checked)
            {
                grouped = true;
            }
            else
            {
                grouped = false;
            }
        }
        /// <summary>
        /// Ticking the kasi dimension also ticks the magazini dimension, which raises
        /// checkMagazin_CheckedChanged in turn. Unticking kasi leaves magazini ticked.
        /// </summary>
        private void checkKasa_CheckedChanged(object sender, EventArgs e)//checkbox: check kasa grupirane po 
        {
            if (checkNachin.Checked || checkKasa.Checked || checkMagazin.Checked || checkSlujitel.Checked || checkSmetka.Checked || checkData.Checked || checkMesec.Checked || checkGodina.Checked || checkKontr.Checked)
            {
                grouped = true;
            }
            else
            {
                grouped = false;
            }
            if (checkKasa.Checked)
            {
                checkMagazin.Checked = true;
            }
        }

        private void checkMagazin_CheckedChanged(object sender, EventArgs e)//checkbox: check magazin grupirane po 
        {
            if (checkNachin.Checked || checkKasa.Checked || checkMagazin.Checked || checkSlujitel.Checked || checkSmetka.Checked || checkData.Checked || checkMesec.Checked || checkGodina.Checked || checkKontr.Checked)
            {
                grouped = true;
            }
            else
            {
                grouped = false;
            }
        }

        private void checkSlujitel_CheckedChanged(object sender, EventArgs e)//checkbox: check slujitel grupirane po 
        {
            if (checkNachin.Checked || checkKasa.Checked || checkMagazin.Checked || checkSlujitel.Checked || checkSmetka.Checked || checkData.Checked || checkMesec.Checked || checkGodina.Checked || checkKontr.Checked)
            {
                grouped = true;
            }
            else
            {
                grouped = false;
            }
        }

        /// <summary>
        /// Date, month and year exclude each other. Ticking one unticks the other two, which raises
        /// their own handlers and recomputes grouped again.
        /// </summary>
        private void checkData_CheckedChanged(object sender, EventArgs e)//checkbox: check data grupirane po 
        {
            if (checkNachin.Checked || checkKasa.Checked || checkMagazin.Checked || checkSlujitel.Checked || checkSmetka.Checked || checkData.Checked || checkMesec.Checked || checkGodina.Checked || checkKontr.Checked)
            {
                grouped = true;
            }
            else
            {
                grouped = false;
            }
            if (checkData.Checked)
            {
                checkMesec.Checked = false;
                checkGodina.Checked = false;
            }
        }


        /// <summary>
        /// The Click handlers untick the other two time boxes on every click, including a click
        /// that unticks this box; they are already clear in that case.
        /// </summary>
        private void checkData_Click(object sender, EventArgs e)
        {
            checkMesec.Checked = false;
            checkGodina.Checked = false;
        }

        /// <summary>
        /// Copies the grid's current header texts in column order into GlobalVars.DataTypes.cols
        /// and opens SpravkiExportForm without waiting for it. The headers reflect whichever mode
        /// ran last.
        /// </summary>
        private void ExportExcelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string[] s = new string[dataGridView.Columns.Count];
            int i = 0;
            foreach (DataGridViewColumn col in dataGridView.Columns)
            {
                s[i++] = col.HeaderText;
            }

            GlobalVars.DataTypes.cols = s;

            SpravkiExportForm f = new SpravkiExportForm();
            f.Show();
        }

        /// <summary>
        /// The same time-box exclusion as checkData_CheckedChanged, from the month box's side.
        /// </summary>
        private void checkMesec_CheckedChanged(object sender, EventArgs e)//checkbox: check mesec grupirane po 
        {
            if (checkNachin.Checked || checkKasa.Checked || checkMagazin.Checked || checkSlujitel.Checked || checkSmetka.Checked || checkData.Checked || checkMesec.Checked || checkGodina.Checked || checkKontr.Checked)
            {
                grouped = true;
            }
            else
            {
                grouped = false;
            }
            if (checkMesec.Checked)
            {
                checkData.Checked = false;
                checkGodina.Checked = false;
            }
        }

        private void checkMesec_Click(object sender, EventArgs e)
        {
            checkGodina.Checked = false;
            checkData.Checked = false;
        }

        /// <summary>
        /// The same time-box exclusion, from the year box's side.
        /// </summary>
        private void checkGodina_CheckedChanged(object sender, EventArgs e)//checkbox: check gogina grupirane po 
        {
            if (checkNachin.Checked || checkKasa.Checked || checkMagazin.Checked || checkSlujitel.Checked || checkSmetka.Checked || checkData.Checked || checkMesec.Checked || checkGodina.Checked || checkKontr.Checked)
            {
                grouped = true;
            }
            else
            {
                grouped = false;
            }
            if (checkGodina.Checked)
            {
                checkMesec.Checked = false;
                checkData.Checked = false;
            }
        }

        private void checkGodina_Click(object sender, EventArgs e)
        {
            checkMesec.Checked = false;
            checkData.Checked = false;
        }

        private void checkKontr_CheckedChanged(object sender, EventArgs e)
        {
            if (checkNachin.Checked || checkKasa.Checked || checkMagazin.Checked || checkSlujitel.Checked || checkSmetka.Checked || checkData.Checked || checkMesec.Checked || checkGodina.Checked || checkKontr.Checked)
            {
                grouped = true;
            }
            else
            {
                grouped = false;
            }
        }

        private void checkRazhodi_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Soft-deletes the razhodi row under the grid cursor after a yes/no prompt, then reruns
        /// the report so the row disappears.
        /// </summary>
        private void deleteRazhodToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Only rows whose first cell contains the razhodi label can be deleted. That label
                // starts every razhodi row in detail mode, so other document rows are refused
                // without a prompt.
                if (dataGridView.Rows.Count > 0 &&
                    dataGridView.CurrentRow.Index > -1 &&
                    dataGridView.Rows[dataGridView.CurrentRow.Index].Cells[0].Value.ToString().Contains("Разход") &&
                    MessageBox.Show("Сигурни ли сте, че искате да изтриете разход номер " + dataGridView.Rows[dataGridView.CurrentRow.Index].Cells[1].Value.ToString(),
                        "Екстрийм ERP", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Sets is_del to 1 rather than removing the row. The razhodi block selects
                    // only is_del = '0', so the row no longer appears. The pk is read from the
                    // second grid column.
                    DataManip.EditRecord("update razhodi set is_del = 1 where pk = '" 
                        + dataGridView.Rows[dataGridView.CurrentRow.Index].Cells[1].Value.ToString() 
                        + "'");
                    MessageBox.Show("Разходът е изтрит успешно.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    buttonMake_Click(null, null);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void checkProdajba_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void checkBoxDo2Znak_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void dataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void chartPlashtaniq_Click(object sender, EventArgs e)
        {

        }

        private void справкаToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
    }
}
