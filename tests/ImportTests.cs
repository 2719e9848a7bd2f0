/*
 * Writes small .xls workbooks with NPOI, runs them through the import screens for prices, partners
 * and stock, and reads the results back from the database. Every test starts with a fresh database
 * and a workbook path unique to its instance. `writeSheet` lays the rows out from the sheet's
 * first row. `import` loads the file into a screen, gives each sheet column its meaning in the
 * column grid, clicks import and returns the messages that were shown. The last two tests drive
 * the stock screen directly, to check reloading the sheet list and a repeated import.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace EvteLin.Tests
{
    // .xls sheets read through the Jet stand-in by the import screens, the rows found in the database.
    public class ImportTests : IDisposable
    {
        /// <summary>
        /// HSSFWorkbook writes the older binary .xls format, and the GUID keeps test instances
        /// apart.
        /// </summary>
        readonly string file = Path.Combine(Path.GetTempPath(), "evtelin-import-" + Guid.NewGuid().ToString("N") + ".xls");

        public ImportTests()
        {
            Ui.Init();
            // Every test starts from a fresh database with the current user key set to 1.
            Db.Fresh();
            GlobalVars.potrebiteli.UserPK = 1;
        }

        public void Dispose()
        {
            File.Delete(file);
            Ui.CloseAll();
        }

        /// <summary>
        /// Row 0 is the header row. A double becomes a numeric cell and any other value is cast to
        /// string, so a value of another type throws InvalidCastException. An empty string gives an
        /// empty text cell.
        /// </summary>
        void writeSheet(params object[][] rows)
        {
            var book = new HSSFWorkbook();
            ISheet sheet = book.CreateSheet("Лист1");
            for (int r = 0; r < rows.Length; r++)
            {
                IRow row = sheet.CreateRow(r);
                for (int c = 0; c < rows[r].Length; c++)
                {
                    if (rows[r][c] is double) row.CreateCell(c).SetCellValue((double)rows[r][c]);
                    else row.CreateCell(c).SetCellValue((string)rows[r][c]);
                }
            }
            // The `using` block closes the stream once the workbook is written, before any screen
            // opens the file.
            using (var fs = File.Create(file)) book.Write(fs);
        }

        // Opens the sheet in the screen and gives each column of the file its meaning.
        List<string> import(Form form, string loadButton, string grid, params string[] meanings)
        {
            form.Show();
            Ui.Find<TextBox>(form, "textFilePath").Text = file;
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, loadButton).PerformClick()));
            DataGridView cols = Ui.Find<DataGridView>(form, grid);
            // Grid row i stands for sheet column i, whose header is in cell 0 (as the sheet-reload
            // test reads); cell 1 takes the meaning for that column. More meanings than grid rows
            // would throw.
            for (int i = 0; i < meanings.Length; i++) cols.Rows[i].Cells[1].Value = meanings[i];
            // Only the messages from the import click are returned. Loading the sheet is asserted
            // to show none.
            return Ui.Messages(() => Ui.Find<Button>(form, "buttonImport").PerformClick());
        }

        [Fact]
        public void PricesAreImportedByTheGoodsCode()
        {
            DataManip.EditRecord("insert into stoki (pk, is_del, ime, kod) values (1, 0, 'Захар', 'Z-1')");
            DataManip.EditRecord("insert into ceni (pk, is_del, stoki_fk, cena) values (1, 0, 1, 1)");
            // The stored price is 1; the sheet gives 2.5 and matches the good by code Z-1.
            writeSheet(new object[] { "Артикул", "Нова цена" }, new object[] { "Z-1", 2.5 });

            Assert.Equal(new[] { "Импортът е успешен." }, import(new ImportCeniForm(), "buttonLoadSheet", "dataGridCeni", "Код", "Цена"));
            Assert.Equal(2.5, DataManip.SelectDouble("select cena from ceni where pk = 1"));
        }

        [Fact]
        public void AGoodWithoutAPriceInTheSheetKeepsItsPrice()
        {
            DataManip.EditRecord("insert into stoki (pk, is_del, ime, kod) values (1, 0, 'Захар', 'Z-1')");
            DataManip.EditRecord("insert into ceni (pk, is_del, stoki_fk, cena) values (1, 0, 1, 1.2)");
            // The data row has only the code cell, so the price cell is missing rather than zero.
            writeSheet(new object[] { "Артикул", "Нова цена" }, new object[] { "Z-1" });

            Assert.Equal(new[] { "Импортът е успешен." }, import(new ImportCeniForm(), "buttonLoadSheet", "dataGridCeni", "Код", "Цена"));
            // The old price 1.2 is neither cleared nor set to zero.
            Assert.Equal(1.2, DataManip.SelectDouble("select cena from ceni where pk = 1"));
        }

        [Fact]
        public void PartnersAreImportedWithTheirCompanies()
        {
            // The EIK is written as text, so its digits reach the screen unchanged.
            writeSheet(new object[] { "Клиент", "ЕИК", "Отговорник" }, new object[] { "Мелба ООД", "203040506", "Петър Петров" });

            Assert.Empty(import(new ImportKontrForm(), "buttonLoadFile", "dataGridCols", "Име", "Фирма ЕИК", "МОЛ"));
            long kontr = DataManip.SelectInt64("select pk from kontragenti where ime = 'Мелба ООД'");
            // The company row is tied to the new partner's key and saved with kind key 4.
            Assert.Equal(4L, DataManip.SelectInt64("select vidove_firmi_fk from firmi where bulstat = '203040506' and kontragenti_fk = " + kontr));
            Assert.Equal("Петър Петров", DataManip.SelectString("select ime from mol_kontr where kontragenti_fk = " + kontr));
        }

        [Fact]
        public void StockOfEveryRowOfAWarehouseIsImported()
        {
            foreach (int pk in new[] { 1, 2 })
            {
                DataManip.EditRecord("insert into stoki (pk, is_del, ime, kod) values (" + pk + ", 0, 'Стока " + pk + "', 'S-" + pk + "')");
                DataManip.EditRecord("insert into stoki_merni_ed (pk, is_del, stoki_fk, merni_edinici_fk, osnovna) values (" + pk + ", 0, " + pk + ", 1, 1)");
            }
            // Two rows, both for warehouse 1: one whole count and one fractional count.
            writeSheet(new object[] { "Код", "Брой", "Склад" }, new object[] { "S-1", 4.0, 1.0 }, new object[] { "S-2", 6.5, 1.0 });

            Assert.Equal(new[] { "Импортът е успешен!" }, import(new ImportNalichnosti(), "buttonLoadFile", "dataGridCols", "Код", "Наличност", "Склад"));
            Assert.Equal(4.0, DataManip.SelectDouble("execute procedure gen_nalichnosti(current_date, 1, 1, 1)"));
            Assert.Equal(6.5, DataManip.SelectDouble("execute procedure gen_nalichnosti(current_date, 2, 1, 2)"));
        }

        [Fact]
        public void ARowWithoutAWarehouseIsSkippedAndTheRowsAfterItAreImported()
        {
            foreach (int pk in new[] { 1, 2 })
            {
                DataManip.EditRecord("insert into stoki (pk, is_del, ime, kod) values (" + pk + ", 0, 'Стока " + pk + "', 'S-" + pk + "')");
                DataManip.EditRecord("insert into stoki_merni_ed (pk, is_del, stoki_fk, merni_edinici_fk, osnovna) values (" + pk + ", 0, " + pk + ", 1, 1)");
            }
            // The first data row's warehouse is an empty text cell.
            writeSheet(new object[] { "Код", "Брой", "Склад" }, new object[] { "S-1", 4.0, "" }, new object[] { "S-2", 6.5, 1.0 });

            Assert.Equal(new[] { "Импортът е успешен!" }, import(new ImportNalichnosti(), "buttonLoadFile", "dataGridCols", "Код", "Наличност", "Склад"));
            // Only the second row reaches revizii_list, as good 2 with 6.5 counted. The cast to
            // numeric(9, 1) makes the concatenated text exactly "2 6.5".
            Assert.Equal(new[] { "2 6.5" }, DataManip.arrString("select stoki_fk || ' ' || cast(prebroeni as numeric(9, 1)) r from revizii_list"));
        }

        [Fact]
        public void ASheetChosenAfterTheSheetsAreLoadedAgainShowsItsColumnsOnce()
        {
            // The sheet has a header row only, because this test looks at columns, not data.
            writeSheet(new object[] { "Код", "Брой", "Склад" });
            var form = new ImportNalichnosti();
            form.Show();
            Ui.Find<TextBox>(form, "textFilePath").Text = file;
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "buttonLoadFile").PerformClick()));
            // Loading twice and then picking the second sheet entry must not add a second set of
            // the three column rows.
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "buttonLoadFile").PerformClick()));
            Assert.Empty(Ui.Messages(() => Ui.Find<ComboBox>(form, "comboSheets").SelectedIndex = 1));
            Assert.Equal(new object[] { "Код", "Брой", "Склад" }, Ui.Find<DataGridView>(form, "dataGridCols").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
        }

        [Fact]
        public void ASecondImportForTheSameWarehouseIsAStocktakeOfItsOwn()
        {
            DataManip.EditRecord("insert into stoki (pk, is_del, ime, kod) values (1, 0, 'Стока 1', 'S-1')");
            DataManip.EditRecord("insert into stoki_merni_ed (pk, is_del, stoki_fk, merni_edinici_fk, osnovna) values (1, 0, 1, 1, 1)");
            writeSheet(new object[] { "Код", "Брой", "Склад" }, new object[] { "S-1", 4.0, 1.0 });
            var form = new ImportNalichnosti();
            Assert.Equal(new[] { "Импортът е успешен!" }, import(form, "buttonLoadFile", "dataGridCols", "Код", "Наличност", "Склад"));
            // A second import click on the same form and file is expected to succeed again.
            Assert.Equal(new[] { "Импортът е успешен!" }, Ui.Messages(() => Ui.Find<Button>(form, "buttonImport").PerformClick()));

            // Two distinct revizii keys among the list rows show that the second import made a
            // stocktake of its own instead of adding to the first.
            Assert.Equal(2, DataManip.SelectInt("select count(distinct l.revizii_fk) from revizii_list l join revizii r on r.pk = l.revizii_fk"));
        }
    }
}
