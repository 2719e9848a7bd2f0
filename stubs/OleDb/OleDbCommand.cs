// Stand-in for System.Data.OleDb.OleDbCommand over the Jet Excel provider, which cannot be had
// here (see OleDbConnection.cs). Runs only the statement forms the program builds:
//   select * from [Name$]
//   create table Name ([a] char(255), [b] char(255), ...)
//   insert into [Name$] values ('text', 'it''s', ...)
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
    public class OleDbCommand
    {
        private static readonly Regex select = new Regex(@"^\s*select\s+\*\s+from\s+(.+?)\s*;?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex create = new Regex(@"^\s*create\s+table\s+(.+?)\s*\((.*)\)\s*;?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex insert = new Regex(@"^\s*insert\s+into\s+(.+?)\s+values\s*\((.*)\)\s*;?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex literal = new Regex(@"'((?:[^']|'')*)'");
        private static readonly Regex column = new Regex(@"^\s*(?:\[([^\]]*)\]|(\S+))");

        public OleDbCommand() { }

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            CommandText = cmdText;
            Connection = connection;
        }

        public string CommandText { get; set; }

        public OleDbConnection Connection { get; set; }

        public CommandType CommandType { get; set; } = CommandType.Text;

        public OleDbDataReader ExecuteReader()
        {
            return ExecuteReader(CommandBehavior.Default);
        }

        /// <summary>
        /// Ignores behavior, unlike OleDbCommand, which honors flags such as CloseConnection.
        /// </summary>
        public OleDbDataReader ExecuteReader(CommandBehavior behavior)
        {
            Match m = select.Match(CommandText);
            if (!m.Success)
                throw new NotSupportedException("Not a select statement: " + CommandText);
            return new OleDbDataReader(Connection.Select(m.Groups[1].Value));
        }

        public int ExecuteNonQuery()
        {
            Match m = create.Match(CommandText);
            if (m.Success)
            {
                List<string> columns = new List<string>();
                foreach (string definition in m.Groups[2].Value.Split(','))
                {
                    Match name = column.Match(definition);
                    columns.Add(name.Groups[1].Success ? name.Groups[1].Value : name.Groups[2].Value);
                }
                Connection.CreateTable(m.Groups[1].Value.Trim('[', ']'), columns);
                return 0;
            }
            m = insert.Match(CommandText);
            if (m.Success)
            {
                List<string> values = new List<string>();
                foreach (Match value in literal.Matches(m.Groups[2].Value))
                    values.Add(value.Groups[1].Value.Replace("''", "'"));
                Connection.Insert(m.Groups[1].Value, values);
                return 1;
            }
            throw new NotSupportedException("Not a create table or insert statement: " + CommandText);
        }

        /// <summary>
        /// Always null here; OleDbCommand returns the first column of the first row the command
        /// yields, and runs select statements too.
        /// </summary>
        public object ExecuteScalar()
        {
            ExecuteNonQuery();
            return null;
        }
    }
}
