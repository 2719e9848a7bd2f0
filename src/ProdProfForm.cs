/*
 * Prints the proforma invoice of one sale. On load, the issuer, recipient, payment and signature
 * details in GlobalVars.proformaFakt become Crystal Reports parameters, and Proforma_Faktura.rpt
 * is shown filtered to the sale in GlobalVars.ProdFaktura.prodPK. Both globals must be filled
 * before the form is opened, because they are read only when it loads. Any error is shown in a
 * message box instead of being thrown.
 */
using System;
using System.Windows.Forms;

namespace EvteLin
{
    /// <summary>
    /// Viewer form that prints the proforma invoice of the sale in GlobalVars.ProdFaktura.prodPK
    /// from the details ProdProfInfForm left in GlobalVars.proformaFakt.
    /// </summary>
    public class ProdProfForm : ReportViewerForm
    {
        public ProdProfForm()
        {
            InitializeComponent();
        }

        private void ProdProfForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Each name added below must match a parameter defined in Proforma_Faktura.rpt, so
                // renaming one here requires the same change in the report.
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

                // The lines are those of the sale, without the deleted ones.
                showReport("Proforma_Faktura.rpt", pfs, "{prodajbi.pk} = " + GlobalVars.ProdFaktura.prodPK + " and {prodajbi_list.is_del} = 0");
            }
            catch (Exception error)
            {
                // A failure in reading the globals or in loading the report ends up here, and the
                // form stays open.
                MessageBox.Show(error.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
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
