using System;
using System.Data.Odbc;

namespace EvteLin
{
    /// <summary>
    /// The invoice of the sale in GlobalVars.ProdFaktura.prodPK in another language: a copy of its
    /// Bulgarian invoice, with the same number, whose details are written again in the chosen
    /// language (fakturi.izd_dyrjava, by which ProdFaktTotalForm picks the layout). The copy is
    /// marked in fakturi_ezici.
    /// </summary>
    public class ProdFaktInfLanguageForm : ProdFaktInfForm
    {
        public ProdFaktInfLanguageForm()
        {
            faktPK = 0;
            labelEzik.Visible = true;
            comboEzik.Visible = true;
            comboEzik.SelectedIndex = 0;
            Text = "Фактура на чужд език към продажба";
        }

        protected override void zaredi()
        {
            com.CommandText = "select first 1 f.pk from fakturi f, prodajbi p where f.smetki_fk = p.smetki_fk and f.is_del = 0 " +
                "and f.fakturi_vid_fk = 1 and p.pk = ? order by f.pk";
            com.Parameters.Clear();
            com.Parameters.AddWithValue("@pk", prodPK);
            otPK = Convert.ToInt64(com.ExecuteScalar());
        }

        protected override void zapisana(bool nov)
        {
            if (nov)
            {
                long pk = DataManip.pkGen("fakturi_ezici");
                com.CommandText = "insert into fakturi_ezici (pk, is_del, reg_number, fakturi_fk) values (?, 0, ?, ?)";
                com.Parameters.Clear();
                com.Parameters.AddWithValue("@pk", pk);
                com.Parameters.AddWithValue("@reg", DataManip.ConvertPK.PkToReg(pk));
                com.Parameters.AddWithValue("@fakt", faktPK);
                com.ExecuteNonQuery();
            }
        }
    }
}
