/*
 * Shows one sales invoice in a Crystal Reports viewer. When the form loads, it reads the invoice's
 * issuer country to pick between two report files and applies a single set of database logon
 * details to every table in the report. It then queries the invoice, company, bank and contact
 * rows over one ODBC connection and turns their values into report parameters. This includes an
 * amount-in-words string built from the summed line totals. Any exception during loading is shown
 * in a message box, and the viewer is left without a report.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Data.Odbc;



namespace EvteLin
{
    /// <summary>
    /// Form whose whole client area is a report viewer. The report document it owns is created in
    /// InitializeComponent and released in Dispose.
    /// </summary>
    public class ProdFaktTotalForm : Form
    {
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;
        /// <summary>
        /// Created once per form, loaded from a file in the Load handler, and closed and disposed
        /// together with the form.
        /// </summary>
        private ReportDocument reportDocument;





        /// <summary>
        /// Only a disposing call releases the designer container and the report document. The
        /// report is closed before it is disposed, so its file and connections are released first.
        /// </summary>
        protected override void Dispose(bool disposing)
        {

            if (disposing && (components != null))
            {

                components.Dispose();

            }
            if (disposing && (reportDocument != null))
            {
                reportDocument.Close();
                reportDocument.Dispose();
            }

            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the docked viewer and the empty report document and hooks the Load handler. The
        /// viewer has no report source until the Load handler sets one.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EvteLin.ProdFaktTotalForm));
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
            // ProdFaktTotalForm
            // 

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.crystalReportViewer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ProdFaktTotalForm";
            this.Load += new EventHandler(ProdFaktTotalForm_Load);
            this.ResumeLayout(false);

        }

/// <summary>
/// Stays null here, so the null check in Dispose skips it.
/// </summary>
private IContainer components = null;

        public ProdFaktTotalForm() {
            InitializeComponent();
        }

        /// <summary>
        /// Wraps one string in a named parameter holding a single discrete value. If building it
        /// throws, the error is shown and null is returned, and callers add that null to their
        /// collection unchanged.
        /// </summary>
        private CrystalDecisions.Shared.ParameterField addParameter(string name, string value) {
            try {
                CrystalDecisions.Shared.ParameterField paramField = new CrystalDecisions.Shared.ParameterField();
                CrystalDecisions.Shared.ParameterDiscreteValue discreteValue = new CrystalDecisions.Shared.ParameterDiscreteValue();
                paramField.Name = name;
                discreteValue.Value = value;
                paramField.CurrentValues.Add(discreteValue);
                return paramField;

            }
            catch (Exception e) {

                MessageBox.Show(e.Message, "Екстрийм ERP", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return null;
            }
        }

        /// <summary>
        /// Every step below runs inside one try block, so the first failing query or cast ends the
        /// load and shows only the error message.
        /// </summary>
        private void ProdFaktTotalForm_Load(Object sender, EventArgs e) {

            try {
                // The issuer-country value of the invoice selects the English layout. Any other
                // value, including an empty result, falls through to the default invoice report.
                if (DataManip.SelectString("select f.izd_dyrjava from fakturi f, smetki s, prodajbi p where f.smetki_fk = s.pk and p.smetki_fk = s.pk and f.fakturi_vid_fk = '1' and f.pk = '" + GlobalVars.ProdFaktura.faktPK + "'") == "Английски") {
                    reportDocument.Load(AppDomain.CurrentDomain.BaseDirectory + "Reports\\Faktura_English.rpt");
                }
                else {
                    reportDocument.Load(AppDomain.CurrentDomain.BaseDirectory + "Reports\\faktura total.rpt");
                }

                TableLogOnInfos tableLogonInfos = new TableLogOnInfos();
                TableLogOnInfo tableLogonInfo = new TableLogOnInfo();
                ConnectionInfo connectionInfo = new ConnectionInfo();

                // ServerName is a fixed label. DatabaseName becomes "host:path" from the global
                // settings, or empty when no host is configured.
                connectionInfo.ServerName = "FENNEREL Soft";
                if (GlobalVars.DataBase.IPAddress != "")
                    connectionInfo.DatabaseName = GlobalVars.DataBase.IPAddress + ":" + GlobalVars.DataBase.dbPath;
                else
                    connectionInfo.DatabaseName = "";
                // The same user and password are pushed into every table of the loaded report by
                // the loop below.
                connectionInfo.UserID = "SYSDBA";
                connectionInfo.Password = "<db-password>";




                Tables tables = reportDocument.Database.Tables;
                // Each table's existing logon info is taken, given the shared connection details
                // and applied back, so tables keep their other settings.
                foreach (CrystalDecisions.CrystalReports.Engine.Table table in tables) {

                    tableLogonInfo = table.LogOnInfo;
                    tableLogonInfo.ConnectionInfo = connectionInfo;
                    table.ApplyLogOnInfo(tableLogonInfo);

                }





                #region Parametri




                OdbcConnection conn = new OdbcConnection(GlobalVars.DataBase.conStr);

                // The single "pk" parameter added here stays on the command. Every later query
                // text that ends in "f.pk = ?" reuses it for the same invoice.
                OdbcCommand comm = new OdbcCommand("select * from fakturi where pk = ?", conn);
                comm.Parameters.AddWithValue("pk", GlobalVars.ProdFaktura.faktPK);
                comm.Connection.Open();
                OdbcDataReader reader = comm.ExecuteReader();
                // No parameters or selection formulas are set when the invoice row is missing; the
                // report is still attached to the viewer below.
                if (reader.Read()) {

                    string nomer = reader["nomer"].ToString();
                    CrystalDecisions.Shared.ParameterFields fields = new ParameterFields();

                    
                    DateTime date = (DateTime)reader["data"];
                    // Formats as two-digit day, two-digit month and four-digit year separated by
                    // dots. The cast throws if the column is null or not a DateTime.
                    string data = date.ToString("dd.MM.yyyy");

                    
                    
                    fields.Add(addParameter("FakturaNomer", nomer));
                    fields.Add(addParameter("data", data));
                    fields.Add(addParameter("pol_eik", reader["pol_bulstat"].ToString()));
                    fields.Add(addParameter("pol_dds", reader["pol_dds_nomer"].ToString()));
                    fields.Add(addParameter("pol_adres", reader["pol_adres"].ToString()));
                    fields.Add(addParameter("pol_grad", reader["pol_grad"].ToString()));
                    fields.Add(addParameter("izd_eik", reader["izd_bulstat"].ToString()));
                    fields.Add(addParameter("izd_dds", reader["izd_dds_nomer"].ToString()));
                    fields.Add(addParameter("izd_adres", reader["izd_adres"].ToString()));
                    fields.Add(addParameter("izd_grad", reader["izd_grad"].ToString()));
                    fields.Add(addParameter("osn_nachislqvane_dds", reader["osnovanie_dds"].ToString()));
                    fields.Add(addParameter("izd_grad", reader["izd_grad"].ToString()));
                    fields.Add(addParameter("izdal", reader["systavil"].ToString()));
                    fields.Add(addParameter("priel", reader["priel"].ToString()));

                    // Only codes 1 and 2 add a payment-method parameter. Any other code leaves it
                    // out, and the column must hold a boxed long or the cast throws.
                    switch ((long)reader["nachini_plashtane_fk"]) {
                        case 1:  //В брой
                            fields.Add(addParameter("nachin_plashtane", "В брой"));
                            break;
                        case 2:  //По банков път
                            fields.Add(addParameter("nachin_plashtane", "По банков път"));
                            break;

                        default:
                            break;
                    }

                    reader.Close();

                    comm.CommandText = "select f.priel, f.usloviq, fn.ime firma_ime, v2.init firma_vid from smetki s, fakturi f, nasha_firma_info fn, kontragenti k, prodajbi p, vidove_firmi v2 where f.smetki_fk = s.pk and p.smetki_fk = s.pk and p.kontragenti_fk = k.pk and fn.vidove_firmi_fk = v2.pk and f.pk = ?";

                    reader = comm.ExecuteReader();
                    reader.Read();

                    // With that company kind, the name gets a leading Latin "ET" and quotes.
                    // Otherwise it is quoted and followed by the kind, e.g. name Alfa with kind X
                    // gives "Alfa" X.
                    if ((string)reader["firma_vid"] == "ЕТ") {

                        fields.Add(addParameter("izd_ime", "ET \"" + (string)reader["firma_ime"] + "\""));

                    }
                    else {

                        fields.Add(addParameter("izd_ime", "\"" + (string)reader["firma_ime"] + "\" " + (string)reader["firma_vid"]));

                    }

                    fields.Add(addParameter("pol_ime", (string)reader["usloviq"]));
                    
                    reader.Close();

                    comm.CommandText = "select b.ime banka, b.bic, bs.iban smetka from smetki s, prodajbi p, bankovi_smetki bs, banki b, fakturi f where f.smetki_fk = s.pk and p.smetki_fk = s.pk and f.pol_bankovi_smetki_fk = bs.pk and bs.banki_fk = b.pk and f.pk = ?";
                    reader = comm.ExecuteReader();
                    // Without a linked bank account, the three bank parameters are still added as
                    // empty strings so the report receives every parameter it declares.
                    if (reader.Read()) {
                        fields.Add(addParameter("banka", (string)reader["banka"]));
                        fields.Add(addParameter("smetka", (string)reader["smetka"]));
                        fields.Add(addParameter("BIC", (string)reader["BIC"]));
                    }
                    else {

                        fields.Add(addParameter("banka", ""));
                        fields.Add(addParameter("smetka", ""));
                        fields.Add(addParameter("BIC", ""));
                    }

                    comm.CommandText = "select mk.ime kime, mn.ime nime, p.\"DANYCHNA OSNOVA\" dds from smetki s, prodajbi p, fakturi f, mol_kontr mk, mol_nashi mn where f.smetki_fk = s.pk and p.smetki_fk = s.pk and f.pol_mol_fk = mk.pk and f.izd_mol_fk = mn.pk and f.pk = ?";

                    reader.Close();
                    reader = comm.ExecuteReader();
                    
                    // The read result is not checked, so the casts below assume the contact row
                    // exists and its columns are strings.
                    reader.Read();

                    fields.Add(addParameter("pol_mol", (string)reader["kime"]));
                    fields.Add(addParameter("izd_mol", (string)reader["nime"]));

                    





                    // Stays empty for the English report, which therefore gets an empty
                    // amount-in-words parameter.
                    string result = "";



                    if (DataManip.SelectString("select f.izd_dyrjava from fakturi f, smetki s, prodajbi p where f.smetki_fk = s.pk and p.smetki_fk = s.pk and f.fakturi_vid_fk = '1' and f.pk = '" + GlobalVars.ProdFaktura.faktPK + "'") == "Английски") {

                        

                    }
                    else {
                        slovom slovom = new slovom();
                        Convertirane convert = new Convertirane();
                        Double number = DataManip.SelectDouble("select sum(fl.cena_dds_to) from fakturi_list fl where fl.is_del = 0 and fl.fakturi_fk = '" + GlobalVars.ProdFaktura.faktPK + "'");
                        // Keeps the text after the first dot of the formatted total. For "1234.56"
                        // this gives "56"; if there is no dot, IndexOf returns -1 and the whole
                        // string is kept.
                        string nad = convert.doubleToMoney(number, 2).Substring(convert.doubleToMoney(number, 2).IndexOf(".") + 1);
                        // The whole part is the truncated absolute total, so 1234.56 passes 1234
                        // to slovomFunc, and the sign is dropped.
                        result = slovom.slovomFunc((double)Math.Truncate(Math.Abs(number))) + " лв. и " + nad + "ст.";
                        result = result.Replace("едно", "един");
                        // This turns every "две" into "два", so the next two replacements must
                        // come after it to restore "две хиляди" and "двеста".
                        result = result.Replace("две", "два");
                        result = result.Replace("два хиляди", "две хиляди");
                        result = result.Replace("дваста", "двеста");

                    }

                    fields.Add(addParameter("slovom", result));
                    // The tax-base column decides the rate shown: any positive value gives "20",
                    // and zero or negative gives "0".
                    if ((Double)reader["dds"] > 0) {
                        fields.Add(addParameter("dds_stavka", "20"));
                    }
                    else {
                        fields.Add(addParameter("dds_stavka", "0"));
                    }

                    // With faktPK 42 this yields "{fakturi.pk} = 42 and {fakturi_list.is_del} =
                    // 0", which limits the main report and, two lines down, the named subreport to
                    // that invoice's undeleted lines.
                    crystalReportViewer1.SelectionFormula = "{fakturi.pk} = " + GlobalVars.ProdFaktura.faktPK + " and {fakturi_list.is_del} = 0";
                    crystalReportViewer1.ParameterFieldInfo = fields;
                    reportDocument.Subreports["Danychna_Faktura_copy.rpt"].RecordSelectionFormula = "{fakturi.pk} = " + GlobalVars.ProdFaktura.faktPK + " and {fakturi_list.is_del} = 0";

                }
                // Runs only when nothing above has thrown, because the connection is closed inside
                // the try block.
                comm.Connection.Close();

                #endregion

                crystalReportViewer1.LogOnInfo = tableLogonInfos;
                crystalReportViewer1.ReportSource = reportDocument;
            }
            catch (Exception ex) {

                MessageBox.Show(ex.Message, "Екстрийм ERP", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

            }

        }

    }
}
