// Stand-in for DevExpress XtraGrid: GridColumnInfoArgs, the header of one column laid out, and
// the list of them.
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Drawing
{
    public class GridColumnInfoArgs : HeaderObjectInfoArgs
    {
        public GridColumnInfoArgs(GridColumn column, int cellIndex, Rectangle bounds)
        {
            Column = column;
            CellIndex = cellIndex;
            Bounds = bounds;
            Caption = column?.Caption;
        }

        public GridColumn Column { get; }

        /// <summary>The place of the column among the data cells of a row; -1 for a header that is not a data column.</summary>
        public int CellIndex { get; }

        /// <summary>The column header data itself (painters read Info.Column and Info.CellIndex).</summary>
        public GridColumnInfoArgs Info { get { return this; } }
    }

    public class GridColumnsInfo : List<GridColumnInfoArgs>
    {
        public int ColumnsCount { get { return Count; } }

        public GridColumnInfoArgs LastColumnInfo { get { return Count > 0 ? this[Count - 1] : null; } }

        public GridColumnInfoArgs Find(GridColumn column)
        {
            return Find(info => info.Column == column);
        }

        internal GridColumnInfoArgs FindAt(int x)
        {
            return Find(info => x >= info.Bounds.Left && x < info.Bounds.Right);
        }
    }
}
