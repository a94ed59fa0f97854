// Stand-in for DevExpress XtraGrid: GridHitInfo, what lies under a point of a GridView.
using System.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>The parts of a grid view a point can fall on. Row, RowDetail and RowDetailIndicator have fixed numbers because code compares hit tests with them by number.</summary>
    public enum GridHitTest
    {
        None,
        Column,
        ColumnButton,
        ColumnPanel,
        ColumnEdge,
        RowIndicator,
        RowCell,
        RowEdge,
        EmptyRow,
        RowDetailEdge,
        Row = 25,
        RowDetail = 26,
        RowDetailIndicator = 27
    }

    public class GridHitInfo : BaseHitInfo
    {
        public GridHitInfo(Point hitPoint)
        {
            HitPoint = hitPoint;
        }

        public Point HitPoint { get; }

        public GridHitTest HitTest { get; internal set; }

        public GridColumn Column { get; internal set; }

        public int RowHandle { get; internal set; } = GridControl.InvalidRowHandle;

        public GridRowInfo RowInfo { get; internal set; }

        public bool InRow { get { return RowInfo != null; } }

        public bool InRowCell { get { return HitTest == GridHitTest.RowCell; } }

        public bool InColumn { get { return HitTest == GridHitTest.Column; } }

        public bool InColumnPanel { get { return HitTest == GridHitTest.Column || HitTest == GridHitTest.ColumnPanel; } }
    }
}
