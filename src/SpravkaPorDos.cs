namespace EvteLin {
    /// <summary>
    /// How the orders made between two dates are fulfilled: each good of an order with the
    /// quantity ordered, the quantity that came in the deliveries made from the order
    /// (porychka_dostavki_link) and what is still to come.
    /// </summary>
    public class SpravkaPorDos : SpravkaPeriodForm {
        public SpravkaPorDos() : base("SpravkaPorDos", "Изпълнение на поръчки", "dataPorDos",
            "select x.pk, x.data, x.kontragent, x.stoka, x.porychano, x.dostaveno, x.porychano - x.dostaveno ostava from " +
            "(select p.pk, p.data, k.ime kontragent, s.ime stoka, sum(pf.kolichestvo) porychano, " +
            "coalesce((select sum(dl.kolichestvo) from porychka_dostavki_link l, dostavki d, dostavki_list dl where l.porychki_fk = p.pk and l.is_del = 0 " +
            "and d.pk = l.dostavki_fk and d.is_del = 0 and dl.dostavki_fk = d.pk and dl.stoki_fk = s.pk and dl.is_del = 0), 0) dostaveno " +
            "from porychki p, porychki_fk pf, kontragenti k, stoki s where pf.porychki_fk = p.pk and p.kontragenti_fk = k.pk and pf.stoki_fk = s.pk " +
            "and p.is_del = 0 and pf.is_del = 0 and p.data between ? and ? group by p.pk, p.data, k.ime, s.pk, s.ime) x order by x.pk, x.stoka",
            new[] { "Поръчка", "Дата", "Контрагент", "Стока", "Поръчано", "Доставено", "Остава" },
            new[] { 75, 70, 150, 150, 75, 75, 75 }) {
        }
    }
}
