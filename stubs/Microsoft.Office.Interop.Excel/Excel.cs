// Stands in for Microsoft Excel and its interop assembly, which cannot run here: only the members the
// forms call, each doing the work on the workbook file itself through NPOI (.xls by HSSF, .xlsx by XSSF).
using System;
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlVAlign { xlVAlignCenter = -4108 }

    public abstract class _Application
    {
        public Application Application { get { return (Application)this; } }
    }

    public class Application : _Application
    {
        public Workbooks Workbooks { get; } = new Workbooks();

        public void Quit() { Workbooks.Close(); }
    }

    public class Workbooks
    {
        private readonly List<Workbook> open = new List<Workbook>();

        /// <summary>
        /// Every argument after the file name is ignored here, unlike Excel, which honours options
        /// such as ReadOnly. The file is read into memory and is not kept open.
        /// </summary>
        public Workbook Open(string Filename, params object[] options)
        {
            var workbook = new Workbook(Path.GetFullPath(Filename));
            open.Add(workbook);
            return workbook;
        }

        /// <summary>Like Excel told not to save: what was not saved is lost.</summary>
        public void Close() { open.Clear(); }
    }

    public class Workbook
    {
        private readonly string path;
        internal readonly IWorkbook book;

        internal Workbook(string path)
        {
            this.path = path;
            using (var stream = new MemoryStream(File.ReadAllBytes(path)))
                book = WorkbookFactory.Create(stream);
            Worksheets = new Sheets(this);
        }

        public Sheets Worksheets { get; }

        public void Save()
        {
            using (var stream = new FileStream(path, FileMode.Create, FileAccess.Write))
                book.Write(stream, false);
        }

        /// <summary>
        /// This does nothing here, unlike Excel, which saves first when SaveChanges is true. Only
        /// Workbook.Save writes the file.
        /// </summary>
        public void Close(object SaveChanges, object Filename, object RouteWorkbook) { }
    }

    public class Sheets
    {
        private readonly Workbook workbook;

        internal Sheets(Workbook workbook) { this.workbook = workbook; }

        /// <summary>1-based, as in Excel.</summary>
        public Worksheet this[object Index] { get { return new Worksheet(workbook.book.GetSheetAt(Convert.ToInt32(Index) - 1)); } }
    }

    public class Worksheet
    {
        private readonly ISheet sheet;

        internal Worksheet(ISheet sheet) { this.sheet = sheet; }

        public Range Range { get { return Cells; } }

        public Range Cells { get { return new CellRange(sheet, 0, 0, sheet.Workbook.SpreadsheetVersion.LastRowIndex, sheet.Workbook.SpreadsheetVersion.LastColumnIndex); } }

        /// <summary>The rows from the first used row to the last; an empty sheet uses row 1 alone, as in Excel.</summary>
        public Range UsedRange
        {
            get
            {
                // Columns here always reach the sheet's last column, whereas Excel's UsedRange
                // stops at the last used one.
                int first = sheet.PhysicalNumberOfRows == 0 ? 0 : sheet.FirstRowNum;
                return new CellRange(sheet, first, 0, Math.Max(first, sheet.LastRowNum), sheet.Workbook.SpreadsheetVersion.LastColumnIndex);
            }
        }
    }

    /// <summary>A cell or a block of cells. An interface, as in Excel, so that it can hold a member named Range.</summary>
    public interface Range
    {
        /// <summary>By address ("A1", or two corners), or by row and column numbers counted from this range's corner.</summary>
        dynamic this[object Cell1, object Cell2 = null] { get; set; }
        Range Range { get; }
        Range Rows { get; }
        int Count { get; }
        dynamic Value { get; set; }
        object Value2 { set; }
        Font Font { get; }
        Interior Interior { get; }
        object MergeCells { set; }
        object HorizontalAlignment { set; }
        object VerticalAlignment { set; }
        object RowHeight { set; }
        object NumberFormatLocal { set; }
    }

    /// <summary>Public, because the forms reach its members through dynamic calls.</summary>
    public class CellRange : Range
    {
        private readonly ISheet sheet;
        private readonly int top, left, bottom, right;
        private readonly bool rows;

        internal CellRange(ISheet sheet, int top, int left, int bottom, int right, bool rows = false)
        {
            this.sheet = sheet;
            this.top = Math.Min(top, bottom);
            this.bottom = Math.Max(top, bottom);
            this.left = Math.Min(left, right);
            this.right = Math.Max(left, right);
            this.rows = rows;
        }

        public dynamic this[object Cell1, object Cell2 = null]
        {
            get
            {
                if (Cell1 is string address)
                {
                    var first = new CellReference(address);
                    var second = Cell2 is string other ? new CellReference(other) : first;
                    return new CellRange(sheet, top + first.Row, left + first.Col, top + second.Row, left + second.Col);
                }
                int row = top + Convert.ToInt32(Cell1) - 1;
                int column = left + (Cell2 is string letters ? CellReference.ConvertColStringToIndex(letters) : Convert.ToInt32(Cell2) - 1);
                return new CellRange(sheet, row, column, row, column);
            }
            set { ((CellRange)this[Cell1, Cell2]).Value = value; }
        }

        public Range Range { get { return this; } }

        public Range Rows { get { return new CellRange(sheet, top, left, bottom, right, true); } }

        public int Count { get { return rows ? bottom - top + 1 : (bottom - top + 1) * (right - left + 1); } }

        /// <summary>The first cell's value: null when blank, a string for text, a double for a number.</summary>
        public dynamic Value
        {
            get
            {
                ICell cell = sheet.GetRow(top)?.GetCell(left);
                if (cell == null) return null;
                // A date-formatted cell gives its serial number as a double here, whereas Excel's
                // Value gives a DateTime. An error cell gives null.
                switch (cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType)
                {
                    case CellType.String: return cell.StringCellValue;
                    case CellType.Numeric: return cell.NumericCellValue;
                    case CellType.Boolean: return cell.BooleanCellValue;
                    default: return null;
                }
            }
            set
            {
                foreach (ICell cell in Cells(value != null))
                {
                    if (value == null) cell.SetBlank();
                    else if (value is string text) cell.SetCellValue(text);
                    else cell.SetCellValue(Convert.ToDouble(value));
                }
            }
        }

        public object Value2 { set { Value = value; } }

        public Font Font { get { return new Font(this); } }

        public Interior Interior { get { return new Interior(this); } }

        /// <summary>Merges the block; merged areas that it overlaps are taken into it, as Excel does.</summary>
        public object MergeCells
        {
            set
            {
                var area = new CellRangeAddress(top, bottom, left, right);
                for (int i = sheet.NumMergedRegions - 1; i >= 0; i--)
                    if (sheet.GetMergedRegion(i).Intersects(area)) sheet.RemoveMergedRegion(i);
                if (Convert.ToBoolean(value)) sheet.AddMergedRegion(area);
            }
        }

        /// <summary>
        /// Any value but centre gives General here, unlike Excel, which also sets left, right and
        /// the other alignments.
        /// </summary>
        public object HorizontalAlignment { set { Style(CellUtil.ALIGNMENT, Convert.ToInt32(value) == (int)XlVAlign.xlVAlignCenter ? NPOI.SS.UserModel.HorizontalAlignment.Center : NPOI.SS.UserModel.HorizontalAlignment.General); } }

        public object VerticalAlignment { set { Style(CellUtil.VERTICAL_ALIGNMENT, Convert.ToInt32(value) == (int)XlVAlign.xlVAlignCenter ? NPOI.SS.UserModel.VerticalAlignment.Center : NPOI.SS.UserModel.VerticalAlignment.Bottom); } }

        public object RowHeight
        {
            set
            {
                for (int row = top; row <= bottom; row++)
                    (sheet.GetRow(row) ?? sheet.CreateRow(row)).HeightInPoints = Convert.ToSingle(value);
            }
        }

        public object NumberFormatLocal { set { Style(CellUtil.DATA_FORMAT, sheet.Workbook.CreateDataFormat().GetFormat((string)value)); } }

        internal IEnumerable<ICell> Cells(bool create)
        {
            for (int r = top; r <= bottom; r++)
            {
                IRow row = sheet.GetRow(r) ?? (create ? sheet.CreateRow(r) : null);
                if (row == null) continue;
                for (int c = left; c <= right; c++)
                {
                    ICell cell = row.GetCell(c) ?? (create ? row.CreateCell(c) : null);
                    if (cell != null) yield return cell;
                }
            }
        }

        /// <summary>Sets one style property of every cell, sharing styles that already match.</summary>
        internal void Style(string property, object value)
        {
            foreach (ICell cell in Cells(true))
                CellUtil.SetCellStyleProperty(cell, property, value);
        }

        /// <summary>Gives every cell the font it has with bold or colour changed, found or made once.</summary>
        internal void ChangeFont(bool? bold, short? color)
        {
            IWorkbook book = sheet.Workbook;
            foreach (ICell cell in Cells(true))
            {
                IFont old = cell.CellStyle.GetFont(book);
                IFont font = book.FindFont(bold ?? old.IsBold, color ?? old.Color, (short)old.FontHeight, old.FontName, old.IsItalic, old.IsStrikeout, old.TypeOffset, old.Underline);
                if (font == null)
                {
                    font = book.CreateFont();
                    font.CloneStyleFrom(old);
                    font.IsBold = bold ?? old.IsBold;
                    font.Color = color ?? old.Color;
                }
                CellUtil.SetFont(cell, font);
            }
        }

        private static readonly HSSFPalette palette = new HSSFWorkbook().GetCustomPalette();

        /// <summary>The nearest of the standard colours that both file formats index.</summary>
        internal static short ColorIndex(object color)
        {
            // Only a System.Drawing.Color is accepted here, and it is rounded to the nearest
            // palette colour, whereas Excel takes any RGB number and keeps it exactly.
            var rgb = (System.Drawing.Color)color;
            return palette.FindSimilarColor(rgb.R, rgb.G, rgb.B).Indexed;
        }
    }

    public class Font
    {
        private readonly CellRange range;

        internal Font(CellRange range) { this.range = range; }

        public object Bold { set { range.ChangeFont(Convert.ToBoolean(value), null); } }

        public object Color { set { range.ChangeFont(null, CellRange.ColorIndex(value)); } }
    }

    public class Interior
    {
        private readonly CellRange range;

        internal Interior(CellRange range) { this.range = range; }

        public object Color
        {
            set
            {
                range.Style(CellUtil.FILL_FOREGROUND_COLOR, CellRange.ColorIndex(value));
                range.Style(CellUtil.FILL_PATTERN, FillPattern.SolidForeground);
            }
        }
    }
}
