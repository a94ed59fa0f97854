// Stand-in for Microsoft.Office.Interop.Excel (the Excel host, not available here).
namespace Microsoft.Office.Interop.Excel
{
    public class Range
    {
        public string Address { get; set; }

        public string NumberFormat { get; set; }

        public Worksheet Worksheet { get; set; }

        public int Row { get; set; }

        public int Column { get; set; }

        /// <summary>What is typed in the cell: a value, or a formula starting with "=".</summary>
        public object Formula { get; set; } = "";

        /// <summary>The cell at a row and column counted from this range's top-left cell, from 1.</summary>
        public Range this[int row, int column] => Worksheet.Cell(Row + row - 1, Column + column - 1);
    }
}
