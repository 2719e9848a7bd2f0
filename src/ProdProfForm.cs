using System;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace EvteLin
{
    /// <summary>
    /// Viewer form that prints the proforma invoice of the sale in GlobalVars.ProdFaktura.prodPK
    /// from the details ProdProfInfForm left in GlobalVars.proformaFakt.
    /// </summary>
    public class ProdProfForm : Form
    {
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;
        private CrystalDecisions.CrystalReports.Engine.ReportDocument reportDocument;
        private System.ComponentModel.IContainer components = null;

        public ProdProfForm()
        {
            InitializeComponent();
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

        private void ProdProfForm_Load(object sender, EventArgs e)
        {
            try
            {
                reportDocument.Load(System.AppDomain.CurrentDomain.BaseDirectory + "Reports\\Proforma_Faktura.rpt");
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
                pfs.Add(addParameter("izd_ime", GlobalVars.proformaFakt.izdIme));
                pfs.Add(addParameter("izd_eik", GlobalVars.proformaFakt.izdEik));
                pfs.Add(addParameter("izd_dds", GlobalVars.proformaFakt.izdDds));
                pfs.Add(addParameter("izd_adres", GlobalVars.proformaFakt.izdAdres));
                pfs.Add(addParameter("izd_grad", GlobalVars.proformaFakt.izdGrad));
                pfs.Add(addParameter("izd_mol", GlobalVars.proformaFakt.izdMol));
                pfs.Add(addParameter("pol_ime", GlobalVars.proformaFakt.polIme));
                pfs.Add(addParameter("pol_eik", GlobalVars.proformaFakt.polEik));
                pfs.Add(addParameter("pol_dds", GlobalVars.proformaFakt.polDds));
                pfs.Add(addParameter("pol_adres", GlobalVars.proformaFakt.polAdres));
                pfs.Add(addParameter("pol_grad", GlobalVars.proformaFakt.polGrad));
                pfs.Add(addParameter("pol_mol", GlobalVars.proformaFakt.polMol));
                pfs.Add(addParameter("osn_nachislqvane_dds", GlobalVars.proformaFakt.osnNenachislavane));
                pfs.Add(addParameter("nachin_plashtane", GlobalVars.proformaFakt.nashinPlashtane));
                pfs.Add(addParameter("banka", GlobalVars.proformaFakt.banka));
                pfs.Add(addParameter("smetka", GlobalVars.proformaFakt.smetka));
                pfs.Add(addParameter("BIC", GlobalVars.proformaFakt.bic));
                pfs.Add(addParameter("slovom", GlobalVars.proformaFakt.slovom));
                pfs.Add(addParameter("dds_stavka", GlobalVars.proformaFakt.ddsStavka));
                pfs.Add(addParameter("priel", GlobalVars.proformaFakt.priel));
                pfs.Add(addParameter("izdal", GlobalVars.proformaFakt.izdal));

                crystalReportViewer1.ParameterFieldInfo = pfs;
                // The lines are those of the sale, without the deleted ones.
                crystalReportViewer1.SelectionFormula = "{prodajbi.pk} = " + GlobalVars.ProdFaktura.prodPK + " and {prodajbi_list.is_del} = 0";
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
            // ProdProfForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.crystalReportViewer1);
            this.Name = "ProdProfForm";
            this.Text = "Проформа фактура - форма за принтиране";
            this.Load += new System.EventHandler(this.ProdProfForm_Load);
            this.ResumeLayout(false);
        }
    }
}
