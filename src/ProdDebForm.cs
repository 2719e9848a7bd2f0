/*
 * Shows a Crystal Reports invoice for one note on one sale. It loads the report file, then points
 * every table in it at a fixed connection. It reads the note's data over a separate ODBC
 * connection and passes that data to the viewer as parameters and a selection formula. All of the
 * work runs in ProdDebForm_Load when the form loads, and it reads
 * GlobalVars.KreditnoDebitno.prodPK and faktPK, so both must be set before the form is shown.
 * addParameter wraps each name and value in a single-valued ParameterField.
 */
using System;
using System.Windows.Forms;
using System.Data.Common;
using System.Data.Odbc;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace EvteLin
{
    /// <summary>
    /// Form that loads the invoice report, fills its parameters from the note (debit or credit)
    /// given by GlobalVars.KreditnoDebitno.faktPK on the sale GlobalVars.KreditnoDebitno.prodPK
    /// and shows it in the viewer.
    /// </summary>
    public class ProdDebForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Docked to fill the form; it receives its parameters, filter and ReportSource at the end
        /// of ProdDebForm_Load.
        /// </summary>
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;
        /// <summary>
        /// Created in InitializeComponent and owned by the form, which closes and disposes it in
        /// Dispose.
        /// </summary>
        private CrystalDecisions.CrystalReports.Engine.ReportDocument reportDocument;
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The report is closed before it is disposed, so the document loaded in
            // ProdDebForm_Load is released along with the form.
            if (disposing && (reportDocument != null))
            {
                reportDocument.Close();
                reportDocument.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        // <summary> 
        // Required method for Designer support - do not modify 
        // the contents of this method with the code editor.
        // </summary>
        private void InitializeComponent()
        {
        	System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProdDebForm));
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
        	this.crystalReportViewer1.Load += new System.EventHandler(this.crystalReportViewer1_Load);
        	// 
        	// ProdDebForm
        	// 
        	this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        	this.ClientSize = new System.Drawing.Size(784, 562);
        	this.Controls.Add(this.crystalReportViewer1);
        	this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        	this.Name = "ProdDebForm";
        	this.Load += new System.EventHandler(this.ProdDebForm_Load);
        	this.ResumeLayout(false);
        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Only the controls are built here; report data is read later in the Load event.
        /// </summary>
        public ProdDebForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        /// <summary>
        /// Builds a parameter that carries one discrete value, the given string. If building it
        /// throws, a message box is shown and null is returned to the caller.
        /// </summary>
        private CrystalDecisions.Shared.ParameterField addParameter(string name,string value)
        {
            try{
                CrystalDecisions.Shared.ParameterField param = new CrystalDecisions.Shared.ParameterField();
                CrystalDecisions.Shared.ParameterDiscreteValue value1 = new CrystalDecisions.Shared.ParameterDiscreteValue();

                param.Name = name;
                value1.Value = value;
                param.CurrentValues.Add(value1);

                return param;
            }catch(Exception Ex){
                MessageBox.Show(Ex.Message,"Екстрийм ERP",MessageBoxButtons.OK,MessageBoxIcon.Stop);
                return null;
            }
        }
        /// <summary>
        /// Runs once when the form loads. Any exception stops the remaining steps and is reported
        /// by the catch at the end.
        /// </summary>
        private void ProdDebForm_Load(object sender, System.EventArgs e)
        {
            try{
                // The path is relative, so it is resolved against the process's current directory.
                reportDocument.Load("Reports\\Danychna_Faktura.rpt");

                CrystalDecisions.Shared.TableLogOnInfos logonInfos = new CrystalDecisions.Shared.TableLogOnInfos();
                CrystalDecisions.Shared.TableLogOnInfo logonInfo = new CrystalDecisions.Shared.TableLogOnInfo();
                CrystalDecisions.Shared.ConnectionInfo ConnectionInfo = new ConnectionInfo();

                ConnectionInfo.ServerName = "FENNEREL Soft";
                ConnectionInfo.DatabaseName = "";
                ConnectionInfo.UserID = "SYSDBA";
                ConnectionInfo.Password = "<db-password>";

                CrystalDecisions.CrystalReports.Engine.Tables tables = reportDocument.Database.Tables;

                // Each table keeps its own LogOnInfo with only the ConnectionInfo replaced, so the
                // report fetches its data through these settings and not through the ODBC
                // connection string.
                foreach(CrystalDecisions.CrystalReports.Engine.Table table in tables)
                {
                    logonInfo = table.LogOnInfo;
                    logonInfo.ConnectionInfo = ConnectionInfo;
                    table.ApplyLogOnInfo(logonInfo);
                }

                // This connection only supplies parameter values; both commands below share it.
                OdbcConnection odbcCon = new OdbcConnection(GlobalVars.DataBase.conStr);
                string prodPK = Convert.ToString(GlobalVars.KreditnoDebitno.prodPK);

                // Finds the invoices of kind '2' on the same account as the sale. Only the first
                // row is used, at the avans_text step.
                OdbcCommand odbcCom = new OdbcCommand("select * from fakturi where smetki_fk = (select smetki_fk from prodajbi where pk = ?) and fakturi_vid_fk = '2'",odbcCon);
                // OdbcCommand binds parameters by position, so the name given here is not matched
                // to the ? placeholder.
                odbcCom.Parameters.AddWithValue("pk", prodPK);
                odbcCon.Open();
                OdbcDataReader odbcReader = odbcCom.ExecuteReader();

                // The note being printed is the sale's row GlobalVars.KreditnoDebitno.faktPK; if no
                // such row exists no parameters or selection formula are set and the report is
                // shown bare.
                OdbcCommand odbcCom2 = new OdbcCommand("select * from fakturi where smetki_fk = (select smetki_fk from prodajbi where pk = ?) and pk = ?",odbcCon);
                odbcCom2.Parameters.AddWithValue("pk", prodPK);
                // The second placeholder takes the note key as it is, without conversion.
                odbcCom2.Parameters.AddWithValue("fakt", GlobalVars.KreditnoDebitno.faktPK);
                OdbcDataReader odbcReader2 = odbcCom2.ExecuteReader();

                if(odbcReader2.Read()){
                	// The number goes through ToString, so a null becomes an empty string. The
                	// other columns are cast to string, so a null in any of them throws and ends
                	// the load in the catch below.
                	string closeNomer = odbcReader2["nomer"].ToString();

                    CrystalDecisions.Shared.ParameterFields paramFields = new CrystalDecisions.Shared.ParameterFields();

                    paramFields.Add(addParameter("FakturaNomer",closeNomer));
                    paramFields.Add(addParameter("pol_eik",(string)odbcReader2["pol_bulstat"]));
                    paramFields.Add(addParameter("pol_dds",(string)odbcReader2["pol_dds_nomer"]));
                    paramFields.Add(addParameter("pol_adres",(string)odbcReader2["pol_adres"]));
                    paramFields.Add(addParameter("pol_grad",(string)odbcReader2["pol_grad"]));
                    paramFields.Add(addParameter("izd_eik",(string)odbcReader2["izd_bulstat"]));
                    paramFields.Add(addParameter("izd_dds",(string)odbcReader2["izd_dds_nomer"]));
                    paramFields.Add(addParameter("izd_adres",(string)odbcReader2["izd_adres"]));
                    paramFields.Add(addParameter("izd_grad",(string)odbcReader2["izd_grad"]));
                    // The DBNull test runs first, so the cast only happens on a real value; both
                    // null and empty fall back to a fixed text.
                    if(odbcReader2["osnovanie_dds"]!=System.DBNull.Value && (string)odbcReader2["osnovanie_dds"]!="")
                        paramFields.Add(addParameter("osn_nachislqvane_dds",(string)odbcReader2["osnovanie_dds"]));
                    else
                        paramFields.Add(addParameter("osn_nachislqvane_dds","Не се начислява ДДС."));
                    paramFields.Add(addParameter("izd_grad",(string)odbcReader2["izd_grad"]));
                    paramFields.Add(addParameter("izdal",(string)odbcReader2["systavil"]));
                    paramFields.Add(addParameter("priel",(string)odbcReader2["priel"]));

                    // This adds the text only when the sale's account has at least one invoice of
                    // kind '2'.
                    if(odbcReader.Read()){
                        paramFields.Add(addParameter("avans_text","Авансово плащане по фактура номер: " + (string)odbcReader["nomer"]));
                    }

                    paramFields.Add(addParameter("",(string)odbcReader2["priel"]));

                    // The column is cast to long. Values 1 and 2 each pick a fixed text, and any
                    // other value adds no nachin_plashtane parameter.
                    switch((long)odbcReader2["nachini_plashtane_fk"]){
                        case 1:
                            paramFields.Add(addParameter("nachin_plashtane","В брой"));
                            break;
                        case 2:
                            paramFields.Add(addParameter("nachin_plashtane","По банков път"));
                            break;
                    }
                    // The reader must be closed before the command text can change and the command
                    // run again; the command keeps its sale and note parameters, so the new query's
                    // two placeholders reuse them.
                    odbcReader2.Close();
                    // The names are built with the || operator and a space between the parts. For
                    // example, ime "Alpha" and init "Ltd" give "Alpha Ltd".
                    odbcCom2.CommandText = "select f.priel, fk.ime||' '||v1.init pol_ime, fn.ime||' '||v2.init izd_ime from smetki s, fakturi f, firmi fk, nasha_firma_info fn, kontragenti k, prodajbi p, vidove_firmi v1, vidove_firmi v2 where f.smetki_fk = s.pk and p.smetki_fk = s.pk and p.kontragenti_fk = k.pk and fk.vidove_firmi_fk = v1.pk and fn.vidove_firmi_fk = v2.pk and fk.kontragenti_fk = k.pk and p.pk = ? and f.pk = ?";
                    odbcReader2 = odbcCom2.ExecuteReader();
                    // The result of Read is not tested; if no row matches, reading a column throws
                    // and the outer catch takes over.
                    odbcReader2.Read();

                    // An empty or null company name falls back to the priel column from this same
                    // row.
                    if(odbcReader2["pol_ime"]!=System.DBNull.Value && (string)odbcReader2["pol_ime"]!=""){
                        paramFields.Add(addParameter("pol_ime",(string)odbcReader2["pol_ime"]));
                    }else{
                        paramFields.Add(addParameter("pol_ime",(string)odbcReader2["priel"]));
                    }

                    paramFields.Add(addParameter("izd_ime",(string)odbcReader2["izd_ime"]));
                    odbcReader2.Close();

                    odbcCom2.CommandText = "select b.ime banka, bs.iban smetka, s.valuti_fk valuta from smetki s, prodajbi p, bankovi_smetki bs, banki b, fakturi f where f.smetki_fk = s.pk and p.smetki_fk = s.pk and f.pol_bankovi_smetki_fk = bs.pk and bs.banki_fk = b.pk and p.pk = ? and f.pk = ?";
                    odbcReader2 = odbcCom2.ExecuteReader();

                    // With no bank account on the note, banka and smetka are set to empty strings
                    // and avans_valuta is not set.
                    if(odbcReader2.Read()){
                        paramFields.Add(addParameter("banka",(string)odbcReader2["banka"]));
                        paramFields.Add(addParameter("smetka",(string)odbcReader2["smetka"]));
                        paramFields.Add(addParameter("avans_valuta",(string)odbcReader2["valuta"]));
                    }else{
                        paramFields.Add(addParameter("banka",""));
                        paramFields.Add(addParameter("smetka",""));
                    }

                    // Changing the text while the reader is still open is allowed here because the
                    // command is only run again after the reader is closed on the next line.
                    odbcCom2.CommandText = "select f.nomer faktura, mk.ime kime, mn.ime nime from smetki s, prodajbi p, fakturi f, mol_kontr mk, mol_nashi mn where f.smetki_fk = s.pk and p.smetki_fk = s.pk and f.pol_mol_fk = mk.pk and f.izd_mol_fk = mn.pk and p.pk = ? and f.pk = ?";
                    odbcReader2.Close();
                    odbcReader2 = odbcCom2.ExecuteReader();
                    odbcReader2.Read();

                    paramFields.Add(addParameter("pol_mol",(string)odbcReader2["kime"]));
                    paramFields.Add(addParameter("izd_mol",(string)odbcReader2["nime"]));

                    // The filter ties the report to both the sale and the note's key, so both must
                    // match rows in the report's own tables.
                    crystalReportViewer1.SelectionFormula= "{prodajbi.pk} = " + GlobalVars.KreditnoDebitno.prodPK + " and {fakturi.pk} = " + GlobalVars.KreditnoDebitno.faktPK;
                    crystalReportViewer1.ParameterFieldInfo = paramFields;
                
                }

                // odbcCom2.Connection is odbcCon, so this closes the one connection that both
                // commands use. It is skipped if an earlier step throws.
                odbcCom2.Connection.Close();

                crystalReportViewer1.LogOnInfo = logonInfos;
                // The report source is assigned only after every step above has succeeded; an
                // exception leaves the viewer empty.
                crystalReportViewer1.ReportSource= reportDocument;
            }
            catch(Exception Ex)
            {
                // The form stays open after the message, with no report loaded.
                MessageBox.Show(Ex.Message,"Екстрийм ERP",MessageBoxButtons.OK,MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Attached to the viewer's Load event in InitializeComponent; it does nothing.
        /// </summary>
        private void crystalReportViewer1_Load(object sender, System.EventArgs e)
        {

        }

        private void ProdDebForm_Load_1(object sender, System.EventArgs e)
        {

        }
    }
}
