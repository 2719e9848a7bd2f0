/*
 * Copies logged SQL changes in both directions between a local and a server Firebird database over
 * ODBC, and keeps the address and path settings in a text file between runs. The OK handler first
 * pushes unsent local log rows to the server, then pulls server rows from other clients into the
 * local base. Each row's own logged statement is replayed on the target, and a rep$trans row on
 * the source side records it as done. The load handler fills the four text boxes from the settings
 * file that a successful run writes, and the find button only fills the local path.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Data.Odbc;

namespace EvteLin
{
    public partial class ReplicateForm : Form
    {
        private string conStrSrver;
        private string conStrClient;

        public ReplicateForm()
        {
            InitializeComponent();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Only a confirmed dialog changes textPathLocal; cancelling leaves the typed path as it
        /// was.
        /// </summary>
        private void buttonFind_Click(object sender, EventArgs e)
        {
            try
            {
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                     textPathLocal.Text = openFileDialog.FileName;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Program.programName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                OdbcConnection conClient = new OdbcConnection();
                conClient.ConnectionString = "Dsn=FENNEREL Soft;Driver=Firebird/InterBase(r) driver;Uid=REPL;Pwd=CHANGE_ME; DbName=" + textIpLocal.Text + ":" + textPathLocal.Text + ";";
                // Each connection gets two commands: cCl and cSer read the log, while cComCl and
                // cComSer run inserts and replayed statements on the same connection while that
                // reader is still open.
                OdbcCommand cCl = new OdbcCommand("", conClient);
                OdbcCommand cComCl = new OdbcCommand("", conClient);

                OdbcConnection conServer = new OdbcConnection();
                conServer.ConnectionString = "Dsn=FENNEREL Soft;Driver=Firebird/InterBase(r) driver;Uid=REPL;Pwd=CHANGE_ME; DbName=" + textIpServer.Text + ":" + textPathServer.Text + ";";
                OdbcCommand cSer = new OdbcCommand("", conServer);
                OdbcCommand cComSer = new OdbcCommand("", conServer);

                //cCl select
                cCl.CommandText = "select rep$log.pk, tablica_ime, client_number, time_stamp, sql_type, sql_query, usr from rep$log where usr <> 'REPL' and not exists (select rep$trans.pk from rep$trans where rep$trans.replicated_pk = rep$log.pk) ";
                if (cCl.Connection.State == ConnectionState.Closed)
                {
                    cCl.Connection.Open();
                }
                // cCl and cComCl share conClient, so this second check finds it already open.
                if (cComCl.Connection.State == ConnectionState.Closed)
                {
                    cComCl.Connection.Open();
                }
                // The push reader takes local log rows not written by the REPL user and with no
                // rep$trans row pointing at them, so each local row is sent once.
                OdbcDataReader rCl = cCl.ExecuteReader();

                cComCl.CommandText = "select client_number from rep$system_info where pk = '1'";
                // The local client number is read as Int64 and turned into text such as "3". It
                // tags this client's rep$trans rows and excludes its own rows in the pull query.
                // If rep$system_info has no row with pk '1', unboxing the null result throws, and
                // the outer catch ends the run before any row is sent.
                String sClCn = Convert.ToString((Int64)cComCl.ExecuteScalar());

                while (rCl.Read())
                {
                    cComSer.CommandText = "insert into rep$log (tablica_ime, client_number, sql_type, sql_query) values (?, ?, ?, ?);";
                    // Values bind by position to the ? markers, since ODBC ignores the parameter
                    // names, so the order of AddWithValue calls must match the column list.
                    cComSer.Parameters.Clear();
                    cComSer.Parameters.AddWithValue("@tablica_ime", (String)rCl["tablica_ime"]);
                    cComSer.Parameters.AddWithValue("@client_number", (Int64)rCl["client_number"]);
                    cComSer.Parameters.AddWithValue("@sql_type", (Int16)rCl["sql_type"]);
                    cComSer.Parameters.AddWithValue("@sql_query", rCl["sql_query"].ToString());
                    if (cComSer.Connection.State == ConnectionState.Closed)
                    {
                        cComSer.Connection.Open();
                    }
                    // One server transaction per log row makes the server log copy and the
                    // replayed statement commit or roll back together. A failure rethrows, so the
                    // run stops at the first bad row and earlier rows stay committed. The
                    // rep$trans insert goes through the client connection, outside this
                    // transaction.
                    OdbcTransaction tSer = conServer.BeginTransaction();
                    cComSer.Transaction = tSer;
                    try
                    {
                    cComSer.ExecuteScalar();
                    cComSer.Parameters.Clear();

                    cComSer.CommandText = (String)rCl["sql_query"];
                    // With sql_type 1, a logged "insert into T ..." runs as Firebird's UPDATE OR
                    // INSERT, so it does not fail when the key already exists on the target; other
                    // types run exactly as logged.
                    cComSer.CommandText = (Int16)rCl["sql_type"] == 1 ? "update or " + cComSer.CommandText : cComSer.CommandText;
                    cComSer.ExecuteScalar();
                    cComCl.CommandText = "insert into rep$trans (replicated_pk, client_number) values(?, ?)";
                    cComCl.Parameters.Clear();
                    cComCl.Parameters.AddWithValue("@replicated_pk", (Int64)rCl["pk"]);
                    cComCl.Parameters.AddWithValue("@client_number", sClCn);
                    cComCl.ExecuteScalar();
                    tSer.Commit();
                    }
                    catch
                    {
                        tSer.Rollback();
                        throw;
                    }
                    // Clears the finished transaction so the command is not left bound to it; in
                    // the pull pass this command runs on the server without one.
                    cComSer.Transaction = null;

                }
                rCl.Close();



                // The pull query takes server rows from other clients that have no rep$trans row
                // carrying this client's number. The same sClCn is bound twice because each ?
                // needs its own parameter, in order.
                cSer.CommandText = "select rep$log.pk, tablica_ime, client_number, time_stamp, sql_type, sql_query, usr from rep$log where client_number <> ? and not exists (select rep$trans.pk from rep$trans where rep$trans.replicated_pk = rep$log.pk and rep$trans.client_number = ?) ";
                cSer.Parameters.Clear();
                cSer.Parameters.AddWithValue("@client_number", sClCn);
                cSer.Parameters.AddWithValue("@trans_client_number", sClCn);
                // Opening an already open OdbcConnection throws, so each open is guarded by a
                // state check; cComSer's connection may already be open from the push loop.
                if (cSer.Connection.State == ConnectionState.Closed)
                {
                    cSer.Connection.Open();
                }
                if (cComSer.Connection.State == ConnectionState.Closed)
                {
                    cComSer.Connection.Open();
                }
                rCl = cSer.ExecuteReader();

                while (rCl.Read())
                {
                    cComCl.CommandText = "insert into rep$log (tablica_ime, client_number, sql_type, sql_query, usr) values (?, ?, ?, ?, ?);";
                    cComCl.Parameters.Clear();
                    cComCl.Parameters.AddWithValue("@tablica_ime", (String)rCl["tablica_ime"]);
                    cComCl.Parameters.AddWithValue("@client_number", (Int64)rCl["client_number"]);
                    cComCl.Parameters.AddWithValue("@sql_type", (Int16)rCl["sql_type"]);
                    cComCl.Parameters.AddWithValue("@sql_query", rCl["sql_query"].ToString());
                    // REPL marks the row as replicated here, so that the next pass does not send it back.
                    cComCl.Parameters.AddWithValue("@usr", "REPL");
                    if (cComCl.Connection.State == ConnectionState.Closed)
                    {
                        cComCl.Connection.Open();
                    }
                    // Here the transaction is on the client, so the local log copy and the
                    // replayed statement commit together. The rep$trans record goes to the server
                    // under this client's number, which is what the pull query checks next time.
                    OdbcTransaction tCl = conClient.BeginTransaction();
                    cComCl.Transaction = tCl;
                    try
                    {
                    cComCl.ExecuteScalar();
                    cComCl.Parameters.Clear();

                    cComCl.CommandText = (String)rCl["sql_query"];
                    cComCl.CommandText = (Int16)rCl["sql_type"] == 1 ? "update or " + cComCl.CommandText : cComCl.CommandText;
                    cComCl.ExecuteScalar();
                    cComSer.CommandText = "insert into rep$trans (replicated_pk, client_number) values (?, ?);";
                    cComSer.Parameters.Clear();
                    cComSer.Parameters.AddWithValue("@replicated_pk", (Int64)rCl["pk"]);
                    cComSer.Parameters.AddWithValue("@client_number", sClCn);
                    cComSer.ExecuteScalar();
                    tCl.Commit();
                    }
                    catch
                    {
                        tCl.Rollback();
                        throw;
                    }
                    cComCl.Transaction = null;
                }

                // cComSer and cSer share conServer, and cComCl and cCl share conClient, so only
                // the first close of each pair does anything.
                if (cComSer.Connection.State == ConnectionState.Open)
                {
                    cComSer.Connection.Close();
                }

                if (cSer.Connection.State == ConnectionState.Open)
                {
                    cSer.Connection.Close();
                }

                if (cComCl.Connection.State == ConnectionState.Open)
                {
                    cComCl.Connection.Close();
                }

                if (cCl.Connection.State == ConnectionState.Open)
                {
                    cCl.Connection.Close();
                }

                MessageBox.Show("Репликирането на базата данни е извършено успено.", Program.programName, MessageBoxButtons.OK, MessageBoxIcon.Information);

                //Record Replication Information
                StreamWriter outputFile = File.CreateText(AppDomain.CurrentDomain.BaseDirectory + "conf\\ReplicationInfo.fennerel");
                // File.CreateText overwrites the file, and it is reached only after both passes
                // succeed. The file holds four label lines, each followed by its value, which is
                // the layout ReplicateForm_Load reads back.
                outputFile.WriteLine("-Local IP");
                outputFile.WriteLine(textIpLocal.Text);
                outputFile.WriteLine("-Local Path");
                outputFile.WriteLine(textPathLocal.Text);
                outputFile.WriteLine("-Server IP");
                outputFile.WriteLine(textIpServer.Text);
                outputFile.WriteLine("-Server Path");
                outputFile.WriteLine(textPathServer.Text);
                outputFile.Close();
            }
            catch (Exception ex)
            {
                // Any failure from either pass or from the file write lands here. Rows whose
                // rep$trans record was already written are skipped by the next run.
                MessageBox.Show(ex.Message, Program.programName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ReplicateForm_Load(object sender, EventArgs e)
        {
            try
            {
                StreamReader inputFile = File.OpenText(AppDomain.CurrentDomain.BaseDirectory + "conf\\ReplicationInfo.fennerel");
                string strInputFromFile;
                strInputFromFile = inputFile.ReadLine();

                while (strInputFromFile != null)
                {
                    switch (strInputFromFile)
                    {
                        case "-Local IP":
                            strInputFromFile = inputFile.ReadLine();
                            textIpLocal.Text = strInputFromFile;
                            strInputFromFile = inputFile.ReadLine();
                            break;
                        case "-Local Path":
                            strInputFromFile = inputFile.ReadLine();
                            textPathLocal.Text = strInputFromFile;
                            strInputFromFile = inputFile.ReadLine();
                            break;
                        case "-Server IP":
                            strInputFromFile = inputFile.ReadLine();
                            textIpServer.Text = strInputFromFile;
                            strInputFromFile = inputFile.ReadLine();
                            break;
                        case "-Server Path":
                            strInputFromFile = inputFile.ReadLine();
                            textPathServer.Text = strInputFromFile;
                            strInputFromFile = inputFile.ReadLine();
                            break;
                        default:
                            strInputFromFile = inputFile.ReadLine();
                            break;
                    }
                }
                inputFile.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Program.programName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


    }
}
