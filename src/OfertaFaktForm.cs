using System;
using System.Data.Odbc;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace EvteLin
{
    /// <summary>
    /// Viewer form that prints the invoice of the offer in GlobalVars.OfertaFaktura.ofertaPK: the
    /// invoice on the offer's account, with the offer's lines.
    /// </summary>
    public class OfertaFaktForm : Form
    {
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;
        private CrystalDecisions.CrystalReports.Engine.ReportDocument reportDocument;
        private System.ComponentModel.IContainer components = null;

        public OfertaFaktForm()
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

        private void OfertaFaktForm_Load(object sender, EventArgs e)
        {
            try
            {
                reportDocument.Load(System.AppDomain.CurrentDomain.BaseDirectory + "Reports\\Danychna_Faktura_Oferta.rpt");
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

                // The invoice on the offer's account, with its MOLs, payment method and bank account.
                OdbcConnection conn = new OdbcConnection(GlobalVars.DataBase.conStr);
                OdbcCommand comm = new OdbcCommand("select f.nomer, f.data, f.pol_ime, f.pol_bulstat, f.pol_dds_nomer, f.pol_adres, f.pol_grad, " +
                    "f.izd_ime, f.izd_bulstat, f.izd_dds_nomer, f.izd_adres, f.izd_grad, f.osnovanie_dds, f.systavil, f.priel, " +
                    "f.stoinost, f.suma_plashtane, mk.ime kime, mn.ime nime, np.nachin, b.ime banka, b.bic, bs.iban " +
                    "from fakturi f left join mol_kontr mk on mk.pk = f.pol_mol_fk left join mol_nashi mn on mn.pk = f.izd_mol_fk " +
                    "left join nachini_plashtaniq np on np.pk = f.nachini_plashtane_fk " +
                    "left join bankovi_smetki bs on bs.pk = f.pol_bankovi_smetki_fk left join banki b on b.pk = bs.banki_fk " +
                    "where f.is_del = 0 and f.fakturi_vid_fk = 1 and f.smetki_fk = (select smetki_fk from oferti where pk = ?)", conn);
                comm.Parameters.AddWithValue("@pk", GlobalVars.OfertaFaktura.ofertaPK);
                comm.Connection.Open();
                OdbcDataReader reader = comm.ExecuteReader();
                if (reader.Read())
                {
                    CrystalDecisions.Shared.ParameterFields pfs = new CrystalDecisions.Shared.ParameterFields();
                    pfs.Add(addParameter("FakturaNomer", Convert.ToString(reader["nomer"])));
                    pfs.Add(addParameter("data", ((DateTime)reader["data"]).ToString("dd.MM.yyyy")));
                    pfs.Add(addParameter("pol_ime", Convert.ToString(reader["pol_ime"])));
                    pfs.Add(addParameter("pol_eik", Convert.ToString(reader["pol_bulstat"])));
                    pfs.Add(addParameter("pol_dds", Convert.ToString(reader["pol_dds_nomer"])));
                    pfs.Add(addParameter("pol_adres", Convert.ToString(reader["pol_adres"])));
                    pfs.Add(addParameter("pol_grad", Convert.ToString(reader["pol_grad"])));
                    pfs.Add(addParameter("pol_mol", Convert.ToString(reader["kime"])));
                    pfs.Add(addParameter("izd_ime", Convert.ToString(reader["izd_ime"])));
                    pfs.Add(addParameter("izd_eik", Convert.ToString(reader["izd_bulstat"])));
                    pfs.Add(addParameter("izd_dds", Convert.ToString(reader["izd_dds_nomer"])));
                    pfs.Add(addParameter("izd_adres", Convert.ToString(reader["izd_adres"])));
                    pfs.Add(addParameter("izd_grad", Convert.ToString(reader["izd_grad"])));
                    pfs.Add(addParameter("izd_mol", Convert.ToString(reader["nime"])));
                    // An empty basis prints the fixed text for "no VAT charged".
                    if (Convert.ToString(reader["osnovanie_dds"]) != "")
                        pfs.Add(addParameter("osn_nachislqvane_dds", Convert.ToString(reader["osnovanie_dds"])));
                    else
                        pfs.Add(addParameter("osn_nachislqvane_dds", "Не се начислява ДДС."));
                    pfs.Add(addParameter("nachin_plashtane", Convert.ToString(reader["nachin"])));
                    pfs.Add(addParameter("banka", Convert.ToString(reader["banka"])));
                    pfs.Add(addParameter("smetka", Convert.ToString(reader["iban"])));
                    pfs.Add(addParameter("BIC", Convert.ToString(reader["bic"])));
                    pfs.Add(addParameter("izdal", Convert.ToString(reader["systavil"])));
                    pfs.Add(addParameter("priel", Convert.ToString(reader["priel"])));
                    // The total in words is the invoice's sum with VAT; any VAT in it prints the 20 % rate.
                    double suma = Convert.ToDouble(reader["suma_plashtane"]);
                    slovom slovom = new slovom();
                    pfs.Add(addParameter("slovom", slovom.moneySlovom(suma)));
                    pfs.Add(addParameter("dds_stavka", suma - Convert.ToDouble(reader["stoinost"]) > 0 ? "20" : "0"));

                    crystalReportViewer1.ParameterFieldInfo = pfs;
                    // The lines are those of the offer, without the deleted ones.
                    crystalReportViewer1.SelectionFormula = "{oferti.pk} = " + GlobalVars.OfertaFaktura.ofertaPK + " and {oferti_list.is_del} = 0";
                }
                reader.Close();
                comm.Connection.Close();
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
            // OfertaFaktForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.crystalReportViewer1);
            this.Name = "OfertaFaktForm";
            this.Text = "Фактура към оферта - форма за принтиране";
            this.Load += new System.EventHandler(this.OfertaFaktForm_Load);
            this.ResumeLayout(false);
        }
    }
}
