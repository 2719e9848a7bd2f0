// Stand-in for System.Data.OleDb with the Jet OLE DB provider (Microsoft.Jet.OLEDB.4.0,
// Excel 8.0): Mono has no OleDb (it throws NotImplementedException) and Jet is Windows-only,
// so neither can be had here. Compiled into the program, not referenced, since System.Data
// holds the same type names (a referenced copy clashes, CS0433; a compiled-in one wins with
// warning CS0436). Holds only what the program calls; the .xls file is read and written by
// NPOI. Every caller's connection string has HDR=Yes or no HDR (Jet's default is Yes), so the
// first row of a sheet always holds the column names.
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        private HSSFWorkbook workbook;
        private string path;
        private bool changed;

        public OleDbConnection() { }

        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; set; }

        // Loads the workbook named by Data Source. A file that is not there yet starts empty and
        // is made when a table is created in it, as Jet does.
        public void Open()
        {
            path = (string)new DbConnectionStringBuilder { ConnectionString = ConnectionString }["Data Source"];
            if (File.Exists(path))
                using (FileStream file = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    workbook = new HSSFWorkbook(file);
            else
                workbook = new HSSFWorkbook();
            changed = false;
        }

        // Writes the workbook back to the file if a statement changed it.
        public void Close()
        {
            if (workbook != null && changed)
                using (FileStream file = new FileStream(path, FileMode.Create, FileAccess.Write))
                    workbook.Write(file);
            workbook = null;
        }

        // Only OleDbSchemaGuid.Tables is asked for: one row per sheet, TABLE_NAME "Name$",
        // in name order as Jet lists them.
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            List<string> names = new List<string>();
            for (int i = 0; i < Workbook.NumberOfSheets; i++)
                names.Add(Workbook.GetSheetName(i) + "$");
            names.Sort(StringComparer.OrdinalIgnoreCase);
            DataTable table = new DataTable();
            table.Columns.Add("TABLE_NAME");
            foreach (string name in names)
                table.Rows.Add(name);
            return table;
        }

        private HSSFWorkbook Workbook
        {
            get
            {
                if (workbook == null)
                    throw new InvalidOperationException("The connection is not open.");
                return workbook;
            }
        }

        // A table is a sheet: "[Name$]", "Name$", "Name", with or without quotes.
        private ISheet Sheet(string table)
        {
            string name = table.Trim().TrimStart('[').TrimEnd(']').Trim('\'').TrimEnd('$');
            ISheet sheet = Workbook.GetSheet(name);
            if (sheet == null)
                throw new InvalidOperationException("The table '" + name + "' could not be found in " + path + ".");
            return sheet;
        }

        // select * from [Name$]: the first row names the columns (blank ones are F1, F2, ... by
        // place); the rows under it are the records. Numbers come as double (as DateTime where
        // the cell has a date format), text as string, empty cells as DBNull.
        internal DataTable Select(string table)
        {
            ISheet sheet = Sheet(table);
            int first = int.MaxValue, end = 0;
            for (int r = sheet.FirstRowNum; r <= sheet.LastRowNum; r++)
            {
                IRow row = sheet.GetRow(r);
                if (row == null || row.FirstCellNum < 0)
                    continue;
                first = Math.Min(first, row.FirstCellNum);
                end = Math.Max(end, row.LastCellNum);
            }
            DataTable result = new DataTable(table);
            if (end == 0)
                return result;
            IRow header = sheet.GetRow(sheet.FirstRowNum);
            for (int c = first; c < end; c++)
            {
                object value = Value(header == null ? null : header.GetCell(c));
                string name = value == DBNull.Value || value.ToString() == "" ? "F" + (c - first + 1) : value.ToString();
                string unique = name;
                for (int n = 1; result.Columns.Contains(unique); n++)
                    unique = name + n;
                result.Columns.Add(unique, typeof(object));
            }
            for (int r = sheet.FirstRowNum + 1; r <= sheet.LastRowNum; r++)
            {
                IRow row = sheet.GetRow(r);
                object[] values = new object[end - first];
                for (int c = first; c < end; c++)
                    values[c - first] = Value(row == null ? null : row.GetCell(c));
                result.Rows.Add(values);
            }
            return result;
        }

        private static object Value(ICell cell)
        {
            if (cell == null)
                return DBNull.Value;
            CellType type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
            switch (type)
            {
                case CellType.Numeric:
                    return DateUtil.IsCellDateFormatted(cell) ? (object)cell.DateCellValue : cell.NumericCellValue;
                case CellType.String:
                    return cell.StringCellValue;
                case CellType.Boolean:
                    return cell.BooleanCellValue;
                default:
                    return DBNull.Value;
            }
        }

        // create table Name ([a] type, ...): a new sheet whose first row holds the column names.
        internal void CreateTable(string table, IList<string> columns)
        {
            if (Workbook.GetSheet(table) != null)
                throw new InvalidOperationException("Table '" + table + "' already exists.");
            IRow header = Workbook.CreateSheet(table).CreateRow(0);
            for (int c = 0; c < columns.Count; c++)
                header.CreateCell(c).SetCellValue(columns[c]);
            changed = true;
        }

        // insert into [Name$] values ('a', ...): the values, as text, in the row under the last.
        internal void Insert(string table, IList<string> values)
        {
            ISheet sheet = Sheet(table);
            if (values.Count != sheet.GetRow(sheet.FirstRowNum).LastCellNum)
                throw new InvalidOperationException("Number of query values and destination fields are not the same.");
            IRow row = sheet.CreateRow(sheet.LastRowNum + 1);
            for (int c = 0; c < values.Count; c++)
                row.CreateCell(c).SetCellValue(values[c]);
            changed = true;
        }
    }
}
