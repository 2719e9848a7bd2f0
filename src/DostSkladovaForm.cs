/*
 * Shows a Crystal Reports goods-receipt document for the delivery whose key is in
 * GlobalVars.DostStokova.dostavkaPK. On load the form opens the .rpt file and points each report
 * table at the configured database. It then reads the newest receipt row for the delivery's
 * account and turns these into report parameters: the receipt's own fields, the bank details, the
 * two responsible-person names, the payment method and the total in words. Parameters and record
 * selection are set only when such a receipt row exists, while the report source is attached
 * either way. Any exception is shown in an error message box.
 */
using System;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Data.Odbc;

namespace EvteLin
{
    public partial class DostSkladovaForm : Form
    {
        public DostSkladovaForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Wraps one name/value pair as a ParameterField holding a single discrete value. If
        /// building it throws, the error is shown and null is returned, and that null is what the
        /// caller then adds to its collection.
        /// </summary>
        private ParameterField addParameter(string name, string value)
        {
            try
            {
                ParameterField paramField = new ParameterField();
                ParameterDiscreteValue paramDisVal = new ParameterDiscreteValue();

                paramField.Name = name;
                paramDisVal.Value = value;
                paramField.CurrentValues.Add(paramDisVal);
                return paramField;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Garrimex ERP",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }

        private void DostSkladovaForm_Load(object sender, EventArgs e)
        {
            try
            {
                // The report file is resolved relative to the application's base directory, inside
                // its Reports folder.
                reportDocument.Load(AppDomain.CurrentDomain.BaseDirectory + "Reports\\dost_sklad_stok_razpiska.rpt");
                CrystalDecisions.Shared.TableLogOnInfos tableLogonInfos = new CrystalDecisions.Shared.TableLogOnInfos();
                CrystalDecisions.Shared.TableLogOnInfo tableLogonInfo = new CrystalDecisions.Shared.TableLogOnInfo();
                CrystalDecisions.Shared.ConnectionInfo connectionInfo = new CrystalDecisions.Shared.ConnectionInfo();
                connectionInfo.ServerName = "FENNEREL Soft";

                // With a host set, the database name takes the form host + ":" + dbPath. Otherwise
                // it is left empty.
                if (GlobalVars.DataBase.IPAddress != "")
                    connectionInfo.DatabaseName = GlobalVars.DataBase.IPAddress + ":" + GlobalVars.DataBase.dbPath;
                else
                    connectionInfo.DatabaseName = "";


                connectionInfo.UserID = "SYSDBA";
                connectionInfo.Password = "DB_PASSWORD";

                CrystalDecisions.CrystalReports.Engine.Tables tables = reportDocument.Database.Tables;
                // The same ConnectionInfo is applied to every table in the main report, so they
                // all log on with these credentials instead of those stored in the .rpt file.
                foreach (CrystalDecisions.CrystalReports.Engine.Table table in tables)
                {
                    tableLogonInfo = table.LogOnInfo;
                    tableLogonInfo.ConnectionInfo = connectionInfo;
                    table.ApplyLogOnInfo(tableLogonInfo);
                }

                OdbcConnection conn = new OdbcConnection(GlobalVars.DataBase.conStr);
                string sStr = "select * from stokovi_razpiski where smetki_fk = (select smetki_fk from dostavki where pk ='" + GlobalVars.DostStokova.dostavkaPK + "');";

                // Picks only the receipt with the highest pk among those sharing the delivery's
                // account (smetki_fk). The single ? placeholder is filled positionally by the
                // parameter added next.
                OdbcCommand command = new OdbcCommand("select first 1 * from stokovi_razpiski sr where smetki_fk = (select smetki_fk from dostavki where pk = ?) order by pk desc;", conn);
                command.Parameters.AddWithValue("pk", GlobalVars.DostStokova.dostavkaPK);
                // This one connection stays open for all three readers created from this command
                // and is closed after the if block.
                command.Connection.Open();

                OdbcDataReader reader = command.ExecuteReader();
                // When the delivery has no receipt, no parameters or selection formulas are set
                // and the report is shown without them.
                if (reader.Read())
                {

                    // Параметри за обособяване на НАШИЯ и Доставчикова фирма
                    ParameterFields paramFields = new ParameterFields();

                    // ToString() turns a NULL number into an empty string. The direct (string)
                    // casts below throw on a NULL column instead, which ends the load in the catch
                    // block.
                    string sFak = reader["nomer"].ToString();
                    paramFields.Add(addParameter("RazpiskaNomer", sFak));

                    paramFields.Add(addParameter("pol_ime", ((string)reader["pol_ime"])));
                    paramFields.Add(addParameter("pol_eik", ((string)reader["pol_bulstat"])));
                    paramFields.Add(addParameter("pol_dds", ((string)reader["pol_dds_nomer"])));
                    paramFields.Add(addParameter("pol_adres", ((string)reader["pol_adres"])));
                    paramFields.Add(addParameter("pol_grad", ((string)reader["pol_grad"])));
                    paramFields.Add(addParameter("izd_ime", ((string)reader["izd_ime"])));
                    paramFields.Add(addParameter("izd_eik", ((string)reader["izd_bulstat"])));
                    paramFields.Add(addParameter("izd_dds", ((string)reader["izd_dds_nomer"])));
                    paramFields.Add(addParameter("izd_adres", ((string)reader["izd_adres"])));
                    paramFields.Add(addParameter("izd_grad", ((string)reader["izd_grad"])));
                    paramFields.Add(addParameter("mqsto", ((string)reader["mqsto"])));
                    paramFields.Add(addParameter("priel", ((string)reader["priel"])));
                    paramFields.Add(addParameter("izdal", ((string)reader["predal"])));
                    // The mps parameter is always passed empty here.
                    paramFields.Add(addParameter("mps", ""));
                    paramFields.Add(addParameter("tovarit", ((string)reader["tovarit_fk"])));

                    // A linked invoice is shown as its number followed by " от дата: " and its
                    // date. Without a link the parameter is an empty string.
                    if (reader["fakturi_fk"] != DBNull.Value)
                    {
                        paramFields.Add(addParameter("faktura", DataManip.SelectString("select nomer||' от дата: '||data faktura from fakturi where pk = '" + ((Int64)reader["fakturi_fk"]) + "'")));
                    }
                    else
                        paramFields.Add(addParameter("faktura", ""));

                    // The payment method is filled only for a delivery marked platena = 1. An
                    // empty mps_fk maps to cash and "1" maps to bank transfer.
                    if (DataManip.SelectInt16("select p.platena from dostavki p where p.pk = '" + GlobalVars.DostStokova.dostavkaPK + "'") == 1)
                    {
                        switch (DataManip.SelectString("select first 1 sr.mps_fk from stokovi_razpiski sr, dostavki p, smetki s where p.smetki_fk = s.pk and sr.smetki_fk = s.pk and p.pk = '" + GlobalVars.DostStokova.dostavkaPK + "'"))
                        {
                            case "": paramFields.Add(addParameter("nachin_plashtane", "В брой"));
                                break;
                            case "1": paramFields.Add(addParameter("nachin_plashtane", "По банков път"));
                                break;
                        }
                    }
                    else
                        paramFields.Add(addParameter("nachin_plashtane", ""));

                    // The first reader must be closed before the same command can execute again
                    // below.
                    reader.Close();

                    // Параметри за банкова сметка

                    string mpsStr = DataManip.SelectString("select sr.mps_fk from dostavki p, stokovi_razpiski sr, smetki s where p.smetki_fk = s.pk and sr.smetki_fk = s.pk and p.pk = '" + GlobalVars.DostStokova.dostavkaPK + "'");
                    // An empty or NULL mps_fk becomes 0. The bank lookup is then run for pk '0',
                    // and when it returns no row the three bank parameters are left blank.
                    Int64 mpsPK = String.IsNullOrEmpty(mpsStr) ? 0 : Convert.ToInt64(mpsStr);

                    // Clears the earlier pk parameter so the bank query, which has no
                    // placeholders, runs without stale values.
                    command.Parameters.Clear();
                    command.CommandText = "select b.ime banka, s.iban smetka, b.bic from banki b, bankovi_smetki s where s.banki_fk = b.pk and s.pk = '" + mpsPK + "'";
                    reader = command.ExecuteReader();
                    if (reader.Read())
                    {
                        paramFields.Add(addParameter("banka", ((string)reader["banka"])));
                        paramFields.Add(addParameter("smetka", ((string)reader["smetka"])));
                        paramFields.Add(addParameter("BIC", ((string)reader["bic"])));
                    }
                    else
                    {
                        paramFields.Add(addParameter("banka", ""));
                        paramFields.Add(addParameter("smetka", ""));
                        paramFields.Add(addParameter("BIC", ""));
                    }

                    // Параметър МОЛ

                    command.CommandText = "select mk.ime kime, mn.ime nime from smetki s, dostavki p, stokovi_razpiski f, mol_kontr mk, mol_nashi mn where f.smetki_fk = s.pk and p.smetki_fk = s.pk and f.pol_mol_fk = mk.pk and f.izd_mol_fk = mn.pk and p.pk = ?";
                    // Re-adds the delivery key for the single ? in the responsible-person query.
                    // It is added before the previous reader is closed, which only changes the
                    // command and not the open result.
                    command.Parameters.AddWithValue("pk", GlobalVars.DostStokova.dostavkaPK);
                    reader.Close();
                    reader = command.ExecuteReader();
                    reader.Read();
                    paramFields.Add(addParameter("pol_mol", ((string)reader["kime"])));
                    paramFields.Add(addParameter("izd_mol", ((string)reader["nime"])));


                    // параметър словом
                    slovom slow = new slovom();
                    // The delivery's total including VAT (smetka_dds) is converted to words by
                    // slovom.moneySlovom for the "slovom" parameter.
                    double total = DataManip.SelectDouble("select p.smetka_dds from dostavki p where p.pk = '" + GlobalVars.DostStokova.dostavkaPK + "'");
                    paramFields.Add(addParameter("slovom", slow.moneySlovom(total)));

                    // Limits the main report to this delivery and to list rows whose is_del is 0.
                    crystalReportViewer1.SelectionFormula = "{dostavki.pk} = " + GlobalVars.DostStokova.dostavkaPK + " and {dostavki_list.is_del} = 0";
                    crystalReportViewer1.ParameterFieldInfo = paramFields;
                    
                    // The named subreport gets the same record filter, so its rows match the main
                    // report.
                    ReportDocument subReportDocument = reportDocument.Subreports["Danychna_Faktura_copy.rpt"];
                    subReportDocument.RecordSelectionFormula = "{dostavki.pk} = " + GlobalVars.DostStokova.dostavkaPK + " and {dostavki_list.is_del} = 0";
                }
                command.Connection.Close();
                // The per-table logon was already applied to the tables directly, so the
                // collection handed to the viewer here is empty.
                crystalReportViewer1.LogOnInfo = tableLogonInfos;
                crystalReportViewer1.ReportSource = reportDocument;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Garrimex ERP",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
