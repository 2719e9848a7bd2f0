using System;

namespace EvteLin
{
    /// <summary>
    /// A stock receipt for the sale in GlobalVars.Skladova.prodPK: its parties, MOLs, bank
    /// account, waybill and the invoice it goes with are written to stokovi_razpiski under a
    /// number from the invoice book, and SertifikatStokiForm prints it (as a receipt with terms or
    /// as a handover protocol, by GlobalVars.stokovaRazpiska.stokova).
    /// </summary>
    public class SertifikatStokiInfForm : ProdFaktInfForm
    {
        public SertifikatStokiInfForm()
        {
            prodPK = GlobalVars.Skladova.prodPK;
            prodajbi.Clear();
            prodajbi.Add(prodPK);
            otPK = 0;
            faktPK = 0;
            labelNachin.Visible = false;
            comboNachin.Visible = false;
            labelOsnovanie.Visible = false;
            textOsnovanie.Visible = false;
            labelFaktura.Visible = true;
            comboFaktura.Visible = true;
            labelTovarit.Visible = true;
            textTovarit.Visible = true;
            labelIzdOt.Text = "Предал:";
            labelPolOt.Text = "Приел:";
            groupDok.Text = "Разписка";
            Text = "Складова разписка към продажба";
        }

        protected override void zaredi()
        {
            comboFaktura.Items.Add("");
            napylni(comboFaktura, "select distinct f.nomer from fakturi f, prodajbi p where f.smetki_fk = p.smetki_fk and f.is_del = 0 " +
                "and f.fakturi_vid_fk = 1 and p.pk = ? order by f.nomer", prodPK);
        }

        protected override void izdai()
        {
            con.ConnectionString = GlobalVars.DataBase.conStr;
            com.Connection = con;
            com.Connection.Open();
            long pk = DataManip.pkGen("stokovi_razpiski");
            // mps_fk holds the bank account's key, which SertifikatStokiForm reads back as a
            // number: "0" when no account is chosen.
            com.CommandText = "insert into stokovi_razpiski (pk, is_del, reg_number, nomer, data, smetki_fk, fakturi_fk, mps_fk, " +
                "izd_mol_fk, pol_mol_fk, izd_ime, izd_adres, izd_grad, izd_bulstat, izd_dds_nomer, pol_ime, pol_adres, pol_grad, " +
                "pol_bulstat, pol_dds_nomer, mqsto, predal, priel, tovarit_fk) values (?, 0, ?, ?, ?, (select smetki_fk from prodajbi where pk = ?), " +
                "(select first 1 f.pk from fakturi f, prodajbi p where f.smetki_fk = p.smetki_fk and f.is_del = 0 and f.nomer = ? and p.pk = ?), " +
                "?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";
            com.Parameters.Clear();
            com.Parameters.AddWithValue("@pk", pk);
            com.Parameters.AddWithValue("@reg", DataManip.ConvertPK.PkToReg(pk));
            com.Parameters.AddWithValue("@nomer", textFakNomer.Text);
            com.Parameters.AddWithValue("@data", dateTimePicker1.Value.Date);
            com.Parameters.AddWithValue("@prod", prodPK);
            com.Parameters.AddWithValue("@faktura", comboFaktura.Text);
            com.Parameters.AddWithValue("@prod2", prodPK);
            com.Parameters.AddWithValue("@mps", Convert.ToString(comboBanka.SelectedIndex < 0 ? 0 : bankaPK()));
            razpiskaStrani();
            com.Parameters.AddWithValue("@predal", textIzdOt.Text);
            com.Parameters.AddWithValue("@priel", textPolOt.Text);
            com.Parameters.AddWithValue("@tovarit", textTovarit.Text);
            com.ExecuteNonQuery();
            com.Connection.Close();

            SertifikatStokiForm form = new SertifikatStokiForm();
            form.Show();
        }
    }
}
