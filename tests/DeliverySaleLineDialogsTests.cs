/*
 * Drives the sale and delivery forms through their controls against a new database copy for each
 * test. It checks the dialogs that write a serial number, a spread expense or imported codes back
 * into the open document's grid, and it checks the sales analysis. The constructor seeds one
 * counterparty, shop, workplace, employee, warehouse, good, unit and their link, all with key 1,
 * so the line helpers can pick the first good in the combo. Dostavka and Prodajba open a new
 * document and add lines through buttonAdd, and Menu reaches the items one level down the menu
 * strip.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace EvteLin.Tests
{
    // The dialogs tried on the open sale or delivery itself: those that hand a line's serial
    // number, a spread expense or read codes back to it, and the analysis of its lines.
    public class DeliverySaleLineDialogsTests : IDisposable
    {
        public DeliverySaleLineDialogsTests()
        {
            Ui.Init();
            GlobalVars.potrebiteli.UserName = "admin";
            // Points the program at a new copy of the template database, so rows added in one test
            // never reach another.
            Db.Fresh();
            // Firebird's update or insert matches on the primary key, so these five rows end as
            // given whether or not the copy already holds a pk of 1; the plain inserts that follow
            // fail on a duplicate key instead.
            DataManip.EditRecord("update or insert into kontragenti (pk, is_del, reg_number, ime, kontragenti_vid_fk, klient_dost) values (1, 0, '0R1', 'Мебели', 1, 3)");
            DataManip.EditRecord("update or insert into magazini (pk, is_del, reg_number, ime) values (1, 0, '0R1', 'Център')");
            DataManip.EditRecord("update or insert into rabotni_mesta (pk, is_del, reg_number, rab_mqsto_nomer, magazini_fk) values (1, 0, '0R1', 1, 1)");
            DataManip.EditRecord("update or insert into slujiteli (pk, is_del, reg_number, mime, fime) values (1, 0, '0R1', 'Петя', 'Димова')");
            DataManip.EditRecord("update or insert into skaldove (pk, is_del, reg_number, ime, magazini_fk) values (1, 0, '0R1', 'Склад', 1)");
            DataManip.EditRecord("insert into stoki (pk, is_del, reg_number, ime, materialna) values (1, 0, '0R1', 'Хладилник', 1)");
            DataManip.EditRecord("insert into merni_edinici (pk, is_del, reg_number, ime, iniciali) values (1, 0, '0R1', 'брой', 'бр.')");
            // Links good 1 to unit 1; the lines the tests insert refer to this link as
            // stoki_merni_ed_fk 1.
            DataManip.EditRecord("insert into stoki_merni_ed (pk, is_del, stoki_fk, merni_edinici_fk, osnovna) values (1, 0, 1, 1, 1)");
        }

        /// <summary>
        /// xUnit calls this after each test, just as it builds a new instance and runs the
        /// constructor before each one.
        /// </summary>
        public void Dispose()
        {
            Ui.CloseAll();
        }

        /// <summary>
        /// Each argument is a quantity and a unit price joined by 'x': "2x10" types 2 and 10, with
        /// 20 percent VAT and the first good; with no argument the delivery is left without lines.
        /// </summary>
        private static DostavkaForm Dostavka(params string[] redove)
        {
            GlobalVars.Dostavki.nova = true;
            var form = new DostavkaForm();
            Ui.Messages(() => form.Show());
            foreach (string red in redove)
            {
                Ui.Find<ComboBox>(form, "comboStoki").SelectedIndex = 0;
                Ui.Find<TextBox>(form, "textKolichestvo").Text = red.Split('x')[0];
                Ui.Find<TextBox>(form, "textEdCena").Text = red.Split('x')[1];
                Ui.Find<TextBox>(form, "textDDSprocent").Text = "20";
                // buttonAdd must raise no message for any line.
                Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "buttonAdd").PerformClick()));
            }
            return form;
        }

        // A sale with one line of 2 pieces of the good.
        private static ProdajbaForm Prodajba()
        {
            GlobalVars.Prodajbi.nova = true;
            var prodajba = new ProdajbaForm();
            Ui.Messages(() => prodajba.Show());
            Ui.Find<ComboBox>(prodajba, "comboStoki").SelectedIndex = 0;
            Ui.Find<TextBox>(prodajba, "textKolichestvo").Text = "2";
            Ui.Find<TextBox>(prodajba, "textEdCena").Text = "10";
            Ui.Find<TextBox>(prodajba, "textDDSprocent").Text = "20";
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(prodajba, "buttonAdd").PerformClick()));
            return prodajba;
        }

        private static ToolStripMenuItem Menu(Form form, string name)
        {
            // Looks only one level under each top menu item, and Single throws unless exactly one
            // item there has the name.
            return Ui.Find<MenuStrip>(form, "menuStrip").Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>()).Single(i => i.Name == name);
        }

        [Fact]
        public void TheSalesAnalysisCountsTheWeightOfTheLinesGoods()
        {
            // 2.5 per piece times the 2 pieces that Prodajba sells gives the weight 5 checked
            // below.
            DataManip.EditRecord("update stoki set teglo = 2.5 where pk = 1");
            var prodajba = Prodajba();
            Assert.Empty(Ui.Messages(() => Menu(prodajba, "analizToolStripMenuItem").PerformClick()));
            // Single fails unless exactly one analysis form is open after the menu click.
            var form = Ui.OpenForms().OfType<ProdajbiAnaliz>().Single();
            Assert.Equal("2", Ui.Find<TextBox>(form, "textKolichestva").Text);
            Assert.Equal("5", Ui.Find<TextBox>(form, "textTeglo").Text);
        }

        [Fact]
        public void ASoldLineTakesOneOfTheSerialNumbersStillInStock()
        {
            // Batches P-1 (5) and P-2 (3) in stock, P-3 sold out, P-4 in another warehouse.
            DataManip.EditRecord("insert into skaldove (pk, is_del, reg_number, ime, magazini_fk) values (2, 0, '0R2', 'Друг', 1)");
            DataManip.EditRecord("insert into dostavki (pk, is_del, data) values (1, 0, '01.03.2026')");
            DataManip.EditRecord("insert into prodajbi (pk, is_del, data) values (1, 0, '02.03.2026')");
            // Each entry is a serial number, a quantity and a warehouse key: "P-4 2 2" delivers 2
            // of P-4 into warehouse 2, as dostavki_list row 4.
            string[] partidi = { "P-1 5 1", "P-2 3 1", "P-3 1 1", "P-4 2 2" };
            for (int i = 0; i < partidi.Length; i++)
            {
                string[] p = partidi[i].Split(' ');
                DataManip.EditRecord("insert into dostavki_list (pk, is_del, dostavki_fk, stoki_fk, skladove_fk, kolichestvo, stoki_merni_ed_fk, serien_nomer) values (" + (i + 1) + ", 0, 1, 1, " + p[2] + ", " + p[1] + ", 1, '" + p[0] + "')");
            }
            // Selling the 1 piece of P-3 leaves none of the 1 delivered.
            DataManip.EditRecord("insert into prodajbi_list (pk, is_del, prodajbi_fk, stoki_fk, skladove_fk, kolichestvo, stoki_merni_ed_fk, serien_nomer) values (1, 0, 1, 1, 1, 1, 1, 'P-3')");
            var prodajba = Prodajba();

            // As the sale's grid opens the picker on entering the serial cell of its line.
            var grid = Ui.Find<DataGridView>(prodajba, "dataGridView");
            // The good's key comes from cell 0 of the sale's first line and the warehouse key from
            // comboSklad's text, both through StringToPK.
            GlobalVars.Prodajbi.serialStokaPK = DataManip.ConvertPK.StringToPK(grid.Rows[0].Cells[0].Value.ToString());
            GlobalVars.Prodajbi.serialSkladPK = DataManip.ConvertPK.StringToPK(Ui.Find<ComboBox>(prodajba, "comboSklad").Text);
            GlobalVars.Prodajbi.serialSkladIndex = 0;
            var form = new prodajbaSerialForm(prodajba);
            Assert.Empty(Ui.Messages(() => form.Show()));
            // Disabled here so that the check after OK shows that the picker enables the sale
            // again.
            prodajba.Enabled = false;
            var serii = Ui.Find<DataGridView>(form, "dataGridView");
            // Only the batches with pieces left in warehouse 1 are listed, each with its quantity:
            // P-3 drops out at 0, and P-4 drops out as it is in warehouse 2.
            Assert.Equal(new[] { "P-1 5", "P-2 3" }, serii.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + " " + r.Cells[1].Value));
            serii.CurrentCell = serii.Rows[1].Cells[0];
            Ui.Find<Button>(form, "buttonOK").PerformClick();

            Assert.True(prodajba.Enabled);
            // Cell 12 of the sale line is where the chosen serial number lands.
            Assert.Equal("P-2", grid.Rows[0].Cells[12].Value);
        }

        [Fact]
        public void ADeliveredLinesSerialNumberGoesToTheLineAndIsSavedWithItsUseByDate()
        {
            var dostavka = Dostavka("2x10");
            var grid = Ui.Find<DataGridView>(dostavka, "dataGridView");
            // Makes the serial cell of the first line current before either picker is built.
            grid.CurrentCell = grid.Rows[0].Cells[12];
            // Closed without a number, the picker gives the delivery back as it was.
            var otkaz = new dostavkaSerialForm(dostavka);
            otkaz.Show();
            dostavka.Enabled = false;
            Ui.Find<Button>(otkaz, "buttonClose").PerformClick();
            Assert.True(dostavka.Enabled);

            var form = new dostavkaSerialForm(dostavka);
            form.Show();
            dostavka.Enabled = false;
            Ui.Find<TextBox>(form, "textSerial").Text = "P-17";
            Ui.Find<DateTimePicker>(form, "dateValidnaDo").Value = new DateTime(2027, 12, 31);
            Ui.Find<TextBox>(form, "textUslovie").Text = "до 8°C";
            Ui.Find<Button>(form, "buttonOK").PerformClick();
            Assert.True(dostavka.Enabled);
            Assert.Equal("P-17", grid.Rows[0].Cells[12].Value);

            Assert.Equal("Доставката е запазена успешно.", Ui.Messages(() => Ui.Find<Button>(dostavka, "buttonSave").PerformClick())[0]);
            Assert.Equal("P-17", DataManip.SelectString("select serien_nomer from dostavki_list"));
            // Firebird turns the godno_do date into text as year-month-day in the concatenation,
            // hence 2027-12-31.
            Assert.Equal("2027-12-31 до 8°C", DataManip.SelectString("select sg.godno_do||' '||sg.uslovie from srok_na_godnost sg, serial_nums sn where sg.serial_nums_fk = sn.pk and sn.ser_pravila = 'P-17' and sn.stoki_fk = 1"));
        }

        [Fact]
        public void ABarcodeReadersFileOfCodesAndSerialNumbersBecomesTheDeliveryLines()
        {
            // Code 3800001 belongs to good 1 in unit 1 through stoki_merni_ed 1.
            DataManip.EditRecord("insert into barkod (pk, is_del, barkod, stoki_merni_ed_fk) values (1, 0, '3800001', 1)");
            string file = System.IO.Path.GetTempFileName();
            // The lines alternate a code and a serial number, so the file gives two lines of the
            // same good, with S-1 and S-2.
            System.IO.File.WriteAllLines(file, new[] { "3800001", "S-1", "3800001", "S-2" });
            var dostavka = Dostavka();
            Ui.Find<TextBox>(dostavka, "textEdCena").Text = "10";
            Ui.Messages(() => Ui.Filling<ImportFromBarcoReaderForm>(f =>
            {
                Ui.Find<TextBox>(f, "textFile").Text = file;
                Ui.Find<Button>(f, "buttonImport").PerformClick();
            }, () => Menu(dostavka, "импортНаToolStripMenuItem").PerformClick()));

            var grid = Ui.Find<DataGridView>(dostavka, "dataGridView");
            Assert.Equal(new object[] { "S-1", "S-2" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[12].Value).ToArray());
            Assert.Equal("Доставката е запазена успешно.", Ui.Messages(() => Ui.Find<Button>(dostavka, "buttonSave").PerformClick())[0]);
            Assert.Equal(new[] { "S-1", "S-2" }, DataManip.arrString("select serien_nomer from dostavki_list order by pk"));
        }

        [Fact]
        public void AnExpenseIsSpreadOverTheDeliveryLinesByTheirValue()
        {
            var dostavka = Dostavka("1x10", "3x10");
            var grid = Ui.Find<DataGridView>(dostavka, "dataGridView");
            var form = new DostRazpredeliRazhodForm(dostavka);
            form.Show();
            Ui.Find<TextBox>(form, "textRazhod").Text = "12";
            // With 20 percent VAT the lines are worth 12 and 36, 48 in all; each line gets 12
            // times its value over 48, and cena_dds_to then shows the value plus that share.
            Ui.Find<Button>(form, "buttonOK").PerformClick();

            // Lines of 12 and 36 with VAT share 12 as 3 and 9.
            Assert.Equal(new object[] { "15.00", "45.00" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["cena_dds_to"].Value).ToArray());
            // OK also hides the dialog.
            Assert.False(form.Visible);
        }
    }
}
