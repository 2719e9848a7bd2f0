/*
  EvteLin ERP - the rows a new database needs before its first start.
  No demo data: only switches, lookups the code addresses by fixed keys, the rows the shipped
  settings name, and the first user, without whom DB_Login cannot log in (it reads
  "select pk from potrebiteli").
*/

/* Replication off: regGen gives "0R<key>", gen_pk gives keys without a client part. */
insert into rep$system_info (pk, replicated, client_number) values (1, 0, 0);
/* The database itself as replication client 0: a database registered with it as its central
   database (DB_Login_Start.cs:433, max(number) + 1) gets number 1, 2, ... and so keys and
   rep$log rows of its own. */
insert into rep$clients (number, "ACTIVE") values (0, 1);

/* yes_no: the 0/1 flags (platena, prikliuchena, zabrana, zakrita, aktivna ...) are joined
   to it to print Не / Да. */
insert into yes_no (pk, text_bg) values (0, 'Не');
insert into yes_no (pk, text_bg) values (1, 'Да');

/* Payment methods: plashtaniq.nachin; the order of SpravkaPlashtForm.cs:362 and of the sales
   payment forms (1 cash, 2 bank transfer, 3 card). */
insert into nachini_plashtaniq (pk, nachin) values (1, 'В брой');
insert into nachini_plashtaniq (pk, nachin) values (2, 'По банков път');
insert into nachini_plashtaniq (pk, nachin) values (3, 'С карта');

/* Company forms: KontragentForm.cs:953 writes combo index + 1 into firmi.vidove_firmi_fk. */
insert into vidove_firmi (pk, is_del, init, ime) values (1, 0, 'ЕТ', 'Едноличен търговец');
insert into vidove_firmi (pk, is_del, init, ime) values (2, 0, 'СД', 'Събирателно дружество');
insert into vidove_firmi (pk, is_del, init, ime) values (3, 0, 'КД', 'Командитно дружество');
insert into vidove_firmi (pk, is_del, init, ime) values (4, 0, 'ООД', 'Дружество с ограничена отговорност');
insert into vidove_firmi (pk, is_del, init, ime) values (5, 0, 'ЕООД', 'Еднолично дружество с ограничена отговорност');
insert into vidove_firmi (pk, is_del, init, ime) values (6, 0, 'АД', 'Акционерно дружество');
insert into vidove_firmi (pk, is_del, init, ime) values (7, 0, 'ЕАД', 'Еднолично акционерно дружество');
insert into vidove_firmi (pk, is_del, init, ime) values (8, 0, 'КДА', 'Командитно дружество с акции');
insert into vidove_firmi (pk, is_del, init, ime) values (9, 0, 'ССК', 'Сдружение');
insert into vidove_firmi (pk, is_del, init, ime) values (10, 0, 'ДЗЗД', 'Дружество по ЗЗД');

/* Counterparty group 1: GroupKontr.cs:148 moves counterparties of deleted groups to it and
   ImportKontrForm.cs:523 files imported ones under it. */
insert into kontragenti_vid (pk, is_del, reg_number, ime) values (1, 0, '0R1', 'Без група');

/* Goods group 1, the root of the groups tree: StokiForm.cs files goods without a group under
   it and adds new groups below it. */
insert into stoki_vid (pk, is_del, reg_number, ime) values (1, 0, '0R1', 'Без група');

/* The home currency: StokiDostavchikForm.cs:338 writes valuti_fk 1, SpravkaDDSbalansForm
   prints invoices in 'лв.'. */
insert into valuti (pk, is_del, reg_number, ime, iniciali) values (1, 0, '0R1', 'Български лев', 'лв.');

/* The access rights the screens look up with checkPrava(kod), named as the node that
   PravaDostypForm shows for "<module>R<function>". */
insert into vidove_prava (pk, is_del, reg_number, kod, pravo) values (1, 0, '0R1', '3R3P1', 'Преоценка на стока');
insert into vidove_prava (pk, is_del, reg_number, kod, pravo) values (2, 0, '0R2', '4R14P1', 'Промяна на документи');
insert into vidove_prava (pk, is_del, reg_number, kod, pravo) values (3, 0, '0R3', '6R2P1', 'Лични продажби');
insert into vidove_prava (pk, is_del, reg_number, kod, pravo) values (4, 0, '0R4', '6R3P1', 'Лични дългове');
insert into vidove_prava (pk, is_del, reg_number, kod, pravo) values (5, 0, '0R5', '6R4P1', 'Лични продадени и доставени артикули');
insert into vidove_prava (pk, is_del, reg_number, kod, pravo) values (6, 0, '0R6', '6R5P1', 'Лични плащания');
insert into vidove_prava (pk, is_del, reg_number, kod, pravo) values (7, 0, '0R7', '7R1P1', 'Изтриване на докумнет');
insert into vidove_prava (pk, is_del, reg_number, kod, pravo) values (8, 0, '0R8', '7R2P1', 'Достъп до скрити докумнети');
insert into vidove_prava (pk, is_del, reg_number, kod, pravo) values (9, 0, '0R9', '7R3P1', 'Промяна на фактури');
insert into vidove_prava (pk, is_del, reg_number, kod, pravo) values (10, 0, '0R10', '7R4P1', 'Промяна на цени в бързи продажби');

/* The shop, workplace, warehouse, employee and client that conf/Nomenclatures*.fennerel name as
   0R1, the workplace's till (the payment screens list kasi) and its invoice book numbering from 1
   (gen_fak_nomer, SpravkaFakturi's credit notes). Addresses: MinNalichnostiForm and SkladoveForm
   read them as strings. */
insert into magazini (pk, is_del, reg_number, ime, adres, grad) values (1, 0, '0R1', 'Магазин', 'Адрес', 'Град');
insert into rabotni_mesta (pk, is_del, reg_number, rab_mqsto_nomer, magazini_fk) values (1, 0, '0R1', 1, 1);
insert into kasi (pk, is_del, reg_number, nomer, ime, rab_mesta_fk) values (1, 0, '0R1', 1, 'Каса 1', 1);
insert into skaldove (pk, is_del, reg_number, ime, magazini_fk, adres, grad) values (1, 0, '0R1', 'Склад', 1, 'Адрес', 'Град');
insert into slujiteli (pk, is_del, reg_number, mime, fime, egn) values (1, 0, '0R1', 'Служител', '1', '');
insert into kontragenti (pk, is_del, reg_number, ime, kontragenti_vid_fk, zabrana, klient_dost)
  values (1, 0, '0R1', 'Клиент', 1, 0, 1);
insert into fakturi_kochani (pk, is_del, reg_number, start_nomer, rab_mesta_fk) values (1, 0, '0R1', 1, 1);

/* The first user. DB_Login_Start.cs:76 needs a row in potrebiteli (key below 2 marks the
   admin session) and User_Login.cs:26 then offers the password "admin", kept here as its salt
   and hash (GlobalVars.potrebiteli.hashParola). The group holds
   every right above; its employee is the one above (UsersForm lists users with their employee). */
insert into potrebiteli_grupi (pk, is_del, reg_number, ime) values (1, 0, '0R1', 'Администратори');
insert into potr_grupi_prava (pk, is_del, reg_number, potr_grupi_fk, vidove_prava_fk)
  select pk, 0, '0R' || pk, 1, pk from vidove_prava;
insert into potrebiteli (pk, is_del, reg_number, "USER", rabotnici_fk, parola, potr_grupi_fk, pravo_syzdava, kol_09)
  values (1, 0, '0R1', 'admin', 1, 'buFEa9wrVAGGs/8DXJwmGQ==OTRlZf4tZYUVj8fHzJeoHw==', 1, 1, null);

commit;
