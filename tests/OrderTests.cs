/*
 * Tests PorychkaForm and the screens it opens: the order list, payment, delivery creation and the
 * exchange-rate prompt. The constructor resets the database and calls OrderDocumentsTests.Lists
 * before each fact. newOrder, add and savedOrder build the two-line order that most facts start
 * from, and menuClick reaches menu entries by control name. GlobalVars.Porychki.nova and
 * staraPorPK are read when PorychkaForm is built, so they are set before the constructor runs.
 * Results are checked both in the form's controls and with SQL through DataManip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace EvteLin.Tests
{
    // The order: goods ordered from a supplier, saved, found again, paid, turned into a delivery.
    public class OrderTests : IDisposable
    {
        public OrderTests()
        {
            Ui.Init();
            GlobalVars.potrebiteli.UserName = "admin";
            Db.Fresh();
            OrderDocumentsTests.Lists();
        }

        public void Dispose()
        {
            Ui.CloseAll();
        }

        /// <summary>
        /// Takes the last form of type T in Ui.OpenForms, so a second PorychkaForm can be found
        /// while the first is still open.
        /// </summary>
        static T Open<T>() where T : Form
        {
            return Ui.OpenForms().OfType<T>().Last();
        }

        // A new order for the supplier, from the shop's warehouse, employee and workplace.
        static PorychkaForm newOrder()
        {
            // Must be set before the form is built, so that the form starts as a new order.
            GlobalVars.Porychki.nova = true;
            var form = new PorychkaForm();
            form.Show();
            // Index 0 of each combo is chosen, which must exist in the lists that the constructor
            // prepares.
            foreach (string combo in new[] { "comboKontragent", "comboMagazin", "comboSlujitel", "comboSklad", "comboRabMqsto" })
                Ui.Find<ComboBox>(form, combo).SelectedIndex = 0;
            return form;
        }

        /// <summary>
        /// stoka is an index into comboStoki, not a key; valuta selects a currency item by its
        /// text.
        /// </summary>
        static List<string> add(PorychkaForm form, int stoka, string kolichestvo, string cena, string valuta = "лв.")
        {
            Ui.Find<ComboBox>(form, "comboStoki").SelectedIndex = stoka;
            Ui.Find<ComboBox>(form, "comboValuti").SelectedItem = valuta;
            Ui.Find<TextBox>(form, "textKolichestvo").Text = kolichestvo;
            Ui.Find<TextBox>(form, "textEdCena").Text = cena;
            // The result of the add click is returned, and an empty result means the line was
            // accepted.
            return Ui.Messages(() => Ui.Find<Button>(form, "buttonAdd").PerformClick());
        }

        // 5 coffees at 2.00 and 3 teas at 3.00, 20 % VAT: 19.00, 22.80 with VAT.
        static PorychkaForm savedOrder()
        {
            PorychkaForm form = newOrder();
            Assert.Empty(add(form, 0, "5", "2"));
            Assert.Empty(add(form, 1, "3", "3"));
            // After the save, answering No to the follow-up question leaves this form holding the
            // saved order.
            Assert.Equal(new[] { "Поръчката е запазена успешно.", "Бихте ли искали да създадете нова поръчка?" },
                Ui.Answering(DialogResult.No, () => Ui.Find<Button>(form, "buttonSave").PerformClick()));
            return form;
        }

        static List<string> menuClick(Form form, string item, DialogResult answer)
        {
            // Entries are matched by Name, not by Text, and only one dropdown level below the top
            // items is searched.
            return Ui.Answering(answer, () => Ui.Find<MenuStrip>(form, "menuStrip").Items.OfType<ToolStripMenuItem>()
                .SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>()).Single(i => i.Name == item).PerformClick());
        }

        [Fact]
        public void AnOrderOfTwoGoodsIsSavedAndLoadedAgainFromTheOrdersList()
        {
            PorychkaForm form = savedOrder();
            // Only one order exists, so the bare select returns its key, which textNomer must
            // show.
            long pk = DataManip.SelectInt64("select pk from porychki");
            Assert.Equal(pk.ToString(), Ui.Find<TextBox>(form, "textNomer").Text);
            // The net total is 19 and the total with VAT is 22.8; both are compared to 6 decimal
            // places.
            Assert.Equal(22.8, DataManip.SelectDouble("select smetka_dds from porychki where kontragenti_fk = 1 and smetka = 19"), 6);
            Assert.Equal(22.8, DataManip.SelectDouble("select s.smetki_za_plashtane from smetki s, porychki p where p.smetki_fk = s.pk"), 6);
            // Keys 7 and 8 are the goods at index 0 and 1 of comboStoki; the coffee line is for
            // warehouse 1 with quantity 5.
            Assert.Equal(5.0, DataManip.SelectDouble("select kolichestvo from porychki_fk where stoki_fk = 7 and skaldove_fk = 1 and porychki_fk = " + pk));
            // 3.6 is the 3.00 unit price of tea times 1.2.
            Assert.Equal(3.0, DataManip.SelectDouble("select kolichestvo from porychki_fk where stoki_fk = 8 and ed_cena_dds = 3.6 and porychki_fk = " + pk));

            menuClick(form, "loadSaleToolStripMenuItem", DialogResult.Yes);
            SpravkaPorychki list = Open<SpravkaPorychki>();
            // dateFrom is moved back one day so that the order made today falls inside the search
            // range.
            Ui.Find<DateTimePicker>(list, "dateFrom").Value = DateTime.Today.AddDays(-1);
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(list, "buttonMake").PerformClick()));
            DataGridView grid = Ui.Find<DataGridView>(list, "dataPorychki");
            Assert.Equal("Доставчик", grid.Rows.Cast<DataGridViewRow>().Single().Cells[2].Value);
            // OnCellDoubleClick is protected, so reflection calls it for cell (0, 0) the way a
            // double-click would; Yes is the answer given.
            Ui.Answering(DialogResult.Yes, () => typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, 0) }));
            PorychkaForm loaded = Open<PorychkaForm>();
            Assert.NotSame(form, loaded);
            Assert.Equal(2, Ui.Find<DataGridView>(loaded, "dataGridView").Rows.Count);
            // The loaded order shows both lines and a total of 22.80 with two decimals.
            Assert.Equal("Общо 22.80лв.", Ui.Find<Label>(loaded, "labelTotal").Text);
        }

        [Fact]
        public void AnOrderIsPaidInCashIntoTheShopsTill()
        {
            PorychkaForm form = savedOrder();
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "buttonPay").PerformClick()));
            PorychkaPlashtaForm pay = Open<PorychkaPlashtaForm>();
            // The full 22.80 is still unpaid when the payment screen opens.
            Assert.Equal("22.80", Ui.Find<TextBox>(pay, "textOstSuma").Text);
            Ui.Find<ComboBox>(pay, "comboMagazini").SelectedIndex = 0;
            Ui.Find<ComboBox>(pay, "comboKasi").SelectedIndex = 0;
            // The payment row checked below must have kasi_fk 5 and nachin 1.
            Assert.Equal("Плащането е извършено.", Ui.Messages(() => Ui.Find<Button>(pay, "buttonPlati").PerformClick()).Single());

            Assert.True(form.Enabled);
            Assert.Equal(22.8, DataManip.SelectDouble("select p.suma from plashtaniq p, porychki o where p.smetki_fk = o.smetki_fk and p.kasi_fk = 5 and p.nachin = 1"), 6);
            // platena becomes 1 once the whole sum is paid, and the pay button then refuses a
            // second payment with one message.
            Assert.Equal(1, DataManip.SelectInt16("select platena from porychki"));
            Assert.Equal("Цялата сума по поръчката вече е платена.", Ui.Messages(() => Ui.Find<Button>(form, "buttonPay").PerformClick()).Single());
        }

        [Fact]
        public void AnOrderIsTurnedIntoADeliveryOfItsGoods()
        {
            PorychkaForm form = savedOrder();
            Assert.Equal("Искате ли да създадете доставка по поръчката и да я запишете в базата данни?",
                menuClick(form, "DostavkaToolStripMenuItem", DialogResult.Yes).First());
            // The delivery shares its smetki_fk with the order and has dostavki_vid 1.
            long dostavka = DataManip.SelectInt64("select d.pk from dostavki d, porychki p where d.smetki_fk = p.smetki_fk and d.kontragenti_fk = 1 and d.dostavki_vid = 1");
            // 5 coffees plus 3 teas gives 8 in warehouse 1.
            Assert.Equal(8.0, DataManip.SelectDouble("select sum(kolichestvo) from dostavki_list where skladove_fk = 1 and dostavki_fk = " + dostavka));
            Assert.Equal(dostavka, DataManip.SelectInt64("select l.dostavki_fk from porychka_dostavki_link l, porychki p where l.porychki_fk = p.pk"));
            // The new delivery's key is left in GlobalVars.Dostavki.staraDostPK, and the order
            // form is hidden.
            Assert.Equal(dostavka, GlobalVars.Dostavki.staraDostPK);
            Assert.False(form.Visible);
        }

        [Fact]
        public void AnOrderThatHasADeliveryIsNotTurnedIntoASecondOne()
        {
            menuClick(savedOrder(), "DostavkaToolStripMenuItem", DialogResult.Yes);
            // These two values make the next PorychkaForm load the saved order instead of starting
            // a new one.
            GlobalVars.Porychki.nova = false;
            GlobalVars.Porychki.staraPorPK = DataManip.SelectInt64("select pk from porychki");
            var loaded = new PorychkaForm();
            Ui.Messages(() => loaded.Show());
            // The only message is the refusal, and dostavki still holds a single row.
            Assert.Equal(new[] { "Вече съществува доставка по тази поръчка." }, menuClick(loaded, "DostavkaToolStripMenuItem", DialogResult.Yes));
            Assert.Equal(1, DataManip.SelectInt("select count(*) from dostavki"));
        }

        [Fact]
        public void TheLineNumberedInTheCodeBoxIsRemoved()
        {
            PorychkaForm form = newOrder();
            Assert.Empty(add(form, 0, "5", "2"));
            Assert.Empty(add(form, 1, "3", "3"));
            TextBox box = Ui.Find<TextBox>(form, "textBox1");
            box.Text = "--1";
            Assert.Empty(Ui.Messages(() => typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyPressEventArgs('\r') })));
            Assert.Equal("3", Ui.Find<DataGridView>(form, "dataGridView").Rows.Cast<DataGridViewRow>().Single().Cells[1].Value.ToString());
        }

        [Fact]
        public void ALineMovedToACurrencyWithoutARateAsksForTheRate()
        {
            // The euro is added with pk 2 and no exchange rate.
            DataManip.EditRecord("insert into valuti (pk, is_del, reg_number, ime, iniciali) values (2, 0, '0R2', 'Евро', 'EUR')");
            PorychkaForm form = newOrder();
            Assert.Empty(add(form, 0, "5", "2"));
            // Setting cell 6 to EUR must open DostValKursoveZadai with val1 1, val2 2 (the euro's
            // pk) and workplace number 1.
            Assert.Empty(Ui.Messages(() => Ui.Find<DataGridView>(form, "dataGridView").Rows[0].Cells[6].Value = "EUR"));
            Assert.Single(Ui.OpenForms().OfType<DostValKursoveZadai>());
            Assert.Equal(new[] { 1L, 2L, 1L }, new[] { GlobalVars.Dostavki.val1, GlobalVars.Dostavki.val2, GlobalVars.Dostavki.rabMqstoNomer });
        }

        [Fact]
        public void AQuantityThatIsNotANumberIsRefused()
        {
            PorychkaForm form = newOrder();
            // A word typed as the quantity gives this one message and no grid row.
            Assert.Equal(new[] { "Стойността за количеството е неправилна" }, add(form, 0, "пет", "2"));
            Assert.Equal(0, Ui.Find<DataGridView>(form, "dataGridView").Rows.Count);
        }

        // The sale and offer screens write their last choices into the settings file that an
        // open order has read.
        [Fact]
        public void AnOpenOrderLeavesTheSettingsFileFreeToBeWritten()
        {
            newOrder();
            // This open fails with an IOException if a handle the order holds on the file does not
            // allow write sharing.
            new System.IO.FileStream(AppDomain.CurrentDomain.BaseDirectory + "conf/Nomenclatures.fennerel", System.IO.FileMode.Open, System.IO.FileAccess.Write, System.IO.FileShare.Read).Dispose();
        }
    }
}
