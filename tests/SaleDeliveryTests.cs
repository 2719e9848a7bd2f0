/*
 * Drives the sale and delivery screens, their payment forms and the sales report as a user would,
 * then checks the rows stored in the database, the stock and the frames a fiscal-device process
 * receives. Each test builds on the fixture set up by the constructor: one partner, shop,
 * workplace, till, warehouse, employee, unit and two goods. `Document<T>` fills a sale or delivery
 * line by line through the same controls the user clicks. Only the tests that call `StartDevice`
 * start the device process and get a till named in the payment settings. `Dispose` stops that
 * process and puts back the settings files, because the screens write their choices into them.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace EvteLin.Tests
{
    // The sale and the delivery: their screens, their payments and the sales report.
    public class SaleDeliveryTests : IDisposable
    {
        // The screens write the last partner, shop, till ... back into these settings files.
        static readonly string[] confs = { "conf/Nomenclatures.fennerel", "conf/NomenclaturesDost.fennerel", "conf/Plashtane.fennerel", "conf/FiscalPrinter.fennerel" };
        /// <summary>
        /// The settings files are read when the fixture is built, so `Dispose` can write back
        /// exactly what they held before the test.
        /// </summary>
        readonly string[] shipped = confs.Select(File.ReadAllText).ToArray();
        /// <summary>
        /// An empty temporary file that the device process fills with the bytes it receives;
        /// `Ui.Arrived` reads it back.
        /// </summary>
        readonly string received = Path.GetTempFileName();
        /// <summary>
        /// Stays null in every test that does not call `StartDevice`, so `Dispose` only stops a
        /// process that was started.
        /// </summary>
        Process device;

        /// <summary>
        /// Each test gets a fresh database. The fixture rows here are the ones that the screens'
        /// combo boxes and the report look up.
        /// </summary>
        public SaleDeliveryTests()
        {
            Ui.Init();
            Db.Fresh();
            // The screens read the current user from these globals when they save a document.
            GlobalVars.potrebiteli.UserName = "admin";
            GlobalVars.potrebiteli.UserPK = 1;
            // `update or insert` keys on pk, so this works whether or not the fresh database
            // already holds a row with that key.
            DataManip.EditRecord("update or insert into kontragenti (pk, is_del, reg_number, ime, kontragenti_vid_fk, klient_dost) values (1, 0, '0R1', 'Мелба', 1, 3)");
            DataManip.EditRecord("update or insert into magazini (pk, is_del, reg_number, ime) values (1, 0, '0R1', 'Център')");
            DataManip.EditRecord("update or insert into rabotni_mesta (pk, is_del, reg_number, rab_mqsto_nomer, magazini_fk) values (1, 0, '0R1', 1, 1)");
            DataManip.EditRecord("update or insert into kasi (pk, is_del, reg_number, nomer, ime, rab_mesta_fk) values (1, 0, '0R1', 1, 'Каса 1', 1)");
            DataManip.EditRecord("update or insert into skaldove (pk, is_del, reg_number, ime, magazini_fk) values (1, 0, '0R1', 'Склад', 1)");
            DataManip.EditRecord("update or insert into slujiteli (pk, is_del, reg_number, mime, fime) values (1, 0, '0R1', 'Иван', 'Петров')");
            DataManip.EditRecord("insert into merni_edinici (pk, is_del, reg_number, ime, iniciali) values (1, 0, '0R1', 'брой', 'бр.')");
            // Each entry is the pk and the name of a good, ready to be spliced into the values
            // list.
            foreach (var s in new[] { "1, 'Захар'", "2, 'Брашно'" })
            {
                // `s[0]` is the first character of the entry, the digit of the pk. So the goods
                // get reg numbers 0R1 and 0R2, and the unit row below gets the same pk.
                DataManip.EditRecord("insert into stoki (pk, ime, is_del, reg_number, materialna) values (" + s + ", 0, '0R" + s[0] + "', 1)");
                // Each good gets its one unit as the basic unit (`osnovna` 1). The quantity and
                // price boxes work in that unit.
                DataManip.EditRecord("insert into stoki_merni_ed (pk, is_del, stoki_fk, merni_edinici_fk, osnovna) values (" + s[0] + ", 0, " + s[0] + ", 1, 1)");
            }
        }

        public void Dispose()
        {
            // The device is killed and awaited before its output file is deleted, so the process
            // is no longer writing to it.
            if (device != null) { device.Kill(); device.WaitForExit(); }
            File.Delete(received);
            // This puts back the settings that `StartDevice` and the screens overwrote, so the
            // next test sees the shipped values.
            for (int i = 0; i < confs.Length; i++) File.WriteAllText(confs[i], shipped[i]);
            Ui.CloseAll();
        }

        // The rows a query gives, each as its values joined by spaces.
        static string[] Rows(string sql)
        {
            // Values are joined by one space, so the tests compare each row as a short string such
            // as "1 2 10 24". Numbers use their default text form.
            return DataManip.SelectDataSet(sql).Tables[0].Rows.Cast<System.Data.DataRow>().Select(r => string.Join(" ", r.ItemArray)).ToArray();
        }

        static double Nalichnost(int stoka)
        {
            // Asks the stock procedure for today for the given good, with 1 as the other argument.
            // A sale with no delivery before it drives the result negative.
            return DataManip.SelectDouble("execute procedure gen_nalichnosti(current_date, " + stoka + ", 1, " + stoka + ")");
        }

        // The payment settings name shop and till 0R1 with the receipt ticked, and the fiscal device
        // keeps what it receives in `received`.
        void StartDevice()
        {
            // The payment settings file is written before any screen opens, so the payment form
            // picks shop 0R1 and till 0R1 without user input.
            File.WriteAllText(confs[2], "-Magazin\n0R1\n-Kasa\n0R1\n-Avtomat\n1\n");
            // Deleting the old port file first makes the wait loop below end only once the new
            // process has created its own.
            File.Delete("FiscalPrinter.tty");
            // The stub path is resolved from the test binary directory. It is given the port name
            // to create and the file to copy what it receives into.
            device = Process.Start(AppDomain.CurrentDomain.BaseDirectory + "../../../../stubs/fiscal-device/fiscal-device", "FiscalPrinter.tty " + received);
            while (!File.Exists("FiscalPrinter.tty")) Thread.Sleep(10);
        }

        // The sale or delivery screen with a line for each "good quantity unit-price [currency]".
        static T Document<T>(params string[] lines) where T : Form, new()
        {
            // Both flags are set, so either screen opens as a new document whichever type T is.
            GlobalVars.Prodajbi.nova = GlobalVars.Dostavki.nova = true;
            var form = new T();
            // Opening the screen must raise no message box, otherwise the fixture data is
            // incomplete.
            Assert.Empty(Ui.Messages(() => form.Show()));
            // Picks the first employee in the list, which is the only one in the fixture.
            Ui.Find<ComboBox>(form, "comboSlujitel").SelectedIndex = 0;
            // Each line is split on single spaces: [0] good name, [1] quantity, [2] unit price
            // without VAT, [3] optional currency initials.
            foreach (string[] line in lines.Select(l => l.Split(' ')))
            {
                var stoki = Ui.Find<ComboBox>(form, "comboStoki");
                // The good is matched by the end of its display text, for example "0R1. Захар"
                // ends with "Захар". `Single` fails if none or several match.
                stoki.SelectedItem = stoki.Items.Cast<object>().Single(i => i.ToString().EndsWith(line[0]));
                if (line.Length > 3) Ui.Find<ComboBox>(form, "comboValuti").SelectedItem = line[3];
                Ui.Find<TextBox>(form, "textKolichestvo").Text = line[1];
                Ui.Find<TextBox>(form, "textEdCena").Text = line[2];
                // VAT is always 20% here, which is what every expected total in the tests is built
                // on.
                Ui.Find<TextBox>(form, "textDDSprocent").Text = "20";
                // Adding must show no message, so a wrong line stops the test here and not at save
                // time.
                Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "buttonAdd").PerformClick()));
            }
            return form;
        }

        [Fact]
        public void ASaleOfTwoGoodsIsSavedLowersTheStockAndIsPaidInCashWithItsReceipt()
        {
            StartDevice();

            // Net total: 2×10 + 3×5 = 35. VAT: 7. Total with VAT: 42.
            var form = Document<ProdajbaForm>("Захар 2 10", "Брашно 3 5");
            string nomer = Ui.Find<TextBox>(form, "textNomer").Text;
            // Answering Yes to the payment question is what opens the sale's payment form below.
            var messages = Ui.Answering(DialogResult.Yes, () => Ui.Find<Button>(form, "buttonSave").PerformClick());
            Assert.Equal(new[] { "Продажбата е запазена успешно.", "Желаете ли да направите плащане по продажбата?" }, messages);

            // The sale's pk matches the number shown in the form, and the stored totals are 35
            // net, 42 with VAT and 7 VAT.
            Assert.Equal(new[] { nomer + " 35 42 7" }, Rows("select pk, smetka, smetka_dds, \"DANYCHNA OSNOVA\" from prodajbi"));
            // The line totals with VAT: 2×10×1.2 = 24 and 3×5×1.2 = 18.
            Assert.Equal(new[] { "1 2 10 24", "2 3 5 18" }, Rows("select stoki_fk, kolichestvo, ed_cena, cena_dds_otstypka from prodajbi_list order by stoki_fk"));
            // No delivery came first, so the sale leaves the stock at minus the quantities sold.
            Assert.Equal(new[] { -2.0, -3.0 }, new[] { Nalichnost(1), Nalichnost(2) });

            var plashta = Ui.OpenForms().OfType<ProdajbaPlashtaForm>().Single();
            // The payment form offers the whole bill with VAT.
            Assert.Equal("42.00", Ui.Find<TextBox>(plashta, "textVBroi").Text);
            // Only the first message is checked. The No answers any question the form asks
            // afterwards.
            Assert.Equal("Плащането е извършено.", Ui.Answering(DialogResult.No, () => Ui.Find<Button>(plashta, "buttonPlati").PerformClick()).First());
            // One cash payment (method 1) of 42 to till 1, the till `StartDevice` named in the
            // settings.
            Assert.Equal(new[] { "1 42 1" }, Rows("select nachin, suma, kasi_fk from plashtaniq"));
            // The payment form must have released its database connection after paying.
            Assert.True(Ui.ConnectionClosed(plashta));
            // The Tremol receipt (Tremol.FP frames: open, an article a line, close in cash, cut), once no more comes.
            Assert.Matches(new Regex("^\x02..0[^\n]*\n\x02..1Захар;Б;12\\.00;2\\.00;0\\.00;1..\n\x02..1Брашно;Б;6\\.00;3\\.00;0\\.00;1..\n\x02..6..\n\x02..\\)..\n$", RegexOptions.Singleline),
                Encoding.GetEncoding(1251).GetString(Ui.Arrived(received)));
        }

        [Fact]
        public void ADiscountOnALineInAnotherCurrencyIsTakenOnceOnTheReceipt()
        {
            StartDevice();
            // Adds the euro as currency 2, with a rate of 2 leva per euro for both buying and
            // selling, valid today.
            DataManip.EditRecord("insert into valuti (pk, is_del, reg_number, ime, iniciali) values (2, 0, '0R2', 'Евро', 'EUR')");
            DataManip.EditRecord("insert into valutni_kursove (pk, is_del, data, pyrva_valuti_fk, vtora_valuti_fk, kurs_kupuva, kurs_prodava, broi) values (1, 0, current_date, 2, 1, 2, 2, 1)");

            var form = Document<ProdajbaForm>("Захар 2 10", "Брашно 1 5 EUR");
            // Cell 7 of the second grid row, the euro line, gets a 10 percent discount.
            Ui.Find<DataGridView>(form, "dataGridView").Rows[1].Cells[7].Value = "10";
            // The sale's total is set in leva, so the euro line has to be converted for the
            // receipt.
            Ui.Find<ComboBox>(form, "comboObshtoValuta").SelectedItem = "лв.";
            // Yes opens the payment form, and No in the next step answers the question after
            // paying.
            Ui.Answering(DialogResult.Yes, () => Ui.Find<Button>(form, "buttonSave").PerformClick());
            Ui.Answering(DialogResult.No, () => Ui.Find<Button>(Ui.OpenForms().OfType<ProdajbaPlashtaForm>().Single(), "buttonPlati").PerformClick());
            // 6.00 euro with VAT at 2 leva a euro, less 10%.
            Assert.Contains("Брашно;Б;10.80;1.00;0.00;1", Encoding.GetEncoding(1251).GetString(Ui.Arrived(received)));
        }

        [Fact]
        public void ARateAskedForALineInAnotherCurrencyPutsItOnTheReceiptInTheSalesCurrency()
        {
            StartDevice();
            // The euro is added without a rate for today, so paying has to ask for one.
            DataManip.EditRecord("insert into valuti (pk, is_del, reg_number, ime, iniciali) values (2, 0, '0R2', 'Евро', 'EUR')");

            var form = Document<ProdajbaForm>("Захар 2 10", "Брашно 1 5 EUR");
            Ui.Find<ComboBox>(form, "comboObshtoValuta").SelectedItem = "лв.";
            Ui.Answering(DialogResult.Yes, () => Ui.Find<Button>(form, "buttonSave").PerformClick());
            // No rate for the day: the receipt waits for the one the rate form asks for.
            Ui.Answering(DialogResult.No, () => Ui.Filling<FiscKursoveZadai>(kurs =>
            {
                // A selling rate of 2 leva per euro.
                Ui.Find<TextBox>(kurs, "textProdava").Text = "2";
                Ui.Find<Button>(kurs, "buttonEnter").PerformClick();
            }, () => Ui.Find<Button>(Ui.OpenForms().OfType<ProdajbaPlashtaForm>().Single(), "buttonPlati").PerformClick()));
            // 6.00 euro with VAT at 2 leva a euro.
            Assert.Contains("Брашно;Б;12.00;1.00;0.00;1", Encoding.GetEncoding(1251).GetString(Ui.Arrived(received)));
        }

        [Fact]
        public void APaidSaleSavedAgainUnchangedStaysPaid()
        {
            // Every partner pays by method 2. With no `StartDevice`, the shipped payment settings
            // name no till, so shop and till are picked by hand below.
            DataManip.EditRecord("update kontragenti set nachin_plashtane_fk = 2");
            var form = Document<ProdajbaForm>("Захар 2 10", "Брашно 3 5");
            Ui.Answering(DialogResult.Yes, () => Ui.Find<Button>(form, "buttonSave").PerformClick());
            var plashta = Ui.OpenForms().OfType<ProdajbaPlashtaForm>().Single();
            Ui.Find<ComboBox>(plashta, "comboMagazini").SelectedIndex = 0;
            Ui.Find<ComboBox>(plashta, "comboKasi").SelectedIndex = 0;
            Ui.Answering(DialogResult.No, () => Ui.Find<Button>(plashta, "buttonPlati").PerformClick());
            // The second save of the unchanged sale only reports that its changes were saved.
            Assert.Equal(new[] { "Промените към продажба " + Ui.Find<TextBox>(form, "textNomer").Text + " са запазени успешно." },
                Ui.Messages(() => Ui.Find<Button>(form, "buttonSave").PerformClick()));
            // Expected "1 1 0": the sale and its bill stay paid, and the payment row is not
            // deleted.
            Assert.Equal(new[] { "1 1 0" }, Rows("select p.platena, s.platena, pl.is_del from prodajbi p, smetki s, plashtaniq pl where s.pk = p.smetki_fk and pl.smetki_fk = s.pk"));
        }

        [Fact]
        public void ASalePaidInPartAndCutDownToWhatWasPaidBecomesPaid()
        {
            // With VAT the lines are 0.12, 1.32 and 6.00, so the bill is 7.44.
            var form = Document<ProdajbaForm>("Захар 1 0.1", "Брашно 1 1.1", "Захар 1 5");
            Ui.Answering(DialogResult.Yes, () => Ui.Find<Button>(form, "buttonSave").PerformClick());
            var plashta = Ui.OpenForms().OfType<ProdajbaPlashtaForm>().Single();
            Ui.Find<ComboBox>(plashta, "comboMagazini").SelectedIndex = 0;
            Ui.Find<ComboBox>(plashta, "comboKasi").SelectedIndex = 0;
            // Pays exactly the first two lines, 0.12 + 1.32 = 1.44.
            Ui.Find<TextBox>(plashta, "textVBroi").Text = "1.44";
            Assert.Equal("Плащането е извършено.", Ui.Answering(DialogResult.No, () => Ui.Find<Button>(plashta, "buttonPlati").PerformClick()).First());
            var grid = Ui.Find<DataGridView>(form, "dataGridView");
            // Selects the third line, the 6.00 one, for removal.
            grid.CurrentCell = grid.Rows[2].Cells[0];
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "buttonRemove").PerformClick()));
            // 0.12 and 1.32 left, as the 1.44 paid, though their sum as doubles is 1.4400000000000002.
            Ui.Messages(() => Ui.Find<Button>(form, "buttonSave").PerformClick());
            // Once the bill shrinks to 1.44, the sale counts as paid, in spite of the
            // floating-point sum.
            Assert.Equal(new[] { "1" }, Rows("select platena from prodajbi"));
        }

        [Fact]
        public void ASaleIsSavedAfterItsGoodsWereSortedByName()
        {
            var form = Document<ProdajbaForm>("Захар 2 10");
            // Sorting the lines by name through the menu must not stop the sale from being saved.
            Menu(form, "сортирайСтокиПоИмеToolStripMenuItem");
            Assert.Equal("Продажбата е запазена успешно.", Ui.Answering(DialogResult.No, () => Ui.Find<Button>(form, "buttonSave").PerformClick()).First());
            // One sale with a bill of 2×10×1.2 = 24.
            Assert.Equal(new[] { "1 24" }, Rows("select count(*), sum(s.smetki_za_plashtane) from prodajbi p, smetki s where s.pk = p.smetki_fk"));
        }

        [Fact]
        public void APartnerWhoPaysByBankTransferHasItPresetForTheSale()
        {
            // With method 2 set on the partner, the payment form starts with that method chosen.
            DataManip.EditRecord("update kontragenti set nachin_plashtane_fk = 2");
            var form = Document<ProdajbaForm>("Захар 2 10");
            Ui.Answering(DialogResult.Yes, () => Ui.Find<Button>(form, "buttonSave").PerformClick());
            var plashta = Ui.OpenForms().OfType<ProdajbaPlashtaForm>().Single();
            Ui.Find<ComboBox>(plashta, "comboMagazini").SelectedIndex = 0;
            Ui.Find<ComboBox>(plashta, "comboKasi").SelectedIndex = 0;
            Ui.Answering(DialogResult.No, () => Ui.Find<Button>(plashta, "buttonPlati").PerformClick());
            // The stored payment uses method 2 and covers the whole 24.
            Assert.Equal(new[] { "2 24" }, Rows("select nachin, suma from plashtaniq"));
        }

        static void Menu(Form form, string item)
        {
            // Finds a second-level menu item by its control name and clicks it. `Single` fails if
            // the name is missing or repeated.
            Ui.Find<MenuStrip>(form, "menuStrip").Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>()).Single(i => i.Name == item).PerformClick();
        }

        // The sales report listing sales and deliveries, its current row the given one.
        static SpravkaProdajbi Spravka(int red)
        {
            // With the delivery box ticked, the report lists the sale first and the delivery
            // second, as the assertion below requires.
            var form = new SpravkaProdajbi();
            Assert.Empty(Ui.Messages(() => form.Show()));
            Ui.Find<CheckBox>(form, "checkDost").Checked = true;
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "buttonLoadSpravka").PerformClick()));
            var grid = Ui.Find<DataGridView>(form, "dataGridView1");
            Assert.Equal(new[] { "Продажба", "Доставка" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value.ToString()));
            // Column 1 is used for the current cell, so the given row becomes the one the menu
            // items act on.
            grid.CurrentCell = grid.Rows[red].Cells[1];
            return form;
        }

        static string[] Redove(Form form)
        {
            // Columns 0, 1 and 11 hold the good, the quantity and the line total with VAT, as in
            // "0R1. Захар 2 24.00".
            return Ui.Find<DataGridView>(form, "dataGridView").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + " " + r.Cells[1].Value + " " + r.Cells[11].Value).ToArray();
        }

        [Fact]
        public void TheSalesReportOpensASaleOrADeliveryAndDeletesOne()
        {
            var prodajba = Document<ProdajbaForm>("Захар 2 10", "Брашно 3 5");
            Ui.Answering(DialogResult.No, () => Ui.Find<Button>(prodajba, "buttonSave").PerformClick());
            var dostavka = Document<DostavkaForm>("Захар 10 4");
            Ui.Answering(DialogResult.No, () => Ui.Find<Button>(dostavka, "buttonSave").PerformClick());
            // All screens are closed, so only the forms the report opens remain to be found below.
            Ui.CloseAll();

            // Row 0 is the sale. Opening it asks one question, which is answered Yes.
            Assert.Single(Ui.Answering(DialogResult.Yes, () => Menu(Spravka(0), "StaraProdToolStripMenuItem")));
            var sale = Ui.OpenForms().OfType<ProdajbaForm>().Single();
            // The reopened sale shows both lines with VAT: 24.00 and 18.00.
            Assert.Equal(new[] { "0R1. Захар 2 24.00", "0R2. Брашно 3 18.00" }, Redove(sale));
            Assert.Equal("42.00", Ui.Find<TextBox>(sale, "textSmetkaDDS").Text);
            // Row 1 is the delivery: 10×4×1.2 = 48.00.
            Assert.Single(Ui.Answering(DialogResult.Yes, () => Menu(Spravka(1), "StaraProdToolStripMenuItem")));
            Assert.Equal(new[] { "0R1. Захар 10 48.00" }, Redove(Ui.OpenForms().OfType<DostavkaForm>().Single()));

            var form = Spravka(1);
            // A confirmation question and a success message come in that order.
            Assert.Equal(new[] { "Сигурни ли сте, че искате да изтриете доставка номер \"1\"?", "Доставката е изтрира успешно." }, Ui.Answering(DialogResult.Yes, () => Menu(form, "DelToolStripMenuItem")));
            // The delivery row stays in the table with `is_del` set to 1. It is not removed.
            Assert.Equal(new[] { "1 1" }, Rows("select pk, is_del from dostavki"));
            // The report reloads and lists only the sale.
            Assert.Single(Ui.Find<DataGridView>(form, "dataGridView1").Rows);
        }

        [Fact]
        public void ADeliveryOfAnotherShopThanTheSettingsNameOpensWithItsWorkplace()
        {
            DataManip.EditRecord("insert into magazini (pk, is_del, reg_number, ime) values (2, 0, '0R2', 'Запад')");
            DataManip.EditRecord("insert into rabotni_mesta (pk, is_del, reg_number, rab_mqsto_nomer, magazini_fk) values (2, 0, '0R2', 2, 2)");
            var form = Document<DostavkaForm>("Захар 10 4");
            // The second shop and its workplace are chosen, so the delivery differs from the shop
            // in the settings.
            Ui.Find<ComboBox>(form, "comboMagazin").SelectedItem = "0R2. Запад";
            Ui.Find<ComboBox>(form, "comboRabMqsto").SelectedIndex = 0;
            Ui.Answering(DialogResult.No, () => Ui.Find<Button>(form, "buttonSave").PerformClick());
            // Puts back the delivery settings that saving overwrote, so reopening cannot take the
            // shop from them.
            File.WriteAllText(confs[1], shipped[1]);

            // With `nova` false, the delivery screen loads the delivery whose pk is given, not a
            // new one.
            GlobalVars.Dostavki.nova = false;
            GlobalVars.Dostavki.staraDostPK = DataManip.SelectInt64("select pk from dostavki");
            var opened = new DostavkaForm();
            Assert.Empty(Ui.Messages(() => opened.Show()));
            // The workplace combo must come from the delivery's own shop: workplace 0R2, number 2.
            Assert.Equal("0R2. 2", Ui.Find<ComboBox>(opened, "comboRabMqsto").Text);
            Assert.Equal(new[] { "0R1. Захар 10 48.00" }, Redove(opened));
        }

        [Fact]
        public void ADeliveryOfTwoGoodsRaisesTheStockAndIsPaidInPart()
        {
            // Net: 10×4 + 20×2 = 80. With VAT: 96.
            var form = Document<DostavkaForm>("Захар 10 4", "Брашно 20 2");
            var messages = Ui.Answering(DialogResult.No, () => Ui.Find<Button>(form, "buttonSave").PerformClick());
            Assert.Equal(new[] { "Доставката е запазена успешно.", "Бихте ли искали да създадете нова доставка?" }, messages);
            Assert.Equal(new[] { "80 96" }, Rows("select smetka, smetka_dds from dostavki"));
            // A delivery raises the stock by the quantities received.
            Assert.Equal(new[] { 10.0, 20.0 }, new[] { Nalichnost(1), Nalichnost(2) });

            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "buttonPay").PerformClick()));
            var plashta = Ui.OpenForms().OfType<DostavkaPlashtaForm>().Single();
            Ui.Find<ComboBox>(plashta, "comboMagazini").SelectedIndex = 0;
            Ui.Find<ComboBox>(plashta, "comboKasi").SelectedIndex = 0;
            // A part payment of 30 out of 96.
            Ui.Find<TextBox>(plashta, "textVBroi").Text = "30";
            Assert.Equal(new[] { "Плащането е извършено." }, Ui.Messages(() => Ui.Find<Button>(plashta, "buttonPlati").PerformClick()));
            // The procedure returns the amount paid and the amount left: 30 and 96 − 30 = 66.
            Assert.Equal(new[] { "30 66" }, Rows("execute procedure sel_sum_plashtaniq(" + DataManip.SelectInt64("select smetki_fk from dostavki") + ", 1, current_date)"));
        }

        [Fact]
        public void ADeliveryWhosePaymentCannotBeStoredStaysUnpaid()
        {
            var form = Document<DostavkaForm>("Захар 10 4");
            Ui.Answering(DialogResult.No, () => Ui.Find<Button>(form, "buttonSave").PerformClick());
            DataManip.EditRecord("alter table plashtaniq add check (suma < 0)");   // the database refuses the payment row
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "buttonPay").PerformClick()));
            var plashta = Ui.OpenForms().OfType<DostavkaPlashtaForm>().Single();
            Ui.Find<ComboBox>(plashta, "comboMagazini").SelectedIndex = 0;
            Ui.Find<ComboBox>(plashta, "comboKasi").SelectedIndex = 0;
            // The message must not be the success one, whatever text the failure shows.
            Assert.NotEqual(new[] { "Плащането е извършено." }, Ui.Messages(() => Ui.Find<Button>(plashta, "buttonPlati").PerformClick()));
            // Both the delivery and its bill stay unpaid when the payment row is refused.
            Assert.Equal(new[] { "0 0" }, Rows("select d.platena, s.platena from dostavki d join smetki s on s.pk = d.smetki_fk"));
        }

        [Fact]
        public void ADeliveryLineGivenItsPriceWithVatOnlyIsSavedWithItsNetPrice()
        {
            // No lines are passed, so the screen opens empty and the line is filled by hand with a
            // price that includes VAT.
            var form = Document<DostavkaForm>();
            var stoki = Ui.Find<ComboBox>(form, "comboStoki");
            stoki.SelectedItem = stoki.Items.Cast<object>().Single(i => i.ToString().EndsWith("Захар"));
            Ui.Find<TextBox>(form, "textKolichestvo").Text = "10";
            // Only the price with VAT is given, 4.80 at 20%, so the net price is 4.80 / 1.2 = 4.
            Ui.Find<TextBox>(form, "textEd_cena_dds").Text = "4.80";
            Ui.Find<TextBox>(form, "textDDSprocent").Text = "20";
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "buttonAdd").PerformClick()));
            Ui.Answering(DialogResult.No, () => Ui.Find<Button>(form, "buttonSave").PerformClick());
            // Net unit price 4, unit price with VAT 4.8, line total with VAT 10 × 4.8 = 48.
            Assert.Equal(new[] { "4 4.8 48" }, Rows("select ed_cena, ed_cena_dds, cena_dds from dostavki_list"));
        }

        [Fact]
        public void ADeliverysSupplierIsFoundByName()
        {
            // Two more partners whose names share "заводи", so a search by that word has more than
            // one hit.
            DataManip.EditRecord("insert into kontragenti (pk, is_del, reg_number, ime, kontragenti_vid_fk, klient_dost) values (2, 0, '0R2', 'Захарни заводи', 1, 2)");
            DataManip.EditRecord("insert into kontragenti (pk, is_del, reg_number, ime, kontragenti_vid_fk, klient_dost) values (3, 0, '0R3', 'Мелнични заводи', 1, 2)");
            var form = Document<DostavkaForm>();
            Assert.Empty(Ui.Messages(() => Ui.Find<MenuStrip>(form, "menuStrip").Items.OfType<ToolStripMenuItem>()
                .SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>()).Single(i => i.Name == "FindDostavchikToolStripMenuItem").PerformClick()));
            var find = Ui.OpenForms().OfType<ProdFindKontrForm>().Single();
            // An empty box finds the first partner; each click goes on after the last one found.
            Ui.Find<Button>(find, "buttonFind").PerformClick();
            Ui.Find<TextBox>(find, "textKontr").Text = "заводи";
            Ui.Find<Button>(find, "buttonFind").PerformClick();
            Ui.Find<Button>(find, "buttonOK").PerformClick();
            // The combo ends on the partner with reg number 0R3, the one the find form returns
            // after its clicks.
            Assert.Equal("0R3. Мелнични заводи", Ui.Find<ComboBox>(form, "comboKontragent").Text);
        }

        [Fact]
        public void ADeliveryWithALineInEuroKeepsEachLineInItsCurrencyAndTheTotalInLeva()
        {
            DataManip.EditRecord("insert into valuti (pk, is_del, reg_number, ime, iniciali) values (2, 0, '0R2', 'Евро', 'EUR')");
            // No rate exists for the euro, so adding the euro line opens the delivery rate form.
            var form = Document<DostavkaForm>("Захар 5 4", "Брашно 1 2 EUR");
            var rate = Ui.OpenForms().OfType<DostValKursoveZadai>().Single();
            // One euro sells for 2 leva.
            Ui.Find<TextBox>(rate, "textbroi1").Text = "1";
            Ui.Find<TextBox>(rate, "textProdava").Text = "2";
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(rate, "buttonEnter").PerformClick()));
            Ui.Answering(DialogResult.No, () => Ui.Find<Button>(form, "buttonSave").PerformClick());
            // Each line keeps its currency: 5×4 = 20 and 24 with VAT in leva (1); 1×2 = 2 and 2.4
            // in euro (2).
            Assert.Equal(new[] { "1 20 24", "2 2 2.4" }, Rows("select valuti_fk, cena, cena_dds from dostavki_list order by stoki_fk"));
            // The total is in leva: net 20 + 2×2 = 24, with VAT 24 + 2.4×2 = 28.8.
            Assert.Equal(new[] { "1 24 28.8" }, Rows("select valuti_fk, smetka, smetka_dds from dostavki"));
        }

        [Fact]
        public void EachScreenRefusesAWrongInputWithItsOwnMessage()
        {
            // The sale: a quantity that is no number; its payment: no till (the settings name none).
            var prodajba = Document<ProdajbaForm>("Захар 2 10");
            // A quantity written in words is refused when the line is added.
            Ui.Find<TextBox>(prodajba, "textKolichestvo").Text = "две";
            Assert.Equal(new[] { "Стойността за количеството е неправилна" }, Ui.Messages(() => Ui.Find<Button>(prodajba, "buttonAdd").PerformClick()));
            Ui.Answering(DialogResult.Yes, () => Ui.Find<Button>(prodajba, "buttonSave").PerformClick());
            var plashta = Ui.OpenForms().OfType<ProdajbaPlashtaForm>().Single();
            // The shipped payment settings name no till, and none is picked, so paying is refused.
            Assert.Equal(new[] { "Моля въведете касата в която ще се извърши плащането." }, Ui.Messages(() => Ui.Find<Button>(plashta, "buttonPlati").PerformClick()));

            // The delivery: a price that is no number; its payment: more than the bill.
            var dostavka = Document<DostavkaForm>("Захар 10 4");
            // A price with text after the number is refused when the line is added. Only the start
            // of the message is checked.
            Ui.Find<TextBox>(dostavka, "textEdCena").Text = "4 лв.";
            Assert.StartsWith("Стойността за единичната цена без ДДС Ви е грешна.", Ui.Messages(() => Ui.Find<Button>(dostavka, "buttonAdd").PerformClick()).Single());
            Ui.Answering(DialogResult.No, () => Ui.Find<Button>(dostavka, "buttonSave").PerformClick());
            Ui.Messages(() => Ui.Find<Button>(dostavka, "buttonPay").PerformClick());
            var dostPlashta = Ui.OpenForms().OfType<DostavkaPlashtaForm>().Single();
            Ui.Find<ComboBox>(dostPlashta, "comboMagazini").SelectedIndex = 0;
            Ui.Find<ComboBox>(dostPlashta, "comboKasi").SelectedIndex = 0;
            Ui.Find<TextBox>(dostPlashta, "textVBroi").Text = "50";
            // The delivery's bill is 10×4×1.2 = 48.00, so 50 is outside the allowed range.
            Assert.Equal(new[] { "Моля въведете сума между 0.01 и 48.00." }, Ui.Messages(() => Ui.Find<Button>(dostPlashta, "buttonPlati").PerformClick()));

            // The report: an invoice for several sales with no sale chosen.
            var spravka = new SpravkaProdajbi();
            Ui.Messages(() => spravka.Show());
            // The invoice for several sales needs sales chosen in the report first.
            Assert.Equal(new[] { "Не сте избрали номерата на продажбите, за които да издадете фактура." }, Ui.Messages(() => Menu(spravka, "fakturaNqkolkoToolStripMenuItem")));
            // None of the refused payments stored a row.
            Assert.Empty(Rows("select pk from plashtaniq"));
        }
    }
}
