using System;

namespace EvteLin
{
    /// <summary>
    /// A stock receipt for the delivery in GlobalVars.DostStokova.dostavkaPK: the supplier (whose
    /// MOL is one of mol_kontr), our company (MOL of mol_nashi), who handed the goods over and who
    /// took them, and the waybill are written to stokovi_razpiski under a number from the invoice
    /// book, and DostSkladovaForm prints it.
    /// </summary>
    public class DostSkladovaInfForm : ProdFaktInfForm
    {
        public DostSkladovaInfForm()
        {
            prodPK = GlobalVars.DostStokova.dostavkaPK;
            prodajbi.Clear();
            dokument = "dostavki";
            dokSlujitel = "rabotnici_fk";
            dokRabMqsto = "rabotni_mesta_fk";
            otPK = 0;
            faktPK = 0;
            labelNachin.Visible = false;
            comboNachin.Visible = false;
            labelOsnovanie.Visible = false;
            textOsnovanie.Visible = false;
            labelTovarit.Visible = true;
            textTovarit.Visible = true;
            groupPol.Text = "Доставчик";
            groupIzd.Text = "Получател";
            labelPolOt.Text = "Предал:";
            labelIzdOt.Text = "Приел:";
            groupDok.Text = "Разписка";
            Text = "Складова разписка към доставка";
        }

        protected override void izdai()
        {
            con.ConnectionString = GlobalVars.DataBase.conStr;
            com.Connection = con;
            com.Connection.Open();
            long pk = DataManip.pkGen("stokovi_razpiski");
            // DostSkladovaForm joins pol_mol_fk to mol_kontr and izd_mol_fk to mol_nashi, and reads
            // mps_fk back as a number: "0" when no account is chosen.
            com.CommandText = "insert into stokovi_razpiski (pk, is_del, reg_number, nomer, data, smetki_fk, mps_fk, " +
                "izd_mol_fk, pol_mol_fk, izd_ime, izd_adres, izd_grad, izd_bulstat, izd_dds_nomer, pol_ime, pol_adres, pol_grad, " +
                "pol_bulstat, pol_dds_nomer, mqsto, predal, priel, tovarit_fk) values (?, 0, ?, ?, ?, (select smetki_fk from dostavki where pk = ?), " +
                "?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";
            com.Parameters.Clear();
            com.Parameters.AddWithValue("@pk", pk);
            com.Parameters.AddWithValue("@reg", DataManip.ConvertPK.PkToReg(pk));
            com.Parameters.AddWithValue("@nomer", textFakNomer.Text);
            com.Parameters.AddWithValue("@data", dateTimePicker1.Value.Date);
            com.Parameters.AddWithValue("@dost", prodPK);
            com.Parameters.AddWithValue("@mps", Convert.ToString(comboBanka.SelectedIndex < 0 ? 0 : bankaPK()));
            razpiskaStrani();
            com.Parameters.AddWithValue("@predal", textPolOt.Text);
            com.Parameters.AddWithValue("@priel", textIzdOt.Text);
            com.Parameters.AddWithValue("@tovarit", textTovarit.Text);
            com.ExecuteNonQuery();
            com.Connection.Close();

            DostSkladovaForm form = new DostSkladovaForm();
            form.Show();
        }
    }
}
