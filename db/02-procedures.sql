/*
  EvteLin ERP - procedures the code calls (execute procedure ... / select * from ...).
  Each one follows what its callers send and read; see the comment above each.
*/

create exception e_nqma_tablica 'gen_pk: no such table';
create exception e_nqma_kurs 'No exchange rate between the two currencies';

set term ^ ;

/* ------------------------------------------------------------------ keys */

/* DataManip.pkGen: execute procedure gen_pk('table') -> the next key of that table: one past
   the largest key it holds. DataManip.regGen asks gen_pk again for the registration number
   ("0R<key>"), before the row is written, so both give the same key and RegToPK(reg) = pk.
   With replication on, keys run from client_number * 10^12 (ConvertPK). */
create or alter procedure gen_pk (tablica varchar(63))
returns (pk bigint)
as
declare variable ime varchar(63);
declare variable klient bigint = 0;
declare variable baza bigint;
begin
  ime = upper(trim(tablica));
  if (not exists(select 1 from rdb$relations where rdb$relation_name = :ime)) then
    exception e_nqma_tablica 'gen_pk: no table ' || coalesce(:tablica, 'null');
  select coalesce(client_number, 0) from rep$system_info where pk = 1 and replicated <> 0
    into :klient;
  baza = coalesce(klient, 0) * 1000000000000;
  execute statement 'select coalesce(max(pk), ' || baza || ') + 1 from ' || ime ||
                    ' where pk >= ' || baza || ' and pk < ' || (baza + 1000000000000) into :pk;
end^

/* KonsignaciqInfForm.cs:552: EXECUTE PROCEDURE GEN_FAK_NOMER(rab_mesta_fk) -> the next
   invoice number. A workplace with an invoice book (fakturi_kochani) numbers from the
   book's start_nomer up to the next book's start; without a book, numbers continue
   after the largest invoice number. */
create or alter procedure gen_fak_nomer (rab_mesta_fk bigint)
returns (nomer bigint)
as
declare variable ot bigint;
declare variable do_ bigint;
declare variable maks bigint;
begin
  ot = null;
  select first 1 start_nomer from fakturi_kochani
   where rab_mesta_fk = :rab_mesta_fk and is_del = 0
   order by start_nomer desc
    into :ot;
  if (ot is null) then
  begin
    select max(cast(nomer as bigint)) from fakturi
     where nomer similar to '[0-9]+' and char_length(nomer) <= 18
      into :maks;
    nomer = coalesce(maks, 0) + 1;
  end
  else
  begin
    select min(start_nomer) from fakturi_kochani
     where is_del = 0 and start_nomer > :ot
      into :do_;
    select max(cast(nomer as bigint)) from fakturi
     where nomer similar to '[0-9]+' and char_length(nomer) <= 18
       and cast(nomer as bigint) >= :ot
       and (:do_ is null or cast(nomer as bigint) < :do_)
      into :maks;
    nomer = coalesce(maks + 1, ot);
  end
end^

/* ------------------------------------------------------------------ money */

/* Converts a sum between currencies with valutni_kursove: a row pyrva -> vtora
   multiplies by kurs_prodava, a row vtora -> pyrva divides (as OfertaForm.izchisliCeni
   does). The rate of the latest date not after :data is used, else the earliest later
   one. */
create or alter procedure konvertirai (suma double precision, ot_valuti_fk bigint,
                                       kym_valuti_fk bigint, data date)
returns (rezultat double precision)
as
declare variable kurs double precision;
declare variable obraten smallint;
begin
  if (suma is null) then
  begin
    rezultat = null;
    exit;
  end
  if (ot_valuti_fk is not distinct from kym_valuti_fk) then
  begin
    rezultat = suma;
    exit;
  end
  kurs = null;
  select first 1 k, o from (
      select kurs_prodava k, 0 o, data d from valutni_kursove
       where is_del = 0 and pyrva_valuti_fk = :ot_valuti_fk and vtora_valuti_fk = :kym_valuti_fk
         and kurs_prodava <> 0
      union all
      select kurs_prodava, 1, data from valutni_kursove
       where is_del = 0 and pyrva_valuti_fk = :kym_valuti_fk and vtora_valuti_fk = :ot_valuti_fk
         and kurs_prodava <> 0)
   order by iif(d <= coalesce(:data, current_date), 0, 1),
            iif(d <= coalesce(:data, current_date), dateadd(0 day to d), null) desc nulls last,
            d
    into :kurs, :obraten;
  if (kurs is null) then
    exception e_nqma_kurs 'No exchange rate between currencies ' || ot_valuti_fk || ' and ' || kym_valuti_fk;
  if (obraten = 0) then rezultat = suma * kurs;
  else rezultat = suma / kurs;
end^

/* execute procedure sel_sum_plashtaniq(smetki_fk, valuti_fk, data): what has been paid
   against the bill (payments not deleted) and what is left of it, both in the currency
   asked for, at the rates of :data. Read by name: sum_plashtaniq, ostatyk. */
create or alter procedure sel_sum_plashtaniq (smetki_fk bigint, valuti_fk bigint, data date)
returns (sum_plashtaniq double precision, ostatyk double precision)
as
declare variable suma double precision;
declare variable val bigint;
declare variable tmp double precision;
begin
  sum_plashtaniq = 0;
  for select suma, valuti_fk from plashtaniq
       where smetki_fk = :smetki_fk and is_del = 0 and suma is not null
        into :suma, :val do
  begin
    execute procedure konvertirai(:suma, coalesce(:val, :valuti_fk), :valuti_fk, :data)
      returning_values :tmp;
    sum_plashtaniq = sum_plashtaniq + tmp;
  end
  suma = null;
  val = null;
  select smetki_za_plashtane, valuti_fk from smetki where pk = :smetki_fk into :suma, :val;
  execute procedure konvertirai(coalesce(:suma, 0), coalesce(:val, :valuti_fk), :valuti_fk, :data)
    returning_values :tmp;
  ostatyk = tmp - sum_plashtaniq;
end^

/* ------------------------------------------------------------------ stock */

/* execute procedure gen_nalichnosti(data, stoki_fk, skladove_fk, stoki_merni_ed_fk):
   the quantity of a good, in the unit stoki_merni_ed_fk, in a warehouse (null: all
   warehouses) at the end of :data:
     + deliveries (dostavki_list)           - sales (prodajbi_list)
     + goods customers returned (reklamacii_prod_list)
     - goods returned to suppliers (reklamacii_dost_list)
     - write-offs (brak_list)
     + corrections of stocktakes (revizii_list with korigirani = 1: prebroeni - izchisleni)
     + corrections of serial stocktakes (revizii_serial_list, the same way)
   Lines and documents with is_del = 1 do not count. */
create or alter procedure gen_nalichnosti (data date, stoki_fk bigint, skladove_fk bigint,
                                           stoki_merni_ed_fk bigint)
returns (kolichestvo double precision)
as
declare variable q double precision;
begin
  kolichestvo = 0;
  if (not exists(select 1 from stoki_merni_ed
                  where pk = :stoki_merni_ed_fk and stoki_fk = :stoki_fk)) then
    exit;
  data = coalesce(data, current_date);

  select sum(l.kolichestvo) from dostavki_list l join dostavki d on d.pk = l.dostavki_fk
   where l.is_del = 0 and d.is_del = 0 and l.stoki_merni_ed_fk = :stoki_merni_ed_fk
     and (:skladove_fk is null or l.skladove_fk = :skladove_fk) and d.data <= :data
    into :q;
  kolichestvo = kolichestvo + coalesce(q, 0);

  select sum(l.kolichestvo) from prodajbi_list l join prodajbi p on p.pk = l.prodajbi_fk
   where l.is_del = 0 and p.is_del = 0 and l.stoki_merni_ed_fk = :stoki_merni_ed_fk
     and (:skladove_fk is null or l.skladove_fk = :skladove_fk) and p.data <= :data
    into :q;
  kolichestvo = kolichestvo - coalesce(q, 0);

  select sum(l.kolichestvo) from reklamacii_prod_list l
         join reklamacii_prod r on r.pk = l.reklamacii_prod_fk
   where l.is_del = 0 and r.is_del = 0 and l.stoki_merni_ed_fk = :stoki_merni_ed_fk
     and (:skladove_fk is null or l.skladove_fk = :skladove_fk) and r.data <= :data
    into :q;
  kolichestvo = kolichestvo + coalesce(q, 0);

  select sum(l.kolichestvo) from reklamacii_dost_list l
         join reklamacii_dost r on r.pk = l.reklamacii_dost_fk
   where l.is_del = 0 and r.is_del = 0 and l.stoki_merni_ed_fk = :stoki_merni_ed_fk
     and (:skladove_fk is null or l.skladove_fk = :skladove_fk) and r.data <= :data
    into :q;
  kolichestvo = kolichestvo - coalesce(q, 0);

  select sum(l.kolichestvo) from brak_list l join brak b on b.pk = l.brak_fk
   where l.is_del = 0 and b.is_del = 0 and l.stoki_merni_ed_fk = :stoki_merni_ed_fk
     and (:skladove_fk is null or coalesce(l.skladove_fk, b.skladove_fk) = :skladove_fk)
     and b.data <= :data
    into :q;
  kolichestvo = kolichestvo - coalesce(q, 0);

  select sum(coalesce(l.prebroeni, 0) - coalesce(l.izchisleni, 0))
    from revizii_list l join revizii r on r.pk = l.revizii_fk
   where l.is_del = 0 and r.is_del = 0 and l.korigirani = 1
     and l.stoki_merni_ed_fk = :stoki_merni_ed_fk
     and (:skladove_fk is null or r.skladove_fk = :skladove_fk) and r.data <= :data
    into :q;
  kolichestvo = kolichestvo + coalesce(q, 0);

  select sum(coalesce(l.prebroeni, 0) - coalesce(l.izchisleni, 0))
    from revizii_serial_list l join revizii_serial r on r.pk = l.revizii_serial_fk
   where l.is_del = 0 and r.is_del = 0 and l.korigirani = 1
     and l.stoki_merni_ed_fk = :stoki_merni_ed_fk
     and (:skladove_fk is null or r.skladove_fk = :skladove_fk) and r.data <= :data
    into :q;
  kolichestvo = kolichestvo + coalesce(q, 0);
end^

/* execute procedure gen_serial_kol(data, stoki_fk, skladove_fk, stoki_merni_ed_fk, serien_nomer):
   the same count as gen_nalichnosti for one batch (serien_nomer): deliveries, sales,
   returns both ways and corrected serial stocktakes (revizii_serial_list). */
create or alter procedure gen_serial_kol (data date, stoki_fk bigint, skladove_fk bigint,
                                          stoki_merni_ed_fk bigint, serien_nomer varchar(100))
returns (kolichestvo double precision)
as
declare variable q double precision;
begin
  kolichestvo = 0;
  if (not exists(select 1 from stoki_merni_ed
                  where pk = :stoki_merni_ed_fk and stoki_fk = :stoki_fk)) then
    exit;
  data = coalesce(data, current_date);

  select sum(l.kolichestvo) from dostavki_list l join dostavki d on d.pk = l.dostavki_fk
   where l.is_del = 0 and d.is_del = 0 and l.stoki_merni_ed_fk = :stoki_merni_ed_fk
     and l.serien_nomer = :serien_nomer
     and (:skladove_fk is null or l.skladove_fk = :skladove_fk) and d.data <= :data
    into :q;
  kolichestvo = kolichestvo + coalesce(q, 0);

  select sum(l.kolichestvo) from prodajbi_list l join prodajbi p on p.pk = l.prodajbi_fk
   where l.is_del = 0 and p.is_del = 0 and l.stoki_merni_ed_fk = :stoki_merni_ed_fk
     and l.serien_nomer = :serien_nomer
     and (:skladove_fk is null or l.skladove_fk = :skladove_fk) and p.data <= :data
    into :q;
  kolichestvo = kolichestvo - coalesce(q, 0);

  select sum(l.kolichestvo) from reklamacii_prod_list l
         join reklamacii_prod r on r.pk = l.reklamacii_prod_fk
   where l.is_del = 0 and r.is_del = 0 and l.stoki_merni_ed_fk = :stoki_merni_ed_fk
     and l.serien_nomer = :serien_nomer
     and (:skladove_fk is null or l.skladove_fk = :skladove_fk) and r.data <= :data
    into :q;
  kolichestvo = kolichestvo + coalesce(q, 0);

  select sum(l.kolichestvo) from reklamacii_dost_list l
         join reklamacii_dost r on r.pk = l.reklamacii_dost_fk
   where l.is_del = 0 and r.is_del = 0 and l.stoki_merni_ed_fk = :stoki_merni_ed_fk
     and l.serien_nomer = :serien_nomer
     and (:skladove_fk is null or l.skladove_fk = :skladove_fk) and r.data <= :data
    into :q;
  kolichestvo = kolichestvo - coalesce(q, 0);

  select sum(coalesce(l.prebroeni, 0) - coalesce(l.izchisleni, 0))
    from revizii_serial_list l join revizii_serial r on r.pk = l.revizii_serial_fk
   where l.is_del = 0 and r.is_del = 0 and l.korigirani = 1
     and l.stoki_merni_ed_fk = :stoki_merni_ed_fk and l.serien_nomer = :serien_nomer
     and (:skladove_fk is null or r.skladove_fk = :skladove_fk) and r.data <= :data
    into :q;
  kolichestvo = kolichestvo + coalesce(q, 0);
end^

/* The unit a good is counted in by the stock reports: its basic unit (osnovna = 1),
   else its first unit. */
create or alter procedure osnovna_merna_ed (stoki_fk bigint)
returns (stoki_merni_ed_fk bigint)
as
begin
  stoki_merni_ed_fk = null;
  select first 1 pk from stoki_merni_ed
   where stoki_fk = :stoki_fk and is_del = 0
   order by iif(osnovna = 1, 0, 1), pk
    into :stoki_merni_ed_fk;
end^

/* select * from GET_SER_PRAVILA(stoki_fk, poziciq, skladove_fk): exactly one row, the
   batch at position :poziciq (0 = oldest) among the batches of the good delivered to
   the warehouse and not listed as used up in ne_nalichni_prtidi:
   [0] ser_pravila, [1] stoki_merni_ed_fk, [2] kolichestvo (stock of the batch today).
   With no such batch the row holds nulls (ProdajbaForm.Lines.cs:199, StokiDostavchikForm.cs:223). */
create or alter procedure get_ser_pravila (stoki_fk bigint, poziciq integer, skladove_fk bigint)
returns (ser_pravila varchar(100), stoki_merni_ed_fk bigint, kolichestvo double precision)
as
begin
  ser_pravila = null;
  stoki_merni_ed_fk = null;
  kolichestvo = null;
  select first 1 skip (maxvalue(coalesce(:poziciq, 0), 0)) b.serien_nomer, b.sme
    from (select l.serien_nomer, l.stoki_merni_ed_fk sme,
                 min(d.data) d1, min(d."TIME") t1, min(l.pk) p1
            from dostavki_list l join dostavki d on d.pk = l.dostavki_fk
           where l.is_del = 0 and d.is_del = 0 and l.stoki_fk = :stoki_fk
             and l.skladove_fk = :skladove_fk
             and l.serien_nomer is not null and l.serien_nomer <> ''
           group by l.serien_nomer, l.stoki_merni_ed_fk) b
   where not exists (select 1 from ne_nalichni_prtidi n join serial_nums s on s.pk = n.partida_fk
                      where n.is_del = 0 and s.stoki_fk = :stoki_fk
                        and s.ser_pravila = b.serien_nomer)
   order by b.d1, b.t1, b.p1
    into :ser_pravila, :stoki_merni_ed_fk;
  if (ser_pravila is not null) then
    execute procedure gen_serial_kol(current_date, :stoki_fk, :skladove_fk,
                                     :stoki_merni_ed_fk, :ser_pravila)
      returning_values :kolichestvo;
  suspend;
end^

/* execute procedure prod_proizvodstvo(prodajbi_fk, dokument_fk): production for a sale.
   Each line of the sale whose good is a product (stoki.prod_surovina = 1) is recorded
   as produced: a corrected stocktake (revizii, korigirani = 1) in the line's warehouse,
   dated with the sale, adds the sold quantity, so selling a product made to order does
   not leave its stock below zero. */
create or alter procedure prod_proizvodstvo (prodajbi_fk bigint, dokument_fk bigint)
as
declare variable sklad bigint;
declare variable rev bigint;
declare variable red bigint;
declare variable stoka bigint;
declare variable sme bigint;
declare variable kol double precision;
declare variable data date;
declare variable vreme time;
declare variable magazin bigint;
declare variable rab_mqsto bigint;
declare variable potrebitel bigint;
declare variable slujitel bigint;
declare variable klient bigint;
begin
  select data, "TIME", magazini_fk, rab_mesta_fk, potrebiteli_fk, slujiteli_fk
    from prodajbi where pk = :prodajbi_fk
    into :data, :vreme, :magazin, :rab_mqsto, :potrebitel, :slujitel;
  if (data is null) then exit;
  klient = 0;
  select coalesce(client_number, 0) from rep$system_info where pk = 1 and replicated <> 0
    into :klient;
  for select distinct l.skladove_fk from prodajbi_list l join stoki s on s.pk = l.stoki_fk
       where l.prodajbi_fk = :prodajbi_fk and l.is_del = 0 and s.prod_surovina = 1
        into :sklad do
  begin
    execute procedure gen_pk('revizii') returning_values :rev;
    insert into revizii values (:rev, 0, :klient || 'R' || mod(:rev, 1000000000000),
      :data, :vreme, :sklad, :magazin, :rab_mqsto, :potrebitel, :slujitel,
      'Производство към продажба ' || coalesce(:dokument_fk, :prodajbi_fk), '');
    for select l.stoki_fk, l.stoki_merni_ed_fk, sum(l.kolichestvo)
          from prodajbi_list l join stoki s on s.pk = l.stoki_fk
         where l.prodajbi_fk = :prodajbi_fk and l.is_del = 0 and s.prod_surovina = 1
           and l.skladove_fk is not distinct from :sklad
         group by l.stoki_fk, l.stoki_merni_ed_fk
          into :stoka, :sme, :kol do
    begin
      execute procedure gen_pk('revizii_list') returning_values :red;
      insert into revizii_list values (:red, 0, :klient || 'R' || mod(:red, 1000000000000),
        :rev, :stoka, 0, :kol, null, :sme, null, 'Производство', 2, 1, 0);
    end
  end
end^

/* select * from stoki_po_kontragent(kontragenti_fk): the goods the counterparty has
   delivered, with the stock of each in all warehouses, in its basic unit.
   Columns by position: number (the goods key), goods, stock. */
create or alter procedure stoki_po_kontragent (kontragenti_fk bigint)
returns (nomer bigint, stoka varchar(300), nalichni double precision)
as
declare variable sme bigint;
begin
  for select s.pk, s.ime from stoki s
       where s.is_del = 0 and exists (
             select 1 from dostavki_list l join dostavki d on d.pk = l.dostavki_fk
              where l.stoki_fk = s.pk and l.is_del = 0 and d.is_del = 0
                and d.kontragenti_fk = :kontragenti_fk)
       order by s.ime
        into :nomer, :stoka do
  begin
    execute procedure osnovna_merna_ed(:nomer) returning_values :sme;
    execute procedure gen_nalichnosti(current_date, :nomer, null, :sme) returning_values :nalichni;
    suspend;
  end
end^

/* select * from find_barkod_kol(?) (ProdajbaFastForm.cs:1375): a scanned code that the
   plain barcode lookup did not find. A barcode stored whole gives its own quantity; a
   weight barcode (formula = 1) stored as a prefix carries the quantity in the digits
   after the prefix (the last digit is the check digit), divided by mnojitel when set.
   Returns kolichestvo and stoka as "reg_number. name". */
create or alter procedure find_barkod_kol (kod varchar(50))
returns (kolichestvo double precision, stoka varchar(400))
as
declare variable prefiks varchar(50);
declare variable kol double precision;
declare variable mnojitel bigint;
declare variable cifri varchar(50);
begin
  for select b.kolichestvo, s.reg_number || '. ' || s.ime
        from barkod b join stoki_merni_ed sm on sm.pk = b.stoki_merni_ed_fk
             join stoki s on s.pk = sm.stoki_fk
       where b.barkod = :kod and b.is_del = 0 and s.is_del = 0
        into :kol, :stoka do
  begin
    kolichestvo = iif(coalesce(kol, 0) = 0, 1, kol);
    suspend;
    exit;
  end
  for select b.barkod, b.mnojitel, s.reg_number || '. ' || s.ime
        from barkod b join stoki_merni_ed sm on sm.pk = b.stoki_merni_ed_fk
             join stoki s on s.pk = sm.stoki_fk
       where b.formula = 1 and b.is_del = 0 and s.is_del = 0
         and char_length(b.barkod) < char_length(:kod) and :kod starting with b.barkod
       order by char_length(b.barkod) desc
        into :prefiks, :mnojitel, :stoka do
  begin
    cifri = substring(kod from char_length(prefiks) + 1
                          for char_length(kod) - char_length(prefiks) - 1);
    if (cifri similar to '[0-9]+') then
    begin
      kolichestvo = cast(cifri as double precision);
      if (coalesce(mnojitel, 0) > 0) then kolichestvo = kolichestvo / mnojitel;
      suspend;
      exit;
    end
  end
end^

/* select * from FOUR_PRICES(skladove_fk, stoki_fk or null) (SpravkaChetiriCeni.cs:91):
   per good: the last purchase price in the warehouse, the stock, the first four selling
   prices of the good (ceni, ceni_vid_fk <> 2) and the quantities delivered to and sold
   from the warehouse. A price the good lacks is 0: the form casts each one to double. */
create or alter procedure four_prices (skladove_fk bigint, stoki_fk bigint)
returns (stoka_fk bigint, stoka_ime varchar(300), stoka_kod varchar(50),
         pokupna_cena double precision, nalichni double precision,
         cena_1 double precision, cena_2 double precision, cena_3 double precision,
         cena_4 double precision, obshto_dostaveni double precision,
         obshto_prodadeni double precision)
as
declare variable sme bigint;
declare variable i integer;
declare variable c double precision;
begin
  for select pk, ime, kod from stoki
       where is_del = 0 and (:stoki_fk is null or pk = :stoki_fk)
       order by pk
        into :stoka_fk, :stoka_ime, :stoka_kod do
  begin
    pokupna_cena = 0;
    select first 1 l.ed_cena from dostavki_list l join dostavki d on d.pk = l.dostavki_fk
     where l.stoki_fk = :stoka_fk and l.skladove_fk = :skladove_fk
       and l.is_del = 0 and d.is_del = 0
     order by d.data desc, d."TIME" desc, l.pk desc
      into :pokupna_cena;
    execute procedure osnovna_merna_ed(:stoka_fk) returning_values :sme;
    execute procedure gen_nalichnosti(current_date, :stoka_fk, :skladove_fk, :sme)
      returning_values :nalichni;
    cena_1 = 0; cena_2 = 0; cena_3 = 0; cena_4 = 0;
    i = 0;
    for select first 4 c.cena from ceni c join stoki_merni_ed sm on sm.pk = c.stoki_merni_ed_fk
         where sm.stoki_fk = :stoka_fk and c.is_del = 0 and c.ceni_vid_fk <> 2
         order by c.pk
          into :c do
    begin
      i = i + 1;
      if (i = 1) then cena_1 = c;
      else if (i = 2) then cena_2 = c;
      else if (i = 3) then cena_3 = c;
      else cena_4 = c;
    end
    select coalesce(sum(l.kolichestvo), 0) from dostavki_list l join dostavki d on d.pk = l.dostavki_fk
     where l.stoki_fk = :stoka_fk and l.skladove_fk = :skladove_fk and l.is_del = 0 and d.is_del = 0
      into :obshto_dostaveni;
    select coalesce(sum(l.kolichestvo), 0) from prodajbi_list l join prodajbi p on p.pk = l.prodajbi_fk
     where l.stoki_fk = :stoka_fk and l.skladove_fk = :skladove_fk and l.is_del = 0 and p.is_del = 0
      into :obshto_prodadeni;
    suspend;
  end
end^

/* select * from sel_stoki_ceni(skladove_fk, stoki_fk, kolona, ime, broi) (StokiForm.cs:905):
   up to :broi goods (one good, or names containing :ime) with the last purchase price,
   the selling price, the stock in the warehouse (all warehouses when null) in the basic
   unit, and the batch numbers. :kolona (always null from the form) is not used. The form
   reads column 0 as the number and column 1 as the name (StokiForm.cs:1297). */
create or alter procedure sel_stoki_ceni (skladove_fk bigint, stoki_fk bigint, kolona varchar(63),
                                          ime varchar(300), broi integer)
returns (stoka_reg varchar(30), stoka_ime varchar(300), stoka_kod varchar(50),
         stoka_serien_nomer varchar(2000), dost_cena double precision,
         prod_cena double precision, nalichni double precision, stoka_pk bigint)
as
declare variable sme bigint;
begin
  for select first (coalesce(:broi, 300)) s.pk, s.reg_number, s.ime, s.kod
        from stoki s
       where s.is_del = 0 and (:stoki_fk is null or s.pk = :stoki_fk)
         and (:ime is null or upper(s.ime) containing upper(:ime))
       order by s.ime
        into :stoka_pk, :stoka_reg, :stoka_ime, :stoka_kod do
  begin
    stoka_serien_nomer = null;
    select list(distinct ser_pravila, ', ') from serial_nums
     where stoki_fk = :stoka_pk and is_del = 0
      into :stoka_serien_nomer;
    dost_cena = null;
    select first 1 l.ed_cena from dostavki_list l join dostavki d on d.pk = l.dostavki_fk
     where l.stoki_fk = :stoka_pk and l.is_del = 0 and d.is_del = 0
       and (:skladove_fk is null or l.skladove_fk = :skladove_fk)
     order by d.data desc, d."TIME" desc, l.pk desc
      into :dost_cena;
    prod_cena = null;
    select first 1 c.cena from ceni c join stoki_merni_ed sm on sm.pk = c.stoki_merni_ed_fk
     where sm.stoki_fk = :stoka_pk and c.is_del = 0 and c.ceni_vid_fk <> 2
     order by iif(c.kontragenti_fk is null and c.magazini_fk is null, 0, 1), c.pk
      into :prod_cena;
    execute procedure osnovna_merna_ed(:stoka_pk) returning_values :sme;
    execute procedure gen_nalichnosti(current_date, :stoka_pk, :skladove_fk, :sme)
      returning_values :nalichni;
    suspend;
  end
end^

/* select * from SEL_STOKI_CENI_FAST(stoki_fk, kolona, ime, broi) (StokiForm.cs:909): the
   goods list without stock: data of the good, its first barcode and its general
   selling price, with VAT at 20 % (the rate every document of the code writes). */
create or alter procedure sel_stoki_ceni_fast (stoki_fk bigint, kolona varchar(63),
                                               ime varchar(300), broi integer)
returns (stoka_reg varchar(30), stoka_ime varchar(300), stoka_kod varchar(50),
         stoka_serien_nomer varchar(2000), stoka_teglo double precision,
         proizvoditel varchar(200), proizvedeno_v varchar(200), komentar varchar(1000),
         barkod varchar(50), cena double precision, cena_dds double precision, stoka_pk bigint)
as
begin
  for select first (coalesce(:broi, 300)) s.pk, s.reg_number, s.ime, s.kod, s.teglo,
             s.proizvoditel, s.proizvedeno_v, s.komentar
        from stoki s
       where s.is_del = 0 and (:stoki_fk is null or s.pk = :stoki_fk)
         and (:ime is null or upper(s.ime) containing upper(:ime))
       order by s.ime
        into :stoka_pk, :stoka_reg, :stoka_ime, :stoka_kod, :stoka_teglo,
             :proizvoditel, :proizvedeno_v, :komentar do
  begin
    stoka_serien_nomer = null;
    select list(distinct ser_pravila, ', ') from serial_nums
     where stoki_fk = :stoka_pk and is_del = 0
      into :stoka_serien_nomer;
    barkod = null;
    select first 1 b.barkod from barkod b join stoki_merni_ed sm on sm.pk = b.stoki_merni_ed_fk
     where sm.stoki_fk = :stoka_pk and b.is_del = 0
     order by b.pk
      into :barkod;
    cena = null;
    select first 1 c.cena from ceni c join stoki_merni_ed sm on sm.pk = c.stoki_merni_ed_fk
     where sm.stoki_fk = :stoka_pk and c.is_del = 0 and c.ceni_vid_fk <> 2
     order by iif(c.kontragenti_fk is null and c.magazini_fk is null, 0, 1), c.pk
      into :cena;
    cena_dds = cena * 1.2;
    suspend;
  end
end^

/* select * from zaredi_stoki(last_pk) (ProdajbaForm.Load.cs:344): goods added after the
   key the form has already loaded. */
create or alter procedure zaredi_stoki (posleden_pk bigint)
returns (pk bigint, reg_number varchar(30), ime varchar(300))
as
begin
  for select pk, reg_number, ime from stoki
       where is_del = 0 and pk > coalesce(:posleden_pk, -1)
       order by pk
        into :pk, :reg_number, :ime do
    suspend;
end^

/* select RODITEL_NAME, SUM_KOLICHESTVO, SUM_CENA from sum_kol_lista(data_ot, data_do):
   sold quantity and value (sum of pl.cena) per parent group of goods in the period; the
   parent is stoki_vid.grupa, or the group itself when it has none. */
create or alter procedure sum_kol_lista (data_ot date, data_do date)
returns (roditel_name varchar(300), sum_kolichestvo double precision, sum_cena double precision)
as
begin
  for select coalesce(nullif(trim(sv.grupa), ''), sv.ime, 'Без група'),
             sum(pl.kolichestvo), sum(pl.cena)
        from prodajbi_list pl join prodajbi p on p.pk = pl.prodajbi_fk
             join stoki s on s.pk = pl.stoki_fk
             left join stoki_vid sv on sv.pk = s.stoki_vid_fk
       where pl.is_del = 0 and p.is_del = 0 and p.data between :data_ot and :data_do
       group by 1
       order by 1
        into :roditel_name, :sum_kolichestvo, :sum_cena do
    suspend;
end^

/* ------------------------------------------------------------------ prices */

/* select * from select_to(ceni_fk, reg1, reg2): the trade discount (%) for a price:
   the active promotion (prom_otst, aktivna = 1, valid today) of that price for the
   counterparty and shop, else the counterparty's general discount (obshti_otstypki),
   else 0. reg1/reg2 are registration numbers (ConvertPK.StringToReg); the callers pass
   them as (counterparty, shop) or as (shop, counterparty), so both readings are tried,
   counterparty-first before the other. */
create or alter procedure select_to (ceni_fk bigint, reg1 varchar(30), reg2 varchar(30))
returns (to_procent double precision)
as
declare variable k1 bigint;
declare variable m1 bigint;
declare variable k2 bigint;
declare variable m2 bigint;
begin
  select first 1 pk from kontragenti where reg_number = :reg1 and is_del = 0 into :k1;
  select first 1 pk from magazini where reg_number = :reg2 and is_del = 0 into :m1;
  select first 1 pk from kontragenti where reg_number = :reg2 and is_del = 0 into :k2;
  select first 1 pk from magazini where reg_number = :reg1 and is_del = 0 into :m2;
  to_procent = null;
  select first 1 p.to_procent from prom_otst p
   where p.ceni_fk = :ceni_fk and p.is_del = 0 and p.aktivna = 1
     and (p.validna_data_start is null or p.validna_data_start <= current_date)
     and (p.validna_data_end is null or p.validna_data_end >= current_date)
     and (   ((p.kontragenti_fk is null or p.kontragenti_fk = :k1)
              and (p.magazini_fk is null or p.magazini_fk = :m1))
          or ((p.kontragenti_fk is null or p.kontragenti_fk = :k2)
              and (p.magazini_fk is null or p.magazini_fk = :m2)))
   order by iif(p.kontragenti_fk = :k1 or p.magazini_fk = :m1, 0, 1),
            iif(p.kontragenti_fk is null, 1, 0) + iif(p.magazini_fk is null, 1, 0),
            p.pk desc
    into :to_procent;
  if (to_procent is null) then
    select first 1 o.to_procent from obshti_otstypki o
     where o.is_del = 0 and (o.kontragenti_fk = :k1 or o.kontragenti_fk = :k2)
     order by iif(o.kontragenti_fk = :k1, 0, 1), o.pk desc
      into :to_procent;
  to_procent = coalesce(to_procent, 0);
  suspend;
end^

/* select * from zaredi_cena(stoki_fk, kontragenti_fk, magazini_fk, merna_ed, kolichestvo):
   the selling price (ceni_vid_fk <> 2) of a good in a unit, the most specific first:
   for the counterparty in the shop, for the shop, for the counterparty, general. A price
   with a quantity range (kolichestvo_ot/_do) applies only to such quantities.
   merna_ed is the unit's initials, or the stoki_merni_ed key (PorychkaForm.ToSale.cs:149).
   Read by name: CENA, CENA_PK, VALUTA; no row when the good has no price. */
create or alter procedure zaredi_cena (stoki_fk bigint, kontragenti_fk bigint, magazini_fk bigint,
                                       merna_ed varchar(50), kolichestvo double precision)
returns (cena double precision, cena_pk bigint, valuta varchar(10))
as
begin
  for select first 1 c.cena, c.pk, v.iniciali
        from ceni c join stoki_merni_ed sm on sm.pk = c.stoki_merni_ed_fk
             join merni_edinici me on me.pk = sm.merni_edinici_fk
             left join valuti v on v.pk = c.valuti_fk
       where sm.stoki_fk = :stoki_fk and sm.is_del = 0 and c.is_del = 0 and c.ceni_vid_fk <> 2
         and (me.iniciali = :merna_ed or cast(sm.pk as varchar(30)) = :merna_ed)
         and (c.kontragenti_fk is null or c.kontragenti_fk = :kontragenti_fk)
         and (c.magazini_fk is null or c.magazini_fk = :magazini_fk)
         and (c.kolichestvo_ot is null or :kolichestvo is null or :kolichestvo >= c.kolichestvo_ot)
         and (c.kolichestvo_do is null or :kolichestvo is null or :kolichestvo <= c.kolichestvo_do)
       order by iif(c.kontragenti_fk is not null and c.magazini_fk is not null, 0,
                iif(c.magazini_fk is not null, 1, iif(c.kontragenti_fk is not null, 2, 3))),
                c.kolichestvo_ot desc nulls last, c.pk desc
        into :cena, :cena_pk, :valuta do
    suspend;
end^

/* select * from zaredi_cena_to(stoki_fk, kontragenti_fk, magazini_fk, merna_ed)
   (StokiDostavchikForm.cs:460): the price of zaredi_cena less the trade discount of
   select_to; read by name: cena. */
create or alter procedure zaredi_cena_to (stoki_fk bigint, kontragenti_fk bigint,
                                          magazini_fk bigint, merna_ed varchar(50))
returns (cena double precision)
as
declare variable c double precision;
declare variable cpk bigint;
declare variable val varchar(10);
declare variable tp double precision;
declare variable kreg varchar(30);
declare variable mreg varchar(30);
begin
  for select cena, cena_pk from zaredi_cena(:stoki_fk, :kontragenti_fk, :magazini_fk, :merna_ed, null)
        into :c, :cpk do
  begin
    select reg_number from kontragenti where pk = :kontragenti_fk into :kreg;
    select reg_number from magazini where pk = :magazini_fk into :mreg;
    select to_procent from select_to(:cpk, :kreg, :mreg) into :tp;
    cena = c * (100 - coalesce(tp, 0)) / 100;
    suspend;
  end
end^

/* ------------------------------------------------------------------ reports */

/* Returns of goods by customers, as rows of the sales report (SpravkaProdajbi.cs:1079):
   the same 15 columns as its sales query (number, date, time, counterparty key and name,
   shop, paid, bill, bill with VAT, currency, due date, closed, employee, workplace,
   invoice number). Filters: counterparty, period, shop, employee, workplace, paid. */
create or alter procedure spravka_vyrnati_prodajbi (kontragenti_fk bigint, data_ot date,
    data_do date, magazini_fk bigint, slujiteli_fk bigint, rab_mesta_fk bigint, platena smallint)
returns (pk bigint, data date, vreme time, kontr_nomer bigint, kontragent varchar(300),
         magazin varchar(500), platena_prod varchar(20), smetka double precision,
         smetka_dds double precision, iniciali varchar(10), kraen_srok_plashane date,
         prikliuchena_prod varchar(20), slujitel varchar(200), rab_mqsto_nomer bigint,
         nomer varchar(20))
as
begin
  for select r.pk, r.data, r.vreme, k.pk, k.ime, m.ime || ' ' || coalesce(m.adres, ''),
             yp.text_bg, (select sum(l.cena) from reklamacii_prod_list l
                           where l.reklamacii_prod_fk = r.pk and l.is_del = 0),
             (select sum(l.cena_dds) from reklamacii_prod_list l
               where l.reklamacii_prod_fk = r.pk and l.is_del = 0),
             v.iniciali, p.kraen_srok_plashane, yk.text_bg, s.mime || ' ' || s.fime,
             rm.rab_mqsto_nomer,
             (select first 1 f.nomer from fakturi f
               where f.smetki_fk = p.smetki_fk and f.fakturi_vid_fk = 3 and f.is_del = 0
               order by f.pk desc)
        from reklamacii_prod r join prodajbi p on p.pk = r.prodajbi_fk
             left join kontragenti k on k.pk = p.kontragenti_fk
             left join magazini m on m.pk = r.magazini_fk
             left join yes_no yp on yp.pk = p.platena
             left join yes_no yk on yk.pk = p.prikliuchena
             left join valuti v on v.pk = p.valuti_fk
             left join slujiteli s on s.pk = r.slujiteli_fk
             left join rabotni_mesta rm on rm.pk = r.rab_mesta_fk
       where r.is_del = 0 and r.data between :data_ot and :data_do
         and (:kontragenti_fk is null or p.kontragenti_fk = :kontragenti_fk)
         and (:magazini_fk is null or r.magazini_fk = :magazini_fk)
         and (:slujiteli_fk is null or r.slujiteli_fk = :slujiteli_fk)
         and (:rab_mesta_fk is null or r.rab_mesta_fk = :rab_mesta_fk)
         and (:platena is null or p.platena = :platena)
       order by r.data, r.vreme
        into :pk, :data, :vreme, :kontr_nomer, :kontragent, :magazin, :platena_prod,
             :smetka, :smetka_dds, :iniciali, :kraen_srok_plashane, :prikliuchena_prod,
             :slujitel, :rab_mqsto_nomer, :nomer do
    suspend;
end^

/* Goods returned to suppliers, as rows of the deliveries report (SpravkaProdajbi.cs:1117).
   reklamacii_dost.prodajbi holds the delivery key. */
create or alter procedure spravka_vyrnati_dostavki (kontragenti_fk bigint, data_ot date,
    data_do date, magazini_fk bigint, slujiteli_fk bigint, rab_mesta_fk bigint, platena smallint)
returns (pk bigint, data date, vreme time, kontr_nomer bigint, kontragent varchar(300),
         magazin varchar(500), platena_prod varchar(20), smetka double precision,
         smetka_dds double precision, iniciali varchar(10), kraen_srok_plashane date,
         prikliuchena_prod varchar(20), slujitel varchar(200), rab_mqsto_nomer bigint,
         nomer varchar(20))
as
begin
  for select r.pk, r.data, r.vreme, k.pk, k.ime, m.ime || ' ' || coalesce(m.adres, ''),
             yp.text_bg, (select sum(l.cena) from reklamacii_dost_list l
                           where l.reklamacii_dost_fk = r.pk and l.is_del = 0),
             (select sum(l.cena_dds) from reklamacii_dost_list l
               where l.reklamacii_dost_fk = r.pk and l.is_del = 0),
             v.iniciali, d.kraen_srok_plashtane, yk.text_bg, s.mime || ' ' || s.fime,
             rm.rab_mqsto_nomer, d.nomer_dokument
        from reklamacii_dost r join dostavki d on d.pk = r.prodajbi
             left join kontragenti k on k.pk = d.kontragenti_fk
             left join magazini m on m.pk = r.magazini_fk
             left join yes_no yp on yp.pk = d.platena
             left join yes_no yk on yk.pk = d.prikliuchena
             left join valuti v on v.pk = d.valuti_fk
             left join slujiteli s on s.pk = r.slujiteli_fk
             left join rabotni_mesta rm on rm.pk = r.rab_mesta_fk
       where r.is_del = 0 and r.data between :data_ot and :data_do
         and (:kontragenti_fk is null or d.kontragenti_fk = :kontragenti_fk)
         and (:magazini_fk is null or r.magazini_fk = :magazini_fk)
         and (:slujiteli_fk is null or r.slujiteli_fk = :slujiteli_fk)
         and (:rab_mesta_fk is null or r.rab_mesta_fk = :rab_mesta_fk)
         and (:platena is null or d.platena = :platena)
       order by r.data, r.vreme
        into :pk, :data, :vreme, :kontr_nomer, :kontragent, :magazin, :platena_prod,
             :smetka, :smetka_dds, :iniciali, :kraen_srok_plashane, :prikliuchena_prod,
             :slujitel, :rab_mqsto_nomer, :nomer do
    suspend;
end^

/* Select * from spravka_fakturi(data_do, data_ot, fakt_nomer, prod_nomer, nachin)
   (SpravkaFakturi.cs:54): invoices of sales other than credit notes, in the order the
   grid captions them: invoice number, invoice date, sale number, sale date, invoice
   time, counterparty, shop, value, sum to pay, currency, payment method. */
create or alter procedure spravka_fakturi (data_do date, data_ot date, fakt_nomer varchar(20),
                                           prod_nomer bigint, nachin integer)
returns (nomer varchar(20), fakt_data date, prodajba bigint, prod_data date, fakt_time time,
         kontragent varchar(300), magazin varchar(200), stoinost double precision,
         suma_plashtane double precision, valuta varchar(10), nachin_plashtane varchar(50))
as
begin
  for select f.nomer, f.data, p.pk, p.data, f."TIME", k.ime, m.ime, f.stoinost,
             f.suma_plashtane, v.iniciali, np.nachin
        from fakturi f join prodajbi p on p.smetki_fk = f.smetki_fk
             left join kontragenti k on k.pk = p.kontragenti_fk
             left join magazini m on m.pk = p.magazini_fk
             left join valuti v on v.pk = p.valuti_fk
             left join nachini_plashtaniq np on np.pk = f.nachini_plashtane_fk
       where f.is_del = 0 and p.is_del = 0 and f.fakturi_vid_fk is distinct from 3
         and (:data_ot > :data_do or f.data between :data_ot and :data_do)
         and (:fakt_nomer is null or f.nomer = :fakt_nomer)
         and (:prod_nomer is null or p.pk = :prod_nomer)
         and (:nachin is null or f.nachini_plashtane_fk = :nachin)
       order by f.data, f.nomer
        into :nomer, :fakt_data, :prodajba, :prod_data, :fakt_time, :kontragent, :magazin,
             :stoinost, :suma_plashtane, :valuta, :nachin_plashtane do
    suspend;
end^

/* Open debts (SpravkaDylgoveForm.cs:473, "select * from sel_dylgove (...)"): unpaid sales
   ('Kym nas'), unpaid deliveries ('Nash dylg') and loans not returned (given by us:
   'Kym nas', taken: 'Nash dylg'). The 25 arguments are the tuple of giveWhereStr: an
   unused '0', the three document flags, document number, counterparty, employee (or the
   user's key), period, due-date range, shop, bill / paid / debt ranges, currency, delay
   ranges (value and unit 1 days, 2 months, 3 years) and debt-percent range. Columns by
   position: kind, document, number (SEL_PK), counterparty, date, due date, shop, bill,
   paid, debt, currency; sums in the bill's currency. */
create or alter procedure sel_dylgove (
    p_nulev smallint, p_prodajbi smallint, p_dostavki smallint, p_zaemi smallint,
    p_nomer bigint, p_kontragent bigint, p_slujitel bigint, p_data_ot date, p_data_do date,
    p_srok_ot date, p_srok_do date, p_magazin bigint,
    p_smetka_min double precision, p_smetka_max double precision,
    p_plateni_min double precision, p_plateni_max double precision,
    p_dylg_min double precision, p_dylg_max double precision, p_valuta bigint,
    p_zakys_min integer, p_zakys_min_ed smallint, p_zakys_max integer, p_zakys_max_ed smallint,
    p_procent_min double precision, p_procent_max double precision)
returns (vid varchar(20), dokument varchar(30), sel_pk bigint, napraven_ot varchar(300),
         data date, kraen_srok date, magazin varchar(200), smetka double precision,
         plateni double precision, dylg double precision, valuta varchar(10))
as
declare variable smetki_fk bigint;
declare variable val bigint;
declare variable slujitel bigint;
declare variable potrebitel bigint;
declare variable kontragent bigint;
declare variable magazin_fk bigint;
declare variable ostatyk double precision;
declare variable granica date;
begin
  for select 'Kym nas', 'Prodajba', p.pk, p.kontragenti_fk, p.data, p.kraen_srok_plashane,
             p.magazini_fk, p.smetki_fk, p.slujiteli_fk, p.potrebiteli_fk
        from prodajbi p
       where coalesce(:p_prodajbi, 0) = 1 and p.is_del = 0 and coalesce(p.platena, 0) = 0
      union all
      select 'Nash dylg', 'Dostavka', d.pk, d.kontragenti_fk, d.data, d.kraen_srok_plashtane,
             d.magazini_fk, d.smetki_fk, d.rabotnici_fk, d.potrebiteli_fk
        from dostavki d
       where coalesce(:p_dostavki, 0) = 1 and d.is_del = 0 and coalesce(d.platena, 0) = 0
      union all
      select iif(z.ot_nas_kym_nas = 1, 'Kym nas', 'Nash dylg'), 'Zaem', z.pk, z.kontragenti_fk,
             z.data, z.kraen_srok_vryshtane, null, z.smetki_fk, z.rabotnici_fk, null
        from zaemi z
       where coalesce(:p_zaemi, 0) = 1 and z.is_del = 0 and coalesce(z.vyrnat, 0) = 0
        into :vid, :dokument, :sel_pk, :kontragent, :data, :kraen_srok, :magazin_fk,
             :smetki_fk, :slujitel, :potrebitel do
  begin
    /* the literals of the union come padded to the longest of them */
    vid = trim(vid);
    dokument = trim(dokument);
    if ((p_nomer is null or sel_pk = p_nomer)
        and (p_kontragent is null or kontragent = p_kontragent)
        and (p_slujitel is null or slujitel = p_slujitel or potrebitel = p_slujitel)
        and (p_data_ot is null or data >= p_data_ot)
        and (p_data_do is null or data <= p_data_do)
        and (p_srok_ot is null or kraen_srok >= p_srok_ot)
        and (p_srok_do is null or kraen_srok <= p_srok_do)
        and (p_magazin is null or magazin_fk = p_magazin)) then
    begin
      smetka = null;
      val = null;
      select smetki_za_plashtane, valuti_fk from smetki where pk = :smetki_fk into :smetka, :val;
      if (dokument = 'Zaem' and smetka is null) then
        select razmer, razmer_valuti_fk from zaemi where pk = :sel_pk into :smetka, :val;
      smetka = coalesce(smetka, 0);
      plateni = 0;
      if (smetki_fk is not null and val is not null) then
        execute procedure sel_sum_plashtaniq(:smetki_fk, :val, current_date)
          returning_values :plateni, :ostatyk;
      dylg = smetka - plateni;
      valuta = null;
      select iniciali from valuti where pk = :val into :valuta;
      napraven_ot = null;
      select ime from kontragenti where pk = :kontragent into :napraven_ot;
      magazin = null;
      select ime from magazini where pk = :magazin_fk into :magazin;
      if (dylg > 0.005
          and (p_valuta is null or val = p_valuta)
          and (p_smetka_min is null or smetka >= p_smetka_min)
          and (p_smetka_max is null or smetka <= p_smetka_max)
          and (p_plateni_min is null or plateni >= p_plateni_min)
          and (p_plateni_max is null or plateni <= p_plateni_max)
          and (p_dylg_min is null or dylg >= p_dylg_min)
          and (p_dylg_max is null or dylg <= p_dylg_max)
          and (p_procent_min is null or (smetka <> 0 and dylg * 100 / smetka >= p_procent_min))
          and (p_procent_max is null or (smetka <> 0 and dylg * 100 / smetka <= p_procent_max))) then
      begin
        /* delay = days since the due date; "at least N units" means due on or before
           today minus N units, "at most" on or after it */
        granica = null;
        if (p_zakys_min is not null) then
          granica = decode(coalesce(p_zakys_min_ed, 1), 2, dateadd(-p_zakys_min month to current_date),
                                                         3, dateadd(-p_zakys_min year to current_date),
                                                            dateadd(-p_zakys_min day to current_date));
        if (granica is null or kraen_srok <= granica) then
        begin
          granica = null;
          if (p_zakys_max is not null) then
            granica = decode(coalesce(p_zakys_max_ed, 1), 2, dateadd(-p_zakys_max month to current_date),
                                                           3, dateadd(-p_zakys_max year to current_date),
                                                              dateadd(-p_zakys_max day to current_date));
          if (granica is null or kraen_srok >= granica) then
            suspend;
        end
      end
    end
  end
end^

/* sel_dylgove_grop(by document, by date, by shop, by counterparty, filter): the debts of
   sel_dylgove summed per chosen column and currency; :filtyr is the argument tuple of
   sel_dylgove as text, with any where clause after it (SpravkaDylgoveForm.cs:625). Columns
   not grouped on are null. */
create or alter procedure sel_dylgove_grop (g_dokument smallint, g_data smallint,
                                            g_magazin smallint, g_kontragent smallint,
                                            filtyr varchar(4000))
returns (dokument varchar(30), data date, magazin varchar(200), napraven_ot varchar(300),
         sum_smetka double precision, sum_plateni double precision,
         sum_dylg double precision, valuta varchar(10))
as
declare variable sql_ varchar(5000);
declare variable grupa varchar(200);
begin
  grupa = 'valuta';
  if (g_dokument = 1) then grupa = grupa || ', dokument';
  if (g_data = 1) then grupa = grupa || ', data';
  if (g_magazin = 1) then grupa = grupa || ', magazin';
  if (g_kontragent = 1) then grupa = grupa || ', napraven_ot';
  sql_ = 'select ' ||
         iif(g_dokument = 1, 'dokument', 'cast(null as varchar(30))') || ', ' ||
         iif(g_data = 1, 'data', 'cast(null as date)') || ', ' ||
         iif(g_magazin = 1, 'magazin', 'cast(null as varchar(200))') || ', ' ||
         iif(g_kontragent = 1, 'napraven_ot', 'cast(null as varchar(300))') ||
         ', sum(smetka), sum(plateni), sum(dylg), valuta from sel_dylgove ' || filtyr ||
         ' group by ' || grupa;
  for execute statement sql_
      into :dokument, :data, :magazin, :napraven_ot, :sum_smetka, :sum_plateni, :sum_dylg, :valuta do
    suspend;
end^

/* select * from gen_oborot_pari(prodajbi, dostavki, oferti, porychki, zaemi, vryshtaniq,
   razhodi, nomer, data_ot, data_do, magazin, suma_min, suma_max, nachin, kasa, iban)
   (SpravkaPlashtForm.cs:1166): money in, money out and their difference per currency.
   In: payments on sales and offers, repayments of loans we gave. Out: payments on
   deliveries and orders, repayments of loans we took, goods customers returned,
   expenses (razhodi). Sums are per currency of the payment. The filters apply as in the payments report; flags '1' include a
   kind, null leave it out. */
create or alter procedure gen_oborot_pari (f_prodajbi smallint, f_dostavki smallint,
    f_oferti smallint, f_porychki smallint, f_zaemi smallint, f_vryshtaniq smallint,
    f_razhodi smallint, p_nomer bigint, p_data_ot date, p_data_do date, p_magazin bigint,
    p_suma_min double precision, p_suma_max double precision, p_nachin integer,
    p_kasa bigint, p_iban varchar(50))
returns (prihodi double precision, razhodi double precision, pechalba double precision,
         valuta varchar(10))
as
begin
  for select v.iniciali, sum(iif(x.posoka > 0, x.suma, 0)), sum(iif(x.posoka < 0, x.suma, 0))
        from (
          /* a bill may be shared by an offer and the sale made from it, or by an order and
             its delivery: each payment counts once, under the sale / delivery if there is one */
          select p.suma, p.valuti_fk, p.data, p.magazini_fk, p.nachin, p.kasi_fk,
                 p.bankovi_transferi_fk,
                 iif(b.vid in (1, 2), 1, iif(b.vid = 5, iif(b.zaem_kym_nas = 1, 1, -1), -1)) posoka,
                 b.dok
            from plashtaniq p join (
                   select s.pk smetki_fk,
                          coalesce((select first 1 1 from prodajbi x where x.smetki_fk = s.pk and x.is_del = 0),
                                   (select first 1 2 from oferti x where x.smetki_fk = s.pk and x.is_del = 0),
                                   (select first 1 3 from dostavki x where x.smetki_fk = s.pk and x.is_del = 0),
                                   (select first 1 4 from porychki x where x.smetki_fk = s.pk and x.is_del = 0),
                                   (select first 1 5 from zaemi x where x.smetki_fk = s.pk and x.is_del = 0)) vid,
                          coalesce((select first 1 x.pk from prodajbi x where x.smetki_fk = s.pk and x.is_del = 0),
                                   (select first 1 x.pk from oferti x where x.smetki_fk = s.pk and x.is_del = 0),
                                   (select first 1 x.pk from dostavki x where x.smetki_fk = s.pk and x.is_del = 0),
                                   (select first 1 x.pk from porychki x where x.smetki_fk = s.pk and x.is_del = 0),
                                   (select first 1 x.pk from zaemi x where x.smetki_fk = s.pk and x.is_del = 0)) dok,
                          (select first 1 x.ot_nas_kym_nas from zaemi x where x.smetki_fk = s.pk) zaem_kym_nas
                     from smetki s) b on b.smetki_fk = p.smetki_fk
           where p.is_del = 0
             and (   (b.vid = 1 and :f_prodajbi = 1) or (b.vid = 2 and :f_oferti = 1)
                  or (b.vid = 3 and :f_dostavki = 1) or (b.vid = 4 and :f_porychki = 1)
                  or (b.vid = 5 and :f_zaemi = 1))
          union all
          select l.cena_dds, l.valuti_fk, r.data, r.magazini_fk, null, null, null, -1, r.pk
            from reklamacii_prod r join reklamacii_prod_list l on l.reklamacii_prod_fk = r.pk
           where :f_vryshtaniq = 1 and r.is_del = 0 and l.is_del = 0
          union all
          select r.razmer, r.valuti_fk, r.data, null, null, null, null, -1, r.pk
            from razhodi r
           where :f_razhodi = 1 and r.is_del = 0
        ) x
        left join valuti v on v.pk = x.valuti_fk
        left join bankovi_transferi bt on bt.pk = x.bankovi_transferi_fk
        left join bankovi_smetki bs on bs.pk = bt.ot_bankovi_smetki_fk
       where (:p_nomer is null or x.dok = :p_nomer)
         and (:p_data_ot is null or x.data >= :p_data_ot)
         and (:p_data_do is null or x.data <= :p_data_do)
         and (:p_magazin is null or x.magazini_fk = :p_magazin)
         and (:p_suma_min is null or x.suma >= :p_suma_min)
         and (:p_suma_max is null or x.suma <= :p_suma_max)
         and (:p_nachin is null or x.nachin = :p_nachin)
         and (:p_kasa is null or x.kasi_fk = :p_kasa)
         and (:p_iban is null or bs.iban = :p_iban)
       group by v.iniciali
        into :valuta, :prihodi, :razhodi do
  begin
    pechalba = prihodi - razhodi;
    suspend;
  end
end^

/* Every movement of cash in a till (null: all tills), signed: cash payments (nachin 1)
   on bills of sales and offers in, on bills of deliveries and orders out, on bills of
   loans (forgiven ones, is_del 1, too: their payments stay) in for a loan we gave
   (ot_nas_kym_nas 1), else out (each payment once, also when an offer and its sale share
   the bill), and the till operations of
   deistviq_kasi (1 move: out of kasa_edno, into kasa_dve; 2 expense out; 3 income in;
   4 shortage out; 5 opening balance in). Used by the three till reports below. */
create or alter procedure kasa_dvijeniq (kasa bigint)
returns (pk bigint, kasi_fk bigint, data date, vreme time, suma double precision,
         vid varchar(30), slujiteli_fk bigint, prichina varchar(500), magazini_fk bigint)
as
begin
  for select p.pk, p.kasi_fk, p.data, p."TIME",
             iif(exists(select 1 from prodajbi pr where pr.smetki_fk = p.smetki_fk and pr.is_del = 0)
                 or exists(select 1 from oferti o where o.smetki_fk = p.smetki_fk and o.is_del = 0)
                 or exists(select 1 from zaemi z where z.smetki_fk = p.smetki_fk and z.ot_nas_kym_nas = 1),
                 p.suma, -p.suma),
             iif(exists(select 1 from prodajbi pr where pr.smetki_fk = p.smetki_fk and pr.is_del = 0)
                 or exists(select 1 from oferti o where o.smetki_fk = p.smetki_fk and o.is_del = 0)
                 or exists(select 1 from zaemi z where z.smetki_fk = p.smetki_fk and z.ot_nas_kym_nas = 1),
                 'Prodajba', 'Dostavka'),
             (select first 1 u.rabotnici_fk from potrebiteli u where u.pk = p.potrebiteli_fk),
             null, p.magazini_fk
        from plashtaniq p
       where p.is_del = 0 and p.nachin = 1 and (:kasa is null or p.kasi_fk = :kasa)
         and (   exists(select 1 from prodajbi pr where pr.smetki_fk = p.smetki_fk and pr.is_del = 0)
              or exists(select 1 from oferti o where o.smetki_fk = p.smetki_fk and o.is_del = 0)
              or exists(select 1 from dostavki d where d.smetki_fk = p.smetki_fk and d.is_del = 0)
              or exists(select 1 from porychki po where po.smetki_fk = p.smetki_fk and po.is_del = 0)
              or exists(select 1 from zaemi z where z.smetki_fk = p.smetki_fk))
      union all
      select a.pk, a.kasa_edno, a.data, a.vreme,
             decode(a.vid_deistvie, 1, -a.pari, 2, -a.pari, 4, -a.pari, a.pari),
             decode(a.vid_deistvie, 1, 'MESTENE OT KASA', 2, 'Razhod', 3, 'PRIHOD', 4, 'LIPSA',
                    5, 'Nachalna nalichnost', 'Drugo'),
             a.slujiteli_fk, a.prichina, r.magazini_fk
        from deistviq_kasi a left join kasi k on k.pk = a.kasa_edno
             left join rabotni_mesta r on r.pk = k.rab_mesta_fk
       where a.is_del = 0 and (:kasa is null or a.kasa_edno = :kasa)
      union all
      select a.pk, a.kasa_dve, a.data, a.vreme, a.pari, 'MESTENE', a.slujiteli_fk, a.prichina,
             r.magazini_fk
        from deistviq_kasi a left join kasi k on k.pk = a.kasa_dve
             left join rabotni_mesta r on r.pk = k.rab_mesta_fk
       where a.is_del = 0 and a.vid_deistvie = 1 and a.kasa_dve is not null and a.kasa_dve <> 0
         and (:kasa is null or a.kasa_dve = :kasa)
        into :pk, :kasi_fk, :data, :vreme, :suma, :vid, :slujiteli_fk, :prichina, :magazini_fk do
    suspend;
end^

/* select * from DEISTVIQ_S_KASI(data, vreme, kasa) (SpravkaDeistviqKasi.cs:70): one row
   for the till (null: all) on the day (null: all days) from the time on (null: whole day):
   cash taken on sales, cash paid for deliveries, opening balances, income entered. */
create or alter procedure deistviq_s_kasi (data date, vreme time, kasa bigint)
returns (plashtaniq_sum double precision, dostavki_sum double precision,
         nachalna_nalichnost double precision, vzet_oborot double precision)
as
begin
  select coalesce(sum(iif(vid = 'Prodajba', suma, 0)), 0),
         coalesce(sum(iif(vid = 'Dostavka', -suma, 0)), 0),
         coalesce(sum(iif(vid = 'Nachalna nalichnost', suma, 0)), 0),
         coalesce(sum(iif(vid = 'PRIHOD', suma, 0)), 0)
    from kasa_dvijeniq(:kasa) x
   where (:data is null or x.data = :data)
     and (:vreme is null or x.vreme >= :vreme)
    into :plashtaniq_sum, :dostavki_sum, :nachalna_nalichnost, :vzet_oborot;
  suspend;
end^

/* select * from KASOVA_KNIGA(data_ot, vreme, kasa, data_do) (SpravkaDeistviqKasi.cs:85):
   the cash book of a till from data_ot at vreme to the end of data_do: a first row with
   the balance before ('Nachalna nalichnost'), one row per movement, a last row with the
   balance at the end ('Obshto'). Column 6 is the kind of movement, column 8 the date
   (SpravkaDeistviqKasi.cs:189 reads it for the cash voucher). */
create or alter procedure kasova_kniga (data_ot date, vreme time, kasa bigint, data_do date)
returns (pk bigint, kasa_nomer integer, slyjitel varchar(200), prichina varchar(500),
         kol_pari double precision, magazini_fk bigint, vid_deistvie varchar(30),
         time_out time, data_out date)
as
declare variable saldo double precision;
begin
  vreme = coalesce(vreme, time '00:00:00');
  kasa_nomer = null;
  select nomer from kasi where pk = :kasa into :kasa_nomer;
  select coalesce(sum(suma), 0) from kasa_dvijeniq(:kasa) x
   where x.data < :data_ot or (x.data = :data_ot and coalesce(x.vreme, time '00:00:00') < :vreme)
    into :saldo;
  pk = null; slyjitel = null; prichina = null; magazini_fk = null;
  kol_pari = saldo; vid_deistvie = 'Nachalna nalichnost'; data_out = data_ot; time_out = vreme;
  suspend;
  for select x.pk, s.mime || ' ' || s.fime, x.prichina, x.suma, x.magazini_fk, x.vid, x.data, x.vreme
        from kasa_dvijeniq(:kasa) x left join slujiteli s on s.pk = x.slujiteli_fk
       where (x.data > :data_ot or (x.data = :data_ot and coalesce(x.vreme, time '00:00:00') >= :vreme))
         and x.data <= :data_do
       order by x.data, x.vreme, x.pk
        into :pk, :slyjitel, :prichina, :kol_pari, :magazini_fk, :vid_deistvie, :data_out, :time_out do
  begin
    saldo = saldo + coalesce(kol_pari, 0);
    suspend;
  end
  pk = null; slyjitel = null; prichina = null; magazini_fk = null;
  kol_pari = saldo; vid_deistvie = 'Obshto'; data_out = data_do; time_out = null;
  suspend;
end^

/* select * from KASA_DNEVNI_NALICH(data_ot, data_do, kasa) (SpravkaDeistviqKasi.cs:108):
   for each day of the period the cash in the till at the start and at the end of it. */
create or alter procedure kasa_dnevni_nalich (data_ot date, data_do date, kasa bigint)
returns (data_current date, nachalna_nalichnost double precision,
         kraina_nalichnost double precision)
as
declare variable den double precision;
begin
  select coalesce(sum(suma), 0) from kasa_dvijeniq(:kasa) x where x.data < :data_ot
    into :nachalna_nalichnost;
  data_current = data_ot;
  while (data_current <= data_do) do
  begin
    select coalesce(sum(suma), 0) from kasa_dvijeniq(:kasa) x where x.data = :data_current
      into :den;
    kraina_nalichnost = nachalna_nalichnost + den;
    suspend;
    nachalna_nalichnost = kraina_nalichnost;
    data_current = data_current + 1;
  end
end^

set term ; ^
