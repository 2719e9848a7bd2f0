// Stand-in for System.Data.OleDb.OleDbSchemaGuid, which cannot be had here (see
// OleDbConnection.cs): only the Tables schema is asked for.
namespace System.Data.OleDb
{
    public sealed class OleDbSchemaGuid
    {
        public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
    }
}
