using System;

namespace EvteLin
{
    /// <summary>
    /// A debit note (fakturi_vid_fk 4) on the sale in GlobalVars.KreditnoDebitno.prodPK, numbered
    /// in the invoice book; it is shown by ProdDebForm through GlobalVars.KreditnoDebitno.faktPK.
    /// </summary>
    public class ProdDebitnoInfForm : ProdFaktInfForm
    {
        public ProdDebitnoInfForm()
        {
            prodPK = GlobalVars.KreditnoDebitno.prodPK;
            prodajbi.Clear();
            prodajbi.Add(prodPK);
            vid = 4;
            otPK = 0;
            faktPK = 0;
            groupDok.Text = "Дебитно известие";
            Text = "Дебитно известие към продажба";
        }

        protected override void pokaji()
        {
            GlobalVars.KreditnoDebitno.faktPK = faktPK;
            ProdDebForm form = new ProdDebForm();
            form.Show();
        }
    }
}
