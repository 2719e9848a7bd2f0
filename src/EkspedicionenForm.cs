/*
 * Shows a printable report in a Crystal Reports viewer that fills the form. On load it opens the
 * report file, gives every report table the database user and password from GlobalVars, and passes
 * seven string parameters taken from GlobalVars.EkspProtokol. It also limits the records to the
 * sale whose key is in prodPK. The GlobalVars values must be set before the form is shown, and the
 * report document is closed and disposed together with the form.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Data.Common;
using System.Data.SqlClient;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.Shared;


namespace EvteLin
{
    public class EkspedicionenForm : Form
    {
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;
        private CrystalDecisions.CrystalReports.Engine.ReportDocument reportDocument;
        /// <summary>
        /// Besides the designer components, the loaded report document is closed and then disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && (reportDocument != null))
            {
                reportDocument.Close();
                reportDocument.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EkspedicionenForm));
            this.crystalReportViewer1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.reportDocument = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
            this.SuspendLayout();
            // 
            // crystalReportViewer1
            // 
            this.crystalReportViewer1.ActiveViewIndex = -1;
            this.crystalReportViewer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.crystalReportViewer1.Cursor = System.Windows.Forms.Cursors.Default;
            this.crystalReportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.crystalReportViewer1.Location = new System.Drawing.Point(0, 0);
            this.crystalReportViewer1.Name = "crystalReportViewer1";
            this.crystalReportViewer1.Size = new System.Drawing.Size(784, 562);
            this.crystalReportViewer1.TabIndex = 0;
            // 
            // EkspedicionenForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.crystalReportViewer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "EkspedicionenForm";
            this.Text = "Експедиционен протокол - форма за принтиране";
            this.Load += new System.EventHandler(this.EkspedicionenForm_Load);
            this.ResumeLayout(false);

        }
        private System.ComponentModel.IContainer components = null;

        public EkspedicionenForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Wraps one discrete value in a named parameter field. On an exception it shows the
        /// message and returns null.
        /// </summary>
        private CrystalDecisions.Shared.ParameterField addParameter(string name, string value)
        {
            try
            {
                CrystalDecisions.Shared.ParameterField param = new CrystalDecisions.Shared.ParameterField();
                CrystalDecisions.Shared.ParameterDiscreteValue dv = new ParameterDiscreteValue();
                param.Name = name;
                dv.Value = value;
                param.CurrentValues.Add(dv);

                return param;
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }
        private void EkspedicionenForm_Load(object sender, EventArgs e)
        {
            try
            {
                // The path is relative, so it resolves against the process's current directory.
                reportDocument.Load("Reports\\Ekspedicionen_Protokol.rpt");
                // Create the connection info object
                TableLogOnInfos myLogOnInfos = new TableLogOnInfos();
                TableLogOnInfo myLogOnInfo = new TableLogOnInfo();
                ConnectionInfo myConnectionInfo = new ConnectionInfo();


                myConnectionInfo.ServerName = "FENNEREL Soft";
                myConnectionInfo.DatabaseName = "";
                // Only the credentials come from GlobalVars; the server and database names are
                // fixed here.
                myConnectionInfo.UserID = GlobalVars.DataBase.User;
                myConnectionInfo.Password = GlobalVars.DataBase.Password;

                // Apply ConnectionInfo to each report table.
                CrystalDecisions.CrystalReports.Engine.Tables tbls = reportDocument.Database.Tables;


                // Each table keeps its existing logon info and has only its ConnectionInfo
                // replaced, so the report's other logon settings stay as they were.
                foreach (CrystalDecisions.CrystalReports.Engine.Table table in tbls)
                {
                    myLogOnInfo = table.LogOnInfo;
                    myLogOnInfo.ConnectionInfo = myConnectionInfo;

                    table.ApplyLogOnInfo(myLogOnInfo);
                }

                // Set the view source
                CrystalDecisions.Shared.ParameterFields pfs = new CrystalDecisions.Shared.ParameterFields();

                pfs.Add(addParameter("data", GlobalVars.EkspProtokol.Data));
                pfs.Add(addParameter("klient", GlobalVars.EkspProtokol.Klient));
                pfs.Add(addParameter("plashtane_nachin", GlobalVars.EkspProtokol.PlashtNachin));
                pfs.Add(addParameter("zabelejka", GlobalVars.EkspProtokol.Zabelejka));
                pfs.Add(addParameter("priel", GlobalVars.EkspProtokol.priel));
                pfs.Add(addParameter("predal", GlobalVars.EkspProtokol.predal));
                // The number is converted because addParameter takes only strings.
                pfs.Add(addParameter("nomer", Convert.ToString(GlobalVars.EkspProtokol.nomer)));

                crystalReportViewer1.ParameterFieldInfo = pfs;
                // Limits the report to the sale whose key is in prodPK; for example, key 42 yields
                // {prodajbi.pk} = 42.
                crystalReportViewer1.SelectionFormula = "{prodajbi.pk} = " + GlobalVars.EkspProtokol.prodPK;
                crystalReportViewer1.LogOnInfo = myLogOnInfos;
                crystalReportViewer1.ReportSource = reportDocument;
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
