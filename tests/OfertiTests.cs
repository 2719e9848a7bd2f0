/*
 * Tests that drive the offer form as a user would: finding a partner through the search form,
 * adding goods priced from the price list, saving, paying, making a sale and loading an offer from
 * the list. The constructor seeds a fresh database with partners, a shop with workplace and till,
 * an employee, a warehouse, and two goods with prices. ZapazenaOferta adds a saved offer for tests
 * that start from one. The offer form reads from GlobalVars.Oferti whether it is new and which
 * offer to load, so these are set before each form is built. Dispose closes all forms and writes
 * back the settings files read when the instance was made.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace EvteLin.Tests
{
    // The offer screen: goods offered to a partner, saved, paid and listed.
    public class OfertiTests : IDisposable
    {
        // Saving an offer and paying it rewrite these settings files of the program's folder.
        readonly Dictionary<string, string> conf = new[] { "conf/Nomenclatures.fennerel", "conf/Plashtane.fennerel" }
            .ToDictionary(f => AppDomain.CurrentDomain.BaseDirectory + f, f => File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + f));

        public OfertiTests()
        {
            Ui.Init();
            // The user name is set before the database and any form are touched.
            GlobalVars.potrebiteli.UserName = "admin";
            Db.Fresh();
            // Two clients, a shop with a workplace and a till, an employee, a warehouse, and two
            // goods by the piece: a table at 100 and a chair at 25.
            DataManip.EditRecord("update or insert into kontragenti (pk, is_del, reg_number, ime, kontragenti_vid_fk, klient_dost) values (1, 0, '0R1', 'Мебели', 1, 1)");
            // Only this partner's name holds "дърво", which is what the search in NovaOferta
            // relies on.
            DataManip.EditRecord("insert into kontragenti (pk, is_del, reg_number, ime, kontragenti_vid_fk, klient_dost) values (2, 0, '0R2', 'Дърводелец', 1, 3)");
            DataManip.EditRecord("update or insert into magazini (pk, is_del, reg_number, ime) values (1, 0, '0R1', 'Център')");
            DataManip.EditRecord("update or insert into rabotni_mesta (pk, is_del, reg_number, rab_mqsto_nomer, magazini_fk) values (1, 0, '0R1', 1, 1)");
            DataManip.EditRecord("update or insert into kasi (pk, is_del, reg_number, nomer, ime, rab_mesta_fk) values (1, 0, '0R1', 1, 'Каса 1', 1)");
            DataManip.EditRecord("update or insert into slujiteli (pk, is_del, reg_number, mime, fime) values (1, 0, '0R1', 'Иван', 'Петров')");
            DataManip.EditRecord("update or insert into skaldove (pk, is_del, reg_number, ime) values (1, 0, '0R1', 'Склад')");
            DataManip.EditRecord("insert into merni_edinici (pk, is_del, reg_number, ime, iniciali) values (1, 0, '0R1', 'брой', 'бр.')");
            DataManip.EditRecord("insert into stoki (pk, is_del, reg_number, ime) values (1, 0, '0R1', 'Маса')");
            DataManip.EditRecord("insert into stoki (pk, is_del, reg_number, ime) values (2, 0, '0R2', 'Стол')");
            DataManip.EditRecord("insert into stoki_merni_ed (pk, is_del, reg_number, stoki_fk, merni_edinici_fk) values (1, 0, '0R1', 1, 1)");
            DataManip.EditRecord("insert into stoki_merni_ed (pk, is_del, reg_number, stoki_fk, merni_edinici_fk) values (2, 0, '0R2', 2, 1)");
            // Price rows are tied to a good and its unit row: the table at 100 and, on the next
            // line, the chair at 25.
            DataManip.EditRecord("insert into ceni (pk, is_del, reg_number, ceni_vid_fk, stoki_fk, stoki_merni_ed_fk, cena, valuti_fk) values (1, 0, '0R1', 1, 1, 1, 100, 1)");
            DataManip.EditRecord("insert into ceni (pk, is_del, reg_number, ceni_vid_fk, stoki_fk, stoki_merni_ed_fk, cena, valuti_fk) values (2, 0, '0R2', 1, 2, 2, 25, 1)");
        }

        public void Dispose()
        {
            Ui.CloseAll();
            // Each file gets back the text it had when this instance was made, so what a test's
            // save or payment wrote does not reach the next test.
            foreach (var f in conf)
                File.WriteAllText(f.Key, f.Value);
        }

        // Offer 1 of the shop to "Дърводелец" on account 1: two tables and three chairs, 275 лв.
        static void ZapazenaOferta()
        {
            // 275 = 2 × 100 + 3 × 25.
            DataManip.EditRecord("insert into smetki (pk, is_del, reg_number, smetki_za_plashtane, data, platena, kraen_srok_plashtane, valuti_fk) values (1, 0, '0R1', 275, '10.03.2026', 0, '10.03.2026', 1)");
            // Partner 2, unpaid (platena 0) and not closed (prikliuchena 0), on account 1 and made
            // by employee 1 at workplace 1.
            DataManip.EditRecord("insert into oferti (pk, is_del, reg_number, data, \"TIME\", kontragenti_fk, magazini_fk, validna_ot, validna_do, platena, smetka, smetka_dds, valuti_fk, kraen_srok_plashtane, prikliuchena, rabotnici_fk, rabotni_mesta_fk, smetki_fk) " +
                "values (1, 0, '0R1', '10.03.2026', '10:00:00', 2, 1, '10.03.2026', '10.04.2026', 0, 275, 275, 1, '10.03.2026', 0, 1, 1, 1)");
            // With dds_procent 0 every amount with VAT equals the one without: 2 × 100 = 200 here
            // and 3 × 25 = 75 below.
            DataManip.EditRecord("insert into oferti_list (pk, is_del, oferti_fk, stoki_fk, skaldove_fk, kolichestvo, stoki_merni_ed_fk, ed_cena, ed_cena_dds, dds_procent, cena, cena_dds, valuti_fk, otstypka_procent, cena_otstypka, cena_otstypka_dds) " +
                "values (1, 0, 1, 1, 1, 2, 1, 100, 100, 0, 200, 200, 1, 0, 200, 200)");
            DataManip.EditRecord("insert into oferti_list (pk, is_del, oferti_fk, stoki_fk, skaldove_fk, kolichestvo, stoki_merni_ed_fk, ed_cena, ed_cena_dds, dds_procent, cena, cena_dds, valuti_fk, otstypka_procent, cena_otstypka, cena_otstypka_dds) " +
                "values (2, 0, 1, 2, 1, 3, 2, 25, 25, 0, 75, 75, 1, 0, 75, 75)");
        }

        /// <summary>
        /// Last takes the most recently opened form of type T, which is the one the preceding click
        /// opened even if an older one is still open.
        /// </summary>
        static T Open<T>() where T : Form
        {
            return Ui.OpenForms().OfType<T>().Last();
        }

        /// <summary>
        /// Looks only one level down: the drop-down items of each top menu of "menuStrip"; Single
        /// throws unless exactly one carries the name. The click runs inside Ui.Answering with
        /// answer, and its returned list is passed on.
        /// </summary>
        static List<string> MenuClick(Form form, string item, DialogResult answer = DialogResult.OK)
        {
            return Ui.Answering(answer, () => Ui.Find<MenuStrip>(form, "menuStrip").Items.OfType<ToolStripMenuItem>()
                .SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>()).Single(i => i.Name == item).PerformClick());
        }

        // A new offer of the shop's employee, workplace and warehouse for the partner found by name.
        static OfertaForm NovaOferta()
        {
            // Must be set before the constructor so the form starts as a new offer.
            GlobalVars.Oferti.nova = true;
            var form = new OfertaForm();
            Assert.Empty(Ui.Messages(() => form.Show()));
            Assert.Empty(MenuClick(form, "nameToolStripMenuItem"));
            var find = Open<OfertaFindKontrForm>();
            // The lower-case search text still finds the partner whose name starts with a capital,
            // as the check below confirms.
            Ui.Find<TextBox>(find, "textKontr").Text = "дърво";
            Ui.Find<Button>(find, "buttonFind").PerformClick();
            Ui.Find<Button>(find, "buttonOK").PerformClick();
            // The partner combo shows "reg_number. name".
            Assert.Equal("0R2. Дърводелец", Ui.Find<ComboBox>(form, "comboKontragent").Text);
            foreach (string combo in new[] { "comboMagazin", "comboSlujitel", "comboSklad", "comboRabMqsto" })
                Ui.Find<ComboBox>(form, combo).SelectedIndex = 0;
            return form;
        }

        /// <summary>
        /// stoka is a position in comboStoki, not a good's key; kolichestvo is the raw text typed,
        /// so bad input can be tried too.
        /// </summary>
        static List<string> Dobavi(OfertaForm form, int stoka, string kolichestvo)
        {
            Ui.Find<ComboBox>(form, "comboStoki").SelectedIndex = stoka;
            Ui.Find<TextBox>(form, "textKolichestvo").Text = kolichestvo;
            return Ui.Messages(() => Ui.Find<Button>(form, "buttonAdd").PerformClick());
        }

        [Fact]
        public void AnOfferOfTwoGoodsForAPartnerFoundByNameIsSaved()
        {
            var form = NovaOferta();
            // The price list gives the prices (items are sorted by name: Маса, Стол).
            Assert.Empty(Dobavi(form, 0, "2"));
            Assert.Empty(Dobavi(form, 1, "3"));
            // 2 × 100 + 3 × 25 = 275, shown with two decimals.
            Assert.Equal("Общо 275.00лв.", Ui.Find<Label>(form, "labelTotal").Text);
            // The save is answered No, and the first message collected must be the success text.
            var messages = Ui.Answering(DialogResult.No, () => Ui.Find<Button>(form, "buttonSave").PerformClick());

            Assert.Equal("Офертата е запазена успешно.", messages.First());
            Assert.Equal(2, DataManip.SelectInt64("select kontragenti_fk from oferti"));
            Assert.Equal(275.0, DataManip.SelectDouble("select s.smetki_za_plashtane from smetki s, oferti o where o.smetki_fk = s.pk"));
            // Expects good 1 with quantity 2 and good 2 with 3; the doubles 2 and 3 print without
            // decimals, giving "1:2 2:3".
            Assert.Equal("1:2 2:3", string.Join(" ", Enumerable.Range(1, 2).Select(s => s + ":" +
                DataManip.SelectDouble("select kolichestvo from oferti_list where is_del = 0 and stoki_fk = " + s))));
        }

        [Fact]
        public void AQuantityThatIsNoNumberIsRefused()
        {
            var form = NovaOferta();

            // A quantity in words is refused with exactly one message, and no line is added to the
            // grid.
            Assert.Equal("Стойността за количеството е неправилна", Dobavi(form, 0, "две").Single());
            Assert.Empty(Ui.Find<DataGridView>(form, "dataGridView").Rows);
        }

        [Fact]
        public void ASavedOfferIsPaidInFullInCash()
        {
            ZapazenaOferta();
            // nova false with staraOfertaPK makes the form load saved offer 1 instead of starting
            // a new one.
            GlobalVars.Oferti.nova = false;
            GlobalVars.Oferti.staraOfertaPK = 1;
            var form = new OfertaForm();
            Assert.Empty(Ui.Messages(() => form.Show()));
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "buttonPay").PerformClick()));
            var pay = Open<OfertaPlashtaForm>();
            Ui.Find<ComboBox>(pay, "comboMagazini").SelectedIndex = 0;
            Ui.Find<ComboBox>(pay, "comboKasi").SelectedIndex = 0;
            // The full 275 of the offer comes up as the amount to pay.
            Assert.Equal("275.00", Ui.Find<TextBox>(pay, "textVBroi").Text);

            Assert.Equal("Плащането е извършено.", Ui.Messages(() => Ui.Find<Button>(pay, "buttonPlati").PerformClick()).Single());
            Assert.Equal(1, DataManip.SelectInt("select platena from oferti where pk = 1"));
            // The payment is on the offer's account 1 and till 1, for the full 275.
            Assert.Equal(275.0, DataManip.SelectDouble("select suma from plashtaniq where smetki_fk = 1 and nachin = 1 and kasi_fk = 1"));
            // Once the payment is done the offer form is usable again.
            Assert.True(form.Enabled);
        }

        [Fact]
        public void ASaleIsMadeFromAnOfferOnlyOnce()
        {
            ZapazenaOferta();
            GlobalVars.Oferti.nova = false;
            GlobalVars.Oferti.staraOfertaPK = 1;
            var form = new OfertaForm();
            Assert.Empty(Ui.Messages(() => form.Show()));
            // The sale is confirmed by answering Yes.
            MenuClick(form, "prodajbaToolStripMenuItem", DialogResult.Yes);
            Assert.Equal(1, DataManip.SelectInt("select count(*) from prodajbi where smetki_fk = 1"));

            // A second form on the same offer: its attempt is refused with a message and the sale
            // count stays at 1.
            form = new OfertaForm();
            Assert.Empty(Ui.Messages(() => form.Show()));
            Assert.Equal("Вече съществува продажба по тази оферта.", MenuClick(form, "prodajbaToolStripMenuItem", DialogResult.Yes).Single());
            Assert.Equal(1, DataManip.SelectInt("select count(*) from prodajbi where smetki_fk = 1"));
        }

        [Fact]
        public void OffersAreListedAndTheChosenOneIsLoaded()
        {
            ZapazenaOferta();
            GlobalVars.Oferti.nova = true;
            var form = new OfertaForm();
            Ui.Messages(() => form.Show());
            // Skip(1) lets through at most one message; any more fails the test. Loading a listed
            // offer disposes the current form.
            Assert.Empty(MenuClick(form, "loadSaleToolStripMenuItem", DialogResult.Yes).Skip(1));
            Assert.True(form.IsDisposed);
            var spravka = Open<SpravkaOferti>();
            // The range covers the saved offer's date, so the list holds exactly that one offer.
            Ui.Find<DateTimePicker>(spravka, "dateFrom").Value = new DateTime(2026, 3, 1);
            Ui.Find<DateTimePicker>(spravka, "dateTo").Value = new DateTime(2026, 3, 31);
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(spravka, "buttonMake").PerformClick()));
            DataGridView grid = Ui.Find<DataGridView>(spravka, "dataOferti");
            // Values of columns 0, 3, 6 and 10 of the single row: key 1 as long, the partner's
            // name, 275 as double and "Не" for the unpaid offer.
            Assert.Equal(new object[] { 1L, "Дърводелец", 275.0, "Не" }, new[] { 0, 3, 6, 10 }.Select(i => grid.Rows.Cast<DataGridViewRow>().Single().Cells[i].Value));

            // OnCellDoubleClick is protected, so it is reached through reflection with column 1,
            // row 0, and any question it raises is answered Yes.
            Ui.Answering(DialogResult.Yes, () => typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(1, 0) }));
            var zaredena = Open<OfertaForm>();
            // The loaded form's title names offer 1, and its total matches the saved lines.
            Assert.Equal("Преглед на оферта номер: 1", zaredena.Text);
            Assert.Equal("Общо 275.00лв.", Ui.Find<Label>(zaredena, "labelTotal").Text);
        }
    }
}
