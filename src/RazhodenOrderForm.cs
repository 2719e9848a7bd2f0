/*
 * Builds and shows the printed cash voucher for one till operation. When the form loads it reads
 * that operation's number, kind, amount, currency initials, reason and comment from deistviq_kasi.
 * It adds the date and the four names found in GlobalVars.kasoviOperacii and the firm name, then
 * passes everything to showReport for kasov_order.rpt. Because it reads those globals as they
 * stand at load time, RazhodenOrderInfForm has to fill them before this form is created.
 */
using System;
using System.Data.Odbc;
using System.Windows.Forms;
using CrystalDecisions.Shared;

namespace EvteLin
{
    /// <summary>
    /// Shows the cash voucher of the till operation GlobalVars.kasoviOperacii.operaciqPK with the
    /// details that RazhodenOrderInfForm gathered in GlobalVars.kasoviOperacii.
    /// </summary>
    public class RazhodenOrderForm : ReportViewerForm
    {
        public RazhodenOrderForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This Load handler is wired in InitializeComponent; any database or report failure ends
        /// in the single error box below rather than a report.
        /// </summary>
        private void RazhodenOrderForm_Load(object sender, EventArgs e)
        {
            try
            {
                OdbcConnection conn = new OdbcConnection(GlobalVars.DataBase.conStr);
                OdbcCommand comm = new OdbcCommand("select a.reg_number, a.vid_deistvie, a.pari, v.iniciali, a.prichina, a.komentar " +
                    "from deistviq_kasi a left join valuti v on v.pk = a.valuti_fk where a.pk = ?", conn);
                // ODBC binds parameters by position, so the "@pk" name plays no part and the value
                // simply fills the one "?".
                comm.Parameters.AddWithValue("@pk", GlobalVars.kasoviOperacii.operaciqPK);
                comm.Connection.Open();
                OdbcDataReader reader = comm.ExecuteReader();
                ParameterFields fields = null;
                string formula = null;
                // With no matching row, fields and formula stay null, and showReport then keeps
                // whatever parameters and selection formula the viewer already had.
                if (reader.Read())
                {
                    fields = new ParameterFields();
                    // Income (3) and an opening balance (5) bring cash into the till; a move,
                    // an expense and a shortage take it out.
                    int vid = Convert.ToInt32(reader["vid_deistvie"]);
                    if (vid == 3 || vid == 5)
                        fields.Add(addParameter("vid_order", "Приходен касов ордер"));
                    else
                        fields.Add(addParameter("vid_order", "Разходен касов ордер"));
                    // This is an unboxing cast, so it only works when the driver returns pari as a
                    // double; any other numeric type throws and ends in the catch.
                    double suma = (double)reader["pari"];
                    fields.Add(addParameter("nomer", reader["reg_number"].ToString()));
                    fields.Add(addParameter("data", GlobalVars.kasoviOperacii.data));
                    // The same suma feeds both the figure and the amount in words, so the two
                    // printed values come from one number.
                    fields.Add(addParameter("suma", new Convertirane().doubleToMoney(suma, 2)));
                    fields.Add(addParameter("valuta", reader["iniciali"].ToString()));
                    fields.Add(addParameter("slovom", new slovom().moneySlovom(suma)));
                    fields.Add(addParameter("prichina", reader["prichina"].ToString()));
                    fields.Add(addParameter("komentar", reader["komentar"].ToString()));
                    // The query has no ordering, so if nasha_firma_info holds several rows the
                    // database picks which name comes back.
                    fields.Add(addParameter("firma", DataManip.SelectString("select first 1 ime from nasha_firma_info")));
                    fields.Add(addParameter("systavitel", GlobalVars.kasoviOperacii.systavitel));
                    fields.Add(addParameter("mqsto", GlobalVars.kasoviOperacii.mqsto));
                    fields.Add(addParameter("schetovoditel", GlobalVars.kasoviOperacii.schetovoditel));
                    fields.Add(addParameter("polychil", GlobalVars.kasoviOperacii.polychil));
                    // The key is written into the formula text so the report keeps only this
                    // operation's record.
                    formula = "{deistviq_kasi.pk} = " + GlobalVars.kasoviOperacii.operaciqPK;
                }
                reader.Close();
                comm.Connection.Close();

                // This runs whether or not a row was found.
                showReport("kasov_order.rpt", fields, formula);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The viewer added here is the one created by the ReportViewerForm constructor, which runs
        /// before this method.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // RazhodenOrderForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.crystalReportViewer1);
            this.Name = "RazhodenOrderForm";
            this.Text = "Касов ордер";
            this.Load += new EventHandler(RazhodenOrderForm_Load);
            this.ResumeLayout(false);
        }
    }
}
