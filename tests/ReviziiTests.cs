/*
 * Tests the stock-check screens ReviziqForm, ReviziqSerialForm, ReviziqProtInfForm and
 * BarkodReviziq against data seeded in the constructor. The seed holds a shop, workplace,
 * warehouse and employee, one unit, one delivery dated today, and two goods, each with a base
 * unit, a barcode and a delivered quantity. Choose selects a good and reads the quantity the
 * screen computes for it, and the facts use it to compare stock before and after a save. The
 * stored results are read from revizii_list, revizii_serial_list and the gen_nalichnosti
 * procedure.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace EvteLin.Tests
{
    // Stock checks: counted by list (with its list and protocol) and by barcode scanner.
    public class ReviziiTests : IDisposable
    {
        public ReviziiTests()
        {
            Ui.Init();
            GlobalVars.potrebiteli.UserName = "admin";
            Db.Fresh();
            // The shop, workplace, warehouse and employee the settings name (0R1); coffee (key 7)
            // with five pieces delivered, sugar (key 8) with three; a barcode for each.
            DataManip.EditRecord("update or insert into magazini (pk, is_del, reg_number, ime) values (1, 0, '0R1', 'Център')");
            DataManip.EditRecord("update or insert into rabotni_mesta (pk, is_del, reg_number, rab_mqsto_nomer, magazini_fk) values (1, 0, '0R1', 1, 1)");
            DataManip.EditRecord("update or insert into skaldove (pk, is_del, reg_number, ime, magazini_fk) values (1, 0, '0R1', 'Склад', 1)");
            DataManip.EditRecord("update or insert into slujiteli (pk, is_del, reg_number, mime, fime) values (1, 0, '0R1', 'Иван', 'Петров')");
            DataManip.EditRecord("insert into merni_edinici (pk, is_del, reg_number, ime, iniciali) values (1, 0, '0R1', 'брой', 'бр.')");
            DataManip.EditRecord("insert into dostavki (pk, is_del, reg_number, data) values (1, 0, '0R1', current_date)");
            foreach (var (pk, ime, kol) in new[] { (7, "Кафе", 5), (8, "Захар", 3) })
            {
                // For pk 7 this gives reg number 0R7 and barcode 380007 ("38000" followed by the
                // key); for pk 8 it gives 0R8 and 380008.
                DataManip.EditRecord($"insert into stoki (pk, is_del, reg_number, ime) values ({pk}, 0, '0R{pk}', '{ime}')");
                // Each good's unit row reuses the good's key and is marked osnovna 1.
                DataManip.EditRecord($"insert into stoki_merni_ed (pk, is_del, reg_number, stoki_fk, merni_edinici_fk, osnovna) values ({pk}, 0, '0R{pk}', {pk}, 1, 1)");
                DataManip.EditRecord($"insert into barkod (pk, is_del, barkod, kolichestvo, stoki_merni_ed_fk) values ({pk}, 0, '38000{pk}', 1, {pk})");
                // 5 coffees and 3 sugars are delivered into warehouse 1 under delivery 1.
                DataManip.EditRecord($"insert into dostavki_list (pk, is_del, dostavki_fk, stoki_fk, skladove_fk, kolichestvo, stoki_merni_ed_fk) values ({pk}, 0, 1, {pk}, 1, {kol}, {pk})");
            }
        }

        public void Dispose()
        {
            Ui.CloseAll();
        }

        static T Open<T>() where T : Form
        {
            return Ui.OpenForms().OfType<T>().Last();
        }

        static void MenuClick(Form form, string item)
        {
            // This form's menu is named menuStrip1, and the click must give an empty result.
            Assert.Empty(Ui.Messages(() => Ui.Find<MenuStrip>(form, "menuStrip1").Items.OfType<ToolStripMenuItem>()
                .SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>()).Single(i => i.Name == item).PerformClick()));
        }

        static ReviziqForm OpenReviziq()
        {
            var form = new ReviziqForm();
            Assert.Empty(Ui.Messages(() => form.Show()));
            return form;
        }

        // Chooses a good in the stock check; returns the quantity the screen computes for it.
        static string Choose(ReviziqForm form, string stoka)
        {
            var combo = Ui.Find<ComboBox>(form, "comboStoki");
            // IndexOf returns -1 for an item that is not in the list, and setting SelectedIndex to
            // -1 clears the selection.
            Assert.Empty(Ui.Messages(() => combo.SelectedIndex = combo.Items.IndexOf(stoka)));
            return Ui.Find<TextBox>(form, "textIzchisleni").Text;
        }

        [Fact]
        public void AStockCheckOfTwoGoodsSetsTheirStockToTheCountedQuantities()
        {
            var form = OpenReviziq();
            // Each entry gives the item text, the computed quantity expected and the count to
            // type.
            foreach (var count in new[] { new[] { "0R7. Кафе", "5", "7" }, new[] { "0R8. Захар", "3", "1" } })
            {
                Assert.Equal(count[1], Choose(form, count[0]));
                Ui.Find<TextBox>(form, "textPrebroeni").Text = count[2];
                Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "buttonAdd").PerformClick()));
            }
            // Row 1 is the sugar: counted 1, unit, computed 3, no fault, then the two status
            // cells.
            Assert.Equal("0R8. Захар|1|бр.|3||Немаркирани|Коригирани", string.Join("|", Ui.Find<DataGridView>(form, "dataGrid").Rows[1].Cells.Cast<DataGridViewCell>().Select(c => c.Value)));
            Assert.Equal(new[] { "Ревизията е запазена успешно." }, Ui.Messages(() => Ui.Find<Button>(form, "buttonSave").PerformClick()));
            // Each row reads computed, counted, corrected: coffee 5 7 1 and sugar 3 1 1.
            Assert.Equal("5 7 1|3 1 1", string.Join("|", DataManip.arrString("select cast(izchisleni as integer) || ' ' || cast(prebroeni as integer) || ' ' || korigirani l from revizii_list order by pk")));

            // The stock the program computes now, and the list of stock checks with the differences.
            var next = OpenReviziq();
            // After the save, the computed stock equals the counts just saved.
            Assert.Equal("7", Choose(next, "0R7. Кафе"));
            Assert.Equal("1", Choose(next, "0R8. Захар"));
            MenuClick(next, "ревизииToolStripMenuItem");
            var list = Open<SpravkaReviziiForm>();
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(list, "buttonMake").PerformClick()));
            var rows = Ui.Find<DataGridView>(list, "dataRevizii").Rows.Cast<DataGridViewRow>();
            // The differences are counted minus computed: 7 - 5 = 2 for coffee and 1 - 3 = -2 for
            // sugar.
            Assert.Equal(new[] { "Кафе 2", "Захар -2" }, rows.Select(r => r.Cells[3].Value + " " + r.Cells[7].Value));
        }

        [Fact]
        public void ARowIsSavedWithItsTypedFaultAndNoFaultKey()
        {
            var form = OpenReviziq();
            Choose(form, "0R7. Кафе");
            Ui.Find<TextBox>(form, "textPrebroeni").Text = "4";
            // The fault is typed as text, not picked from the list, so vina_fk must stay null
            // while vina holds the text.
            Ui.Find<ComboBox>(form, "comboVina").Text = "Иван";
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "buttonAdd").PerformClick()));
            Assert.Equal(new[] { "Ревизията е запазена успешно." }, Ui.Messages(() => Ui.Find<Button>(form, "buttonSave").PerformClick()));
            // coalesce turns the null key into the word null so that the whole result is a single
            // string.
            Assert.Equal("null Иван", DataManip.SelectString("select coalesce(cast(vina_fk as varchar(20)), 'null') || ' ' || vina from revizii_list"));
        }

        [Fact]
        public void ACountTypedWithACommaIsAddedAndSavedAsItsNumber()
        {
            // The delivered quantity is made 2.5, which the screen shows with a point, while the
            // count is typed with a comma.
            DataManip.EditRecord("update dostavki_list set kolichestvo = 2.5 where pk = 7");
            var form = OpenReviziq();
            Assert.Equal("2.5", Choose(form, "0R7. Кафе"));
            Ui.Find<TextBox>(form, "textPrebroeni").Text = "2,5";
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "buttonAdd").PerformClick()));
            Assert.Equal(new[] { "Ревизията е запазена успешно." }, Ui.Messages(() => Ui.Find<Button>(form, "buttonSave").PerformClick()));
            Assert.Equal(2.5, DataManip.SelectDouble("select prebroeni from revizii_list"));
        }

        [Fact]
        public void AGoodIsChosenAfterOneWithoutUnits()
        {
            // Salt has no stoki_merni_ed row; choosing it gives exactly one message, and coffee
            // can still be chosen afterwards with 5 computed.
            DataManip.EditRecord("insert into stoki (pk, is_del, reg_number, ime) values (9, 0, '0R9', 'Сол')");
            var form = OpenReviziq();
            var combo = Ui.Find<ComboBox>(form, "comboStoki");
            Assert.Single(Ui.Messages(() => combo.SelectedIndex = combo.Items.IndexOf("0R9. Сол")));
            Assert.Equal("5", Choose(form, "0R7. Кафе"));
        }

        [Fact]
        public void EachTypedNameChoosesItsGood()
        {
            var form = OpenReviziq();
            var combo = Ui.Find<ComboBox>(form, "comboStoki");
            foreach (string ime in new[] { "Кафе", "Кафе", "Захар" })
            {
                // Coffee is typed twice in a row to check that typing the same name again still
                // selects it.
                Assert.Empty(Ui.Messages(() => combo.Text = ime));
                // Substring(5) drops the five-character prefix such as "0R7. " to leave the name.
                Assert.Equal(ime, ((string)combo.SelectedItem).Substring(5));
            }
        }

        [Fact]
        public void ACorrectedSerialStockCheckCorrectsTheGoodsStock()
        {
            // Two more pieces of sugar, of batch S-100; one of them counted.
            DataManip.EditRecord("insert into dostavki_list (pk, is_del, dostavki_fk, stoki_fk, skladove_fk, kolichestvo, stoki_merni_ed_fk, serien_nomer) values (9, 0, 1, 8, 1, 2, 8, 'S-100')");
            // Registers batch S-100 for good 8, so that comboSerial can offer it.
            DataManip.EditRecord("insert into serial_nums (pk, is_del, reg_number, stoki_fk, ser_pravila) values (1, 0, '0R1', 8, 'S-100')");
            var form = new ReviziqSerialForm();
            Assert.Empty(Ui.Messages(() =>
            {
                form.Show();
                foreach (string combo in new[] { "comboSklad", "comboMagazin", "comboRabMqsto", "comboSlujitel" })
                    Ui.Find<ComboBox>(form, combo).SelectedIndex = 0;
                Ui.Find<ComboBox>(form, "comboStoki").SelectedItem = "0R8. Захар";
                Ui.Find<ComboBox>(form, "comboSerial").SelectedItem = "S-100";
            }));
            // Only the 2 pieces of batch S-100 are computed, not the 3 unmarked ones.
            Assert.Equal("2", Ui.Find<TextBox>(form, "textIzchisleni").Text);
            Ui.Find<TextBox>(form, "textPrebroeni").Text = "1";
            Ui.Find<ComboBox>(form, "comboPrichina").SelectedIndex = 0;
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "buttonAdd").PerformClick()));
            Assert.Equal(new[] { "Ревизията е запазена успешно." }, Ui.Messages(() => Ui.Find<Button>(form, "buttonSave").PerformClick()));
            // Counting 1 of the 2 batch pieces takes sugar from 3 + 2 = 5 down to 4.
            Assert.Equal("4", Choose(OpenReviziq(), "0R8. Захар"));
        }

        [Fact]
        public void RowsAddedAfterASerialStockCheckIsSavedAreSavedToItWithTheirFault()
        {
            DataManip.EditRecord("insert into dostavki_list (pk, is_del, dostavki_fk, stoki_fk, skladove_fk, kolichestvo, stoki_merni_ed_fk, serien_nomer) values (9, 0, 1, 8, 1, 2, 8, 'S-100')");
            DataManip.EditRecord("insert into serial_nums (pk, is_del, reg_number, stoki_fk, ser_pravila) values (1, 0, '0R1', 8, 'S-100')");
            var form = new ReviziqSerialForm();
            Assert.Empty(Ui.Messages(() =>
            {
                form.Show();
                foreach (string combo in new[] { "comboSklad", "comboMagazin", "comboRabMqsto", "comboSlujitel" })
                    Ui.Find<ComboBox>(form, combo).SelectedIndex = 0;
                Ui.Find<ComboBox>(form, "comboStoki").SelectedItem = "0R8. Захар";
                Ui.Find<ComboBox>(form, "comboSerial").SelectedItem = "S-100";
            }));
            // Each pass adds one row and saves; the second save must write into the same serial
            // check, not start another.
            foreach (string vina in new[] { "Иван", "Петър" })
            {
                Ui.Find<TextBox>(form, "textPrebroeni").Text = "1";
                Ui.Find<ComboBox>(form, "comboPrichina").SelectedIndex = 0;
                Ui.Find<ComboBox>(form, "comboVina").Text = vina;
                Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "buttonAdd").PerformClick()));
                Assert.Equal(new[] { "Ревизията е запазена успешно." }, Ui.Messages(() => Ui.Find<Button>(form, "buttonSave").PerformClick()));
            }
            // Both faults must be found under the latest revizii_serial row, in the order they
            // were added.
            Assert.Equal("Иван|Петър", string.Join("|", DataManip.arrString("select vina from revizii_serial_list where revizii_serial_fk = (select max(pk) from revizii_serial) order by pk")));
        }

        [Fact]
        public void TheProtocolShowsTheWarehouseEmployeeAndMolOfTheLastCheck()
        {
            DataManip.EditRecord("insert into mol_nashi (pk, is_del, reg_number, ime) values (1, 0, '0R1', 'Мария Колева')");
            // The check key is set directly, and the report text must carry it as "{revizii.pk} =
            // 4".
            GlobalVars.Revizii.reviziiPK = 4;
            MenuClick(OpenReviziq(), "ProtokolReviziqToolStripMenuItem");
            var prot = Open<ReviziqProtInfForm>();
            // The warehouse name seeded in the constructor fills textSklad.
            Assert.Equal("Склад", Ui.Find<TextBox>(prot, "textSklad").Text);
            Ui.Find<ComboBox>(prot, "comboMol").SelectedIndex = 0;
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(prot, "buttonMake").PerformClick()));
            string text = Ui.Find<TextBox>(prot, "reportText").Text;
            Assert.Contains("slujitel = Иван Петров", text);
            Assert.Contains("mol = Мария Колева", text);
            Assert.Contains("{revizii.pk} = 4", text);
        }

        [Fact]
        public void ScannedBarcodesAreCountedAndCorrectTheStock()
        {
            var form = new BarkodReviziq();
            Assert.Empty(Ui.Messages(() => form.Show()));
            var barkod = Ui.Find<TextBox>(form, "textbarkod");
            MethodInfo onKeyPress = typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance);
            // Coffee is scanned twice and sugar once.
            foreach (string code in new[] { "380007", "380008", "380007" })
            {
                barkod.Text = code;
                Assert.Empty(Ui.Messages(() => onKeyPress.Invoke(barkod, new object[] { new KeyPressEventArgs('\r') })));
            }
            Assert.Equal(new[] { "Ревизията е направена успешно!" }, Ui.Messages(() => Ui.Find<Button>(form, "Do").PerformClick()));
            // Stock becomes 2 for coffee and 1 for sugar, the scan counts, in place of the
            // delivered 5 and 3.
            Assert.Equal(2.0, DataManip.SelectDouble("execute procedure gen_nalichnosti(current_date, 7, 1, 7)"));
            Assert.Equal(1.0, DataManip.SelectDouble("execute procedure gen_nalichnosti(current_date, 8, 1, 8)"));
        }

        [Fact]
        public void EachScanIsTypedIntoAnEmptyBox()
        {
            var form = new BarkodReviziq();
            Assert.Empty(Ui.Messages(() => form.Show()));
            var barkod = Ui.Find<TextBox>(form, "textbarkod");
            MethodInfo onKeyPress = typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (string code in new[] { "380007", "380008" })
            {
                // AppendText adds to whatever is left, so this passes only if the box is empty
                // after each Enter; otherwise the second code would read 380007380008.
                barkod.AppendText(code);
                Assert.Empty(Ui.Messages(() => onKeyPress.Invoke(barkod, new object[] { new KeyPressEventArgs('\r') })));
            }
            // The grid's blank row for new entries is left out before the codes are compared.
            Assert.Equal(new object[] { "380007", "380008" }, Ui.Find<DataGridView>(form, "dataBarkodove").Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[0].Value));
        }
    }
}
