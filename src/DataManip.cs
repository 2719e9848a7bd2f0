/*
 * Static database and export helpers. Each query method opens its own ODBC connection from
 * GlobalVars.DataBase.conStr, runs one statement and closes the connection again, so callers pass
 * full SQL text and share no connection state. Register numbers are built by combining a client
 * number and a generated key around an "R", and the nested ConvertPK class converts between that
 * text form and a single long key. TableToExcel writes a DataSet to a spreadsheet either through
 * OLE DB or through Excel automation, picking the route from a configuration file; XMLToTable and
 * TableToXML round-trip a DataSet through XML.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using Excel = Microsoft.Office.Interop.Excel;

namespace EvteLin
{
    public static class DataManip
    {
        public static long SelectInt64(string SelectText)
        {
            long ret;

            OdbcConnection FirmaDB = new OdbcConnection(GlobalVars.DataBase.conStr);

            OdbcCommand com = new OdbcCommand();

            com.CommandText = SelectText;
            com.Connection = FirmaDB;
            com.Connection.Open();

            // Присвояване на търсено число long
            ret = (long)com.ExecuteScalar();
            com.Connection.Close();

            return ret;
        }
        public static long pkGen(string TableName)
        {
            // The stored procedure gen_pk is expected to return the next key for the given table
            // as a single Int64 value.
            return SelectInt64("execute procedure gen_pk('" + TableName + "')");
        }
        public static string regGen(string TableName)
        {
            OdbcConnection FirmaDB = new OdbcConnection(GlobalVars.DataBase.conStr);
            OdbcCommand com = new OdbcCommand();

            com.Connection = FirmaDB;
            com.CommandText = "select replicated from rep$system_info where pk = '1'";

            com.Connection.Open();
            string regNomer;
            // The replicated flag must come back as a 16-bit value for this cast. Without
            // replication the prefix is always 0, e.g. key 42 gives "0R42".
            if ((short)com.ExecuteScalar() == 0)
                regNomer = "0R" + pkGen(TableName);     // no replication
            else
            {
                com.CommandText = "select client_number from rep$system_info where pk = '1'";
                // With replication the client number prefixes the key, and only the lowest 12
                // digits of the key are kept: client 3 and key 42 give "3R42". This matches the
                // split done by ConvertPK.PkToReg.
                regNomer = com.ExecuteScalar().ToString() + "R" + pkGen(TableName) % 1000000000000L;    // replication
            }
            com.Connection.Close();

            return regNomer;


        }
        public static string SelectString(string SelectText)
        {
            string ret;

            OdbcConnection FirmaDB = new OdbcConnection(GlobalVars.DataBase.conStr);

            OdbcCommand com = new OdbcCommand();

            com.CommandText = SelectText;
            com.Connection = FirmaDB;
            com.Connection.Open();

            // Присвояване на търсено число string
            ret = (string)com.ExecuteScalar();
            com.Connection.Close();

            return ret;
        }
        public static int SelectInt(string SelectText)
        {
            int ret;

            OdbcConnection FirmaDB = new OdbcConnection(GlobalVars.DataBase.conStr);

            OdbcCommand com = new OdbcCommand();

            com.CommandText = SelectText;
            com.Connection = FirmaDB;
            com.Connection.Open();

            // Присвояване на търсено число int
            ret = Convert.ToInt32(com.ExecuteScalar());
            com.Connection.Close();

            return ret;
        }
        public static double SelectDouble(string SelectText)
        {
            double ret;

            OdbcConnection FirmaDB = new OdbcConnection(GlobalVars.DataBase.conStr);

            OdbcCommand com = new OdbcCommand();

            com.CommandText = SelectText;
            com.Connection = FirmaDB;
            com.Connection.Open();

            // Присвояване на търсено число double
            ret = (double)com.ExecuteScalar();
            com.Connection.Close();

            return ret;
        }

        public static object SelectObject(string SelectText)
        {
            object ret;

            OdbcConnection FirmaDB = new OdbcConnection(GlobalVars.DataBase.conStr);

            OdbcCommand com = new OdbcCommand();

            com.CommandText = SelectText;
            com.Connection = FirmaDB;
            com.Connection.Open();

            // Присвояване на определен обект
            ret = com.ExecuteScalar();
            com.Connection.Close();

            return ret;
        }

        public static void EditRecord(string SelectText)
        {
            OdbcConnection FirmaDB = new OdbcConnection(GlobalVars.DataBase.conStr);

            OdbcCommand com = new OdbcCommand();

            com.CommandText = SelectText;
            com.Connection = FirmaDB;
            com.Connection.Open();

            // Изпълнение на оператора
            com.ExecuteScalar();
            com.Connection.Close();
        }

        public static int SelectInt16(string SelectText)
        {
            Int16 ret;

            OdbcConnection FirmaDB = new OdbcConnection(GlobalVars.DataBase.conStr);

            OdbcCommand com = new OdbcCommand();

            com.CommandText = SelectText;
            com.Connection = FirmaDB;
            com.Connection.Open();

            // The scalar must be exactly an Int16; the value is widened to int for callers.
            ret = (Int16)com.ExecuteScalar();
            com.Connection.Close();
            return (int)ret;

        }
        public static OdbcDataReader SelectReader(string SelectText)
        {
            OdbcDataReader ret;

            OdbcConnection FirmaDB = new OdbcConnection(GlobalVars.DataBase.conStr);

            OdbcCommand com = new OdbcCommand(SelectText, FirmaDB);
            com.Connection.Open();

            // CloseConnection ties the connection's life to the reader: the caller must close the
            // returned reader, or the connection stays open.
            ret = com.ExecuteReader(CommandBehavior.CloseConnection);

            return ret;
        }
        public static DateTime SelectDateTime(string SelectText)
        {
            DateTime ret;

            OdbcConnection FirmaDB = new OdbcConnection(GlobalVars.DataBase.conStr);

            OdbcCommand com = new OdbcCommand();

            com.CommandText = SelectText;
            com.Connection = FirmaDB;
            com.Connection.Open();

            ret = (DateTime)com.ExecuteScalar();
            com.Connection.Close();
            return ret;
        }

        public static string[] arrString(string SelectText)
        {
            // The array length comes from a separate count query that wraps the same SELECT as a
            // derived table, so the statement must be valid inside "from ( ... )".
            string[] arr = new string[SelectInt("select count(*) from (" + SelectText + ")")];

            OdbcConnection FirmaDB = new OdbcConnection(GlobalVars.DataBase.conStr);

            OdbcCommand com = new OdbcCommand();

            com.CommandText = SelectText;
            com.Connection = FirmaDB;
            com.Connection.Open();

            OdbcDataReader dr = com.ExecuteReader();

            int i = 0;
            while (dr.Read())
            {
                // The array was sized by the earlier count, so this relies on the reader returning
                // the same number of rows; each value must be a non-null string.
                arr[i++] = (string)dr[0];
            }
            com.Connection.Close();

            return arr;
        }
        public static long[] arrLong(string SelectText)
        {
            long[] arr = new long[SelectInt("select count(*) from (" + SelectText + ")")];

            OdbcConnection FirmaDB = new OdbcConnection(GlobalVars.DataBase.conStr);

            OdbcCommand com = new OdbcCommand();

            com.CommandText = SelectText;
            com.Connection = FirmaDB;
            com.Connection.Open();

            OdbcDataReader dr = com.ExecuteReader();

            int i = 0;
            while (dr.Read())
            {
                // Each value must be a non-null Int64 for this cast.
                arr[i++] = (long)dr[0];
            }
            com.Connection.Close();

            return arr;
        }
        public static int[] arrInt(string SelectText)
        {
            int[] arr = new int[SelectInt("select count(*) from (" + SelectText + ")")];

            OdbcConnection FirmaDB = new OdbcConnection(GlobalVars.DataBase.conStr);

            OdbcCommand com = new OdbcCommand();

            com.CommandText = SelectText;
            com.Connection = FirmaDB;
            com.Connection.Open();

            OdbcDataReader dr = com.ExecuteReader();

            int i = 0;
            while (dr.Read())
            {
                // Each value must be a non-null Int32 for this cast.
                arr[i++] = (int)dr[0];
            }
            com.Connection.Close();

            return arr;
        }

        public static void TableToExcel(string fullPath, DataSet ds, string[] columns)
        {
            // Четене на:
            // Nomenclatures.fennerel за употребата на COM или OLEDB базирано решение за събиране на файл в Excel

            string ExcelTech = "";
            // Scans for the line "-Excel Technology" and takes the line after it as the setting.
            // If the marker is missing, ExcelTech stays empty and the automation branch below is
            // used.
            TextReader conf = File.OpenText(AppDomain.CurrentDomain.BaseDirectory + "\\conf\\Nomenclatures.fennerel");

            string str = conf.ReadLine();
            while (str != null)
            {
                if (str == "-Excel Technology")
                {
                    str = conf.ReadLine();
                    ExcelTech = str;
                    str = conf.ReadLine();
                    break;
                }
                str = conf.ReadLine();
            }
            conf.Close();

            // "1" selects the Jet OLE DB route; any other value uses Excel automation.
            if (ExcelTech == "1")
            {                
                string connectionString = "Data Source=" + fullPath + "; Provider=Microsoft.Jet.OLEDB.4.0; Extended Properties=Excel 8.0;";
                OleDbConnection con = new OleDbConnection(connectionString);
                OleDbCommand com = new OleDbCommand();
                try
                {
                    com.Connection = con; // we specify the connection to the file
                    com.CommandType = CommandType.Text;
                    // Columns are named by position, not by the given titles. For two titles the
                    // loop yields "create table Sprawka ([0] char(255), [1] char(255), [", and
                    // trimming at the last separator then appending the closer gives "([0]
                    // char(255), [1] char(255));". An empty titles array makes LastIndexOf return
                    // -1 and Remove throw.
                    com.CommandText = "create table Sprawka ([";
                    int i = 0;
                    foreach (string str2 in columns)
                    {
                        com.CommandText += i + "] char(255), [";
                        i++;
                    }
                    com.CommandText = com.CommandText.Remove(com.CommandText.LastIndexOf("] char(255), ["));
                    com.CommandText += "] char(255));";
                    con.Open();
                    com.ExecuteScalar();
                    // The titles are written as the first data row; quotes are doubled to keep
                    // each literal intact, and null titles become empty text.
                    com.CommandText = "insert into [Sprawka$] values ('";
                    foreach (string str2 in columns)
                    {
                        com.CommandText += (str2 ?? "").Replace("'", "''") + "', '";
                    }
                    com.CommandText = com.CommandText.Remove(com.CommandText.LastIndexOf("', '"));
                    com.CommandText += "');";
                    com.ExecuteNonQuery();
                    // Only the first table is exported, and every row must have as many columns as
                    // there are titles, since each insert supplies one value per column of the
                    // sheet.
                    for (int j = 0; j < ds.Tables[0].Rows.Count; j++)
                    {
                        com.CommandText = "insert into [Sprawka$] values ('";
                        for (int k = 0; k < ds.Tables[0].Columns.Count; k++)
                        {
                            com.CommandText += ds.Tables[0].Rows[j][k].ToString().Replace("'", "''") + "', '";
                        }
                        com.CommandText = com.CommandText.Remove(com.CommandText.LastIndexOf("', '"));
                        com.CommandText += "');";
                        com.ExecuteScalar();
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    con.Close();
                }
            }
            else
            {
                Excel.Application excel;
                Excel.Worksheet worksheet;
                try
                {
                    excel = new Excel.Application();
                    Excel.Workbook workbook = excel.Workbooks.Add(Excel.XlWBATemplate.xlWBATWorksheet);
                    worksheet = workbook.Sheets.Add(Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                    worksheet.Name = "Spravka";
                    for (int j = 1; j <= columns.Length; j++)
                    {
                        // Excel cells are 1-based: titles go into row 1 and data row i of the
                        // table into row i + 1.
                        worksheet.Cells[1, j] = columns[j - 1];
                    }
                    for (int i = 1; i <= ds.Tables[0].Rows.Count; i++)
                    {
                        for (int j = 1; j <= ds.Tables[0].Columns.Count; j++)
                        {
                            // Values that isStrNumber treats as numbers get their commas turned
                            // into dots, e.g. "12,50" becomes "12.50".
                            if (RegExChecks.isStrNumber(ds.Tables[0].Rows[i - 1][j - 1].ToString()))
                                worksheet.Cells[i + 1, j] = ds.Tables[0].Rows[i - 1][j - 1].ToString().Replace(",", ".");
                            else
                                worksheet.Cells[i + 1, j] = ds.Tables[0].Rows[i - 1][j - 1].ToString();
                        }
                    }

                    // Saved in the older binary workbook format with exclusive access.
                    workbook.SaveAs(fullPath, Excel.XlFileFormat.xlWorkbookNormal, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Excel.XlSaveAsAccessMode.xlExclusive, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                    ((Excel._Workbook)workbook).Close(Missing.Value, Missing.Value, Missing.Value);
                    excel.Quit();
                }
                catch (Exception e)
                {
                    throw e;
                }
            }

        }


        public static DataSet XMLToTable(string fullPath)
        {
            DataSet ds = new DataSet();

            // Auto lets the DataSet infer or read the schema from the XML itself.
            ds.ReadXml(fullPath, XmlReadMode.Auto);
            

            return ds;
        }

        public static void TableToXML(string fullPath, DataSet ds)
        {
            try
            {
                // Only the first table of the DataSet is written.
                ds.Tables[0].WriteXml(fullPath);
            }
            catch (Exception x)
            {
                throw x;
            }
        }

        public static DataSet SelectDataSet(string SelectText)
        {

            OdbcConnection conn = new OdbcConnection(GlobalVars.DataBase.conStr);

            DataSet ds = new DataSet();
            OdbcDataAdapter odd = new OdbcDataAdapter(SelectText, conn);
            // Fill opens and closes the connection itself when it is passed in closed.
            odd.Fill(ds);
            return ds;
        }

        public static class ConvertPK
        {
            public static string PkToReg(long prim_key)
            {
                // The low 12 digits become the part after "R" and the rest the part before:
                // 3000000000042 gives "3R42".
                string right = Convert.ToString(prim_key % 1000000000000);
                string left = Convert.ToString(prim_key / 1000000000000);
                return left + "R" + right;
            }
            public static long RegToPK(string regNumber)
            {
                // 0R123
                long prim_key = Convert.ToInt64(regNumber.Substring(0, regNumber.IndexOf("R"))) * 1000000000000 +
                                Convert.ToInt64(regNumber.Substring(regNumber.IndexOf("R") + 1));
                return prim_key;
            }

            public static string StringToReg(string str)
            {
                // Takes the text before the first ". ", e.g. "3R42. Name" gives "3R42"; without ".
                // " Substring throws.
                string regNumber = str.Substring(0, str.IndexOf(". "));
                return regNumber;
            }
            public static long StringToPK(string str)
            {
                string regNumber = StringToReg(str);
                return RegToPK(regNumber);
            }
        }
    }
}
