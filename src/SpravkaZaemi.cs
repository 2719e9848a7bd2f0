/*
 * Lists loans from the zaemi table, joined to counterparties, staff, currencies and yes/no
 * lookups, for a date range and optionally one counterparty, and lets the user forgive or pay the
 * selected loan. Load fills the counterparty combo with "reg_number. ime" strings, and the report
 * handler parses the reg number back out of that text. Pay and forgive both take the loan's reg
 * number from the first cell of the grid's current row, so they act only once a report has filled
 * the grid. Every query shares the designer connection con, opening it before use and closing it
 * afterwards, so con must be closed whenever a query starts.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Data.Odbc;

namespace EvteLin
{
    public partial class SpravkaZaemi : Form
    {
        public SpravkaZaemi()
        {
            InitializeComponent();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The connection string must be set here because the handlers below reuse con. Both
        /// pickers use dd.MM.yyyy because their Text is sent as query parameters. Each combo item
        /// is built as "reg. name". For example, reg_number 17 becomes "17. " followed by the name.
        /// </summary>
        private void SpravkaZaemi_Load(object sender, EventArgs e)
        {
            try
            {
                con.ConnectionString = GlobalVars.DataBase.conStr;
                dateTo.CustomFormat = "dd.MM.yyyy";
                dateTo.Format = DateTimePickerFormat.Custom;
                dateFrom.CustomFormat = "dd.MM.yyyy";
                dateFrom.Format = DateTimePickerFormat.Custom;
                OdbcCommand sCmd = new OdbcCommand("", con);
                sCmd.CommandText = "select reg_number, ime from kontragenti where is_del = '0'";
                sCmd.Connection.Open();
                OdbcDataReader MyReader = sCmd.ExecuteReader();
                while (MyReader.Read())
                {
                    comboKontragent.Items.Add(
                    (string)MyReader["reg_number"] + ". " +
                    (string)MyReader["ime"]);
                }
                MyReader.Close();
                sCmd.Connection.Close();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Бизнес система", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }      
        }

        private void buttonMake_Click(object sender, EventArgs e)
        {
            try
            {
                // Value includes the time of day, so two pickers showing the same date can still
                // differ in Value, and the Text comparison lets a one-day range through. If the
                // start date is after the end date, nothing happens and no message is shown.
                if (dateFrom.Value < dateTo.Value || dateFrom.Text == dateTo.Text)
                {
                    // ODBC binds the ? markers by position, not by parameter name. The parameters
                    // must therefore be added in the same order as the markers: from date, then to
                    // date, then the optional counterparty.
                    string sCmd = "select z.reg_number, z.data, yn.text_bg, k.ime, z.razmer, v.iniciali, z.lihva_procent, yn2.text_bg, z.kraen_srok_vryshtane, z.data_vryshtane, z.vreme_vryshtane, r.mime||' '||r.fime rabotnik, z.vzet_daden_na " +
                                    "from zaemi z, kontragenti k, slujiteli r, yes_no yn, yes_no yn2, valuti v " +
                                    "where z.is_del = '0' and z.razmer_valuti_fk = v.pk and z.kontragenti_fk = k.pk and z.rabotnici_fk = r.pk and z.ot_nas_kym_nas = yn.pk and z.vyrnat = yn2.pk and (z.data between ? and ?) ";
                    
                    // DA and its SelectCommand live for the whole form, so without this Clear each
                    // click would pile on parameters from earlier reports.
                    DA.SelectCommand.Parameters.Clear();
                    // Both dates are sent as dd.MM.yyyy strings, so how they compare against
                    // z.data depends on the database's conversion.
                    DA.SelectCommand.Parameters.Add("@dateFrom", OdbcType.VarChar).Value = dateFrom.Text;
                    DA.SelectCommand.Parameters.Add("@dateTo", OdbcType.VarChar).Value = dateTo.Text;

                    if (comboKontragent.SelectedIndex > -1)
                    {
                        sCmd += "and z.kontragenti_fk = (select pk from kontragenti where reg_number = ?) ";
                        // This takes the text before the first ". ", so "17. name" yields "17",
                        // which matches the combo format built in Load.
                        DA.SelectCommand.Parameters.Add("@reg_number", OdbcType.VarChar).Value = comboKontragent.Text.Substring(0, comboKontragent.Text.IndexOf(". "));
                    }

                    DA.SelectCommand.CommandText = sCmd;
                    // A new DataSet is made on each click, so an earlier report's rows are not
                    // merged into this one.
                    DataSet ds = new DataSet();
                    ds.Clear();
                    DA.Fill(ds);
                    // The column indices below follow the order of the select list: 13 columns, 0
                    // to 12, with column 0 holding reg_number.
                    dataGridView.DataSource = ds.Tables[0].DefaultView;
                    //0
                    dataGridView.Columns[0].HeaderText = "Номер";
                    dataGridView.Columns[0].Width = 75;
                    //1
                    dataGridView.Columns[1].HeaderText = "Дата";
                    dataGridView.Columns[1].Width = 70;
                    //2
                    dataGridView.Columns[2].HeaderText = "Взет от нас";
                    dataGridView.Columns[2].Width = 65;
                    //3                    
                    dataGridView.Columns[3].HeaderText = "Контрагент";
                    dataGridView.Columns[3].Width = 90;
                    //4
                    dataGridView.Columns[4].HeaderText = "Размер";
                    dataGridView.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dataGridView.Columns[4].Width = 70;
                    //5                   
                    dataGridView.Columns[5].HeaderText = "Валута";
                    dataGridView.Columns[5].Width = 65;
                    //6
                    dataGridView.Columns[6].HeaderText = "Лихва %";
                    dataGridView.Columns[6].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dataGridView.Columns[6].Width = 70;
                    //7
                    dataGridView.Columns[7].HeaderText = "Върнат";
                    dataGridView.Columns[7].Width = 65;                    
                    //8
                    dataGridView.Columns[8].HeaderText = "Краен срок за връщане";
                    dataGridView.Columns[8].Width = 80;                    
                    //9
                    dataGridView.Columns[9].HeaderText = "Върнат на дата";
                    dataGridView.Columns[9].Width = 75;
                    //10
                    dataGridView.Columns[10].HeaderText = "Час на връщане";
                    dataGridView.Columns[10].Width = 65;
                    //11
                    dataGridView.Columns[11].HeaderText = "Служутел";
                    dataGridView.Columns[11].Width = 100;
                    //12
                    dataGridView.Columns[12].HeaderText = "Лице получило/дало заема";
                    dataGridView.Columns[12].Width = 100;
                    // Double columns get "N2" when the checkbox is checked, so 1234.5 shows with
                    // two decimals and a group separator in the current culture. Otherwise they
                    // get the default format. The checkbox is read only here, so toggling it takes
                    // effect on the next report.
                    for (int i = 0; i < dataGridView.Columns.Count; i++)
                    {
                        if (dataGridView.Columns[i].ValueType == typeof(Double))
                        {
                            if (checkBoxDo2Znak.Checked)
                                dataGridView.Columns[i].DefaultCellStyle.Format = "N2";
                            else
                                dataGridView.Columns[i].DefaultCellStyle.Format = "";
                        }
                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Бизнес система", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }                
        }

        private void buttonOprosti_Click(object sender, EventArgs e)
        {
            try
            {
                // The grid is empty until a report is made, so this check stops the handler from
                // reading a row that isn't there.
                if (dataGridView.Rows.Count > 0 && dataGridView.CurrentRow.Index > -1)
                {
                    if (MessageBox.Show("Сигурни ли сте, че желаете да опростите заема? Опрощаването му, ще изтрие цялата информация по него, освен вече направените плащания.", "Примерна фирма", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Column 0 is z.reg_number, which identifies the loan for both updates
                        // below.
                        string regNumber = dataGridView.Rows[dataGridView.CurrentRow.Index].Cells[0].Value.ToString();
                        // The loan is flagged as deleted first, then its account is marked paid.
                        // The second statement still finds the loan because its subquery does not
                        // filter on is_del. The two statements run separately with no transaction.
                        // The grid is not refreshed, so the loan stays visible until the report is
                        // run again.
                        ExecuteByRegNumber("update zaemi set is_del = '1' where reg_number = ?", regNumber);
                        ExecuteByRegNumber("update smetki set platena = '1' where pk = (select smetki_fk from zaemi where reg_number = ?)", regNumber);
                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Бизнес система", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }                
        }

        private void buttonPay_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView.Rows.Count > 0 && dataGridView.CurrentRow.Index > -1)
                {
                    string regNumber = dataGridView.Rows[dataGridView.CurrentRow.Index].Cells[0].Value.ToString();
                    // The helper returns 0 when no row matches, so zaemPK and smetki_fk are 0 for
                    // an unknown reg number.
                    GlobalVars.Zaemi.zaemPK = SelectInt64ByRegNumber("select pk from zaemi where reg_number = ?", regNumber);
                    GlobalVars.Zaemi.smetki_fk = SelectInt64ByRegNumber("select smetki_fk from zaemi where reg_number = ?", regNumber);
                    // These lookups go through DataManip and use the pk found above, put into the
                    // SQL as quoted text.
                    GlobalVars.Zaemi.smetka = DataManip.SelectDouble("select razmer from zaemi where pk = '" + GlobalVars.Zaemi.zaemPK + "'");
                    GlobalVars.Zaemi.valuta = DataManip.SelectInt64("select razmer_valuti_fk from zaemi where pk = '" + GlobalVars.Zaemi.zaemPK + "'");
                    // A vyrnat value of 0 opens the payment form and disables this form until
                    // something re-enables it. The payment form gets a reference to this form.
                    if (DataManip.SelectInt16("select vyrnat from zaemi where pk = '" + GlobalVars.Zaemi.zaemPK + "'") == 0)
                    {
                        ZaemPlashtaForm frm = new ZaemPlashtaForm(this);
                        frm.Show();
                        this.Enabled = false;
                    }
                    else
                    {
                        MessageBox.Show("Цялата сума по заема вече е платена.", "Примерна фирма", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Бизнес система", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }   
        }

        /// <summary>
        /// Runs a one-parameter scalar query and returns 0 when there is no row or the value is
        /// NULL. It opens con itself, so con must be closed on entry. The finally block closes con
        /// even when the query throws.
        /// </summary>
        private long SelectInt64ByRegNumber(string sql, string regNumber)
        {
            using (OdbcCommand cmd = new OdbcCommand(sql, con))
            {
                cmd.Parameters.Add("@reg_number", OdbcType.VarChar).Value = regNumber;
                con.Open();
                try
                {
                    object result = cmd.ExecuteScalar();
                    return (result == null || result == DBNull.Value) ? 0 : Convert.ToInt64(result);
                }
                finally
                {
                    con.Close();
                }
            }
        }

        /// <summary>
        /// Runs a one-parameter statement on con, opening the connection and closing it again in
        /// finally. Failures are not caught here; they propagate to the calling click handler's
        /// message box.
        /// </summary>
        private void ExecuteByRegNumber(string sql, string regNumber)
        {
            using (OdbcCommand cmd = new OdbcCommand(sql, con))
            {
                cmd.Parameters.Add("@reg_number", OdbcType.VarChar).Value = regNumber;
                con.Open();
                try
                {
                    cmd.ExecuteNonQuery();
                }
                finally
                {
                    con.Close();
                }
            }
        }
   
    }
}
