// Stand-in for Microsoft.Office.Interop.Excel (the Excel host, not available here).
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Excel
{
    public class Worksheet
    {
        private readonly Dictionary<string, Range> ranges = new Dictionary<string, Range>();

        /// <summary>All the cells of the sheet: index them by row and column, from 1.</summary>
        public Range Cells => new Range { Worksheet = this, Row = 1, Column = 1 };

        /// <summary>The cell at a row and column, from 1, kept under its address like Range's.</summary>
        internal Range Cell(int row, int column)
        {
            string address = ColumnName(column) + row;
            if (!ranges.TryGetValue(address, out Range range))
                ranges[address] = range = new Range { Address = address, NumberFormat = "General", Worksheet = this, Row = row, Column = column };
            return range;
        }

        private static string ColumnName(int column)
        {
            string letter = ((char)('A' + (column - 1) % 26)).ToString();
            return column > 26 ? ColumnName((column - 1) / 26) + letter : letter;
        }

        /// <summary>The range between two cells, one object per address.</summary>
        public RangeIndexer Range => new RangeIndexer(this);

        public class RangeIndexer
        {
            private readonly Worksheet sheet;

            internal RangeIndexer(Worksheet sheet)
            {
                this.sheet = sheet;
            }

            public Range this[object cell1, object cell2]
            {
                get
                {
                    string address = cell2 is string ? cell1 + ":" + cell2 : (string)cell1;
                    if (!sheet.ranges.TryGetValue(address, out Range range))
                        sheet.ranges[address] = range = new Range { Address = address, NumberFormat = "General" };
                    return range;
                }
            }
        }
    }
}
