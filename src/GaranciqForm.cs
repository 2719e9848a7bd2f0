/*
 * Report viewer that prints a warranty card. On Load it reads the current GlobalVars.Garanciq
 * values into named report parameters. It adds a STOKI parameter with one discrete value per good
 * from the constructor's list and hands the set, with the report file name, to the base class's
 * showReport. The global values are read at Load, not at construction, so they must be set before
 * the form is shown. Any failure during Load ends in an error message box and no report.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CrystalDecisions.Shared;

namespace EvteLin
{
    /// <summary>
    /// Viewer form that prints the warranty card of the goods it is given, from the details
    /// GaranciqInfForm left in GlobalVars.Garanciq.
    /// </summary>
    public class GaranciqForm : ReportViewerForm
    {
        /// <summary>
        /// Kept from the constructor until Load builds the STOKI parameter from it.
        /// </summary>
        private List<string> stoki;

        public GaranciqForm(List<string> stoki)
        {
            InitializeComponent();
            this.stoki = stoki;
        }

        private void GaranciqForm_Load(object sender, EventArgs e)
        {
            try
            {
                CrystalDecisions.Shared.ParameterFields pfs = new CrystalDecisions.Shared.ParameterFields();
                pfs.Add(addParameter("NOMER", GlobalVars.Garanciq.Nomer));
                pfs.Add(addParameter("KLIENT_IME", GlobalVars.Garanciq.KLIENT_IME));
                pfs.Add(addParameter("KLIENT_ADDRES", GlobalVars.Garanciq.KLIENT_ADDRES));
                pfs.Add(addParameter("KLIENT_TELEFON", GlobalVars.Garanciq.KLIENT_TELEFON));
                pfs.Add(addParameter("ADRES_MON_CENTAR", GlobalVars.Garanciq.ADRES_MON_CENTAR));
                pfs.Add(addParameter("TEL_MON_CENTAR", GlobalVars.Garanciq.TEL_MON_CENTAR));
                pfs.Add(addParameter("OTGOVORNIK_MONTAJ", GlobalVars.Garanciq.OTGOVORNIK_MONTAJ));
                pfs.Add(addParameter("DATA_MONTAJ", GlobalVars.Garanciq.DATA_MONTAJ));
                // The term is stored as a number and passed as text, so 12 becomes "12".
                pfs.Add(addParameter("GAR_SROK", Convert.ToString(GlobalVars.Garanciq.GAR_SROK)));

                // The goods under warranty are the values of one parameter, one per good.
                CrystalDecisions.Shared.ParameterField stokiParam = new CrystalDecisions.Shared.ParameterField();
                stokiParam.Name = "STOKI";
                // An empty list leaves STOKI with no values; list order is kept in the parameter.
                foreach (string stoka in stoki)
                {
                    CrystalDecisions.Shared.ParameterDiscreteValue dv = new ParameterDiscreteValue();
                    dv.Value = stoka;
                    stokiParam.CurrentValues.Add(dv);
                }
                pfs.Add(stokiParam);

                showReport("Garancionna_Karta.rpt", pfs, null);
            }
            catch (Exception error)
            {
                // The message box is the only report of a failure; the viewer form stays open.
                MessageBox.Show(error.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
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
