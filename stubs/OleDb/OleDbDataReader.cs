// Stand-in for System.Data.OleDb.OleDbDataReader over the Jet Excel provider, which cannot be
// had here (see OleDbConnection.cs): the rows of a sheet, as the program reads them.
namespace System.Data.OleDb
{
    public class OleDbDataReader
    {
        private readonly DataTableReader rows;

        internal OleDbDataReader(DataTable table)
        {
            rows = table.CreateDataReader();
        }

        public bool Read()
        {
            return rows.Read();
        }

        public object this[int ordinal]
        {
            get { return rows[ordinal]; }
        }

        // One row per column; the program reads its ColumnName.
        public DataTable GetSchemaTable()
        {
            return rows.GetSchemaTable();
        }

        public void Close()
        {
            rows.Close();
        }
    }
}
