/*
 * Base form for the report screens. The constructor creates a Crystal Reports viewer docked to
 * fill and one ReportDocument, but does not add the viewer to Controls; each subclass does that in
 * its own InitializeComponent. Subclasses wrap values with addParameter and call showReport, which
 * loads the .rpt file, points every table at the database described in GlobalVars.DataBase and
 * hands the document, parameters and selection formula to the viewer. Dispose closes and releases
 * the document along with the form.
 */
using System;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace EvteLin
{
    /// <summary>
    /// The report viewer (docked to fill) and the report of the viewer forms (GaranciqForm,
    /// KreditnoIzvForm, OfertaFaktForm, OfertaPrintForm, ProdProfForm, RazhodenOrderForm,
    /// PorychkaPrintInfoForm, ReviziqProtInfForm): each puts the viewer among its controls,
    /// builds its parameters and shows its report with showReport.
    /// </summary>
    public class ReportViewerForm : Form
    {
        protected CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;
        /// <summary>
        /// showReport reuses this single document on every call, loading each report file into it.
        /// </summary>
        private CrystalDecisions.CrystalReports.Engine.ReportDocument reportDocument;
        private System.ComponentModel.IContainer components = null;

        public ReportViewerForm()
        {
            this.crystalReportViewer1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.reportDocument = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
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
        }

        /// <summary>
        /// The name is what links this value to a parameter of the same name in the report. On
        /// failure the method shows the error and returns null, and the shown callers pass that
        /// result straight to ParameterFields.Add.
        /// </summary>
        protected CrystalDecisions.Shared.ParameterField addParameter(string name, string value)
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

        /// <summary>
        /// Loads the report file Reports\report of the program's folder, logs its tables on to the
        /// database and shows it with the given parameters and selection formula; a null one leaves
        /// the viewer's as it is.
        /// </summary>
        protected void showReport(string report, ParameterFields pfs, string selectionFormula)
        {
            // BaseDirectory is normally the program folder with a trailing separator, so the path
            // becomes that folder plus Reports\ plus the report file name.
            reportDocument.Load(System.AppDomain.CurrentDomain.BaseDirectory + "Reports\\" + report);
            TableLogOnInfos myLogOnInfos = new TableLogOnInfos();
            TableLogOnInfo myLogOnInfo = new TableLogOnInfo();
            ConnectionInfo myConnectionInfo = new ConnectionInfo();

            myConnectionInfo.ServerName = "FENNEREL Soft";
            // With an address set, the database name is address:dbPath; with an empty address it
            // is left empty.
            if (GlobalVars.DataBase.IPAddress != "")
                myConnectionInfo.DatabaseName = GlobalVars.DataBase.IPAddress + ":" + GlobalVars.DataBase.dbPath;
            else
                myConnectionInfo.DatabaseName = "";
            myConnectionInfo.UserID = GlobalVars.DataBase.User;
            myConnectionInfo.Password = GlobalVars.DataBase.Password;

            // Each table's own LogOnInfo is fetched first, so only its ConnectionInfo is replaced
            // and every table ends up on the same database and account.
            foreach (CrystalDecisions.CrystalReports.Engine.Table table in reportDocument.Database.Tables)
            {
                myLogOnInfo = table.LogOnInfo;
                myLogOnInfo.ConnectionInfo = myConnectionInfo;
                table.ApplyLogOnInfo(myLogOnInfo);
            }

            // A null argument leaves the viewer's current setting untouched instead of clearing
            // it.
            if (pfs != null)
                crystalReportViewer1.ParameterFieldInfo = pfs;
            if (selectionFormula != null)
                crystalReportViewer1.SelectionFormula = selectionFormula;
            crystalReportViewer1.LogOnInfo = myLogOnInfos;
            // The report source is set only after the parameters and formula are in place.
            crystalReportViewer1.ReportSource = reportDocument;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The document is closed and then disposed here; base.Dispose afterwards disposes the
            // viewer together with the other controls.
            if (disposing && (reportDocument != null))
            {
                reportDocument.Close();
                reportDocument.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
