using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace EvteLin
{
    /// <summary>
    /// Viewer form that prints the warranty card of the goods it is given, from the details
    /// GaranciqInfForm left in GlobalVars.Garanciq.
    /// </summary>
    public class GaranciqForm : Form
    {
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;
        private CrystalDecisions.CrystalReports.Engine.ReportDocument reportDocument;
        private System.ComponentModel.IContainer components = null;

        private List<string> stoki;

        public GaranciqForm(List<string> stoki)
        {
            InitializeComponent();
            this.stoki = stoki;
        }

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

        private void GaranciqForm_Load(object sender, EventArgs e)
        {
            try
            {
                reportDocument.Load(System.AppDomain.CurrentDomain.BaseDirectory + "Reports\\Garancionna_Karta.rpt");
                TableLogOnInfos myLogOnInfos = new TableLogOnInfos();
                TableLogOnInfo myLogOnInfo = new TableLogOnInfo();
                ConnectionInfo myConnectionInfo = new ConnectionInfo();

                myConnectionInfo.ServerName = "FENNEREL Soft";
                if (GlobalVars.DataBase.IPAddress != "")
                    myConnectionInfo.DatabaseName = GlobalVars.DataBase.IPAddress + ":" + GlobalVars.DataBase.dbPath;
                else
                    myConnectionInfo.DatabaseName = "";
                myConnectionInfo.UserID = "SYSDBA";
                myConnectionInfo.Password = "masterkey";

                foreach (CrystalDecisions.CrystalReports.Engine.Table table in reportDocument.Database.Tables)
                {
                    myLogOnInfo = table.LogOnInfo;
                    myLogOnInfo.ConnectionInfo = myConnectionInfo;
                    table.ApplyLogOnInfo(myLogOnInfo);
                }

                CrystalDecisions.Shared.ParameterFields pfs = new CrystalDecisions.Shared.ParameterFields();
                pfs.Add(addParameter("NOMER", GlobalVars.Garanciq.Nomer));
                pfs.Add(addParameter("KLIENT_IME", GlobalVars.Garanciq.KLIENT_IME));
                pfs.Add(addParameter("KLIENT_ADDRES", GlobalVars.Garanciq.KLIENT_ADDRES));
                pfs.Add(addParameter("KLIENT_TELEFON", GlobalVars.Garanciq.KLIENT_TELEFON));
                pfs.Add(addParameter("ADRES_MON_CENTAR", GlobalVars.Garanciq.ADRES_MON_CENTAR));
                pfs.Add(addParameter("TEL_MON_CENTAR", GlobalVars.Garanciq.TEL_MON_CENTAR));
                pfs.Add(addParameter("OTGOVORNIK_MONTAJ", GlobalVars.Garanciq.OTGOVORNIK_MONTAJ));
                pfs.Add(addParameter("DATA_MONTAJ", GlobalVars.Garanciq.DATA_MONTAJ));
                pfs.Add(addParameter("GAR_SROK", Convert.ToString(GlobalVars.Garanciq.GAR_SROK)));

                // The goods under warranty are the values of one parameter, one per good.
                CrystalDecisions.Shared.ParameterField stokiParam = new CrystalDecisions.Shared.ParameterField();
                stokiParam.Name = "STOKI";
                foreach (string stoka in stoki)
                {
                    CrystalDecisions.Shared.ParameterDiscreteValue dv = new ParameterDiscreteValue();
                    dv.Value = stoka;
                    stokiParam.CurrentValues.Add(dv);
                }
                pfs.Add(stokiParam);

                crystalReportViewer1.ParameterFieldInfo = pfs;
                crystalReportViewer1.LogOnInfo = myLogOnInfos;
                crystalReportViewer1.ReportSource = reportDocument;
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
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
            // GaranciqForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.crystalReportViewer1);
            this.Name = "GaranciqForm";
            this.Text = "Гаранционна карта - форма за принтиране";
            this.Load += new System.EventHandler(this.GaranciqForm_Load);
            this.ResumeLayout(false);
        }
    }
}
