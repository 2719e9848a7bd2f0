/*
 * Drives the report forms end to end against a freshly rebuilt database. The constructor seeds one
 * shop, one good, a sale and two deliveries, each with its bill and payments, and each test then
 * adds its own rows. A test opens a form through open, sets its date range and filters, presses
 * the build button through make, and compares the grid text that rows collects. Both open and make
 * fail the test if any message box appears, so an error dialog is a failure rather than an empty
 * grid. Helpers such as saleReturn, withoutRight and saleOfAnotherUser change the data before a
 * form is opened, and Dispose closes every form afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using Xunit;

namespace EvteLin.Tests
{
    // The report screens on a sale and two deliveries of one good, partly paid, that the test writes.
    public class SpravkiTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so this seed runs before every test, and no
        /// test sees rows another test added.
        /// </summary>
        public SpravkiTests()
        {
            Ui.Init();
            // The database is rebuilt before any row is written, so the expected totals in the
            // tests come only from the rows below plus the test's own additions.
            Db.Fresh();
            // User 1 is the current user whose rights the forms check. The rights tests remove a
            // right from this user's group or move the sale to user 2 instead of changing this
            // key. Only the hidden-sale payments test switches to another key.
            GlobalVars.potrebiteli.UserPK = 1;
            // Rows that others point at (shop, workplace, warehouse, unit, good, till, partners,
            // bills) come before the rows that refer to them. Partner 1 is the customer and
            // partner 2 the supplier. Bill 1 belongs to the sale, and bills 2 and 3 to the
            // deliveries. The sale and the first delivery both have key 1, which the delete and
            // hidden-sale tests rely on.
            foreach (string row in new[] {
                "update or insert into magazini (pk, is_del, reg_number, ime) values (1, 0, '0R1', 'Център')",
                "update or insert into rabotni_mesta (pk, is_del, rab_mqsto_nomer, magazini_fk) values (1, 0, 1, 1)",
                "update or insert into skaldove (pk, is_del, reg_number, ime, magazini_fk) values (1, 0, '0R1', 'Склад', 1)",
                "insert into merni_edinici (pk, is_del, reg_number, ime, iniciali) values (1, 0, '0R1', 'брой', 'бр.')",
                "insert into stoki (pk, is_del, reg_number, ime, kod, stoki_vid_fk) values (1, 0, '0R1', 'Захар', 'Z1', 1)",
                "insert into stoki_merni_ed (pk, is_del, stoki_fk, merni_edinici_fk, osnovna) values (1, 0, 1, 1, 1)",
                "update or insert into kasi (pk, is_del, reg_number, nomer, rab_mesta_fk) values (1, 0, '0R1', 1, 1)",
                "update or insert into slujiteli (pk, is_del, reg_number, mime, fime) values (1, 0, '0R1', 'Иван', 'Петров')",
                "update or insert into kontragenti (pk, is_del, reg_number, ime) values (1, 0, '0R1', 'Клиент')",
                "insert into kontragenti (pk, is_del, reg_number, ime) values (2, 0, '0R2', 'Доставчик')",
                // The sale: 2 at 50 (120 with VAT), 50 paid in the period, 20 after it.
                "insert into smetki (pk, is_del, smetki_za_plashtane, valuti_fk) values (1, 0, 120, 1)",
                "insert into prodajbi (pk, is_del, data, \"TIME\", kontragenti_fk, magazini_fk, platena, prikliuchena, smetka, smetka_dds, \"DANYCHNA OSNOVA\", valuti_fk, potrebiteli_fk, slujiteli_fk, smetki_fk, rab_mesta_fk) " +
                    "values (1, 0, '10.12.2025', '10:00', 1, 1, 0, 0, 100, 120, 20, 1, 1, 1, 1, 1)",
                "insert into prodajbi_list (pk, is_del, prodajbi_fk, stoki_fk, skladove_fk, stoki_merni_ed_fk, valuti_fk, kolichestvo, ed_cena, ed_cena_dds, cena, cena_dds, cena_otstypka, cena_dds_otstypka) " +
                    "values (1, 0, 1, 1, 1, 1, 1, 2, 50, 60, 100, 120, 100, 120)",
                "insert into plashtaniq (pk, is_del, smetki_fk, data, \"TIME\", nachin, suma, kasi_fk, valuti_fk) values (1, 0, 1, '10.12.2025', '10:05', 1, 50, 1, 1)",
                "insert into plashtaniq (pk, is_del, smetki_fk, data, \"TIME\", nachin, suma, kasi_fk, valuti_fk) values (2, 0, 1, '20.12.2025', '11:00', 1, 20, 1, 1)",
                // The deliveries: 5 at 10 (60 with VAT) paid in full, 1 at 25 (30) of which 10 paid.
                "insert into smetki (pk, is_del, smetki_za_plashtane, valuti_fk) values (2, 0, 60, 1)",
                "insert into dostavki (pk, is_del, data, \"TIME\", kontragenti_fk, magazini_fk, platena, prikliuchena, smetka, smetka_dds, danychna_osnova, valuti_fk, potrebiteli_fk, rabotnici_fk, smetki_fk, rabotni_mesta_fk) " +
                    "values (1, 0, '11.12.2025', '09:00', 2, 1, 1, 0, 50, 60, 10, 1, 1, 1, 2, 1)",
                "insert into dostavki_list (pk, is_del, dostavki_fk, stoki_fk, skladove_fk, stoki_merni_ed_fk, valuti_fk, kolichestvo, ed_cena, ed_cena_dds, cena, cena_dds, cena_otstypka, cena_otstypka_dds) " +
                    "values (1, 0, 1, 1, 1, 1, 1, 5, 10, 12, 50, 60, 50, 60)",
                "insert into plashtaniq (pk, is_del, smetki_fk, data, \"TIME\", nachin, suma, kasi_fk, valuti_fk) values (3, 0, 2, '11.12.2025', '09:30', 1, 60, 1, 1)",
                "insert into smetki (pk, is_del, smetki_za_plashtane, valuti_fk) values (3, 0, 30, 1)",
                "insert into dostavki (pk, is_del, data, \"TIME\", kontragenti_fk, magazini_fk, platena, prikliuchena, smetka, smetka_dds, danychna_osnova, valuti_fk, potrebiteli_fk, rabotnici_fk, smetki_fk, rabotni_mesta_fk) " +
                    "values (2, 0, '12.12.2025', '09:00', 2, 1, 0, 0, 25, 30, 5, 1, 1, 1, 3, 1)",
                "insert into dostavki_list (pk, is_del, dostavki_fk, stoki_fk, skladove_fk, stoki_merni_ed_fk, valuti_fk, kolichestvo, ed_cena, ed_cena_dds, cena, cena_dds, cena_otstypka, cena_otstypka_dds) " +
                    "values (2, 0, 2, 1, 1, 1, 1, 1, 25, 30, 25, 30, 25, 30)",
                "insert into plashtaniq (pk, is_del, smetki_fk, data, \"TIME\", nachin, suma, kasi_fk, valuti_fk) values (4, 0, 3, '12.12.2025', '09:30', 1, 10, 1, 1)" })
            {
                // Each statement is run on its own, in array order.
                DataManip.EditRecord(row);
            }
        }

        /// <summary>
        /// Closes whatever forms the test opened, including export dialogs, so none survive into
        /// the next test.
        /// </summary>
        public void Dispose()
        {
            Ui.CloseAll();
        }

        /// <summary>
        /// Creates and shows the report form but does not build it. The caller still ticks filters
        /// and calls make. The new() constraint requires each report form to have a parameterless
        /// constructor.
        /// </summary>
        static T open<T>(DateTime from, DateTime to) where T : Form, new()
        {
            var form = new T();
            // Showing inside Ui.Messages catches any message box raised while the form loads its
            // lists, and the assertion fails the test if one appears.
            Assert.Empty(Ui.Messages(() => form.Show()));
            // The forms name their start picker differently, so all three names are searched
            // through nested controls. Single fails the test unless exactly one of them exists on
            // the form.
            new[] { "dateFrom", "dateTimeFrom", "dateTimeStart" }.SelectMany(n => form.Controls.Find(n, true)).Cast<DateTimePicker>().Single().Value = from;
            new[] { "dateTo", "dateTimeTo", "dateTimeEnd" }.SelectMany(n => form.Controls.Find(n, true)).Cast<DateTimePicker>().Single().Value = to;
            return form;
        }

        /// <summary>
        /// Most forms build with buttonMake. The sales report and the four-prices report pass their
        /// own button name.
        /// </summary>
        static void make(Form form, string button = "buttonMake")
        {
            // Any message box raised while the report builds, such as a query error, fails the
            // test.
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, button).PerformClick()));
        }

        // A return of half of the sale (60 with VAT) on 11.12.2025.
        static void saleReturn()
        {
            // The return refers to sale 1 and falls inside the periods the sales-report tests use.
            DataManip.EditRecord("insert into reklamacii_prod (pk, is_del, prodajbi_fk, data, vreme, magazini_fk, rab_mesta_fk, slujiteli_fk) values (1, 0, 1, '11.12.2025', '12:00', 1, 1, 1)");
            // A price of 50, or 60 with VAT, is half of the sale's 100 and 120.
            DataManip.EditRecord("insert into reklamacii_prod_list (pk, is_del, reklamacii_prod_fk, cena, cena_dds) values (1, 0, 1, 50, 60)");
        }

        // The grid's rows, the given columns of each joined by "|", numbers as the grid shows them.
        static string[] rows(Form form, string grid, params int[] columns)
        {
            // FormattedValue gives the text the grid shows, so money columns read like "120.00"
            // while some count columns read like "70". Columns are picked by index, not by name.
            return Ui.Find<DataGridView>(form, grid).Rows.Cast<DataGridViewRow>()
                .Select(r => string.Join("|", columns.Select(c => r.Cells[c].FormattedValue))).ToArray();
        }

        // Takes the right with the given code from the group of the user (admin, user 1).
        static void withoutRight(string kod)
        {
            // Every group-right row for that right is marked deleted, whatever group it belongs
            // to, not only the group of user 1.
            DataManip.EditRecord("update potr_grupi_prava set is_del = 1 where vidove_prava_fk = (select pk from vidove_prava where kod = '" + kod + "')");
        }

        // The sale becomes one that user 2 made.
        static void saleOfAnotherUser()
        {
            // User 2 goes into group 1, the same group as user 1, so only the ownership of the
            // sale differs.
            DataManip.EditRecord("insert into potrebiteli (pk, is_del, reg_number, \"USER\", rabotnici_fk, potr_grupi_fk) values (2, 0, '0R2', 'ivan', 1, 1)");
            // The update has no filter, so it moves every sale present at that moment. In the
            // tests that call it, that is only sale 1.
            DataManip.EditRecord("update prodajbi set potrebiteli_fk = 2");
        }

        [Fact]
        public void ThePaymentsReportListsThePaymentsOfThePeriodWithMoneyInAndOut()
        {
            // The period ends before the sale's second payment of 20, so that payment is left out.
            var form = open<SpravkaPlashtForm>(new DateTime(2025, 12, 1), new DateTime(2025, 12, 15));
            // Delivery payments are listed only when this box is ticked. The next test leaves it
            // unticked and gets sales only.
            Ui.Find<CheckBox>(form, "checkDostavka").Checked = true;
            make(form);

            // The three payments in the period are delivery 1's 60, delivery 2's 10 and the sale's
            // 50. Sorting the row texts makes the check independent of the grid's order.
            Assert.Equal(new[] { "Доставка|1|Доставчик|60.00", "Доставка|2|Доставчик|10.00", "Продажба|1|Клиент|50.00" }, rows(form, "dataGridView", 0, 1, 4, 5).OrderBy(r => r));
            // The total adds every listed payment: 60 + 10 + 50 = 120.
            Assert.Equal("Обща сума: 120.00", Ui.Find<Label>(form, "labelAllSuma").Text);
            // The summary row reads money in, money out, difference and currency. The sale brings
            // in 50, the deliveries pay out 60 + 10 = 70, and 50 − 70 = −20.
            Assert.Equal(new[] { "50|70|-20|лв." }, rows(form, "dataGridSumi", 0, 1, 2, 3));
        }

        [Fact]
        public void ThePaymentsReportWithItsDatesReversedCoversEveryDate()
        {
            // The start date is later than the end date. The expected rows show the report then
            // covers both sale payments, including the one that falls after the later date.
            var form = open<SpravkaPlashtForm>(new DateTime(2025, 12, 15), new DateTime(2025, 12, 1));
            make(form);

            Assert.Equal(new[] { "Продажба|20.00", "Продажба|50.00" }, rows(form, "dataGridView", 0, 5).OrderBy(r => r));
            // Only sales are ticked, so 50 + 20 = 70 comes in, nothing goes out, and the
            // difference is 70.
            Assert.Equal(new[] { "70|0|70|лв." }, rows(form, "dataGridSumi", 0, 1, 2, 3));
        }

        [Fact]
        public void ThePaymentsReportGroupedByBankAccountSumsTheSalesPaymentsOfEachAccount()
        {
            DataManip.EditRecord("insert into bankovi_smetki (pk, is_del, iban) values (1, 0, 'BG80BNBG96611020345678')");
            DataManip.EditRecord("insert into bankovi_transferi (pk, is_del, ot_bankovi_smetki_fk) values (1, 0, 1)");
            // A payment of 30 on the sale's bill, made by method 2 through the bank transfer from
            // the account above, and dated inside the period.
            DataManip.EditRecord("insert into plashtaniq (pk, is_del, smetki_fk, bankovi_transferi_fk, data, \"TIME\", nachin, suma, kasi_fk, valuti_fk) values (5, 0, 1, 1, '11.12.2025', '10:00', 2, 30, 1, 1)");
            var form = open<SpravkaPlashtForm>(new DateTime(2025, 12, 1), new DateTime(2025, 12, 15));
            // Grouping by account replaces the per-payment columns, which the header check below
            // confirms.
            Ui.Find<CheckBox>(form, "checkSmetka").Checked = true;
            make(form);

            Assert.Equal(new[] { "Сметка", "Обща сума" }, Ui.Find<DataGridView>(form, "dataGridView").Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText).Take(2));
            // The cash payment of 50 has no transfer and groups under an empty account name. The
            // 30 groups under its account. The sale's 20 falls outside the period.
            Assert.Equal(new[] { "|50.00", "BG80BNBG96611020345678|30.00" }, rows(form, "dataGridView", 0, 1).OrderBy(r => r));
            // The grouped total is 50 + 30 = 80.
            Assert.Equal("Обща сума: 80.00", Ui.Find<Label>(form, "labelAllSuma").Text);
        }

        [Fact]
        public void ThePaymentsReportOfAPartnersOffersListsItsPaymentsLeftNotDeleted()
        {
            DataManip.EditRecord("insert into smetki (pk, is_del, smetki_za_plashtane, valuti_fk) values (9, 0, 50, 1)");
            // An offer to the customer with its own bill 9, so its payments are separate from the
            // sale's.
            DataManip.EditRecord("insert into oferti (pk, is_del, data, \"TIME\", kontragenti_fk, magazini_fk, platena, smetka, smetka_dds, valuti_fk, rabotnici_fk, smetki_fk) values (1, 0, '10.12.2025', '08:00', 1, 1, 0, 40, 50, 1, 1, 9)");
            DataManip.EditRecord("insert into plashtaniq (pk, is_del, smetki_fk, data, \"TIME\", nachin, suma, kasi_fk, valuti_fk) values (11, 0, 9, '10.12.2025', '08:30', 1, 15, 1, 1)");
            // The same bill also has a payment of 7 that is marked deleted.
            DataManip.EditRecord("insert into plashtaniq (pk, is_del, smetki_fk, data, \"TIME\", nachin, suma, kasi_fk, valuti_fk) values (12, 1, 9, '10.12.2025', '08:40', 1, 7, 1, 1)");
            var form = open<SpravkaPlashtForm>(new DateTime(2025, 12, 1), new DateTime(2025, 12, 15));
            // Unticking sales and ticking offers leaves only offer payments. The partner is chosen
            // by the list text, which is the registration number, a dot and the name.
            Ui.Find<CheckBox>(form, "checkProdajba").Checked = false;
            Ui.Find<CheckBox>(form, "checkOferta").Checked = true;
            Ui.Find<ComboBox>(form, "comboKontr").SelectedItem = "0R1. Клиент";
            make(form);

            // Only the live payment of 15 is listed, and the deleted 7 does not appear.
            Assert.Equal(new[] { "Оферта|1|Клиент|15.00" }, rows(form, "dataGridView", 0, 1, 4, 5));
        }

        [Fact]
        public void ThePaymentsReportHidesThePaymentsOfAHiddenSaleFromAUserWithoutTheRight()
        {
            // Marks sale 1 as hidden.
            DataManip.EditRecord("insert into skriti_prodajbi (pk, is_del, prodajbi_fk) values (1, 0, 1)");
            // The test expects user 99 not to have the right to see hidden sales.
            GlobalVars.potrebiteli.UserPK = 99;
            var form = open<SpravkaPlashtForm>(new DateTime(2025, 12, 1), new DateTime(2025, 12, 31));
            make(form);

            // Deliveries are not ticked, so the hidden sale's payments are the only candidates.
            // With them removed the grid is empty.
            Assert.Empty(rows(form, "dataGridView", 0, 5));
        }

        [Fact]
        public void ThePaymentsReportShowsAUserWithoutTheRightOnlyThePaymentsOnTheirOwnDocuments()
        {
            saleOfAnotherUser();
            // With this right removed the user sees only documents made by user 1. The deliveries
            // were made by user 1, and the sale now belongs to user 2.
            withoutRight("6R5P1");
            var form = open<SpravkaPlashtForm>(new DateTime(2025, 12, 1), new DateTime(2025, 12, 15));
            Ui.Find<CheckBox>(form, "checkDostavka").Checked = true;
            make(form);

            // Both delivery payments remain, and neither sale payment does.
            Assert.Equal(new[] { "Доставка|1|60.00", "Доставка|2|10.00" }, rows(form, "dataGridView", 0, 1, 5).OrderBy(r => r));
        }

        [Fact]
        public void TheDebtsReportShowsWhatPartialPaymentsLeaveAndGroupsItByDocument()
        {
            var form = open<SpravkaDylgoveForm>(new DateTime(2025, 12, 1), new DateTime(2025, 12, 15));
            // One box covers what partners owe and the other covers what is owed to them. Both are
            // ticked so the sale and the deliveries appear together.
            Ui.Find<CheckBox>(form, "checkKontr").Checked = true;
            Ui.Find<CheckBox>(form, "checkNashi").Checked = true;
            make(form);

            // The sale's 120 has 50 + 20 = 70 paid, leaving 50. The 20 counts even though it was
            // paid after the period's end. Delivery 2's 30 has 10 paid, leaving 20. Delivery 1 is
            // marked paid and is not listed.
            Assert.Equal(new[] { "Към нас|Продажба|1|Клиент|120.00|70|50.00|лв.", "Наш дълг|Доставка|2|Доставчик|30.00|10|20.00|лв." },
                rows(form, "dataGridView", 0, 1, 2, 3, 7, 8, 9, 10).OrderBy(r => r));

            // Building again with document grouping reuses the same form and filters, and the grid
            // gets new columns.
            Ui.Find<CheckBox>(form, "checkDokument").Checked = true;
            make(form);
            // The grouped rows show kind, total, paid, remaining and currency. The kind text here
            // differs from the ungrouped report's, as the expected strings show.
            Assert.Equal(new[] { "Dostavka|30|10|20.00|лв.", "Prodajba|120|70|50.00|лв." }, rows(form, "dataGridView", 0, 1, 2, 3, 4).OrderBy(r => r));
        }

        [Fact]
        public void TheDebtsReportOffersTheLoansAgainWhenADebtSideIsTickedAfterBothWereCleared()
        {
            var form = open<SpravkaDylgoveForm>(new DateTime(2025, 12, 1), new DateTime(2025, 12, 15));
            // Ticking and unticking checkKontr, then ticking checkNashi, goes through the state
            // where both debt sides are cleared before one is ticked again.
            Ui.Find<CheckBox>(form, "checkKontr").Checked = true;
            Ui.Find<CheckBox>(form, "checkKontr").Checked = false;
            Ui.Find<CheckBox>(form, "checkNashi").Checked = true;

            // The loans box must be usable again after that sequence.
            Assert.True(Ui.Find<CheckBox>(form, "checkZaemi").Enabled);
        }

        [Fact]
        public void TheDebtsReportGroupedLeavesOutAHiddenSaleForAUserWithoutTheRight()
        {
            DataManip.EditRecord("insert into skriti_prodajbi (pk, is_del, prodajbi_fk) values (1, 0, 1)");
            // Without this right the hidden sale is left out of the debts report.
            withoutRight("7R2P1");
            var form = open<SpravkaDylgoveForm>(new DateTime(2025, 12, 1), new DateTime(2025, 12, 15));
            Ui.Find<CheckBox>(form, "checkKontr").Checked = true;
            Ui.Find<CheckBox>(form, "checkNashi").Checked = true;
            // Grouped by document, so the hidden sale would show as a group of its own.
            Ui.Find<CheckBox>(form, "checkDokument").Checked = true;
            make(form);

            // Only the delivery group remains, with the same 30, 10 and 20 as in the ungrouped
            // check above.
            Assert.Equal(new[] { "Dostavka|30|10|20.00|лв." }, rows(form, "dataGridView", 0, 1, 2, 3, 4));
        }

        [Fact]
        public void TheDebtsReportOfAUserWithoutTheRightKeepsADeliveryNumberedLikeAHiddenSale()
        {
            DataManip.EditRecord("insert into skriti_prodajbi (pk, is_del, prodajbi_fk) values (1, 0, 1)");
            // Delivery 1 becomes unpaid with only 10 paid, so 60 − 10 = 50 remains. Its key is 1,
            // the same as the hidden sale's.
            DataManip.EditRecord("update dostavki set platena = 0 where pk = 1");
            DataManip.EditRecord("update plashtaniq set suma = 10 where pk = 3");
            withoutRight("7R2P1");
            var form = open<SpravkaDylgoveForm>(new DateTime(2025, 12, 1), new DateTime(2025, 12, 15));
            Ui.Find<CheckBox>(form, "checkNashi").Checked = true;
            // Only what the shop owes is ticked, so the sale would not appear in any case. The
            // check is that delivery 1 is not dropped as if it were the hidden sale.
            make(form);

            // Both deliveries stay: 50 remains on delivery 1 and 20 on delivery 2.
            Assert.Equal(new[] { "Доставка|1|50.00", "Доставка|2|20.00" }, rows(form, "dataGridView", 1, 2, 9).OrderBy(r => r));
        }

        [Fact]
        public void TheVatBalanceSetsTheDeliveriesAgainstTheSales()
        {
            var form = open<SpravkaDDSbalansForm>(new DateTime(2025, 12, 1), new DateTime(2025, 12, 15));
            Ui.Find<CheckBox>(form, "checkProdajbi").Checked = true;
            Ui.Find<CheckBox>(form, "checkDost").Checked = true;
            make(form);

            // Deliveries count against the balance, so their net, gross and VAT are negative:
            // −50/−60/−10 and −25/−30/−5. The sale gives 100/120/20. The last column follows each
            // document's paid flag, so only delivery 1 differs.
            Assert.Equal(new[] { "Доставка|-25.00|-30.00|-5.00|Не", "Доставка|-50.00|-60.00|-10.00|Да", "Продажба|100.00|120.00|20.00|Не" },
                rows(form, "dataGridView1", 0, 3, 4, 5, 7).OrderBy(r => r));
            // Net is 100 − 50 − 25 = 25, gross is 120 − 60 − 30 = 30, and VAT is 20 − 10 − 5 = 5.
            Assert.Equal(new[] { "25|30|5|лв." }, rows(form, "dataGridView2", 0, 1, 2, 3));
        }

        [Fact]
        public void TheVatBalanceOfPaidInvoicedSalesSumsEachInvoicesLines()
        {
            // The paid-sales filter below needs the sale marked paid.
            DataManip.EditRecord("update prodajbi set platena = 1");
            DataManip.EditRecord("insert into fakturi (pk, nomer, data, fakturi_vid_fk, stoinost, suma_plashtane, smetki_fk, nachini_plashtane_fk) values (1, '0000000001', '10.12.2025', 1, 100, 120, 1, 1)");
            // The invoice's two lines, 60/72 and 40/48, add up to 100/120.
            DataManip.EditRecord("insert into fakturi_list (pk, is_del, fakturi_fk, cena_to, cena_dds_to) values (1, 0, 1, 60, 72)");
            DataManip.EditRecord("insert into fakturi_list (pk, is_del, fakturi_fk, cena_to, cena_dds_to) values (2, 0, 1, 40, 48)");
            var form = open<SpravkaDDSbalansForm>(new DateTime(2025, 12, 1), new DateTime(2025, 12, 15));
            Ui.Find<CheckBox>(form, "checkProdajbi").Checked = true;
            Ui.Find<CheckBox>(form, "checkProdFakt").Checked = true;
            // Sales are ticked and filtered to invoiced and paid ones, so each row stands for an
            // invoice.
            Ui.Find<CheckBox>(form, "checkProdPlat").Checked = true;
            make(form);

            // The row carries the invoice number in place of the kind and sums its lines: 60 + 40
            // = 100 net, 72 + 48 = 120 gross, 120 − 100 = 20 VAT.
            Assert.Equal(new[] { "0000000001|100.00|120.00|20.00" }, rows(form, "dataGridView1", 0, 3, 4, 5));
        }

        [Fact]
        public void TheVatBalanceOfSalesWithAFiscalReceiptFindsTheReceiptOfAnyOfTheSalesPayments()
        {
            // The receipt is tied to payment 2, the sale's second payment, not its first.
            DataManip.EditRecord("insert into kasovi_bonove (pk, is_del, plashtaniq_fk) values (1, 0, 2)");
            var form = open<SpravkaDDSbalansForm>(new DateTime(2025, 12, 1), new DateTime(2025, 12, 15));
            Ui.Find<CheckBox>(form, "checkProdajbi").Checked = true;
            Ui.Find<CheckBox>(form, "checkProdFisc").Checked = true;
            make(form);

            // The sale is still found and listed with its own 100/120/20.
            Assert.Equal(new[] { "Продажба|100.00|120.00|20.00" }, rows(form, "dataGridView1", 0, 3, 4, 5));
        }

        [Fact]
        public void TheSalesReportListsTheDocumentsOfThePeriodAndTotalsThemByMonthAndYear()
        {
            // The period covers the sale and delivery 1 but not delivery 2.
            var form = open<SpravkaProdajbi>(new DateTime(2025, 12, 10), new DateTime(2025, 12, 11));
            Ui.Find<CheckBox>(form, "checkDost").Checked = true;
            // This form's build button has its own name.
            make(form, "buttonLoadSpravka");
            // Columns 5 and 9 are the partner and the sum with VAT: 60 for the delivery and 120
            // for the sale.
            Assert.Equal(new[] { "Доставка|1|Доставчик|60.00", "Продажба|1|Клиент|120.00" }, rows(form, "dataGridView1", 0, 1, 5, 9).OrderBy(r => r));

            Ui.Find<CheckBox>(form, "checkGroupMesec").Checked = true;
            make(form, "buttonLoadSpravka");
            // One document of each kind in the month, with its net, gross and currency: 50/60 and
            // 100/120.
            Assert.Equal(new[] { "Доставка|12м. 2025г.|1|50.00|60.00|лв.", "Продажба|12м. 2025г.|1|100.00|120.00|лв." },
                rows(form, "dataGridView1", 0, 1, 2, 3, 4, 7).OrderBy(r => r));
            Ui.Find<CheckBox>(form, "checkGroupMesec").Checked = false; // its handler would untick the year
            Ui.Find<CheckBox>(form, "checkGroupGodina").Checked = true;
            make(form, "buttonLoadSpravka");
            // Per year the same single documents appear, with their gross 60 and 120.
            Assert.Equal(new[] { "Доставка|2025|1|60.00", "Продажба|2025|1|120.00" }, rows(form, "dataGridView1", 0, 1, 2, 4).OrderBy(r => r));
        }

        [Fact]
        public void TheSalesReportGroupedShowsAUserWithoutTheRightOnlyTheirOwnSales()
        {
            saleOfAnotherUser();
            // Without this right the grouped report counts only documents made by user 1, and the
            // sale now belongs to user 2.
            withoutRight("6R2P1");
            var form = open<SpravkaProdajbi>(new DateTime(2025, 12, 10), new DateTime(2025, 12, 11));
            Ui.Find<CheckBox>(form, "checkDost").Checked = true;
            Ui.Find<CheckBox>(form, "checkGroupMesec").Checked = true;
            make(form, "buttonLoadSpravka");

            // Only the delivery group is left, so the sale is dropped from the grouped query as
            // well as from the list.
            Assert.Equal(new[] { "Доставка|12м. 2025г.|1|60.00" }, rows(form, "dataGridView1", 0, 1, 2, 4));
        }

        [Fact]
        public void TheGroupedSalesReportSortedBySumOrdersByItAlsoWithDeliveries()
        {
            var form = open<SpravkaProdajbi>(new DateTime(2025, 12, 10), new DateTime(2025, 12, 12));
            Ui.Find<CheckBox>(form, "checkGroupMesec").Checked = true;
            // Index 2 of the sort list is the sum sort that the test name refers to.
            Ui.Find<ComboBox>(form, "comboSort1").SelectedIndex = 2;
            make(form, "buttonLoadSpravka");
            // Deliveries are not yet ticked, so only the sale's month row appears.
            Assert.Equal(new[] { "12м. 2025г.|1|100.00" }, rows(form, "dataGridView1", 0, 1, 2));

            Ui.Find<CheckBox>(form, "checkDost").Checked = true;
            make(form, "buttonLoadSpravka");
            // The check keeps the grid's own order. Both deliveries fall in the month, giving a
            // count of 2 and a sum of 50 + 25 = 75, and that row comes before the sale's 100.
            Assert.Equal(new[] { "Доставка|12м. 2025г.|2|75.00", "Продажба|12м. 2025г.|1|100.00" }, rows(form, "dataGridView1", 0, 1, 2, 3));
        }

        [Fact]
        public void TheSalesReportOfAShopListsItsSaleReturnsFromAllItsWorkplaces()
        {
            saleReturn();
            var form = open<SpravkaProdajbi>(new DateTime(2025, 12, 10), new DateTime(2025, 12, 11));
            // Index 1 of the shop list picks the seeded shop, and the return ticked below belongs
            // to that shop.
            Ui.Find<ComboBox>(form, "comboMagazin").SelectedIndex = 1;
            Ui.Find<CheckBox>(form, "checkProdVryshtaniq").Checked = true;
            make(form, "buttonLoadSpravka");

            // Columns 1, 5 and 9 are number, partner and sum with VAT. The sale shows 120 and its
            // return 60, both under sale 1 and the customer.
            Assert.Equal(new[] { "1|Клиент|120.00", "1|Клиент|60.00" }, rows(form, "dataGridView1", 1, 5, 9));
        }

        [Fact]
        public void ASaleListedWithDeliveriesAndSaleReturnsIsTheOneDeleted()
        {
            saleReturn();
            var form = open<SpravkaProdajbi>(new DateTime(2025, 12, 10), new DateTime(2025, 12, 11));
            Ui.Find<CheckBox>(form, "checkDost").Checked = true;
            Ui.Find<CheckBox>(form, "checkProdVryshtaniq").Checked = true;
            make(form, "buttonLoadSpravka");
            // The union pads each kind to the longest, "Връщане по продажба".
            var grid = Ui.Find<DataGridView>(form, "dataGridView1");
            // Row 0 is the sale, and making a cell current selects the row that the menu's delete
            // acts on.
            grid.CurrentCell = grid.Rows[0].Cells[1];
            // The kind text keeps its trailing spaces, which is the padding the comment above
            // describes.
            Assert.Equal("Продажба           ", grid.CurrentRow.Cells[0].Value);
            var delete = Ui.Find<MenuStrip>(form, "menuStrip").Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>()).Single(i => i.Name == "DelToolStripMenuItem");
            // The delete is confirmed with Yes. The first message must be the question naming sale
            // number 1.
            Assert.Equal("Сигурни ли сте, че искате да изтриете продажба номер \"1\"?", Ui.Answering(DialogResult.Yes, () => delete.PerformClick()).First());
            // Sale 1 is marked deleted while delivery 1, with the same key, is untouched. This
            // shows the delete used the row's kind to pick its table.
            Assert.Equal("1 0", DataManip.SelectString("select p.is_del || ' ' || d.is_del from prodajbi p, dostavki d where p.pk = 1 and d.pk = 1"));
        }

        [Fact]
        public void TheSalesReportOfDeliveriesAndSaleReturnsListsBoth()
        {
            saleReturn();
            var form = open<SpravkaProdajbi>(new DateTime(2025, 12, 10), new DateTime(2025, 12, 11));
            // Sales are unticked, so only delivery 1 and the sale's return are in the period.
            Ui.Find<CheckBox>(form, "checkProd").Checked = false;
            Ui.Find<CheckBox>(form, "checkDost").Checked = true;
            Ui.Find<CheckBox>(form, "checkProdVryshtaniq").Checked = true;
            make(form, "buttonLoadSpravka");

            // Delivery 1 shows 60 under the supplier, and the return shows 60 under the customer.
            Assert.Equal(new[] { "1|Доставчик|60.00", "1|Клиент|60.00" }, rows(form, "dataGridView1", 1, 5, 9));
        }

        [Fact]
        public void TheSalesReportWithDeliveryReturnsTickedKeepsTheSales()
        {
            // A delivery return dated inside the period, with a line of 10, or 12 with VAT.
            DataManip.EditRecord("insert into reklamacii_dost (pk, is_del, prodajbi, data, vreme, magazini_fk, rab_mesta_fk, slujiteli_fk) values (1, 0, 1, '11.12.2025', '12:00', 1, 1, 1)");
            DataManip.EditRecord("insert into reklamacii_dost_list (pk, is_del, reklamacii_dost_fk, cena, cena_dds) values (1, 0, 1, 10, 12)");
            var form = open<SpravkaProdajbi>(new DateTime(2025, 12, 10), new DateTime(2025, 12, 11));
            // Sales stay ticked from the form's defaults, and deliveries are not ticked.
            Ui.Find<CheckBox>(form, "checkDostVryshtaniq").Checked = true;
            make(form, "buttonLoadSpravka");

            // The sale still appears with its 120, beside the delivery return's 12 under the
            // supplier.
            Assert.Equal(new[] { "1|Клиент|120.00", "1|Доставчик|12.00" }, rows(form, "dataGridView1", 1, 5, 9));
        }

        [Fact]
        public void TheSalesReportOfTheFirstPartnerInTheListShowsOnlyTheirDocuments()
        {
            var form = open<SpravkaProdajbi>(new DateTime(2025, 12, 10), new DateTime(2025, 12, 12));
            Ui.Find<CheckBox>(form, "checkDost").Checked = true;
            // As the expected rows show, index 0 of the partner list is the supplier.
            Ui.Find<ComboBox>(form, "comboKontragenti").SelectedIndex = 0;
            make(form, "buttonLoadSpravka");

            // Only the supplier's two deliveries are listed. The sale to the customer is gone.
            Assert.Equal(new[] { "Доставка|1|Доставчик", "Доставка|2|Доставчик" }, rows(form, "dataGridView1", 0, 1, 5).OrderBy(r => r));
        }

        [Fact]
        public void TheSalesReportWithOnlyALowestBillShowsTheDocumentsFromIt()
        {
            var form = open<SpravkaProdajbi>(new DateTime(2025, 12, 10), new DateTime(2025, 12, 12));
            Ui.Find<CheckBox>(form, "checkDost").Checked = true;
            // A lowest bill of 30 is set.
            Ui.Find<TextBox>(form, "textOtSmetka").Text = "30";
            make(form, "buttonLoadSpravka");

            // Column 8 is the net sum. The sale's 100 and delivery 1's 50 pass, while delivery 2's
            // 25 is below 30 and is left out.
            Assert.Equal(new[] { "Доставка|1|50.00", "Продажба|1|100.00" }, rows(form, "dataGridView1", 0, 1, 8).OrderBy(r => r));
        }

        [Fact]
        public void TheGoodsReportListsTheGoodsSoldAndDeliveredInThePeriodWithTheirTotals()
        {
            var form = open<SpravkaProdArtikuli>(new DateTime(2025, 12, 10), new DateTime(2025, 12, 11));
            Ui.Find<CheckBox>(form, "checkDost").Checked = true;
            make(form);
            // One line each for sold and delivered goods. Delivery 2 is outside the period, so
            // only 5 were delivered.
            Assert.Equal(new[] { "Доставени|Захар|5|1|60.00", "Продадени|Захар|2|1|120.00" }, rows(form, "dataGridView", 0, 2, 3, 5, 20).OrderBy(r => r));
            // The labels add up both kinds: quantity 5 + 2 = 7, net 50 + 100 = 150, gross 60 + 120
            // = 180.
            Assert.Equal(new[] { "Общо количество: 7", "Обща цена: 150.00", "Обща цена с ДДС: 180.00" },
                new[] { "labelAllKol", "labelallCena", "labelAllCenaDds" }.Select(l => Ui.Find<Label>(form, l).Text));

            Ui.Find<CheckBox>(form, "checkDost").Checked = false;
            Ui.Find<CheckBox>(form, "checkGroupStoki").Checked = true;
            make(form);
            // With deliveries unticked and grouped by goods, one row holds the sold quantity 2 and
            // the sums 100/120.
            Assert.Equal(new[] { "Захар|2|100.00|120.00|лв." }, rows(form, "dataGridView", 0, 1, 4, 5, 14));
        }

        [Fact]
        public void TheGoodsReportGroupedWithSoldAndDeliveredTickedSumsBoth()
        {
            var form = open<SpravkaProdArtikuli>(new DateTime(2025, 12, 10), new DateTime(2025, 12, 11));
            Ui.Find<CheckBox>(form, "checkDost").Checked = true;
            Ui.Find<CheckBox>(form, "checkGroupStoki").Checked = true;
            make(form);

            // With both kinds ticked, grouping keeps a row for each kind: delivered 5 at 50/60 and
            // sold 2 at 100/120.
            Assert.Equal(new[] { "Доставени|Захар|5|50.00|60.00", "Продадени|Захар|2|100.00|120.00" }, rows(form, "dataGridView", 0, 1, 2, 5, 6).OrderBy(r => r));
        }

        [Fact]
        public void TheInvoicesReportListsTheInvoicesOrTheCreditNotesOfThePeriod()
        {
            // Invoices of kinds 1, 3 and 4. The third is dated after the period's end.
            foreach (string f in new[] { "1, '0000000001', '10.12.2025', 1, 100, 120", "2, '0000000002', '12.12.2025', 3, 20, 24", "3, '0000000003', '20.12.2025', 4, 10, 12" })
                DataManip.EditRecord("insert into fakturi (pk, nomer, data, fakturi_vid_fk, stoinost, suma_plashtane, smetki_fk, nachini_plashtane_fk) values (" + f + ", 1, 1)");
            var form = open<SpravkaFakturi>(new DateTime(2025, 12, 1), new DateTime(2025, 12, 15));
            make(form);
            // Only the kind 1 invoice is listed by default, with the customer, the shop, 100/120,
            // the currency and the payment method.
            Assert.Equal(new[] { "0000000001|1|Клиент|Център|100.00|120.00|лв.|В брой" }, rows(form, "dataGridFakturi", 0, 2, 5, 6, 7, 8, 9, 10));

            // The credit-note option lists the kind 3 document instead.
            Ui.Find<RadioButton>(form, "radioKreditni").Checked = true;
            make(form);
            Assert.Equal(new[] { "0000000002|1|Клиент|20.00|24.00" }, rows(form, "dataGridFakturi", 0, 2, 5, 7, 8));
        }

        [Fact]
        public void TheFourPricesReportShowsAGoodsPricesStockAndMovementsInAWarehouse()
        {
            // Prices: five of kind 1 (70, 65, 60, 55, 50) and one of kind 2 (9).
            foreach (string c in new[] { "1, 1, 70", "2, 2, 9", "3, 1, 65", "4, 1, 60", "5, 1, 55", "6, 1, 50" })
                DataManip.EditRecord("insert into ceni (pk, ceni_vid_fk, cena, is_del, stoki_fk, stoki_merni_ed_fk, valuti_fk) values (" + c + ", 0, 1, 1, 1)");
            // This form has no date pickers, so it is shown directly instead of through open.
            var form = new SpravkaChetiriCeni();
            Assert.Empty(Ui.Messages(() => form.Show()));
            Ui.Find<ComboBox>(form, "comboSklad").SelectedIndex = 0;
            make(form, "button1");
            // The expected row shows the delivery unit price 25, the first four kind 1 prices 70,
            // 65, 60 and 55, delivered 6 (5 + 1), sold 2 and stock 6 − 2 = 4. The 50 and the kind
            // 2 price do not appear.
            Assert.Equal(new[] { "1|Захар|Z1|25.00|4.00|70.00|65.00|60.00|55.00|6.00|2.00" }, rows(form, "dataGridSpravka", Enumerable.Range(0, 11).ToArray()));

            // Ticking VAT after the build changes the shown grid at once, without building again.
            Ui.Find<CheckBox>(form, "checkDDS").Checked = true;
            // The values are the net ones times 1.2 (25 → 30, 70 → 84, 65 → 78, 60 → 72, 55 → 66),
            // shown without two decimals.
            Assert.Equal(new[] { "30|84|78|72|66" }, rows(form, "dataGridSpravka", 3, 5, 6, 7, 8));
        }

        [Fact]
        public void TheFourPricesReportMadeWithVatTickedShowsThePricesWithVat()
        {
            DataManip.EditRecord("insert into ceni (pk, ceni_vid_fk, cena, is_del, stoki_fk, stoki_merni_ed_fk, valuti_fk) values (1, 1, 70, 0, 1, 1, 1)");
            var form = new SpravkaChetiriCeni();
            Assert.Empty(Ui.Messages(() => form.Show()));
            Ui.Find<ComboBox>(form, "comboSklad").SelectedIndex = 0;
            // VAT is ticked before the build this time.
            Ui.Find<CheckBox>(form, "checkDDS").Checked = true;
            make(form, "button1");

            // Built with VAT, the same 30 and 84 show with two decimals.
            Assert.Equal(new[] { "30.00|84.00" }, rows(form, "dataGridSpravka", 3, 5));
        }

        [Fact]
        public void TheGoodsReportIsExportedWithAHeaderOverEachValueAndMadeAgain()
        {
            // A unique file in the temp folder, so parallel or repeated runs do not collide.
            string file = Path.Combine(Path.GetTempPath(), "evtelin-spravka-" + Guid.NewGuid().ToString("N") + ".xls");
            var form = open<SpravkaProdArtikuli>(new DateTime(2025, 12, 10), new DateTime(2025, 12, 11));
            make(form);
            // The export menu item is found by its text anywhere in the form's main menu. It opens
            // the export form rather than writing the file.
            Assert.Empty(Ui.Messages(() => form.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>()).Single(i => i.Text == "Експорт към Excel").PerformClick()));
            SpravkiExportForm export = Ui.OpenForms().OfType<SpravkiExportForm>().Single();
            Ui.Find<TextBox>(export, "textPath").Text = file;
            // Saving writes the workbook to the path typed above, and any message fails the test.
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(export, "buttonSave").PerformClick()));

            NPOI.SS.UserModel.ISheet sheet;
            // The workbook is read fully before the file is deleted.
            using (var fs = File.OpenRead(file)) sheet = new HSSFWorkbook(fs).GetSheetAt(0);
            File.Delete(file);
            // Row 1 holds the headers and row 2 the first record. Each cell becomes "header=value"
            // so the checks below can test a pair.
            var cells = Enumerable.Range(0, sheet.GetRow(2).LastCellNum).Select(c => sheet.GetRow(1).GetCell(c) + "=" + sheet.GetRow(2).GetCell(c)).ToArray();
            Assert.Equal(27, cells.Length);
            Assert.Contains("Стока=Захар", cells);
            // The export writes the date as year, month and day, and the time with seconds.
            Assert.Contains("dataSonita=20251210", cells);
            Assert.Contains("timeSonita=10:00:00", cells);

            // Building again after the export must give the normal grid back.
            make(form);
            // The grid again starts with its own four visible headers.
            Assert.Equal(new[] { "Номер", "Стока", "Кол.", "МЕ" }, Ui.Find<DataGridView>(form, "dataGridView").Columns.Cast<DataGridViewColumn>().Take(4).Select(c => c.HeaderText));
            // The sold line is back with quantity 2 and its unit.
            Assert.Equal(new[] { "Захар|2|бр." }, rows(form, "dataGridView", 1, 2, 3));
        }

        [Fact]
        public void TheGoodsReportIsExportedAgainAndWithDeliveriesTicked()
        {
            var form = open<SpravkaProdArtikuli>(new DateTime(2025, 12, 10), new DateTime(2025, 12, 12));
            // The export is clicked twice, and again after deliveries are ticked, to check that
            // exporting the same form repeatedly raises no message.
            Action export = () => form.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>()).Single(i => i.Text == "Експорт към Excel").PerformClick();
            make(form);
            Assert.Empty(Ui.Messages(export));
            Assert.Empty(Ui.Messages(export));

            Ui.Find<CheckBox>(form, "checkDost").Checked = true;
            make(form);
            Assert.Empty(Ui.Messages(export));
            // The exported data held by the global data set has one date per document in the
            // period: the sale and the two deliveries.
            Assert.Equal(new[] { "20251210", "20251211", "20251212" }, GlobalVars.DataTypes.DS.Tables[0].Rows.Cast<System.Data.DataRow>().Select(r => (string)r["dataSonita"]).OrderBy(d => d));
        }

        [Fact]
        public void TheGoodsReportSortsByNumberCurrencyDiscountAndPriceWithDiscountAlsoWithDeliveries()
        {
            var form = open<SpravkaProdArtikuli>(new DateTime(2025, 12, 10), new DateTime(2025, 12, 12));
            ComboBox sort = Ui.Find<ComboBox>(form, "comboSort1");
            // Each of these sort choices must build without a message. The grid contents are not
            // checked for them.
            foreach (int i in new[] { 1, 23, 25, 27, 29 })
            {
                sort.SelectedIndex = i;
                make(form);
            }

            Ui.Find<CheckBox>(form, "checkDost").Checked = true;
            // Index 28 with deliveries ticked sorts by the column 19 sum.
            sort.SelectedIndex = 28;
            make(form);
            // All three rows are in the grid's order, ascending: 25, 50, 100.
            Assert.Equal(new[] { "Доставени|25.00", "Доставени|50.00", "Продадени|100.00" }, rows(form, "dataGridView", 0, 19));
        }

        [Fact]
        public void TheGroupedGoodsReportSortedBySumPriceOrdersByTheSumsAlsoWithDeliveries()
        {
            // A second sale on the same day and bill, with two lines of 60/72 each, so its sum is
            // 120.
            DataManip.EditRecord("insert into prodajbi (pk, is_del, data, \"TIME\", kontragenti_fk, magazini_fk, platena, prikliuchena, smetka, smetka_dds, \"DANYCHNA OSNOVA\", valuti_fk, potrebiteli_fk, slujiteli_fk, smetki_fk, rab_mesta_fk) " +
                "values (2, 0, '10.12.2025', '11:00', 1, 1, 0, 0, 120, 144, 24, 1, 1, 1, 1, 1)");
            foreach (int pk in new[] { 2, 3 })
                DataManip.EditRecord("insert into prodajbi_list (pk, is_del, prodajbi_fk, stoki_fk, skladove_fk, stoki_merni_ed_fk, valuti_fk, kolichestvo, ed_cena, ed_cena_dds, cena, cena_dds, cena_otstypka, cena_dds_otstypka) " +
                    "values (" + pk + ", 0, 2, 1, 1, 1, 1, 1, 60, 72, 60, 72, 60, 72)");
            var form = open<SpravkaProdArtikuli>(new DateTime(2025, 12, 10), new DateTime(2025, 12, 12));
            Ui.Find<CheckBox>(form, "checkGroupProd").Checked = true;
            // Grouped by sale and sorted by index 7, the sum sort that the test name refers to.
            Ui.Find<ComboBox>(form, "comboSort1").SelectedIndex = 7;
            make(form);
            // Higher sums come first: sale 2 at 120, then sale 1 at 100.
            Assert.Equal(new[] { "2|120.00", "1|100.00" }, rows(form, "dataGridView", 0, 4));

            Ui.Find<CheckBox>(form, "checkDost").Checked = true;
            make(form);
            // With deliveries, all sales come first and all deliveries after, each kind again from
            // highest to lowest: 120, 100, then 50, 25.
            Assert.Equal(new[] { "Продадени|2|120.00", "Продадени|1|100.00", "Доставени|1|50.00", "Доставени|2|25.00" }, rows(form, "dataGridView", 0, 1, 5));
        }

        [Fact]
        public void AReportExportedToExcelReadsBack()
        {
            string file = Path.Combine(Path.GetTempPath(), "evtelin-spravka-" + Guid.NewGuid().ToString("N") + ".xls");
            var form = open<SpravkaDylgoveForm>(new DateTime(2025, 12, 1), new DateTime(2025, 12, 15));
            // Only debts owed to the shop are ticked, so the sale is the only record.
            Ui.Find<CheckBox>(form, "checkKontr").Checked = true;
            make(form);
            // The click is not wrapped in Ui.Messages here. A dialog is expected on the save below
            // instead.
            form.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>()).Single(i => i.Text == "Експорт към Excel").PerformClick();
            SpravkiExportForm export = Ui.OpenForms().OfType<SpravkiExportForm>().Single();
            Ui.Find<TextBox>(export, "textPath").Text = file;
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(export, "buttonSave").PerformClick()));

            NPOI.SS.UserModel.ISheet sheet;
            using (var fs = File.OpenRead(file)) sheet = new HSSFWorkbook(fs).GetSheetAt(0);
            File.Delete(file);
            // Row 1 holds the headers, with the first column's header in cell 0.
            Assert.Equal("Вид задължение", sheet.GetRow(1).GetCell(0).StringCellValue);
            Assert.Equal("Към нас", sheet.GetRow(2).GetCell(0).StringCellValue);
            // Cell 9 holds what remains of the sale's 120 after 70 paid, which is 50.
            Assert.Equal("50", sheet.GetRow(2).GetCell(9).ToString());
        }
    }
}
