using System;
using System.IO;

namespace EvteLin.Tests
{
    // A database of its own for each test: a copy of the template that test.sh makes from db/.
    public static class Db
    {
        public static string Fresh()
        {
            string path = Path.Combine(Path.GetTempPath(), "evtelin-" + Guid.NewGuid().ToString("N") + ".fdb");
            File.Copy(AppDomain.CurrentDomain.BaseDirectory + "Blank Database/Client DB.FDB", path);
            GlobalVars.DataBase.dbPath = path;
            GlobalVars.DataBase.conStr = "Dsn=FENNEREL Soft;Driver=Firebird/InterBase(r) driver;Uid=SYSDBA;Pwd=masterkey; DbName=" + path + ";";
            return path;
        }
    }
}
