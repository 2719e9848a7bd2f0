/*
 * Imports prices from an Excel .xls sheet into the ceni table through the Jet OLE DB provider. The
 * user picks a file with buttonFind, lists its sheets with buttonLoadSheet, and picks a sheet;
 * that choice builds one grid row per sheet column, where the user assigns each column a role.
 * buttonImport then reads the sheet row by row and issues one update per row through
 * DataManip.EditRecord. Every step reads textFilePath.Text and comboSheets.Text afresh, so editing
 * either between steps changes which file or sheet is used.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;

namespace EvteLin
{
    public partial class ImportCeniForm : Form
    {
        public ImportCeniForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lists the workbook's tables from the OLE DB schema. Each schema row's TABLE_NAME fills
        /// one slot, in schema order.
        /// </summary>
        private string[] getSheets()
        {
            OleDbConnection myConnection;
            myConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + textFilePath.Text + ";Extended Properties=\"Excel 8.0;HDR=Yes;IMEX=1\"");

            DataTable sheets = new DataTable();

            myConnection.Open();

            sheets = myConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);

            if (sheets == null)
            {
                return null;
            }
            else
            {
                string[] tmpSheets = new string[sheets.Rows.Count];
                int i = 0;
                foreach (DataRow row in sheets.Rows)
                {
                    tmpSheets[i++] = row["TABLE_NAME"].ToString();
                }
                myConnection.Close();

                return tmpSheets;
            }
        }
        /// <summary>
        /// With this method you can get the excel sheet column names
        /// </summary>
        /// <param name="tableName">excel sheet name</param>
        private string[] getColumnNames(string tableName)
        {
            //create connection to read first row
            OleDbConnection myConnection;
            // HDR=Yes makes the first sheet row the header, so the schema's column names come from
            // it. IMEX=1 makes the provider read mixed-type columns as text.
            myConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + textFilePath.Text + ";Extended Properties=\"Excel 8.0;HDR=Yes;IMEX=1\"");
            //execute connection and query the data into the datatable.
            var commandSourceData = new OleDbCommand(@"select * from [" + tableName + "]", myConnection);
            commandSourceData.Connection.Open();

            var dtExcelSchema = new DataTable();
            // Only the schema is used here. It has one row per result column in ordinal order,
            // which is the order buttonImport later relies on.
            var myReader = commandSourceData.ExecuteReader(CommandBehavior.KeyInfo);
            dtExcelSchema = myReader.GetSchemaTable();
            myReader.Close();
            myConnection.Close();

            string[] res = new string[dtExcelSchema.Rows.Count];
            int i = 0;
            foreach (DataRow row in dtExcelSchema.Rows)
            {
                res[i++] = row["columnname"].ToString();
            }
            return res;

        }

        /// <summary>
        /// Doubles backslashes and single quotes so the value can sit inside a quoted SQL literal;
        /// for example, O'Neil becomes O''Neil.
        /// </summary>
        private static string escapeSql(string value)
        {
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Maps grid choices to reader ordinals, then updates one ceni price per sheet row. Errors
        /// are shown in a message box, and the reader and connection are closed in finally.
        /// </summary>
        private void buttonImport_Click(object sender, EventArgs e)
        {
            OleDbConnection myConnection = null;
            OleDbDataReader myReader = null;
            try
            {
                //create connection to read first row
                myConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + textFilePath.Text + ";Extended Properties=\"Excel 8.0;HDR=Yes;IMEX=1\"");
                OleDbCommand commandSourceData = new OleDbCommand("select * from [" + comboSheets.Text + "]", myConnection);
                commandSourceData.Connection.Open();
                myReader = commandSourceData.ExecuteReader();

                //get combobox positions
                int kodPos = -1, imePos = -1, tsenaPos = -1, tsenaDdsPos = -1;
                // Grid row i holds sheet column i, because comboSheets_SelectedIndexChanged adds
                // rows in schema order. So i is used directly as the reader ordinal. If two rows
                // pick the same role, the later row wins; "ID" has no case and is ignored.
                for (int i = 0; i < dataGridCeni.Rows.Count; i++)
                {
                    if (dataGridCeni.Rows[i].Cells[1].Value != null)
                    {
                        switch (dataGridCeni.Rows[i].Cells[1].Value.ToString())

                        {
                            case "Код": kodPos = i; break;
                            case "Име": imePos = i; break;
                            case "Цена": tsenaPos = i; break;
                            case "Цена ДДС": tsenaDdsPos = i; break;
                        }
                    }
                }


                while (myReader.Read())
                {
                    string kod = "", ime = "";
                    double dbTsena = -1.0;
                    if (kodPos != -1)
                    {
                        kod = myReader[kodPos].ToString();
                        // Values are cut to 120 characters before matching.
                        if (kod.Length > 120) kod = kod.Substring(0, 120);
                    }
                    if (imePos != -1)
                    {
                        ime = myReader[imePos].ToString();
                        if (ime.Length > 120) ime = ime.Substring(0, 120);
                    }

                    Convertirane conv = new Convertirane();
                    // When both price columns hold text, the Цена ДДС value is assigned last and
                    // wins. It is multiplied by 5/6, so 12.00 becomes 10.00.
                    if (tsenaPos != -1 && myReader[tsenaPos].ToString() != "")
                        dbTsena = conv.stringToDouble(myReader[tsenaPos].ToString());
                    if (tsenaDdsPos != -1 && myReader[tsenaDdsPos].ToString() != "")
                        dbTsena = conv.stringToDouble(myReader[tsenaDdsPos].ToString()) * 5.0 / 6.0;
                    // A row with no usable price text in either mapped column is skipped entirely.
                    if ((tsenaPos == -1 || myReader[tsenaPos].ToString() == "") && (tsenaDdsPos == -1 || myReader[tsenaDdsPos].ToString() == ""))
                        continue;

                    // The price is written as a quoted string from doubleToString. The ceni row is
                    // found through its stoki_fk link to stoki.
                    string request =
                        "update ceni c set c.cena = '" + conv.doubleToString(dbTsena) + "' where c.pk = " +
                        "(select c.pk from ceni c, stoki s where c.stoki_fk = s.pk and ";
                    // Matching uses kod when present and falls back to ime. If both are empty, the
                    // row is skipped.
                    if (kod != "") request += "s.kod = '" + escapeSql(kod) + "' ";
                    else if (ime != "") request += "s.ime = '" + escapeSql(ime) + "' ";
                    else continue;
                    request += ");";
                    DataManip.EditRecord(request);

                }
                // Shown after the loop ends, even when every row was skipped.
                MessageBox.Show("Импортът е успешен.", "Бизнес система", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Бизнес система", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (myReader != null) myReader.Close();
                if (myConnection != null) myConnection.Close();
            }
        }

        private void buttonFind_Click(object sender, EventArgs e)
        {
            try
            {
                // The chosen path only fills the text box; nothing is opened until a sheet is
                // loaded.
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    textFilePath.Text = openFileDialog.FileName;
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Бизнес система", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sheet names are appended to whatever the combo already holds.
        /// </summary>
        private void buttonLoadSheet_Click(object sender, EventArgs e)
        {
            try
            {
                string[] tmpSheets = getSheets();
                foreach (string tmp in tmpSheets)
                {
                    if (tmp != null)
                        comboSheets.Items.Add(tmp);
                }
                // With exactly one sheet it is selected automatically, which raises
                // SelectedIndexChanged and fills the grid.
                if (comboSheets.Items.Count == 1)
                {
                    comboSheets.SelectedIndex = 0;
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Бизнес система", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void comboSheets_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string[] columns = getColumnNames(comboSheets.Text);
                // Clearing first keeps grid rows aligned one-to-one with the current sheet's
                // columns.
                dataGridCeni.Rows.Clear();
                foreach (string col in columns)
                {
                    DataGridViewComboBoxCell cmb = new DataGridViewComboBoxCell();
                    cmb.Items.Add("Код");
                    cmb.Items.Add("Име");
                    cmb.Items.Add("ID");
                    cmb.Items.Add("Цена");
                    cmb.Items.Add("Цена ДДС");
                    // The row must exist before its second cell can be replaced. The first cell
                    // gets the column name, and the second becomes a combo offering the roles
                    // buttonImport recognises.
                    dataGridCeni.Rows.Add(col);
                    dataGridCeni.Rows[dataGridCeni.Rows.Count - 1].Cells[1] = cmb;
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Бизнес система", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
