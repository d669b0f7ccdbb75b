/*
 * Stands in for Excel's interop assembly (Microsoft.Office.Interop.Excel). Excel itself is a host program
 * that does not run here, so Visible only records the flag; the workbooks are real .xlsx files read
 * and written through ClosedXML. Cells[row, column] reads and writes cell values (1-based); a string
 * starting with "=" is stored as a formula and a numeric string as a number, as Excel does on entry.
 * Like Excel's AutoSave, a workbook that has a file (saved as, or opened for editing) writes its
 * changes to that file shortly after the last one.
 */
using System;
using System.Globalization;
using System.Threading;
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
            return new Workbook(book, null);
        }

        public Workbook Open(string Filename, object UpdateLinks = null, object ReadOnly = null, object Format = null, object Password = null,
            object WriteResPassword = null, object IgnoreReadOnlyRecommended = null, object Origin = null, object Delimiter = null, object Editable = null,
            object Notify = null, object Converter = null, object AddToMru = null, object Local = null, object CorruptLoad = null)
            => new Workbook(new XLWorkbook(Filename), ReadOnly is bool r && r ? null : Filename);
    }

    public class Workbook
    {
        readonly XLWorkbook _book;
        string _path;
        Timer _autoSave;
        internal Workbook(XLWorkbook book, string path) { _book = book; _path = path; Worksheets = new Sheets(this, book); }

        public Sheets Worksheets { get; }
        public bool Saved { get; set; }

        public void SaveAs(object Filename, object FileFormat = null, object Password = null, object WriteResPassword = null, object ReadOnlyRecommended = null,
            object CreateBackup = null, XlSaveAsAccessMode AccessMode = XlSaveAsAccessMode.xlNoChange, object ConflictResolution = null,
            object AddToMru = null, object TextCodepage = null, object TextVisualLayout = null, object Local = null)
        {
            SaveTo((string)Filename);
            Saved = true;
        }

        public void SaveCopyAs(object Filename) { lock (_book) _book.SaveAs((string)Filename); }

        internal void SaveTo(string path)
        {
            _path = path;
            lock (_book) _book.SaveAs(path);
        }

        internal void Changed()
        {
            if (_path == null) return;
            if (_autoSave == null) _autoSave = new Timer(_ => { try { lock (_book) _book.SaveAs(_path); } catch (System.IO.IOException) { Changed(); } });
            _autoSave.Change(200, Timeout.Infinite);
        }
    }

    public class Sheets
    {
        readonly Workbook _owner;
        readonly XLWorkbook _book;
        internal Sheets(Workbook owner, XLWorkbook book) { _owner = owner; _book = book; }

        /// <summary>The worksheet at a 1-based position.</summary>
        public Worksheet this[int Index] => new Worksheet(_owner, _book.Worksheet(Index));
    }

    public class Worksheet
    {
        readonly Workbook _owner;
        readonly IXLWorksheet _sheet;
        internal Worksheet(Workbook owner, IXLWorksheet sheet) { _owner = owner; _sheet = sheet; }

        public string Name { get => _sheet.Name; set { _sheet.Name = value; _owner.Changed(); } }
        /// <summary>All cells of the sheet.</summary>
        public Range Cells => new Range(_owner, _sheet);
        /// <summary>All rows of the sheet.</summary>
        public Range Rows => new Range(_owner, _sheet);

        public void SaveAs(string Filename, object FileFormat = null, object Password = null, object WriteResPassword = null, object ReadOnlyRecommended = null,
            object CreateBackup = null, object AddToMru = null, object TextCodepage = null, object TextVisualLayout = null, object Local = null)
            => _owner.SaveTo(Filename);
    }

    /// <summary>The whole of a worksheet (the only range the callers take).</summary>
    public class Range
    {
        readonly Workbook _owner;
        readonly IXLWorksheet _sheet;
        internal Range(Workbook owner, IXLWorksheet sheet) { _owner = owner; _sheet = sheet; }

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
                lock (_sheet.Workbook)
                {
                    var cell = _sheet.Cell(RowIndex, ColumnIndex);
                    if (value is string s && s.StartsWith("=")) cell.FormulaA1 = s.Substring(1);
                    else if (value is string n && double.TryParse(n, NumberStyles.Float, CultureInfo.CurrentCulture, out double d)) cell.Value = d;
                    else cell.Value = XLCellValue.FromObject(value);
                }
                _owner.Changed();
            }
        }

        public Range EntireColumn => this;

        /// <summary>Alignment by name (Left, Center, Right, as System.Windows.Forms.HorizontalAlignment or text).</summary>
        public object HorizontalAlignment
        {
            get => _sheet.Style.Alignment.Horizontal;
            set
            {
                lock (_sheet.Workbook) _sheet.Style.Alignment.Horizontal = (XLAlignmentHorizontalValues)Enum.Parse(typeof(XLAlignmentHorizontalValues), value.ToString(), true);
                _owner.Changed();
            }
        }

        /// <summary>Fits every column (all of them, so ClosedXML writes the column list in order).</summary>
        public void AutoFit()
        {
            lock (_sheet.Workbook) _sheet.Columns(1, 16384).AdjustToContents();
            _owner.Changed();
        }
    }
}
