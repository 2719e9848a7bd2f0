// A stand-in for the Crystal Reports runtime, which can't be had here. It renders nothing:
// a ReportDocument only records the file name given to Load and what the program sets on it.
using System.Collections.Generic;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument
    {
        // Load reads no file; the name is kept so the viewer can show it.
        public void Load(string filename)
        {
            FileName = filename;
        }

        public string FileName { get; private set; }
        public string RecordSelectionFormula { get; set; }
        public Database Database { get; } = new Database();
        public Subreports Subreports { get; } = new Subreports();

        // Close and Dispose unload the report: the viewer then has no file name to show.
        public void Close()
        {
            FileName = null;
        }

        public void Dispose()
        {
            Close();
        }
    }

    // No .rpt file is read, so a report has no tables.
    public class Database
    {
        public Tables Tables { get; } = new Tables();
    }

    public class Tables : List<Table>
    {
    }

    public class Table
    {
        public TableLogOnInfo LogOnInfo { get; private set; } = new TableLogOnInfo();

        public void ApplyLogOnInfo(TableLogOnInfo logOnInfo)
        {
            LogOnInfo = logOnInfo;
        }
    }

    // A subreport asked for by name is made on first use and kept, so what the program
    // sets on it stays there for the viewer to show.
    public class Subreports
    {
        private readonly Dictionary<string, ReportDocument> byName = new Dictionary<string, ReportDocument>();

        public ReportDocument this[string name]
        {
            get
            {
                ReportDocument doc;
                if (!byName.TryGetValue(name, out doc))
                {
                    doc = new ReportDocument();
                    doc.Load(name);
                    byName.Add(name, doc);
                }
                return doc;
            }
        }

        public ICollection<ReportDocument> All
        {
            get { return byName.Values; }
        }
    }
}
