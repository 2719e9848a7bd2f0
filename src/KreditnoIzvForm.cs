/*
 * On load, reads the fakturi row of GlobalVars.KreditnoDebitno.faktPK, turns its fields into
 * report parameters and looks up the number of the invoice it refers to. It then passes these,
 * with a record-selection formula, to showReport for kreditno_izvestie.rpt. One connection and one
 * command serve both queries, so the first reader is closed before the second query runs. When no
 * row matches, the report is still shown, with null parameters and a null formula.
 */
using System;
using System.Data.Odbc;
using System.Windows.Forms;
using CrystalDecisions.Shared;

namespace EvteLin
{
    /// <summary>
    /// Shows the credit note GlobalVars.KreditnoDebitno.faktPK of the sale
    /// GlobalVars.KreditnoDebitno.prodPK (SpravkaFakturi, VryshtaniqForm, KreditnoIzvInfForm).
    /// </summary>
    public class KreditnoIzvForm : ReportViewerForm
    {
        public KreditnoIzvForm()
        {
            InitializeComponent();
        }

        private void KreditnoIzvForm_Load(object sender, EventArgs e)
        {
            try
            {
                OdbcConnection conn = new OdbcConnection(GlobalVars.DataBase.conStr);
                OdbcCommand comm = new OdbcCommand("select * from fakturi where pk = ?", conn);
                comm.Parameters.AddWithValue("@pk", GlobalVars.KreditnoDebitno.faktPK);
                comm.Connection.Open();
                OdbcDataReader reader = comm.ExecuteReader();
                ParameterFields fields = null;
                string formula = null;
                if (reader.Read())
                {
                    Convertirane conv = new Convertirane();
                    fields = new ParameterFields();
                    // Null sums count as 0. A non-null value must come back as double, or the cast
                    // throws and the message box shows it.
                    double stoinost = reader["stoinost"] == DBNull.Value ? 0 : (double)reader["stoinost"];
                    double suma = reader["suma_plashtane"] == DBNull.Value ? 0 : (double)reader["suma_plashtane"];
                    // The bill is kept before the reader closes, for the lookup of the credited
                    // invoice.
                    long smetki = (long)reader["smetki_fk"];
                    fields.Add(addParameter("FakturaNomer", reader["nomer"].ToString()));
                    fields.Add(addParameter("data", ((DateTime)reader["data"]).ToString("dd.MM.yyyy")));
                    fields.Add(addParameter("pol_ime", reader["pol_ime"].ToString()));
                    fields.Add(addParameter("pol_eik", reader["pol_bulstat"].ToString()));
                    fields.Add(addParameter("pol_dds", reader["pol_dds_nomer"].ToString()));
                    fields.Add(addParameter("pol_adres", reader["pol_adres"].ToString()));
                    fields.Add(addParameter("pol_grad", reader["pol_grad"].ToString()));
                    fields.Add(addParameter("izd_ime", reader["izd_ime"].ToString()));
                    fields.Add(addParameter("izd_eik", reader["izd_bulstat"].ToString()));
                    fields.Add(addParameter("izd_dds", reader["izd_dds_nomer"].ToString()));
                    fields.Add(addParameter("izd_adres", reader["izd_adres"].ToString()));
                    fields.Add(addParameter("izd_grad", reader["izd_grad"].ToString()));
                    fields.Add(addParameter("osnovanie", reader["osnovanie_dds"].ToString()));
                    fields.Add(addParameter("izdal", reader["systavil"].ToString()));
                    fields.Add(addParameter("priel", reader["priel"].ToString()));
                    fields.Add(addParameter("stoinost", conv.doubleToMoney(stoinost, 2)));
                    // The VAT is the difference of the two sums: stoinost 100 and suma_plashtane
                    // 120 give 20.
                    fields.Add(addParameter("dds", conv.doubleToMoney(suma - stoinost, 2)));
                    fields.Add(addParameter("suma", conv.doubleToMoney(suma, 2)));
                    fields.Add(addParameter("slovom", new slovom().moneySlovom(suma)));
                    reader.Close();

                    // The invoice the note credits: the last one on the same bill that is not a
                    // credit note itself.
                    comm.CommandText = "select first 1 nomer from fakturi where smetki_fk = ? and fakturi_vid_fk is distinct from 3 and is_del = 0 order by pk desc";
                    // Cleared so that only the bill binds to the single marker; otherwise the old
                    // pk parameter would be sent too.
                    comm.Parameters.Clear();
                    comm.Parameters.AddWithValue("@smetki_fk", smetki);
                    // With no such invoice, ExecuteScalar returns null, which Convert.ToString
                    // turns into an empty parameter.
                    fields.Add(addParameter("kym_faktura", Convert.ToString(comm.ExecuteScalar())));

                    // Limits the report to this note and to the sale in prodPK, with both ids
                    // written into the formula as numbers.
                    formula = "{fakturi.pk} = " + GlobalVars.KreditnoDebitno.faktPK + " and {prodajbi.pk} = " + GlobalVars.KreditnoDebitno.prodPK;
                }
                else
                    reader.Close();
                comm.Connection.Close();

                showReport("kreditno_izvestie.rpt", fields, formula);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // KreditnoIzvForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.crystalReportViewer1);
            this.Name = "KreditnoIzvForm";
            this.Text = "Кредитно известие";
            this.Load += new EventHandler(KreditnoIzvForm_Load);
            this.ResumeLayout(false);
        }
    }
}
