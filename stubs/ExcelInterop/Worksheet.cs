// Stand-in for Microsoft.Office.Interop.Excel (the Excel host, not available here): a sheet of an
// NPOI workbook.
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace Microsoft.Office.Interop.Excel
{
    public class Worksheet
    {
        internal Worksheet(_Workbook workbook, ISheet sheet)
        {
            Workbook = workbook;
            Sheet = sheet;
        }

        internal _Workbook Workbook { get; }

        internal ISheet Sheet { get; }

        /// <summary>All the cells of the sheet: index them by row and column, from 1.</summary>
        public Range Cells => new Range(this, 1, 1);

        /// <summary>The range named by its top-left cell ("A1"); the callers give no second cell (Type.Missing).</summary>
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
                    var reference = new CellReference((string)cell1);
                    return new Range(sheet, reference.Row + 1, reference.Col + 1);
                }
            }
        }
    }
}
