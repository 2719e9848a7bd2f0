using System;

namespace EvteLin
{
    /// <summary>
    /// One invoice for the sales listed in GlobalVars.ProdFaktura.prodNomera ("12, 15, 17"): the
    /// first sale gives the recipient, the number and the account the invoice is filed under, and
    /// the lines of all of them go to fakturi_list.
    /// </summary>
    public class ProdFaktInfTotalForm : ProdFaktInfForm
    {
        public ProdFaktInfTotalForm()
        {
            otPK = 0;
            faktPK = 0;
            prodajbi.Clear();
            foreach (string nomer in GlobalVars.ProdFaktura.prodNomera.Split(','))
                prodajbi.Add(Convert.ToInt64(nomer.Trim()));
            prodPK = prodajbi[0];
            Text = "Фактура към няколко продажби";
        }
    }
}
