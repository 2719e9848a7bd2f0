/*
 * Tests the write-off screen (Brak) and the serial stock-count screen (ReviziqSerialForm) against
 * data the constructor inserts: one shop, warehouse and employee, plus coffee (key 7) with five
 * pieces delivered under serial П1. Each test drives a form through the Ui helpers by selecting
 * combo entries, filling text boxes and clicking buttons. It then compares the messages each
 * action produces and checks stock with database procedures. xUnit builds a new instance for each
 * test, so the constructor runs before every test and Dispose after it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace EvteLin.Tests
{
    // Writing off damaged goods; the stock check of a batch (serial number).
    public class BrakTests : IDisposable
    {
        /// <summary>
        /// Runs before each test, so every test starts with the same five pieces of coffee in
        /// warehouse 1.
        /// </summary>
        public BrakTests()
        {
            Ui.Init();
            Db.Fresh();
            // A shop, its warehouse and an employee; coffee (key 7), five pieces delivered.
            DataManip.EditRecord("update or insert into magazini (pk, is_del, reg_number, ime) values (1, 0, '0R1', 'Център')");
            DataManip.EditRecord("update or insert into skaldove (pk, is_del, reg_number, ime, magazini_fk) values (1, 0, '0R1', 'Склад', 1)");
            DataManip.EditRecord("update or insert into slujiteli (pk, is_del, reg_number, mime, fime) values (1, 0, '0R1', 'Иван', 'Петров')");
            DataManip.EditRecord("insert into merni_edinici (pk, is_del, reg_number, ime, iniciali) values (1, 0, '0R1', 'брой', 'бр.')");
            DataManip.EditRecord("insert into stoki (pk, is_del, reg_number, ime) values (7, 0, '0R7', 'Кафе')");
            DataManip.EditRecord("insert into stoki_merni_ed (pk, is_del, reg_number, stoki_fk, merni_edinici_fk, osnovna) values (7, 0, '0R7', 7, 1, 1)");
            DataManip.EditRecord("insert into dostavki (pk, is_del, reg_number, data) values (1, 0, '0R1', current_date)");
            // The delivery line carries quantity 5 and serial П1, which gives Stock() its starting
            // value of 5 and the batch that the last test counts.
            DataManip.EditRecord("insert into dostavki_list (pk, is_del, reg_number, dostavki_fk, stoki_fk, skladove_fk, kolichestvo, stoki_merni_ed_fk, serien_nomer) values (1, 0, '0R1', 1, 7, 1, 5, 7, 'П1')");
        }

        public void Dispose()
        {
            // Runs after each test.
            Ui.CloseAll();
        }

        static double Stock()
        {
            // Takes today's date and the keys 7, 1 and 7 of the rows the constructor inserts; it
            // is 5 before any write-off.
            return DataManip.SelectDouble("execute procedure gen_nalichnosti(current_date, 7, 1, 7)");
        }

        // The write-off screen with its shop, employee and the coffee chosen (the warehouse if asked).
        static Brak Open(bool sklad)
        {
            var form = new Brak();
            Assert.Empty(Ui.Messages(() => form.Show()));
            // Selects the first entry in each combo, which is the only row of each kind the
            // constructor inserts.
            Ui.Find<ComboBox>(form, "comboMagazin").SelectedIndex = 0;
            Ui.Find<ComboBox>(form, "comboSlyjitel").SelectedIndex = 0;
            // Open(false) leaves the warehouse unselected so that the missing-warehouse message
            // can be checked.
            if (sklad) Ui.Find<ComboBox>(form, "combоSklad").SelectedIndex = 0;
            Ui.Find<ComboBox>(form, "comboStoki").SelectedIndex = 0;
            Ui.Find<ComboBox>(form, "comboMerna_ED").SelectedIndex = 0;
            return form;
        }

        [Fact]
        public void AWriteOffLowersTheStockAndARowRemovedAfterItKeepsItsLines()
        {
            var form = Open(true);
            Ui.Find<TextBox>(form, "textKolichestvo").Text = "2";
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "btnDobaviBrak").PerformClick()));
            // The write-off of 2 is saved only here; the add click before it raises no message.
            Assert.Equal(new[] { "Ревизията е запазена успешно." }, Ui.Messages(() => Ui.Find<Button>(form, "buttonSave").PerformClick()));
            // 5 delivered minus 2 written off leaves 3.
            Assert.Equal(3.0, Stock());

            // A second row added by mistake and removed again: only the grid loses it.
            var grid = Ui.Find<DataGridView>(form, "brakView");
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "btnDobaviBrak").PerformClick()));
            // Makes the second row (index 1) current before the remove click.
            grid.CurrentCell = grid.Rows[1].Cells[0];
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "btnPremahniBrak").PerformClick()));
            Assert.Equal(1, grid.Rows.Count);
            // Removing an unsaved row leaves the stock at the 3 from the earlier save.
            Assert.Equal(3.0, Stock());
        }

        [Fact]
        public void AWriteOffWhoseLaterRowCannotBeSavedSavesNothing()
        {
            var form = Open(true);
            // The first row is valid, but the second quantity, "два", is not a number; neither add
            // click is expected to raise a message.
            foreach (string kolichestvo in new[] { "2", "два" })
            {
                Ui.Find<TextBox>(form, "textKolichestvo").Text = kolichestvo;
                Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "btnDobaviBrak").PerformClick()));
            }
            // Expects exactly one message from the save, and it must not be the success text.
            Assert.NotEqual("Ревизията е запазена успешно.", Ui.Messages(() => Ui.Find<Button>(form, "buttonSave").PerformClick()).Single());
            // Summing both counts checks that neither the header nor its first, valid line was
            // written.
            Assert.Equal(0, DataManip.SelectInt("select count(*) from brak") + DataManip.SelectInt("select count(*) from brak_list"));
            // The stock stays at the delivered 5.
            Assert.Equal(5.0, Stock());
        }

        [Fact]
        public void ARowWithoutAWarehouseIsRefused()
        {
            var form = Open(false);
            Ui.Find<TextBox>(form, "textKolichestvo").Text = "2";
            Assert.Equal(new[] { "Не сте въвели склад." }, Ui.Messages(() => Ui.Find<Button>(form, "btnDobaviBrak").PerformClick()));
            // The refused row never reaches the grid.
            Assert.Equal(0, Ui.Find<DataGridView>(form, "brakView").Rows.Count);
        }

        [Fact]
        public void ABatchCountedToNothingIsNoLongerInStock()
        {
            DataManip.EditRecord("update or insert into rabotni_mesta (pk, is_del, reg_number, rab_mqsto_nomer, magazini_fk) values (1, 0, '0R1', 1, 1)");
            DataManip.EditRecord("insert into serial_nums (pk, is_del, reg_number, stoki_fk, ser_pravila) values (1, 0, '0R1', 7, 'П1')");
            GlobalVars.potrebiteli.UserName = "admin";
            var form = new ReviziqSerialForm();
            Assert.Empty(Ui.Messages(() => form.Show()));
            Assert.Empty(Ui.Messages(() =>
            {
                // All six combos are set inside one captured action, and no message may appear.
                foreach (string combo in new[] { "comboSklad", "comboMagazin", "comboRabMqsto", "comboSlujitel", "comboStoki", "comboSerial" })
                    Ui.Find<ComboBox>(form, combo).SelectedIndex = 0;
            }));
            // The computed quantity must equal the 5 delivered under П1.
            Assert.Equal("5", Ui.Find<TextBox>(form, "textIzchisleni").Text);
            // A count of 0 against the computed 5 writes the whole batch off.
            Ui.Find<TextBox>(form, "textPrebroeni").Text = "0";
            Ui.Find<ComboBox>(form, "comboPrichina").SelectedIndex = 0;
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "buttonAdd").PerformClick()));
            Assert.Equal(new[] { "Ревизията е запазена успешно." }, Ui.Messages(() => Ui.Find<Button>(form, "buttonSave").PerformClick()));
            // After the save, the quantity for serial П1 of coffee 7 is 0.
            Assert.Equal(0.0, DataManip.SelectDouble("execute procedure gen_serial_kol(current_date, 7, 1, 7, 'П1')"));
            // The emptied batch shows up in ne_nalichni_prtidi with partida_fk 1.
            Assert.Equal(1L, DataManip.SelectInt64("select partida_fk from ne_nalichni_prtidi"));
        }
    }
}
