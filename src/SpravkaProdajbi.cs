/*
 * Shows sales, deliveries and their returns in a grid. Rows appear either one per document or
 * grouped by chosen keys and currency, with counts, sums and averages that can also be charted.
 * Load fills the filter lists and sort choices. buttonLoadSpravka_Click reads the filter controls,
 * narrows rows by the user's rights through checkPrava, appends the ORDER BY from sortFunction,
 * runs the SQL over ODBC and labels grid columns by position. addSortings and sortFunction share
 * one index order for the sort entries, and menu and click handlers then open, return, delete, pay
 * or invoice the rows shown, reading keys from fixed grid cells.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.Odbc;
using System.Data.SqlClient;

namespace EvteLin
{
    public partial class SpravkaProdajbi : Form
    {
        int otklX = 0;
        /// <summary>
        /// Extra height in pixels taken from the grid while the chart is shown.
        /// chartProdajbi_VisibleChanged sets it, and both resize paths subtract it from the grid
        /// height.
        /// </summary>
        int otklY = 0;
        public SpravkaProdajbi()
        {
            InitializeComponent();
        }

        private void panel2_Paint(object sender, PaintEventArgs e)
        {

        }

        // function drive charting
        private void chartStyle()
        {
            // Sets the chart's fixed look. It is called once from the Load handler, and every
            // series addChartSeries adds later draws inside this styling. It addresses
            // ChartAreas[0], so the chart needs at least one area from the designer; otherwise
            // this throws and the Load catch shows the message.
            chartProdajbi.BorderSkin.SkinStyle = System.Windows.Forms.DataVisualization.Charting.BorderSkinStyle.Emboss;
            // FromHtml turns the hex code into an opaque colour. With BackSecondaryColor and the
            // TopBottom gradient set below, the background fades from this colour at the top to
            // white at the bottom.
            chartProdajbi.BackColor = ColorTranslator.FromHtml("#D3DFF0");
            chartProdajbi.BorderlineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            chartProdajbi.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.BrightPastel;
            chartProdajbi.BackSecondaryColor = Color.White;
            chartProdajbi.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            chartProdajbi.BorderlineWidth = 2;
            chartProdajbi.BorderlineColor = Color.FromArgb(26, 59, 105);
            // Set 3D
            chartProdajbi.ChartAreas[0].Area3DStyle.Rotation = 10;
            // Rotation, perspective and inclination shape the view only when the area draws in 3D.
            // These lines set the angles but do not themselves switch 3D drawing on.
            chartProdajbi.ChartAreas[0].Area3DStyle.Perspective = 10;
            chartProdajbi.ChartAreas[0].Area3DStyle.Inclination = 15;
            chartProdajbi.ChartAreas[0].Area3DStyle.IsRightAngleAxes = false;
            chartProdajbi.ChartAreas[0].Area3DStyle.WallWidth = 0;
            chartProdajbi.ChartAreas[0].Area3DStyle.IsClustered = false;

            // Set Axis scale and interval
            chartProdajbi.ChartAreas[0].AxisY.LineColor = Color.FromArgb(64, 64, 64, 64);
            // A transparent X grid leaves only the horizontal Y grid lines visible, and the next
            // lines colour them and make them dashed.
            chartProdajbi.ChartAreas[0].AxisX.MajorGrid.LineColor = Color.Transparent;
            // With four arguments FromArgb takes alpha first, so this is blue (64, 64, 255) at
            // alpha 64 out of 255, a faint line. The axis line above uses the same alpha on dark
            // grey.
            chartProdajbi.ChartAreas[0].AxisY.MajorGrid.LineColor = Color.FromArgb(64, 64, 64, 255);
            chartProdajbi.ChartAreas[0].AxisY.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
        }

        // Add series to chart based on DataTable
        private void addChartSeries(String name, String y, String x)
        {
            // Adds a stacked-column series bound to columns of the chart's DataSource. Series.Add
            // appends, so the index Count - 1 used below is always the new series. The second
            // argument is bound as the X member and the third as the Y member. Callers pass the
            // grouping column and then the aggregate, e.g. ("Сума сметки", "data", "sum_smetka").
            // Several series added for one grouping stack on the same X values.
            chartProdajbi.Series.Add(name);
            // Bind data values to series
            chartProdajbi.Series[chartProdajbi.Series.Count - 1].XValueMember = y;
            chartProdajbi.Series[chartProdajbi.Series.Count - 1].YValueMembers = x;
            chartProdajbi.Series[chartProdajbi.Series.Count - 1].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.StackedColumn;
            chartProdajbi.Series[chartProdajbi.Series.Count - 1].BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.DiagonalLeft;
            chartProdajbi.Series[chartProdajbi.Series.Count - 1].BorderColor = Color.Silver;
        }

        /// <summary>
        /// Fills all three sort combos with the same list and selects the no-sorting entry in each.
        /// With grouped false the list names document columns; with grouped true it names the
        /// aggregate columns. The position of each entry is the case number sortFunction reads, so
        /// an entry added, removed or moved here must be matched there. The combos are cleared
        /// first, so any sort the user had picked is lost whenever a grouping box changes.
        /// </summary>
        private void addSortings(bool grouped)
        {
            try
            {
                if (!grouped)
                {
                    comboSort1.Items.Clear();
                    comboSort2.Items.Clear();
                    comboSort3.Items.Clear();

                    // Index 0 means no key. From here each column takes two entries, so an odd
                    // index gives one direction and the next even index the other direction for
                    // the same column; e.g. indexes 11 and 12 both sort by the bill.
                    comboSort1.Items.Add("Без сортировка");
                    comboSort2.Items.Add("Без сортировка");
                    comboSort3.Items.Add("Без сортировка");

                    comboSort1.Items.Add("↑Номер");
                    comboSort2.Items.Add("↑Номер");
                    comboSort3.Items.Add("↑Номер");

                    comboSort1.Items.Add("↓Номер");
                    comboSort2.Items.Add("↓Номер");
                    comboSort3.Items.Add("↓Номер");

                    comboSort1.Items.Add("↑Дата");
                    comboSort2.Items.Add("↑Дата");
                    comboSort3.Items.Add("↑Дата");

                    comboSort1.Items.Add("↓Дата");
                    comboSort2.Items.Add("↓Дата");
                    comboSort3.Items.Add("↓Дата");

                    comboSort1.Items.Add("↑Контрагент");
                    comboSort2.Items.Add("↑Контрагент");
                    comboSort3.Items.Add("↑Контрагент");

                    comboSort1.Items.Add("↓Контрагент");
                    comboSort2.Items.Add("↓Контрагент");
                    comboSort3.Items.Add("↓Контрагент");

                    comboSort1.Items.Add("↑Магазин");
                    comboSort2.Items.Add("↑Магазин");
                    comboSort3.Items.Add("↑Магазин");

                    comboSort1.Items.Add("↓Магазин");
                    comboSort2.Items.Add("↓Магазин");
                    comboSort3.Items.Add("↓Магазин");

                    comboSort1.Items.Add("↑Платена");
                    comboSort2.Items.Add("↑Платена");
                    comboSort3.Items.Add("↑Платена");

                    comboSort1.Items.Add("↓Платена");
                    comboSort2.Items.Add("↓Платена");
                    comboSort3.Items.Add("↓Платена");

                    comboSort1.Items.Add("↑Сметка");
                    comboSort2.Items.Add("↑Сметка");
                    comboSort3.Items.Add("↑Сметка");

                    comboSort1.Items.Add("↓Сметка");
                    comboSort2.Items.Add("↓Сметка");
                    comboSort3.Items.Add("↓Сметка");

                    comboSort1.Items.Add("↑Сметка с ДДС");
                    comboSort2.Items.Add("↑Сметка с ДДС");
                    comboSort3.Items.Add("↑Сметка с ДДС");

                    comboSort1.Items.Add("↓Сметка с ДДС");
                    comboSort2.Items.Add("↓Сметка с ДДС");
                    comboSort3.Items.Add("↓Сметка с ДДС");

                    comboSort1.Items.Add("↑Валута");
                    comboSort2.Items.Add("↑Валута");
                    comboSort3.Items.Add("↑Валута");

                    comboSort1.Items.Add("↓Валута");
                    comboSort2.Items.Add("↓Валута");
                    comboSort3.Items.Add("↓Валута");

                    comboSort1.Items.Add("↑Краен срок плащане");
                    comboSort2.Items.Add("↑Краен срок плащане");
                    comboSort3.Items.Add("↑Краен срок плащане");

                    comboSort1.Items.Add("↓Краен срок плащане");
                    comboSort2.Items.Add("↓Краен срок плащане");
                    comboSort3.Items.Add("↓Краен срок плащане");

                    comboSort1.Items.Add("↑Приключени неприключени");
                    comboSort2.Items.Add("↑Приключени неприключени");
                    comboSort3.Items.Add("↑Приключени неприключени");

                    comboSort1.Items.Add("↓Приключени неприключени");
                    comboSort2.Items.Add("↓Приключени неприключени");
                    comboSort3.Items.Add("↓Приключени неприключени");

                    comboSort1.Items.Add("↑Служители");
                    comboSort2.Items.Add("↑Служители");
                    comboSort3.Items.Add("↑Служители");

                    comboSort1.Items.Add("↓Служители");
                    comboSort2.Items.Add("↓Служители");
                    comboSort3.Items.Add("↓Служители");

                    comboSort1.Items.Add("↑Работни места");
                    comboSort2.Items.Add("↑Работни места");
                    comboSort3.Items.Add("↑Работни места");

                    comboSort1.Items.Add("↓Работни места");
                    comboSort2.Items.Add("↓Работни места");
                    comboSort3.Items.Add("↓Работни места");

                    // Index 0 is the no-sorting entry, which sortFunction skips, so a freshly
                    // built list adds no ORDER BY key until the user picks one.
                    comboSort1.SelectedIndex = 0;
                    comboSort2.SelectedIndex = 0;
                    comboSort3.SelectedIndex = 0;
                }
                else
                {
                    comboSort1.Items.Clear();
                    comboSort2.Items.Clear();
                    comboSort3.Items.Clear();

                    // The grouped list has nine entries: no sorting, then two each for the sum of
                    // bills, the sum with VAT, the average and the average with VAT. These match
                    // cases 1 to 8 of sortFunction's grouped branch.
                    comboSort1.Items.Add("Без сортировка");
                    comboSort2.Items.Add("Без сортировка");
                    comboSort3.Items.Add("Без сортировка");

                    comboSort1.Items.Add("↑Сума сметки");
                    comboSort2.Items.Add("↑Сума сметки");
                    comboSort3.Items.Add("↑Сума сметки");

                    comboSort1.Items.Add("↓Сума сметки");
                    comboSort2.Items.Add("↓Сума сметки");
                    comboSort3.Items.Add("↓Сума сметки");

                    comboSort1.Items.Add("↑Сума сметки с ДДС");
                    comboSort2.Items.Add("↑Сума сметки с ДДС");
                    comboSort3.Items.Add("↑Сума сметки с ДДС");

                    comboSort1.Items.Add("↓Сума сметки с ДДС");
                    comboSort2.Items.Add("↓Сума сметки с ДДС");
                    comboSort3.Items.Add("↓Сума сметки с ДДС");

                    comboSort1.Items.Add("↑Средно сметки");
                    comboSort2.Items.Add("↑Средно сметки");
                    comboSort3.Items.Add("↑Средно сметки");

                    comboSort1.Items.Add("↓Средно сметки");
                    comboSort2.Items.Add("↓Средно сметки");
                    comboSort3.Items.Add("↓Средно сметки");

                    comboSort1.Items.Add("↑Средно сметки с ДДС");
                    comboSort2.Items.Add("↑Средно сметки с ДДС");
                    comboSort3.Items.Add("↑Средно сметки с ДДС");

                    comboSort1.Items.Add("↓Средно сметки с ДДС");
                    comboSort2.Items.Add("↓Средно сметки с ДДС");
                    comboSort3.Items.Add("↓Средно сметки с ДДС");

                    comboSort1.SelectedIndex = 0;
                    comboSort2.SelectedIndex = 0;
                    comboSort3.SelectedIndex = 0;
                }
            }
            catch (Exception er)
            {
                // Any error while filling the lists is only shown in a message box. The combos may
                // then be left partly filled.
                MessageBox.Show(er.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Turns the three sort combos into an ORDER BY clause, with combo 1 as the first key. The
        /// result always starts with the nine-character prefix "order by ", so callers append it
        /// only when its length is over 9, that is when at least one combo is past index 0.
        /// areGrouped chooses which column names the indexes map to, and it must agree with the
        /// list addSortings last built.
        /// </summary>
        private String sortFunction(Boolean areGrouped)
        {
            try
            {
                // Exactly nine characters long. The Length > 9 tests in buttonLoadSpravka_Click
                // rely on this exact prefix to tell an empty sort from a real one.
                String s = "order by ";

                if (!areGrouped)
                {
                    // First key. Odd indexes append the column with desc and even ones with asc,
                    // following the entry pairs addSortings adds. Index 0, and any index without a
                    // case, append nothing.
                    switch (comboSort1.SelectedIndex)
                    {
                        case 1:
                            {
                                s += "pk desc";
                                break;
                            }
                        case 2:
                            {
                                s += "pk asc";
                                break;
                            }
                        case 3:
                            {
                                s += "data desc";
                                break;
                            }
                        case 4:
                            {
                                s += "data asc";
                                break;
                            }
                        case 5:
                            {
                                s += "kontragent desc";
                                break;
                            }
                        case 6:
                            {
                                s += "kontragent asc";
                                break;
                            }
                        case 7:
                            {
                                s += "magazin desc";
                                break;
                            }
                        case 8:
                            {
                                s += "magazin asc";
                                break;
                            }
                        case 9:
                            {
                                s += "platena_prod desc";
                                break;
                            }
                        case 10:
                            {
                                s += "platena_prod asc";
                                break;
                            }
                        case 11:
                            {
                                s += "smetka desc";
                                break;
                            }
                        case 12:
                            {
                                s += "smetka asc";
                                break;
                            }
                        case 13:
                            {
                                s += "smetka_dds desc";
                                break;
                            }
                        case 14:
                            {
                                s += "smetka_dds asc";
                                break;
                            }
                        // Cases 15 and 16 sort by iniciali, the currency column, matching the
                        // currency entries at the same positions in addSortings.
                        case 15:
                            {
                                s += "iniciali desc";
                                break;
                            }
                        case 16:
                            {
                                s += "iniciali asc";
                                break;
                            }
                        case 17:
                            {
                                s += "kraen_srok_plashtane desc";
                                break;
                            }
                        case 18:
                            {
                                s += "kraen_srok_plashtane asc";
                                break;
                            }
                        case 19:
                            {
                                s += "prikliuchena_prod desc";
                                break;
                            }
                        case 20:
                            {
                                s += "prikliuchena_prod asc";
                                break;
                            }
                        case 21:
                            {
                                s += "slujitel desc";
                                break;
                            }
                        case 22:
                            {
                                s += "slujitel asc";
                                break;
                            }
                        case 23:
                            {
                                s += "rab_mqsto_nomer desc";
                                break;
                            }
                        case 24:
                            {
                                s += "rab_mqsto_nomer asc";
                                break;
                            }
                    }

                    // A comma is needed only when this key and an earlier one both exist. Combo 1
                    // at 4 and combo 2 at 11 give "order by data asc, smetka desc". Combo 1 at 0
                    // and combo 2 at 11 give "order by smetka desc" with no comma.
                    if (comboSort2.SelectedIndex > 0 && comboSort1.SelectedIndex > 0)
                        s += ", ";

                    // Second key, read through the same index-to-column table as the first.
                    switch (comboSort2.SelectedIndex)
                    {
                        case 1:
                            {
                                s += "pk desc";
                                break;
                            }
                        case 2:
                            {
                                s += "pk asc";
                                break;
                            }
                        case 3:
                            {
                                s += "data desc";
                                break;
                            }
                        case 4:
                            {
                                s += "data asc";
                                break;
                            }
                        case 5:
                            {
                                s += "kontragent desc";
                                break;
                            }
                        case 6:
                            {
                                s += "kontragent asc";
                                break;
                            }
                        case 7:
                            {
                                s += "magazin desc";
                                break;
                            }
                        case 8:
                            {
                                s += "magazin asc";
                                break;
                            }
                        case 9:
                            {
                                s += "platena_prod desc";
                                break;
                            }
                        case 10:
                            {
                                s += "platena_prod asc";
                                break;
                            }
                        case 11:
                            {
                                s += "smetka desc";
                                break;
                            }
                        case 12:
                            {
                                s += "smetka asc";
                                break;
                            }
                        case 13:
                            {
                                s += "smetka_dds desc";
                                break;
                            }
                        case 14:
                            {
                                s += "smetka_dds asc";
                                break;
                            }
                        case 15:
                            {
                                s += "iniciali desc";
                                break;
                            }
                        case 16:
                            {
                                s += "iniciali asc";
                                break;
                            }
                        case 17:
                            {
                                s += "kraen_srok_plashtane desc";
                                break;
                            }
                        case 18:
                            {
                                s += "kraen_srok_plashtane asc";
                                break;
                            }
                        case 19:
                            {
                                s += "prikliuchena_prod desc";
                                break;
                            }
                        case 20:
                            {
                                s += "prikliuchena_prod asc";
                                break;
                            }
                        case 21:
                            {
                                s += "slujitel desc";
                                break;
                            }
                        case 22:
                            {
                                s += "slujitel asc";
                                break;
                            }
                        case 23:
                            {
                                s += "rab_mqsto_nomer desc";
                                break;
                            }
                        case 24:
                            {
                                s += "rab_mqsto_nomer asc";
                                break;
                            }
                    }

                    // The third key gets a comma if either earlier key exists, so gaps are
                    // allowed. Combos at 0, 3 and 12 give "order by data desc, smetka asc".
                    if (comboSort3.SelectedIndex > 0 && (comboSort2.SelectedIndex > 0 || comboSort1.SelectedIndex > 0))
                        s += ", ";

                    // Third key, same table again.
                    switch (comboSort3.SelectedIndex)
                    {
                        case 1:
                            {
                                s += "pk desc";
                                break;
                            }
                        case 2:
                            {
                                s += "pk asc";
                                break;
                            }
                        case 3:
                            {
                                s += "data desc";
                                break;
                            }
                        case 4:
                            {
                                s += "data asc";
                                break;
                            }
                        case 5:
                            {
                                s += "kontragent desc";
                                break;
                            }
                        case 6:
                            {
                                s += "kontragent asc";
                                break;
                            }
                        case 7:
                            {
                                s += "magazin desc";
                                break;
                            }
                        case 8:
                            {
                                s += "magazin asc";
                                break;
                            }
                        case 9:
                            {
                                s += "platena_prod desc";
                                break;
                            }
                        case 10:
                            {
                                s += "platena_prod asc";
                                break;
                            }
                        case 11:
                            {
                                s += "smetka desc";
                                break;
                            }
                        case 12:
                            {
                                s += "smetka asc";
                                break;
                            }
                        case 13:
                            {
                                s += "smetka_dds desc";
                                break;
                            }
                        case 14:
                            {
                                s += "smetka_dds asc";
                                break;
                            }
                        case 15:
                            {
                                s += "iniciali desc";
                                break;
                            }
                        case 16:
                            {
                                s += "iniciali asc";
                                break;
                            }
                        case 17:
                            {
                                s += "kraen_srok_plashtane desc";
                                break;
                            }
                        case 18:
                            {
                                s += "kraen_srok_plashtane asc";
                                break;
                            }
                        case 19:
                            {
                                s += "prikliuchena_prod desc";
                                break;
                            }
                        case 20:
                            {
                                s += "prikliuchena_prod asc";
                                break;
                            }
                        case 21:
                            {
                                s += "slujitel desc";
                                break;
                            }
                        case 22:
                            {
                                s += "slujitel asc";
                                break;
                            }
                        case 23:
                            {
                                s += "rab_mqsto_nomer desc";
                                break;
                            }
                        case 24:
                            {
                                s += "rab_mqsto_nomer asc";
                                break;
                            }
                    }
                }
                else
                {
                    // Grouped branch. The names are the aliases the grouped query gives its
                    // aggregates (sum_smetka, sum_smetka_dds, avg_smetka, avg_smetka_dds). Each
                    // piece starts with a space, giving two spaces after "by". Odd indexes still
                    // mean desc and even ones asc.
                    switch (comboSort1.SelectedIndex)
                    {
                        case 1:
                            {
                                s += " sum_smetka desc";
                                break;
                            }
                        case 2:
                            {
                                s += " sum_smetka asc";
                                break;
                            }
                        case 3:
                            {
                                s += " sum_smetka_dds desc";
                                break;
                            }
                        case 4:
                            {
                                s += " sum_smetka_dds asc";
                                break;
                            }
                        case 5:
                            {
                                s += " avg_smetka desc";
                                break;
                            }
                        case 6:
                            {
                                s += " avg_smetka asc";
                                break;
                            }
                        case 7:
                            {
                                s += " avg_smetka_dds desc";
                                break;
                            }
                        case 8:
                            {
                                s += " avg_smetka_dds asc";
                                break;
                            }
                    }

                    // Same comma rule as in the document branch.
                    if (comboSort2.SelectedIndex > 0 && comboSort1.SelectedIndex > 0)
                        s += ", ";

                    switch (comboSort2.SelectedIndex)
                    {
                        case 1:
                            {
                                s += " sum_smetka desc";
                                break;
                            }
                        case 2:
                            {
                                s += " sum_smetka asc";
                                break;
                            }
                        case 3:
                            {
                                s += " sum_smetka_dds desc";
                                break;
                            }
                        case 4:
                            {
                                s += " sum_smetka_dds asc";
                                break;
                            }
                        case 5:
                            {
                                s += " avg_smetka desc";
                                break;
                            }
                        case 6:
                            {
                                s += " avg_smetka asc";
                                break;
                            }
                        case 7:
                            {
                                s += " avg_smetka_dds desc";
                                break;
                            }
                        case 8:
                            {
                                s += " avg_smetka_dds asc";
                                break;
                            }
                    }

                    // Same comma rule for the third key: one is added if either earlier key
                    // exists.
                    if (comboSort3.SelectedIndex > 0 && (comboSort2.SelectedIndex > 0 || comboSort1.SelectedIndex > 0))
                        s += ", ";

                    switch (comboSort3.SelectedIndex)
                    {
                        case 1:
                            {
                                s += " sum_smetka desc";
                                break;
                            }
                        case 2:
                            {
                                s += " sum_smetka asc";
                                break;
                            }
                        case 3:
                            {
                                s += " sum_smetka_dds desc";
                                break;
                            }
                        case 4:
                            {
                                s += " sum_smetka_dds asc";
                                break;
                            }
                        case 5:
                            {
                                s += " avg_smetka desc";
                                break;
                            }
                        case 6:
                            {
                                s += " avg_smetka asc";
                                break;
                            }
                        case 7:
                            {
                                s += " avg_smetka_dds desc";
                                break;
                            }
                        case 8:
                            {
                                s += " avg_smetka_dds asc";
                                break;
                            }
                    }
                }

                // For example, grouped with combo 1 at 3 and the others at 0 returns "order by
                // sum_smetka_dds desc". Its length is over 9, so the caller appends it.
                return s;
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // On error the empty string comes back. Its length of 0 fails every Length > 9
                // test, so the report then runs unsorted.
                return "";
            }
        }

        // The bill bounds as a condition on the given column. A bound that is not a number leaves
        // that side open, so it goes into the SQL only as a number.
        private String smetkaMezhdu(String kolona)
        {
            // From "10" and to "" with column p.smetka give " and (p.smetka between '10' and
            // p.smetka)", which is true for every bill of 10 or more. With both bounds numeric,
            // e.g. 10 and 50, both sides are quoted literals. Callers add it only when at least
            // one bound is numeric; with neither, it would compare the column with itself. The
            // leading " and " expects it to follow an existing WHERE condition.
            return " and (" + kolona + " between " + (RegExChecks.isStrNumber(textOtSmetka.Text) ? "'" + textOtSmetka.Text + "'" : kolona)
                + " and " + (RegExChecks.isStrNumber(textDoSmetka.Text) ? "'" + textDoSmetka.Text + "'" : kolona) + ")";
        }

        /// <summary>
        /// Holds the message from the last checkPrava call: empty when the right is held, otherwise
        /// the refusal text. Several handlers overwrite it in turn, so each reads it right after
        /// its own call.
        /// </summary>
        String allRight = "";
        /// <summary>
        /// Checks whether the logged-in user's group holds the right with code kod. It counts
        /// joined rows of user groups, group rights, right kinds and users, keeping only right
        /// links with is_del 0. Any count above zero returns the empty string; otherwise it returns
        /// a refusal message. Callers treat an empty result as granted.
        /// </summary>
        private String checkPrava(String kod)
        {
            // The joins tie the right kind by its code, the group to the user through
            // p.potr_grupi_fk, and the user to GlobalVars.potrebiteli.UserPK.
            if (DataManip.SelectInt("select count(*) from potrebiteli_grupi pg, potr_grupi_prava pgp, vidove_prava vp, potrebiteli p where pgp.potr_grupi_fk = pg.pk and pgp.vidove_prava_fk = vp.pk and vp.kod = '" + kod + "' and p.potr_grupi_fk = pg.pk and p.pk = '" + GlobalVars.potrebiteli.UserPK + "' and pgp.is_del = '0'") > 0)
                return "";
            else
                return "Вашите права на достъп не позволяват да работите с този модул.";
        }

        /// <summary>
        /// Lets the user type part of a partner entry and press Enter to select it. Every item is
        /// checked and no break stops the loop, so the last item containing the text wins. E.g.
        /// with items "1. abc" and "7. xab" and the text "ab", "7. xab" ends up selected. IndexOf
        /// with a string compares case-sensitively under the current culture. An empty box, or any
        /// other key, does nothing.
        /// </summary>
        private void comboKontragenti_KeyDown(object sender, KeyEventArgs e)
        {
            if (comboKontragenti.Text != "" && e.KeyCode == Keys.Return)
            {
                for (int i = 0; i < comboKontragenti.Items.Count; i++)
                {
                    if (comboKontragenti.Items[i].ToString().IndexOf(comboKontragenti.Text) >= 0)
                    {
                        comboKontragenti.SelectedIndex = i;
                    }
                }
            }
        }

        /// <summary>
        /// Prepares the form: date formats, the partner, store, employee and currency lists, the
        /// sort choices and the chart style. The lists come from four queries on one ODBC
        /// connection. Each reader is closed before the next query runs, because the same command
        /// object is reused. Any failure shows its message and leaves the later steps undone.
        /// </summary>
        private void SpravkaProdajbi_Load(object sender, EventArgs e)
        {
            try
            {
                // The query code later puts the pickers' Text straight into date literals. That
                // makes this display format also the date format sent to the database.
                dateTimeStart.CustomFormat = "dd.MM.yyyy";
                dateTimeStart.Format = DateTimePickerFormat.Custom;
                dateTimeEnd.CustomFormat = "dd.MM.yyyy";
                dateTimeEnd.Format = DateTimePickerFormat.Custom;
                dateKraenSrokOt.CustomFormat = "dd.MM.yyyy";
                dateKraenSrokOt.Format = DateTimePickerFormat.Custom;
                dateKraenSrokDo.CustomFormat = "dd.MM.yyyy";
                dateKraenSrokDo.Format = DateTimePickerFormat.Custom;


                // The connection is opened through the command, so the state check below finds it
                // open. The first query text is never run: it is replaced before ExecuteReader.
                OdbcConnection netConnection = new OdbcConnection(GlobalVars.DataBase.conStr);
                OdbcCommand sqlCommand = new OdbcCommand("select reg_number, ime from kontragenti where is_del = '0' order by ime asc", netConnection);
                sqlCommand.Connection.Open();
                OdbcDataReader myReader;

                AutoCompleteStringCollection autocompletestring = new AutoCompleteStringCollection();

                if (sqlCommand.Connection.State == System.Data.ConnectionState.Closed)
                    sqlCommand.Connection.Open();
                sqlCommand.CommandText = "Select reg_number, ime from Kontragenti where is_del=0 order by ime";
                myReader = sqlCommand.ExecuteReader();
                while (myReader.Read())
                {
                    // Entries are shaped "reg_number. name". The filter code recovers reg_number
                    // by cutting at the first ". " and looks the key up again, so this shape must
                    // be kept. The casts to String throw on a null value, which ends loading
                    // through the catch.
                    comboKontragenti.Items.Add(((String)myReader["reg_number"]) + ". " + ((String)myReader["ime"]));
                    autocompletestring.Add((String)myReader["ime"]);
                }

                // Auto-complete offers bare names, without the reg_number prefix the items carry.
                comboKontragenti.AutoCompleteCustomSource = autocompletestring;

                myReader.Close();


                sqlCommand.CommandText = "select reg_number, ime from magazini where is_del = '0'";
                myReader = sqlCommand.ExecuteReader();

                // 'Всички' sits at index 0 in the store, employee and currency lists and means no
                // filter; the report tests SelectedIndex > 0 for these. The partner list has no
                // such entry and is tested with >= 0, so it filters as soon as anything is
                // selected.
                comboMagazin.Items.Add("Всички");
                comboMagazin.SelectedIndex = 0;
                while (myReader.Read())
                {
                    comboMagazin.Items.Add(((String)myReader["reg_number"]) + ". " + ((String)myReader["ime"]));
                }

                myReader.Close();


                // mime and fime are joined with a space by SQL's || operator and aliased ime. The
                // loop can then read the same column name as for stores.
                sqlCommand.CommandText = "select reg_number, mime || ' ' || fime ime from slujiteli where is_del = '0'";
                myReader = sqlCommand.ExecuteReader();

                comboSlujitel.Items.Add("Всички");
                comboSlujitel.SelectedIndex = 0;
                while (myReader.Read())
                {
                    comboSlujitel.Items.Add(((String)myReader["reg_number"]) + ". " + ((String)myReader["ime"]));
                }

                myReader.Close();

                // Currencies are listed by iniciali alone, and the report later looks their key up
                // by this same text.
                sqlCommand.CommandText = "select iniciali from valuti where is_del = '0'";
                myReader = sqlCommand.ExecuteReader();

                comboValuti.Items.Add("Всички");
                comboValuti.SelectedIndex = 0;
                while (myReader.Read())
                {
                    comboValuti.Items.Add((String)myReader["iniciali"]);
                }

                myReader.Close();

                // Set only after the store list is filled, so comboMagazin_SelectedIndexChanged
                // skips the work-place query while loading is still under way.
                loadRabMesta = true;

                // Loads the document sort list and styles the chart. The grouping handlers replace
                // the sort list later, whenever a grouping box changes.
                addSortings(false);
                chartStyle();
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// False until loading ends. It gates the work-place query in
        /// comboMagazin_SelectedIndexChanged.
        /// </summary>
        Boolean loadRabMesta = false;
        Boolean nqkolko = false;
        /// <summary>
        /// Set to false or true by the report to record whether the last query was the document
        /// listing or the grouped one.
        /// </summary>
        Boolean grouped;

        /// <summary>
        /// Builds the report query from the form's controls, runs it and shows the result. With no
        /// grouping box checked and a start date not after the end date, it lists documents: one
        /// SELECT per checked kind (sales, deliveries, sales returns, delivery returns), joined by
        /// union all. Otherwise it builds a grouped query over sales, with deliveries unioned when
        /// checked. Other handlers call it with null arguments to refresh after a change; neither
        /// argument is read.
        /// </summary>
        private void buttonLoadSpravka_Click(object sender, EventArgs e)
        {
            try
            {
                // s1 collects the whole statement, s2 the WHERE part of the block being built, and
                // s the GROUP BY column list in grouped mode.
                String s1 = "", s2 = "", s = "", s3 = "";

                // Document mode needs every grouping box clear and start <= end. A start date
                // after the end date sends even an ungrouped request into the grouped branch.
                if (!checkGroupDate.Checked && !checkGroupKontr.Checked && !checkGroupMesec.Checked && !checkGroupGodina.Checked && !checkGroupMagazin.Checked && !checkGroupRabMesta.Checked && !checkGroupSlujitel.Checked && dateTimeStart.Value <= dateTimeEnd.Value && !checkGroupGKontr.Checked)
                {
                    // Sales block. Each filter below appends an " and ..." condition to s2 only
                    // when its control holds a usable value.
                    if (checkProd.Checked)
                    {
                        grouped = false;
                        // A dokument_vid label column is added only when another kind is also
                        // checked. A single-kind listing therefore starts with the number column,
                        // and the grid headings further down count on this.
                        if (checkDost.Checked || checkProdVryshtaniq.Checked || checkDostVryshtaniq.Checked)
                            s1 = "select 'Продажба' dokument_vid, ";
                        else
                            s1 = "select ";

                        // Each sale joins yes_no twice, once for the paid text and once for the
                        // closed text. The invoice number is reached from smetki through a left
                        // join, so a sale with no invoice still appears, with a null number.
                        s1 += "p.pk, p.data, p.\"TIME\", k.pk kontr_nomer, k.ime kontragent,m.ime || ' ' || m.adres magazin, platena.text_bg platena_prod, p.smetka, p.smetka_dds, v.iniciali, p.kraen_srok_plashane, prikliuchena.text_bg prikliuchena_prod, s.mime || ' ' || s.fime slujitel, r.rab_mqsto_nomer, f.nomer from prodajbi p, yes_no platena, yes_no prikliuchena, kontragenti k, magazini m, valuti v, potrebiteli po, slujiteli s, rabotni_mesta r, smetki sm left join fakturi f on f.smetki_fk = sm.pk ";
                        // The join conditions bind every table in the FROM list to the sale. The
                        // filters that follow append to this string.
                        s2 = "where p.platena = platena.pk and p.prikliuchena = prikliuchena.pk and p.smetki_fk = sm.pk and p.kontragenti_fk = k.pk and p.magazini_fk = m.pk and p.valuti_fk = v.pk and p.potrebiteli_fk = po.pk and p.slujiteli_fk = s.pk and p.rab_mesta_fk = r.pk ";

                        // This branch is entered only with start <= end, so the date range applies
                        // on every document run. The picker text is sent as dd.MM.yyyy, as set in
                        // Load.
                        if (dateTimeStart.Value <= dateTimeEnd.Value)
                        {
                            s2 += " and (p.data between '" + dateTimeStart.Text + "' and '" + dateTimeEnd.Text + "')";
                        }

                        // A document number applies only when RegExChecks.isStrInteger accepts it.
                        // Any other text is ignored rather than rejected.
                        if (textProdNomer.Text != "" && RegExChecks.isStrInteger(textProdNomer.Text))
                        {
                            s2 += " and p.pk = '" + textProdNomer.Text + "'";
                        }

                        // The selected entry's reg_number, the text before ". ", has its quotes
                        // doubled and is looked up again to get the partner key for the filter.
                        if (comboKontragenti.SelectedIndex >= 0)
                        {
                            s2 += " and p.kontragenti_fk = '" + DataManip.SelectInt64("select pk from kontragenti where reg_number ='" + comboKontragenti.Text.Substring(0, comboKontragenti.Text.IndexOf(". ")).Replace("'", "''") + "'") + "'";
                        }

                        // Store filter, skipped for index 0 (the 'Всички' entry). The key is found
                        // through the reg_number prefix.
                        if (comboMagazin.SelectedIndex > 0)
                        {
                            s2 += " and p.magazini_fk = '" + DataManip.SelectInt64("select pk from magazini where reg_number = '" + comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". ")) + "'") + "'";
                        }

                        // Employee filter. Here the prefix is cut at the first '.', which gives
                        // the same reg_number as the ". " cut used elsewhere when the reg_number
                        // itself has no dot.
                        if (comboSlujitel.SelectedIndex > 0)
                        {
                            s2 += " and p.slujiteli_fk = '" + DataManip.SelectInt64("select pk from slujiteli where reg_number = '" + comboSlujitel.Text.Substring(0, comboSlujitel.Text.IndexOf('.')) + "'") + "'";
                        }

                        // Currency filter, looked up by the iniciali text shown in the combo.
                        if (comboValuti.SelectedIndex > 0)
                        {
                            s2 += " and p.valuti_fk = '" + DataManip.SelectInt64("select pk from valuti where iniciali = '" + comboValuti.Text + "'") + "'";
                        }

                        // The bill range is added when at least one bound passes isStrNumber.
                        // check_S_DDS chooses whether the amount with or without VAT is tested,
                        // and smetkaMezhdu leaves a non-numeric side open.
                        if ((textOtSmetka.Text != "" && RegExChecks.isStrNumber(textOtSmetka.Text)) || (textDoSmetka.Text != "" && RegExChecks.isStrNumber(textDoSmetka.Text)))
                        {
                            if (!check_S_DDS.Checked)
                                s2 += smetkaMezhdu("p.smetka");
                            else
                                s2 += smetkaMezhdu("p.smetka_dds");
                        }

                        // Due-date range. It applies only when its box is checked and the range is
                        // not reversed.
                        if (checkKraenSrok.Checked && dateKraenSrokOt.Value <= dateKraenSrokDo.Value)
                        {
                            s2 += " and (kraen_srok_plashtane between '" + dateKraenSrokOt.Text + "' and '" + dateKraenSrokDo.Text + "')";
                        }

                        // Paid filter: checking only one box narrows to paid ('1') or unpaid ('0')
                        // rows; both or neither keep all rows. The closed filter below follows the
                        // same rule.
                        if (checkPlateni.Checked && !checkNeplateni.Checked)
                            s2 += " and p.platena = '1'";
                        else if (!checkPlateni.Checked && checkNeplateni.Checked)
                            s2 += " and p.platena = '0'";

                        if (checkPrikliucheni.Checked && !checkNeprikliucheni.Checked)
                            s2 += " and prikliuchena = '1'";
                        else if (!checkPrikliucheni.Checked && checkNeprikliucheni.Checked)
                            s2 += " and prikliuchena = '0'";

                        // Without the right with code 6R2P1, the listing keeps only rows whose
                        // potrebiteli_fk is the current user.
                        allRight = checkPrava("6R2P1");

                        if (allRight != "")
                        {
                            s2 += " and p.potrebiteli_fk = " + GlobalVars.potrebiteli.UserPK;
                        }

                        // Without the right with code 7R2P1, sales listed in skriti_prodajbi with
                        // is_del 0 are left out.
                        allRight = checkPrava("7R2P1");

                        if (allRight != "")
                        {
                            s2 += " and p.pk not in (select sp.prodajbi_fk from skriti_prodajbi sp where sp.is_del = 0) ";
                        }

                        // The is_del condition comes last, so deleted sales never show, whatever
                        // filters were added.
                        s1 = s1 + s2 + " and p.is_del = '0'";

                        String srt = sortFunction(false);

                        // The sort is appended only when sortFunction added a key beyond its
                        // nine-character prefix.
                        if (srt.Length > 9)
                            s1 += srt;
                    }

                    // Deliveries block, built the same way from dostavki. Under union all its rows
                    // line up with the sales columns by position, with p.nomer_dokument in the
                    // last place where sales have the invoice number.
                    if (checkDost.Checked)
                    {
                        if (checkProd.Checked)
                        {
                            s1 += " union all select 'Доставка' dokument_vid, ";
                        }
                        else
                        {
                            // With sales off, this block starts the statement. The label column is
                            // added only if a returns kind will be unioned after it.
                            s1 = checkProdVryshtaniq.Checked || checkDostVryshtaniq.Checked ? "select 'Доставка' dokument_vid, " : "select ";
                        }

                        s1 += "p.pk, p.data, p.\"TIME\", k.pk kontr_nomer, k.ime kontragent,m.ime || ' ' || m.adres magazin, platena.text_bg platena_prod, p.smetka, p.smetka_dds, v.iniciali, p.kraen_srok_plashtane, prikliuchena.text_bg prikliuchena_prod, s.mime || ' ' || s.fime slujitel, r.rab_mqsto_nomer, p.nomer_dokument from dostavki p, yes_no platena, yes_no prikliuchena, kontragenti k, magazini m, valuti v, potrebiteli po, slujiteli s, rabotni_mesta r ";
                        // Deliveries name their employee and work-place links rabotnici_fk and
                        // rabotni_mesta_fk. These joins, and the employee filter below, use those
                        // names.
                        s2 = "where p.platena = platena.pk and p.prikliuchena = prikliuchena.pk and p.kontragenti_fk = k.pk and p.magazini_fk = m.pk and p.valuti_fk = v.pk and p.potrebiteli_fk = po.pk and p.rabotnici_fk = s.pk and p.rabotni_mesta_fk = r.pk ";

                        if (dateTimeStart.Value <= dateTimeEnd.Value)
                        {
                            s2 += " and (p.data between '" + dateTimeStart.Text + "' and '" + dateTimeEnd.Text + "')";
                        }

                        if (textProdNomer.Text != "" && RegExChecks.isStrInteger(textProdNomer.Text))
                        {
                            s2 += " and p.pk = '" + textProdNomer.Text + "'";
                        }

                        // Same partner, store, employee and currency lookups as for sales, except
                        // that the employee key is matched against rabotnici_fk.
                        if (comboKontragenti.SelectedIndex >= 0)
                        {
                            s2 += " and p.kontragenti_fk = '" + DataManip.SelectInt64("select pk from kontragenti where reg_number ='" + comboKontragenti.Text.Substring(0, comboKontragenti.Text.IndexOf(". ")).Replace("'", "''") + "'") + "'";
                        }

                        if (comboMagazin.SelectedIndex > 0)
                        {
                            s2 += " and p.magazini_fk = '" + DataManip.SelectInt64("select pk from magazini where reg_number = '" + comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". ")) + "'") + "'";
                        }

                        if (comboSlujitel.SelectedIndex > 0)
                        {
                            s2 += " and p.rabotnici_fk = '" + DataManip.SelectInt64("select pk from slujiteli where reg_number = '" + comboSlujitel.Text.Substring(0, comboSlujitel.Text.IndexOf('.')) + "'") + "'";
                        }

                        if (comboValuti.SelectedIndex > 0)
                        {
                            s2 += " and p.valuti_fk = '" + DataManip.SelectInt64("select pk from valuti where iniciali = '" + comboValuti.Text + "'") + "'";
                        }

                        if ((textOtSmetka.Text != "" && RegExChecks.isStrNumber(textOtSmetka.Text)) || (textDoSmetka.Text != "" && RegExChecks.isStrNumber(textDoSmetka.Text)))
                        {
                            if (!check_S_DDS.Checked)
                                s2 += smetkaMezhdu("p.smetka");
                            else
                                s2 += smetkaMezhdu("p.smetka_dds");
                        }

                        if (checkKraenSrok.Checked && dateKraenSrokOt.Value <= dateKraenSrokDo.Value)
                        {
                            s2 += " and (kraen_srok_plashtane between '" + dateKraenSrokOt.Text + "' and '" + dateKraenSrokDo.Text + "')";
                        }

                        if (checkPlateni.Checked && !checkNeplateni.Checked)
                            s2 += " and platena = '1'";
                        else if (!checkPlateni.Checked && checkNeplateni.Checked)
                            s2 += " and platena = '0'";

                        if (checkPrikliucheni.Checked && !checkNeprikliucheni.Checked)
                            s2 += " and prikliuchena = '1'";
                        else if (!checkPrikliucheni.Checked && checkNeprikliucheni.Checked)
                            s2 += " and prikliuchena = '0'";

                        s1 = s1 + s2 + " and p.is_del = '0'";

                        // The delivery block appends its own sort under the same length test as
                        // the sales block.
                        String srt = sortFunction(false);

                        if (srt.Length > 9)
                            s1 += srt;
                    }

                    // Sales returns come from spravka_vyrnati_prodajbi, called in the FROM clause
                    // with the filters as arguments rather than WHERE conditions. When unioned,
                    // the text ends with "svp." so that the "* from" added below forms "svp.*
                    // from". When this kind stands alone, "select " plus "* from" gives "select *
                    // from".
                    if (checkProdVryshtaniq.Checked)
                    {
                        if (checkProd.Checked || checkDost.Checked)
                        {
                            s1 += " union all select 'Връщане по продажба' dokument_vid, svp.";
                        }
                        else
                        {
                            s1 = checkDostVryshtaniq.Checked ? "select 'Връщане по продажба' dokument_vid, svp." : "select ";
                        }

                        // Each argument stays the literal null unless its control holds a choice;
                        // the quoted values below replace it.
                        String kawKontragent = "null", kakvoMagazin = "null", kakyvSlujitel = "null", kakRabMqsto = "null", prikliuchen_plateno = "null";
                        
                        // Paid argument: '1' when only the paid box is checked, '0' when only the
                        // unpaid box is, otherwise null. The closed boxes are not passed to the
                        // routine.
                        if (checkNeplateni.Checked && checkPlateni.Checked)
                            prikliuchen_plateno = "null";

                        if (!checkNeplateni.Checked && checkPlateni.Checked)
                            prikliuchen_plateno = "'1'";

                        if (checkNeplateni.Checked && !checkPlateni.Checked)
                            prikliuchen_plateno = "'0'";

                        // The partner argument is built from the combo's whole text through
                        // DataManip.ConvertPK.StringToPK and then quoted. Any non-empty text
                        // counts, not only a selected entry.
                        if (comboKontragenti.Text != "")
                            kawKontragent = "'" + DataManip.ConvertPK.StringToPK(comboKontragenti.Text).ToString().Replace("'", "''") + "'";

                        // 'Всички' or an empty box leaves the store argument null. The employee
                        // and work-place arguments below follow the same rule.
                        if (comboMagazin.Text != "" && comboMagazin.Text != "Всички")
                            kakvoMagazin = "'" + DataManip.ConvertPK.StringToPK(comboMagazin.Text).ToString() + "'";

                        if (comboSlujitel.Text != "" && comboSlujitel.Text != "Всички")
                            kakyvSlujitel = "'" + DataManip.ConvertPK.StringToPK(comboSlujitel.Text).ToString() + "'";

                        // comboRabMqsto is filled by comboMagazin_SelectedIndexChanged, so a work
                        // place can be chosen only after a store. In the code shown it feeds only
                        // these returns arguments.
                        if (comboRabMqsto.Text != "" && comboRabMqsto.Text != "Всички")
                            kakRabMqsto = "'" + DataManip.ConvertPK.StringToPK(comboRabMqsto.Text).ToString() + "'";

                        // Argument order: partner, start date, end date, store, employee, work
                        // place, paid flag. The dates are the picker texts, quoted.
                        s1 = s1 + "* from spravka_vyrnati_prodajbi(" + kawKontragent + ", '" + dateTimeStart.Text + "', '" + dateTimeEnd.Text + "', " + kakvoMagazin + ", " + kakyvSlujitel + ", " + kakRabMqsto + ", " + prikliuchen_plateno + ") as svp";
                    }


                    // Delivery returns, with the same arguments passed to
                    // spravka_vyrnati_dostavki. Its union prefix is used whenever any earlier kind
                    // is checked.
                    if (checkDostVryshtaniq.Checked)
                    {
                        if (checkProd.Checked || checkDost.Checked || checkProdVryshtaniq.Checked)
                        {
                            s1 += " union all select 'Връщане по доставка' dokument_vid, svp.";
                        }
                        else
                        {
                            // Reached only when no other kind is checked, so no label column is
                            // needed.
                            s1 = "select ";
                        }

                        String kawKontragent = "null", kakvoMagazin = "null", kakyvSlujitel = "null", kakRabMqsto = "null", prikliuchen_plateno = "null";

                        if (checkNeplateni.Checked && checkPlateni.Checked)
                            prikliuchen_plateno = "null";

                        if (!checkNeplateni.Checked && checkPlateni.Checked)
                            prikliuchen_plateno = "'1'";

                        if (checkNeplateni.Checked && !checkPlateni.Checked)
                            prikliuchen_plateno = "'0'";

                        if (comboKontragenti.Text != "")
                            kawKontragent = "'" + DataManip.ConvertPK.StringToPK(comboKontragenti.Text).ToString().Replace("'", "''") + "'";

                        if (comboMagazin.Text != "" && comboMagazin.Text != "Всички")
                            kakvoMagazin = "'" + DataManip.ConvertPK.StringToPK(comboMagazin.Text).ToString() + "'";

                        if (comboSlujitel.Text != "" && comboSlujitel.Text != "Всички")
                            kakyvSlujitel = "'" + DataManip.ConvertPK.StringToPK(comboSlujitel.Text).ToString() + "'";

                        if (comboRabMqsto.Text != "" && comboRabMqsto.Text != "Всички")
                            kakRabMqsto = "'" + DataManip.ConvertPK.StringToPK(comboRabMqsto.Text).ToString() + "'";

                        s1 = s1 + "* from spravka_vyrnati_dostavki(" + kawKontragent + ", '" + dateTimeStart.Text + "', '" + dateTimeEnd.Text + "', " + kakvoMagazin + ", " + kakyvSlujitel + ", " + kakRabMqsto + ", " + prikliuchen_plateno + ") as svp";
                    }

                    // The adapter opens and closes the connection itself during Fill. If no kind
                    // box is checked, s1 is still empty, Fill fails and the catch shows the
                    // message.
                    OdbcConnection netConnection = new OdbcConnection(GlobalVars.DataBase.conStr);
                    OdbcDataAdapter a = new OdbcDataAdapter(s1, netConnection);

                    DataSet ds = new DataSet();
                    ds.Clear();
                    a.Fill(ds);
                    // The filled DataSet is kept in GlobalVars.DataTypes.DS as well as bound to
                    // the grid. ExportToolStripMenuItem_Click later stores the headings alongside
                    // it.
                    GlobalVars.DataTypes.DS = ds;

                    // i is the position of the first document column: 0, or 1 when the label
                    // column leads.
                    int i = 0;

                    // DefaultView is bound, so the grid builds one column per result column in
                    // SELECT order. The headings below depend on that order.
                    dataGridView1.DataSource = ds.Tables[0].DefaultView;
                    // Mono finds grid columns by name case-sensitively; the database gives the names upper-case
                    foreach (DataGridViewColumn col in dataGridView1.Columns) col.Name = col.Name.ToLower();


                    // Counts the checked kinds. With more than one, every unioned part carries the
                    // label column first.
                    int raztqg = 0;
                    if (checkDost.Checked)
                        raztqg++;
                    if (checkProd.Checked)
                        raztqg++;
                    if (checkDostVryshtaniq.Checked)
                        raztqg++;
                    if (checkProdVryshtaniq.Checked)
                        raztqg++;

                    // The label column gets a heading and is pinned to display position 0. i then
                    // moves every later heading one place right.
                    if (raztqg > 1)
                    {
                        dataGridView1.Columns[i].HeaderText = "Вид документ";
                        dataGridView1.Columns[i].Width = 120;
                        dataGridView1.Columns["dokument_vid"].DisplayIndex = 0;
                        i++;
                    }

                    // Headings are set by position, i to i + 14, covering the fifteen columns of
                    // the document SELECT; a change to that column list must be mirrored here.
                    // With two kinds checked, i is 1, so "Номер" lands on column 1, the document
                    // key.
                    dataGridView1.Columns[i].HeaderText = "Номер";
                    dataGridView1.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dataGridView1.Columns[i].Width = 70;
                    dataGridView1.Columns[i + 1].HeaderText = "Дата";
                    dataGridView1.Columns[i + 1].Width = 75;
                    dataGridView1.Columns[i + 2].HeaderText = "Час";
                    dataGridView1.Columns[i + 2].Width = 55;
                    dataGridView1.Columns[i + 3].HeaderText = "Контр. номер";
                    dataGridView1.Columns[i + 3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dataGridView1.Columns[i + 3].Width = 45;
                    dataGridView1.Columns[i + 4].HeaderText = "Контрагент";
                    dataGridView1.Columns[i + 4].Width = 70;
                    dataGridView1.Columns[i + 5].HeaderText = "Магазин";
                    dataGridView1.Columns[i + 6].HeaderText = "Платена";
                    dataGridView1.Columns[i + 6].Width = 40;
                    dataGridView1.Columns[i + 7].HeaderText = "Сметка";
                    dataGridView1.Columns[i + 7].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dataGridView1.Columns[i + 7].Width = 50;
                    // With checkBoxDo2Znak checked, the bill columns show two decimals with group
                    // separators (format N2). Otherwise the format is cleared to the default.
                    if (checkBoxDo2Znak.Checked)
                        dataGridView1.Columns[i + 7].DefaultCellStyle.Format = "N2";
                    else
                        dataGridView1.Columns[i + 7].DefaultCellStyle.Format = "";
                    dataGridView1.Columns[i + 8].HeaderText = "Сметка с ДДС";
                    dataGridView1.Columns[i + 8].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dataGridView1.Columns[i + 8].Width = 50;
                    if (checkBoxDo2Znak.Checked)
                        dataGridView1.Columns[i + 8].DefaultCellStyle.Format = "N2";
                    else
                        dataGridView1.Columns[i + 8].DefaultCellStyle.Format = "";
                    dataGridView1.Columns[i + 9].HeaderText = "Валута";
                    dataGridView1.Columns[i + 9].Width = 43;
                    dataGridView1.Columns[i + 10].HeaderText = "Кр. Срок Пл.";
                    dataGridView1.Columns[i + 10].Width = 75;
                    dataGridView1.Columns[i + 11].HeaderText = "Приключена";
                    dataGridView1.Columns[i + 11].Width = 45;
                    dataGridView1.Columns[i + 12].HeaderText = "Служител";
                    dataGridView1.Columns[i + 12].Width = 60;
                    dataGridView1.Columns[i + 13].HeaderText = "Работно място";
                    dataGridView1.Columns[i + 13].Width = 60;
                    // The last column holds the invoice number for sales and nomer_dokument for
                    // deliveries.
                    dataGridView1.Columns[i + 14].HeaderText = "Фактура №";
                    dataGridView1.Columns[i + 14].Width = 80;
                }
                else
                {
                    // Grouped mode gives one row per combination of the checked keys and currency,
                    // with the count, sums and averages of the bill. The sales part is always
                    // built. When only deliveries are checked it is discarded below; with neither
                    // kind checked, the report still shows grouped sales.
                    grouped = true;

                    // The kind label is needed only when deliveries will be unioned after the
                    // sales.
                    if (checkDost.Checked)
                        s1 = "select 'Продажба' vid_dokument, ";
                    else
                        s1 = "select ";

                    // Date, month and year assign s rather than append to it, so whichever of them
                    // is checked becomes the first grouping key. The other keys append with a
                    // comma.
                    if (checkGroupDate.Checked)
                    {
                        s1 += "p.data data, ";
                        s = "p.data ";
                    }

                    if (checkGroupMesec.Checked)
                    {
                        // Builds a text key from the month and year numbers: month 3 gives "3м. "
                        // followed by the year number and "г.". The GROUP BY uses the alias mesec.
                        s1 += "extract(month from p.data)||'м. '||extract(year from p.data)||'г.' mesec, ";
                        s = "mesec ";
                    }

                    if (checkGroupGodina.Checked)
                    {
                        s1 += "extract(year from p.data) godina, ";
                        s = "godina ";
                    }

                    // The GROUP BY repeats the expression itself rather than the alias magazin.
                    // The alias in the select is the name the grid looks up.
                    if (checkGroupMagazin.Checked)
                    {
                        s1 += "m.ime || ' ' || m.adres magazin, ";
                        if (s.Length == 0) s = "m.ime || ' ' || m.adres "; else s += ", m.ime || ' ' || m.adres ";
                    }

                    if (checkGroupSlujitel.Checked)
                    {
                        s1 += "s.mime || ' ' || s.fime slujitel, ";
                        if (s.Length == 0) s = "s.mime || ' ' || s.fime "; else s += ", s.mime || ' ' || s.fime ";
                    }

                    if (checkGroupRabMesta.Checked)
                    {
                        s1 += "r.rab_mqsto_nomer rab_mqsto, ";
                        if (s.Length == 0) s = "r.rab_mqsto_nomer "; else s += ", r.rab_mqsto_nomer ";
                    }

                    if (checkGroupKontr.Checked)
                    {
                        s1 += "k.ime kontr, ";
                        if (s.Length == 0) s = "k.ime "; else s += ", k.ime ";
                    }

                    // Partner kind needs kontragenti_vid, which is joined in only when this box is
                    // checked (see s12 below).
                    if (checkGroupGKontr.Checked)
                    {
                        s1 += "kv.ime kontr_vid, ";
                        if (s.Length == 0) s = " kv.ime "; else s += ", kv.ime ";
                    }


                    // The aggregates and the currency close the select list. Their aliases are the
                    // names sortFunction's grouped branch sorts by and the chart binds to.
                    s1 += "count(*) broi, sum(smetka) sum_smetka, sum(smetka_dds) sum_smetka_dds, avg(smetka) avg_smetka, avg(smetka_dds) avg_smetka_dds, v.iniciali val ";

                    // Unlike document mode, is_del is tested here at the start of the WHERE part.
                    s2 = "where p.kontragenti_fk = k.pk and p.magazini_fk = m.pk and p.valuti_fk = v.pk and p.potrebiteli_fk = po.pk and p.slujiteli_fk = s.pk and p.rab_mesta_fk = r.pk and p.is_del = '0' ";

                    // The same two rights narrow the grouped sales as in document mode: own rows
                    // only, and hidden sales left out.
                    allRight = checkPrava("6R2P1");

                    if (allRight != "")
                    {
                        s2 += " and p.potrebiteli_fk = " + GlobalVars.potrebiteli.UserPK;
                    }

                    allRight = checkPrava("7R2P1");

                    if (allRight != "")
                    {
                        s2 += " and p.pk not in (select sp.prodajbi_fk from skriti_prodajbi sp where sp.is_del = 0) ";
                    }

                    // Grouped mode can be reached with start after end. The date range is then
                    // left out and every date is grouped.
                    if (dateTimeStart.Value <= dateTimeEnd.Value)
                    {
                        s2 += " and (p.data between '" + dateTimeStart.Text + "' and '" + dateTimeEnd.Text + "')";
                    }

                    if (textProdNomer.Text != "" && RegExChecks.isStrInteger(textProdNomer.Text))
                    {
                        s2 += " and p.pk = '" + textProdNomer.Text + "'";
                    }

                    if (comboKontragenti.SelectedIndex >= 0)
                    {
                        s2 += " and p.kontragenti_fk = '" + DataManip.SelectInt64("select pk from kontragenti where reg_number ='" + comboKontragenti.Text.Substring(0, comboKontragenti.Text.IndexOf(". ")).Replace("'", "''") + "'") + "'";
                    }

                    if (comboMagazin.SelectedIndex > 0)
                    {
                        s2 += " and p.magazini_fk = '" + DataManip.SelectInt64("select pk from magazini where reg_number = '" + comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". ")) + "'") + "'";
                    }

                    if (comboSlujitel.SelectedIndex > 0)
                    {
                        s2 += " and p.slujiteli_fk = '" + DataManip.SelectInt64("select pk from slujiteli where reg_number = '" + comboSlujitel.Text.Substring(0, comboSlujitel.Text.IndexOf(". ")) + "'") + "'";
                    }

                    if (comboValuti.SelectedIndex > 0)
                    {
                        s2 += " and p.valuti_fk = '" + DataManip.SelectInt64("select pk from valuti where iniciali = '" + comboValuti.Text + "'") + "'";
                    }

                    if ((textOtSmetka.Text != "" && RegExChecks.isStrNumber(textOtSmetka.Text)) || (textDoSmetka.Text != "" && RegExChecks.isStrNumber(textDoSmetka.Text)))
                    {
                        if (!check_S_DDS.Checked)
                            s2 += smetkaMezhdu("p.smetka");
                        else
                            s2 += smetkaMezhdu("p.smetka_dds");
                    }

                    if (checkKraenSrok.Checked && dateKraenSrokOt.Value <= dateKraenSrokDo.Value)
                    {
                        s2 += " and (p.kraen_srok_plashane between '" + dateKraenSrokOt.Text + "' and '" + dateKraenSrokDo.Text + "')";
                    }

                    if (checkPlateni.Checked && !checkNeplateni.Checked)
                        s2 += " and platena = '1'";
                    else if (!checkPlateni.Checked && checkNeplateni.Checked)
                        s2 += " and platena = '0'";

                    if (checkPrikliucheni.Checked && !checkNeprikliucheni.Checked)
                        s2 += " and prikliuchena = '1'";
                    else if (!checkPrikliucheni.Checked && checkNeprikliucheni.Checked)
                        s2 += " and prikliuchena = '0'";
                    
                    // The sort is computed now. When deliveries are added, it is placed after the
                    // union instead of here.
                    String srt = sortFunction(true);

                    // Tables for the sales part. kontragenti_vid is added only for grouping by
                    // partner kind, so its join does not narrow other reports.
                    String s12 = "from prodajbi p, kontragenti k, magazini m, valuti v, potrebiteli po, slujiteli s, rabotni_mesta r ";

                    if (checkGroupGKontr.Checked)
                    {
                        s12 += ", kontragenti_vid kv ";
                        // Links each partner to its kind so kv.ime can serve as a grouping key.
                        s2 += " and k.kontragenti_vid_fk = kv.pk";
                    }

                    // v.iniciali is always a grouping key, so a store with sales in two currencies
                    // yields two rows and the sums never mix currencies.
                    s1 = s1 + s12 + s2 + " group by " + s + ", v.iniciali ";

                    // With deliveries the sort goes after the union, over it as a derived table: Firebird takes no names in a union's order by
                    if (srt.Length > 9 && !checkDost.Checked)
                        s1 += srt;

                    // Delivery part of the grouped report, built from dostavki with the same keys
                    // and aggregates so the two parts line up under union all.
                    if (checkDost.Checked)
                    {
                        if (checkProd.Checked)
                        {
                            s1 += " union all select 'Доставка' vid_dokument, ";
                        }
                        else
                        {
                            // With sales unchecked, the sales text built so far is dropped and the
                            // statement starts again from here.
                            s1 = "select ";
                        }

                        grouped = true;
                        if (checkGroupDate.Checked)
                        {
                            s1 += "p.data data, ";
                            s = "p.data ";
                        }

                        if (checkGroupMesec.Checked)
                        {
                            s1 += "extract(month from p.data)||'м. '||extract(year from p.data)||'г.' mesec, ";
                            s = "mesec ";
                        }

                        if (checkGroupGodina.Checked)
                        {
                            s1 += "extract(year from p.data) godina, ";
                            s = "godina ";
                        }

                        if (checkGroupMagazin.Checked)
                        {
                            s1 += "m.ime || ' ' || m.adres magazin, ";
                            if (s.Length == 0) s = "m.ime || ' ' || m.adres "; else s += ", m.ime || ' ' || m.adres ";
                        }

                        if (checkGroupSlujitel.Checked)
                        {
                            s1 += "s.mime || ' ' || s.fime slujitel, ";
                            if (s.Length == 0) s = "s.mime || ' ' || s.fime "; else s += ", s.mime || ' ' || s.fime ";
                        }

                        if (checkGroupRabMesta.Checked)
                        {
                            s1 += "r.rab_mqsto_nomer rab_mqsto, ";
                            if (s.Length == 0) s = "r.rab_mqsto_nomer "; else s += ", r.rab_mqsto_nomer ";
                        }

                        if (checkGroupKontr.Checked)
                        {
                            s1 += "k.ime kontr, ";
                            if (s.Length == 0) s = "k.ime "; else s += ", k.ime ";
                        }

                        s1 += "count(*) broi, sum(smetka) sum_smetka, sum(smetka_dds) sum_smetka_dds, avg(smetka) avg_smetka, avg(smetka_dds) avg_smetka_dds, v.iniciali val ";

                        // Deliveries use rabotnici_fk and rabotni_mesta_fk for the employee and
                        // work-place joins.
                        s2 = "where p.kontragenti_fk = k.pk and p.magazini_fk = m.pk and p.valuti_fk = v.pk and p.potrebiteli_fk = po.pk and p.rabotnici_fk = s.pk and p.rabotni_mesta_fk = r.pk and p.is_del = '0' ";

                        allRight = checkPrava("7R2P1");

                        if (allRight != "")
                        {
                            s2 += " and p.pk not in (select sp.prodajbi_fk from skriti_prodajbi sp where sp.is_del = 0) ";
                        }

                        if (dateTimeStart.Value <= dateTimeEnd.Value)
                        {
                            s2 += " and (p.data between '" + dateTimeStart.Text + "' and '" + dateTimeEnd.Text + "')";
                        }

                        if (textProdNomer.Text != "" && RegExChecks.isStrInteger(textProdNomer.Text))
                        {
                            s2 += " and p.pk = '" + textProdNomer.Text + "'";
                        }

                        if (comboKontragenti.SelectedIndex >= 0)
                        {
                            s2 += " and p.kontragenti_fk = '" + DataManip.SelectInt64("select pk from kontragenti where reg_number ='" + comboKontragenti.Text.Substring(0, comboKontragenti.Text.IndexOf(". ")).Replace("'", "''") + "'") + "'";
                        }

                        if (comboMagazin.SelectedIndex > 0)
                        {
                            s2 += " and p.magazini_fk = '" + DataManip.SelectInt64("select pk from magazini where reg_number = '" + comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". ")) + "'") + "'";
                        }

                        if (comboSlujitel.SelectedIndex > 0)
                        {
                            s2 += " and p.rabotnici_fk = '" + DataManip.SelectInt64("select pk from slujiteli where reg_number = '" + comboSlujitel.Text.Substring(0, comboSlujitel.Text.IndexOf(". ")) + "'") + "'";
                        }

                        if (comboValuti.SelectedIndex > 0)
                        {
                            s2 += " and p.valuti_fk = '" + DataManip.SelectInt64("select pk from valuti where iniciali = '" + comboValuti.Text + "'") + "'";
                        }

                        if ((textOtSmetka.Text != "" && RegExChecks.isStrNumber(textOtSmetka.Text)) || (textDoSmetka.Text != "" && RegExChecks.isStrNumber(textDoSmetka.Text)))
                        {
                            if (!check_S_DDS.Checked)
                                s2 += smetkaMezhdu("p.smetka");
                            else
                                s2 += smetkaMezhdu("p.smetka_dds");
                        }

                        if (checkKraenSrok.Checked && dateKraenSrokOt.Value <= dateKraenSrokDo.Value)
                        {
                            s2 += " and (kraen_srok_plashtane between '" + dateKraenSrokOt.Text + "' and '" + dateKraenSrokDo.Text + "')";
                        }

                        if (checkPlateni.Checked && !checkNeplateni.Checked)
                            s2 += " and platena = '1'";
                        else if (!checkPlateni.Checked && checkNeplateni.Checked)
                            s2 += " and platena = '0'";

                        if (checkPrikliucheni.Checked && !checkNeprikliucheni.Checked)
                            s2 += " and prikliuchena = '1'";
                        else if (!checkPrikliucheni.Checked && checkNeprikliucheni.Checked)
                            s2 += " and prikliuchena = '0'";

                        allRight = checkPrava("6R2P1");

                        if (allRight != "")
                        {
                            s2 += " and p.potrebiteli_fk = " + GlobalVars.potrebiteli.UserPK;
                        }

                        allRight = checkPrava("7R2P1");

                        if (allRight != "")
                        {
                            s2 += " and p.pk not in (select sp.prodajbi_fk from skriti_prodajbi sp where sp.is_del = 0) ";
                        }

                        // The sort is read again for the wrapper below. The sort combos have not
                        // changed, so it matches the value taken for the sales part.
                        srt = sortFunction(true);

                        // The delivery part ends with its own GROUP BY on s and v.iniciali; no
                        // sort is attached to this part directly.
                        s1 = s1 + "from dostavki p, kontragenti k, magazini m, valuti v, potrebiteli po, slujiteli s, rabotni_mesta r " + s2 + " group by " + s + ", v.iniciali ";

                        // The whole statement is wrapped as a derived table, so the ORDER BY names
                        // such as sum_smetka refer to its columns. E.g. "select * from (… union
                        // all …) order by  avg_smetka asc".
                        if (srt.Length > 9)
                            s1 = "select * from (" + s1 + ") " + srt;
                    }

                    // Same fill, binding and sharing through GlobalVars.DataTypes.DS as in
                    // document mode.
                    OdbcConnection netConnection = new OdbcConnection(GlobalVars.DataBase.conStr);
                    OdbcDataAdapter sdac = new OdbcDataAdapter(s1, netConnection);

                    DataSet ds = new DataSet();

                    ds.Clear();
                    sdac.Fill(ds);
                    GlobalVars.DataTypes.DS = ds;

                    dataGridView1.DataSource = ds.Tables[0].DefaultView;
                    // Mono finds grid columns by name case-sensitively; the database gives the names upper-case
                    foreach (DataGridViewColumn col in dataGridView1.Columns) col.Name = col.Name.ToLower();

                    // Each block below moves its named column to display position i, writes a
                    // heading on the grid column at position i, then advances i.
                    int i = 0;

                    // The label column exists only when both kinds are checked. With deliveries
                    // alone, the sales text, label included, was discarded.
                    if (checkProd.Checked && checkDost.Checked)
                    {
                        dataGridView1.Columns["vid_dokument"].DisplayIndex = i;
                        dataGridView1.Columns[i].HeaderText = "Вид док.";
                        dataGridView1.Columns[i].Width = 85;
                        i++;
                    }

                    // Date grouping: placement, heading and, when checkShowGraphic is checked, a
                    // chart with the date on the X axis.
                    if (checkGroupDate.Checked)
                    {
                        dataGridView1.Columns["data"].DisplayIndex = i;
                        dataGridView1.Columns[i].HeaderText = "Дата";
                        i++;

                        // Each grouping block clears and rebinds the chart. When several grouping
                        // boxes are checked with chart output, the last block to run decides the X
                        // axis; e.g. store and employee both checked put employees on X.
                        if (checkShowGraphic.Checked)
                        {
                            // Clearing first lets addChartSeries add the same series names again
                            // without clashing with the previous run's series.
                            chartProdajbi.Series.Clear();
                            // The chart reads from the same table the grid shows.
                            chartProdajbi.DataSource = ds.Tables[0];
                            chartProdajbi.Visible = true;

                            if (checkBroi.Checked)
                            {
                                // One series per checked measure, all stacked on the date column.
                                addChartSeries("Брой продажби", "data", "broi");
                            }

                            if (checkSumSmetki.Checked)
                            {
                                addChartSeries("Сума сметки", "data", "sum_smetka");
                            }

                            if (checkSumSmetkiDDS.Checked)
                            {
                                addChartSeries("Сума сметки с ДДС", "data", "sum_smetka_dds");
                            }

                            if (checkAvgSmetka.Checked)
                            {
                                addChartSeries("Средно сметки", "data", "avg_smetka");
                            }

                            if (checkAvgSmetkaDDS.Checked)
                            {
                                addChartSeries("Средно сметки с ДДС", "data", "avg_smetka_dds");
                            }
                        }
                        else
                        {
                            // Without chart output the chart is hidden. Through
                            // chartProdajbi_VisibleChanged, that gives its space back to the grid.
                            chartProdajbi.Visible = false;
                        }
                    }

                    // Month grouping, placed and charted like the date block, with the mesec text
                    // on the X axis.
                    if (checkGroupMesec.Checked)
                    {
                        dataGridView1.Columns["mesec"].DisplayIndex = i;
                        dataGridView1.Columns[i].HeaderText = "Месец";
                        dataGridView1.Columns[i].Width = 85;
                        i++;

                        if (checkShowGraphic.Checked)
                        {
                            chartProdajbi.Series.Clear();
                            chartProdajbi.DataSource = ds.Tables[0];
                            chartProdajbi.Visible = true;

                            if (checkBroi.Checked)
                            {
                                addChartSeries("Месец", "mesec", "broi");
                            }

                            if (checkSumSmetki.Checked)
                            {
                                addChartSeries("Сума сметки", "mesec", "sum_smetka");
                            }

                            if (checkSumSmetkiDDS.Checked)
                            {
                                addChartSeries("Сума сметки с ДДС", "mesec", "sum_smetka_dds");
                            }

                            if (checkAvgSmetka.Checked)
                            {
                                addChartSeries("Средно сметки", "mesec", "avg_smetka");
                            }

                            if (checkAvgSmetkaDDS.Checked)
                            {
                                addChartSeries("Средно сметки с ДДС", "mesec", "avg_smetka_dds");
                            }
                        }
                        else
                        {
                            chartProdajbi.Visible = false;
                        }
                    }

                    // Year grouping, same pattern with godina on the X axis.
                    if (checkGroupGodina.Checked)
                    {
                        dataGridView1.Columns["godina"].DisplayIndex = i;
                        dataGridView1.Columns[i].HeaderText = "Година";
                        dataGridView1.Columns[i].Width = 60;
                        i++;

                        if (checkShowGraphic.Checked)
                        {
                            chartProdajbi.Series.Clear();
                            chartProdajbi.DataSource = ds.Tables[0];
                            chartProdajbi.Visible = true;

                            if (checkBroi.Checked)
                            {
                                addChartSeries("Месец", "godina", "broi");
                            }

                            if (checkSumSmetki.Checked)
                            {
                                addChartSeries("Сума сметки", "godina", "sum_smetka");
                            }

                            if (checkSumSmetkiDDS.Checked)
                            {
                                addChartSeries("Сума сметки с ДДС", "godina", "sum_smetka_dds");
                            }

                            if (checkAvgSmetka.Checked)
                            {
                                addChartSeries("Средно сметки", "godina", "avg_smetka");
                            }

                            if (checkAvgSmetkaDDS.Checked)
                            {
                                addChartSeries("Средно сметки с ДДС", "godina", "avg_smetka_dds");
                            }
                        }
                        else
                        {
                            chartProdajbi.Visible = false;
                        }
                    }

                    // Partner grouping, same pattern with kontr on the X axis.
                    if (checkGroupKontr.Checked)
                    {
                        dataGridView1.Columns["kontr"].DisplayIndex = i;
                        dataGridView1.Columns[i].HeaderText = "Контрагент";
                        i++;

                        if (checkShowGraphic.Checked)
                        {
                            chartProdajbi.Series.Clear();
                            chartProdajbi.DataSource = ds.Tables[0];
                            chartProdajbi.Visible = true;

                            if (checkBroi.Checked)
                            {
                                addChartSeries("Месец", "kontr", "broi");
                            }

                            if (checkSumSmetki.Checked)
                            {
                                addChartSeries("Сума сметки", "kontr", "sum_smetka");
                            }

                            if (checkSumSmetkiDDS.Checked)
                            {
                                addChartSeries("Сума сметки с ДДС", "kontr", "sum_smetka_dds");
                            }

                            if (checkAvgSmetka.Checked)
                            {
                                addChartSeries("Средно сметки", "kontr", "avg_smetka");
                            }

                            if (checkAvgSmetkaDDS.Checked)
                            {
                                addChartSeries("Средно сметки с ДДС", "kontr", "avg_smetka_dds");
                            }
                        }
                        else
                        {
                            chartProdajbi.Visible = false;
                        }
                    }

                    // Store grouping, same pattern with magazin on the X axis.
                    if (checkGroupMagazin.Checked)
                    {
                        dataGridView1.Columns["magazin"].DisplayIndex = i;
                        dataGridView1.Columns[i].HeaderText = "Магазин";
                        i++;

                        if (checkShowGraphic.Checked)
                        {
                            chartProdajbi.Series.Clear();
                            chartProdajbi.DataSource = ds.Tables[0];
                            chartProdajbi.Visible = true;

                            if (checkBroi.Checked)
                            {
                                addChartSeries("Месец", "magazin", "broi");
                            }

                            if (checkSumSmetki.Checked)
                            {
                                addChartSeries("Сума сметки", "magazin", "sum_smetka");
                            }

                            if (checkSumSmetkiDDS.Checked)
                            {
                                addChartSeries("Сума сметки с ДДС", "magazin", "sum_smetka_dds");
                            }

                            if (checkAvgSmetka.Checked)
                            {
                                addChartSeries("Средно сметки", "magazin", "avg_smetka");
                            }

                            if (checkAvgSmetkaDDS.Checked)
                            {
                                addChartSeries("Средно сметки с ДДС", "magazin", "avg_smetka_dds");
                            }
                        }
                        else
                        {
                            chartProdajbi.Visible = false;
                        }
                    }

                    // Work-place grouping, same pattern with rab_mqsto on the X axis.
                    if (checkGroupRabMesta.Checked)
                    {
                        dataGridView1.Columns["rab_mqsto"].DisplayIndex = i;
                        dataGridView1.Columns[i].HeaderText = "Работно място";
                        i++;

                        if (checkShowGraphic.Checked)
                        {
                            chartProdajbi.Series.Clear();
                            chartProdajbi.DataSource = ds.Tables[0];
                            chartProdajbi.Visible = true;

                            if (checkBroi.Checked)
                            {
                                addChartSeries("Месец", "rab_mqsto", "broi");
                            }

                            if (checkSumSmetki.Checked)
                            {
                                addChartSeries("Сума сметки", "rab_mqsto", "sum_smetka");
                            }

                            if (checkSumSmetkiDDS.Checked)
                            {
                                addChartSeries("Сума сметки с ДДС", "rab_mqsto", "sum_smetka_dds");
                            }

                            if (checkAvgSmetka.Checked)
                            {
                                addChartSeries("Средно сметки", "rab_mqsto", "avg_smetka");
                            }

                            if (checkAvgSmetkaDDS.Checked)
                            {
                                addChartSeries("Средно сметки с ДДС", "rab_mqsto", "avg_smetka_dds");
                            }
                        }
                        else
                        {
                            chartProdajbi.Visible = false;
                        }
                    }

                    // Employee grouping, same pattern with slujitel on the X axis.
                    if (checkGroupSlujitel.Checked)
                    {
                        dataGridView1.Columns["slujitel"].DisplayIndex = i;
                        dataGridView1.Columns[i].HeaderText = "Служител";
                        i++;

                        if (checkShowGraphic.Checked)
                        {
                            chartProdajbi.Series.Clear();
                            chartProdajbi.DataSource = ds.Tables[0];
                            chartProdajbi.Visible = true;

                            if (checkBroi.Checked)
                            {
                                addChartSeries("Месец", "slujitel", "broi");
                            }

                            if (checkSumSmetki.Checked)
                            {
                                addChartSeries("Сума сметки", "slujitel", "sum_smetka");
                            }

                            if (checkSumSmetkiDDS.Checked)
                            {
                                addChartSeries("Сума сметки с ДДС", "slujitel", "sum_smetka_dds");
                            }

                            if (checkAvgSmetka.Checked)
                            {
                                addChartSeries("Средно сметки", "slujitel", "avg_smetka");
                            }

                            if (checkAvgSmetkaDDS.Checked)
                            {
                                addChartSeries("Средно сметки с ДДС", "slujitel", "avg_smetka_dds");
                            }
                        }
                        else
                        {
                            chartProdajbi.Visible = false;
                        }
                    }

                    // Partner-kind grouping, same pattern with kontr_vid on the X axis.
                    if (checkGroupGKontr.Checked)
                    {
                        dataGridView1.Columns["kontr_vid"].DisplayIndex = i;
                        dataGridView1.Columns[i].HeaderText = "Контрагент вид";
                        i++;

                        if (checkShowGraphic.Checked)
                        {
                            chartProdajbi.Series.Clear();
                            chartProdajbi.DataSource = ds.Tables[0];
                            chartProdajbi.Visible = true;

                            if (checkBroi.Checked)
                            {
                                addChartSeries("Месец", "kontr_vid", "broi");
                            }

                            if (checkSumSmetki.Checked)
                            {
                                addChartSeries("Сума сметки", "kontr_vid", "sum_smetka");
                            }

                            if (checkSumSmetkiDDS.Checked)
                            {
                                addChartSeries("Сума сметки с ДДС", "kontr_vid", "sum_smetka_dds");
                            }

                            if (checkAvgSmetka.Checked)
                            {
                                addChartSeries("Средно сметки", "kontr_vid", "avg_smetka");
                            }

                            if (checkAvgSmetkaDDS.Checked)
                            {
                                addChartSeries("Средно сметки с ДДС", "kontr_vid", "avg_smetka_dds");
                            }
                        }
                        else
                        {
                            chartProdajbi.Visible = false;
                        }
                    }

                    // The count, sums, averages and currency follow the key columns in display
                    // order. Their names come from the aliases in the grouped select.
                    dataGridView1.Columns["broi"].DisplayIndex = i;
                    dataGridView1.Columns[i].HeaderText = "Брой продажби";
                    dataGridView1.Columns[i].Width = 50;
                    i++;

                    dataGridView1.Columns["sum_smetka"].DisplayIndex = i;
                    dataGridView1.Columns[i].HeaderText = "Сума сметки";
                    i++;

                    dataGridView1.Columns["sum_smetka_dds"].DisplayIndex = i;
                    dataGridView1.Columns[i].HeaderText = "Сума сметки ДДС";
                    i++;

                    dataGridView1.Columns["avg_smetka"].DisplayIndex = i;
                    dataGridView1.Columns[i].HeaderText = "Средна сметка";
                    i++;

                    dataGridView1.Columns["avg_smetka_dds"].DisplayIndex = i;
                    dataGridView1.Columns[i].HeaderText = "Средна сметка ДДС";
                    i++;

                    dataGridView1.Columns["val"].DisplayIndex = i;
                    dataGridView1.Columns[i].HeaderText = "Валута";
                    i++;


                    // After binding, number formatting goes to every visible column whose type is
                    // Double, which covers the sums and averages; other value types keep their
                    // format. With two decimals on, 1234.5 shows as 1,234.50 in a culture that
                    // groups with commas.
                    for (int j = 0; j < dataGridView1.ColumnCount; j++)
                    {
                        if (dataGridView1.Columns[j].Visible && dataGridView1.Columns[j].ValueType == typeof(Double))
                        {
                            if (checkBoxDo2Znak.CheckState == CheckState.Checked)
                            {
                                dataGridView1.Columns[j].DefaultCellStyle.Format = "N2";
                            }
                            else
                                dataGridView1.Columns[j].DefaultCellStyle.Format = "";
                        }
                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the double-clicked document for editing, but only when no returns kind is checked.
        /// A row counts as a sale when its first cell reads "Продажба" or when sales are the only
        /// document kind checked; other rows open as deliveries. A header double-click gives
        /// RowIndex -1, Rows[-1] throws, and the catch shows the message.
        /// </summary>
        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (((dataGridView1.Rows[e.RowIndex].Cells[0].Value.ToString() == "Продажба") || (checkProd.Checked && !checkDost.Checked)) && !checkProdVryshtaniq.Checked && !checkDostVryshtaniq.Checked)
                {
                    if (MessageBox.Show("Искате ли да заредите избраната от вас продажба?", "Garvilia софт", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        GlobalVars.Prodajbi.nova = false;
                        // The key is in cell 0 when no label column exists (sales only) and in
                        // cell 1 when the label comes first.
                        if (!checkDost.Checked && checkProd.Checked)
                            GlobalVars.Prodajbi.staraProdPK = Convert.ToInt64(dataGridView1.Rows[e.RowIndex].Cells[0].Value.ToString());
                        else
                            GlobalVars.Prodajbi.staraProdPK = Convert.ToInt64(dataGridView1.Rows[e.RowIndex].Cells[1].Value.ToString());
                        ProdajbaForm a = new ProdajbaForm();
                        a.Show();
                        // pokajiMain is cleared after the document form opens. This report stays
                        // open, unlike the context-menu load, which closes it.
                        GlobalVars.mainVars.pokajiMain = false;
                    }
                }
                else if (!checkProdVryshtaniq.Checked  && !checkDostVryshtaniq.Checked)
                {
                    // Delivery branch. The key cell follows the same rule, with cell 0 only when
                    // deliveries are the sole kind checked.
                    if (MessageBox.Show("Искате ли да заредите избраната от вас доставка?", "Garvilia софт", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        GlobalVars.Dostavki.nova = false;
                        if (checkDost.Checked && !checkProd.Checked)
                            GlobalVars.Dostavki.staraDostPK = Convert.ToInt64(dataGridView1.Rows[e.RowIndex].Cells[0].Value.ToString());
                        else
                            GlobalVars.Dostavki.staraDostPK = Convert.ToInt64(dataGridView1.Rows[e.RowIndex].Cells[1].Value.ToString());
                        DostavkaForm a = new DostavkaForm();
                        a.Show();
                        GlobalVars.mainVars.pokajiMain = false;
                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Re-runs the report with the current filters.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            buttonLoadSpravka_Click(null, null);
        }

        /// <summary>
        /// Another button that re-runs the report with the current filters.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            buttonLoadSpravka_Click(null, null);
        }

        /// <summary>
        /// Keeps the grid filling the form below the 173-pixel-high tab control: width is form
        /// width minus 16, height is form height minus 259 and minus otklY for the chart. A 1000 by
        /// 700 form gives a 984 by 441 grid, or 984 by 323 with the chart shown.
        /// </summary>
        private void SpravkaProdajbi_SizeChanged(object sender, EventArgs e)
        {
            dataGridView1.Size = new Size(this.Size.Width - 16, (this.Size.Height) - (217 + 42) - otklY);
            tabControl1.Size = new Size(this.Size.Width - 16, 173);
        }

        /// <summary>
        /// Enables the due-date pickers only while the box is checked. The query applies the
        /// due-date range under the same box.
        /// </summary>
        private void checkKraenSrok_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (checkKraenSrok.Checked)
                {
                    dateKraenSrokOt.Enabled = true;
                    dateKraenSrokDo.Enabled = true;
                }
                else
                {
                    dateKraenSrokOt.Enabled = false;
                    dateKraenSrokDo.Enabled = false;
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Clears the month and year boxes whenever the date box changes, then rebuilds the sort
        /// list for grouped or document mode. Clearing a box that was checked raises that box's own
        /// handler; clearing one already clear raises nothing. The test leaves out month and year
        /// because they were just cleared.
        /// </summary>
        private void checkGroupDate_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                checkGroupMesec.Checked = false;
                checkGroupGodina.Checked = false;

                if (!checkGroupDate.Checked && !checkGroupKontr.Checked && !checkGroupMagazin.Checked && !checkGroupRabMesta.Checked && !checkGroupSlujitel.Checked && !checkGroupGKontr.Checked)
                    addSortings(false);
                else
                    addSortings(true);
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Rebuilds the sort list whenever the store grouping box changes: the document list when
        /// no grouping box is checked, the aggregate list otherwise. Each rebuild resets all three
        /// sort combos to no sorting.
        /// </summary>
        private void checkGroupMagazin_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (!checkGroupDate.Checked && !checkGroupMesec.Checked && !checkGroupGodina.Checked && !checkGroupKontr.Checked && !checkGroupMagazin.Checked && !checkGroupRabMesta.Checked && !checkGroupSlujitel.Checked && !checkGroupGKontr.Checked)
                    addSortings(false);
                else
                    addSortings(true);
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same rule for the employee grouping box.
        /// </summary>
        private void checkGroupSlujitel_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (!checkGroupDate.Checked && !checkGroupMesec.Checked && !checkGroupGodina.Checked && !checkGroupMagazin.Checked && !checkGroupRabMesta.Checked && !checkGroupKontr.Checked && !checkGroupSlujitel.Checked && !checkGroupGKontr.Checked)
                    addSortings(false);
                else
                    addSortings(true);
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same rule for the work-place grouping box.
        /// </summary>
        private void checkGroupRabMesta_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (!checkGroupDate.Checked && !checkGroupMesec.Checked && !checkGroupGodina.Checked && !checkGroupMagazin.Checked && !checkGroupRabMesta.Checked && !checkGroupKontr.Checked && !checkGroupSlujitel.Checked && !checkGroupGKontr.Checked)
                    addSortings(false);
                else
                    addSortings(true);
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same rule for the partner grouping box.
        /// </summary>
        private void checkGroupKontr_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (!checkGroupDate.Checked && !checkGroupMesec.Checked && !checkGroupGodina.Checked && !checkGroupKontr.Checked && !checkGroupMagazin.Checked && !checkGroupRabMesta.Checked && !checkGroupSlujitel.Checked && !checkGroupGKontr.Checked)
                    addSortings(false);
                else
                    addSortings(true);
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Lists the chosen store's work places in comboRabMqsto as "reg_number. nomer", with
        /// 'Всички' first. Index 0 ('Всички') and changes made during Load leave the list as it
        /// was. This handler has no try block, so a failing query or cast is not caught here.
        /// </summary>
        private void comboMagazin_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboMagazin.SelectedIndex > 0)
                if (loadRabMesta)
                {
                    comboRabMqsto.Items.Clear();

                    OdbcDataReader myReader;
                    OdbcConnection netConnection = new OdbcConnection(GlobalVars.DataBase.conStr);
                    // The store is found by the reg_number before ". " in the combo text. Only
                    // work places with is_del 0 are listed.
                    OdbcCommand sqlCommand = new OdbcCommand("select rm.reg_number, rm.rab_mqsto_nomer nomer from rabotni_mesta rm, magazini m where rm.magazini_fk = m.pk and m.reg_number = '" + comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". ")) + "' and rm.is_del = '0'", netConnection);
                    sqlCommand.Connection.Open();
                    myReader = sqlCommand.ExecuteReader();

                    comboRabMqsto.Items.Add("Всички");
                    while (myReader.Read())
                    {
                        // nomer is unboxed as Int64, so the column must arrive as a 64-bit
                        // integer; any other type throws InvalidCastException.
                        comboRabMqsto.Items.Add(((String)myReader["reg_number"]) + ". " + Convert.ToString((Int64)myReader["nomer"]));
                    }

                    sqlCommand.Connection.Close();

                    if (comboRabMqsto.Items.Count > 0)
                        comboRabMqsto.SelectedIndex = 0;
                }
        }

        /// <summary>
        /// Context-menu load. With the right coded 4R14P1, it opens the current row as a sale or
        /// delivery, using the same row and key-cell rules as the double-click, then closes this
        /// report. Without the right it shows a refusal. With no current row, CurrentRow is null,
        /// the access throws, and the catch shows it.
        /// </summary>
        private void StaraProdToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                String allRightNakladna = checkPrava("4R14P1");

                // Trim makes the label compare ignore spaces around the text.
                if (allRightNakladna == "" && ((dataGridView1.Rows[dataGridView1.CurrentRow.Index].Cells[0].Value.ToString().Trim() == "Продажба") || (checkProd.Checked && !checkDost.Checked)))
                {
                    if (MessageBox.Show("Искате ли да заредите избраната от вас продажба?", "Garvilia софт", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        GlobalVars.Prodajbi.nova = false;
                        if (!checkDost.Checked && checkProd.Checked)
                            GlobalVars.Prodajbi.staraProdPK = Convert.ToInt64(dataGridView1.Rows[dataGridView1.CurrentRow.Index].Cells[0].Value.ToString());
                        else
                            GlobalVars.Prodajbi.staraProdPK = Convert.ToInt64(dataGridView1.Rows[dataGridView1.CurrentRow.Index].Cells[1].Value.ToString());
                        ProdajbaForm a = new ProdajbaForm();
                        a.Show();
                        GlobalVars.mainVars.pokajiMain = false;
                        // Unlike the double-click, this path closes the report after opening the
                        // document form.
                        this.Close();
                    }
                }
                else if (allRightNakladna == "")
                {
                    if (MessageBox.Show("Искате ли да заредите избраната от вас доставка?", "Garvilia софт", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        GlobalVars.Dostavki.nova = false;
                        if (checkDost.Checked && !checkProd.Checked)
                            GlobalVars.Dostavki.staraDostPK = Convert.ToInt64(dataGridView1.Rows[dataGridView1.CurrentRow.Index].Cells[0].Value.ToString());
                        else
                            GlobalVars.Dostavki.staraDostPK = Convert.ToInt64(dataGridView1.Rows[dataGridView1.CurrentRow.Index].Cells[1].Value.ToString());
                        DostavkaForm a = new DostavkaForm();
                        a.Show();
                        GlobalVars.mainVars.pokajiMain = false;
                        this.Close();
                    }
                }
                else
                {
                    MessageBox.Show("Вашите права на достъп не позволяват да променяте документи.", "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Starts a return for the current row: prod_dost is 1 for a sale and 2 for a delivery, and
        /// the key comes from cell 0 or 1 under the same rule as elsewhere. It then opens
        /// VryshtaniqForm and closes this report. A missing current row throws into the catch.
        /// </summary>
        private void VryshtaneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if ((dataGridView1.Rows[dataGridView1.CurrentRow.Index].Cells[0].Value.ToString().Trim() == "Продажба") || (checkProd.Checked && !checkDost.Checked))
                {
                    GlobalVars.Vryshtaniq.prod_dost = 1;
                    if (!checkDost.Checked && checkProd.Checked)
                        GlobalVars.Vryshtaniq.PrimKey = Convert.ToInt64(dataGridView1.Rows[dataGridView1.CurrentRow.Index].Cells[0].Value.ToString());
                    else
                        GlobalVars.Vryshtaniq.PrimKey = Convert.ToInt64(dataGridView1.Rows[dataGridView1.CurrentRow.Index].Cells[1].Value.ToString());
                }
                else
                {
                    GlobalVars.Vryshtaniq.prod_dost = 2;
                    if (checkDost.Checked && !checkProd.Checked)
                        GlobalVars.Vryshtaniq.PrimKey = Convert.ToInt64(dataGridView1.Rows[dataGridView1.CurrentRow.Index].Cells[0].Value.ToString());
                    else
                        GlobalVars.Vryshtaniq.PrimKey = Convert.ToInt64(dataGridView1.Rows[dataGridView1.CurrentRow.Index].Cells[1].Value.ToString());
                }

                GlobalVars.Vryshtaniq.nov_star = 1; // NOVO
                VryshtaniqForm f1 = new VryshtaniqForm();
                f1.Show();
                GlobalVars.mainVars.pokajiMain = false;
                this.Close();
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Preset view: checks both kinds and partner grouping, then picks sort entry 4. The
        /// grouping box is checked first because its handler rebuilds the sort lists and resets
        /// them to 0. Index 4 of the grouped list maps to " sum_smetka_dds asc" in sortFunction.
        /// The report itself still has to be run.
        /// </summary>
        private void naiKlientToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                checkProd.Checked = true;
                checkDost.Checked = true;
                checkGroupKontr.Checked = true;
                comboSort1.SelectedIndex = 4;
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same preset, with store grouping.
        /// </summary>
        private void naiMagazinToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                checkProd.Checked = true;
                checkDost.Checked = true;
                checkGroupMagazin.Checked = true;
                comboSort1.SelectedIndex = 4;
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same preset, with employee grouping.
        /// </summary>
        private void naiSlujitelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                checkProd.Checked = true;
                checkDost.Checked = true;
                checkGroupSlujitel.Checked = true;
                comboSort1.SelectedIndex = 4;
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Month grouping box: clears date and year, then rebuilds the sort list. The test skips
        /// date and year because they were just cleared.
        /// </summary>
        private void checkGroupMesec_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                checkGroupDate.Checked = false;
                checkGroupGodina.Checked = false;

                if (!checkGroupMesec.Checked && !checkGroupKontr.Checked && !checkGroupMagazin.Checked && !checkGroupRabMesta.Checked && !checkGroupSlujitel.Checked && !checkGroupGKontr.Checked)
                    addSortings(false);
                else
                    addSortings(true);
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Year grouping box, same pattern with date and month cleared.
        /// </summary>
        private void checkGroupGodina_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                checkGroupDate.Checked = false;
                checkGroupMesec.Checked = false;
                if (!checkGroupGodina.Checked && !checkGroupKontr.Checked && !checkGroupMagazin.Checked && !checkGroupRabMesta.Checked && !checkGroupSlujitel.Checked && !checkGroupGKontr.Checked)
                    addSortings(false);
                else
                    addSortings(true);
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Deletes the current row's document by setting is_del to '1', after checking the right
        /// coded 7R1P1 and asking for confirmation. A sale also gets its linked invoice marked
        /// deleted, plus a serial-number step for each of its lines that carries a serial. A
        /// delivery only has the document and its invoice marked. The report is then re-run, so the
        /// row disappears.
        /// </summary>
        private void DelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // A refusal stops here, showing the message checkPrava returned.
                allRight = checkPrava("7R1P1");

                if (allRight != "")
                {
                    MessageBox.Show(allRight, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // With several kinds of document listed, the kind comes first and the number second.
                int nomer = dataGridView1.Columns[0].Name == "dokument_vid" ? 1 : 0;
                // Sale or delivery is decided as in the other row handlers: the label "Продажба",
                // or sales as the only kind checked. Column names are lowercased after each report
                // run, so the compare with "dokument_vid" above matches.
                if ((dataGridView1.Rows[dataGridView1.CurrentRow.Index].Cells[0].Value.ToString().Trim() == "Продажба") || (checkProd.Checked && !checkDost.Checked))
                {
                    if (MessageBox.Show("Сигурни ли сте, че искате да изтриете продажба номер \"" + dataGridView1.Rows[dataGridView1.CurrentRow.Index].Cells[nomer].Value.ToString() + "\"?", "Garvilia софт", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Soft delete: the sale stays in prodajbi with is_del '1', which every
                        // listing query filters out.
                        DataManip.EditRecord("update prodajbi set is_del = '1' where pk = '" + dataGridView1.Rows[dataGridView1.CurrentRow.Index].Cells[nomer].Value.ToString() + "';");
                        // The invoice is found through the sale's smetki row. The subquery must
                        // return at most one invoice for the = comparison to work.
                        DataManip.EditRecord("update fakturi set is_del = '1' where pk = (select f.pk from fakturi f, smetki s, prodajbi p  where p.smetki_fk = s.pk and f.smetki_fk = s.pk and p.pk = '" + dataGridView1.Rows[dataGridView1.CurrentRow.Index].Cells[nomer].Value.ToString() + "');");
                        // The success message is shown before the serial-number steps, which run
                        // afterwards.
                        MessageBox.Show("Продажбата е изтрира успешно.", "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        OdbcDataReader myReader;

                        String prodNomer = dataGridView1.Rows[dataGridView1.CurrentRow.Index].Cells[nomer].Value.ToString();

                        // Намираме складовата наличност
                        OdbcConnection netConnection = new OdbcConnection(GlobalVars.DataBase.conStr);

                        // Only lines with is_del 0 and a non-empty serien_nomer are read.
                        String comSTR = "select pl.pk, pl.stoki_fk, pl.stoki_merni_ed_fk, pl.serien_nomer from prodajbi_list pl where prodajbi_fk = '" + prodNomer + "' and pl.is_del = 0 and serien_nomer <> ''";

                        OdbcCommand sqlCommand = new OdbcCommand(comSTR, netConnection);
                        sqlCommand.Connection.Open();

                        // One warehouse key is taken from the sale's lines with select distinct
                        // and used for every serial line.
                        Int64 skladovo = DataManip.SelectInt64("select distinct pl.skladove_fk from prodajbi_list pl where pl.prodajbi_fk = '" + prodNomer + "'");

                        String s;

                        myReader = sqlCommand.ExecuteReader();
                        while (myReader.Read())
                        {
                            // Builds the inside of a quoted argument list; the call adds the outer
                            // quotes. With stoki_fk 12, warehouse 3 and unit 5 it becomes
                            // gen_serial_kol('<today as dd.MM.yyyy>', '12', '3', '5', '<serial>').
                            s = DateTime.Now.ToString("dd.MM.yyyy") +
                                "', '" +
                                (Int64)myReader["stoki_fk"] +
                                "', '" +
                                skladovo +
                                "', '" +
                                (Int64)myReader["stoki_merni_ed_fk"] +
                                "', '" +
                                (String)myReader["serien_nomer"];


                            // A non-zero result from the procedure leads to the lookup and update
                            // below. Zero skips the line.
                            if (DataManip.SelectDouble("execute procedure gen_serial_kol('" + s + "')") != 0)
                            {
                                String ser_nomer = (String)myReader["serien_nomer"];
                                // The serial_nums key is found by the serial text and the product.
                                // That key is the PARTIDA_FK whose NE_NALICHNI_PRTIDI row is then
                                // marked deleted.
                                Int64 ser_nums_pk = DataManip.SelectInt64("select pk from serial_nums where ser_pravila = '" + ser_nomer + "' and stoki_fk = '" + myReader["stoki_fk"] + "'");
                                DataManip.EditRecord("UPDATE NE_NALICHNI_PRTIDI SET IS_DEL = 1 WHERE (PARTIDA_FK = '" + ser_nums_pk + "')");
                            }
                        }

                        // Refreshes the report so the deleted sale disappears.
                        buttonLoadSpravka_Click(null, null);
                    }
                }
                else
                {
                    if (MessageBox.Show("Сигурни ли сте, че искате да изтриете доставка номер \"" + dataGridView1.Rows[dataGridView1.CurrentRow.Index].Cells[nomer].Value.ToString() + "\"?", "Garvilia софт", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Delivery: soft delete of the document and of its invoice through smetki,
                        // with no serial-number step.
                        DataManip.EditRecord("update dostavki set is_del = '1' where pk = '" + dataGridView1.Rows[dataGridView1.CurrentRow.Index].Cells[nomer].Value.ToString() + "';");
                        DataManip.EditRecord("update fakturi set is_del = '1' where pk = (select f.pk from fakturi f, smetki s, dostavki d  where d.smetki_fk = s.pk and f.smetki_fk = s.pk and d.pk = '" + dataGridView1.Rows[dataGridView1.CurrentRow.Index].Cells[nomer].Value.ToString() + "');");
                        MessageBox.Show("Доставката е изтрира успешно.", "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        buttonLoadSpravka_Click(null, null);
                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Menu entry that runs the load handler.
        /// </summary>
        private void LoadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StaraProdToolStripMenuItem_Click(null, null);
        }

        /// <summary>
        /// Menu entry that runs the delete handler.
        /// </summary>
        private void DeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DelToolStripMenuItem_Click(null, null);
        }

        /// <summary>
        /// Passes the grid headings to the export form through GlobalVars.DataTypes.cols, alongside
        /// the DataSet the last report run stored. Headings are taken in column-collection order,
        /// not display order, so they follow the table's columns even where grouped mode moved them
        /// on screen.
        /// </summary>
        private void ExportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            String[] cols = new String[dataGridView1.Columns.Count];

            int i = 0;
            foreach (DataGridViewColumn c in dataGridView1.Columns)
            {
                cols[i++] = c.HeaderText;
            }
            GlobalVars.DataTypes.cols = cols;
            SpravkiExportForm frmEx = new SpravkiExportForm();
            frmEx.Show();
        }

        private void tabPage3_Click(object sender, EventArgs e)
        {

        }

        private void groupBox8_Enter(object sender, EventArgs e)
        {

        }

        private void chartProdajbi_VisibleChanged(object sender, EventArgs e)
        {
            if (chartProdajbi.Visible)
            {
                // 118 pixels (150 - 25 - 7) are taken from the grid while the chart shows. The
                // grid is resized at once with the same formula as in SizeChanged.
                otklY = 150 - 25 - 7;
            }
            else
            {
                otklY = 0;
            }

            dataGridView1.Size = new Size(this.Size.Width - 16, (this.Size.Height) - (217 + 42) - otklY);
        }

        /// <summary>
        /// Partner-kind grouping box, same rule for rebuilding the sort list.
        /// </summary>
        private void checkGroupGKontr_CheckedChanged(object sender, EventArgs e)
        {
            if (!checkGroupDate.Checked && !checkGroupMesec.Checked && !checkGroupGodina.Checked && !checkGroupKontr.Checked && !checkGroupMagazin.Checked && !checkGroupRabMesta.Checked && !checkGroupSlujitel.Checked)
                addSortings(false);
            else
                addSortings(true);
        }

        private void checkMultiple_CheckStateChanged(object sender, EventArgs e)
        {
        }

        private void buttonMultiple_Click(object sender, EventArgs e)
        {
            if (nqkolko)
            {
                nqkolko = false;
            }
            else
            {
                nqkolko = true;
            }
        }

        /// <summary>
        /// Appends the current row's first cell and ", " to textNomera, building a number list for
        /// fakturaNqkolkoToolStripMenuItem_Click_1. Each click appends again, so clicking one row
        /// twice lists it twice. The first cell holds the document key only when no label column
        /// leads.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                textNomera.Text += dataGridView1.Rows[dataGridView1.CurrentRow.Index].Cells[0].Value.ToString() + ", ";
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void fakturaNqkolkoToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            try
            {
                if (textNomera.Text != "")
                {
                    // Cuts the text at its last comma, dropping the trailing ", ": "12, 15, "
                    // becomes "12, 15", which goes to ProdFaktInfTotalForm through
                    // GlobalVars.ProdFaktura.prodNomera. Text with no comma makes LastIndexOf
                    // return -1, Substring throws, and the catch shows it.
                    GlobalVars.ProdFaktura.prodNomera = textNomera.Text.Substring(0, textNomera.Text.LastIndexOf(","));
                    ProdFaktInfTotalForm f1 = new ProdFaktInfTotalForm();
                    f1.Show();
                }
                else
                {
                    MessageBox.Show("Не сте избрали номерата на продажбите, за които да издадете фактура.", "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Marks every unpaid document in the date range as paid, for the chosen partner only if
        /// one is selected. For each document it inserts a plashtaniq record and sets platena to
        /// '1' on its smetki row and on the document itself. Sales are used when checkProd is
        /// checked, otherwise deliveries when checkDost is; no other filter on the form applies.
        /// </summary>
        private void PlashtaneDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                OdbcConnection netConnection = new OdbcConnection(GlobalVars.DataBase.conStr);

                OdbcCommand sqlCommand = new OdbcCommand("", netConnection);
                OdbcDataReader myReader;

                // Sales read every column. Deliveries list their columns and alias
                // rabotni_mesta_fk as rab_mesta_fk, so the loop below reads the same names from
                // either table. The dates are formatted dd.MM.yyyy, matching the pickers' text.
                if (checkProd.Checked)
                    sqlCommand.CommandText = "select * from prodajbi p where p.data between '" + dateTimeStart.Value.ToString("dd.MM.yyyy") + "' and '" + dateTimeEnd.Value.ToString("dd.MM.yyyy") + "' and p.is_del = '0' and p.platena = '0' ";
                else if (checkDost.Checked)
                    sqlCommand.CommandText = "select pk, smetki_fk, smetka_dds, rabotni_mesta_fk rab_mesta_fk, valuti_fk, magazini_fk from dostavki p where p.data between '" + dateTimeStart.Value.ToString("dd.MM.yyyy") + "' and '" + dateTimeEnd.Value.ToString("dd.MM.yyyy") + "' and p.is_del = '0' and p.platena = '0' ";

                if (comboKontragenti.SelectedIndex >= 0)
                {
                    // The partner key comes from the reg_number prefix through
                    // DataManip.ConvertPK.RegToPK.
                    sqlCommand.CommandText += " and p.kontragenti_fk = '" + DataManip.ConvertPK.RegToPK(comboKontragenti.Text.Substring(0, comboKontragenti.Text.IndexOf(". ")).Replace("'", "''")).ToString().Replace("'", "''") + "' ";
                }

                sqlCommand.Connection.Open();
                myReader = sqlCommand.ExecuteReader();

                Convertirane conv = new Convertirane();

                while (myReader.Read())
                {
                    // For each document, the payment row holds a new key from pkGen, a number from
                    // regGen, the bill key, today's date and time, and the VAT-inclusive amount as
                    // text from doubleToString. It also holds the cash desk linked to the
                    // document's work place, the current user, the currency and the store.
                    DataManip.EditRecord("insert into plashtaniq values ('" +
                        DataManip.pkGen("plashtaniq") +
                        "', '0', '" +
                        DataManip.regGen("plashtaniq") +
                        "', '" +
                        (Int64)myReader["smetki_fk"] +
                        "', '', '" +
                        DateTime.Now.ToString("dd.MM.yyyy") +
                        "', '" +
                        DateTime.Now.ToString("HH:mm:ss") +
                        "', '1', '1', '" +
                        conv.doubleToString((Double)myReader["smetka_dds"]) +
                        "', '" +
                        DataManip.SelectInt64("select k.pk from kasi k where k.rab_mesta_fk = '" + (Int64)myReader["rab_mesta_fk"] + "'") +
                        "', '" +
                        GlobalVars.potrebiteli.UserPK +
                        "', '" +
                        (Int64)myReader["valuti_fk"] +
                        "', '" +
                        (Int64)myReader["magazini_fk"] +
                        "', null);");

                    // The bill, then the document, are marked paid, keyed by the values read from
                    // this row.
                    DataManip.EditRecord("update smetki set platena = '1' where pk = '" + (Int64)myReader["smetki_fk"] + "'");

                    if (checkProd.Checked)
                    {
                        DataManip.EditRecord("update prodajbi set platena = '1' where pk = '" + (Int64)myReader["pk"] + "'");
                    }
                    else if (checkDost.Checked)
                    {
                        DataManip.EditRecord("update dostavki set platena = '1' where pk = '" + (Int64)myReader["pk"] + "'");
                    }
                }

                MessageBox.Show("Продажбите са платени.", "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Re-runs the report to show the new paid state.
                buttonLoadSpravka_Click(null, null);
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Another button that re-runs the report with the current filters.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            buttonLoadSpravka_Click(null, null);
        }

        /// <summary>
        /// Shows or hides grid column 0 from its checkbox, but only in document mode, judged by the
        /// same test buttonLoadSpravka_Click uses to choose that mode. Otherwise the column is
        /// hidden. The checkbox handlers that follow do the same for columns 1 to 14, each by fixed
        /// position.
        /// </summary>
        private void checkNomer_CheckedChanged(object sender, EventArgs e)
        {
            if (checkNomer.Checked && !checkGroupDate.Checked && !checkGroupKontr.Checked && !checkGroupMesec.Checked && !checkGroupGodina.Checked && !checkGroupMagazin.Checked && !checkGroupRabMesta.Checked && !checkGroupSlujitel.Checked && dateTimeStart.Value <= dateTimeEnd.Value && !checkGroupGKontr.Checked)
                dataGridView1.Columns[0].Visible = true;
            else
                dataGridView1.Columns[0].Visible = false;
        }

        /// <summary>
        /// Same rule for column 1.
        /// </summary>
        private void checkData_CheckedChanged(object sender, EventArgs e)
        {
            if (checkData.Checked && !checkGroupDate.Checked && !checkGroupKontr.Checked && !checkGroupMesec.Checked && !checkGroupGodina.Checked && !checkGroupMagazin.Checked && !checkGroupRabMesta.Checked && !checkGroupSlujitel.Checked && dateTimeStart.Value <= dateTimeEnd.Value && !checkGroupGKontr.Checked)
                dataGridView1.Columns[1].Visible = true;
            else
                dataGridView1.Columns[1].Visible = false;
        }

        /// <summary>
        /// Same rule for column 2.
        /// </summary>
        private void checkChas_CheckedChanged(object sender, EventArgs e)
        {
            if (checkChas.Checked && !checkGroupDate.Checked && !checkGroupKontr.Checked && !checkGroupMesec.Checked && !checkGroupGodina.Checked && !checkGroupMagazin.Checked && !checkGroupRabMesta.Checked && !checkGroupSlujitel.Checked && dateTimeStart.Value <= dateTimeEnd.Value && !checkGroupGKontr.Checked)
                dataGridView1.Columns[2].Visible = true;
            else
                dataGridView1.Columns[2].Visible = false;
        }

        /// <summary>
        /// Same rule for column 3.
        /// </summary>
        private void checkKontrN_CheckedChanged(object sender, EventArgs e)
        {
            if (checkKontrN.Checked && !checkGroupDate.Checked && !checkGroupKontr.Checked && !checkGroupMesec.Checked && !checkGroupGodina.Checked && !checkGroupMagazin.Checked && !checkGroupRabMesta.Checked && !checkGroupSlujitel.Checked && dateTimeStart.Value <= dateTimeEnd.Value && !checkGroupGKontr.Checked)
                dataGridView1.Columns[3].Visible = true;
            else
                dataGridView1.Columns[3].Visible = false;
        }

        /// <summary>
        /// Same rule for column 4.
        /// </summary>
        private void checkKontr_CheckedChanged(object sender, EventArgs e)
        {
            if (checkKontr.Checked && !checkGroupDate.Checked && !checkGroupKontr.Checked && !checkGroupMesec.Checked && !checkGroupGodina.Checked && !checkGroupMagazin.Checked && !checkGroupRabMesta.Checked && !checkGroupSlujitel.Checked && dateTimeStart.Value <= dateTimeEnd.Value && !checkGroupGKontr.Checked)
                dataGridView1.Columns[4].Visible = true;
            else
                dataGridView1.Columns[4].Visible = false;
        }

        /// <summary>
        /// Same rule for column 5.
        /// </summary>
        private void checkMagazin_CheckedChanged(object sender, EventArgs e)
        {
            if (checkMagazin.Checked && !checkGroupDate.Checked && !checkGroupKontr.Checked && !checkGroupMesec.Checked && !checkGroupGodina.Checked && !checkGroupMagazin.Checked && !checkGroupRabMesta.Checked && !checkGroupSlujitel.Checked && dateTimeStart.Value <= dateTimeEnd.Value && !checkGroupGKontr.Checked)
                dataGridView1.Columns[5].Visible = true;
            else
                dataGridView1.Columns[5].Visible = false;
        }

        /// <summary>
        /// Same rule for column 6.
        /// </summary>
        private void checkPlat_CheckedChanged(object sender, EventArgs e)
        {
            if (checkPlat.Checked && !checkGroupDate.Checked && !checkGroupKontr.Checked && !checkGroupMesec.Checked && !checkGroupGodina.Checked && !checkGroupMagazin.Checked && !checkGroupRabMesta.Checked && !checkGroupSlujitel.Checked && dateTimeStart.Value <= dateTimeEnd.Value && !checkGroupGKontr.Checked)
                dataGridView1.Columns[6].Visible = true;
            else
                dataGridView1.Columns[6].Visible = false;
        }

        /// <summary>
        /// Same rule for column 7.
        /// </summary>
        private void checkSmetki_CheckedChanged(object sender, EventArgs e)
        {
            if (checkSmetki.Checked && !checkGroupDate.Checked && !checkGroupKontr.Checked && !checkGroupMesec.Checked && !checkGroupGodina.Checked && !checkGroupMagazin.Checked && !checkGroupRabMesta.Checked && !checkGroupSlujitel.Checked && dateTimeStart.Value <= dateTimeEnd.Value && !checkGroupGKontr.Checked)
                dataGridView1.Columns[7].Visible = true;
            else
                dataGridView1.Columns[7].Visible = false;
        }

        /// <summary>
        /// Same rule for column 8.
        /// </summary>
        private void checkSmetkaDDS_CheckedChanged(object sender, EventArgs e)
        {
            if (checkSmetkaDDS.Checked && !checkGroupDate.Checked && !checkGroupKontr.Checked && !checkGroupMesec.Checked && !checkGroupGodina.Checked && !checkGroupMagazin.Checked && !checkGroupRabMesta.Checked && !checkGroupSlujitel.Checked && dateTimeStart.Value <= dateTimeEnd.Value && !checkGroupGKontr.Checked)
                dataGridView1.Columns[8].Visible = true;
            else
                dataGridView1.Columns[8].Visible = false;
        }

        /// <summary>
        /// Same rule for column 9.
        /// </summary>
        private void checkValita_CheckedChanged(object sender, EventArgs e)
        {
            if (checkValita.Checked && !checkGroupDate.Checked && !checkGroupKontr.Checked && !checkGroupMesec.Checked && !checkGroupGodina.Checked && !checkGroupMagazin.Checked && !checkGroupRabMesta.Checked && !checkGroupSlujitel.Checked && dateTimeStart.Value <= dateTimeEnd.Value && !checkGroupGKontr.Checked)
                dataGridView1.Columns[9].Visible = true;
            else
                dataGridView1.Columns[9].Visible = false;
        }

        /// <summary>
        /// Same rule for column 10.
        /// </summary>
        private void checkKrSrok_CheckedChanged(object sender, EventArgs e)
        {
            if (checkKrSrok.Checked && !checkGroupDate.Checked && !checkGroupKontr.Checked && !checkGroupMesec.Checked && !checkGroupGodina.Checked && !checkGroupMagazin.Checked && !checkGroupRabMesta.Checked && !checkGroupSlujitel.Checked && dateTimeStart.Value <= dateTimeEnd.Value && !checkGroupGKontr.Checked)
                dataGridView1.Columns[10].Visible = true;
            else
                dataGridView1.Columns[10].Visible = false;
        }

        /// <summary>
        /// Same rule for column 11.
        /// </summary>
        private void checkPrikliuchen_CheckedChanged(object sender, EventArgs e)
        {
            if (checkPrikliuchen.Checked && !checkGroupDate.Checked && !checkGroupKontr.Checked && !checkGroupMesec.Checked && !checkGroupGodina.Checked && !checkGroupMagazin.Checked && !checkGroupRabMesta.Checked && !checkGroupSlujitel.Checked && dateTimeStart.Value <= dateTimeEnd.Value && !checkGroupGKontr.Checked)
                dataGridView1.Columns[11].Visible = true;
            else
                dataGridView1.Columns[11].Visible = false;
        }

        /// <summary>
        /// Same rule for column 12.
        /// </summary>
        private void checkSlujitel_CheckedChanged(object sender, EventArgs e)
        {
            if (checkSlujitel.Checked && !checkGroupDate.Checked && !checkGroupKontr.Checked && !checkGroupMesec.Checked && !checkGroupGodina.Checked && !checkGroupMagazin.Checked && !checkGroupRabMesta.Checked && !checkGroupSlujitel.Checked && dateTimeStart.Value <= dateTimeEnd.Value && !checkGroupGKontr.Checked)
                dataGridView1.Columns[12].Visible = true;
            else
                dataGridView1.Columns[12].Visible = false;
        }

        /// <summary>
        /// Same rule for column 13.
        /// </summary>
        private void checkRabMqsto_CheckedChanged(object sender, EventArgs e)
        {
            if (checkRabMqsto.Checked && !checkGroupDate.Checked && !checkGroupKontr.Checked && !checkGroupMesec.Checked && !checkGroupGodina.Checked && !checkGroupMagazin.Checked && !checkGroupRabMesta.Checked && !checkGroupSlujitel.Checked && dateTimeStart.Value <= dateTimeEnd.Value && !checkGroupGKontr.Checked)
                dataGridView1.Columns[13].Visible = true;
            else
                dataGridView1.Columns[13].Visible = false;
        }

        /// <summary>
        /// Same rule for column 14, the last column of the document listing.
        /// </summary>
        private void checkNDok_CheckedChanged(object sender, EventArgs e)
        {
            if (checkNDok.Checked && !checkGroupDate.Checked && !checkGroupKontr.Checked && !checkGroupMesec.Checked && !checkGroupGodina.Checked && !checkGroupMagazin.Checked && !checkGroupRabMesta.Checked && !checkGroupSlujitel.Checked && dateTimeStart.Value <= dateTimeEnd.Value && !checkGroupGKontr.Checked)
                dataGridView1.Columns[14].Visible = true;
            else
                dataGridView1.Columns[14].Visible = false;
        }

        private void comboKontragent_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void checkBoxDo2Znak_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void checkProd_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void checkDost_CheckedChanged(object sender, EventArgs e)
        {

        }
    }
}
