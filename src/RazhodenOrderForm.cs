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
    /// Shows the cash voucher of the till operation GlobalVars.kasoviOperacii.operaciqPK with the
    /// details that RazhodenOrderInfForm gathered in GlobalVars.kasoviOperacii.
    /// </summary>
    public class RazhodenOrderForm : Form
    {
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;
        private ReportDocument reportDocument;
        private IContainer components = null;

        public RazhodenOrderForm()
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

        private void RazhodenOrderForm_Load(object sender, EventArgs e)
        {
            try
            {
                reportDocument.Load(AppDomain.CurrentDomain.BaseDirectory + "Reports\\kasov_order.rpt");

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
                OdbcCommand comm = new OdbcCommand("select a.reg_number, a.vid_deistvie, a.pari, v.iniciali, a.prichina, a.komentar " +
                    "from deistviq_kasi a left join valuti v on v.pk = a.valuti_fk where a.pk = ?", conn);
                comm.Parameters.AddWithValue("@pk", GlobalVars.kasoviOperacii.operaciqPK);
                comm.Connection.Open();
                OdbcDataReader reader = comm.ExecuteReader();
                if (reader.Read())
                {
                    ParameterFields fields = new ParameterFields();
                    // Income (3) and an opening balance (5) bring cash into the till; a move,
                    // an expense and a shortage take it out.
                    int vid = Convert.ToInt32(reader["vid_deistvie"]);
                    if (vid == 3 || vid == 5)
                        fields.Add(addParameter("vid_order", "Приходен касов ордер"));
                    else
                        fields.Add(addParameter("vid_order", "Разходен касов ордер"));
                    double suma = (double)reader["pari"];
                    fields.Add(addParameter("nomer", reader["reg_number"].ToString()));
                    fields.Add(addParameter("data", GlobalVars.kasoviOperacii.data));
                    fields.Add(addParameter("suma", new Convertirane().doubleToMoney(suma, 2)));
                    fields.Add(addParameter("valuta", reader["iniciali"].ToString()));
                    fields.Add(addParameter("slovom", new slovom().moneySlovom(suma)));
                    fields.Add(addParameter("prichina", reader["prichina"].ToString()));
                    fields.Add(addParameter("komentar", reader["komentar"].ToString()));
                    fields.Add(addParameter("firma", DataManip.SelectString("select first 1 ime from nasha_firma_info")));
                    fields.Add(addParameter("systavitel", GlobalVars.kasoviOperacii.systavitel));
                    fields.Add(addParameter("mqsto", GlobalVars.kasoviOperacii.mqsto));
                    fields.Add(addParameter("schetovoditel", GlobalVars.kasoviOperacii.schetovoditel));
                    fields.Add(addParameter("polychil", GlobalVars.kasoviOperacii.polychil));
                    crystalReportViewer1.SelectionFormula = "{deistviq_kasi.pk} = " + GlobalVars.kasoviOperacii.operaciqPK;
                    crystalReportViewer1.ParameterFieldInfo = fields;
                }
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
