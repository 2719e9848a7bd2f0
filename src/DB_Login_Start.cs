/*
 * Lets the user point the program at a Firebird database through a named ODBC data source, make a
 * new database by copying a blank template, or register a new replica with a central server. Load
 * reads the user name and password from a settings file under conf and the last path and server
 * from the base location file. The connect handler writes the registry data source, saves the path
 * and server back, builds the connection string in GlobalVars and opens User_Login or Form1
 * depending on the user count. The create handler copies the template and can hand off to the
 * connect handler, and closing this form ends the application.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using System.Data.Odbc;

namespace EvteLin{
    public partial class DB_Login : Form{
        /// <summary>
        /// Start-up form that points the program at a Firebird database through the "FENNEREL Soft"
        /// ODBC data source, creates a blank database from the template, or registers a replica
        /// copy with a central server.
        /// </summary>
        public DB_Login(){InitializeComponent();}
        /// <summary>
        /// Left empty, but InitializeComponent subscribes events to this and the next handler, so
        /// removing them breaks that method.
        /// </summary>
        private void toolStripStatusLabel1_Click(object sender, EventArgs e){}
        private void textBox2_TextChanged(object sender, EventArgs e){}
        /// <summary>
        /// Takes one of two routes: an existing file or a global base uses the typed path, while a
        /// missing local file falls back to DataBase.fdb in the program folder. Each route looks
        /// for the program's name among the registered ODBC data sources, then either only updates
        /// its Dbname or writes the whole data source key, and then connects. buttonCreate_Click
        /// also calls this directly with null arguments, which are never read.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e){
            try{
                // For a global base only the path text is used here. The server is joined to it as
                // "server:path" further down, when the connection string is built.
                if (File.Exists(textBaza.Text) || radioGlobalBase.Checked){
                    GlobalVars.DataBase.dbPath = textBaza.Text;
                    RegistryKey key;
                    key = Registry.LocalMachine;
                    // Opened read-only, since the key is only listed here; the branches below
                    // reopen keys with write access before changing them.
                    key = key.OpenSubKey(@"software\odbc\odbc.ini\odbc data sources");
                    // If the list key is absent it is created under odbc.ini, and key then refers
                    // to odbc.ini itself for the lookup below.
                    if (key == null){
                        key = Registry.LocalMachine.OpenSubKey(@"software\odbc\odbc.ini", true);
                        key.CreateSubKey("ODBC Data Sources");
                    }
                    string[] nz;
                    nz = new string[100];
                    // Each value name in this key is one registered data source.
                    nz = key.GetValueNames();
                    bool zz; zz = false;

                    // The comparison is case-sensitive, so a name differing only in case counts as
                    // absent and the full data source key is written.
                    for (int i = 0; i < nz.Length; i++)
                    {
                        if (nz[i] == "FENNEREL Soft"){
                            zz = true;
                            break;
                        }
                    }
                    // Data source already registered: only its Dbname is pointed at the chosen
                    // path before connecting.
                    if (zz){
                        key = Registry.LocalMachine;
                        key = key.OpenSubKey(@"software\odbc\odbc.ini\FENNEREL Soft", true);
                        key.SetValue("Dbname", textBaza.Text);
                        // The base location file is overwritten with two lines, the path and then
                        // the server text; Load reads them back in that order, and an empty second
                        // line keeps the local radio button selected next time.
                        StreamWriter fileW; fileW = File.CreateText(AppDomain.CurrentDomain.BaseDirectory + "Base Location.fennerel");
                        fileW.WriteLine(textBaza.Text);
                        fileW.WriteLine(textServer.Text);
                        fileW.Close();

                        // Uid and Pwd are the values Load read. Local example:
                        // DbName=C:\Data\Base.fdb; global with server srv gives
                        // DbName=srv:C:\Data\Base.fdb.
                        if (radioLocalBase.Checked) GlobalVars.DataBase.conStr = "Dsn=FENNEREL Soft;Driver=Firebird/InterBase(r) driver;Uid=" + GlobalVars.DataBase.User + ";Pwd=" + GlobalVars.DataBase.Password + "; DbName=" + textBaza.Text + ";";
                        else if (radioGlobalBase.Checked) GlobalVars.DataBase.conStr = "Dsn=FENNEREL Soft;Driver=Firebird/InterBase(r) driver;Uid=" + GlobalVars.DataBase.User + ";Pwd=" + GlobalVars.DataBase.Password + "; DbName=" + textServer.Text + ":" + textBaza.Text + ";";

                        // The connection string is stored in GlobalVars and on con before either
                        // query below runs.
                        con.ConnectionString = GlobalVars.DataBase.conStr;

                        // When SelectInt64 returns less than 2 for this query the admin flag is
                        // set; this handler never clears it, so a value of 2 or more leaves
                        // whatever GlobalVars.mainVars.admin already held.
                        if (DataManip.SelectInt64("select pk from potrebiteli")<2)
                        {
                            GlobalVars.mainVars.admin = "admin";
                        }

                        GlobalVars.DataBase.dbPath = textBaza.Text;
                        GlobalVars.DataBase.IPAddress = textServer.Text;
                        // com shares con, so this opens the connection string assigned just above.
                        com.CommandText = "select count(*) from potrebiteli";
                        com.Connection.Open();
                        // A non-empty user table leads to User_Login; an empty one opens Form1
                        // directly.
                        if (Convert.ToInt32(com.ExecuteScalar()) > 0)
                        {
                            User_Login user = new User_Login();
                            user.Show();
                            this.Hide();
                        }
                        else
                        {
                            Form1 forma = new Form1();
                            forma.Show();
                            this.Hide();
                        }
                        // Reached after the next window is shown; this form is hidden, not closed,
                        // because closing it runs DB_Login_FormClosed and exits the application.
                        com.Connection.Close();

                    }
                    else{

                    // First registration: adds the name to the data source list with the Firebird
                    // driver, creates the named key, then fills it with the settings the ODBC
                    // driver reads. The key must exist before the second OpenSubKey, which returns
                    // null for a missing key.
                    key = Registry.LocalMachine;
                    key = key.OpenSubKey(@"software\odbc\odbc.ini\odbc data sources", true);
                    key.SetValue("FENNEREL Soft","Firebird/InterBase(r) driver");
                    key = Registry.LocalMachine;

                    key = key.OpenSubKey(@"software\odbc\odbc.ini", true);
                    key.CreateSubKey("FENNEREL Soft");
                    key.Flush();

                    key = Registry.LocalMachine;
                    key = key.OpenSubKey(@"software\odbc\odbc.ini\FENNEREL Soft", true);
                    key.SetValue("AutoQuotedIdentifier", "N");
                    key.SetValue("CharacterSet", "NONE");
                    key.SetValue("Client", "");
                    key.SetValue("Dbname", textBaza.Text);
                    key.SetValue("Description", "");
                    key.SetValue("Dialect", "3");
                    key.SetValue("Driver","C:\\Windows\\system32\\OdbcFb.dll");
                    key.SetValue("JdbcDriver", "IscDbc");
                    key.SetValue("LockTimeoutWaitTransactions", "");
                    key.SetValue("NoWait","N");
                    key.SetValue("Password", "DKEBFJENHFCOBHGHLAIMNAAFICELEAEGDNMFNOGALAMHBBGCHFADNKCBPPGMANOGIEKENIOPHDIPBIECPLLLCBIKEJKMJLPLIB");
                    key.SetValue("QuotedIdentifier","Y");
                    key.SetValue("ReadOnly", "N");
                    key.SetValue("Role", "");
                    key.SetValue("SafeThread", "Y");
                    key.SetValue("SensitiveIdentifier", "N");
                    key.SetValue("User", "SYSDBA");
                    key.SetValue("UseSchemaIdentifier", "0");
                    key.Flush();

                    GlobalVars.DataBase.dbPath = textBaza.Text;
                    GlobalVars.DataBase.IPAddress = textServer.Text;
                    StreamWriter fileW; fileW = File.CreateText(AppDomain.CurrentDomain.BaseDirectory + "Base Location.fennerel");
                    fileW.WriteLine(textBaza.Text);
                    fileW.WriteLine(textServer.Text);
                    fileW.Close();

                    if (radioLocalBase.Checked) GlobalVars.DataBase.conStr = "Dsn=FENNEREL Soft;Driver=Firebird/InterBase(r) driver;Uid=" + GlobalVars.DataBase.User + ";Pwd=" + GlobalVars.DataBase.Password + "; DbName=" + textBaza.Text + ";";
                    else if (radioGlobalBase.Checked) GlobalVars.DataBase.conStr = "Dsn=FENNEREL Soft;Driver=Firebird/InterBase(r) driver;Uid=" + GlobalVars.DataBase.User + ";Pwd=" + GlobalVars.DataBase.Password + "; DbName=" + textServer.Text + ":" + textBaza.Text + ";";
                    con.ConnectionString = GlobalVars.DataBase.conStr;

                    com.CommandText = "select count(*) from potrebiteli";
                    com.Connection.Open();

                    // Here the connection is opened before SelectInt64 runs, unlike the registered
                    // branch above.
                    if (DataManip.SelectInt64("select pk from potrebiteli") < 2)
                    {
                        GlobalVars.mainVars.admin = "admin";
                    }

                    if (Convert.ToInt32(com.ExecuteScalar()) > 0){
                        User_Login user = new User_Login();
                        user.Show();
                        this.Hide();
                    }
                    else{
                        Form1 forma = new Form1();
                        forma.Show();
                        this.Hide();
                    }
                    com.Connection.Close();

                    }
                }
                else if (!File.Exists(textBaza.Text)){
                    // The fallback path replaces the user's entry in the text box too, so that
                    // path is also what gets saved to Base Location.fennerel.
                    textBaza.Text = AppDomain.CurrentDomain.BaseDirectory + "DataBase.fdb";
                    // Reached only when the file is missing and the local radio button is checked;
                    // from here the steps mirror the first route, using the fallback path.
                    GlobalVars.DataBase.dbPath = textBaza.Text;
                    RegistryKey key;
                    key = Registry.LocalMachine;
                    key = key.OpenSubKey(@"software\odbc\odbc.ini\odbc data sources");
                    if (key == null){
                        key = Registry.LocalMachine.OpenSubKey(@"software\odbc\odbc.ini", true);
                        key.CreateSubKey("ODBC Data Sources");
                    }
                    string[] nz;
                    nz = new string[100];
                    nz = key.GetValueNames();
                    bool zz; zz = false;

                    for (int i = 0; i < nz.Length; i++)
                    {
                        if (nz[i] == "FENNEREL Soft"){
                            zz = true;
                            break;
                        }
                    }
                    if (zz)
                    {
                        key = Registry.LocalMachine;
                        key = key.OpenSubKey(@"software\odbc\odbc.ini\FENNEREL Soft", true);
                        key.SetValue("Dbname", textBaza.Text);
                        StreamWriter fileW; fileW = File.CreateText(AppDomain.CurrentDomain.BaseDirectory + "Base Location.fennerel");
                        fileW.WriteLine(textBaza.Text);
                        fileW.WriteLine(textServer.Text);
                        fileW.Close();
                        if (radioLocalBase.Checked) GlobalVars.DataBase.conStr = "Dsn=FENNEREL Soft;Driver=Firebird/InterBase(r) driver;Uid=" + GlobalVars.DataBase.User + ";Pwd=" + GlobalVars.DataBase.Password + "; DbName=" + textBaza.Text + ";";
                        else if (radioGlobalBase.Checked) GlobalVars.DataBase.conStr = "Dsn=FENNEREL Soft;Driver=Firebird/InterBase(r) driver;Uid=" + GlobalVars.DataBase.User + ";Pwd=" + GlobalVars.DataBase.Password + "; DbName=" + textServer.Text + ":" + textBaza.Text + ";";
                        con.ConnectionString = GlobalVars.DataBase.conStr;

                        if (DataManip.SelectInt64("select pk from potrebiteli") < 2)
                        {
                            GlobalVars.mainVars.admin = "admin";
                        }

                        GlobalVars.DataBase.dbPath = textBaza.Text;
                        GlobalVars.DataBase.IPAddress = textServer.Text;
                        com.CommandText = "select count(*) from potrebiteli";
                        com.Connection.Open();
                        if (Convert.ToInt32(com.ExecuteScalar()) > 0)
                        {
                            User_Login user = new User_Login();
                            user.Show();
                            this.Hide();
                        }
                        else
                        {
                            Form1 forma = new Form1();
                            forma.Show();
                            this.Hide();
                        }
                        com.Connection.Close();

                    }
                    else{
                        key = Registry.LocalMachine;
                        key = key.OpenSubKey(@"software\odbc\odbc.ini\odbc data sources", true);
                        key.SetValue("FENNEREL Soft","Firebird/InterBase(r) driver");
                        key = Registry.LocalMachine;

                        key = key.OpenSubKey(@"software\odbc\odbc.ini", true);
                        key.CreateSubKey("FENNEREL Soft");
                        key.Flush();

                        key = Registry.LocalMachine;
                        key = key.OpenSubKey(@"software\odbc\odbc.ini\FENNEREL Soft", true);
                        key.SetValue("AutoQuotedIdentifier", "N");
                        key.SetValue("CharacterSet", "NONE");
                        key.SetValue("Client", "");
                        key.SetValue("Dbname", textBaza.Text);
                        key.SetValue("Description", "");
                        key.SetValue("Dialect", "3");
                        key.SetValue("Driver","C:\\Windows\\system32\\OdbcFb.dll");
                        key.SetValue("JdbcDriver", "IscDbc");
                        key.SetValue("LockTimeoutWaitTransactions", "");
                        key.SetValue("NoWait","N");
                        key.SetValue("Password", "DKEBFJENHFCOBHGHLAIMNAAFICELEAEGDNMFNOGALAMHBBGCHFADNKCBPPGMANOGIEKENIOPHDIPBIECPLLLCBIKEJKMJLPLIB");
                        key.SetValue("QuotedIdentifier","Y");
                        key.SetValue("ReadOnly", "N");
                        key.SetValue("Role", "");
                        key.SetValue("SafeThread", "Y");
                        key.SetValue("SensitiveIdentifier", "N");
                        key.SetValue("User", "SYSDBA");
                        key.SetValue("UseSchemaIdentifier", "0");
                        key.Flush();

                        GlobalVars.DataBase.dbPath = textBaza.Text;
                        GlobalVars.DataBase.IPAddress = textServer.Text;
                        StreamWriter fileW; fileW = File.CreateText(AppDomain.CurrentDomain.BaseDirectory + "Base Location.fennerel");
                        fileW.WriteLine(textBaza.Text);
                        fileW.WriteLine(textServer.Text);
                        fileW.Close();

                        // This route always builds the local form of the connection string, since
                        // the global radio button is known to be unchecked here.
                        GlobalVars.DataBase.conStr = "Dsn=FENNEREL Soft;Driver=Firebird/InterBase(r) driver;Uid=" + GlobalVars.DataBase.User + ";Pwd=" + GlobalVars.DataBase.Password + "; DbName=" + textBaza.Text + ";";
                        con.ConnectionString = GlobalVars.DataBase.conStr;
                        if (DataManip.SelectInt64("select pk from potrebiteli") < 2)
                        {
                            GlobalVars.mainVars.admin = "admin";
                        }

                        com.CommandText = "select count(*) from potrebiteli";
                        com.Connection.Open();
                        if (Convert.ToInt32(com.ExecuteScalar()) > 0)
                        {
                            User_Login user = new User_Login();
                            user.Show();
                            this.Hide();
                        }
                        else
                        {
                            Form1 forma = new Form1();
                            forma.Show();
                            this.Hide();
                        }
                        com.Connection.Close();
                    }
                }
                else{
                    MessageBox.Show("Файлът не съществува.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex){
                // A registry, file or database error on any route ends here with the exception's
                // message, and the form stays open.
                MessageBox.Show(ex.Message, "FENNEREL Soft Грешка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Close raises FormClosed, whose handler exits the whole application.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e){Close();}
        /// <summary>
        /// Acts only when the local button becomes checked: the server box is disabled and cleared,
        /// so the second saved line is empty.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e){if(radioLocalBase.Checked){textServer.Enabled = false; textServer.Text = "";}}
        /// <summary>
        /// Runs on every change of the global button, checked or unchecked, and only ever enables
        /// the server box.
        /// </summary>
        private void radioButton2_CheckedChanged(object sender, EventArgs e){textServer.Enabled = true;}
        /// <summary>
        /// A cancelled dialog leaves the path box unchanged.
        /// </summary>
        private void button3_Click(object sender, EventArgs e){if (openDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {textBaza.Text = openDialog.FileName;}}
        private void DB_Login_Load(object sender, EventArgs e)
        {
            try
            {
                // Added before the files are read, so the combo still gets its entry when either
                // file is missing.
                comboBazaVid.Items.Add("FireBird");
                StreamReader settings = File.OpenText(AppDomain.CurrentDomain.BaseDirectory + "conf\\DataBase.fennerel");
                settings.ReadLine(); GlobalVars.DataBase.User = settings.ReadLine();
                settings.ReadLine(); GlobalVars.DataBase.Password = settings.ReadLine();
                settings.Close();
                StreamReader fileR; fileR = File.OpenText(AppDomain.CurrentDomain.BaseDirectory + "Base Location.fennerel");
                textBaza.Text = fileR.ReadLine(); textServer.Text = fileR.ReadLine();
                // A saved non-empty server means the last connection was global; checking that
                // button enables the server box through its handler.
                if (textServer.Text != ""){
                    radioGlobalBase.Checked = true;
                }
                fileR.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Ends the whole program on any close of this window.
        /// </summary>
        private void DB_Login_FormClosed(object sender, FormClosedEventArgs e){Application.Exit();}

        /// <summary>
        /// Picks the target folder for a new database; a cancelled dialog changes nothing.
        /// </summary>
        private void buttonFindFloder_Click(object sender, EventArgs e)
        {
            try
            {
                if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                {
                    textCreatePath.Text = folderBrowserDialog.SelectedPath;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Creates a database by copying Blank Database\Client DB.FDB into the chosen folder. All
        /// four checks must pass (both boxes filled, folder exists, name accepted by
        /// RegExChecks.fileName); otherwise the click does nothing and shows no message.
        /// </summary>
        private void buttonCreate_Click(object sender, EventArgs e)
        {
            try
            {
                if (textCreatePath.Text != "" && textCreateName.Text != "" && Directory.Exists(textCreatePath.Text) && RegExChecks.fileName(textCreateName.Text))
                {
                    // Example: folder C:\Data and name Shop give C:\Data\Shop.FDB.
                    string str = textCreatePath.Text + "\\" + textCreateName.Text + ".FDB";
                    // File.Copy without overwrite throws if that file already exists, and the
                    // catch below reports it.
                    File.Copy(AppDomain.CurrentDomain.BaseDirectory + "Blank Database\\Client DB.FDB", str);
                    if (MessageBox.Show("Базата е създадена успешно. Желаете ли да я заредите?", "Екстрийм ERP", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                    {
                        // Selecting local clears the server box, so the connect handler takes the
                        // local route with the new file's path.
                        radioLocalBase.Checked = true; radioGlobalBase.Checked = false;
                        textBaza.Text = str;
                        buttonOK_Click(null,null);
                    }
                    else
                    {
                        // Declining returns to the connect tab without filling its path box.
                        tabControl1.SelectedIndex = 0;

                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Exits directly, while the connect tab's cancel closes the form and exits through
        /// FormClosed.
        /// </summary>
        private void buttonClose2_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }
        //REPLICATION
        private void buttonOK2_Click(object sender, EventArgs e)
        {
            // Copies the blank template into the local folder, then opens one connection to the
            // server database and one to the new local file. The server's rep$clients table hands
            // out the next client number, and that number is written into the local copy's
            // rep$system_info row with pk 1, marked as replicated.
            try
            {
                // Every listed field must be filled and the name and IP must pass the RegExChecks
                // tests, or the click does nothing. The local folder's existence is not checked
                // here, so a missing folder surfaces as a File.Copy exception.
                if (textLocalPath.Text != "" && textNameLocal.Text != "" && RegExChecks.fileName(textNameLocal.Text) && textServerIP.Text != "" && RegExChecks.isStrIpAddress(textServerIP.Text) && textPathServer.Text != "")
                {
                    File.Copy(AppDomain.CurrentDomain.BaseDirectory + "Blank Database\\Client DB.FDB", textLocalPath.Text + "\\" + textNameLocal.Text + ".FDB");
                    OdbcConnection con1, con2;
                    OdbcCommand com1, com2;
                    Int64 number;

                    // DbName is ip:path for the server database; both connections use the same
                    // data source name and the credentials Load read.
                    con1 = new OdbcConnection("Dsn=FENNEREL Soft;Driver=Firebird/InterBase(r) driver;Uid=" + GlobalVars.DataBase.User + ";Pwd=" + GlobalVars.DataBase.Password + "; DbName=" + textServerIP.Text + ":" + textPathServer.Text + ";");
                    // Points at the file just copied by the line above.
                    con2 = new OdbcConnection("Dsn=FENNEREL Soft;Driver=Firebird/InterBase(r) driver;Uid=" + GlobalVars.DataBase.User + ";Pwd=" + GlobalVars.DataBase.Password + "; DbName=" + textLocalPath.Text + "\\" + textNameLocal.Text + ".FDB;");
                    com1 = new OdbcCommand("",con1);
                    com2 = new OdbcCommand("", con2);

                    // Both connections are opened before any query, so failing to reach either one
                    // stops before any row is written.
                    com1.Connection.Open(); com2.Connection.Open(); 
                    com1.CommandText = "select count(*) from rep$clients";
                    // Numbering example: existing numbers 0, 1 and 2 give max 2, so the new client
                    // gets 3; an empty table gives the first client 0.
                    if (Convert.ToInt32(com1.ExecuteScalar()) > 0)
                    {

                        com1.CommandText = "select max(number) from rep$clients";
                        // The cast needs the driver to return the MAX result as a 64-bit integer;
                        // any other type throws and is reported by the catch.
                        number = (Int64)com1.ExecuteScalar();
                        number++;
                        com1.CommandText = "insert into rep$clients (number, \"ACTIVE\") values ('" + number + "', '1');";
                        // ExecuteScalar runs the insert; its return value is discarded.
                        com1.ExecuteScalar();

                    }
                    else
                    {
                        number = 0;
                        com1.CommandText = "insert into rep$clients (number, \"ACTIVE\") values ('" + number + "', '1');";
                        com1.ExecuteScalar();
                    }

                    // The number reaches the local copy only after the server row is inserted.
                    com2.CommandText = "update rep$system_info set client_number = '" + number + "', replicated = '1' where pk = '1'";
                    com2.ExecuteScalar();

                    com2.Connection.Close(); com1.Connection.Close();
                    MessageBox.Show("Репликационната база е създадена успешно.", "Ексрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Exits the application, like the create tab's close button.
        /// </summary>
        private void buttonClose3_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Fills the replica tab's local folder box; a cancelled dialog leaves it as it was.
        /// </summary>
        private void buttonFind2_Click(object sender, EventArgs e)
        {
            try
            {
                if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                {
                    textLocalPath.Text = folderBrowserDialog.SelectedPath;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
