/*
 * Drives the fast sale screen from scanned barcodes through a payment form to the receipt bytes
 * that a fiscal-device process receives. The constructor seeds shop, workplace, warehouse,
 * employee and till with key 1, six clients with a sale each, and two goods with barcodes and
 * prices. It then starts the device process and waits for its FiscalPrinter.tty file. A test
 * typically scans codes with scan, saves with pay to reach the payment form, pays, and checks the
 * sale, payment rows and the text that receipt reads from the device's output file. Dispose stops
 * the process and removes both files before hiding the forms.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace EvteLin.Tests
{
    // The till: goods scanned into ProdajbaFastForm, paid through ProdajbaPlashtaFastForm or, in the
    // hypermarket, in cash with change through HipermarketPlashtaForm; receipts on a Tremol printer.
    public class TillTests : IDisposable
    {
        /// <summary>
        /// A new temporary file per test instance; the device process is given its path, and
        /// receipt reads it.
        /// </summary>
        readonly string received = Path.GetTempFileName();
        readonly Process device;

        public TillTests()
        {
            Ui.Init();
            Db.Fresh();
            GlobalVars.potrebiteli.UserName = "admin";
            // Marks the sale as new in the global state the sale forms read.
            GlobalVars.Prodajbi.nova = true;
            // The shop, workplace, warehouse and employee (admin's) of conf/NomenclaturesHipermarket, a till.
            DataManip.EditRecord("update or insert into magazini (pk, is_del, reg_number, ime) values (1, 0, '0R1', 'Център')");
            // Each row is written whether or not its key already exists.
            DataManip.EditRecord("update or insert into rabotni_mesta (pk, is_del, reg_number, rab_mqsto_nomer, magazini_fk) values (1, 0, '0R1', 1, 1)");
            // The warehouse table is named skaldove as written.
            DataManip.EditRecord("update or insert into skaldove (pk, is_del, reg_number, ime, magazini_fk) values (1, 0, '0R1', 'Склад', 1)");
            DataManip.EditRecord("update or insert into slujiteli (pk, is_del, reg_number, mime, fime) values (1, 0, '0R1', 'Иван', 'Петров')");
            DataManip.EditRecord("update or insert into kasi (pk, is_del, reg_number, nomer, ime, rab_mesta_fk) values (1, 0, '0R1', 1, 'Каса 1', 1)");
            // Six clients with a sale each: SearchKlient's quick buttons.
            for (int i = 1; i <= 6; i++)
            {
                // Client i gets key i and registration '0R'+i, so client 4 is '0R4. Клиент 4'.
                DataManip.EditRecord("update or insert into kontragenti (pk, is_del, reg_number, ime, kontragenti_vid_fk, klient_dost) values (" + i + ", 0, '0R" + i + "', 'Клиент " + i + "', 1, 1)");
                // Sales get keys 101 to 106, one per client, 100 + i.
                DataManip.EditRecord("insert into prodajbi (pk, is_del, kontragenti_fk) values (" + (100 + i) + ", 0, " + i + ")");
            }
            // Bread and milk in pieces, each with a barcode and a price.
            DataManip.EditRecord("insert into merni_edinici (pk, is_del, reg_number, ime, iniciali) values (1, 0, '0R1', 'брой', 'бр.')");
            // Each tuple holds pk, name and the price as SQL literal text, pasted as it stands
            // into the insert.
            foreach (var stoka in new[] { Tuple.Create(1, "Хляб", "1.2"), Tuple.Create(2, "Мляко", "2.35") })
            {
                int pk = stoka.Item1;
                DataManip.EditRecord("insert into stoki (pk, is_del, reg_number, ime) values (" + pk + ", 0, '0R" + pk + "', '" + stoka.Item2 + "')");
                DataManip.EditRecord("insert into stoki_merni_ed (pk, is_del, stoki_fk, merni_edinici_fk) values (" + pk + ", 0, " + pk + ", 1)");
                // Barcodes '380000'+pk give 3800001 for bread and 3800002 for milk, each counting
                // as a quantity of 1.
                DataManip.EditRecord("insert into barkod (pk, is_del, barkod, kolichestvo, formula, stoki_merni_ed_fk) values (" + pk + ", 0, '380000" + pk + "', 1, 0, " + pk + ")");
                // Both prices use currency 1; the rate test later moves milk's price to another
                // currency.
                DataManip.EditRecord("insert into ceni (pk, is_del, ime, ceni_vid_fk, stoki_merni_ed_fk, cena, valuti_fk) values (" + pk + ", 0, 'Продажна', 1, " + pk + ", " + stoka.Item3 + ", 1)");
            }
            // Deleted first, so the wait below sees the file made by the new process, not one left
            // behind.
            File.Delete("FiscalPrinter.tty");
            // The path climbs four levels from the test binaries; the arguments are the device
            // file name and the output file.
            device = Process.Start(AppDomain.CurrentDomain.BaseDirectory + "../../../../stubs/fiscal-device/fiscal-device", "FiscalPrinter.tty " + received);
            while (!File.Exists("FiscalPrinter.tty")) Thread.Sleep(10);
        }

        public void Dispose()
        {
            // WaitForExit follows Kill so the process no longer holds the files when they are
            // deleted.
            device.Kill();
            device.WaitForExit();
            File.Delete("FiscalPrinter.tty");
            File.Delete(received);
            Ui.CloseAll();
        }

        string receipt()
        {
            // Decoded as code page 1251 so the Cyrillic names match the expected patterns; Arrived
            // waits until the output has stopped growing.
            return Encoding.GetEncoding(1251).GetString(Ui.Arrived(received));
        }

        // A code typed into the barcode box and ended with Enter.
        static void scan(ProdajbaFastForm form, string code)
        {
            // textBox1 is the barcode box; Enter goes through the protected OnKeyPress, and a scan
            // must raise no box.
            TextBox box = Ui.Find<TextBox>(form, "textBox1");
            box.Text = code;
            Assert.Empty(Ui.Messages(() => typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyPressEventArgs('\r') })));
        }

        // Saves the sale and returns the payment screen that opens.
        static T pay<T>(ProdajbaFastForm form) where T : Form
        {
            // The save must raise exactly one box, the saved-successfully text, and leave exactly
            // one visible payment form of type T.
            Assert.Equal(new[] { "Продажбата е запазена успешно" }, Ui.Messages(() => Ui.Find<Button>(form, "buttonSave").PerformClick()));
            T plashtane = Ui.OpenForms().OfType<T>().Single();
            Ui.Find<ComboBox>(plashtane, "comboMagazini").SelectedIndex = 0;
            Ui.Find<ComboBox>(plashtane, "comboKasi").SelectedIndex = 0;
            // The first shop and till are chosen and the receipt box is ticked, so paying prints a
            // receipt.
            Ui.Find<CheckBox>(plashtane, "checkKasovaBelejka").Checked = true;
            return plashtane;
        }

        [Fact]
        public void AHypermarketSaleForAClientFoundBySearchIsPaidInCashWithChange()
        {
            // The hypermarket flag is set before Show, so the form loads in that mode.
            var form = new ProdajbaFastForm { hipermarket = true };
            Assert.Empty(Ui.Messages(() => form.Show()));
            Ui.Filling<SearchKlient>(search =>
            {
                // The list value is compared as a long, so 4L selects client 4.
                Ui.Find<ListBox>(search, "listKlienti").SelectedValue = 4L;
                Ui.Find<Button>(search, "select").PerformClick();
            }, () => Ui.Find<Button>(form, "btnKlient").PerformClick());
            Assert.Equal("0R4. Клиент 4", Ui.Find<ComboBox>(form, "comboKontragent").Text);
            // "x2" sets the quantity for the next scan: bread 2 × 1.20 = 2.40, plus milk 2.35,
            // gives 4.75.
            scan(form, "x2");
            scan(form, "3800001");
            scan(form, "3800002");
            Assert.Equal("Общо 4.75лв.", Ui.Find<Label>(form, "labelTotal").Text);

            var plashtane = pay<HipermarketPlashtaForm>(form);
            // Less than the sum is refused: the till gives change, it takes no part payments.
            Ui.Find<TextBox>(plashtane, "textVBroi").Text = "3.00";
            Assert.Equal(new[] { "Моля въведете сума по-голяма или равна на 4.75." }, Ui.Messages(() => Ui.Find<Button>(plashtane, "buttonPlati").PerformClick()));
            Ui.Find<TextBox>(plashtane, "textVBroi").Text = "10.00";
            // Change is shown once the cash is typed: 10.00 − 4.75 = 5.25.
            Assert.Equal("5.25", Ui.Find<TextBox>(plashtane, "textResto").Text);
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(plashtane, "buttonPlati").PerformClick()));

            // After paying, the form is hidden and its connection closed.
            Assert.False(plashtane.Visible);
            Assert.True(Ui.ConnectionClosed(plashtane));
            Assert.Equal(4.75, DataManip.SelectDouble("select p.smetka_dds from prodajbi p where p.kontragenti_fk = 4 and p.platena = 1"));
            // Two lines: quantity 2 is held on one line rather than as two rows.
            Assert.Equal(2, DataManip.SelectInt("select count(*) from prodajbi_list pl, prodajbi p where pl.prodajbi_fk = p.pk and p.kontragenti_fk = 4"));
            // The payment of 4.75 is method 1 on till 1.
            Assert.Equal(4.75, DataManip.SelectDouble("select pl.suma from plashtaniq pl, prodajbi p where pl.smetki_fk = p.smetki_fk and p.kontragenti_fk = 4 and pl.nachin = 1 and pl.kasi_fk = 1"));
            // The receipt: opened for operator 1, the two goods, closed in cash, the paper cut.
            Assert.Matches(new Regex("^\x02..01;0000;0;0;1..\n\x02..1Хляб;Б;1\\.20;2\\.00;0\\.00;1..\n\x02..1Мляко;Б;2\\.35;1\\.00;0\\.00;1..\n\x02..6..\n\x02..\\)..\n$", RegexOptions.Singleline), receipt());
        }

        [Fact]
        public void TheHypermarketTillReadsTheCashGivenWithACommaOrWithoutDecimals()
        {
            var form = new ProdajbaFastForm { hipermarket = true };
            Assert.Empty(Ui.Messages(() => form.Show()));
            // The first client is chosen directly instead of through the search.
            Ui.Find<ComboBox>(form, "comboKontragent").SelectedIndex = 0;
            scan(form, "3800002");
            var plashtane = pay<HipermarketPlashtaForm>(form);
            Ui.Find<TextBox>(plashtane, "textVBroi").Text = "2,30";
            // "2,30" is read as 2.30, below 2.35, so it is refused; read as 230 it would have
            // passed.
            Assert.Equal(new[] { "Моля въведете сума по-голяма или равна на 2.35." }, Ui.Messages(() => Ui.Find<Button>(plashtane, "buttonPlati").PerformClick()));
            Ui.Find<TextBox>(plashtane, "textVBroi").Text = "3";
            // A whole number with no decimals, 3, is accepted.
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(plashtane, "buttonPlati").PerformClick()));
            // GlobalVars.Prodajbi.prodPK holds the key of the sale just saved.
            Assert.Equal(1, DataManip.SelectInt16("select platena from prodajbi where pk = " + GlobalVars.Prodajbi.prodPK));
        }

        [Fact]
        public void TheClientSearchListsTheClientsWhenFewerThanSixHaveSales()
        {
            // Keeps only sales 101 and 102, so just clients 1 and 2 have sales.
            DataManip.EditRecord("delete from prodajbi where pk > 102");
            var search = new SearchKlient();
            // An empty array equals the empty list of box texts, so opening the search must raise
            // no box.
            Assert.Equal(new string[0], Ui.Messages(() => search.Show()));
            // The list must then hold every client not marked deleted.
            Assert.Equal(DataManip.SelectInt("select count(*) from kontragenti where is_del = 0"), Ui.Find<ListBox>(search, "listKlienti").Items.Count);
        }

        [Fact]
        public void AFastSaleForAClientCardIsPaidByCard()
        {
            // Card '1003' belongs to client 3.
            DataManip.EditRecord("insert into klientski_karti (pk, is_del, kontragenti_fk, nomer) values (1, 0, 3, '1003')");
            var form = new ProdajbaFastForm();
            Assert.Empty(Ui.Messages(() => form.Show()));
            // The card item is found by name among the drop-down items of every top menu entry.
            Ui.Find<MenuStrip>(form, "menuStrip").Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>())
                .Single(i => i.Name == "KlientskaKartaToolStripMenuItem").PerformClick();
            // The card form opens without blocking and is found among the visible forms.
            var karta = Ui.OpenForms().OfType<prodKlientskiForm>().Single();
            Ui.Find<TextBox>(karta, "textKarta").Text = "1003";
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(karta, "buttonOK").PerformClick()));
            Assert.Equal("0R3. Клиент 3", Ui.Find<ComboBox>(form, "comboKontragent").Text);
            scan(form, "3800002");
            var plashtane = pay<ProdajbaPlashtaFastForm>(form);
            // radioSkarta chooses card payment, which is stored as method 3.
            Ui.Find<RadioButton>(plashtane, "radioSkarta").Checked = true;
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(plashtane, "buttonPlati").PerformClick()));
            Assert.True(Ui.ConnectionClosed(plashtane));

            Assert.Equal(2.35, DataManip.SelectDouble("select pl.suma from plashtaniq pl, prodajbi p where pl.smetki_fk = p.smetki_fk and p.kontragenti_fk = 3 and p.platena = 1 and pl.nachin = 3"));
            // Paid by card: the rest of the receipt (-1) by card, then closed.
            Assert.Matches(new Regex("^\x02..01;0000;0;0;1..\n\x02..1Мляко;Б;2\\.35;1\\.00;0\\.00;1..\n\x02..51;-1\\.00;1;0..\n\x02..8..\n\x02..\\)..\n$", RegexOptions.Singleline), receipt());
        }

        [Fact]
        public void AFastSalePaidWithACommaInTheCashSumIsPaid()
        {
            var form = new ProdajbaFastForm();
            Assert.Empty(Ui.Messages(() => form.Show()));
            Ui.Find<ComboBox>(form, "comboKontragent").SelectedIndex = 0;
            scan(form, "3800002");
            var plashtane = pay<ProdajbaPlashtaFastForm>(form);
            // "2,35" matches the total exactly, so it is accepted only if the comma is read as the
            // decimal point.
            Ui.Find<TextBox>(plashtane, "textVBroi").Text = "2,35";
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(plashtane, "buttonPlati").PerformClick()));
            Assert.Equal(1, DataManip.SelectInt16("select platena from prodajbi where pk = " + GlobalVars.Prodajbi.prodPK));
        }

        [Fact]
        public void TwoOfAGoodMadeOnTheGoodsScreenAreSoldByItsBarcode()
        {
            // This class does not seed the company row, so this test inserts it before using the
            // goods screen.
            DataManip.EditRecord("insert into nasha_firma_info (pk, is_del, ime, dds_nomer) values (1, 0, 'Евтелин', 'няма')");
            var stoki = new StokiForm();
            Ui.Messages(() => stoki.Show());
            Ui.Find<TabControl>(stoki, "tabArr").SelectedIndex = 1;
            Ui.Find<ComboBox>(stoki, "comboStoki").Text = "Брашно";
            Ui.Find<ComboBox>(stoki, "comboMerna_ed").Text = "бр.";
            Ui.Find<TextBox>(stoki, "txtCena").Text = "2.50";
            Ui.Find<TextBox>(stoki, "txtBarkod").Text = "3800000000017";
            // The barcode is added to the list before save, as on the goods screen tests.
            Ui.Find<Button>(stoki, "btnAddBarkod").PerformClick();
            Assert.Equal(new[] { "Стоката е регистрирана успешно." }, Ui.Messages(() => Ui.Find<Button>(stoki, "buttonSave").PerformClick()));

            var form = new ProdajbaFastForm();
            Assert.Empty(Ui.Messages(() => form.Show()));
            Ui.Find<ComboBox>(form, "comboKontragent").SelectedIndex = 0;
            scan(form, "x2");
            scan(form, "3800000000017");
            // Single: the quantity prefix yields one line of 2, not two lines.
            DataGridViewRow line = Ui.Find<DataGridView>(form, "dataGridView").Rows.Cast<DataGridViewRow>().Single();
            // The name is preceded by a registration number that the good was given on save.
            Assert.EndsWith(". Брашно", line.Cells[0].Value.ToString());
            Assert.Equal("2", line.Cells[1].Value);
        }

        [Fact]
        public void ARateAskedForALineInAnotherCurrencyIsSaved()
        {
            DataManip.EditRecord("insert into valuti (pk, is_del, reg_number, ime, iniciali) values (10, 0, '0R10', 'Евро', 'EUR')");
            // Price row 2 is milk's, now in euro (key 10).
            DataManip.EditRecord("update ceni set valuti_fk = 10 where pk = 2");
            var form = new ProdajbaFastForm();
            Assert.Empty(Ui.Messages(() => form.Show()));
            Ui.Find<ComboBox>(form, "comboKontragent").SelectedIndex = 0;
            // A sale in leva (its first line's currency) with a line in euro.
            scan(form, "3800001");
            scan(form, "3800002");
            // The sale takes its first line's currency, leva, so the euro line needs a rate.
            var plashtane = pay<ProdajbaPlashtaFastForm>(form);
            // The receipt waits for the rate that the rate form asks for.
            Assert.Empty(Ui.Messages(() => Ui.Filling<FiscKursoveZadai>(kurs =>
            {
                Ui.Find<TextBox>(kurs, "textProdava").Text = "1,9558";
                Ui.Find<Button>(kurs, "buttonEnter").PerformClick();
            }, () => Ui.Find<Button>(plashtane, "buttonPlati").PerformClick())));
            // The rate typed as "1,9558" is stored for euro to currency 1 with today's date.
            Assert.Equal(1.9558, DataManip.SelectDouble("select kurs_prodava from valutni_kursove where pyrva_valuti_fk = 10 and vtora_valuti_fk = 1 and data = current_date"));
            // The milk at 2.35 euro is sold in leva at that rate.
            Assert.Matches(new Regex("^\x02..01;0000;0;0;1..\n\x02..1Хляб;Б;1\\.20;1\\.00;0\\.00;1..\n\x02..1Мляко;Б;4\\.60;1\\.00;0\\.00;1..\n", RegexOptions.Singleline), receipt());
        }
    }
}
