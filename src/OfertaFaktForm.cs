/*
 * On load, reads the invoice row (not deleted, fakturi_vid_fk 1) on the account of the offer keyed
 * by GlobalVars.OfertaFaktura.ofertaPK, turns its columns into named Crystal Reports parameters,
 * and passes them with a record selection formula to showReport for Danychna_Faktura_Oferta.rpt.
 * When no row matches, the parameters and formula stay null and showReport is still called with
 * them. A new ODBC connection is opened and closed on each load, and any exception ends in an
 * error message box.
 */
using System;
using System.Data.Odbc;
using System.Windows.Forms;

namespace EvteLin
{
    /// <summary>
    /// Viewer form that prints the invoice of the offer in GlobalVars.OfertaFaktura.ofertaPK: the
    /// invoice on the offer's account, with the offer's lines.
    /// </summary>
    public class OfertaFaktForm : ReportViewerForm
    {
        public OfertaFaktForm()
        {
            InitializeComponent();
        }

        private void OfertaFaktForm_Load(object sender, EventArgs e)
        {
            try
            {
                // The invoice on the offer's account, with its MOLs, payment method and bank account.
                OdbcConnection conn = new OdbcConnection(GlobalVars.DataBase.conStr);
                // The subquery takes the account from the offer, and every join is a left join, so
                // a missing MOL, payment method or bank account still returns the invoice row;
                // those columns are then DBNull, which Convert.ToString turns into "".
                OdbcCommand comm = new OdbcCommand("select f.nomer, f.data, f.pol_ime, f.pol_bulstat, f.pol_dds_nomer, f.pol_adres, f.pol_grad, " +
                    "f.izd_ime, f.izd_bulstat, f.izd_dds_nomer, f.izd_adres, f.izd_grad, f.osnovanie_dds, f.systavil, f.priel, " +
                    "f.stoinost, f.suma_plashtane, mk.ime kime, mn.ime nime, np.nachin, b.ime banka, b.bic, bs.iban " +
                    "from fakturi f left join mol_kontr mk on mk.pk = f.pol_mol_fk left join mol_nashi mn on mn.pk = f.izd_mol_fk " +
                    "left join nachini_plashtaniq np on np.pk = f.nachini_plashtane_fk " +
                    "left join bankovi_smetki bs on bs.pk = f.pol_bankovi_smetki_fk left join banki b on b.pk = bs.banki_fk " +
                    "where f.is_del = 0 and f.fakturi_vid_fk = 1 and f.smetki_fk = (select smetki_fk from oferti where pk = ?)", conn);
                // ODBC binds by position to the single ? marker; the name "@pk" is not matched
                // against anything.
                comm.Parameters.AddWithValue("@pk", GlobalVars.OfertaFaktura.ofertaPK);
                comm.Connection.Open();
                OdbcDataReader reader = comm.ExecuteReader();
                CrystalDecisions.Shared.ParameterFields pfs = null;
                string formula = null;
                // Only the first row returned is used, so if several invoices share the account,
                // the others are ignored.
                if (reader.Read())
                {
                    pfs = new CrystalDecisions.Shared.ParameterFields();
                    pfs.Add(addParameter("FakturaNomer", Convert.ToString(reader["nomer"])));
                    // The date is cast directly, so a null date throws InvalidCastException and
                    // lands in the catch below.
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
                    // The rate is chosen by comparing the sum to pay with the value: suma 120 and
                    // stoinost 100 give 20 > 0, so "20"; equal amounts give 0, so "0".
                    pfs.Add(addParameter("dds_stavka", suma - Convert.ToDouble(reader["stoinost"]) > 0 ? "20" : "0"));

                    // The lines are those of the offer, without the deleted ones.
                    formula = "{oferti.pk} = " + GlobalVars.OfertaFaktura.ofertaPK + " and {oferti_list.is_del} = 0";
                }
                // The reader is closed before its connection; the parameters already hold copies
                // of the values as strings.
                reader.Close();
                comm.Connection.Close();
                // Reached whether or not an invoice row was found.
                showReport("Danychna_Faktura_Oferta.rpt", pfs, formula);
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Lays out the form around crystalReportViewer1 from ReportViewerForm and hooks the Load
        /// handler that builds the report.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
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
