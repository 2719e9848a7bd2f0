/*
 * Builds one saved sale with its partner's company, our company's details and an earlier invoice,
 * then drives the invoice, debit note and warranty card screens and checks what they store and the
 * text the report form shows. The constructor sets the globals that point the invoice and debit
 * screens at sale 1. `Dokument<T>` reads the report text from the single open form of the given
 * type, so each test looks at the document its last click produced. The recipient's MOL is added
 * only by the tests that need it, so one test can check that the invoice is refused without it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace EvteLin.Tests
{
    // The documents of a saved sale: its details gathered, written, then shown by the report viewer.
    public class SaleDocumentsTests : IDisposable
    {
        public SaleDocumentsTests()
        {
            Ui.Init();
            Db.Fresh();
            // Sale 1 to the company "Мебели" ООД: two lines of 48 and 72 with VAT, one deleted line;
            // the last invoice of the books has number 41.
            DataManip.EditRecord("insert into nasha_firma_info (pk, is_del, ime, vidove_firmi_fk, bulstat, dds_nomer, sedalishte_adres, grad) values (1, 0, 'Евтелин', 5, '200100200', 'BG200100200', 'ул. Рила 1', 'София')");
            DataManip.EditRecord("update or insert into kontragenti (pk, is_del, reg_number, ime) values (1, 0, '0R1', 'Мебели')");
            DataManip.EditRecord("insert into firmi (pk, is_del, ime, vidove_firmi_fk, kontragenti_fk, bulstat, nomer_dds, sedalishte_adres, sedalishte_grad) values (1, 0, 'Мебели', 4, 1, '100200300', 'BG100200300', 'ул. Витоша 5', 'Пловдив')");
            DataManip.EditRecord("insert into mol_nashi (pk, is_del, reg_number, ime) values (1, 0, '0R1', 'Мария Колева')");
            DataManip.EditRecord("update or insert into slujiteli (pk, is_del, mime, fime) values (1, 0, 'Петя', 'Димова')");
            // The bill of 120 is the sale's total with VAT: 48 + 72 from the two live lines.
            DataManip.EditRecord("insert into smetki (pk, is_del, smetki_za_plashtane, valuti_fk) values (1, 0, 120, 1)");
            DataManip.EditRecord("insert into prodajbi (pk, is_del, data, kontragenti_fk, platena, smetka, smetka_dds, \"DANYCHNA OSNOVA\", valuti_fk, slujiteli_fk, smetki_fk, rab_mesta_fk) values (1, 0, '10.03.2026', 1, 1, 100, 120, 20, 1, 1, 1, 1)");
            DataManip.EditRecord("insert into prodajbi_list (pk, is_del, prodajbi_fk, cena_otstypka, cena_dds_otstypka) values (1, 0, 1, 40, 48)");
            DataManip.EditRecord("insert into prodajbi_list (pk, is_del, prodajbi_fk, cena_otstypka, cena_dds_otstypka) values (2, 0, 1, 60, 72)");
            // A deleted line with large sums; the invoice total of 120 shows that it is left out.
            DataManip.EditRecord("insert into prodajbi_list (pk, is_del, prodajbi_fk, cena_otstypka, cena_dds_otstypka) values (3, 1, 1, 1000, 1200)");
            // The newest invoice number is 41, so the next invoice is expected to take 42.
            DataManip.EditRecord("insert into fakturi (pk, is_del, nomer, fakturi_vid_fk) values (1, 0, '0000000041', 1)");
            // The screens read which sale to document, and whether the invoice is new, from these
            // globals.
            GlobalVars.ProdFaktura.prodPK = 1;
            GlobalVars.ProdFaktura.staraFakt = false;
            GlobalVars.KreditnoDebitno.prodPK = 1;
        }

        public void Dispose()
        {
            Ui.CloseAll();
        }

        private static void MolNaKlienta()
        {
            // The recipient's MOL belongs to partner 1, the sale's partner, with pk 1.
            DataManip.EditRecord("insert into mol_kontr (pk, is_del, reg_number, ime, kontragenti_fk) values (1, 0, '0R1', 'Иван Петров', 1)");
        }

        private static string Dokument<T>() where T : Form
        {
            // The report form shows its parameters and selection formula as text in `reportText`.
            // `Single` fails if no such form, or more than one, is open.
            return Ui.Find<TextBox>(Ui.OpenForms().OfType<T>().Single(), "reportText").Text;
        }

        [Fact]
        public void AnInvoiceTakesTheNextNumberAndTheSaleLinesAndShowsItsTotal()
        {
            MolNaKlienta();
            var form = new ProdFaktInfForm();
            Assert.Empty(Ui.Messages(() => form.Show()));
            // The recipient is shown with its company type around the name, taken from the `firmi`
            // row of partner 1.
            Assert.Equal("\"Мебели\" ООД", Ui.Find<ComboBox>(form, "comboPolIme").Text);
            Assert.Equal("Петя Димова", Ui.Find<TextBox>(form, "textIzdOt").Text);
            Ui.Find<TextBox>(form, "textPolOt").Text = "Иван Петров";
            // Making the invoice must raise no message. It then opens the invoice report form read
            // below.
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "buttonMake").PerformClick()));

            long fakt = DataManip.SelectInt64("select pk from fakturi where smetki_fk = 1 and fakturi_vid_fk = 1");
            // The number is the last one, 41, plus one, padded to ten digits.
            Assert.Equal("0000000042", DataManip.SelectString("select nomer from fakturi where pk = " + fakt));
            // The invoice lines sum to 120: the two live sale lines, without the deleted one.
            Assert.Equal(120.0, DataManip.SelectDouble("select sum(cena_dds_to) from fakturi_list where is_del = 0 and fakturi_fk = " + fakt));
            string text = Dokument<ProdFaktTotalForm>();
            Assert.Contains("FakturaNomer = 0000000042", text);
            Assert.Contains("pol_mol = Иван Петров", text);
            // The total of 120 is also written out in words, in leva and stotinki.
            Assert.Contains("slovom = сто и двадесет лв. и 00ст.", text);
        }

        [Fact]
        public void AnInvoiceWithoutTheRecipientsMolIsRefused()
        {
            var form = new ProdFaktInfForm();
            Ui.Messages(() => form.Show());
            // No MOL is typed and the partner has none, so making the invoice is refused.
            var messages = Ui.Messages(() => Ui.Find<Button>(form, "buttonMake").PerformClick());

            Assert.Equal("Не сте въвели МОЛ на получателя.", messages.Single());
            // Only the invoice from the constructor exists, so nothing was stored.
            Assert.Equal(1, DataManip.SelectInt("select count(*) from fakturi"));
        }

        [Fact]
        public void ADebitNoteOnTheInvoiceTakesTheNumberAfterIt()
        {
            MolNaKlienta();
            // An invoice numbered 42 already exists on the sale's bill, so the note must take the
            // next number.
            DataManip.EditRecord("insert into fakturi (pk, is_del, nomer, data, smetki_fk, fakturi_vid_fk, nachini_plashtane_fk, pol_mol_fk, izd_mol_fk) values (2, 0, '0000000042', '10.03.2026', 1, 1, 1, 1, 1)");
            var form = new ProdDebitnoInfForm();
            Assert.Empty(Ui.Messages(() => form.Show()));
            Assert.Equal("0000000043", Ui.Find<TextBox>(form, "textFakNomer").Text);
            Ui.Find<TextBox>(form, "textOsnovanie").Text = "Доставка на място";
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "buttonMake").PerformClick()));

            // The debit note is stored as document kind 4 on the sale's bill.
            Assert.Equal("0000000043", DataManip.SelectString("select nomer from fakturi where smetki_fk = 1 and fakturi_vid_fk = 4"));
            string text = Dokument<ProdDebForm>();
            Assert.Contains("FakturaNomer = 0000000043", text);
            Assert.Contains("osn_nachislqvane_dds = Доставка на място", text);
            // The report is filtered to sale 1.
            Assert.Contains("{prodajbi.pk} = 1", text);
        }

        [Fact]
        public void ADebitNoteIsPrintedWithItsOwnKey()
        {
            MolNaKlienta();
            var form = new ProdDebitnoInfForm();
            Assert.Empty(Ui.Messages(() => form.Show()));
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "buttonMake").PerformClick()));

            long note = DataManip.SelectInt64("select pk from fakturi where smetki_fk = 1 and fakturi_vid_fk = 4");
            // The selection also names the note's own row, so the report prints this note and not
            // another document of the sale.
            Assert.Contains("{prodajbi.pk} = 1 and {fakturi.pk} = " + note, Dokument<ProdDebForm>());
        }

        [Fact]
        public void ADebitNoteOnASaleWithAnAdvanceInvoiceNamesItsOwnRecipient()
        {
            MolNaKlienta();
            DataManip.EditRecord("insert into mol_kontr (pk, is_del, reg_number, ime, kontragenti_fk) values (2, 0, '0R2', 'Стоян Стоев', 2)");
            // An advance invoice (kind 2) on the same bill, whose recipient MOL belongs to partner
            // 2.
            DataManip.EditRecord("insert into fakturi (pk, is_del, nomer, data, smetki_fk, fakturi_vid_fk, nachini_plashtane_fk, pol_mol_fk, izd_mol_fk) values (2, 0, '0000000040', '01.03.2026', 1, 2, 1, 2, 1)");
            var form = new ProdDebitnoInfForm();
            Assert.Empty(Ui.Messages(() => form.Show()));
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "buttonMake").PerformClick()));

            string text = Dokument<ProdDebForm>();
            Assert.Contains("avans_text = Авансово плащане по фактура номер: 0000000040", text);
            // The note's recipient MOL is partner 1's, not the one on the advance invoice.
            Assert.Contains("pol_mol = Иван Петров", text);
        }

        [Fact]
        public void AWarrantyCardIsPrintedForTheGoodsLeftTicked()
        {
            // The form gets the goods as display strings, all of them ticked at the start.
            var form = new GaranciqInfForm(new List<string> { "0R1. Хладилник", "0R2. Фурна" });
            form.Show();
            Ui.Find<TextBox>(form, "textKlientIme").Text = "Георги Илиев";
            // Unticking the second good leaves only the first one on the card.
            Ui.Find<CheckedListBox>(form, "checkedListStoki").SetItemChecked(1, false);
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "buttonMake").PerformClick()));

            string text = Dokument<GaranciqForm>();
            Assert.Contains("KLIENT_IME = Георги Илиев", text);
            // The warranty term is 12, although the test never sets it.
            Assert.Contains("GAR_SROK = 12", text);
            // The goods end with a newline after the only ticked good, so the unticked one is not
            // printed.
            Assert.Contains("STOKI = 0R1. Хладилник" + Environment.NewLine, text);
        }
    }
}
