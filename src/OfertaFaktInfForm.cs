namespace EvteLin
{
    /// <summary>
    /// Details of the invoice for the offer in GlobalVars.OfertaFaktura.ofertaPK: the invoice form of
    /// a sale, read from the offer (its counterparty, employee, workplace and lines). The invoice goes
    /// on the offer's account, with its lines from oferti_list, and is shown by OfertaFaktForm.
    /// </summary>
    public class OfertaFaktInfForm : ProdFaktInfForm
    {
        public OfertaFaktInfForm()
        {
            prodPK = GlobalVars.OfertaFaktura.ofertaPK;
            prodajbi.Clear();
            prodajbi.Add(prodPK);
            otPK = 0;
            faktPK = 0;
            dokument = "oferti";
            dokSlujitel = "rabotnici_fk";
            dokRabMqsto = "rabotni_mesta_fk";
            dokRedove = "select pk, cena_otstypka, cena_otstypka_dds cena_dds_otstypka from oferti_list where is_del = 0 and oferti_fk = ? order by pk";
            Text = "Фактура към оферта";
        }

        /// <summary>Opens the printed invoice of the offer.</summary>
        protected override void pokaji()
        {
            OfertaFaktForm form = new OfertaFaktForm();
            form.Show();
        }
    }
}
