/*
 * On load, builds the parameters of Oferta.rpt from the fields of GlobalVars.OfertaFaktura and
 * shows the offer's lines through a selection formula. Nothing is read from the database here, so
 * OfertaPrintInfoForm must fill those fields before this form is shown. Every date is printed as
 * dd.MM.yyyy.
 */
using System;
using System.Windows.Forms;

namespace EvteLin
{
    /// <summary>
    /// Viewer form that prints the offer in GlobalVars.OfertaFaktura.ofertaPK with its lines, from
    /// the details OfertaPrintInfoForm left in GlobalVars.OfertaFaktura.
    /// </summary>
    public class OfertaPrintForm : ReportViewerForm
    {
        public OfertaPrintForm()
        {
            InitializeComponent();
        }

        private void OfertaPrintForm_Load(object sender, EventArgs e)
        {
            try
            {
                CrystalDecisions.Shared.ParameterFields pfs = new CrystalDecisions.Shared.ParameterFields();
                pfs.Add(addParameter("klient", GlobalVars.OfertaFaktura.klient));
                pfs.Add(addParameter("predstavitel", GlobalVars.OfertaFaktura.predstavitel));
                // The report's "eik" parameter takes the value stored in the EGN field.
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
                // The bank, BIC and IBAN are "" when no bank account was chosen, so the report
                // prints them blank.
                pfs.Add(addParameter("banka", GlobalVars.OfertaFaktura.banka));
                pfs.Add(addParameter("BIC", GlobalVars.OfertaFaktura.bic));
                pfs.Add(addParameter("iban", GlobalVars.OfertaFaktura.iban));
                // The note is printed only when asked for.
                pfs.Add(addParameter("zabelejka", GlobalVars.OfertaFaktura.ifZabelejka ? GlobalVars.OfertaFaktura.komentar : ""));

                // The lines are those of the offer, without the deleted ones.
                showReport("Oferta.rpt", pfs, "{oferti.pk} = " + GlobalVars.OfertaFaktura.ofertaPK + " and {oferti_list.is_del} = 0");
            }
            catch (Exception error)
            {
                // The message is shown and the viewer stays open without a report.
                MessageBox.Show(error.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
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
