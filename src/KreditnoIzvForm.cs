using System;
using System.ComponentModel;
using System.Data.Odbc;
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace EvteLin
{
    /// <summary>
    /// Shows the credit note GlobalVars.KreditnoDebitno.faktPK of the sale
    /// GlobalVars.KreditnoDebitno.prodPK (SpravkaFakturi, VryshtaniqForm, KreditnoIzvInfForm).
    /// </summary>
    public class KreditnoIzvForm : Form
    {
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;
        private ReportDocument reportDocument;
        private IContainer components = null;

        public KreditnoIzvForm()
        {
            InitializeComponent();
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
            this.reportDocument = new ReportDocument();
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

        /// <summary>
        /// Builds a single-value report parameter. On failure it shows the error and returns null.
        /// </summary>
        private ParameterField addParameter(string name, string value)
        {
            try
            {
                ParameterField paramField = new ParameterField();
                ParameterDiscreteValue discreteValue = new ParameterDiscreteValue();
                paramField.Name = name;
                discreteValue.Value = value;
                paramField.CurrentValues.Add(discreteValue);
                return paramField;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }

        private void KreditnoIzvForm_Load(object sender, EventArgs e)
        {
            try
            {
                reportDocument.Load(AppDomain.CurrentDomain.BaseDirectory + "Reports\\kreditno_izvestie.rpt");

                TableLogOnInfos tableLogonInfos = new TableLogOnInfos();
                TableLogOnInfo tableLogonInfo = new TableLogOnInfo();
                ConnectionInfo connectionInfo = new ConnectionInfo();
                connectionInfo.ServerName = "FENNEREL Soft";
                if (GlobalVars.DataBase.IPAddress != "")
                    connectionInfo.DatabaseName = GlobalVars.DataBase.IPAddress + ":" + GlobalVars.DataBase.dbPath;
                else
                    connectionInfo.DatabaseName = "";
                connectionInfo.UserID = "SYSDBA";
                connectionInfo.Password = "masterkey";
                foreach (Table table in reportDocument.Database.Tables)
                {
                    tableLogonInfo = table.LogOnInfo;
                    tableLogonInfo.ConnectionInfo = connectionInfo;
                    table.ApplyLogOnInfo(tableLogonInfo);
                }

                OdbcConnection conn = new OdbcConnection(GlobalVars.DataBase.conStr);
                OdbcCommand comm = new OdbcCommand("select * from fakturi where pk = ?", conn);
                comm.Parameters.AddWithValue("@pk", GlobalVars.KreditnoDebitno.faktPK);
                comm.Connection.Open();
                OdbcDataReader reader = comm.ExecuteReader();
                if (reader.Read())
                {
                    Convertirane conv = new Convertirane();
                    ParameterFields fields = new ParameterFields();
                    double stoinost = reader["stoinost"] == DBNull.Value ? 0 : (double)reader["stoinost"];
                    double suma = reader["suma_plashtane"] == DBNull.Value ? 0 : (double)reader["suma_plashtane"];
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
                    fields.Add(addParameter("dds", conv.doubleToMoney(suma - stoinost, 2)));
                    fields.Add(addParameter("suma", conv.doubleToMoney(suma, 2)));
                    fields.Add(addParameter("slovom", new slovom().moneySlovom(suma)));
                    reader.Close();

                    // The invoice the note credits: the last one on the same bill that is not a
                    // credit note itself.
                    comm.CommandText = "select first 1 nomer from fakturi where smetki_fk = ? and fakturi_vid_fk is distinct from 3 and is_del = 0 order by pk desc";
                    comm.Parameters.Clear();
                    comm.Parameters.AddWithValue("@smetki_fk", smetki);
                    fields.Add(addParameter("kym_faktura", Convert.ToString(comm.ExecuteScalar())));

                    crystalReportViewer1.SelectionFormula = "{fakturi.pk} = " + GlobalVars.KreditnoDebitno.faktPK + " and {prodajbi.pk} = " + GlobalVars.KreditnoDebitno.prodPK;
                    crystalReportViewer1.ParameterFieldInfo = fields;
                }
                else
                    reader.Close();
                comm.Connection.Close();

                crystalReportViewer1.LogOnInfo = tableLogonInfos;
                crystalReportViewer1.ReportSource = reportDocument;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
