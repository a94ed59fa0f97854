// Stand-in for SpreadsheetGear: a rectangle of cells of an NPOI sheet. Values, formulas and
// formats are read from (and written to) the top-left cell.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace SpreadsheetGear
{
    class Range : IRange
    {
        readonly Worksheet worksheet;

        public Range(Worksheet worksheet, int row, int column, int rowCount, int columnCount)
        {
            this.worksheet = worksheet;
            Row = row;
            Column = column;
            RowCount = rowCount;
            ColumnCount = columnCount;
        }

        public IRange this[int row, int column] => new Range(worksheet, Row + row, Column + column, 1, 1);

        public IRange this[int row1, int column1, int row2, int column2] =>
            new Range(worksheet, Row + row1, Column + column1, row2 - row1 + 1, column2 - column1 + 1);

        public IRange Cells => this;

        /// <summary>
        /// Rows and Columns return this same range, so enumerating them yields single cells rather
        /// than the whole rows or columns SpreadsheetGear yields.
        /// </summary>
        public IRange Rows => this;

        public IRange Columns => this;

        public IRange EntireRow => new Range(worksheet, Row, 0, RowCount, worksheet.MaxColumns);

        public IRange EntireColumn => new Range(worksheet, 0, Column, worksheet.MaxRows, ColumnCount);

        public IRange EntireMergeArea
        {
            get
            {
                var area = MergedArea;
                return area == null ? this[0, 0] : new Range(worksheet, area.FirstRow, area.FirstColumn, area.LastRow - area.FirstRow + 1, area.LastColumn - area.FirstColumn + 1);
            }
        }

        public IWorksheet Worksheet => worksheet;

        public int Row { get; }

        public int Column { get; }

        public int RowCount { get; }

        public int ColumnCount { get; }

        ISheet Sheet => worksheet.Sheet;

        ICell Cell => Sheet.GetRow(Row)?.GetCell(Column);

        ICell CreateCell()
        {
            var row = Sheet.GetRow(Row) ?? Sheet.CreateRow(Row);
            return row.GetCell(Column) ?? row.CreateCell(Column);
        }

        ICellStyle Style => Cell?.CellStyle ?? worksheet.Workbook.Book.GetCellStyleAt(0);

        CellRangeAddress MergedArea => Sheet.MergedRegions.FirstOrDefault(r => r.IsInRange(Row, Column));

        /// <summary>
        /// Only the top-left cell is read or written, whereas SpreadsheetGear gets and sets an
        /// object[,] for a range of several cells.
        /// </summary>
        public object Value
        {
            get
            {
                var cell = Cell;
                if (cell == null)
                    return null;
                switch (cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType)
                {
                    case CellType.Numeric: return cell.NumericCellValue;
                    case CellType.String: return cell.StringCellValue;
                    case CellType.Boolean: return cell.BooleanCellValue;
                    default: return null;
                }
            }
            set
            {
                var cell = CreateCell();
                switch (value)
                {
                    case null: cell.SetBlank(); break;
                    case string s: cell.SetCellValue(s); break;
                    case bool b: cell.SetCellValue(b); break;
                    case DateTime d: cell.SetCellValue(d); break;
                    default: cell.SetCellValue(Convert.ToDouble(value, CultureInfo.InvariantCulture)); break;
                }
            }
        }

        public string Text
        {
            get
            {
                var cell = Cell;
                if (cell == null)
                    return string.Empty;
                var formatter = new DataFormatter(CultureInfo.CurrentCulture);
                try
                {
                    return formatter.FormatCellValue(cell, worksheet.Workbook.Book.GetCreationHelper().CreateFormulaEvaluator());
                }
                catch (Exception)
                {
                    return Convert.ToString(Value, CultureInfo.CurrentCulture) ?? string.Empty;
                }
            }
        }

        /// <summary>"=..." for a formula, else the constant as text; setting "=..." writes a formula, else a number or a text.</summary>
        public string Formula
        {
            get
            {
                var cell = Cell;
                if (cell != null && cell.CellType == CellType.Formula)
                    return "=" + cell.CellFormula;
                return Value is double d ? d.ToString("R", CultureInfo.InvariantCulture) : Value is bool b ? (b ? "TRUE" : "FALSE") : (string)Value ?? string.Empty;
            }
            set
            {
                var cell = CreateCell();
                if (string.IsNullOrEmpty(value))
                    cell.SetBlank();
                else if (value.StartsWith("=") && value.Length > 1)
                    cell.SetCellFormula(value.Substring(1));
                else if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out var number))
                    cell.SetCellValue(number);
                else
                    cell.SetCellValue(value);
            }
        }

        public IComment Comment
        {
            get
            {
                var comment = Cell?.CellComment;
                return comment == null ? null : new Comment(worksheet, comment);
            }
        }

        public bool MergeCells => MergedArea != null;

        public double Width => Enumerable.Range(Column, ColumnCount).Sum(c => worksheet.WindowInfo.ColumnWidth(c));

        public double Height => Enumerable.Range(Row, RowCount).Sum(r => worksheet.WindowInfo.RowHeight(r));

        /// <summary>Setting it gives each existing cell of the range a copy of its style with the new data format.</summary>
        public string NumberFormat
        {
            get => Style.GetDataFormatString() ?? "General";
            // Only cells that already exist get the new format, and empty cells stay as they were,
            // whereas SpreadsheetGear formats every cell of the range.
            set
            {
                var book = worksheet.Workbook.Book;
                var format = book.CreateDataFormat().GetFormat(value);
                var changed = new Dictionary<short, ICellStyle>();
                foreach (var cell in ExistingCells())
                {
                    if (!changed.TryGetValue(cell.CellStyle.Index, out var style))
                    {
                        style = book.CreateCellStyle();
                        style.CloneStyleFrom(cell.CellStyle);
                        style.DataFormat = format;
                        changed[cell.CellStyle.Index] = style;
                    }
                    cell.CellStyle = style;
                }
            }
        }

        public NumberFormatType NumberFormatType
        {
            get
            {
                var format = NumberFormat;
                if (format == "General")
                    return NumberFormatType.General;
                if (format == "@")
                    return NumberFormatType.Text;
                if (DateUtil.IsADateFormat(Style.DataFormat, format))
                {
                    var lower = format.ToLowerInvariant();
                    var hasDate = lower.IndexOfAny(new[] { 'd', 'y' }) >= 0;
                    var hasTime = lower.IndexOfAny(new[] { 'h', 's' }) >= 0;
                    return hasDate && hasTime ? NumberFormatType.DateTime : hasTime ? NumberFormatType.Time : NumberFormatType.Date;
                }
                if (format.Contains("%"))
                    return NumberFormatType.Percent;
                return format.Contains("$") || format.Contains("€") ? NumberFormatType.Currency : NumberFormatType.Number;
            }
        }

        public bool WrapText => Style.WrapText;

        /// <summary>Setting it gives each existing cell of the range a copy of its style with the new value.</summary>
        public bool ShrinkToFit
        {
            get => Style.ShrinkToFit;
            set
            {
                var book = worksheet.Workbook.Book;
                var changed = new Dictionary<short, ICellStyle>();
                foreach (var cell in ExistingCells())
                {
                    if (!changed.TryGetValue(cell.CellStyle.Index, out var style))
                    {
                        style = book.CreateCellStyle();
                        style.CloneStyleFrom(cell.CellStyle);
                        style.ShrinkToFit = value;
                        changed[cell.CellStyle.Index] = style;
                    }
                    cell.CellStyle = style;
                }
            }
        }

        public HAlign HorizontalAlignment
        {
            get
            {
                switch (Style.Alignment)
                {
                    case NPOI.SS.UserModel.HorizontalAlignment.Left: return HAlign.Left;
                    case NPOI.SS.UserModel.HorizontalAlignment.Center: return HAlign.Center;
                    case NPOI.SS.UserModel.HorizontalAlignment.Right: return HAlign.Right;
                    case NPOI.SS.UserModel.HorizontalAlignment.Fill: return HAlign.Fill;
                    case NPOI.SS.UserModel.HorizontalAlignment.Justify: return HAlign.Justify;
                    case NPOI.SS.UserModel.HorizontalAlignment.CenterSelection: return HAlign.CenterAcrossSelection;
                    case NPOI.SS.UserModel.HorizontalAlignment.Distributed: return HAlign.Distributed;
                    default: return HAlign.General;
                }
            }
        }

        public VAlign VerticalAlignment
        {
            get
            {
                switch (Style.VerticalAlignment)
                {
                    case NPOI.SS.UserModel.VerticalAlignment.Top: return VAlign.Top;
                    case NPOI.SS.UserModel.VerticalAlignment.Center: return VAlign.Center;
                    case NPOI.SS.UserModel.VerticalAlignment.Justify: return VAlign.Justify;
                    case NPOI.SS.UserModel.VerticalAlignment.Distributed: return VAlign.Distributed;
                    default: return VAlign.Bottom;
                }
            }
        }

        public Font Font => new Font(worksheet.Workbook.Book, Style.GetFont(worksheet.Workbook.Book));

        public Borders Borders => new Borders(Style);

        public Interior Interior => new Interior(Style);

        /// <summary>A manual break above the range's first row.</summary>
        public PageBreak PageBreak
        {
            get => Row > 0 && Sheet.IsRowBroken(Row - 1) ? PageBreak.Manual : PageBreak.None;
            set
            {
                if (Row == 0)
                    return;
                if (value == PageBreak.Manual)
                    Sheet.SetRowBreak(Row - 1);
                else
                    Sheet.RemoveRowBreak(Row - 1);
            }
        }

        /// <summary>Makes the top-left cell the sheet's active cell.</summary>
        public void Activate()
        {
            Sheet.ActiveCell = new CellAddress(Row, Column);
        }

        public IComment AddComment(string text)
        {
            var book = worksheet.Workbook.Book;
            var drawing = Sheet.DrawingPatriarch ?? Sheet.CreateDrawingPatriarch();
            var anchor = book.GetCreationHelper().CreateClientAnchor();
            anchor.Col1 = Column + 1;
            anchor.Row1 = Row;
            anchor.Col2 = Column + 3;
            anchor.Row2 = Row + 3;
            var comment = drawing.CreateCellComment(anchor);
            comment.String = book.GetCreationHelper().CreateRichTextString(text);
            CreateCell().CellComment = comment;
            return new Comment(worksheet, comment);
        }

        public void ClearComments()
        {
            foreach (var cell in ExistingCells().Where(c => c.CellComment != null))
                cell.RemoveCellComment();
        }

        /// <summary>ColumnWidths copies the widths of the range's columns; All copies its cells (values,
        /// formulas, styles), row heights and merged areas to the same place relative to the destination.</summary>
        public void Copy(IRange destination, PasteType pasteType, PasteOperation pasteOperation, bool skipBlanks, bool transpose)
        {
            // The pasteOperation and transpose arguments are ignored here, whereas SpreadsheetGear
            // swaps rows and columns when transpose is true.
            var target = (Range)destination;
            var targetSheet = target.Sheet;
            if (pasteType == PasteType.ColumnWidths)
            {
                for (var c = 0; c < ColumnCount && Column + c < worksheet.MaxColumns; c++)
                    targetSheet.SetColumnWidth(target.Column + c, Sheet.GetColumnWidth(Column + c));
                return;
            }
            var targetBook = target.worksheet.Workbook.Book;
            var sameBook = targetBook == worksheet.Workbook.Book;
            var styles = new Dictionary<short, ICellStyle>();
            foreach (var cell in ExistingCells())
            {
                if (skipBlanks && cell.CellType == CellType.Blank)
                    continue;
                var rowNumber = target.Row + cell.RowIndex - Row;
                var targetRow = targetSheet.GetRow(rowNumber) ?? targetSheet.CreateRow(rowNumber);
                targetRow.Height = cell.Row.Height;
                var copy = targetRow.GetCell(target.Column + cell.ColumnIndex - Column) ?? targetRow.CreateCell(target.Column + cell.ColumnIndex - Column);
                if (!styles.TryGetValue(cell.CellStyle.Index, out var style))
                {
                    style = sameBook ? cell.CellStyle : targetBook.CreateCellStyle();
                    if (!sameBook)
                        style.CloneStyleFrom(cell.CellStyle);
                    styles[cell.CellStyle.Index] = style;
                }
                copy.CellStyle = style;
                switch (cell.CellType)
                {
                    case CellType.Formula: copy.SetCellFormula(cell.CellFormula); break;
                    case CellType.Numeric: copy.SetCellValue(cell.NumericCellValue); break;
                    case CellType.String: copy.SetCellValue(cell.StringCellValue); break;
                    case CellType.Boolean: copy.SetCellValue(cell.BooleanCellValue); break;
                    default: copy.SetBlank(); break;
                }
            }
            foreach (var area in Sheet.MergedRegions.Where(a => a.FirstRow >= Row && a.LastRow < Row + RowCount && a.FirstColumn >= Column && a.LastColumn < Column + ColumnCount))
                targetSheet.AddMergedRegion(new CellRangeAddress(target.Row + area.FirstRow - Row, target.Row + area.LastRow - Row, target.Column + area.FirstColumn - Column, target.Column + area.LastColumn - Column));
        }

        IEnumerable<ICell> ExistingCells()
        {
            return Sheet.Cast<IRow>().Where(r => r.RowNum >= Row && r.RowNum < Row + RowCount)
                .SelectMany(r => r.Cells).Where(c => c.ColumnIndex >= Column && c.ColumnIndex < Column + ColumnCount).ToList();
        }

        public IEnumerator GetEnumerator()
        {
            for (var r = 0; r < RowCount; r++)
                for (var c = 0; c < ColumnCount; c++)
                    yield return this[r, c];
        }
    }
}
