/*
 * Opens the dialogs that the sale and delivery screens use, setting first the global fields those
 * dialogs read. Each test then drives the controls and checks the grid the dialog fills, the
 * globals it writes back, or the rows it saves. The constructor writes a shared catalogue that
 * every test builds on: two goods, two units, three good-unit rows, one shop and one counterparty.
 * Cena adds one price row, and Red reads a grid row so that a whole expected row can be compared
 * as one array.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace EvteLin.Tests
{
    // The dialogs of the sale and delivery screens, opened as those screens open them.
    public class SaleDeliveryDialogsTests : IDisposable
    {
        public SaleDeliveryDialogsTests()
        {
            Ui.Init();
            Db.Fresh();
            // The good 1 "Хладилник" in pieces (unit row 1) and kilograms (2); good 2 in pieces (3).
            DataManip.EditRecord("insert into stoki (pk, is_del, reg_number, ime) values (1, 0, '0R1', 'Хладилник')");
            DataManip.EditRecord("insert into stoki (pk, is_del, reg_number, ime) values (2, 0, '0R2', 'Фурна')");
            DataManip.EditRecord("insert into merni_edinici (pk, is_del, reg_number, ime, iniciali) values (1, 0, '0R1', 'брой', 'бр.')");
            DataManip.EditRecord("insert into merni_edinici (pk, is_del, reg_number, ime, iniciali) values (2, 0, '0R2', 'килограм', 'кг')");
            DataManip.EditRecord("insert into stoki_merni_ed (pk, is_del, stoki_fk, merni_edinici_fk) values (1, 0, 1, 1)");
            DataManip.EditRecord("insert into stoki_merni_ed (pk, is_del, stoki_fk, merni_edinici_fk) values (2, 0, 1, 2)");
            DataManip.EditRecord("insert into stoki_merni_ed (pk, is_del, stoki_fk, merni_edinici_fk) values (3, 0, 2, 1)");
            DataManip.EditRecord("update or insert into magazini (pk, is_del, reg_number, ime) values (1, 0, '0R1', 'Център')");
            DataManip.EditRecord("update or insert into kontragenti (pk, is_del, reg_number, ime, kontragenti_vid_fk) values (1, 0, '0R1', 'Мебели', 1)");
        }

        public void Dispose()
        {
            Ui.CloseAll();
        }

        /// <summary>
        /// Writes a price named 'Цена' followed by its key, in currency 1. vid goes to ceni_vid_fk
        /// and sme to the stoki_merni_ed row, which pairs a good with a unit. A magazin of 0 writes
        /// null into magazini_fk instead of a shop key.
        /// </summary>
        private static void Cena(int pk, int vid, int sme, int magazin, double cena, int isDel = 0)
        {
            DataManip.EditRecord("insert into ceni (pk, is_del, ime, ceni_vid_fk, stoki_merni_ed_fk, cena, valuti_fk, magazini_fk) values (" +
                pk + ", " + isDel + ", 'Цена " + pk + "', " + vid + ", " + sme + ", " + cena + ", 1, " + (magazin == 0 ? "null" : magazin.ToString()) + ")");
        }

        private static object[] Red(DataGridView grid, int i)
        {
            // Returns the cell values in column order. Database nulls stay DBNull here, which is
            // why the expected arrays spell them as DBNull.Value.
            return grid.Rows[i].Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray();
        }

        [Fact]
        public void ThePricesOfTheChosenGoodAreListedWithTheirKindAndShop()
        {
            // Only prices 1 to 3 are live and belong to good 1. Price 4 is deleted and price 5
            // sits on good 2's unit row 3, so the grid is expected to hold three rows.
            Cena(1, 1, 1, 0, 100);
            Cena(2, 1, 1, 1, 95);
            Cena(3, 2, 1, 0, 70);
            Cena(4, 1, 1, 0, 1, isDel: 1);
            Cena(5, 1, 3, 0, 10);
            // The dialog takes the good from this global. Its caption joins the good's reg_number
            // and name.
            GlobalVars.zamenki.stoka = 1;
            var form = new ShowPricesForm();
            Assert.Empty(Ui.Messages(() => form.Show()));

            var grid = Ui.Find<DataGridView>(form, "dataGridView");
            Assert.Equal("Цени на 0R1. Хладилник", form.Text);
            Assert.Equal(3, grid.Rows.Count);
            // Price 2 is the one tied to shop 1, so its row shows that shop's name. Kind 1 reads
            // 'Продажна' and currency 1 shows as 'лв.'.
            Assert.Equal(new object[] { "Цена 2", "Продажна", "бр.", "Център", "Всички", DBNull.Value, DBNull.Value, 95.0, "лв." }, Red(grid, 1));
            Assert.Equal("Доставна", grid.Rows[2].Cells[1].Value);
        }

        [Fact]
        public void TheLastDeliveryPricesOfTheGoodComeLatestFirst()
        {
            // The second delivery is later by date but earlier by time of day, so 'latest first'
            // here is decided by the date.
            DataManip.EditRecord("insert into dostavki (pk, is_del, data, \"TIME\", kontragenti_fk) values (1, 0, '01.03.2026', '10:00:00', 1)");
            DataManip.EditRecord("insert into dostavki (pk, is_del, data, \"TIME\", kontragenti_fk) values (2, 0, '10.03.2026', '09:00:00', 1)");
            DataManip.EditRecord("insert into dostavki_list (pk, is_del, dostavki_fk, stoki_fk, kolichestvo, stoki_merni_ed_fk, ed_cena, ed_cena_dds, valuti_fk) values (1, 0, 1, 1, 4, 1, 60, 72, 1)");
            DataManip.EditRecord("insert into dostavki_list (pk, is_del, dostavki_fk, stoki_fk, kolichestvo, stoki_merni_ed_fk, ed_cena, ed_cena_dds, valuti_fk) values (2, 0, 2, 1, 2, 1, 65, 78, 1)");
            DataManip.EditRecord("insert into dostavki_list (pk, is_del, dostavki_fk, stoki_fk, kolichestvo, stoki_merni_ed_fk, ed_cena, ed_cena_dds, valuti_fk) values (3, 1, 2, 1, 2, 1, 99, 99, 1)");
            DataManip.EditRecord("insert into dostavki_list (pk, is_del, dostavki_fk, stoki_fk, kolichestvo, stoki_merni_ed_fk, ed_cena, ed_cena_dds, valuti_fk) values (4, 0, 2, 2, 2, 3, 30, 36, 1)");
            GlobalVars.zamenki.stoka = 1;
            var form = new PosDostCeniForm();
            Assert.Empty(Ui.Messages(() => form.Show()));

            var grid = Ui.Find<DataGridView>(form, "dataGridView");
            Assert.Equal(2, grid.Rows.Count);
            // The first row is the later delivery's live line: the counterparty's name, quantity 2
            // in pieces, then ed_cena 65 and ed_cena_dds 78 in лв.
            Assert.Equal(new object[] { new DateTime(2026, 3, 10), "Мебели", 2.0, "бр.", 65.0, 78.0, "лв.", 2L }, Red(grid, 0));
            // The older line, with ed_cena 60, comes second.
            Assert.Equal(60.0, grid.Rows[1].Cells[4].Value);
        }

        [Fact]
        public void TheCodesOfABarcodeReadersFileAreHandedOnInTheirOrder()
        {
            string file = Path.GetTempFileName();
            // The file mixes a blank line and a code with spaces around it, to show how the reader
            // treats both.
            File.WriteAllLines(file, new[] { "3800001", "", "SN-1", " 3800002 " });
            // A non-empty list is set first, so the null after closing proves the dialog clears
            // the global rather than leaving it as it was.
            GlobalVars.ImportBarcodove = new System.Collections.Generic.List<string> { "стар" };

            // ShowDialog blocks, so the click runs from Filling's timer once the dialog is
            // visible.
            Ui.Filling<ImportFromBarcoReaderForm>(f => Ui.Find<Button>(f, "buttonClose").PerformClick(), () => new ImportFromBarcoReaderForm().ShowDialog());
            Assert.Null(GlobalVars.ImportBarcodove);

            Ui.Filling<ImportFromBarcoReaderForm>(f =>
            {
                Ui.Find<TextBox>(f, "textFile").Text = file;
                Ui.Find<Button>(f, "buttonImport").PerformClick();
            }, () => new ImportFromBarcoReaderForm().ShowDialog());
            // The blank line is dropped and the last code is trimmed, while the codes keep the
            // order they had in the file.
            Assert.Equal(new[] { "3800001", "SN-1", "3800002" }, GlobalVars.ImportBarcodove);
        }

        [Fact]
        public void AClientCardFindsTheClientWithItsDiscount()
        {
            // Card 1001 belongs to counterparty 1, which has a general discount of 5 percent.
            DataManip.EditRecord("insert into klientski_karti (pk, is_del, kontragenti_fk, nomer) values (1, 0, 1, '1001')");
            DataManip.EditRecord("insert into obshti_otstypki (pk, is_del, kontragenti_fk, to_procent) values (1, 0, 1, 5)");
            var form = new prodKlientskiForm();
            form.Show();
            Ui.Find<TextBox>(form, "textKarta").Text = "999";
            // An unknown card gives exactly this one message and leaves kliendReg null.
            Assert.Equal(new[] { "Няма клиент с карта номер 999." }, Ui.Messages(() => Ui.Find<Button>(form, "buttonOK").PerformClick()));
            Assert.Null(GlobalVars.Prodajbi.klienti.kliendReg);

            // The labels change as soon as the number is typed, before OK is pressed, so the
            // lookup runs on text change.
            Ui.Find<TextBox>(form, "textKarta").Text = "1001";
            Assert.Equal("Клиент: Мебели", Ui.Find<Label>(form, "labelKlient").Text);
            Assert.Equal("Отстъпка: 5 %", Ui.Find<Label>(form, "labelOtstypka").Text);
            // OK with a known card writes the list item text into the sale's globals and hides the
            // dialog.
            Ui.Find<Button>(form, "buttonOK").PerformClick();
            // The item of the sale's counterparty list: "reg_number. name - group".
            Assert.Equal("0R1. Мебели - Без група", GlobalVars.Prodajbi.klienti.kliendReg);
            Assert.False(form.Visible);
        }

        [Fact]
        public void TheSalesAnalysisShowsTheTotalsTheSaleCounted()
        {
            // The dialog shows these globals as they are; the expected text uses a decimal point.
            GlobalVars.Prodajbi.statistika.kolichestva = 5.5;
            GlobalVars.Prodajbi.statistika.teglo = 12.25;
            var form = new ProdajbiAnaliz();
            form.Show();
            Assert.Equal("5.5", Ui.Find<TextBox>(form, "textKolichestva").Text);
            Assert.Equal("12.25", Ui.Find<TextBox>(form, "textTeglo").Text);
        }

        [Fact]
        public void ANewExpenseIsRecordedForTheDelivery()
        {
            DataManip.EditRecord("insert into razhodi_vid (pk, is_del, ime) values (1, 0, 'Транспорт')");
            // No delivery 7 is ever inserted; the saved expense is found afterwards only through
            // dostavki_fk = 7.
            GlobalVars.Dostavki.dostPK2 = 7;
            var form = new NovRazhod();
            Assert.Empty(Ui.Messages(() => form.Show()));
            // Index 0 is the only expense kind written, 'Транспорт' with key 1.
            Ui.Find<ComboBox>(form, "comboVid").SelectedIndex = 0;
            Ui.Find<TextBox>(form, "textRazmer").Text = "30.50";
            Assert.Equal(new[] { "Разходът е записан." }, Ui.Messages(() => Ui.Find<Button>(form, "buttonSave").PerformClick()));

            Assert.Equal(30.5, DataManip.SelectDouble("select razmer from razhodi where dostavki_fk = 7"));
            // The row joins currency 1, expense kind 1 and a description built from the delivery
            // key.
            Assert.Equal("1 1 Доставка 7", DataManip.SelectString("select valuti_fk||' '||razhodi_vid_fk||' '||opisanie from razhodi where dostavki_fk = 7"));
        }

        [Fact]
        public void TheSellingPricesOfTheDeliveredGoodTakeAMarkupOrATypedPrice()
        {
            // Prices 3 (kind 2), 4 (the kilogram row) and 5 (good 2) stay out of the grid and must
            // stay unchanged after saving.
            Cena(1, 1, 1, 0, 100);
            Cena(2, 1, 1, 1, 95);
            Cena(3, 2, 1, 0, 70);
            Cena(4, 1, 2, 0, 50);
            Cena(5, 1, 3, 0, 10);
            GlobalVars.Prodajbi.ceni.cena = 80;
            GlobalVars.Prodajbi.ceni.merna_ed = 1;
            GlobalVars.Prodajbi.ceni.stoka = 1;
            var form = new PromeniProdCenaDostForm();
            Assert.Empty(Ui.Messages(() => form.Show()));
            var grid = Ui.Find<DataGridView>(form, "dataGridView");
            // Only prices 1 and 2 are listed: both are kind 1 on good 1's piece row, one for no
            // shop and one for shop 1.
            Assert.Equal(2, grid.Rows.Count);

            // A markup of 50 on the delivery price of 80 gives 80 × 1.5 = 120.
            Ui.Find<TextBox>(form, "textNadcenka").Text = "50";
            Ui.Find<Button>(form, "buttonNadcenka").PerformClick();
            // Price 2's new value, in column 5, is then typed over with 110, so only price 1 keeps
            // the 120 from the markup.
            grid.Rows[1].Cells[5].Value = 110.0;
            Assert.Equal(new[] { "Цените са променени." }, Ui.Messages(() => Ui.Find<Button>(form, "buttonSave").PerformClick()));

            Assert.Equal(new[] { 120.0, 110.0, 70.0, 50.0, 10.0 }, Enumerable.Range(1, 5).Select(i => DataManip.SelectDouble("select cena from ceni where pk = " + i)));
        }

        [Fact]
        public void AStockReceiptOfTheDeliveryIsWrittenAndPrinted()
        {
            // The counterparty's firmi row has firm kind 4, which the form shows as the quoted
            // name followed by ООД.
            DataManip.EditRecord("insert into nasha_firma_info (pk, is_del, ime, vidove_firmi_fk, bulstat, dds_nomer, sedalishte_adres, grad) values (1, 0, 'Евтелин', 5, '200100200', 'BG200100200', 'ул. Рила 1', 'София')");
            DataManip.EditRecord("insert into firmi (pk, is_del, ime, vidove_firmi_fk, kontragenti_fk, bulstat, nomer_dds, sedalishte_adres, sedalishte_grad) values (1, 0, 'Мебели', 4, 1, '100200300', 'BG100200300', 'ул. Витоша 5', 'Пловдив')");
            DataManip.EditRecord("insert into mol_kontr (pk, is_del, reg_number, ime, kontragenti_fk) values (1, 0, '0R1', 'Иван Петров', 1)");
            DataManip.EditRecord("insert into mol_nashi (pk, is_del, reg_number, ime) values (1, 0, '0R1', 'Мария Колева')");
            // The delivery's rabotnici_fk points to this employee, whose mime and fime fill
            // textIzdOt.
            DataManip.EditRecord("update or insert into slujiteli (pk, is_del, mime, fime) values (1, 0, 'Петя', 'Димова')");
            DataManip.EditRecord("insert into smetki (pk, is_del, smetki_za_plashtane, valuti_fk) values (3, 0, 120, 1)");
            DataManip.EditRecord("insert into dostavki (pk, is_del, data, kontragenti_fk, platena, smetka_dds, valuti_fk, rabotnici_fk, smetki_fk, rabotni_mesta_fk) values (1, 0, '10.03.2026', 1, 0, 120, 1, 1, 3, 1)");
            GlobalVars.DostStokova.dostavkaPK = 1;
            var form = new DostSkladovaInfForm();
            Assert.Empty(Ui.Messages(() => form.Show()));
            Assert.Equal("\"Мебели\" ООД", Ui.Find<ComboBox>(form, "comboPolIme").Text);
            Assert.Equal("Петя Димова", Ui.Find<TextBox>(form, "textIzdOt").Text);
            Ui.Find<TextBox>(form, "textPolOt").Text = "Иван Петров";
            // buttonMake saves the receipt and opens the report form without any message box.
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "buttonMake").PerformClick()));

            // The first receipt gets number 1 padded to ten digits. The typed textPolOt lands in
            // predal and the prefilled textIzdOt in priel, and the row is found through the
            // delivery's bill, smetki_fk 3.
            Assert.Equal("0000000001 Иван Петров Петя Димова", DataManip.SelectString("select nomer||' '||predal||' '||priel from stokovi_razpiski where smetki_fk = 3"));
            // Single fails unless exactly one visible DostSkladovaForm is open.
            string text = Ui.Find<TextBox>(Ui.OpenForms().OfType<DostSkladovaForm>().Single(), "reportText").Text;
            Assert.Contains("RazpiskaNomer = 0000000001", text);
            // pol_mol matches both the typed name and the mol_kontr row, so this check alone does
            // not tell the two sources apart.
            Assert.Contains("pol_mol = Иван Петров", text);
            Assert.Contains("izd_mol = Мария Колева", text);
            Assert.Contains("{dostavki.pk} = 1", text);
        }
    }
}
