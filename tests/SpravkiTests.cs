using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using Xunit;

namespace EvteLin.Tests
{
    // The report screens on a sale and two deliveries, partly paid, that the test writes.
    public class SpravkiTests : IDisposable
    {
        public SpravkiTests()
        {
            Ui.Init();
            Db.Fresh();
            GlobalVars.potrebiteli.UserPK = 1;
            foreach (string row in new[] {
                "insert into magazini (pk, is_del, reg_number, ime) values (1, 0, '0R1', 'Център')",
                "insert into rabotni_mesta (pk, is_del, magazini_fk) values (1, 0, 1)",
                "insert into kasi (pk, is_del, reg_number, nomer, rab_mesta_fk) values (1, 0, '0R1', 1, 1)",
                "insert into slujiteli (pk, is_del, reg_number, mime, fime) values (1, 0, '0R1', 'Иван', 'Петров')",
                "insert into kontragenti (pk, is_del, reg_number, ime) values (1, 0, '0R1', 'Клиент')",
                "insert into kontragenti (pk, is_del, reg_number, ime) values (2, 0, '0R2', 'Доставчик')",
                // The sale: 120 with VAT, 50 paid in the period, 20 after it.
                "insert into smetki (pk, is_del, smetki_za_plashtane, valuti_fk) values (1, 0, 120, 1)",
                "insert into prodajbi (pk, is_del, data, \"TIME\", kontragenti_fk, magazini_fk, platena, smetka, smetka_dds, \"DANYCHNA OSNOVA\", valuti_fk, slujiteli_fk, smetki_fk) " +
                    "values (1, 0, '10.12.2025', '10:00', 1, 1, 0, 100, 120, 20, 1, 1, 1)",
                "insert into prodajbi_list (pk, is_del, prodajbi_fk, kolichestvo, cena, cena_dds) values (1, 0, 1, 2, 100, 120)",
                "insert into plashtaniq (pk, is_del, smetki_fk, data, \"TIME\", nachin, suma, kasi_fk, valuti_fk) values (1, 0, 1, '10.12.2025', '10:05', 1, 50, 1, 1)",
                "insert into plashtaniq (pk, is_del, smetki_fk, data, \"TIME\", nachin, suma, kasi_fk, valuti_fk) values (2, 0, 1, '20.12.2025', '11:00', 1, 20, 1, 1)",
                // The deliveries: 60 paid in full, 30 of which 10 paid.
                "insert into smetki (pk, is_del, smetki_za_plashtane, valuti_fk) values (2, 0, 60, 1)",
                "insert into dostavki (pk, is_del, data, \"TIME\", kontragenti_fk, magazini_fk, platena, smetka, smetka_dds, danychna_osnova, valuti_fk, rabotnici_fk, smetki_fk) " +
                    "values (1, 0, '11.12.2025', '09:00', 2, 1, 1, 50, 60, 10, 1, 1, 2)",
                "insert into dostavki_list (pk, is_del, dostavki_fk, kolichestvo, cena, cena_dds) values (1, 0, 1, 5, 50, 60)",
                "insert into plashtaniq (pk, is_del, smetki_fk, data, \"TIME\", nachin, suma, kasi_fk, valuti_fk) values (3, 0, 2, '11.12.2025', '09:30', 1, 60, 1, 1)",
                "insert into smetki (pk, is_del, smetki_za_plashtane, valuti_fk) values (3, 0, 30, 1)",
                "insert into dostavki (pk, is_del, data, \"TIME\", kontragenti_fk, magazini_fk, platena, smetka, smetka_dds, danychna_osnova, valuti_fk, rabotnici_fk, smetki_fk) " +
                    "values (2, 0, '12.12.2025', '09:00', 2, 1, 0, 25, 30, 5, 1, 1, 3)",
                "insert into dostavki_list (pk, is_del, dostavki_fk, kolichestvo, cena, cena_dds) values (2, 0, 2, 1, 25, 30)",
                "insert into plashtaniq (pk, is_del, smetki_fk, data, \"TIME\", nachin, suma, kasi_fk, valuti_fk) values (4, 0, 3, '12.12.2025', '09:30', 1, 10, 1, 1)" })
            {
                DataManip.EditRecord(row);
            }
        }

        public void Dispose()
        {
            Ui.CloseAll();
        }

        static T open<T>(DateTime from, DateTime to) where T : Form, new()
        {
            var form = new T();
            Assert.Empty(Ui.Messages(() => form.Show()));
            form.Controls.Find("dateFrom", true).Concat(form.Controls.Find("dateTimeFrom", true)).Cast<DateTimePicker>().Single().Value = from;
            form.Controls.Find("dateTo", true).Concat(form.Controls.Find("dateTimeTo", true)).Cast<DateTimePicker>().Single().Value = to;
            return form;
        }

        static void make(Form form)
        {
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "buttonMake").PerformClick()));
        }

        // The grid's rows, the given columns of each joined by "|", numbers as the grid shows them.
        static string[] rows(Form form, string grid, params int[] columns)
        {
            return Ui.Find<DataGridView>(form, grid).Rows.Cast<DataGridViewRow>()
                .Select(r => string.Join("|", columns.Select(c => r.Cells[c].FormattedValue))).ToArray();
        }

        [Fact]
        public void ThePaymentsReportListsThePaymentsOfThePeriodWithMoneyInAndOut()
        {
            var form = open<SpravkaPlashtForm>(new DateTime(2025, 12, 1), new DateTime(2025, 12, 15));
            Ui.Find<CheckBox>(form, "checkDostavka").Checked = true;
            make(form);

            Assert.Equal(new[] { "Доставка|1|Доставчик|60.00", "Доставка|2|Доставчик|10.00", "Продажба|1|Клиент|50.00" }, rows(form, "dataGridView", 0, 1, 4, 5).OrderBy(r => r));
            Assert.Equal("Обща сума: 120.00", Ui.Find<Label>(form, "labelAllSuma").Text);
            Assert.Equal(new[] { "50|70|-20|лв." }, rows(form, "dataGridSumi", 0, 1, 2, 3));
        }

        [Fact]
        public void ThePaymentsReportWithItsDatesReversedCoversEveryDate()
        {
            var form = open<SpravkaPlashtForm>(new DateTime(2025, 12, 15), new DateTime(2025, 12, 1));
            make(form);

            Assert.Equal(new[] { "Продажба|20.00", "Продажба|50.00" }, rows(form, "dataGridView", 0, 5).OrderBy(r => r));
            Assert.Equal(new[] { "70|0|70|лв." }, rows(form, "dataGridSumi", 0, 1, 2, 3));
        }

        [Fact]
        public void ThePaymentsReportGroupedByBankAccountSumsTheSalesPaymentsOfEachAccount()
        {
            DataManip.EditRecord("insert into bankovi_smetki (pk, is_del, iban) values (1, 0, 'BG80BNBG96611020345678')");
            DataManip.EditRecord("insert into bankovi_transferi (pk, is_del, ot_bankovi_smetki_fk) values (1, 0, 1)");
            DataManip.EditRecord("insert into plashtaniq (pk, is_del, smetki_fk, bankovi_transferi_fk, data, \"TIME\", nachin, suma, kasi_fk, valuti_fk) values (5, 0, 1, 1, '11.12.2025', '10:00', 2, 30, 1, 1)");
            var form = open<SpravkaPlashtForm>(new DateTime(2025, 12, 1), new DateTime(2025, 12, 15));
            Ui.Find<CheckBox>(form, "checkSmetka").Checked = true;
            make(form);

            Assert.Equal(new[] { "Сметка", "Обща сума" }, Ui.Find<DataGridView>(form, "dataGridView").Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText).Take(2));
            Assert.Equal(new[] { "|50.00", "BG80BNBG96611020345678|30.00" }, rows(form, "dataGridView", 0, 1).OrderBy(r => r));
            Assert.Equal("Обща сума: 80.00", Ui.Find<Label>(form, "labelAllSuma").Text);
        }

        [Fact]
        public void TheDebtsReportShowsWhatPartialPaymentsLeaveAndGroupsItByDocument()
        {
            var form = open<SpravkaDylgoveForm>(new DateTime(2025, 12, 1), new DateTime(2025, 12, 15));
            Ui.Find<CheckBox>(form, "checkKontr").Checked = true;
            Ui.Find<CheckBox>(form, "checkNashi").Checked = true;
            make(form);

            Assert.Equal(new[] { "Към нас|Продажба|1|Клиент|120.00|70|50.00|лв.", "Наш дълг|Доставка|2|Доставчик|30.00|10|20.00|лв." },
                rows(form, "dataGridView", 0, 1, 2, 3, 7, 8, 9, 10).OrderBy(r => r));

            Ui.Find<CheckBox>(form, "checkDokument").Checked = true;
            make(form);
            Assert.Equal(new[] { "Dostavka|30|10|20.00|лв.", "Prodajba|120|70|50.00|лв." }, rows(form, "dataGridView", 0, 1, 2, 3, 4).OrderBy(r => r));
        }

        [Fact]
        public void TheVatBalanceSetsTheDeliveriesAgainstTheSales()
        {
            var form = open<SpravkaDDSbalansForm>(new DateTime(2025, 12, 1), new DateTime(2025, 12, 15));
            Ui.Find<CheckBox>(form, "checkProdajbi").Checked = true;
            Ui.Find<CheckBox>(form, "checkDost").Checked = true;
            make(form);

            Assert.Equal(new[] { "Доставка|-25.00|-30.00|-5.00|Не", "Доставка|-50.00|-60.00|-10.00|Да", "Продажба|100.00|120.00|20.00|Не" },
                rows(form, "dataGridView1", 0, 3, 4, 5, 7).OrderBy(r => r));
            Assert.Equal(new[] { "25|30|5|лв." }, rows(form, "dataGridView2", 0, 1, 2, 3));
        }

        [Fact]
        public void AReportExportedToExcelReadsBack()
        {
            string file = Path.Combine(Path.GetTempPath(), "evtelin-spravka-" + Guid.NewGuid().ToString("N") + ".xls");
            var form = open<SpravkaDylgoveForm>(new DateTime(2025, 12, 1), new DateTime(2025, 12, 15));
            Ui.Find<CheckBox>(form, "checkKontr").Checked = true;
            make(form);
            form.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>()).Single(i => i.Text == "Експорт към Excel").PerformClick();
            SpravkiExportForm export = Ui.OpenForms().OfType<SpravkiExportForm>().Single();
            Ui.Find<TextBox>(export, "textPath").Text = file;
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(export, "buttonSave").PerformClick()));

            NPOI.SS.UserModel.ISheet sheet;
            using (var fs = File.OpenRead(file)) sheet = new HSSFWorkbook(fs).GetSheetAt(0);
            File.Delete(file);
            Assert.Equal("Вид задължение", sheet.GetRow(1).GetCell(0).StringCellValue);
            Assert.Equal("Към нас", sheet.GetRow(2).GetCell(0).StringCellValue);
            Assert.Equal("50", sheet.GetRow(2).GetCell(9).ToString());
        }
    }
}
