/*
 * Tests that seed a supplier, our company, a shop and two goods through Lists, add an order with a
 * delivery made from it through order(), and check the supplier's invoice form, the order print
 * form and the order fulfilment report. The forms take the order's key from GlobalVars, set before
 * each form is built. Documents are read back from the "reportText" box of the one open form of
 * the given type.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace EvteLin.Tests
{
    // The documents of an order: the supplier's invoice, the printed order, its fulfilment.
    public class OrderDocumentsTests : IDisposable
    {
        public OrderDocumentsTests()
        {
            Ui.Init();
            GlobalVars.potrebiteli.UserName = "admin";
            // Db.Fresh has to come before Lists, which writes into the fresh database.
            Db.Fresh();
            Lists();
        }

        public void Dispose()
        {
            Ui.CloseAll();
        }

        /// <summary>
        /// A shop with a workplace, a till (key 5 in place of the seeded 1), an employee and a warehouse; a supplier with
        /// his company, MOL and bank account; our company and its MOL; coffee and tea by the piece.
        /// </summary>
        internal static void Lists()
        {
            // "update or insert" matches on the key, so rows Db.Fresh may already hold are
            // overwritten instead of duplicated.
            DataManip.EditRecord("update or insert into magazini (pk, is_del, reg_number, ime) values (1, 0, '0R1', 'Център')");
            DataManip.EditRecord("update or insert into rabotni_mesta (pk, is_del, reg_number, rab_mqsto_nomer, magazini_fk) values (1, 0, '0R1', 1, 1)");
            DataManip.EditRecord("delete from kasi where pk = 1");
            DataManip.EditRecord("insert into kasi (pk, is_del, reg_number, nomer, ime, rab_mesta_fk) values (5, 0, '0R5', 1, 'Каса 1', 1)");
            DataManip.EditRecord("update or insert into slujiteli (pk, is_del, reg_number, mime, fime) values (1, 0, '0R1', 'Иван', 'Петров')");
            // Here the warehouse belongs to shop 1.
            DataManip.EditRecord("update or insert into skaldove (pk, is_del, reg_number, ime, magazini_fk) values (1, 0, '0R1', 'Склад', 1)");
            DataManip.EditRecord("update or insert into kontragenti (pk, is_del, reg_number, ime, kontragenti_vid_fk, klient_dost) values (1, 0, '0R1', 'Доставчик', 1, 2)");
            DataManip.EditRecord("insert into firmi (pk, is_del, reg_number, ime, vidove_firmi_fk, kontragenti_fk, bulstat) values (1, 0, '0R1', 'Доставчик', 4, 1, '111')");
            DataManip.EditRecord("insert into mol_kontr (pk, is_del, reg_number, ime, kontragenti_fk) values (1, 0, '0R1', 'Петър Колев', 1)");
            DataManip.EditRecord("insert into banki (pk, is_del, reg_number, ime) values (1, 0, '0R1', 'Банка')");
            // This IBAN is what the invoice shows as "smetka".
            DataManip.EditRecord("insert into bankovi_smetki (pk, is_del, reg_number, iban, banki_fk, kontragenti_fk, nasha_kontr) values (1, 0, '0R1', 'BG11', 1, 1, 0)");
            DataManip.EditRecord("insert into nasha_firma_info (pk, is_del, reg_number, ime, vidove_firmi_fk, bulstat) values (1, 0, '0R1', 'Евтелин', 4, '123456789')");
            DataManip.EditRecord("insert into mol_nashi (pk, is_del, reg_number, ime) values (1, 0, '0R1', 'Мария Иванова')");
            DataManip.EditRecord("insert into merni_edinici (pk, is_del, reg_number, ime, iniciali) values (1, 0, '0R1', 'брой', 'бр.')");
            // Each key serves as the good's key, its reg_number ("0R7" for 7) and the key of its
            // unit row, so unit row 7 is coffee's and 8 is tea's.
            foreach (var stoka in new[] { Tuple.Create(7, "Кафе"), Tuple.Create(8, "Чай") })
            {
                DataManip.EditRecord("insert into stoki (pk, is_del, reg_number, ime) values (" + stoka.Item1 + ", 0, '0R" + stoka.Item1 + "', '" + stoka.Item2 + "')");
                // osnovna 1 marks the row in the unit row of each good.
                DataManip.EditRecord("insert into stoki_merni_ed (pk, is_del, reg_number, stoki_fk, merni_edinici_fk, osnovna) values (" + stoka.Item1 + ", 0, '0R" + stoka.Item1 + "', " + stoka.Item1 + ", 1, 1)");
            }
        }

        // An order of 5 coffees and 3 teas (20.00 лв., 24.00 with VAT) and a delivery made from it
        // (key 2, on the same account) that brought 2 coffees.
        static void order()
        {
            // 24 is the order's amount with VAT.
            DataManip.EditRecord("insert into smetki (pk, is_del, reg_number, smetki_za_plashtane, platena, valuti_fk) values (1, 0, '0R1', 24, 0, 1)");
            // The order is dated current_date, which is why the fulfilment test starts its range
            // the day before. Its earliest, wished and latest delivery dates are printed below as
            // nai_rano, jelana_data and nai_kysno.
            DataManip.EditRecord("insert into porychki (pk, is_del, reg_number, data, kontragenti_fk, magazini_fk, kraen_srok_dostavka, jelana_data, nai_rano, platena, " +
                "smetka, smetka_dds, valuti_fk, smetki_fk) values (1, 0, '0R1', current_date, 1, 1, '20.03.2030', '15.03.2030', '10.03.2030', 0, 20, 24, 1, 1)");
            // porychki_fk holds the order's lines: 5 coffees on unit row 7, then 3 teas on row 8.
            DataManip.EditRecord("insert into porychki_fk (pk, is_del, reg_number, porychki_fk, stoki_fk, kolichestvo, stoki_merni_ed_fk) values (1, 0, '0R1', 1, 7, 5, 7)");
            DataManip.EditRecord("insert into porychki_fk (pk, is_del, reg_number, porychki_fk, stoki_fk, kolichestvo, stoki_merni_ed_fk) values (2, 0, '0R2', 1, 8, 3, 8)");
            // Delivery 2 shares account 1 with the order.
            DataManip.EditRecord("insert into dostavki (pk, is_del, reg_number, data, kontragenti_fk, smetki_fk) values (2, 0, '0R2', current_date, 1, 1)");
            DataManip.EditRecord("insert into dostavki_list (pk, is_del, reg_number, dostavki_fk, stoki_fk, kolichestvo, stoki_merni_ed_fk) values (1, 0, '0R1', 2, 7, 2, 7)");
            // This link row is what ties delivery 2 to order 1 for the invoice and the fulfilment
            // report.
            DataManip.EditRecord("insert into porychka_dostavki_link (pk, is_del, reg_number, porychki_fk, dostavki_fk) values (1, 0, '0R1', 1, 2)");
        }

        /// <summary>
        /// Single throws unless exactly one form of type T is open.
        /// </summary>
        static string Viewer<T>() where T : Form
        {
            return Ui.Find<TextBox>(Ui.OpenForms().OfType<T>().Single(), "reportText").Text;
        }

        [Fact]
        public void TheSuppliersInvoiceOfAnOrderIsWrittenOnItsAccountAndShownForItsDelivery()
        {
            order();
            // The invoice form reads the order from GlobalVars.Porychki.PorPK.
            GlobalVars.Porychki.PorPK = 1;
            var form = new DostFaktInfForm();
            form.Show();
            // The issuer is the supplier, named in quotes with the kind of company.
            Assert.Equal("\"Доставчик\" ООД", Ui.Find<TextBox>(form, "textIzdIme").Text);
            // The receiver's EIK is our company's bulstat.
            Assert.Equal("123456789", Ui.Find<TextBox>(form, "textPolEik").Text);
            // With the number box empty the click yields exactly this one message.
            Assert.Equal("Не сте въвели номера на фактурата.", Ui.Messages(() => Ui.Find<Button>(form, "buttonMake").PerformClick()).Single());
            Ui.Find<TextBox>(form, "textFakNomer").Text = "0000000042";
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "buttonMake").PerformClick()));

            // The invoice is written on the order's account 1 for 24, the order's smetka_dds.
            Assert.Equal(24.0, DataManip.SelectDouble("select suma_plashtane from fakturi where smetki_fk = 1 and nomer = '0000000042'"));
            string invoice = Viewer<DostFaktForm>();
            Assert.Contains("FakturaNomer = 0000000042", invoice);
            Assert.Contains("pol_ime = \"Евтелин\" ООД", invoice);
            Assert.Contains("izd_ime = \"Доставчик\" ООД", invoice);
            Assert.Contains("izd_eik = 111", invoice);
            Assert.Contains("smetka = BG11", invoice);
            Assert.Contains("pol_mol = Петър Колев", invoice);
            Assert.Contains("izd_mol = Мария Иванова", invoice);
            // The record filter names delivery 2, the delivery linked to order 1.
            Assert.Contains("{dostavki.pk} = 2", invoice);
        }

        [Fact]
        public void AnOrderIsPrintedWithItsPartnerDatesAndConditions()
        {
            order();
            // This form reads the order from GlobalVars.PorFaktura.PorPK.
            GlobalVars.PorFaktura.PorPK = 1;
            var form = new PorychkaPrintInfoForm();
            form.Show();
            Assert.Equal("Доставчик", Ui.Find<TextBox>(form, "textKlient").Text);
            // The representative combo shows the supplier's MOL.
            Assert.Equal("Петър Колев", Ui.Find<ComboBox>(form, "comboPredstavitel").Text);
            Ui.Find<TextBox>(form, "textUslovie").Text = "франко склад";
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "buttonPrint").PerformClick()));
            // The report text is read from the print info form itself.
            string report = Viewer<PorychkaPrintInfoForm>();
            Assert.Contains("Reports\\Porychka.rpt", report);
            Assert.Contains("klient = Доставчик", report);
            Assert.Contains("nai_rano = 10.03.2030", report);
            // nai_kysno shows the order's kraen_srok_dostavka.
            Assert.Contains("nai_kysno = 20.03.2030", report);
            Assert.Contains("jelana_data = 15.03.2030", report);
            Assert.Contains("uslovie = франко склад", report);
            Assert.Contains("{porychki.pk} = 1", report);
        }

        [Fact]
        public void TheFulfilmentOfAnOrderCountsWhatItsDeliveriesBrought()
        {
            order();
            var form = new SpravkaPorDos();
            form.Show();
            // Starting a day back keeps an order dated today inside the range.
            Ui.Find<DateTimePicker>(form, "dateFrom").Value = DateTime.Today.AddDays(-1);
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "buttonMake").PerformClick()));
            var rows = Ui.Find<DataGridView>(form, "dataPorDos").Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells[3].Value + " " + r.Cells[4].Value + " " + r.Cells[5].Value + " " + r.Cells[6].Value);
            // Coffee: 5 ordered, 2 brought, 5 - 2 = 3 left; tea: 3 ordered, none brought, 3 left.
            Assert.Equal(new[] { "Кафе 5 2 3", "Чай 3 0 3" }, rows);
        }
    }
}
