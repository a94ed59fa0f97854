// Stand-in for Microsoft.Office.Interop.Excel (the Excel host, not available here): a cell of a
// sheet, read from and written to its NPOI cell.
using System;
using System.Globalization;
using NPOI.SS.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    public class Range
    {
        internal Range(Worksheet worksheet, int row, int column)
        {
            Worksheet = worksheet;
            Row = row;
            Column = column;
        }

        public Worksheet Worksheet { get; }

        public int Row { get; }

        public int Column { get; }

        /// <summary>The cell at a row and column counted from this range's top-left cell, from 1.</summary>
        public Range this[int row, int column] => new Range(Worksheet, Row + row - 1, Column + column - 1);

        private ICell Cell => Worksheet.Sheet.GetRow(Row - 1)?.GetCell(Column - 1);

        private ICell CreateCell()
        {
            var row = Worksheet.Sheet.GetRow(Row - 1) ?? Worksheet.Sheet.CreateRow(Row - 1);
            return row.GetCell(Column - 1) ?? row.CreateCell(Column - 1);
        }

        /// <summary>What is typed in the cell: a formula starting with "=", else its constant as text ("" when empty).</summary>
        public object Formula
        {
            get
            {
                var cell = Cell;
                switch (cell?.CellType)
                {
                    case CellType.Formula: return "=" + cell.CellFormula;
                    case CellType.Numeric: return cell.NumericCellValue.ToString(CultureInfo.InvariantCulture);
                    case CellType.Boolean: return cell.BooleanCellValue ? "TRUE" : "FALSE";
                    case CellType.String: return cell.StringCellValue;
                    default: return "";
                }
            }
            set
            {
                var text = Convert.ToString(value, CultureInfo.InvariantCulture);
                var cell = CreateCell();
                if (string.IsNullOrEmpty(text))
                    cell.SetBlank();
                else if (text.StartsWith("=") && text.Length > 1)
                    cell.SetCellFormula(text.Substring(1));
                else if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var number))
                    cell.SetCellValue(number);
                else
                    cell.SetCellValue(text);
                Worksheet.Workbook.Saved = false;
                Worksheet.Workbook.Application.OnSheetChange(this);
            }
        }

        /// <summary>Setting it gives the cell a copy of its style with that format, which the workbook then holds.</summary>
        public string NumberFormat
        {
            get => (Cell?.CellStyle ?? Worksheet.Workbook.Book.GetCellStyleAt(0)).GetDataFormatString() ?? "General";
            set
            {
                var book = Worksheet.Workbook.Book;
                var cell = CreateCell();
                var style = book.CreateCellStyle();
                style.CloneStyleFrom(cell.CellStyle);
                style.DataFormat = book.CreateDataFormat().GetFormat(value);
                cell.CellStyle = style;
                Worksheet.Workbook.Saved = false;
            }
        }
    }
}
