/*
 * Tests that seed one saved offer straight into a fresh database, then open the forms for its
 * invoice, its printed form and its shortage report and check what they show or write. The forms
 * take the offer and client from GlobalVars.OfertaFaktura and the warehouse from
 * GlobalVars.Oferti, so these are set before a form is built. A form's make button opens a viewer
 * whose "reportText" box holds the document, and Dokument reads it back. Ui.Messages wraps each
 * action, and an empty result means the action produced no message text.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace EvteLin.Tests
{
    // The documents of a saved offer: its invoice, its printed form and the goods short for it.
    public class OfertiDocumentsTests : IDisposable
    {
        public OfertiDocumentsTests()
        {
            // Ui.Init runs before any form is created; Dispose closes every form so none carry
            // over to the next test.
            Ui.Init();
            Db.Fresh();
            // Offer 1 to "Мебели" ООД on account 7, made by Петя Димова: two tables of 100 and ten
            // chairs of 25 in warehouse 1 (300 and 60 with VAT), one deleted line.
            DataManip.EditRecord("insert into nasha_firma_info (pk, is_del, ime, vidove_firmi_fk, bulstat, dds_nomer, sedalishte_adres, grad) values (1, 0, 'Евтелин', 5, '200100200', 'BG200100200', 'ул. Рила 1', 'София')");
            DataManip.EditRecord("insert into mol_nashi (pk, is_del, reg_number, ime) values (1, 0, '0R1', 'Мария Колева')");
            // "update or insert" matches on the key, so it works whether or not Db.Fresh already
            // left a row with key 1.
            DataManip.EditRecord("update or insert into kontragenti (pk, is_del, reg_number, ime) values (1, 0, '0R1', 'Мебели')");
            DataManip.EditRecord("insert into firmi (pk, is_del, ime, vidove_firmi_fk, kontragenti_fk, bulstat, nomer_dds, sedalishte_adres, sedalishte_grad) values (1, 0, 'Мебели', 4, 1, '100200300', 'BG100200300', 'ул. Витоша 5', 'Пловдив')");
            DataManip.EditRecord("insert into mol_kontr (pk, is_del, reg_number, ime, kontragenti_fk) values (1, 0, '0R1', 'Иван Петров', 1)");
            DataManip.EditRecord("update or insert into slujiteli (pk, is_del, mime, fime) values (1, 0, 'Петя', 'Димова')");
            // The account the offer points to through smetki_fk; its amount equals the offer's
            // smetka_dds.
            DataManip.EditRecord("insert into smetki (pk, is_del, smetki_za_plashtane, valuti_fk) values (7, 0, 360, 1)");
            DataManip.EditRecord("insert into oferti (pk, is_del, data, kontragenti_fk, validna_ot, validna_do, platena, smetka, smetka_dds, valuti_fk, rabotnici_fk, rabotni_mesta_fk, smetki_fk) values (1, 0, '10.03.2026', 1, '10.03.2026', '10.04.2026', 0, 300, 360, 1, 1, 1, 7)");
            DataManip.EditRecord("insert into merni_edinici (pk, is_del, iniciali) values (1, 0, 'бр.')");
            DataManip.EditRecord("insert into stoki (pk, is_del, reg_number, ime) values (1, 0, '0R1', 'Маса')");
            DataManip.EditRecord("insert into stoki (pk, is_del, reg_number, ime) values (2, 0, '0R2', 'Стол')");
            DataManip.EditRecord("insert into stoki_merni_ed (pk, is_del, stoki_fk, merni_edinici_fk) values (1, 0, 1, 1)");
            DataManip.EditRecord("insert into stoki_merni_ed (pk, is_del, stoki_fk, merni_edinici_fk) values (2, 0, 2, 1)");
            DataManip.EditRecord("insert into oferti_list (pk, is_del, oferti_fk, stoki_fk, skaldove_fk, kolichestvo, stoki_merni_ed_fk, cena_otstypka, cena_otstypka_dds) values (1, 0, 1, 1, 1, 2, 1, 200, 240)");
            DataManip.EditRecord("insert into oferti_list (pk, is_del, oferti_fk, stoki_fk, skaldove_fk, kolichestvo, stoki_merni_ed_fk, cena_otstypka, cena_otstypka_dds) values (2, 0, 1, 2, 1, 10, 2, 100, 120)");
            // This line is marked deleted (is_del 1): the expected totals are 240 + 120 = 360,
            // while counting it would give 960, and its 50 chairs would swell the shortage.
            DataManip.EditRecord("insert into oferti_list (pk, is_del, oferti_fk, stoki_fk, skaldove_fk, kolichestvo, stoki_merni_ed_fk, cena_otstypka, cena_otstypka_dds) values (3, 1, 1, 2, 1, 50, 2, 500, 600)");
            // Klient_PK is a string, unlike ofertaPK.
            GlobalVars.OfertaFaktura.ofertaPK = 1;
            GlobalVars.OfertaFaktura.Klient_PK = "1";
        }

        public void Dispose()
        {
            Ui.CloseAll();
        }

        /// <summary>
        /// Single throws unless exactly one form of type T is open, so a missing or repeated
        /// document fails the test here.
        /// </summary>
        private static string Dokument<T>() where T : Form
        {
            return Ui.Find<TextBox>(Ui.OpenForms().OfType<T>().Single(), "reportText").Text;
        }

        [Fact]
        public void AnOffersInvoiceGoesOnTheOffersAccountWithItsLinesAndIsShown()
        {
            var form = new OfertaFaktInfForm();
            Assert.Empty(Ui.Messages(() => form.Show()));
            // The client's name is shown in quotes, followed by the kind of company read for the
            // firmi row.
            Assert.Equal("\"Мебели\" ООД", Ui.Find<ComboBox>(form, "comboPolIme").Text);
            // The employee's first and family names come out joined by one space.
            Assert.Equal("Петя Димова", Ui.Find<TextBox>(form, "textIzdOt").Text);
            // The first invoice of a fresh database gets number 1, padded to ten digits.
            Assert.Equal("0000000001", Ui.Find<TextBox>(form, "textFakNomer").Text);
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "buttonMake").PerformClick()));

            // SelectInt64 finds the new invoice by the offer's account 7 and the invoice kind, so
            // exactly one such row must have been made.
            long fakt = DataManip.SelectInt64("select pk from fakturi where smetki_fk = 7 and fakturi_vid_fk = 1");
            // 360 is 240 + 120 from the two live lines.
            Assert.Equal(360.0, DataManip.SelectDouble("select suma_plashtane from fakturi where pk = " + fakt));
            // The invoice lines keep a link to the offer lines they came from, and their
            // VAT-inclusive amounts add up to the same 360.
            Assert.Equal(360.0, DataManip.SelectDouble("select sum(cena_dds_to) from fakturi_list where is_del = 0 and oferti_list_fk in (1, 2) and fakturi_fk = " + fakt));
            string text = Dokument<OfertaFaktForm>();
            Assert.Contains("FakturaNomer = 0000000001", text);
            Assert.Contains("pol_mol = Иван Петров", text);
            // The amount is also written out in words, with zero stotinki.
            Assert.Contains("slovom = триста и шестдесет лева и нула ст.", text);
            // The report's record filter limits it to offer 1 and its undeleted lines.
            Assert.Contains("{oferti.pk} = 1 and {oferti_list.is_del} = 0", text);
        }

        [Fact]
        public void APrintedOfferCarriesItsClientValidityAndMaker()
        {
            var form = new OfertaPrintInfoForm();
            Assert.Empty(Ui.Messages(() => form.Show()));
            // Text typed here before the click reaches the document as "otnosno".
            Ui.Find<TextBox>(form, "textOtnosno").Text = "Обзавеждане";
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "buttonMake").PerformClick()));

            string text = Dokument<OfertaPrintForm>();
            Assert.Contains("klient = \"Мебели\" ООД", text);
            Assert.Contains("predstavitel = Иван Петров", text);
            Assert.Contains("otnosno = Обзавеждане", text);
            // validna_do is taken from the offer row and printed in the same day-month-year form
            // it was inserted in.
            Assert.Contains("validna_do = 10.04.2026", text);
            Assert.Contains("izgotvena = Петя Димова", text);
            Assert.Contains("{oferti.pk} = 1", text);
        }

        [Fact]
        public void TheGoodsShortForAnOfferAreThoseTheWarehouseHoldsTooFewOf()
        {
            // Three tables and four chairs were delivered to warehouse 1.
            DataManip.EditRecord("insert into dostavki (pk, is_del, data) values (1, 0, '01.03.2026')");
            // Table: 3 held against 2 offered, so it is not short and gets no row.
            DataManip.EditRecord("insert into dostavki_list (pk, is_del, dostavki_fk, stoki_fk, skladove_fk, kolichestvo, stoki_merni_ed_fk) values (1, 0, 1, 1, 1, 3, 1)");
            // Chair: 4 held against 10 offered gives the single row, 10 - 4 = 6 short; the deleted
            // line's 50 do not count.
            DataManip.EditRecord("insert into dostavki_list (pk, is_del, dostavki_fk, stoki_fk, skladove_fk, kolichestvo, stoki_merni_ed_fk) values (2, 0, 1, 2, 1, 4, 2)");
            // The warehouse is read from GlobalVars when the form is built, so it is set first.
            GlobalVars.Oferti.sklad = 1;
            var form = new SpravkaOfertiNedostigForm();
            Assert.Empty(Ui.Messages(() => form.Show()));

            DataGridViewRow red = Ui.Find<DataGridView>(form, "dataNedostig").Rows.Cast<DataGridViewRow>().Single();
            // The cells hold text: "reg_number. name", unit, offered, held, short.
            Assert.Equal(new object[] { "0R2. Стол", "бр.", "10", "4", "6" }, red.Cells.Cast<DataGridViewCell>().Select(c => c.Value));
        }
    }
}
