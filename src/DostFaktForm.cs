/*
 * Shows a supplier invoice as a Crystal report for the delivery whose key is in
 * GlobalVars.DostFaktura.dostPK. On load the report file is opened, each of its tables gets the
 * same logon info, and a series of ODBC queries on one command fills report parameters from the
 * invoice, the firm, bank account and responsible-person tables. The viewer is then limited to
 * that delivery by a selection formula. If no invoice row exists, the report is shown without
 * parameters or selection, and any error is reported in a message box.
 */
using System;
using System.Windows.Forms;
using CrystalDecisions.Shared;
using System.Data.Odbc;

namespace EvteLin
{
    public partial class DostFaktForm : Form
    {
        public DostFaktForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Wraps one string as the single current value of a named report parameter. On failure it
        /// shows the error and returns null, which the caller still adds to the collection.
        /// </summary>
        private ParameterField addParameter(string name, string value)
        {
            try
            {
                ParameterField paramField = new ParameterField();
                ParameterDiscreteValue paramDiscreteValue = new ParameterDiscreteValue();
                paramField.Name = name;
                paramDiscreteValue.Value = value;
                paramField.CurrentValues.Add(paramDiscreteValue);
                return paramField;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }

		private void DostFaktForm_Load(object sender, EventArgs e)
		{
            try
            {
                // The relative path is resolved against the process's current directory.
                reportDocument.Load("Reports\\Danychna_Faktura_Dost.rpt");

                TableLogOnInfos infos = new TableLogOnInfos();
                TableLogOnInfo info = new TableLogOnInfo();
                ConnectionInfo con = new ConnectionInfo();

                con.ServerName = "FENNEREL Soft";
                con.DatabaseName = "";
                con.UserID = "SYSDBA";
                con.Password = "<password>";

                // Logon details must be applied table by table; the report holds them per table,
                // not once for the whole report.
                foreach (CrystalDecisions.CrystalReports.Engine.Table tb in reportDocument.Database.Tables)
                {
                    info = tb.LogOnInfo;
                    info.ConnectionInfo = con;
                    tb.ApplyLogOnInfo(info);
                }

                OdbcConnection fakturi = new OdbcConnection(GlobalVars.DataBase.conStr);
                OdbcCommand com = new OdbcCommand("select * from fakturi where smetki_fk = (select smetki_fk from dostavki where pk = ?)", fakturi);
                // Every later query on this command has exactly one "?" for the delivery key, so
                // this one parameter is reused for all of them.
                com.Parameters.AddWithValue("pk", GlobalVars.DostFaktura.dostPK);

                com.Connection.Open();
                OdbcDataReader reader = com.ExecuteReader();
                if (reader.Read())
                {
                    string fNomer = "";
                    // Left-pads the invoice number with zeros to ten characters: "123" gets seven
                    // zeros and becomes "0000000123". Numbers of ten or more characters are used
                    // unchanged.
                    for (int i = 1; i <= 10 - reader["nomer"].ToString().Length; i++)
                    {
                        fNomer += "0";
                    }
                    fNomer += (string)reader["nomer"];
                    ParameterFields paramFields = new ParameterFields();
                    
                    paramFields.Add(addParameter("FakturaNomer", fNomer));
                    paramFields.Add(addParameter("pol_eik", (string)reader["pol_bulstat"]));
                    paramFields.Add(addParameter("pol_dds", (string)reader["pol_dds_nomer"]));
                    paramFields.Add(addParameter("pol_adres", (string)reader["pol_adres"]));
                    paramFields.Add(addParameter("pol_grad", (string)reader["pol_grad"]));
                    paramFields.Add(addParameter("izd_eik", (string)reader["izd_bulstat"]));
                    paramFields.Add(addParameter("izd_dds", (string)reader["izd_dds_nomer"]));
                    paramFields.Add(addParameter("izd_adres", (string)reader["izd_adres"]));
                    paramFields.Add(addParameter("izd_grad", (string)reader["izd_grad"]));
                    // A null or empty VAT basis is replaced by a fixed text saying that no VAT is
                    // charged.
                    if (reader["osnovanie_dds"] != DBNull.Value && (string)reader["osnovanie_dds"] != "")
                        paramFields.Add(addParameter("osn_nachislqvane_dds", (string)reader["osnovanie_dds"]));
                    else
                        paramFields.Add(addParameter("osn_nachislqvane_dds", "Не се начислява ДДС."));
                    paramFields.Add(addParameter("izd_grad", (string)reader["izd_grad"]));
                    paramFields.Add(addParameter("izdal", (string)reader["systavil"]));
                    paramFields.Add(addParameter("priel", (string)reader["priel"]));

                    // 1 maps to cash and 2 to bank transfer; any other value adds no
                    // payment-method parameter.
                    switch ((long)reader["nachini_plashtane_fk"])
                    {
                        case 1: paramFields.Add(addParameter("nachin_plashtane", "В брой")); break;
                        case 2: paramFields.Add(addParameter("nachin_plashtane", "По банков път")); break;
                    } 
                    // Each reader must be closed before the command runs again, because the
                    // connection allows only one open reader at a time.
                    reader.Close();
                    com.CommandText = "select f.priel, f.usloviq, fn.ime firma_ime, v2.init firma_vid "
                                       + "from smetki s, fakturi f, firmi fk, nasha_firma_info fn, kontragenti k, dostavki p, vidove_firmi v1, vidove_firmi v2 "
                                       + "where f.smetki_fk = s.pk and p.smetki_fk = s.pk and p.kontragenti_fk = k.pk "
                                       + "and fk.vidove_firmi_fk = v1.pk and fn.vidove_firmi_fk = v2.pk and fk.kontragenti_fk = k.pk "
                                       + "and p.pk = ?";
                    reader = com.ExecuteReader();
                    reader.Read();
                    // Sole traders ("ЕТ") get a Latin "ET" prefix before the quoted name; other
                    // firm types get the quoted name followed by the type, e.g. "Alfa" and "ООД"
                    // give "Alfa" ООД in quotes plus the type.
                    if ((string)reader["firma_vid"] == "ЕТ")
                    {
                        paramFields.Add(addParameter("pol_ime", "ET \"" + (string)reader["firma_ime"] + "\""));
                    }
                    else
                    {
                        paramFields.Add(addParameter("pol_ime", "\"" + (string)reader["firma_ime"] + "\" " + (string)reader["firma_vid"]));
                    }
                    paramFields.Add(addParameter("izd_ime", (string)reader["usloviq"]));
                    reader.Close();
                    com.CommandText = "select b.ime banka, bs.iban smetka "
                                    + "from bankovi_smetki bs, banki b, fakturi f, dostavki d, smetki s "
                                    + "where f.pol_bankovi_smetki_fk = bs.pk and bs.banki_fk = b.pk and f.smetki_fk = s.pk and d.smetki_fk = s.pk "
                                    + "and d.pk = ?";
                    reader = com.ExecuteReader();
                    // An invoice with no bank account still gets both parameters, as empty
                    // strings, so the report's parameter set stays complete.
                    if (reader.Read())
                    {
                        paramFields.Add(addParameter("banka", (string)reader["banka"]));
                        paramFields.Add(addParameter("smetka", (string)reader["smetka"]));
                    }
                    else
                    {
                        paramFields.Add(addParameter("banka", ""));
                        paramFields.Add(addParameter("smetka", ""));
                    }

                    com.CommandText = "select mk.ime kime, mn.ime nime "
                        + "from fakturi f, mol_kontr mk, mol_nashi mn, dostavki d, smetki s "
                        + "where f.pol_mol_fk = mk.pk and f.izd_mol_fk = mn.pk and f.smetki_fk = s.pk and d.smetki_fk = s.pk "
                        + "and d.pk = ?";
                    reader.Close();
                    reader = com.ExecuteReader();
                    // The read result is not checked; with no matching row the casts below throw
                    // and the catch shows the message.
                    reader.Read();
                    paramFields.Add(addParameter("pol_mol", (string)reader["kime"]));
                    paramFields.Add(addParameter("izd_mol", (string)reader["nime"]));
                    // Restricts the report's records to the current delivery key.
                    crystalReportViewer1.SelectionFormula = "{dostavki.pk} = " + GlobalVars.DostFaktura.dostPK;
                    crystalReportViewer1.ParameterFieldInfo = paramFields;
                }
                com.Connection.Close();
                crystalReportViewer1.LogOnInfo = infos;
                crystalReportViewer1.ReportSource = reportDocument;

            }
			catch (Exception xe)
            {
                MessageBox.Show(xe.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}
	}
}
