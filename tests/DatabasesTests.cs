/*
 * Drives the DB_Login and ReplicateForm screens end to end against real Firebird database files.
 * One test makes a database from the template and opens it. One opens a server database after the
 * ODBC data-source entry has been removed. One registers a local copy of a central database and
 * replicates changes in both directions. Each instance works in its own temporary folder, `dir`.
 * The `login` helper shows DB_Login on a given tab, and `useDb` repoints
 * `GlobalVars.DataBase.conStr` so that the DataManip queries that follow run against the chosen
 * file.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace EvteLin.Tests
{
    // DB_Login's new database and registered copy, and replication between a copy and its central
    // database. The central database is reached as "server:path" through the Firebird server that
    // test.sh starts on 127.0.0.2 (db/fb-server.sh).
    public class DatabasesTests : IDisposable
    {
        const string Server = "127.0.0.2";
        /// <summary>
        /// xUnit creates a new class instance for every test, and the GUID in the name gives each
        /// test its own folder, so created and copied files never collide.
        /// </summary>
        readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "evtelin-" + Guid.NewGuid().ToString("N"))).FullName;

        public DatabasesTests()
        {
            Ui.Init();
        }

        public void Dispose()
        {
            Ui.CloseAll();
        }

        /// <summary>
        /// The form is shown inside Ui.Messages, and the messages it collects are dropped here.
        /// Tabs 0, 1 and 2 are the ones these tests use for opening a base, creating one and
        /// registering a replica.
        /// </summary>
        static DB_Login login(int tab)
        {
            var form = new DB_Login();
            Ui.Messages(() => form.Show());
            Ui.Find<TabControl>(form, "tabControl1").SelectedIndex = tab;
            return form;
        }

        /// <summary>
        /// Only DbName changes between calls. Every DataManip call after this one works on the file
        /// at `path`, so a test that moves between the copy and the central database calls this
        /// before each group of queries.
        /// </summary>
        static void useDb(string path)
        {
            GlobalVars.DataBase.conStr = "Dsn=FENNEREL Soft;Driver=Firebird/InterBase(r) driver;Uid=SYSDBA;Pwd=masterkey; DbName=" + path + ";";
        }

        [Fact]
        public void ANewDatabaseIsMadeFromTheTemplateAndOpened()
        {
            DB_Login form = login(1);   // Създай база
            Ui.Find<TextBox>(form, "textCreatePath").Text = dir;
            Ui.Find<TextBox>(form, "textCreateName").Text = "Нова";
            // Answering Yes to the question shown after creation is what loads the new base. The
            // asserts below check the results: a User_Login form is open and conStr names the new
            // file.
            var messages = Ui.Answering(DialogResult.Yes, () => Ui.Find<Button>(form, "buttonCreate").PerformClick());

            Assert.Equal(new[] { "Базата е създадена успешно. Желаете ли да я заредите?" }, messages);
            Assert.True(File.Exists(Path.Combine(dir, "Нова.FDB")));
            Assert.Single(Ui.OpenForms().OfType<User_Login>());
            Assert.Contains("Нова.FDB", GlobalVars.DataBase.conStr);
            // The template seeds a user called admin, so reading it back proves that the
            // connection points at the new file.
            Assert.Equal("admin", DataManip.SelectString("select \"USER\" from potrebiteli"));
        }

        [Fact]
        public void AGlobalBaseChosenBeforeTheDataSourceIsRegisteredIsOpenedThroughItsServer()
        {
            string path = Db.Fresh();
            // Removing the value from the machine-wide ODBC data-source list puts the test in the
            // not-yet-registered state. Passing false keeps DeleteValue from throwing when the
            // value is already absent, and `?.` skips the call when the key itself is missing.
            Registry.LocalMachine.OpenSubKey(@"software\odbc\odbc.ini\odbc data sources", true)?.DeleteValue("FENNEREL Soft", false);
            string location = AppDomain.CurrentDomain.BaseDirectory + "Base Location.fennerel";
            // The location file next to the program is saved here and put back in `finally`. A
            // null means the file did not exist before, so it is deleted again.
            string saved = File.Exists(location) ? File.ReadAllText(location) : null;
            try
            {
                DB_Login form = login(0);
                Ui.Find<RadioButton>(form, "radioGlobalBase").Checked = true;
                Ui.Find<TextBox>(form, "textServer").Text = Server;
                Ui.Find<TextBox>(form, "textBaza").Text = path;
                Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "buttonOK").PerformClick()));
                Assert.Single(Ui.OpenForms().OfType<User_Login>());
                // A TCPv4 remote protocol on the current attachment shows that the base was opened
                // through the server named in textServer, not as a local file.
                Assert.Equal("TCPv4", DataManip.SelectObject("select mon$remote_protocol from mon$attachments where mon$attachment_id = current_connection"));
            }
            finally
            {
                if (saved == null) File.Delete(location); else File.WriteAllText(location, saved);
            }
        }

        [Fact]
        public void ARegisteredCopyAndItsCentralDatabaseExchangeTheirChanges()
        {
            string central = Db.Fresh();
            string copy = Path.Combine(dir, "Клиент.FDB");
            DB_Login form = login(2);   // Регистрирай репл.
            Ui.Find<TextBox>(form, "textLocalPath").Text = dir;
            Ui.Find<TextBox>(form, "textNameLocal").Text = "Клиент";
            Ui.Find<TextBox>(form, "textServerIP").Text = Server;
            Ui.Find<TextBox>(form, "textPathServer").Text = central;
            Assert.Equal(new[] { "Репликационната база е създадена успешно." }, Ui.Messages(() => Ui.Find<Button>(form, "buttonOK2").PerformClick()));

            // The copy is client 1 of the central database (client 0): its keys start at 10^12.
            useDb(copy);
            Assert.Equal(1L, DataManip.SelectInt64("select client_number from rep$system_info where replicated = 1"));
            long pk = DataManip.pkGen("slujiteli");
            // 10^12 + 1 = 1000000000001, the first key generated in client 1's copy.
            Assert.Equal(1000000000001L, pk);
            DataManip.EditRecord("insert into slujiteli (pk, is_del, reg_number, mime) values (" + pk + ", 0, '1R1', 'Иван')");
            useDb(central);
            // The doubled quotes inside the SQL literal store the text Лев 'стар', and the copy
            // must later receive it with single quotes.
            DataManip.EditRecord("update valuti set ime = 'Лев ''стар''' where pk = 1");

            var replicate = new ReplicateForm();
            Ui.Messages(() => replicate.Show());
            Ui.Find<TextBox>(replicate, "textIpLocal").Text = Server;
            Ui.Find<TextBox>(replicate, "textPathLocal").Text = copy;
            Ui.Find<TextBox>(replicate, "textIpServer").Text = Server;
            Ui.Find<TextBox>(replicate, "textPathServer").Text = central;
            Assert.Equal(new[] { "Репликирането на базата данни е извършено успено." }, Ui.Messages(() => Ui.Find<Button>(replicate, "buttonOK").PerformClick()));

            Assert.Equal("Иван", DataManip.SelectString("select mime from slujiteli where pk = " + pk));
            useDb(copy);
            Assert.Equal("Лев 'стар'", DataManip.SelectString("select ime from valuti where pk = 1"));

            // The next pass sends back nothing that came in: a later change of the central stays.
            useDb(central);
            DataManip.EditRecord("update valuti set ime = 'Лев' where pk = 1");
            // The same ReplicateForm, with its fields still filled, runs the second pass. Its
            // messages are not checked here.
            Ui.Messages(() => Ui.Find<Button>(replicate, "buttonOK").PerformClick());
            Assert.Equal("Лев", DataManip.SelectString("select ime from valuti where pk = 1"));
            useDb(copy);
            Assert.Equal("Лев", DataManip.SelectString("select ime from valuti where pk = 1"));
        }
    }
}
