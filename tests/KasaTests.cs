/*
 * Exercises the till screens against a fresh database. Covers cash put in and taken out of a till,
 * the till activity report and its expense voucher, loans and their repayment, and returns of sold
 * or delivered goods with their credit notes. The constructor seeds the shop, workplace, till,
 * employee, partner and own-company rows these screens read. `sale` adds a delivery of five
 * coffees and an invoiced sale of two. `returnOfASale` and `returnOfADelivery` open VryshtaniqForm
 * on them through GlobalVars.Vryshtaniq, which must be set before the form is created. Small
 * helpers fetch the newest open form of a type, click menu entries and read a report viewer's
 * text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace EvteLin.Tests
{
    // Cash in a till, loans and their repayment, goods a customer returns.
    public class KasaTests : IDisposable
    {
        public KasaTests()
        {
            Ui.Init();
            GlobalVars.potrebiteli.UserName = "admin";
            Db.Fresh();
            // A shop with one workplace, one till (key 5 in place of the seeded 1, second in the till
            // lists) and one employee.
            DataManip.EditRecord("update or insert into magazini (pk, is_del, reg_number, ime) values (1, 0, '0R1', 'Център')");
            DataManip.EditRecord("update or insert into rabotni_mesta (pk, is_del, reg_number, rab_mqsto_nomer, magazini_fk) values (1, 0, '0R1', 1, 1)");
            // The seeded till 1 is deleted and till 5 takes its place, so the payments below are
            // checked against kasi_fk = 5 rather than 1.
            DataManip.EditRecord("delete from kasi where pk = 1");
            DataManip.EditRecord("insert into kasi (pk, is_del, reg_number, nomer, ime, rab_mesta_fk) values (5, 0, '0R5', 1, 'Каса 1', 1)");
            DataManip.EditRecord("update or insert into slujiteli (pk, is_del, reg_number, mime, fime) values (1, 0, '0R1', 'Иван', 'Петров')");
            DataManip.EditRecord("update or insert into kontragenti (pk, is_del, reg_number, ime) values (1, 0, '0R1', 'Клиент')");
            // Own-company row with kind key 4; its name later appears as the issuer in the credit
            // note.
            DataManip.EditRecord("insert into nasha_firma_info (pk, is_del, reg_number, ime, vidove_firmi_fk, bulstat) values (1, 0, '0R1', 'Евтелин', 4, '123456789')");
        }

        public void Dispose()
        {
            Ui.CloseAll();
        }

        /// <summary>
        /// Takes the last matching form, because a screen may open more than one form of the same
        /// type. Throws when none is open.
        /// </summary>
        static T Open<T>() where T : Form
        {
            return Ui.OpenForms().OfType<T>().Last();
        }

        // Clicks an entry of a form's menu strip; returns the messages it showed.
        static List<string> MenuClick(Form form, string item)
        {
            // Searches only one level down, in each top menu's drop-down items. Single throws if
            // the name is missing or repeated at that level.
            return Ui.Messages(() => Ui.Find<MenuStrip>(form, "menuStrip1").Items.OfType<ToolStripMenuItem>()
                .SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>()).Single(i => i.Name == item).PerformClick());
        }

        static string Viewer(Form form)
        {
            return Ui.Find<TextBox>(form, "reportText").Text;
        }

        [Fact]
        public void CashPutIntoATillAndTakenOutShowsInTheTillActivityAndItsVoucher()
        {
            var form = new KasoviOperaciiForm();
            form.Show();
            Ui.Find<ComboBox>(form, "comboRabotnik").SelectedIndex = 0;
            Ui.Find<ComboBox>(form, "comboVzetOt").SelectedIndex = 0;
            // Income (Приход), then an expense (Разход), each in the shop's only till.
            foreach (var op in new[] { Tuple.Create(2, "100"), Tuple.Create(1, "30") })
            {
                Ui.Find<ComboBox>(form, "comboVid").SelectedIndex = op.Item1;
                Ui.Find<ComboBox>(form, "comboMagazin1").SelectedIndex = 0;
                Ui.Find<ComboBox>(form, "comboValuta").SelectedIndex = 0;
                Ui.Find<TextBox>(form, "textKolichestvo").Text = op.Item2;
                // buttonAdd only queues the operation on the form; the success message comes only
                // from button1.
                Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "buttonAdd").PerformClick()));
            }
            Assert.Equal("Действията са регистрирани успешно.", Ui.Messages(() => Ui.Find<Button>(form, "button1").PerformClick()).Single());

            var report = new SpravkaDeistviqKasi();
            report.Show();
            // Index 1 selects till 5, which is second in the till list.
            Ui.Find<ComboBox>(report, "comboBox1").SelectedIndex = 1;
            Ui.Find<DateTimePicker>(report, "dateTimePicker2").Value = DateTime.Today;
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(report, "buttonMake").PerformClick()));
            DataGridView grid = Ui.Find<DataGridView>(report, "dataGridSpravka");
            // The rows hold the opening balance 0, then +100 and -30, then the closing 0 + 100 -
            // 30 = 70. The cells come back as doubles.
            Assert.Equal(new object[] { 0.0, 100.0, -30.0, 70.0 }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["KOL_PARI"].Value));
            Assert.Equal("Разход", grid.Rows[2].Cells["VID_DEISTVIE"].Value);

            // The expense's voucher, from the till activity.
            grid.CurrentCell = grid.Rows[2].Cells[1];
            // The current cell on row 2, the expense, decides which voucher the menu entry opens.
            Assert.Empty(MenuClick(report, "orderStripMenu"));
            RazhodenOrderInfForm inf = Open<RazhodenOrderInfForm>();
            // The receiver defaults to the employee's first and last names, and the place to the
            // shop's name.
            Assert.Equal("Иван Петров", Ui.Find<TextBox>(inf, "textPolychil").Text);
            Assert.Equal("Център", Ui.Find<TextBox>(inf, "textMqsto").Text);
            Ui.Find<TextBox>(inf, "textSystavitel").Text = "Мария";
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(inf, "buttonMake").PerformClick()));
            // The viewer's text shows the report's values as "name = value", which the Contains
            // checks match.
            string order = Viewer(Open<RazhodenOrderForm>());
            Assert.Contains("vid_order = Разходен касов ордер", order);
            Assert.Contains("suma = 30.00", order);
            Assert.Contains("systavitel = Мария", order);
        }

        [Fact]
        public void AnAmountWithStotinkiIsSavedUnderBulgarianSettings()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // bg-BG uses a comma as its decimal separator, while the amount below is typed with a
            // dot.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("bg-BG");
            try
            {
                var form = new KasoviOperaciiForm();
                form.Show();
                Ui.Find<ComboBox>(form, "comboRabotnik").SelectedIndex = 0;
                Ui.Find<ComboBox>(form, "comboVzetOt").SelectedIndex = 0;
                Ui.Find<ComboBox>(form, "comboVid").SelectedIndex = 2;
                Ui.Find<ComboBox>(form, "comboMagazin1").SelectedIndex = 0;
                Ui.Find<ComboBox>(form, "comboValuta").SelectedIndex = 0;
                Ui.Find<TextBox>(form, "textKolichestvo").Text = "12.50";
                Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "buttonAdd").PerformClick()));
                Assert.Equal(new[] { "Действията са регистрирани успешно." }, Ui.Messages(() => Ui.Find<Button>(form, "button1").PerformClick()));
            }
            finally
            {
                // The culture is restored in `finally`, so a failing assert never leaves it
                // changed for later code on this thread.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
            // The amount typed under bg-BG must be stored as 12.5.
            Assert.Equal(12.5, DataManip.SelectDouble("select pari from deistviq_kasi"));
        }

        [Fact]
        public void AVoucherForARoundThousandSaysItInWords()
        {
            // Stores an expense of 1000 in currency 1 from till 5; operaciqPK tells the voucher
            // which row to print.
            DataManip.EditRecord("insert into deistviq_kasi (pk, is_del, reg_number, vid_deistvie, kasa_edno, pari, valuti_fk) values (1, 0, '0R1', 3, 5, 1000, 1)");
            GlobalVars.kasoviOperacii.operaciqPK = 1;
            var order = new RazhodenOrderForm();
            Assert.Empty(Ui.Messages(() => order.Show()));
            // The amount is spelled out in words, with zero for the stotinki.
            Assert.Contains("slovom = хиляда лева и нула ст.", Viewer(order));
        }

        // A loan of 100 лв. to the counterparty, found in the loans report.
        static SpravkaZaemi loans()
        {
            // Account 1 owes 100 in currency 1 and is still unpaid. The loan of the same size
            // points at it.
            DataManip.EditRecord("insert into smetki (pk, is_del, reg_number, smetki_za_plashtane, platena, valuti_fk) values (1, 0, '0R1', 100, 0, 1)");
            // The loan has ot_nas_kym_nas 1 and vyrnat 0. The turnover test below reports this
            // flag value as money coming back into the till.
            DataManip.EditRecord("insert into zaemi (pk, is_del, reg_number, data, kontragenti_fk, razmer, razmer_valuti_fk, ot_nas_kym_nas, vyrnat, rabotnici_fk, smetki_fk) " +
                "values (1, 0, '0R1', current_date, 1, 100, 1, 1, 0, 1, 1)");
            var report = new SpravkaZaemi();
            report.Show();
            // The range starts yesterday, so a loan dated today falls inside it.
            Ui.Find<DateTimePicker>(report, "dateFrom").Value = DateTime.Today.AddDays(-1);
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(report, "buttonMake").PerformClick()));
            // Exactly one row must come back, with the partner's name in column 3.
            Assert.Equal("Клиент", Ui.Find<DataGridView>(report, "dataGridView").Rows.Cast<DataGridViewRow>().Single().Cells[3].Value);
            return report;
        }

        // Opens the payment of the loan, in cash into the shop's till.
        static ZaemPlashtaForm pay(SpravkaZaemi report)
        {
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(report, "buttonPay").PerformClick()));
            ZaemPlashtaForm pay = Open<ZaemPlashtaForm>();
            Ui.Find<ComboBox>(pay, "comboMagazini").SelectedIndex = 0;
            // Selects the only shop and its only till, key 5.
            Ui.Find<ComboBox>(pay, "comboKasi").SelectedIndex = 0;
            return pay;
        }

        [Fact]
        public void ALoanIsRepaidInTwoPartsAndThenClosed()
        {
            SpravkaZaemi report = loans();
            // 40 and then 60.00 add up to the 100 owed; each part opens a new payment form from
            // the report.
            foreach (string part in new[] { "40", "60.00" })
            {
                ZaemPlashtaForm form = pay(report);
                Ui.Find<TextBox>(form, "textVBroi").Text = part;
                Assert.Equal("Плащането е извършено.", Ui.Messages(() => Ui.Find<Button>(form, "buttonPlati").PerformClick()).Single());
                // The report is enabled again once each payment has finished.
                Assert.True(report.Enabled);
            }
            // Both payments land in till 5 with nachin 1, totalling 100.
            Assert.Equal(100.0, DataManip.SelectDouble("select sum(suma) from plashtaniq where smetki_fk = 1 and kasi_fk = 5 and nachin = 1"));
            Assert.Equal(1, DataManip.SelectInt16("select vyrnat from zaemi where pk = 1"));
            Assert.Equal(1, DataManip.SelectInt16("select platena from smetki where pk = 1"));
            // Once the loan is fully paid, the pay button answers with a message and opens no
            // form.
            Assert.Equal("Цялата сума по заема вече е платена.", Ui.Messages(() => Ui.Find<Button>(report, "buttonPay").PerformClick()).Single());
        }

        [Fact]
        public void ALoanWhosePaymentCannotBeStoredStaysOpen()
        {
            ZaemPlashtaForm form = pay(loans());
            // From here on, any positive payment sum breaks the new check constraint.
            DataManip.EditRecord("alter table plashtaniq add check (suma < 0)");   // the database refuses the payment row
            // Only the absence of the success text is checked; the error wording is not.
            Assert.NotEqual("Плащането е извършено.", Ui.Messages(() => Ui.Find<Button>(form, "buttonPlati").PerformClick()).Single());
            // Neither the loan nor its account is marked paid when the payment row fails.
            Assert.Equal(0, DataManip.SelectInt16("select vyrnat from zaemi where pk = 1"));
            Assert.Equal(0, DataManip.SelectInt16("select platena from smetki where pk = 1"));
        }

        [Fact]
        public void ALoanIsRepaidInAnotherCurrencyAtTheRateEnteredOnTheWay()
        {
            DataManip.EditRecord("insert into valuti (pk, is_del, reg_number, ime, iniciali) values (2, 0, '0R2', 'Евро', 'EUR')");
            ZaemPlashtaForm form = pay(loans());
            // Choosing EUR raises a question, and answering Yes opens the rate form.
            Ui.Answering(DialogResult.Yes, () => Ui.Find<ComboBox>(form, "comboValuta").SelectedItem = "EUR");
            DostValKursoveZadai rate = Open<DostValKursoveZadai>();
            // The rate form arrives filled with the pair EUR to лв.
            Assert.Equal("EUR", Ui.Find<ComboBox>(rate, "comboBox1").Text);
            Assert.Equal("лв.", Ui.Find<ComboBox>(rate, "comboBox2").Text);
            Ui.Find<TextBox>(rate, "textbroi1").Text = "1";
            // One EUR sells at 2 лв., so the 100 лв. owed becomes 100 / 2 = 50.00 EUR.
            Ui.Find<TextBox>(rate, "textProdava").Text = "2";
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(rate, "buttonEnter").PerformClick()));

            // Entering the rate returns control to the payment form.
            Assert.True(form.Enabled);
            Assert.Equal("50.00", Ui.Find<TextBox>(form, "textOstSuma").Text);
            Assert.Equal("Плащането е извършено.", Ui.Messages(() => Ui.Find<Button>(form, "buttonPlati").PerformClick()).Single());
            // The payment is stored as 50 in currency 2, and that amount closes the loan.
            Assert.Equal(50.0, DataManip.SelectDouble("select suma from plashtaniq where smetki_fk = 1 and valuti_fk = 2"));
            Assert.Equal(1, DataManip.SelectInt16("select vyrnat from zaemi where pk = 1"));
        }

        [Fact]
        public void ALoanRepaidInCashShowsInTheTillsTurnoverInOrOutAsTheLoanWent()
        {
            ZaemPlashtaForm form = pay(loans());
            Ui.Find<TextBox>(form, "textVBroi").Text = "40";
            Assert.Equal("Плащането е извършено.", Ui.Messages(() => Ui.Find<Button>(form, "buttonPlati").PerformClick()).Single());
            var report = new SpravkaDeistviqKasi();
            report.Show();
            Ui.Find<ComboBox>(report, "comboBox1").SelectedIndex = 1;
            Ui.Find<DateTimePicker>(report, "dateTimePicker2").Value = DateTime.Today;
            // A loan we gave comes back into the till; one we took goes out of it.
            foreach (var loan in new[] { Tuple.Create(1, 40.0), Tuple.Create(0, -40.0) })
            {
                // Only the direction flag changes between runs. The same 40 payment shows as +40
                // for flag 1 and -40 for flag 0, between the opening 0 and the closing balance.
                DataManip.EditRecord("update zaemi set ot_nas_kym_nas = " + loan.Item1 + " where pk = 1");
                Assert.Empty(Ui.Messages(() => Ui.Find<Button>(report, "buttonMake").PerformClick()));
                Assert.Equal(new object[] { 0.0, loan.Item2, loan.Item2 }, Ui.Find<DataGridView>(report, "dataGridSpravka").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["KOL_PARI"].Value));
            }
        }

        // A sale of two pieces of coffee (five delivered before) on an invoice.
        static void sale()
        {
            DataManip.EditRecord("update or insert into skaldove (pk, is_del, reg_number, ime, magazini_fk) values (1, 0, '0R1', 'Склад', 1)");
            DataManip.EditRecord("insert into merni_edinici (pk, is_del, reg_number, ime, iniciali) values (1, 0, '0R1', 'брой', 'бр.')");
            DataManip.EditRecord("insert into stoki (pk, is_del, reg_number, ime) values (7, 0, '0R7', 'Кафе')");
            DataManip.EditRecord("insert into stoki_merni_ed (pk, is_del, reg_number, stoki_fk, merni_edinici_fk, osnovna) values (7, 0, '0R7', 7, 1, 1)");
            DataManip.EditRecord("insert into dostavki (pk, is_del, reg_number, data) values (1, 0, '0R1', current_date)");
            // Five pieces are delivered into warehouse 1 in unit row 7.
            DataManip.EditRecord("insert into dostavki_list (pk, is_del, reg_number, dostavki_fk, stoki_fk, skladove_fk, kolichestvo, stoki_merni_ed_fk) values (1, 0, '0R1', 1, 7, 1, 5, 7)");
            DataManip.EditRecord("insert into smetki (pk, is_del, reg_number, smetki_za_plashtane, platena, valuti_fk) values (2, 0, '0R2', 24, 1, 1)");
            DataManip.EditRecord("insert into prodajbi (pk, is_del, reg_number, data, kontragenti_fk, magazini_fk, valuti_fk, slujiteli_fk, smetki_fk, rab_mesta_fk) " +
                "values (3, 0, '0R3', current_date, 1, 1, 1, 1, 2, 1)");
            // Two pieces at 10 each, 12 with 20% VAT, give line totals of 20 and 24, with no
            // discount.
            DataManip.EditRecord("insert into prodajbi_list (pk, is_del, reg_number, prodajbi_fk, stoki_fk, skladove_fk, kolichestvo, stoki_merni_ed_fk, ed_cena, ed_cena_dds, " +
                "dds_procent, cena, cena_dds, serien_nomer, valuti_fk, otstypka_procent, cena_otstypka, cena_dds_otstypka) values (4, 0, '0R4', 3, 7, 1, 2, 7, 10, 12, 20, 20, 24, '', 1, 0, 20, 24)");
            // Invoice 0000000001 on account 2, value 20, payable 24.
            DataManip.EditRecord("insert into fakturi (pk, is_del, reg_number, nomer, data, smetki_fk, fakturi_vid_fk, nachini_plashtane_fk, stoinost, suma_plashtane, pol_ime, pol_bulstat) " +
                "values (1, 0, '0R1', '0000000001', current_date, 2, 1, 1, 20, 24, 'Клиент ООД', '111')");
        }

        // The sale opened for a return.
        static VryshtaniqForm returnOfASale()
        {
            sale();
            // Must be set before the form is created: prod_dost 1 with PrimKey 3 names sale 3, and
            // nov_star is 1 here, against 2 when a saved return is reopened.
            GlobalVars.Vryshtaniq.prod_dost = 1;
            GlobalVars.Vryshtaniq.nov_star = 1;
            GlobalVars.Vryshtaniq.PrimKey = 3;
            var form = new VryshtaniqForm();
            form.Show();
            // The sale's only row, returned to the warehouse.
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "buttonVyrni").PerformClick()));
            Assert.Equal("0R7. Кафе", Ui.Find<ComboBox>(form, "comboStoki").Text);
            Assert.Equal("бр.", Ui.Find<ComboBox>(form, "comboMerniEd").Text);
            // Index 1 selects the second warehouse entry, which the goods go back to.
            Ui.Find<ComboBox>(form, "comboSklad").SelectedIndex = 1;
            return form;
        }

        static double stock()
        {
            return DataManip.SelectDouble("execute procedure gen_nalichnosti(null, 7, 1, 7)");
        }

        [Fact]
        public void AReturnOfOneGoodRaisesTheStockAndGetsACreditNote()
        {
            VryshtaniqForm form = returnOfASale();
            // 5 delivered minus 2 sold leaves a stock of 3.
            Assert.Equal(3.0, stock());
            Ui.Find<TextBox>(form, "textKolichestvo").Text = "1";
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "buttonAdd").PerformClick()));
            Ui.Find<ComboBox>(form, "comboMagazini").SelectedIndex = 0;
            Ui.Find<ComboBox>(form, "comboRabMesta").SelectedIndex = 0;
            Ui.Find<ComboBox>(form, "comboSlujitel").SelectedIndex = 0;
            Assert.Equal("Връщането е извършено.", Ui.Messages(() => Ui.Find<Button>(form, "buttonSave").PerformClick()).Single());
            // After returning one piece: 3 + 1 = 4.
            Assert.Equal(4.0, stock());
            var report = new SpravkaVryshtForm();
            report.Show();
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(report, "buttonMake").PerformClick()));
            Assert.Equal(3L, Ui.Find<DataGridView>(report, "dataVryshtaniq").Rows.Cast<DataGridViewRow>().Single().Cells[1].Value);

            Assert.Empty(MenuClick(form, "kreditnoToolStripMenuItem"));
            KreditnoIzvInfForm inf = Open<KreditnoIzvInfForm>();
            // The credit note is numbered right after the sale's invoice 0000000001.
            Assert.Equal("0000000002", Ui.Find<TextBox>(inf, "textNomer").Text);
            Assert.Equal("Клиент ООД", Ui.Find<TextBox>(inf, "textPolIme").Text);
            // One piece at the VAT-inclusive unit price of 12.
            Assert.Equal("12.00", Ui.Find<TextBox>(inf, "textSuma").Text);
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(inf, "buttonMake").PerformClick()));

            // The note is stored as invoice kind 3 on the sale's account 2.
            Assert.Equal(12.0, DataManip.SelectDouble("select suma_plashtane from fakturi where nomer = '0000000002' and fakturi_vid_fk = 3 and smetki_fk = 2"));
            string note = Viewer(Open<KreditnoIzvForm>());
            Assert.Contains("FakturaNomer = 0000000002", note);
            Assert.Contains("kym_faktura = 0000000001", note);
            // The value without VAT is 1 × 10 = 10.00.
            Assert.Contains("stoinost = 10.00", note);
            Assert.Contains("izd_ime = \"Евтелин\" ООД", note);
        }

        [Fact]
        public void ACreditNoteOnAChosenInvoiceIsNumberedInTheChosenInvoiceBook()
        {
            sale();
            // Adds an invoice book whose numbers start at 1000, for workplace 1.
            DataManip.EditRecord("update or insert into fakturi_kochani (pk, is_del, reg_number, kochan, start_nomer, rab_mesta_fk) values (1, 0, '0R1', 'Б', 1000, 1)");
            var inf = new KreditnoIzvInfForm("1000");
            inf.Show();
            // The number is padded to ten digits.
            Assert.Equal("0000001000", Ui.Find<TextBox>(inf, "textNomer").Text);
            Ui.Find<ComboBox>(inf, "comboFaktura").SelectedItem = "0000000001";
            // Choosing the invoice fills in its whole payable amount, 24.00.
            Assert.Equal("24.00", Ui.Find<TextBox>(inf, "textSuma").Text);
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(inf, "buttonMake").PerformClick()));

            // The note is stored on the chosen invoice's account 2.
            Assert.Equal(2, DataManip.SelectInt64("select smetki_fk from fakturi where nomer = '0000001000' and fakturi_vid_fk = 3"));
            // The viewer's text ties the note to sale 3.
            Assert.Contains("{prodajbi.pk} = 3", Viewer(Open<KreditnoIzvForm>()));
        }

        // The return of one piece, saved, then opened again from the list of returns.
        static VryshtaniqForm returnOpenedAgain()
        {
            VryshtaniqForm form = returnOfASale();
            Ui.Find<TextBox>(form, "textKolichestvo").Text = "1";
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "buttonAdd").PerformClick()));
            foreach (string combo in new[] { "comboMagazini", "comboRabMesta", "comboSlujitel" })
                Ui.Find<ComboBox>(form, combo).SelectedIndex = 0;
            Assert.Equal("Връщането е извършено.", Ui.Messages(() => Ui.Find<Button>(form, "buttonSave").PerformClick()).Single());

            // nov_star 2 with staraReklamPK opens the saved return. The single row in
            // reklamacii_prod is the return just saved.
            GlobalVars.Vryshtaniq.nov_star = 2;
            GlobalVars.Vryshtaniq.staraReklamPK = DataManip.SelectInt64("select pk from reklamacii_prod");
            var again = new VryshtaniqForm();
            Assert.Empty(Ui.Messages(() => again.Show()));
            foreach (string combo in new[] { "comboMagazini", "comboRabMesta", "comboSlujitel" })
                Ui.Find<ComboBox>(again, combo).SelectedIndex = 0;
            return again;
        }

        [Fact]
        public void SavingAReturnOpenedAgainLeavesNoConnectionOpen()
        {
            VryshtaniqForm form = returnOpenedAgain();
            // The count is taken before saving; an equal count afterwards means the save left no
            // extra attachment open.
            int attachments = DataManip.SelectInt("select count(*) from mon$attachments");
            Assert.Equal("Връщането е извършено.", Ui.Messages(() => Ui.Find<Button>(form, "buttonSave").PerformClick()).Single());
            Assert.Equal(attachments, DataManip.SelectInt("select count(*) from mon$attachments"));
        }

        [Fact]
        public void AReturnOpenedAgainAndSavedKeepsThePriceOfTheReturnedQuantity()
        {
            VryshtaniqForm form = returnOpenedAgain();
            Assert.Equal("Връщането е извършено.", Ui.Messages(() => Ui.Find<Button>(form, "buttonSave").PerformClick()).Single());
            // The saved line for one piece keeps 10, the sale's unit price without VAT, rather
            // than the sale line's total of 20.
            Assert.Equal(10.0, DataManip.SelectDouble("select cena from reklamacii_prod_list where is_del = 0"));
        }

        [Fact]
        public void AReturnOfHalfAPieceIsSavedUnderBulgarianSettings()
        {
            VryshtaniqForm form = returnOfASale();
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("bg-BG");
            try
            {
                // The quantity is typed with a dot under bg-BG, whose decimal separator is a
                // comma.
                Ui.Find<TextBox>(form, "textKolichestvo").Text = "1.5";
                Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "buttonAdd").PerformClick()));
                foreach (string combo in new[] { "comboMagazini", "comboRabMesta", "comboSlujitel" })
                    Ui.Find<ComboBox>(form, combo).SelectedIndex = 0;
                Assert.Equal("Връщането е извършено.", Ui.Messages(() => Ui.Find<Button>(form, "buttonSave").PerformClick()).Single());
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
            // The quantity is stored as 1.5.
            Assert.Equal(1.5, DataManip.SelectDouble("select kolichestvo from reklamacii_prod_list"));
        }

        [Fact]
        public void ReturningMoreThanWasSoldIsRefused()
        {
            VryshtaniqForm form = returnOfASale();
            // 3 is more than the 2 pieces sold.
            Ui.Find<TextBox>(form, "textKolichestvo").Text = "3";
            Assert.Equal("Количеството стока, която искате да върнете с повече от количеството по текущата продажба.",
                Ui.Messages(() => Ui.Find<Button>(form, "buttonAdd").PerformClick()).Single());
            // The refused line is not added to the return grid.
            Assert.Empty(Ui.Find<DataGridView>(form, "dataGridView2").Rows);
        }

        // The delivery of five coffees at 8.00 (9.60 with VAT) and two teas at 3.00 (3.60), opened for a return.
        static VryshtaniqForm returnOfADelivery()
        {
            sale();
            DataManip.EditRecord("insert into stoki (pk, is_del, reg_number, ime) values (8, 0, '0R8', 'Чай')");
            DataManip.EditRecord("insert into stoki_merni_ed (pk, is_del, reg_number, stoki_fk, merni_edinici_fk, osnovna) values (8, 0, '0R8', 8, 1, 1)");
            // Coffee line: 5 pieces at 8 each (9.6 with VAT), totalling 40 (48 with VAT).
            DataManip.EditRecord("update dostavki_list set ed_cena = 8, ed_cena_dds = 9.6, dds_razmer = 8, dds_procent = 20, cena = 40, cena_dds = 48, valuti_fk = 1 where pk = 1");
            // Tea line: 2 pieces at 3 each (3.6 with VAT), totalling 6 (7.2 with VAT).
            DataManip.EditRecord("insert into dostavki_list (pk, is_del, reg_number, dostavki_fk, stoki_fk, skladove_fk, kolichestvo, stoki_merni_ed_fk, ed_cena, ed_cena_dds, " +
                "dds_razmer, dds_procent, cena, cena_dds, valuti_fk) values (2, 0, '0R2', 1, 8, 1, 2, 8, 3, 3.6, 1.2, 20, 6, 7.2, 1)");
            // prod_dost 2 with PrimKey 1 points at delivery 1 instead of a sale.
            GlobalVars.Vryshtaniq.prod_dost = 2;
            GlobalVars.Vryshtaniq.nov_star = 1;
            GlobalVars.Vryshtaniq.PrimKey = 1;
            var form = new VryshtaniqForm();
            form.Show();
            foreach (string combo in new[] { "comboMagazini", "comboRabMesta", "comboSlujitel" })
                Ui.Find<ComboBox>(form, combo).SelectedIndex = 0;
            Ui.Find<ComboBox>(form, "comboSklad").SelectedIndex = 1;
            return form;
        }

        // Clicks return on a row of the delivery; returns the messages it showed.
        static List<string> returnRow(VryshtaniqForm form, int row)
        {
            var grid = Ui.Find<DataGridView>(form, "dataGridView1");
            // The current cell's row chooses the delivery line; cell 0 only places the cursor
            // there.
            grid.CurrentCell = grid.Rows[row].Cells[0];
            return Ui.Messages(() => Ui.Find<Button>(form, "buttonVyrni").PerformClick());
        }

        // Returns one piece of a row of the delivery.
        static void returnOneOf(VryshtaniqForm form, int row)
        {
            Assert.Empty(returnRow(form, row));
            Ui.Find<TextBox>(form, "textKolichestvo").Text = "1";
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "buttonAdd").PerformClick()));
        }

        [Fact]
        public void ReturnOnADeliveryLinePicksItsGoodsAndUnit()
        {
            VryshtaniqForm form = returnOfADelivery();
            Assert.Empty(returnRow(form, 0));
            Assert.Equal("0R7. Кафе", Ui.Find<ComboBox>(form, "comboStoki").Text);
            Assert.Equal("бр.", Ui.Find<ComboBox>(form, "comboMerniEd").Text);
        }

        [Fact]
        public void ReturnOnADeliveryLineAfterAnotherGoodWasChosen()
        {
            VryshtaniqForm form = returnOfADelivery();
            // Picking the second good first must not make the return click show any message.
            Ui.Find<ComboBox>(form, "comboStoki").SelectedIndex = 1;
            Assert.Empty(returnRow(form, 0));
        }

        [Fact]
        public void PartOfADeliveryLineIsAddedToItsReturn()
        {
            VryshtaniqForm form = returnOfADelivery();
            returnOneOf(form, 0);
            // Returning one piece of a line adds one row to the return grid.
            Assert.Single(Ui.Find<DataGridView>(form, "dataGridView2").Rows);
        }

        // Returns one piece of each given row of the delivery and saves; gives a column of the saved lines.
        static object[] savedReturnOf(string column, params int[] rows)
        {
            VryshtaniqForm form = returnOfADelivery();
            foreach (int row in rows)
                returnOneOf(form, row);
            Assert.Equal("Връщането е извършено.", Ui.Messages(() => Ui.Find<Button>(form, "buttonSave").PerformClick()).Single());
            // Ordering by pk makes the values line up with the rows in the order they were
            // returned.
            return DataManip.SelectDataSet("select " + column + " from reklamacii_dost_list order by pk").Tables[0].Rows.Cast<System.Data.DataRow>().Select(r => r[0]).ToArray();
        }

        [Fact]
        public void AReturnToTheSupplierIsSaved()
        {
            // One piece of the coffee line was returned.
            Assert.Equal(new object[] { 1.0 }, savedReturnOf("kolichestvo", 0));
        }

        [Fact]
        public void AReturnToTheSupplierIsSavedWithItsGood()
        {
            // The saved line's good is 7, the coffee.
            Assert.Equal(new object[] { 7L }, savedReturnOf("stoki_fk", 0));
        }

        [Fact]
        public void AReturnOfTwoDeliveredGoodsKeepsEachOnesUnitPrice()
        {
            // Each good keeps its own unit price: 8 for the coffee and 3 for the tea.
            Assert.Equal(new object[] { 8.0, 3.0 }, savedReturnOf("ed_cena", 0, 1));
        }

        [Fact]
        public void AReturnOfPartOfADeliveryLineKeepsThePriceOfTheReturnedQuantity()
        {
            // One piece at 8 gives cena 8, not the line's total of 40.
            Assert.Equal(new object[] { 8.0 }, savedReturnOf("cena", 0));
        }
    }
}
