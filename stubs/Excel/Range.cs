// Stand-in for the Excel host's object model (the version-neutral Excel interop that Add-in Express
// hands an add-in). The Excel host is not rebuilt: a range here is one cell of a sheet, by row and
// column from 1.
namespace Excel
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

        /// <summary>What is typed in the cell: a value, or a formula starting with "=".</summary>
        public object Formula
        {
            get => Worksheet.Formulas.TryGetValue((Row, Column), out var formula) ? formula : "";
            set => Worksheet.Formulas[(Row, Column)] = value;
        }
    }
}
