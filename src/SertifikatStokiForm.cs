/*
 * Shows a Crystal Reports document in a viewer that fills the form, choosing one of two report
 * files by a global flag. On load it points every table of the report at the database named in the
 * global settings. It then reads the first matching row for the current sale over ODBC and, with
 * several follow-up queries, builds a list of named single-value report parameters. That list is
 * given to the viewer only when the first row exists, while the report source is set in both
 * cases. Any exception during loading is shown in a message box and skips the remaining steps.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Data.Odbc;

namespace EvteLin
{
    public class SertifikatStokiForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private CrystalReportViewer crystalReportViewer1;
        /// <summary>
        /// Created in InitializeComponent, loaded from a file in SertifikatStokiForm_Load, and
        /// closed and disposed in Dispose.
        /// </summary>
        private ReportDocument reportDocument;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Close runs before Dispose so the loaded report is released along with the form.
            if (disposing && (reportDocument != null))
            {
                reportDocument.Close();
                reportDocument.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires SertifikatStokiForm_Load to the Load event, so the report is built only after this
        /// layout step has created both the viewer and the report document.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SertifikatStokiForm));
            this.crystalReportViewer1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.reportDocument = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
            this.SuspendLayout();
            // 
            // crystalReportViewer1
            // 
            this.crystalReportViewer1.ActiveViewIndex = -1;
            this.crystalReportViewer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.crystalReportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.crystalReportViewer1.Location = new System.Drawing.Point(0, 0);
            this.crystalReportViewer1.Name = "crystalReportViewer1";
            this.crystalReportViewer1.SelectionFormula = "";
            this.crystalReportViewer1.Size = new System.Drawing.Size(784, 562);
            this.crystalReportViewer1.TabIndex = 0;
            this.crystalReportViewer1.ViewTimeSelectionFormula = "";
            // 
            // SertifikatStokiForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.crystalReportViewer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SertifikatStokiForm";
            this.Load += new System.EventHandler(this.SertifikatStokiForm_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Wraps one string in a ParameterDiscreteValue and adds it as the only current value of a
        /// new ParameterField with the given name. On an exception it shows the message and returns
        /// null.
        /// </summary>
        ParameterField addParameter(String name, String value)
        {
            try
            {
                ParameterField param = new ParameterField();
                ParameterDiscreteValue val = new ParameterDiscreteValue();

                param.Name = name;
                val.Value = value;
                param.CurrentValues.Add(val);

                return param;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return null;
            }
        }

        public SertifikatStokiForm()
        {
            InitializeComponent();
        }

        private void SertifikatStokiForm_Load(object sender, EventArgs e)
        {
            try
            {
                // A stokova value of 0 selects the first report file and any other value selects
                // the second. Both paths are resolved under the application's base directory.
                if (GlobalVars.stokovaRazpiska.stokova == 0)
                    reportDocument.Load(AppDomain.CurrentDomain.BaseDirectory + @"Reports\sklad_stok_razpiska_srok.rpt");
                else
                    reportDocument.Load(AppDomain.CurrentDomain.BaseDirectory + @"Reports\PriemoPredavatelenProtokol.rpt");
                TableLogOnInfos tables = new TableLogOnInfos();
                TableLogOnInfo table = new TableLogOnInfo();
                ConnectionInfo conInfo = new ConnectionInfo();

                conInfo.ServerName = "FENNEREL Soft";
                if (GlobalVars.DataBase.IPAddress != "")
                    conInfo.DatabaseName = GlobalVars.DataBase.IPAddress + @":" + GlobalVars.DataBase.dbPath;
                else
                    conInfo.DatabaseName = "";
                conInfo.UserID = "SYSDBA";
                conInfo.Password = "<db-password>";

                Tables myTables = reportDocument.Database.Tables;

                // Each table's own LogOnInfo is updated and applied back. This must follow
                // reportDocument.Load, because the table collection comes from the loaded report.
                foreach (CrystalDecisions.CrystalReports.Engine.Table myTable in myTables)
                {
                    table = myTable.LogOnInfo;
                    table.ConnectionInfo = conInfo;
                    myTable.ApplyLogOnInfo(table);
                }

                //Getting data from the database
                OdbcConnection myConnection = new OdbcConnection(GlobalVars.DataBase.conStr);

                String name;
                name = DataManip.SelectString("select k.ime from kontragenti k, prodajbi p where p.pk = " + GlobalVars.Skladova.prodPK + " and p.kontragenti_fk = k.pk ");
                // DBNull.Value.ToString() is an empty string, so an empty result is replaced by a
                // single space before it is passed as "obekt".
                if (name == DBNull.Value.ToString())
                    name = " ";

                // ODBC binds "?" placeholders by position, so the "pk" name added next does not
                // select the placeholder.
                OdbcCommand nCommand = new OdbcCommand("select * from stokovi_razpiski where smetki_fk = (select smetki_fk from prodajbi where pk = ?);", myConnection);
                nCommand.Parameters.AddWithValue("pk", GlobalVars.Skladova.prodPK);

                nCommand.Connection.Open();
                OdbcDataReader reader = nCommand.ExecuteReader();

                // Only the first matching row is used. With no row, no parameters reach the
                // viewer, and the report is still shown.
                if (reader.Read())
                {
                    String phKey;
                    phKey = reader["nomer"].ToString();
                    ParameterFields paramList = new ParameterFields();
                    paramList.Add(addParameter("RazpiskaNomer", phKey));
                    // A direct (String) cast throws on a DBNull column, which ends loading through
                    // the catch below.
                    paramList.Add(addParameter("pol_ime", (String)reader["pol_ime"]));
                    paramList.Add(addParameter("pol_eik", (String)reader["pol_bulstat"]));
                    paramList.Add(addParameter("pol_dds", (String)reader["pol_dds_nomer"]));
                    paramList.Add(addParameter("pol_adres", (String)reader["pol_adres"]));
                    paramList.Add(addParameter("pol_grad", (String)reader["pol_grad"]));
                    paramList.Add(addParameter("izd_ime", (String)reader["izd_ime"]));
                    paramList.Add(addParameter("izd_eik", (String)reader["izd_bulstat"]));
                    paramList.Add(addParameter("izd_dds", (String)reader["izd_dds_nomer"]));
                    paramList.Add(addParameter("izd_adres", (String)reader["izd_adres"]));
                    paramList.Add(addParameter("izd_grad", (String)reader["izd_grad"]));
                    paramList.Add(addParameter("obekt", name));
                    paramList.Add(addParameter("priel", (String)reader["priel"]));
                    paramList.Add(addParameter("izdal", (String)reader["predal"]));
                    paramList.Add(addParameter("mps", ""));
                    paramList.Add(addParameter("tovarit", (String)reader["tovarit_fk"]));

                    // The invoice reference is looked up only when fakturi_fk is set. Otherwise
                    // "faktura" is passed as an empty string.
                    if (reader["fakturi_fk"] != DBNull.Value)
                    {
                        paramList.Add(addParameter("faktura", DataManip.SelectString("select nomer||' от дата: '||data faktura from fakturi where pk = '" + (Int64)reader["fakturi_fk"] + "'")));
                    }
                    else
                    {
                        paramList.Add(addParameter("faktura", ""));
                    }
                    // For a sale whose platena is 1, the payment label depends on the first mps_fk
                    // found: "" and "1" each add a fixed label, and any other value adds no
                    // "nachin_plashtane" parameter at all.
                    if (DataManip.SelectInt16("select p.platena from prodajbi p where p.pk = '" + GlobalVars.Skladova.prodPK + "'") == 1)
                    {
                        switch (DataManip.SelectString("select first 1 sr.mps_fk from stokovi_razpiski sr, prodajbi p, smetki s where p.smetki_fk = s.pk and sr.smetki_fk = s.pk and p.pk = '" + GlobalVars.Skladova.prodPK + "'"))
                        {
                            case "":
                                paramList.Add(addParameter("nachin_plashtane", "В брой"));
                                break;
                            case "1":
                                paramList.Add(addParameter("nachin_plashtane", "По банков път"));
                                break;
                        }
                    }
                    else 
                    {
                        paramList.Add(addParameter("nachin_plashtane", ""));
                    }
                    // The command and connection are reused for the next queries, so this reader
                    // is closed before the next ExecuteReader.
                    reader.Close();
                    //Get BIC, IBAN, Name for the bank from the table bankovi smetki.
                    String mpsFk = DataManip.SelectString("select sr.mps_fk from prodajbi p, stokovi_razpiski sr, smetki s where p.smetki_fk = s.pk and sr.smetki_fk = s.pk and p.pk = '" + GlobalVars.Skladova.prodPK +  "'");
                    // An empty mpsFk binds DBNull, which matches no bank account and leads to the
                    // blank bank parameters below. Otherwise the text is parsed, so "1" becomes 1.
                    Object bic = mpsFk == "" ? (Object)DBNull.Value : Convert.ToInt64(mpsFk);
                    nCommand.CommandText = "select b.ime banka, s.iban smetka, b.bic from banki b, bankovi_smetki s where s.banki_fk = b.pk and s.pk = ?";
                    nCommand.Parameters.Clear();
                    nCommand.Parameters.AddWithValue("pk", bic);
                    reader = nCommand.ExecuteReader();
                    if (reader.Read())
                    {
                        paramList.Add(addParameter("banka", (String)reader["banka"]));
                        paramList.Add(addParameter("smetka", (String)reader["smetka"]));
                        paramList.Add(addParameter("BIC", (String)reader["bic"]));
                    }
                    else
                    {
                        paramList.Add(addParameter("banka", ""));
                        paramList.Add(addParameter("smetka", ""));
                        paramList.Add(addParameter("BIC", ""));
                    }
                    //Get the MOL info and the DDS data
                    nCommand.CommandText = "select mk.ime kime, mn.ime nime, p.\"DANYCHNA OSNOVA\" dds from smetki s, prodajbi p, stokovi_razpiski f, mol_kontr mk, mol_nashi mn where f.smetki_fk = s.pk and p.smetki_fk = s.pk and f.pol_mol_fk = mk.pk and f.izd_mol_fk = mn.pk and p.pk = ?";
                    nCommand.Parameters.Clear();
                    nCommand.Parameters.AddWithValue("pk", GlobalVars.Skladova.prodPK);
                    // Closes the bank reader before the MOL and tax-base query runs on the same
                    // command.
                    reader.Close();
                    reader = nCommand.ExecuteReader();
                    reader.Read();
                    // The first row of the second query supplies both MOL names and the "dds"
                    // column read further down.
                    paramList.Add(addParameter("pol_mol", (String)reader["kime"]));
                    paramList.Add(addParameter("izd_mol", (String)reader["nime"]));
                    //Convert the money and the sum in words
                    slovom convertor = new slovom();
                    // Reads the sale's smetka_dds amount and turns it into text through
                    // moneySlovom for the "slovom" parameter.
                    double sdds = DataManip.SelectDouble("select p.smetka_dds from prodajbi p where p.pk = '" + GlobalVars.Skladova.prodPK + "'");
                    paramList.Add(addParameter("slovom", convertor.moneySlovom(sdds)));
                    
                    // The "dds" column is cast to double. Any positive value gives "dds_stavka" =
                    // "20", and zero or a negative value gives "0".
                    if ((double)reader["dds"] > 0)
                    {
                        paramList.Add(addParameter("dds_stavka", "20"));
                    }
                    else
                    {
                        paramList.Add(addParameter("dds_stavka", "0"));
                    }

                    paramList.Add(addParameter("nomer", Convert.ToString(GlobalVars.Skladova.prodPK)));

                    // The parameter values are assigned before ReportSource, so the viewer already
                    // has them when the report is bound.
                    crystalReportViewer1.ParameterFieldInfo = paramList;
                }
                // The connection is closed here only when no exception occurred earlier in this
                // method.
                nCommand.Connection.Close();
                crystalReportViewer1.LogOnInfo = tables;
                // Binding the report source last means the table log-on changes and parameters are
                // already in place when the report is shown.
                crystalReportViewer1.ReportSource = reportDocument;
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
    }
}
