/*
 * Builds a debts report from the filter controls on the form's tabs. The filters become a
 * positional argument tuple for the sel_dylgove database source, the result is filled through ODBC
 * into a DataSet, and it is shown in the read-only grid with Bulgarian headers and display text.
 * When any grouping box is ticked, the same tuple is quoted and passed as one argument to
 * sel_dylgove_grop, which returns summed amounts per chosen grouping column. Access rights are
 * checked on every report run; they limit the employee filter and hide some sales. Load must run
 * first, since it sets the connection string and fills the combo boxes whose index 0 means "no
 * filter".
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.Odbc;

namespace EvteLin
{
    public partial class SpravkaDylgoveForm : Form
    {
        /// <summary>
        /// Holds the result of the most recent checkPrava call: empty when the user has the right
        /// just checked, otherwise the refusal message. Both giveWhereStr and skritiProdajbiWhere
        /// overwrite it, so it reflects only the last check.
        /// </summary>
        private string allRight;

        /// <summary>
        /// InitializeComponent only builds the controls; the connection string and combo items are
        /// set in SpravkaDylgoveForm_Load.
        /// </summary>
        public SpravkaDylgoveForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gives chartProdajbi a fixed look: embossed border, a top-to-bottom gradient ending in
        /// white, 3D angles for the first chart area, no X grid lines and dashed translucent Y grid
        /// lines. It needs ChartAreas[0], which the designer adds.
        /// </summary>
        private void chartStyle()
        {
            chartProdajbi.BorderSkin.SkinStyle = System.Windows.Forms.DataVisualization.Charting.BorderSkinStyle.Emboss;
            chartProdajbi.BackColor = ColorTranslator.FromHtml("#D3DFF0");
            chartProdajbi.BorderlineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            chartProdajbi.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.BrightPastel;
            chartProdajbi.BackSecondaryColor = Color.White;
            chartProdajbi.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            chartProdajbi.BorderlineWidth = 2;
            chartProdajbi.BorderlineColor = Color.FromArgb(26, 59, 105);
            chartProdajbi.ChartAreas[0].Area3DStyle.Rotation = 10;
            chartProdajbi.ChartAreas[0].Area3DStyle.Perspective = 10;
            chartProdajbi.ChartAreas[0].Area3DStyle.Inclination = 15;
            chartProdajbi.ChartAreas[0].Area3DStyle.IsRightAngleAxes = false;
            chartProdajbi.ChartAreas[0].Area3DStyle.WallWidth = 0;
            chartProdajbi.ChartAreas[0].Area3DStyle.IsClustered = false;
            chartProdajbi.ChartAreas[0].AxisY.LineColor = Color.FromArgb(64, 64, 64, 64);
            chartProdajbi.ChartAreas[0].AxisX.MajorGrid.LineColor = Color.Transparent;
            chartProdajbi.ChartAreas[0].AxisY.MajorGrid.LineColor = Color.FromArgb(64, 64, 64, 255);
            chartProdajbi.ChartAreas[0].AxisY.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
        }

        /// <summary>
        /// Appends a stacked-column series and configures it through Series[Count - 1], which is
        /// the series just added. The argument named y becomes the X value member, and x becomes
        /// the Y value members.
        /// </summary>
        private void addChartSeries(string name, string y, string x)
        {
            chartProdajbi.Series.Add(name);
            chartProdajbi.Series[chartProdajbi.Series.Count - 1].XValueMember = y;
            chartProdajbi.Series[chartProdajbi.Series.Count - 1].YValueMembers = x;
            chartProdajbi.Series[chartProdajbi.Series.Count - 1].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.StackedColumn;
            chartProdajbi.Series[chartProdajbi.Series.Count - 1].BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.DiagonalLeft;
            chartProdajbi.Series[chartProdajbi.Series.Count - 1].BorderColor = System.Drawing.Color.Silver;
        }

        /// <summary>
        /// Counts the joins that lead from the current user (GlobalVars.potrebiteli.UserPK),
        /// through the user's group, to an undeleted group right whose right code equals kod. A
        /// count above zero returns "" (allowed); otherwise it returns the refusal message. Callers
        /// compare the result with "".
        /// </summary>
        private string checkPrava(string kod)
        {
            if (DataManip.SelectInt("select count(*) from potrebiteli_grupi pg, potr_grupi_prava pgp, vidove_prava vp, potrebiteli p where pgp.potr_grupi_fk = pg.pk and pgp.vidove_prava_fk = vp.pk and vp.kod = '" + kod + "' and p.potr_grupi_fk = pg.pk and p.pk = '" + GlobalVars.potrebiteli.UserPK + "' and pgp.is_del = '0'") > 0)
            { return ""; }
            else { return "Вашите права на достъп не позволяват да работите с този модул."; }
        }

        /// <summary>
        /// Doubles each single quote so the text can sit inside a SQL string literal, so O'Neil
        /// becomes O''Neil. A null value becomes the empty string.
        /// </summary>
        private static string sqlStr(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Users without the right 7R2P1 do not see the sales whose SEL_PK appears among the
        /// undeleted rows of skriti_prodajbi. The where clause returned comes after the parameter
        /// tuple of sel_dylgove; it is empty for a user with the right.
        /// </summary>
        private string skritiProdajbiWhere()
        {
            // The right is checked on each call, so a change in rights applies to the next report
            // without reopening the form.
            allRight = checkPrava("7R2P1");
            // The clause starts with " where", so it must follow the closing parenthesis of the
            // tuple directly. Non-sale rows always pass.
            return allRight != "" ? " where (DOKUMENT <> 'Prodajba' or SEL_PK not in (select sp.prodajbi_fk from skriti_prodajbi sp where sp.is_del = 0)) " : "";
        }

        /// <summary>
        /// Builds the parenthesised argument list for sel_dylgove, one positional slot per filter,
        /// in this fixed order: a leading '0', the sales, deliveries and loans flags, document
        /// number, counterparty, employee, creation date range, due date range, shop, bill min/max,
        /// paid min/max, debt min/max, currency, delay min value and unit, delay max value and
        /// unit, and debt percent min/max. An empty filter appends null so the later slots keep
        /// their positions. For example, with only Продажби ticked the tuple starts ('0',  '1',
        /// '0', '0', null, null, ...
        /// </summary>
        private string giveWhereStr()
        {
            string whereStr = "('0',  ";
            if (checkProdajbi.Checked)
            {
                whereStr += "'1', ";
            }
            else
            {
                whereStr += "'0', ";
            }
            if (checkDostavki.Checked)
            {
                whereStr += "'1', ";
            }
            else
            {
                whereStr += "'0', ";
            }
            if (checkZaemi.Checked)
            {
                whereStr += "'1', ";
            }
            else
            {
                whereStr += "'0', ";
            }
            // The document number is sent only when RegExChecks.isStrInteger accepts it. Any other
            // entry becomes null and is ignored rather than matched.
            if (textNomer.Text != "" && RegExChecks.isStrInteger(textNomer.Text))
            {
                whereStr += "'" + textNomer.Text + "', ";
            }
            else
            {
                whereStr += "null, ";
            }
            // Index 0 is the "Всички" item added in Load, so only a real choice filters. Items
            // read "reg_number. name", and the text before the first ". " is looked up in
            // kontragenti to get the pk that goes into the tuple. For example, "105. Name" looks
            // up reg_number '105'.
            if (comboKontragent.SelectedIndex > 0)
            {
                whereStr += "'" + DataManip.SelectInt64("select pk from kontragenti where reg_number = '" + sqlStr(comboKontragent.Text.Substring(0, comboKontragent.Text.IndexOf(". "))) + "'") + "', ";
            }
            else
            {
                whereStr += "null, ";
            }
            // A user without right 6R3P1 always gets their own UserPK in the employee slot,
            // whatever comboSlujitel shows. Only users with the right can pick an employee or
            // leave the slot null.
            allRight = checkPrava("6R3P1");
            if (allRight != "")
            {
                whereStr += "'" + GlobalVars.potrebiteli.UserPK + "', ";
            }
            else
            {
                if (comboSlujitel.SelectedIndex > 0)
                {
                    whereStr += "'" + DataManip.SelectInt64("select pk from slujiteli where reg_number = '" + sqlStr(comboSlujitel.Text.Substring(0, comboSlujitel.Text.IndexOf(". "))) + "'") + "', ";
                }
                else
                {
                    whereStr += "null, ";
                }
            }
            // The picker text uses the dd.MM.yyyy custom format set in Load. The creation date
            // range is always sent and is never null.
            whereStr += "'" + dateFrom.Text + "', '" + dateTo.Text + "', ";
            // When checkSrok is ticked, the explicit due-date pickers are used and comboZakysnenie
            // is ignored. Otherwise index 1 (Закъснели) sends a range from a fixed early date to
            // yesterday, and index 2 (Незакъснели) sends a range from today to a far-future date.
            // Index 0, or no selection, sends null, null.
            if (checkSrok.Checked)
            {
                whereStr += "'" + dateSrokFrom.Text + "', '" + dateSrokTo.Text + "', ";
            }
            else
            {
                if (comboZakysnenie.SelectedIndex == 1)
                {
                    whereStr += "'01.01.2000', '" + DateTime.Now.AddDays(-1).ToString("dd.MM.yyyy") + "', ";
                }
                else if (comboZakysnenie.SelectedIndex == 2)
                {
                    whereStr += "'" + DateTime.Now.ToString("dd.MM.yyyy") + "', '01.01.2100', ";
                }
                else
                {
                    whereStr += "null, null, ";
                }
            }
            // The shop is resolved like the counterparty: the registration number before ". " is
            // looked up in magazini to get its pk.
            if (comboMagazin.SelectedIndex > 0)
            {
                whereStr += "'" + DataManip.SelectInt64("select pk from magazini where reg_number = '" + sqlStr(comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". "))) + "'") + "', ";
            }
            else
            {
                whereStr += "null, ";
            }
            // Amount limits are sent as quoted text exactly as typed, with quotes doubled. Nothing
            // is parsed as a number here, so the database side interprets or rejects the value.
            if (textSmetkaMin.Text != "")
            {
                whereStr += "'" + sqlStr(textSmetkaMin.Text) + "', ";
            }
            else
            {
                whereStr += "null, ";
            }
            if (textSmtkaMax.Text != "")
            {
                whereStr += "'" + sqlStr(textSmtkaMax.Text) + "', ";
            }
            else
            {
                whereStr += "null, ";
            }
            if (textPlateniMin.Text != "")
            {
                whereStr += "'" + sqlStr(textPlateniMin.Text) + "', ";
            }
            else
            {
                whereStr += "null, ";
            }
            if (textPlateniMax.Text != "")
            {
                whereStr += "'" + sqlStr(textPlateniMax.Text) + "', ";
            }
            else
            {
                whereStr += "null, ";
            }
            if (textDylgMin.Text != "")
            {
                whereStr += "'" + sqlStr(textDylgMin.Text) + "', ";
            }
            else
            {
                whereStr += "null, ";
            }
            if (textDylgMax.Text != "")
            {
                whereStr += "'" + sqlStr(textDylgMax.Text) + "', ";
            }
            else
            {
                whereStr += "null, ";
            }
            // Currency items hold only initials, so the displayed text is looked up by iniciali in
            // valuti. Index 0 is "Всички".
            if (comboValuta.SelectedIndex > 0)
            {
                whereStr += "'" + DataManip.SelectInt64("select pk from valuti where iniciali = '" + sqlStr(comboValuta.Text) + "'") + "', ";
            }
            else
            {
                whereStr += "null, ";
            }
            // Each delay limit fills two slots: the number as typed and a unit code, '1' days, '2'
            // months, '3' years. The codes follow the order in which Load adds the unit items. The
            // TextChanged handlers select days as soon as the text is non-empty, so the unit slot
            // gets a value by default. Empty text gives null, null.
            if (textZakysMin.Text != "")
            {
                whereStr += "'" + sqlStr(textZakysMin.Text) + "', ";
                if (comboZakysMin.SelectedIndex == 0)
                    whereStr += "'1', ";
                else if (comboZakysMin.SelectedIndex == 1)
                    whereStr += "'2', ";
                else if (comboZakysMin.SelectedIndex == 2)
                    whereStr += "'3', ";
            }
            else
            {
                whereStr += "null, null, ";
            }
            if (textZakysMax.Text != "")
            {
                whereStr += "'" + sqlStr(textZakysMax.Text) + "', ";
                if (comboZakysMax.SelectedIndex == 0)
                    whereStr += "'1', ";
                else if (comboZakysMax.SelectedIndex == 1)
                    whereStr += "'2', ";
                else if (comboZakysMax.SelectedIndex == 2)
                    whereStr += "'3', ";
            }
            else
            {
                whereStr += "null, null, ";
            }
            if (textDylgProcentMin.Text != "")
            {
                whereStr += "'" + sqlStr(textDylgProcentMin.Text) + "', ";
            }
            else
            {
                whereStr += "null, ";
            }
            // The last slot closes the parenthesis, so the hidden-sales clause appended by callers
            // falls outside the tuple.
            if (textDylfProcentMax.Text != "")
            {
                whereStr += "'" + sqlStr(textDylfProcentMax.Text) + "') ";
            }
            else
            {
                whereStr += "null) ";
            }
            return whereStr;
        }

        private void textBox4_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Bound to textZakysMax. A non-empty value selects "дни" (index 0), so the tuple gets a
        /// unit code; clearing the text deselects the unit. Each later edit of the number resets
        /// the unit back to days.
        /// </summary>
        private void textBox8_TextChanged(object sender, EventArgs e)
        {
            if (textZakysMax.Text != "")
            {
                comboZakysMax.SelectedIndex = 0;
            }
            else
            {
                comboZakysMax.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Sets up the date formats, the shared connection and every filter list. Each list gets
        /// "Всички" first, so index 0 means "all" throughout giveWhereStr.
        /// </summary>
        private void SpravkaDylgoveForm_Load(object sender, EventArgs e)
        {
            try
            {
                dateFrom.CustomFormat = "dd.MM.yyyy";
                dateFrom.Format = DateTimePickerFormat.Custom;
                dateTo.CustomFormat = "dd.MM.yyyy";
                dateTo.Format = DateTimePickerFormat.Custom;
                dateSrokFrom.CustomFormat = "dd.MM.yyyy";
                dateSrokFrom.Format = DateTimePickerFormat.Custom;
                dateSrokTo.CustomFormat = "dd.MM.yyyy";
                dateSrokTo.Format = DateTimePickerFormat.Custom;

                // con is the designer connection behind DA's select command, so setting its string
                // here is what lets buttonMake_Click fill through DA later.
                con.ConnectionString = GlobalVars.DataBase.conStr;
                OdbcCommand selectCommand = new OdbcCommand("", con);
                selectCommand.CommandText = "select reg_number, ime from kontragenti where is_del = '0' order by ime asc";
                selectCommand.Connection.Open();
                OdbcDataReader reader = selectCommand.ExecuteReader();
                comboKontragent.Items.Add("Всички");
                while (reader.Read())
                {
                    // Items are "reg_number. name"; giveWhereStr splits on the first ". " to get
                    // back reg_number, so this format and that split must change together. The
                    // string casts throw on a DBNull field; the catch then shows the message and
                    // the remaining combos stay unfilled.
                    comboKontragent.Items.Add(((string)reader["reg_number"]) + ". " + ((string)reader["ime"]));
                }
                reader.Close();

                // Employee items join mime and fime after the registration number, in the same
                // "reg_number. " form.
                selectCommand.CommandText = "select reg_number, mime, fime from slujiteli where is_del = '0'";
                reader = selectCommand.ExecuteReader();
                comboSlujitel.Items.Add("Всички");
                while (reader.Read())
                {
                    comboSlujitel.Items.Add(((string)reader["reg_number"]) + ". " + ((string)reader["mime"] + " " + ((string)reader["fime"])));
                }
                reader.Close();
                selectCommand.CommandText = "select reg_number, ime from magazini where is_del = '0'";
                reader = selectCommand.ExecuteReader();
                comboMagazin.Items.Add("Всички");
                while (reader.Read())
                {
                    comboMagazin.Items.Add(((string)reader["reg_number"]) + ". " + ((string)reader["ime"]));
                }
                reader.Close();
                // Only the initials are shown, since giveWhereStr looks the currency up by
                // iniciali.
                selectCommand.CommandText = "select iniciali from valuti where is_del = '0'";
                reader = selectCommand.ExecuteReader();
                comboValuta.Items.Add("Всички");
                while (reader.Read())
                {
                    comboValuta.Items.Add(((string)reader["iniciali"]));
                }
                // The order days, months, years gives indices 0, 1 and 2, which giveWhereStr maps
                // to unit codes '1', '2' and '3'. For comboZakysnenie, index 0 is all, 1 is late
                // and 2 is not late.
                comboZakysMin.Items.Add("дни");
                comboZakysMax.Items.Add("дни");
                comboZakysMin.Items.Add("месеца");
                comboZakysMax.Items.Add("месеца");
                comboZakysMin.Items.Add("години");
                comboZakysMax.Items.Add("години");
                comboZakysnenie.Items.Add("Всички");
                comboZakysnenie.Items.Add("Закъснели");
                comboZakysnenie.Items.Add("Незакъснели");
            }
            catch (Exception a)
            {
                MessageBox.Show(a.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }

        /// <summary>
        /// Sets the debt-type boxes from the pair of "obligations of" boxes: counterparties only
        /// gives sales only; us only gives deliveries only; both gives both. Neither clears and
        /// disables all three types, including loans. Loans are re-enabled whenever one box is
        /// ticked but are not re-checked. The resulting Checked states become the flag slots in
        /// giveWhereStr.
        /// </summary>
        private void checkKontr_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                checkZaemi.Enabled = true;
                if (checkKontr.Checked && !checkNashi.Checked)
                {
                    checkDostavki.Enabled = false;
                    checkDostavki.Checked = false;
                    checkProdajbi.Enabled = true;
                    checkProdajbi.Checked = true;
                }
                else if (checkKontr.Checked && checkNashi.Checked)
                {
                    checkProdajbi.Enabled = true;
                    checkProdajbi.Checked = true;
                    checkDostavki.Enabled = true;
                    checkDostavki.Checked = true;
                }
                else if (!checkKontr.Checked && checkNashi.Checked)
                {
                    checkDostavki.Enabled = true;
                    checkDostavki.Checked = true;
                    checkProdajbi.Enabled = false;
                    checkProdajbi.Checked = false;
                }
                else if (!checkKontr.Checked && !checkNashi.Checked)
                {
                    checkDostavki.Enabled = false;
                    checkDostavki.Checked = false;
                    checkProdajbi.Enabled = false;
                    checkProdajbi.Checked = false;
                    checkZaemi.Enabled = false;
                    checkZaemi.Checked = false;
                }

            }
            catch (Exception a)
            {
                MessageBox.Show(a.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs the same mapping as checkKontr_CheckedChanged. Either box changing recomputes from
        /// both, so the outcome depends only on the final pair of states.
        /// </summary>
        private void checkNashi_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                checkZaemi.Enabled = true;
                if (checkKontr.Checked && !checkNashi.Checked)
                {
                    checkDostavki.Enabled = false;
                    checkDostavki.Checked = false;
                    checkProdajbi.Enabled = true;
                    checkProdajbi.Checked = true;
                }
                else if (checkKontr.Checked && checkNashi.Checked)
                {
                    checkProdajbi.Enabled = true;
                    checkProdajbi.Checked = true;
                    checkDostavki.Enabled = true;
                    checkDostavki.Checked = true;
                }
                else if (!checkKontr.Checked && checkNashi.Checked)
                {
                    checkDostavki.Enabled = true;
                    checkDostavki.Checked = true;
                    checkProdajbi.Enabled = false;
                    checkProdajbi.Checked = false;
                }
                else if (!checkKontr.Checked && !checkNashi.Checked)
                {
                    checkDostavki.Enabled = false;
                    checkDostavki.Checked = false;
                    checkProdajbi.Enabled = false;
                    checkProdajbi.Checked = false;
                    checkZaemi.Enabled = false;
                    checkZaemi.Checked = false;
                }
            }
            catch (Exception a)
            {
                MessageBox.Show(a.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Chooses between the per-row report and the grouped report by the four grouping boxes on
        /// the Групиране tab. Any failure, from the query or from column indexing, is shown in a
        /// message box.
        /// </summary>
        private void buttonMake_Click(object sender, EventArgs e)
        {
            try
            {
                string query;
                string intStr;
                DataSet DS;
                int colNum;
                // With no grouping ticked the query becomes "select * from sel_dylgove ('0',
                // ...)". For a user without right 7R2P1, " where (...)" is appended after the
                // tuple.
                if (!checkDokument.Checked && !checkData.Checked && !checkKontragent.Checked && !checkMagazin.Checked)
                {
                    query = "select * from sel_dylgove ";
                    query += giveWhereStr() + skritiProdajbiWhere();

                    DA.SelectCommand.CommandText = query;
                    DS = new DataSet();
                    DA.Fill(DS);

                    // Stored for SpravkiExportForm, which reads it together with the header texts
                    // set by ExportExcelToolStripMenuItem_Click.
                    GlobalVars.DataTypes.DS = DS;

                    dataGridView.DataSource = DS.Tables[0].DefaultView;
                    // Headers and widths are set by position. This assumes the view returns at
                    // least eleven columns in order: type, document, number, made by, date, due
                    // date, shop, bill, paid, debt, currency. Fewer columns throw, and the catch
                    // reports it.
                    colNum = 0;
                    dataGridView.Columns[colNum].HeaderText = "Вид задължение";
                    dataGridView.Columns[colNum].Width = 100;
                    colNum++;

                    dataGridView.Columns[colNum].HeaderText = "По документ";
                    dataGridView.Columns[colNum].Width = 80;
                    colNum++;

                    dataGridView.Columns[colNum].HeaderText = "Док. номер";
                    dataGridView.Columns[colNum].Width = 80;
                    colNum++;

                    dataGridView.Columns[colNum].HeaderText = "Направен от";
                    dataGridView.Columns[colNum].Width = 85;
                    colNum++;

                    dataGridView.Columns[colNum].HeaderText = "Дата";
                    dataGridView.Columns[colNum].Width = 65;
                    colNum++;

                    dataGridView.Columns[colNum].HeaderText = "Краен срок връщане";
                    dataGridView.Columns[colNum].Width = 70;
                    colNum++;

                    dataGridView.Columns[colNum].HeaderText = "Магазин";
                    dataGridView.Columns[colNum].Width = 75;
                    colNum++;

                    dataGridView.Columns[colNum].HeaderText = "Сметка";
                    dataGridView.Columns[colNum].Width = 65;
                    dataGridView.Columns[colNum].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    // N2 shows two decimals with group separators in the current culture. An empty
                    // format shows the raw value. Here it is set for the bill and debt columns.
                    if (checkBoxDo2Znak.Checked)
                        dataGridView.Columns[colNum].DefaultCellStyle.Format = "N2";
                    else
                        dataGridView.Columns[colNum].DefaultCellStyle.Format = "";
                    colNum++;

                    dataGridView.Columns[colNum].HeaderText = "Платени";
                    dataGridView.Columns[colNum].Width = 65;
                    dataGridView.Columns[colNum].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    colNum++;

                    dataGridView.Columns[colNum].HeaderText = "Дълг";
                    dataGridView.Columns[colNum].Width = 65;
                    dataGridView.Columns[colNum].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    if (checkBoxDo2Znak.Checked)
                        dataGridView.Columns[colNum].DefaultCellStyle.Format = "N2";
                    else
                        dataGridView.Columns[colNum].DefaultCellStyle.Format = "";                  
                    colNum++;

                    dataGridView.Columns[colNum].HeaderText = "Валута";
                    dataGridView.Columns[colNum].Width = 65;
                    colNum++;

                    // The view returns Latin codes in the first two columns; this loop replaces
                    // them in the grid with Cyrillic display text.
                    for (int i = 0; i < dataGridView.Rows.Count; i++)
                    {
                        if (dataGridView.Rows[i].Cells[0].Value.ToString() == "Kym nas")
                        {
                            dataGridView.Rows[i].Cells[0].Value = "Към нас";
                        }
                        if (dataGridView.Rows[i].Cells[0].Value.ToString() == "Nash dylg")
                        {
                            dataGridView.Rows[i].Cells[0].Value = "Наш дълг";
                        }
                        if (dataGridView.Rows[i].Cells[1].Value.ToString() == "Prodajba")
                        {
                            dataGridView.Rows[i].Cells[1].Value = "Продажба";
                        }
                        if (dataGridView.Rows[i].Cells[1].Value.ToString() == "Dostavka")
                        {
                            dataGridView.Rows[i].Cells[1].Value = "Доставка";
                        }
                        if (dataGridView.Rows[i].Cells[1].Value.ToString() == "vryshtane prod")
                        {
                            dataGridView.Rows[i].Cells[1].Value = "Връщане по прод.";
                        }

                    }
                }
                else
                {
                    // The ticked grouping columns are listed in the fixed order dokument, data,
                    // magazin, napraven_ot, followed by the sums. intStr carries one flag per
                    // grouping in the same order: '1' if ticked, bare 0 if not. For example, with
                    // Документ and Магазин ticked: select dokument, magazin, sum_smetka, ... from
                    // sel_dylgove_grop('1', 0, '1', 0, '<tuple>').
                    query = "select ";
                    intStr = "";
                    if (checkDokument.Checked)
                    {
                        query += "dokument, ";
                        intStr += "'1', ";
                    }
                    else
                    {
                        intStr += "0, ";
                    }
                    if (checkData.Checked)
                    {
                        query += "data, ";
                        intStr += "'1', ";
                    }
                    else
                    {
                        intStr += "0, ";
                    }
                    if (checkMagazin.Checked)
                    {
                        query += "magazin, ";
                        intStr += "'1', ";
                    }
                    else
                    {
                        intStr += "0, ";
                    }
                    if (checkKontragent.Checked)
                    {
                        query += "napraven_ot, ";
                        intStr += "'1', ";
                    }
                    else
                    {
                        intStr += "0, ";
                    }
                    // The filter tuple, with the hidden-sales clause of the per-row view where the
                    // user lacks the right, is embedded as a single quoted string argument, so every
                    // quote inside it is doubled first; without this the nested quotes would end
                    // the literal early. The tuple keeps its own outer parentheses.
                    intStr += "'" + (giveWhereStr() + skritiProdajbiWhere()).Replace("'", "''") + "'";
                    query += "sum_smetka, sum_plateni, sum_dylg, valuta from sel_dylgove_grop(";
                    query += intStr + ")";

                    // The grouped path uses a fresh connection built from conStr instead of con.
                    // OdbcDataAdapter.Fill opens a closed connection and closes it again
                    // afterwards.
                    OdbcConnection target = new OdbcConnection(GlobalVars.DataBase.conStr);
                    OdbcDataAdapter dataAdapter = new OdbcDataAdapter("", target);
                    DataSet dataSet = new DataSet();

                    GlobalVars.DataTypes.DS = dataSet;

                    dataAdapter.SelectCommand.CommandText = query;
                    dataAdapter.Fill(dataSet);

                    dataGridView.DataSource = dataSet.Tables[0].DefaultView;

                    // Headers follow the select list order, and colNum advances only for ticked
                    // groupings. With two groupings, the sums land at columns 2, 3 and 4 and the
                    // currency at 5.
                    colNum = 0;
                    if (checkDokument.Checked)
                    {
                        dataGridView.Columns[colNum++].HeaderText = "Документ";
                    }
                    if (checkData.Checked)
                    {
                        dataGridView.Columns[colNum++].HeaderText = "Дата";
                    }
                    if (checkMagazin.Checked)
                    {
                        dataGridView.Columns[colNum++].HeaderText = "Магазин";
                    }
                    if (checkKontragent.Checked)
                    {
                        dataGridView.Columns[colNum++].HeaderText = "Контрагент";
                    }

                    dataGridView.Columns[colNum++].HeaderText = "Сметки";
                    dataGridView.Columns[colNum++].HeaderText = "Платени";
                    dataGridView.Columns[colNum++].HeaderText = "Дългове";
                    if (checkBoxDo2Znak.Checked)
                        dataGridView.Columns[3].DefaultCellStyle.Format = "N2";
                    else
                        dataGridView.Columns[3].DefaultCellStyle.Format = "";
                    dataGridView.Columns[colNum++].HeaderText = "Валута";
                }
            }
            catch (Exception a)
            {
                MessageBox.Show(a.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Enables the due-date pickers only while the box is ticked; the designer starts them
        /// disabled to match. giveWhereStr reads checkSrok itself, not the pickers' Enabled state.
        /// </summary>
        private void checkSrok_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (!checkSrok.Checked)
                {
                    dateSrokFrom.Enabled = false;
                    dateSrokTo.Enabled = false;
                }
                else
                {
                    dateSrokFrom.Enabled = true;
                    dateSrokTo.Enabled = true;
                }
            }
            catch (Exception a)
            {
                MessageBox.Show(a.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Does for the minimum delay what textBox8_TextChanged does for the maximum: a value
        /// selects days, and empty text deselects the unit.
        /// </summary>
        private void textZakysMin_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (textZakysMin.Text != "")
                {
                    comboZakysMin.SelectedIndex = 0;
                }
                else
                {
                    comboZakysMin.SelectedIndex = -1;
                }
            }
            catch (Exception a)
            {
                MessageBox.Show(a.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Every "Направи справка" button runs the same report, so the filters on all tabs apply
        /// together whichever tab is open. buttonMake_Click does not use its arguments, so null is
        /// enough.
        /// </summary>
        private void buttonMake2_Click(object sender, EventArgs e)
        {
            buttonMake_Click(null, null);
        }

        /// <summary>
        /// Same as buttonMake2_Click, for the sorting tab.
        /// </summary>
        private void buttonMake3_Click(object sender, EventArgs e)
        {
            buttonMake_Click(null, null);
        }

        /// <summary>
        /// Same as buttonMake2_Click, for the grouping tab.
        /// </summary>
        private void buttonMake4_Click(object sender, EventArgs e)
        {
            buttonMake_Click(null, null);
        }

        /// <summary>
        /// Keeps the tab strip at height 172 and stretches it and the grid to the window width
        /// minus 16. The grid height is the window height minus 260. For example, a 920x600 window
        /// gives a 904x172 tab control and a 904x340 grid, the designer sizes.
        /// </summary>
        private void SpravkaDylgoveForm_SizeChanged(object sender, EventArgs e)
        {
            tabControl.Size = new Size(this.Size.Width - 16, 172);
            dataGridView.Size = new Size(this.Size.Width - 16, this.Size.Height - 260);
        }

        /// <summary>
        /// Copies the header texts in column index order into GlobalVars.DataTypes.cols, next to
        /// the DataSet stored by the last report. It then opens the export form without blocking
        /// this one. Before any report has run, the grid has no columns and cols is an empty array.
        /// </summary>
        private void ExportExcelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string[] cols = new string[dataGridView.Columns.Count];
            int i = 0;
            foreach (DataGridViewColumn col in dataGridView.Columns)
            {
                cols[i++] = col.HeaderText;
            }
            GlobalVars.DataTypes.cols = cols;
            SpravkiExportForm exp = new SpravkiExportForm();
            exp.Show();
        }

        private void checkBoxDo2Znak_CheckedChanged(object sender, EventArgs e)
        {
          
        }
    }
}
