/*
 * Checks reports written by DataManip.TableToExcel in both Excel modes and by SpravkiExportForm as
 * XML, reading each file back with NPOI or DataSet.ReadXml. Each test rewrites the value after the
 * "-Excel Technology" line of the shipped configuration, and Dispose puts 1 back and deletes the
 * output file.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace EvteLin.Tests
{
    // Reports written to Excel (both ways that conf/Nomenclatures.fennerel chooses) and to XML.
    public class ExportTests : IDisposable
    {
        readonly string confFile = AppDomain.CurrentDomain.BaseDirectory + "conf/Nomenclatures.fennerel";
        readonly string shipped;
        readonly string file = Path.Combine(Path.GetTempPath(), "evtelin-export-" + Guid.NewGuid().ToString("N") + ".xls");
        static readonly string[] headers = { "Стока", "Количество" };

        public ExportTests()
        {
            Ui.Init();
            shipped = File.ReadAllText(confFile);
        }

        void setTechnology(string value)
        {
            // Only text holding the line, a "\n" and 1 is changed; any other shipped text is
            // written back as it was.
            File.WriteAllText(confFile, shipped.Replace("-Excel Technology\n1", "-Excel Technology\n" + value));
        }

        public void Dispose()
        {
            setTechnology("1");
            File.Delete(file);
            Ui.CloseAll();
        }

        static DataSet report()
        {
            var ds = new DataSet();
            DataTable t = ds.Tables.Add("spravka");
            t.Columns.Add("stoka");
            t.Columns.Add("kol");
            t.Rows.Add("Кафе 'Арабика'", "2,5");
            return ds;
        }

        static string[] rowOf(ISheet sheet, int r)
        {
            IRow row = sheet.GetRow(r);
            var cells = new string[row.LastCellNum];
            for (int c = 0; c < cells.Length; c++) cells[c] = new DataFormatter().FormatCellValue(row.GetCell(c));
            return cells;
        }

        static ISheet sheetOf(string path, string name)
        {
            using (var fs = File.OpenRead(path)) return new HSSFWorkbook(fs).GetSheet(name);
        }

        [Fact]
        public void TableToExcelThroughJetWritesHeadersThenRows()
        {
            setTechnology("1");
            DataManip.TableToExcel(file, report(), headers);

            // Row 0 holds the column names that create table writes in this path, so the headers
            // land in row 1 and the data in row 2.
            ISheet sheet = sheetOf(file, "Sprawka");
            Assert.Equal(headers, rowOf(sheet, 1));
            Assert.Equal(new[] { "Кафе 'Арабика'", "2,5" }, rowOf(sheet, 2));
        }

        [Fact]
        public void TableToExcelThroughExcelWritesHeadersThenRowsWithDotDecimals()
        {
            setTechnology("0");
            DataManip.TableToExcel(file, report(), headers);

            ISheet sheet = sheetOf(file, "Spravka");
            Assert.Equal(headers, rowOf(sheet, 0));
            Assert.Equal("Кафе 'Арабика'", rowOf(sheet, 1)[0]);
            // The stub Range parses only a '.' point, so "2,5" as it stands would stay text; a
            // number here shows the value reached the cell with a dot or as a number.
            Assert.Equal(2.5, sheet.GetRow(1).GetCell(1).NumericCellValue);
        }

        [Fact]
        public void SpravkiExportFormWritesTheReportItIsGivenToXml()
        {
            GlobalVars.DataTypes.DS = report();
            GlobalVars.DataTypes.cols = headers;
            var form = new SpravkiExportForm();
            form.Show();
            Ui.Find<TextBox>(form, "textPath").Text = file;
            Ui.Find<RadioButton>(form, "radioXML").Checked = true;
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "buttonSave").PerformClick()));

            var back = new DataSet();
            back.ReadXml(file);
            Assert.Equal("Кафе 'Арабика'", back.Tables[0].Rows[0]["stoka"]);
            // The XML keeps the comma text unchanged.
            Assert.Equal("2,5", back.Tables[0].Rows[0]["kol"]);
        }
    }
}
