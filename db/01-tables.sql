/*
  EvteLin ERP - tables and generators.
  Firebird 3, dialect 3, database created with DEFAULT CHARACTER SET UTF8.

  Conventions taken from the code in src/:
  - pk and every *_fk column: BIGINT (read as (long) / SelectInt64).
    A key is client_number * 10^12 + a running number (DataManip.ConvertPK); gen_pk
    (02-procedures.sql) hands them out from the generator GEN_<TABLE>.
  - is_del and the other 0/1 flags: SMALLINT (written as '0' / '1', read with SelectInt16).
  - reg_number: the "<client>R<number>" text of DataManip.regGen / ConvertPK.PkToReg.
  - prices, sums, quantities: DOUBLE PRECISION; "(float)" reads: FLOAT.
  - dates are written as 'dd.MM.yyyy' text (DATE), times as 'HH:mm:ss' text (TIME).
  - Most inserts are positional (insert into t values (...)): each table lists its
    columns in the order those inserts need. Columns that a positional insert fills but
    that no statement names are called kol_NN (NN = position).
  - No foreign keys: the code writes 0 or '' into key columns in several places.
*/

/* ---------------------------------------------------------------- reference data */

create table yes_no (
  pk        bigint not null primary key,   /* 0 = Не, 1 = Да: joined to platena, prikliuchena, aktivna ... */
  text_bg   varchar(20)
);

create table valuti (
  pk        bigint not null primary key,
  is_del    smallint default 0,
  reg_number varchar(30),
  ime       varchar(100),
  iniciali  varchar(10)
);

/* DostValKursoveZadai.cs:47 and OfertaValKursoveZadai.cs:68 fix the order (16 values). */
create table valutni_kursove (
  pk              bigint not null primary key,
  is_del          smallint default 0,
  reg_number      varchar(30),
  data            date,
  pyrva_valuti_fk bigint,
  vtora_valuti_fk bigint,
  kurs_kupuva     double precision,
  kurs_prodava    double precision,   /* 1 unit of pyrva = kurs_prodava units of vtora */
  broi            integer,
  kol_10          smallint,           /* always written '1' */
  kol_11          varchar(100),
  kol_12          varchar(100),
  komentar        varchar(1000),
  potrebiteli_fk  bigint,
  rab_mesta_fk    bigint,
  kol_16          varchar(100)
);

create table nachini_plashtaniq (
  pk        integer not null primary key,  /* read as (int) */
  nachin    varchar(50)
);

create table vidove_firmi (
  pk        bigint not null primary key,  /* = combo index + 1 in KontragentForm */
  is_del    smallint default 0,
  init      varchar(20),
  ime       varchar(100)
);

create table vidove_prava (
  pk        bigint not null primary key,
  is_del    smallint default 0,
  reg_number varchar(30),
  kod       varchar(20),
  pravo     varchar(200)
);

create table potrebiteli_grupi (
  pk        bigint not null primary key,
  is_del    smallint default 0,
  reg_number varchar(30),
  ime       varchar(100)
);

/* PravaDostypForm.cs:215 */
create table potr_grupi_prava (
  pk              bigint not null primary key,
  is_del          smallint default 0,
  reg_number      varchar(30),
  potr_grupi_fk   bigint,
  vidove_prava_fk bigint
);

/* UsersForm.cs:497 (9 values) */
create table potrebiteli (
  pk            bigint not null primary key,
  is_del        smallint default 0,
  reg_number    varchar(30),
  "USER"        varchar(50),
  rabotnici_fk  bigint,          /* slujiteli.pk */
  parola        varchar(50),
  potr_grupi_fk bigint,
  pravo_syzdava smallint,        /* checkPravoSyzdava */
  kol_09        varchar(100)
);

create table slujiteli (
  pk         bigint not null primary key,
  is_del     smallint default 0,
  reg_number varchar(30),
  mime       varchar(100),
  fime       varchar(100),
  ime        varchar(100),
  egn        varchar(20)
);

create table magazini (
  pk         bigint not null primary key,
  is_del     smallint default 0,
  reg_number varchar(30),
  ime        varchar(200),
  adres      varchar(300),
  grad       varchar(100)
);

create table rabotni_mesta (
  pk              bigint not null primary key,
  is_del          smallint default 0,
  reg_number      varchar(30),
  rab_mqsto_nomer bigint,          /* read as (long) */
  magazini_fk     bigint
);

create table kasi (
  pk           bigint not null primary key,
  is_del       smallint default 0,
  reg_number   varchar(30),
  nomer        integer,            /* read as (int) */
  ime          varchar(100),
  rab_mesta_fk bigint
);

/* SkladoveForm.cs:150 fixes 32 columns; the table is named "skaldove" throughout the code. */
create table skaldove (
  pk          bigint not null primary key,
  is_del      smallint default 0,
  reg_number  varchar(30),
  ime         varchar(200),
  magazini_fk bigint,
  adres       varchar(300),
  grad        varchar(100),
  dyrjava     varchar(100),
  kol_09      varchar(100),
  kol_10      smallint,           /* written '0' */
  sklad_reg   varchar(30),        /* written with the new pk */
  kol_12      varchar(100),
  opisanie    varchar(1000),
  zabelejka   varchar(1000),
  edro_drebno smallint,
  kol_16      smallint,           /* written '1' */
  otvoren_na  date,
  aktiven     smallint,
  kol_19 varchar(100), kol_20 varchar(100), kol_21 varchar(100), kol_22 varchar(100),
  kol_23 varchar(100), kol_24 varchar(100), kol_25 varchar(100), kol_26 varchar(100),
  kol_27 varchar(100), kol_28 varchar(100), kol_29 varchar(100), kol_30 varchar(100),
  kol_31 varchar(100), kol_32 varchar(100)
);

/* StokiMerniEdForm.cs:501 */
create table merni_edinici (
  pk         bigint not null primary key,
  is_del     smallint default 0,
  reg_number varchar(30),
  ime        varchar(100),
  iniciali   varchar(20),
  zabelejka  varchar(1000),
  materialna smallint
);

/* Groups of goods, a tree (TreeOperations.cs): roditel_fk is the parent group, null at the root. */
create table stoki_vid (
  pk         bigint not null primary key,
  is_del     smallint default 0,
  reg_number varchar(30),
  ime        varchar(200),
  grupa      varchar(200),
  roditel_fk bigint
);

/* StokiForm.cs:494 (13 values) */
create table stoki (
  pk            bigint not null primary key,
  is_del        smallint default 0,
  reg_number    varchar(30),
  ime           varchar(300),
  kod           varchar(50),       /* read as (string) */
  teglo         double precision,
  materialna    smallint,
  proizvoditel  varchar(200),
  proizvedeno_v varchar(200),
  prod_surovina smallint,          /* 1 product, 2 raw material */
  stoki_vid_fk  bigint,
  snimka        varchar(500),
  komentar      varchar(1000)
);

/* StokiForm.cs:506 */
create table stoki_merni_ed (
  pk               bigint not null primary key,
  is_del           smallint default 0,
  reg_number       varchar(30),
  stoki_fk         bigint,
  merni_edinici_fk bigint,
  osnovna          smallint
);

/* StokiForm.cs:588 */
create table stoki_ezici (
  pk         bigint not null primary key,
  is_del     smallint default 0,
  reg_number varchar(30),
  stoki_fk   bigint,
  ime        varchar(300),
  merna_ed   varchar(50)
);

/* StokiForm.cs:561, :675 and :696 (9 values, formula before kolichestvo). formula is read as (short). */
create table barkod (
  pk                bigint not null primary key,
  is_del            smallint default 0,
  reg_number        varchar(30),
  barkod            varchar(50),
  formula           smallint,
  kolichestvo       double precision,
  stoki_merni_ed_fk bigint,
  mnojitel          bigint,
  komentar          varchar(500)
);

/* ProdZamenqemiForm.cs: the goods that can stand in for a good. */
create table stoki_zamenqemi (
  pk           bigint not null primary key,
  is_del       smallint default 0,
  reg_number   varchar(30),
  stoki_fk     bigint,
  zamenqema_fk bigint
);

create table drehi_info (
  pk         bigint not null primary key,
  is_del     smallint default 0,
  reg_number varchar(30),
  stoki_fk   bigint,
  model      varchar(200),
  razmer     varchar(100),
  cvqt       varchar(100),
  systav     varchar(300)
);

/* StokiForm.cs:529 (13 values). ceni_vid_fk: 1 selling price, 2 purchase price. */
create table ceni (
  pk                bigint not null primary key,
  is_del            smallint default 0,
  reg_number        varchar(30),
  ime               varchar(100),
  ceni_vid_fk       bigint,
  stoki_fk          bigint,
  stoki_merni_ed_fk bigint,
  kontragenti_fk    bigint,
  cena              double precision,
  valuti_fk         bigint,
  magazini_fk       bigint,
  kolichestvo_ot    double precision,  /* quantity prices for zaredi_cena; null = any */
  kolichestvo_do    double precision
);

/* PromOtstForm.cs:275 */
create table prom_otst (
  pk                 bigint not null primary key,
  is_del             smallint default 0,
  reg_number         varchar(30),
  ceni_fk            bigint,
  magazini_fk        bigint,
  kontragenti_fk     bigint,
  to_procent         double precision,
  aktivna            smallint,
  validna_data_start date,
  validna_data_end   date
);

/* MinNalichnostiForm.cs:366. skaldove_fk is the spelling of MinNalichnostiForm.cs:113. */
create table min_max_nalichnosti (
  pk                bigint not null primary key,
  is_del            smallint default 0,
  reg_number        varchar(30),
  stoki_fk          bigint,
  skladove_fk       bigint,
  min_kolichestvo   double precision,
  kol_07            double precision,
  max_kolichestvo   double precision,
  kol_09            double precision,
  stoki_merni_ed_fk bigint,
  skaldove_fk       computed by (skladove_fk)
);

/* DostavkaForm.Save.cs:84 */
create table serial_nums (
  pk          bigint not null primary key,
  is_del      smallint default 0,
  reg_number  varchar(30),
  stoki_fk    bigint,
  ser_pravila varchar(100)
);

/* DostavkaForm.Save.cs:87 */
create table srok_na_godnost (
  pk             bigint not null primary key,
  is_del         smallint default 0,
  reg_number     varchar(30),
  serial_nums_fk bigint,
  kol_05         varchar(100),
  godno_do       date,
  uslovie        varchar(500),
  kol_08         varchar(100)
);

/* ProdajbaForm.Lines.cs:206, ProdajbaForm.Save.cs:329 */
create table ne_nalichni_prtidi (
  pk         bigint not null primary key,
  is_del     smallint default 0,
  reg_number varchar(30),
  partida_fk bigint                 /* serial_nums.pk */
);

/* ---------------------------------------------------------------- counterparties */

/* Groups of counterparties, a tree like stoki_vid. */
create table kontragenti_vid (
  pk         bigint not null primary key,
  is_del     smallint default 0,
  reg_number varchar(30),
  ime        varchar(100),
  roditel_fk bigint
);

/* KontragentForm.cs:1041, ImportKontrForm.cs:523 (13 values) */
create table kontragenti (
  pk                  bigint not null primary key,
  is_del              smallint default 0,
  reg_number          varchar(30),
  ime                 varchar(300),
  kontragenti_vid_fk  bigint,
  zabrana             smallint,        /* yes_no */
  kol_07              varchar(100),
  dopylnitelna_inf    varchar(1000),
  komentar            varchar(1000),
  klient_dost         smallint,        /* 1 client, 2 supplier, 3 both; read as Int16 */
  mail                varchar(300),
  email               varchar(200),
  nachin_plashtane_fk bigint
);

/* KontragentForm.cs:1046, ImportKontrForm.cs:543 */
create table firmi (
  pk               bigint not null primary key,
  is_del           smallint default 0,
  reg_number       varchar(30),
  ime              varchar(300),
  vidove_firmi_fk  bigint,
  kontragenti_fk   bigint,
  bulstat          varchar(30),
  nomer_dds        varchar(30),
  sobstvenik       varchar(200),
  sedalishte_adres varchar(300),
  sedalishte_grad  varchar(100),
  zakrita          smallint          /* yes_no */
);

/* KontragentForm.cs:1049, ImportKontrForm.cs:580 */
create table mol_kontr (
  pk             bigint not null primary key,
  is_del         smallint default 0,
  reg_number     varchar(30),
  ime            varchar(200),
  egn            varchar(20),
  kontragenti_fk bigint
);

/* MoloveNashiForm.cs:227/235/153 need is_del and reg_number; see the report about
   the 4-value insert of MoloveNashiForm.cs:241. */
create table mol_nashi (
  pk           bigint not null primary key,
  is_del       smallint default 0,
  reg_number   varchar(30),
  ime          varchar(200),
  egn          varchar(20),
  rabotnici_fk bigint
);

create table obshti_otstypki (
  pk             bigint not null primary key,
  is_del         smallint default 0,
  reg_number     varchar(30),
  kontragenti_fk bigint,
  to_procent     double precision
);

/* KlientskiKartiForm.cs:124 */
create table klientski_karti (
  pk             bigint not null primary key,
  is_del         smallint default 0,
  reg_number     varchar(30),
  kontragenti_fk bigint,
  nomer          varchar(50)        /* read as (string) */
);

/* telefonenUkazForm.cs:207, ImportKontrForm.cs:562 (22 values) */
create table lica_za_vryzka (
  pk                   bigint not null primary key,
  is_del               smallint default 0,
  reg_number           varchar(30),
  l_ime                varchar(100),
  b_ime                varchar(100),
  f_ime                varchar(100),
  egn                  varchar(20),
  kontragenti_fk       bigint,
  dlyjnost             varchar(100),
  prqkor               varchar(100),
  obrazovanie          varchar(100),
  grad                 varchar(100),
  adres_mestojitelstvo varchar(300),
  adres_rabota         varchar(300),
  kol_15               varchar(300),
  dop_inf              varchar(1000),
  komentar             varchar(1000),
  mps_b                smallint,
  mps_c                smallint,
  mps_d                smallint,
  mail                 varchar(300),
  email                varchar(200)
);

/* telefonenUkazForm.cs:275, ImportKontrForm.cs:568 */
create table telefoni_lica_vryzka (
  pk                bigint not null primary key,
  is_del            smallint default 0,
  reg_number        varchar(30),
  tel_nomer         varchar(50),
  lica_za_vryzka_fk bigint,
  operator          varchar(50),
  grad              varchar(100),
  dyrjava           varchar(100),
  kol_09            integer
);

/* ImportKontrForm.cs:551 (24 values) */
create table ofisi_kontragenti (
  pk              bigint not null primary key,
  is_del          smallint default 0,
  reg_number      varchar(30),
  kontr_fk        bigint,
  adres           varchar(300),
  grad            varchar(100),
  otgovornici     varchar(300),
  prednaznachenie varchar(300),
  aktiven         smallint,          /* read as (short) */
  otkrit_na       date,
  kol_11 varchar(100), kol_12 varchar(100), kol_13 varchar(100), kol_14 varchar(100),
  kol_15 varchar(100), kol_16 varchar(100), kol_17 varchar(100), kol_18 varchar(100),
  kol_19 varchar(100), kol_20 varchar(100), kol_21 varchar(100), kol_22 varchar(100),
  kol_23 varchar(100), kol_24 varchar(100)
);

/* ImportKontrForm.cs:557 */
create table tel_ofisi_kontr (
  pk             bigint not null primary key,
  is_del         smallint default 0,
  reg_number     varchar(30),
  ofisi_kontr_fk bigint,
  tel_nomer      varchar(50),
  operator       varchar(50),
  kol_07         varchar(100)
);

create table banki (
  pk         bigint not null primary key,
  is_del     smallint default 0,
  reg_number varchar(30),
  ime        varchar(200),
  bic        varchar(20)
);

/* BankSmetkiKontrForm.cs:434. nasha_kontr: 1 our account, 2 a counterparty's. */
create table bankovi_smetki (
  pk             bigint not null primary key,
  is_del         smallint default 0,
  reg_number     varchar(30),
  ime            varchar(200),
  iban           varchar(50),
  smetka_nomer   varchar(50),
  banki_fk       bigint,
  kontragenti_fk bigint,
  komentar       varchar(1000),
  nasha_kontr    smallint
);

create table bankovi_transferi (
  pk                   bigint not null primary key,
  is_del               smallint default 0,
  reg_number           varchar(30),
  ot_bankovi_smetki_fk bigint
);

create table nasha_firma_info (
  pk               bigint not null primary key,
  is_del           smallint default 0,
  reg_number       varchar(30),
  ime              varchar(300),
  vidove_firmi_fk  bigint,
  bulstat          varchar(30),
  dds_nomer        varchar(30),
  sedalishte_adres varchar(300),
  grad             varchar(100)
);

/* ---------------------------------------------------------------- bills and payments */

/* DostavkaForm.Save.cs:34, OfertaForm.cs:990, ProdajbaForm.Save.cs:48 ... (8 values) */
create table smetki (
  pk                   bigint not null primary key,
  is_del               smallint default 0,
  reg_number           varchar(30),
  smetki_za_plashtane  double precision,  /* the sum of the bill */
  data                 date,
  platena              smallint,
  kraen_srok_plashtane date,
  valuti_fk            bigint
);

/* DostavkaPlashtaForm.cs:316, ProdajbaPlashtaForm.cs:312 ... (15 values) */
create table plashtaniq (
  pk                   bigint not null primary key,
  is_del               smallint default 0,
  reg_number           varchar(30),
  smetki_fk            bigint,
  bankovi_transferi_fk bigint,
  data                 date,
  "TIME"               time,
  nomer                integer,          /* running number of the payment on the bill */
  nachin               integer,          /* nachini_plashtaniq.pk: 1 cash, 2 card, 3 bank */
  suma                 double precision,
  kasi_fk              bigint,
  potrebiteli_fk       bigint,
  valuti_fk            bigint,
  magazini_fk          bigint,
  kol_15               varchar(100)
);

/* Fiscal receipts of payments: SpravkaDDSbalansForm.cs:108 keeps the sales that have one. */
create table kasovi_bonove (
  pk            bigint not null primary key,
  is_del        smallint default 0,
  plashtaniq_fk bigint
);

/* KasoviOperaciiForm.cs:425 (17 values). vid_deistvie: 1 move between tills,
   2 expense, 3 income, 4 shortage, 5 opening balance (comboVid index + 1). */
create table deistviq_kasi (
  pk             bigint not null primary key,
  is_del         smallint default 0,
  reg_number     varchar(30),
  vid_deistvie   integer,
  kasa_edno      bigint,
  kasa_dve       bigint,
  pari           double precision,
  valuti_fk      bigint,
  potrebiteli_fk bigint,
  slujiteli_fk   bigint,
  data           date,
  vreme          time,
  prichina       varchar(500),
  komentar       varchar(1000),
  kol_15         varchar(100),
  vzet_ot_fk     bigint,
  vzet_ot        varchar(200)
);

create table razhodi_vid (
  pk         bigint not null primary key,
  is_del     smallint default 0,
  reg_number varchar(30),
  ime        varchar(200)
);

create table razhodi (
  pk             bigint not null primary key,
  is_del         smallint default 0,
  reg_number     varchar(30),
  data           date,
  vreme          time,
  razmer         double precision,
  valuti_fk      bigint,
  razhodi_vid_fk bigint,
  opisanie       varchar(500),
  dostavki_fk    bigint             /* the delivery of the expense (NovRazhod) */
);

create table zaemi (
  pk                   bigint not null primary key,
  is_del               smallint default 0,
  reg_number           varchar(30),
  data                 date,
  "TIME"               time,
  kontragenti_fk       bigint,
  razmer               double precision,
  razmer_valuti_fk     bigint,
  lihva_procent        double precision,
  ot_nas_kym_nas       smallint,       /* yes_no */
  vyrnat               smallint,       /* yes_no, read with SelectInt16 */
  kraen_srok_vryshtane date,
  data_vryshtane       date,
  vreme_vryshtane      time,
  rabotnici_fk         bigint,
  vzet_daden_na        varchar(200),
  smetki_fk            bigint
);

/* ---------------------------------------------------------------- documents */

/* DostavkaForm.Save.cs:55, PorychkaForm.GridEdit.cs:402, PorychkaForm.ToSale.cs:48 (21 values) */
create table dostavki (
  pk                   bigint not null primary key,
  is_del               smallint default 0,
  reg_number           varchar(30),
  data                 date,
  "TIME"               time,
  kontragenti_fk       bigint,
  magazini_fk          bigint,
  nomer_dokument       varchar(100),
  platena              smallint,
  smetka               double precision,
  smetka_dds           double precision,
  dds_procent          double precision,
  danychna_osnova      double precision,
  valuti_fk            bigint,
  kraen_srok_plashtane date,
  prikliuchena         smallint,
  potrebiteli_fk       bigint,
  rabotnici_fk         bigint,
  smetki_fk            bigint,
  rabotni_mesta_fk     bigint,
  dostavki_vid         smallint       /* 1 delivery, 2 credit note, 3 debit note, 4 stock note */
);

/* DostavkaForm.Save.cs:76/195, PorychkaForm.GridEdit.cs:413, PorychkaForm.ToSale.cs:83 (20 values).
   cena_dds_otstypka: the name VryshtaniqForm.cs:212 reads. */
create table dostavki_list (
  pk                bigint not null primary key,
  is_del            smallint default 0,
  reg_number        varchar(30),
  dostavki_fk       bigint,
  stoki_fk          bigint,
  skladove_fk       bigint,
  kolichestvo       double precision,
  stoki_merni_ed_fk bigint,
  ed_cena           double precision,
  ed_cena_dds       double precision,
  dds_razmer        double precision,
  dds_procent       float,             /* read as (float), DostavkaForm.Load.cs:378 */
  cena              double precision,
  cena_dds          double precision,
  zabelejka         varchar(500),
  serien_nomer      varchar(100),
  valuti_fk         bigint,
  otstypka_procent  double precision,  /* read as (double), DostavkaForm.Load.cs:374 */
  cena_otstypka     double precision,
  cena_otstypka_dds double precision,
  cena_dds_otstypka computed by (cena_otstypka_dds)
);

/* ProdajbaForm.Save.cs:66, ProdajbaForm.GoodsList.cs:143, OfertaForm.cs:1799, PorychkaForm.ToSale.cs:186,
   StokiDostavchikForm.cs:338 (20 values). Most statements name the VAT sum
   "DANYCHNA OSNOVA" (with a space), SpravkaDDSbalansForm.cs:96 names it DANYCHNA_OSNOVA. */
create table prodajbi (
  pk                  bigint not null primary key,
  is_del              smallint default 0,
  reg_number          varchar(30),
  data                date,
  "TIME"              time,
  kontragenti_fk      bigint,
  magazini_fk         bigint,
  nomer_dokument      varchar(500),
  platena             smallint,
  smetka              double precision,
  smetka_dds          double precision,
  dds_procent         double precision,
  "DANYCHNA OSNOVA"   double precision,
  valuti_fk           bigint,
  kraen_srok_plashane date,
  prikliuchena        smallint,
  potrebiteli_fk      bigint,
  slujiteli_fk        bigint,
  smetki_fk           bigint,
  rab_mesta_fk        bigint,
  danychna_osnova     computed by ("DANYCHNA OSNOVA")
);

/* ProdajbaForm.Save.cs:96/258, ProdajbaForm.GoodsList.cs:179, OfertaForm.cs:1821, PorychkaForm.ToSale.cs:218,
   ProdajbaFastForm.cs:1235, StokiDostavchikForm.cs:365 (21 values) */
create table prodajbi_list (
  pk                bigint not null primary key,
  is_del            smallint default 0,
  reg_number        varchar(30),
  prodajbi_fk       bigint,
  stoki_fk          bigint,
  skladove_fk       bigint,
  kolichestvo       double precision,
  stoki_merni_ed_fk bigint,
  ed_cena           double precision,
  kol_10            double precision,  /* always written '0' */
  dds_razmer        double precision,
  ed_cena_dds       double precision,
  dds_procent       double precision,  /* read as (float)(double) */
  cena              double precision,
  cena_dds          double precision,
  zabelejka         varchar(500),
  serien_nomer      varchar(100),
  valuti_fk         bigint,
  otstypka_procent  float,             /* read as (float) */
  cena_otstypka     double precision,
  cena_dds_otstypka double precision
);

/* ProdajbaForm.Save.cs:286 */
create table skriti_prodajbi (
  pk          bigint not null primary key,
  is_del      smallint default 0,
  reg_number  varchar(30),
  prodajbi_fk bigint
);

/* OfertaForm.cs:1010 (25 values) */
create table oferti (
  pk                   bigint not null primary key,
  is_del               smallint default 0,
  reg_number           varchar(30),
  data                 date,
  "TIME"               time,
  kontragenti_fk       bigint,
  magazini_fk          bigint,
  nomer_dokument       varchar(100),
  validna_do           date,
  validna_ot           date,
  kol_11               smallint,        /* always written '1' */
  valuta_promqna       smallint,
  kol_13               varchar(100),
  platena              smallint,
  smetka               double precision,
  smetka_dds           double precision,
  valuti_fk            bigint,
  kraen_srok_plashtane date,
  prikliuchena         smallint,
  danychna_osnova      double precision,
  potrebiteli_fk       bigint,
  rabotnici_fk         bigint,
  rabotni_mesta_fk     bigint,
  dds_procent          double precision,
  smetki_fk            bigint
);

/* OfertaForm.cs:1043/1146 (20 values) */
create table oferti_list (
  pk                bigint not null primary key,
  is_del            smallint default 0,
  reg_number        varchar(30),
  oferti_fk         bigint,
  stoki_fk          bigint,
  skaldove_fk       bigint,
  kolichestvo       double precision,
  stoki_merni_ed_fk bigint,
  ed_cena           double precision,
  dds_razmer        double precision,
  ed_cena_dds       double precision,
  dds_procent       float,             /* read as (float) */
  cena              double precision,
  cena_dds          double precision,
  zabelejka         varchar(500),
  serien_nomer      varchar(100),
  valuti_fk         bigint,
  otstypka_procent  float,             /* read as (float) */
  cena_otstypka     double precision,
  cena_otstypka_dds double precision
);

/* PorychkaForm.Lines.cs:260 (24 values) */
create table porychki (
  pk                   bigint not null primary key,
  is_del               smallint default 0,
  reg_number           varchar(30),
  data                 date,
  "TIME"               time,
  kontragenti_fk       bigint,
  magazini_fk          bigint,
  nomer_dokument       varchar(100),
  kraen_srok_dostavka  date,
  jelana_data          date,
  nai_rano             date,
  kol_12               varchar(100),
  platena              smallint,
  smetka               double precision,
  smetka_dds           double precision,
  valuti_fk            bigint,
  kraen_srok_plashtane date,
  prikliuchena         smallint,
  danychna_osnova      double precision,
  potrebiteli_fk       bigint,
  rabotnici_fk         bigint,
  rabotni_mesta_fk     bigint,
  dds_procent          double precision,
  smetki_fk            bigint
);

/* The lines of an order: the code names this table porychki_fk (PorychkaForm.Lines.cs:302/404). */
create table porychki_fk (
  pk                bigint not null primary key,
  is_del            smallint default 0,
  reg_number        varchar(30),
  porychki_fk       bigint,
  stoki_fk          bigint,
  skaldove_fk       bigint,
  kolichestvo       double precision,
  stoki_merni_ed_fk bigint,
  ed_cena           double precision,
  dds_razmer        double precision,
  ed_cena_dds       double precision,
  dds_procent       float,             /* read as (float) */
  cena              double precision,
  cena_dds          double precision,
  zabelejka         varchar(500),
  serien_nomer      varchar(100),
  valuti_fk         bigint,
  otstypka_procent  float,             /* read as (float) */
  cena_otstypka     double precision,
  cena_otstypka_dds double precision
);

/* PorychkaForm.GridEdit.cs:421 */
create table porychka_dostavki_link (
  pk          bigint not null primary key,
  is_del      smallint default 0,
  reg_number  varchar(30),
  porychki_fk bigint,
  dostavki_fk bigint
);

/* Invoices: no statement inserts them; the columns are the ones read by name
   (select * in DostFaktForm, ProdDebForm, ProdFaktTotalForm) and filtered on. */
create table fakturi (
  pk                    bigint not null primary key,
  is_del                smallint default 0,
  reg_number            varchar(30),
  nomer                 varchar(20),       /* read as (string) */
  data                  date,
  "TIME"                time,
  smetki_fk             bigint,
  fakturi_vid_fk        bigint,            /* 1 invoice, 2 advance, 3 credit, 4 debit note */
  nachini_plashtane_fk  bigint,            /* read as (long) */
  stoinost              double precision,
  suma_plashtane        double precision,
  izd_ime               varchar(300),
  izd_adres             varchar(300),
  izd_grad              varchar(100),
  izd_dyrjava           varchar(100),
  izd_bulstat           varchar(30),
  izd_dds_nomer         varchar(30),
  izd_mol_fk            bigint,
  pol_ime               varchar(300),
  pol_adres             varchar(300),
  pol_grad              varchar(100),
  pol_bulstat           varchar(30),
  pol_dds_nomer         varchar(30),
  pol_mol_fk            bigint,
  pol_bankovi_smetki_fk bigint,
  osnovanie_dds         varchar(300),
  usloviq               varchar(500),
  priel                 varchar(200),
  systavil              varchar(200),
  smetka                varchar(50)
);

create table fakturi_list (
  pk          bigint not null primary key,
  is_del      smallint default 0,
  reg_number  varchar(30),
  fakturi_fk  bigint,
  prodajbi_list_fk bigint,         /* the sale line the invoice line was written from */
  oferti_list_fk   bigint,         /* the offer line, for an offer's invoice (OfertaFaktInfForm) */
  cena_to     double precision,
  cena_dds_to double precision
);

create table fakturi_ezici (
  pk         bigint not null primary key,
  is_del     smallint default 0,
  reg_number varchar(30),
  fakturi_fk bigint
);

create table fakturi_kochani (
  pk           bigint not null primary key,
  is_del       smallint default 0,
  reg_number   varchar(30),
  kochan       varchar(50),
  start_nomer  bigint,
  rab_mesta_fk bigint             /* the invoice book of a workplace, see gen_fak_nomer */
);

/* Goods receipts; read with select * in DostSkladovaForm and SertifikatStokiForm. */
create table stokovi_razpiski (
  pk            bigint not null primary key,
  is_del        smallint default 0,
  reg_number    varchar(30),
  nomer         varchar(20),
  data          date,
  smetki_fk     bigint,
  fakturi_fk    bigint,            /* read as (Int64) */
  mps_fk        varchar(30),       /* read with SelectString, then Convert.ToInt64 */
  izd_mol_fk    bigint,
  pol_mol_fk    bigint,
  izd_ime       varchar(300),
  izd_adres     varchar(300),
  izd_grad      varchar(100),
  izd_bulstat   varchar(30),
  izd_dds_nomer varchar(30),
  pol_ime       varchar(300),
  pol_adres     varchar(300),
  pol_grad      varchar(100),
  pol_bulstat   varchar(30),
  pol_dds_nomer varchar(30),
  mqsto         varchar(200),
  predal        varchar(200),
  priel         varchar(200),
  tovarit_fk    varchar(100)       /* read as (string) */
);

/* ---------------------------------------------------------------- stock movements */

/* Brak.cs:400 - write-off */
create table brak (
  pk           bigint not null primary key,
  is_del       smallint default 0,
  reg_number   varchar(30),
  data         date,
  "TIME"       time,
  magazini_fk  bigint,
  slujiteli_fk bigint,
  skladove_fk  bigint
);

/* Brak.cs:424 */
create table brak_list (
  pk                bigint not null primary key,
  is_del            smallint default 0,
  reg_number        varchar(30),
  stoki_fk          bigint,
  skladove_fk       bigint,
  kolichestvo       double precision,
  stoki_merni_ed_fk bigint,
  kol_08            smallint,          /* always written '0' */
  brak_fk           bigint
);

/* ReviziqForm.cs:469, BarkodReviziq.cs:74, ImportNalichnosti.cs:215, StokiForm.cs:576 */
create table revizii (
  pk               bigint not null primary key,
  is_del           smallint default 0,
  reg_number       varchar(30),
  data             date,
  "TIME"           time,
  skladove_fk      bigint,
  magazini_fk      bigint,
  rabotni_mesta_fk bigint,
  potrebiteli_fk   bigint,
  slujiteli_fk     bigint,
  komentar         varchar(1000),
  kol_12           varchar(100)
);

/* ReviziqForm.cs:495 ... (14 values). A line with korigirani = 1 sets the stock to
   prebroeni (counted) from izchisleni (computed): gen_nalichnosti adds the difference. */
create table revizii_list (
  pk                bigint not null primary key,
  is_del            smallint default 0,
  reg_number        varchar(30),
  revizii_fk        bigint,
  stoki_fk          bigint,
  izchisleni        double precision,
  prebroeni         double precision,
  kol_08            double precision,
  stoki_merni_ed_fk bigint,
  vina_fk           bigint,
  vina              varchar(300),
  izchis_nemark     smallint,
  korigirani        smallint,
  kol_14            smallint
);

/* ReviziqSerialForm.cs:366 */
create table revizii_serial (
  pk               bigint not null primary key,
  is_del           smallint default 0,
  reg_number       varchar(30),
  data             date,
  "TIME"           time,
  skladove_fk      bigint,
  magazini_fk      bigint,
  rabotni_mesta_fk bigint,
  potrebiteli_fk   bigint,
  slujiteli_fk     bigint,
  komentar         varchar(1000),
  kol_12           varchar(100)
);

/* ReviziqSerialForm.cs:380 (15 values) */
create table revizii_serial_list (
  pk                bigint not null primary key,
  is_del            smallint default 0,
  reg_number        varchar(30),
  revizii_serial_fk bigint,
  stoki_fk          bigint,
  izchisleni        double precision,
  prebroeni         double precision,
  kol_08            double precision,
  stoki_merni_ed_fk bigint,
  vina_fk           bigint,
  vina              varchar(300),
  izchis_nemark     smallint,
  korigirani        smallint,
  kol_14            smallint,
  serien_nomer      varchar(100)
);

/* VryshtaniqForm.cs:415 (16 values) - goods a customer returns */
create table reklamacii_prod (
  pk             bigint not null primary key,
  is_del         smallint default 0,
  reg_number     varchar(30),
  prodajbi_fk    bigint,
  data           date,
  vreme          time,
  kol_07         smallint,
  kol_08         date,
  kol_09         smallint,
  kol_10         smallint,
  nomer          integer,
  magazini_fk    bigint,
  rab_mesta_fk   bigint,
  potrebiteli_fk bigint,
  slujiteli_fk   bigint,
  kol_16         smallint
);

/* VryshtaniqForm.cs:442/481 (19 values) */
create table reklamacii_prod_list (
  pk                 bigint not null primary key,
  is_del             smallint default 0,
  reg_number         varchar(30),
  reklamacii_prod_fk bigint,
  stoki_fk           bigint,
  skladove_fk        bigint,
  kolichestvo        double precision,
  stoki_merni_ed_fk  bigint,
  ed_cena            double precision,
  ed_cena_dds        double precision,
  cena               double precision,
  dds_razmer         double precision,
  cena_dds           double precision,
  otstypka_procent   double precision,
  zabelejka          varchar(500),
  serien_nomer       varchar(100),
  kol_17             smallint,
  valuti_fk          bigint,
  prichina           varchar(500)      /* read as (string) */
);

/* VryshtaniqForm.cs:505 (15 values) - goods returned to a supplier. The first column
   holds the delivery key; VryshtaniqForm.cs:507 counts by it under the name "prodajbi". */
create table reklamacii_dost (
  prodajbi       bigint,
  pk             bigint not null primary key,
  is_del         smallint default 0,
  reg_number     varchar(30),
  data           date,
  vreme          time,
  kol_07         smallint,
  kol_08         date,
  kol_09         smallint,
  nomer          integer,
  magazini_fk    bigint,
  kol_12         smallint,
  rab_mesta_fk   bigint,
  potrebiteli_fk bigint,
  slujiteli_fk   bigint
);

/* VryshtaniqForm.cs:532 (19 values) */
create table reklamacii_dost_list (
  pk                 bigint not null primary key,
  is_del             smallint default 0,
  reg_number         varchar(30),
  reklamacii_dost_fk bigint,
  stoki_fk           bigint,
  skladove_fk        bigint,
  kolichestvo        double precision,
  stoki_merni_ed_fk  bigint,
  ed_cena            double precision,
  ed_cena_dds        double precision,
  cena               double precision,
  dds_razmer         double precision,
  cena_dds           double precision,
  dds_procent        double precision,
  zabelejka          varchar(500),
  serien_nomer       varchar(100),
  kol_17             varchar(100),
  valuti_fk          bigint,
  kol_19             smallint
);

/* ---------------------------------------------------------------- service visits */

/* TehPoseshtenieInfForm.cs:65 */
create table tehnichesko_poseshtenie (
  pk             bigint not null primary key,
  is_del         smallint default 0,
  reg_number     varchar(30),
  otgovornik     varchar(200),
  pomoshtnik     varchar(200),
  avtomobil      varchar(200),
  ime_klient     varchar(200),
  adres_klient   varchar(300),
  telefon_klient varchar(50),
  data           date,
  chas           time
);

/* TehPoseshtenieInfForm.cs:82: 18 services and two trailing nulls */
create table teh_pos_uslugi_list (
  pk          bigint not null primary key,
  is_del      smallint default 0,
  reg_number  varchar(30),
  teh_pos_fk  bigint,
  dopyl_uslugi_1  varchar(200), dopyl_uslugi_2  varchar(200), dopyl_uslugi_3  varchar(200),
  dopyl_uslugi_4  varchar(200), dopyl_uslugi_5  varchar(200), dopyl_uslugi_6  varchar(200),
  dopyl_uslugi_7  varchar(200), dopyl_uslugi_8  varchar(200), dopyl_uslugi_9  varchar(200),
  dopyl_uslugi_10 varchar(200), dopyl_uslugi_11 varchar(200), dopyl_uslugi_12 varchar(200),
  dopyl_uslugi_13 varchar(200), dopyl_uslugi_14 varchar(200), dopyl_uslugi_15 varchar(200),
  dopyl_uslugi_16 varchar(200), dopyl_uslugi_17 varchar(200), dopyl_uslugi_18 varchar(200),
  dopyl_uslugi_19 varchar(200), dopyl_uslugi_20 varchar(200)
);

/* TehPoseshtenieInfForm.cs:114: the form writes combo texts and serial rules, not keys */
create table teh_pos_model_list (
  pk             bigint not null primary key,
  is_del         smallint default 0,
  reg_number     varchar(30),
  teh_pos_fk     bigint,
  vyt_tqlo_m1_fk varchar(200),
  vyt_tqlo_m2_fk varchar(200),
  vyt_tqlo_m3_fk varchar(200),
  vyn_tqlo_m1_fk varchar(200),
  vyn_tqlo_m2_fk varchar(200),
  vyn_tqlo_m3_fk varchar(200),
  vyt_tqlo_s1_fk varchar(200),
  vyt_tqlo_s2_fk varchar(200),
  vyt_tqlo_s3_fk varchar(200),
  vyn_tqlo_s1_fk varchar(200),
  vyn_tqlo_s2_fk varchar(200),
  vyn_tqlo_s3_fk varchar(200)
);

/* TehPoseshtenieInfForm.cs:125 */
create table teh_pos_raboti_list (
  pk              bigint not null primary key,
  is_del          smallint default 0,
  reg_number      varchar(30),
  teh_pos_fk      bigint,
  raboti_za_izv_1 varchar(300),
  raboti_za_izv_2 varchar(300),
  raboti_za_izv_3 varchar(300),
  izv_raboti_1    varchar(300),
  izv_raboti_2    varchar(300),
  izv_raboti_3    varchar(300)
);

/* ---------------------------------------------------------------- replication */

/* Row pk = 1 only (03-data.sql). replicated read as (short), client_number as (Int64). */
create table rep$system_info (
  pk            bigint not null primary key,
  replicated    smallint default 0 not null,
  client_number bigint default 0 not null
);

create table rep$clients (
  number   bigint not null primary key,
  "ACTIVE" smallint default 1
);

/* Inserted with a column list (ReplicateForm.cs:71/114): pk, time_stamp and usr fill themselves. */
create table rep$log (
  pk            bigint generated by default as identity primary key,
  tablica_ime   varchar(63),
  client_number bigint,
  time_stamp    timestamp default current_timestamp,
  sql_type      smallint,              /* 1: the query is run as "update or " + sql_query */
  sql_query     varchar(8000),
  usr           varchar(63) default current_user
);

create table rep$trans (
  pk            bigint generated by default as identity primary key,
  replicated_pk bigint,
  client_number bigint
);

/* ---------------------------------------------------------------- generators
   One per table whose keys come from gen_pk: GEN_<TABLE>. gen_pk adds client_number * 10^12. */

create sequence gen_valuti;
create sequence gen_valutni_kursove;
create sequence gen_vidove_firmi;
create sequence gen_vidove_prava;
create sequence gen_potrebiteli_grupi;
create sequence gen_potr_grupi_prava;
create sequence gen_potrebiteli;
create sequence gen_slujiteli;
create sequence gen_magazini;
create sequence gen_rabotni_mesta;
create sequence gen_kasi;
create sequence gen_skaldove;
create sequence gen_merni_edinici;
create sequence gen_stoki_vid;
create sequence gen_stoki;
create sequence gen_stoki_merni_ed;
create sequence gen_stoki_ezici;
create sequence gen_barkod;
create sequence gen_stoki_zamenqemi;
create sequence gen_drehi_info;
create sequence gen_ceni;
create sequence gen_prom_otst;
create sequence gen_min_max_nalichnosti;
create sequence gen_serial_nums;
create sequence gen_srok_na_godnost;
create sequence gen_ne_nalichni_prtidi;
create sequence gen_kontragenti_vid;
create sequence gen_kontragenti;
create sequence gen_firmi;
create sequence gen_mol_kontr;
create sequence gen_mol_nashi;
create sequence gen_obshti_otstypki;
create sequence gen_klientski_karti;
create sequence gen_lica_za_vryzka;
create sequence gen_telefoni_lica_vryzka;
create sequence gen_ofisi_kontragenti;
create sequence gen_tel_ofisi_kontr;
create sequence gen_banki;
create sequence gen_bankovi_smetki;
create sequence gen_bankovi_transferi;
create sequence gen_nasha_firma_info;
create sequence gen_smetki;
create sequence gen_plashtaniq;
create sequence gen_deistviq_kasi;
create sequence gen_razhodi_vid;
create sequence gen_razhodi;
create sequence gen_zaemi;
create sequence gen_dostavki;
create sequence gen_dostavki_list;
create sequence gen_prodajbi;
create sequence gen_prodajbi_list;
create sequence gen_skriti_prodajbi;
create sequence gen_oferti;
create sequence gen_oferti_list;
create sequence gen_porychki;
create sequence gen_porychki_fk;
create sequence gen_porychka_dostavki_link;
create sequence gen_fakturi;
create sequence gen_fakturi_list;
create sequence gen_fakturi_ezici;
create sequence gen_fakturi_kochani;
create sequence gen_stokovi_razpiski;
create sequence gen_brak;
create sequence gen_brak_list;
create sequence gen_revizii;
create sequence gen_revizii_list;
create sequence gen_revizii_serial;
create sequence gen_revizii_serial_list;
create sequence gen_reklamacii_prod;
create sequence gen_reklamacii_prod_list;
create sequence gen_reklamacii_dost;
create sequence gen_reklamacii_dost_list;
create sequence gen_tehnichesko_poseshtenie;
create sequence gen_teh_pos_uslugi_list;
create sequence gen_teh_pos_model_list;
create sequence gen_teh_pos_raboti_list;
