/*
 * Stands in for Excel's interop assembly (Microsoft.Office.Interop.Excel). Excel itself is a host program
 * that does not run here, so Visible only records the flag; the workbooks are real .xlsx files read
 * and written through ClosedXML. Cells[row, column] reads and writes cell values (1-based); a string
 * starting with "=" is stored as a formula and a numeric string as a number, as Excel does on entry.
 */
using System;
using System.Globalization;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlFileFormat { xlOpenXMLWorkbook = 51 }
    public enum XlPlatform { xlWindows = 2 }
    public enum XlSaveAsAccessMode { xlNoChange = 1 }
    public enum XlSaveConflictResolution { xlUserResolution = 1 }

    public class Application
    {
        public bool Visible { get; set; }
        public Workbooks Workbooks { get; } = new Workbooks();
    }

    public class Workbooks
    {
        /// <summary>A new workbook with one worksheet.</summary>
        public Workbook Add(object Template = null)
        {
            var book = new XLWorkbook();
            book.AddWorksheet("Sheet1");
            return new Workbook(book);
        }

        public Workbook Open(string Filename, object UpdateLinks = null, object ReadOnly = null, object Format = null, object Password = null,
            object WriteResPassword = null, object IgnoreReadOnlyRecommended = null, object Origin = null, object Delimiter = null, object Editable = null,
            object Notify = null, object Converter = null, object AddToMru = null, object Local = null, object CorruptLoad = null)
            => new Workbook(new XLWorkbook(Filename));
    }

    public class Workbook
    {
        readonly XLWorkbook _book;
        internal Workbook(XLWorkbook book) { _book = book; Worksheets = new Sheets(book); }

        public Sheets Worksheets { get; }
        public bool Saved { get; set; }

        public void SaveAs(object Filename, object FileFormat = null, object Password = null, object WriteResPassword = null, object ReadOnlyRecommended = null,
            object CreateBackup = null, XlSaveAsAccessMode AccessMode = XlSaveAsAccessMode.xlNoChange, object ConflictResolution = null,
            object AddToMru = null, object TextCodepage = null, object TextVisualLayout = null, object Local = null)
        {
            _book.SaveAs((string)Filename);
            Saved = true;
        }

        public void SaveCopyAs(object Filename) => _book.SaveAs((string)Filename);
    }

    public class Sheets
    {
        readonly XLWorkbook _book;
        internal Sheets(XLWorkbook book) { _book = book; }

        /// <summary>The worksheet at a 1-based position.</summary>
        public Worksheet this[int Index] => new Worksheet(_book.Worksheet(Index));
    }

    public class Worksheet
    {
        readonly IXLWorksheet _sheet;
        internal Worksheet(IXLWorksheet sheet) { _sheet = sheet; }

        public string Name { get => _sheet.Name; set => _sheet.Name = value; }
        /// <summary>All cells of the sheet.</summary>
        public Range Cells => new Range(_sheet);
        /// <summary>All rows of the sheet.</summary>
        public Range Rows => new Range(_sheet);

        public void SaveAs(string Filename, object FileFormat = null, object Password = null, object WriteResPassword = null, object ReadOnlyRecommended = null,
            object CreateBackup = null, object AddToMru = null, object TextCodepage = null, object TextVisualLayout = null, object Local = null)
            => _sheet.Workbook.SaveAs(Filename);
    }

    /// <summary>The whole of a worksheet (the only range the callers take).</summary>
    public class Range
    {
        readonly IXLWorksheet _sheet;
        internal Range(IXLWorksheet sheet) { _sheet = sheet; }

        public object this[int RowIndex, int ColumnIndex]
        {
            get
            {
                var v = _sheet.Cell(RowIndex, ColumnIndex).Value;
                switch (v.Type)
                {
                    case XLDataType.Blank: return null;
                    case XLDataType.Number: return v.GetNumber();
                    case XLDataType.Boolean: return v.GetBoolean();
                    case XLDataType.DateTime: return v.GetDateTime();
                    case XLDataType.TimeSpan: return v.GetTimeSpan();
                    default: return v.ToString();
                }
            }
            set
            {
                var cell = _sheet.Cell(RowIndex, ColumnIndex);
                if (value is string s && s.StartsWith("=")) cell.FormulaA1 = s.Substring(1);
                else if (value is string n && double.TryParse(n, NumberStyles.Float, CultureInfo.CurrentCulture, out double d)) cell.Value = d;
                else cell.Value = XLCellValue.FromObject(value);
            }
        }

        public Range EntireColumn => this;

        /// <summary>Alignment by name (Left, Center, Right, as System.Windows.Forms.HorizontalAlignment or text).</summary>
        public object HorizontalAlignment
        {
            get => _sheet.Style.Alignment.Horizontal;
            set => _sheet.Style.Alignment.Horizontal = (XLAlignmentHorizontalValues)Enum.Parse(typeof(XLAlignmentHorizontalValues), value.ToString(), true);
        }

        /// <summary>Fits every column (all of them, so ClosedXML writes the column list in order).</summary>
        public void AutoFit() => _sheet.Columns(1, 16384).AdjustToContents();
    }
}
