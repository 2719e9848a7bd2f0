using System;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace EvteLin
{
    /// <summary>
    /// Viewer form that prints the offer in GlobalVars.OfertaFaktura.ofertaPK with its lines, from
    /// the details OfertaPrintInfoForm left in GlobalVars.OfertaFaktura.
    /// </summary>
    public class OfertaPrintForm : Form
    {
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;
        private CrystalDecisions.CrystalReports.Engine.ReportDocument reportDocument;
        private System.ComponentModel.IContainer components = null;

        public OfertaPrintForm()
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

        private void OfertaPrintForm_Load(object sender, EventArgs e)
        {
            try
            {
                reportDocument.Load(System.AppDomain.CurrentDomain.BaseDirectory + "Reports\\Oferta.rpt");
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
                pfs.Add(addParameter("klient", GlobalVars.OfertaFaktura.klient));
                pfs.Add(addParameter("predstavitel", GlobalVars.OfertaFaktura.predstavitel));
                pfs.Add(addParameter("eik", GlobalVars.OfertaFaktura.EGN));
                pfs.Add(addParameter("grad", GlobalVars.OfertaFaktura.GRAD));
                pfs.Add(addParameter("adres", GlobalVars.OfertaFaktura.ADRES));
                pfs.Add(addParameter("otnosno", GlobalVars.OfertaFaktura.otnosno));
                pfs.Add(addParameter("data_zapitvane", GlobalVars.OfertaFaktura.data_zapitvane.ToString("dd.MM.yyyy")));
                pfs.Add(addParameter("data_izgotvqne", GlobalVars.OfertaFaktura.data_izgotvqne.ToString("dd.MM.yyyy")));
                pfs.Add(addParameter("validna_ot", GlobalVars.OfertaFaktura.validnaOt.ToString("dd.MM.yyyy")));
                pfs.Add(addParameter("validna_do", GlobalVars.OfertaFaktura.validnaDo.ToString("dd.MM.yyyy")));
                pfs.Add(addParameter("srok_dostavka", GlobalVars.OfertaFaktura.SrokNaDostavka.ToString("dd.MM.yyyy")));
                pfs.Add(addParameter("izgotvena", GlobalVars.OfertaFaktura.Izgotvena));
                pfs.Add(addParameter("banka", GlobalVars.OfertaFaktura.banka));
                pfs.Add(addParameter("BIC", GlobalVars.OfertaFaktura.bic));
                pfs.Add(addParameter("iban", GlobalVars.OfertaFaktura.iban));
                // The note is printed only when asked for.
                pfs.Add(addParameter("zabelejka", GlobalVars.OfertaFaktura.ifZabelejka ? GlobalVars.OfertaFaktura.komentar : ""));

                crystalReportViewer1.ParameterFieldInfo = pfs;
                // The lines are those of the offer, without the deleted ones.
                crystalReportViewer1.SelectionFormula = "{oferti.pk} = " + GlobalVars.OfertaFaktura.ofertaPK + " and {oferti_list.is_del} = 0";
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
            // OfertaPrintForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.crystalReportViewer1);
            this.Name = "OfertaPrintForm";
            this.Text = "Оферта - форма за принтиране";
            this.Load += new System.EventHandler(this.OfertaPrintForm_Load);
            this.ResumeLayout(false);
        }
    }
}
