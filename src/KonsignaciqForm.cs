/*
 * Shows the konsignacionen_protokol report in a viewer that fills the form. On load it opens the
 * report from the Reports folder under the application's base directory and applies the GlobalVars
 * credentials and database name to every report table. It then fills the parameters from
 * GlobalVars.ProdKonsignaciq and the sale key from GlobalVars.Prodajbi. Those globals must hold
 * the values to print before the form is shown. The report document is closed and disposed
 * together with the form.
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
    public class KonsignaciqForm : Form
    {
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;
        private CrystalDecisions.CrystalReports.Engine.ReportDocument reportDocument;
        private System.ComponentModel.IContainer components = null;

        public KonsignaciqForm()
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

        private void KonsignaciqForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Prefixing BaseDirectory makes the report path independent of the current
                // directory.
                reportDocument.Load(System.AppDomain.CurrentDomain.BaseDirectory + "Reports\\konsignacionen_protokol.rpt");
                // Create the connection info object
                TableLogOnInfos myLogOnInfos = new TableLogOnInfos();
                TableLogOnInfo myLogOnInfo = new TableLogOnInfo();
                ConnectionInfo myConnectionInfo = new ConnectionInfo();


                myConnectionInfo.ServerName = "FENNEREL Soft";
                // When an address is configured, the database name is address, colon, path; for
                // example, server1 and path p give server1:p. With an empty address the name stays
                // empty.
                if (GlobalVars.DataBase.IPAddress != "")
                    myConnectionInfo.DatabaseName = GlobalVars.DataBase.IPAddress + ":" + GlobalVars.DataBase.dbPath;
                else
                    myConnectionInfo.DatabaseName = "";
                myConnectionInfo.UserID = GlobalVars.DataBase.User;
                myConnectionInfo.Password = GlobalVars.DataBase.Password;

                // Apply ConnectionInfo to each report table.
                CrystalDecisions.CrystalReports.Engine.Tables tbls = reportDocument.Database.Tables;


                foreach (CrystalDecisions.CrystalReports.Engine.Table table in tbls)
                {
                    // Only the ConnectionInfo of each table's existing logon info is replaced
                    // before it is applied back to that table.
                    myLogOnInfo = table.LogOnInfo;
                    myLogOnInfo.ConnectionInfo = myConnectionInfo;

                    table.ApplyLogOnInfo(myLogOnInfo);
                }

                // Set the view source
                CrystalDecisions.Shared.ParameterFields pfs = new CrystalDecisions.Shared.ParameterFields();

                // Parameters are matched by name to those defined in the report file, and every
                // value is passed as a string.
                pfs.Add(addParameter("Date", GlobalVars.ProdKonsignaciq.data));
                pfs.Add(addParameter("pol_eik", GlobalVars.ProdKonsignaciq.polEIK));
                pfs.Add(addParameter("pol_dds", GlobalVars.ProdKonsignaciq.polDDS));
                pfs.Add(addParameter("pol_grad", GlobalVars.ProdKonsignaciq.polGrad));
                pfs.Add(addParameter("izd_eik", GlobalVars.ProdKonsignaciq.izdEIK));
                pfs.Add(addParameter("izd_dds", GlobalVars.ProdKonsignaciq.izdDDS));
                pfs.Add(addParameter("izd_grad", GlobalVars.ProdKonsignaciq.izdGrad));
                pfs.Add(addParameter("pol_ime", GlobalVars.ProdKonsignaciq.polIme));
                pfs.Add(addParameter("izd_ime", GlobalVars.ProdKonsignaciq.izdIme));
                pfs.Add(addParameter("izd_grad", GlobalVars.ProdKonsignaciq.izdGrad));
                pfs.Add(addParameter("izdal", GlobalVars.ProdKonsignaciq.izdatel));
                pfs.Add(addParameter("priel", GlobalVars.ProdKonsignaciq.poluchatel));
                // The number parameter is the sale key from GlobalVars.Prodajbi, converted to
                // text.
                pfs.Add(addParameter("NOMER", Convert.ToString(GlobalVars.Prodajbi.prodPK)));

                crystalReportViewer1.ParameterFieldInfo = pfs;
                // No selection formula is set here, so record selection is left to the report and
                // its parameters.
                crystalReportViewer1.LogOnInfo = myLogOnInfos;
                crystalReportViewer1.ReportSource = reportDocument;
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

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

        /// <summary>
        /// The viewer is docked to fill the form and starts with empty selection formulas; the Load
        /// handler is wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KonsignaciqForm));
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
            // KonsignaciqForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.crystalReportViewer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SertifikatStokiForm";
            this.Load += new System.EventHandler(this.KonsignaciqForm_Load);
            this.ResumeLayout(false);

        }
    }
}
