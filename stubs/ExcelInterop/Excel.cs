// Stand-in for Microsoft.Office.Interop.Excel (Excel automation over COM). Excel is a host
// program that cannot be had here. Holds only the members DataManip.TableToExcel calls, and
// saves the cells it sets to the .xls file named in SaveAs, written by NPOI.
using System;
using System.Globalization;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlWBATemplate { xlWBATWorksheet }

    public enum XlFileFormat { xlWorkbookNormal }

    public enum XlSaveAsAccessMode { xlExclusive }

    public class Application
    {
        public Workbooks Workbooks { get; } = new Workbooks();

        public void Quit() { }
    }

    public class Workbooks
    {
        // Only the one-worksheet template is asked for: a workbook with one sheet.
        public Workbook Add(object template)
        {
            return new Workbook();
        }
    }

    public interface _Workbook
    {
        void Close(object saveChanges, object filename, object routeWorkbook);
    }

    public class Workbook : _Workbook
    {
        internal readonly HSSFWorkbook Book = new HSSFWorkbook();

        internal Workbook()
        {
            Book.CreateSheet("Sheet1");
            Sheets = new Sheets(this);
        }

        public Sheets Sheets { get; }

        // Every format, mode and option the caller passes leads to the same: an .xls (BIFF8)
        // file at that path, replacing one that is there.
        public void SaveAs(object filename, object fileFormat, object password, object writeResPassword,
            object readOnlyRecommended, object createBackup, XlSaveAsAccessMode accessMode,
            object conflictResolution, object addToMru, object textCodepage, object textVisualLayout, object local)
        {
            using (FileStream file = new FileStream((string)filename, FileMode.Create, FileAccess.Write))
                Book.Write(file);
        }

        void _Workbook.Close(object saveChanges, object filename, object routeWorkbook) { }
    }

    public class Sheets
    {
        private readonly Workbook workbook;

        internal Sheets(Workbook workbook)
        {
            this.workbook = workbook;
        }

        // With no Before and no After (Missing), the new sheet goes in front of the active one
        // and becomes the active sheet, as in Excel.
        public Worksheet Add(object before, object after, object count, object type)
        {
            HSSFWorkbook book = workbook.Book;
            string name = "Sheet" + (book.NumberOfSheets + 1);
            ISheet sheet = book.CreateSheet(name);
            int position = book.ActiveSheetIndex;
            book.SetSheetOrder(name, position);
            book.SetActiveSheet(position);
            book.SetSelectedTab(position);
            return new Worksheet(book, sheet);
        }
    }

    public class Worksheet
    {
        private readonly HSSFWorkbook book;
        private readonly ISheet sheet;

        internal Worksheet(HSSFWorkbook book, ISheet sheet)
        {
            this.book = book;
            this.sheet = sheet;
            Cells = new Range(sheet);
        }

        public string Name
        {
            get { return sheet.SheetName; }
            set { book.SetSheetName(book.GetSheetIndex(sheet), value); }
        }

        public Range Cells { get; }
    }

    public class Range
    {
        private readonly ISheet sheet;

        internal Range(ISheet sheet)
        {
            this.sheet = sheet;
        }

        // Cells[row, column], both from 1. Excel reads text put in a cell as a person's typing:
        // text that is a number (with a '.' decimal point, as automation reads it) becomes a
        // number; other text stays text.
        public object this[object row, object column]
        {
            set
            {
                int r = Convert.ToInt32(row) - 1, c = Convert.ToInt32(column) - 1;
                IRow cells = sheet.GetRow(r) ?? sheet.CreateRow(r);
                ICell cell = cells.GetCell(c) ?? cells.CreateCell(c);
                string text = Convert.ToString(value, CultureInfo.InvariantCulture);
                double number;
                if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number)
                    && !double.IsNaN(number) && !double.IsInfinity(number))
                    cell.SetCellValue(number);
                else
                    cell.SetCellValue(text);
            }
        }
    }
}
