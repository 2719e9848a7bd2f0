namespace EvteLin
{
    /// <summary>
    /// The delivery prices of the good in GlobalVars.zamenki.stoka, the latest delivery first:
    /// ShowPricesForm with the delivery lines (dostavki_list) for its query.
    /// </summary>
    public class PosDostCeniForm : ShowPricesForm
    {
        public PosDostCeniForm()
        {
            zaqvka = "select d.data, k.ime, l.kolichestvo, me.iniciali, l.ed_cena, l.ed_cena_dds, v.iniciali valuta, d.pk " +
                "from dostavki_list l join dostavki d on d.pk = l.dostavki_fk left join kontragenti k on k.pk = d.kontragenti_fk " +
                "left join stoki_merni_ed sm on sm.pk = l.stoki_merni_ed_fk left join merni_edinici me on me.pk = sm.merni_edinici_fk " +
                "left join valuti v on v.pk = l.valuti_fk where l.stoki_fk = ? and l.is_del = 0 and d.is_del = 0 " +
                "order by d.data desc, d.\"TIME\" desc, l.pk desc";
            koloni = new string[] { "Дата", "Доставчик", "Кол.", "Мерна ед.", "Ед. цена без ДДС", "Ед. цена с ДДС", "Валута", "Доставка" };
            zaglavie = "Последни доставни цени на ";
            Name = "PosDostCeniForm";
        }
    }
}
