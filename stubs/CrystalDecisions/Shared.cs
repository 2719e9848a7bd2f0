// A stand-in for the Crystal Reports runtime, which can't be had here. It renders nothing:
// these types only hold the values the program gives them.
using System.Collections.Generic;

namespace CrystalDecisions.Shared
{
    public class ConnectionInfo
    {
        public string ServerName { get; set; }
        public string DatabaseName { get; set; }
        public string UserID { get; set; }
        public string Password { get; set; }
    }

    public class TableLogOnInfo
    {
        public ConnectionInfo ConnectionInfo { get; set; } = new ConnectionInfo();
    }

    public class TableLogOnInfos : List<TableLogOnInfo>
    {
    }

    public class ParameterDiscreteValue
    {
        public object Value { get; set; }
    }

    public class ParameterValues : List<ParameterDiscreteValue>
    {
    }

    public class ParameterField
    {
        public string Name { get; set; }
        public ParameterValues CurrentValues { get; } = new ParameterValues();
    }

    public class ParameterFields : List<ParameterField>
    {
    }
}
