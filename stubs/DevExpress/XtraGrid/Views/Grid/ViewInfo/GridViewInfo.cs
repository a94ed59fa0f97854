// Stand-in for DevExpress XtraGrid: GridViewInfo, where each part of a GridView lies: the column
// headers, the rows shown from TopRowIndex down, the indicator and the empty area below. It is
// worked out before each paint and answers hit tests.
using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid.Drawing;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridViewInfo : BaseViewInfo
    {
        public GridViewInfo(GridView gridView) : base(gridView)
        {
            View = gridView;
        }

        public GridView View { get; }

        public GridPainter Painter { get { return (GridPainter)View.Painter; } }

        public GridViewRects ViewRects { get; } = new GridViewRects();

        public GridColumnsInfo ColumnsInfo { get; } = new GridColumnsInfo();

        public List<GridRowInfo> RowsInfo { get; } = new List<GridRowInfo>();

        public int MinRowHeight { get { return (View.GridControl?.Font.Height ?? 13) + 6; } }

        protected NewItemRowPosition NewItemRow { get { return View.OptionsView.NewItemRowPosition; } }

        internal int RowHeight { get { return View.RowHeight > MinRowHeight ? View.RowHeight : MinRowHeight; } }

        internal int HeaderHeight
        {
            get
            {
                if (!View.OptionsView.ShowColumnHeaders)
                {
                    return 0;
                }
                return Math.Max(View.ColumnPanelRowHeight, CalcMinColumnRowHeight((View.GridControl?.Font.Height ?? 13) + 8));
            }
        }

        internal int IndicatorWidth { get { return !View.OptionsView.ShowIndicator ? 0 : View.IndicatorWidth > 0 ? View.IndicatorWidth : 24; } }

        /// <summary>Lays out the view in the bounds.</summary>
        public virtual void CalcRects(Rectangle bounds, bool partital)
        {
            Calc(bounds);
        }

        /// <summary>The space below a row before the next one.</summary>
        protected virtual int GetRowSeparatorHeight(int rowHandle, bool isGroupRow)
        {
            return View.RowSeparatorHeight + (View.OptionsView.ShowHorzLines ? 1 : 0);
        }

        protected virtual int CalcMinColumnRowHeight(int headerHeight)
        {
            return headerHeight;
        }

        public GridCellInfo GetGridCellInfo(GridHitInfo hitInfo)
        {
            return hitInfo.InRowCell ? new GridCellInfo(hitInfo.RowHandle, hitInfo.Column) : null;
        }

        internal int VisibleRowCount(Rectangle bounds)
        {
            return Math.Max(1, (bounds.Height - HeaderHeight) / (RowHeight + 1));
        }

        internal void Calc(Rectangle bounds)
        {
            ViewRects.Bounds = bounds;
            int indicator = IndicatorWidth;
            int header = HeaderHeight;
            GridColumnReadOnlyCollection visible = View.VisibleColumns;
            int total = 0;
            foreach (GridColumn column in visible)
            {
                total += column.Width;
            }
            int available = Math.Max(0, bounds.Width - indicator);
            ColumnsInfo.Clear();
            int x = bounds.Left + indicator;
            for (int i = 0; i < visible.Count; i++)
            {
                int width = visible[i].Width;
                if (View.OptionsView.ColumnAutoWidth && total > 0)
                {
                    width = i == visible.Count - 1 ? bounds.Left + indicator + available - x : visible[i].Width * available / total;
                }
                ColumnsInfo.Add(new GridColumnInfoArgs(visible[i], i, new Rectangle(x, bounds.Top, Math.Max(0, width), header)));
                x += width;
            }
            ViewRects.ColumnPanel = new Rectangle(bounds.Left, bounds.Top, bounds.Width, header);
            ViewRects.ColumnPanelLeft = bounds.Left + indicator;
            ViewRects.IndicatorWidth = indicator;
            RowsInfo.Clear();
            int y = bounds.Top + header;
            int lastTop = Math.Max(0, View.RowCount - VisibleRowCount(bounds));
            if (View.TopRowIndex > lastTop)
            {
                View.TopRowIndex = lastTop;
            }
            for (int handle = View.TopRowIndex; handle < View.RowCount && y < bounds.Bottom; handle++)
            {
                RowsInfo.Add(new GridRowInfo(this, handle, new Rectangle(bounds.Left + indicator, y, Math.Max(0, x - bounds.Left - indicator), RowHeight)));
                y += RowHeight + GetRowSeparatorHeight(handle, false);
            }
            ViewRects.Rows = new Rectangle(bounds.Left, bounds.Top + header, bounds.Width, Math.Max(0, bounds.Bottom - bounds.Top - header));
            ViewRects.EmptyRows = new Rectangle(bounds.Left, y, bounds.Width, Math.Max(0, bounds.Bottom - y));
        }

        internal bool GetCellBounds(int rowHandle, GridColumn column, out Rectangle bounds)
        {
            bounds = Rectangle.Empty;
            GridRowInfo row = RowsInfo.Find(r => r.RowHandle == rowHandle);
            GridColumnInfoArgs info = ColumnsInfo.Find(column);
            if (row == null || info == null)
            {
                return false;
            }
            bounds = new Rectangle(info.Bounds.Left, row.Bounds.Top, info.Bounds.Width, row.Bounds.Height);
            return true;
        }

        internal GridHitInfo CalcHitInfo(Point point)
        {
            GridHitInfo hit = new GridHitInfo(point);
            GridColumnInfoArgs column = ColumnsInfo.FindAt(point.X);
            hit.Column = column?.Column;
            if (ViewRects.ColumnPanel.Contains(point))
            {
                hit.HitTest = column != null ? GridHitTest.Column : GridHitTest.ColumnPanel;
                return hit;
            }
            foreach (GridRowInfo row in RowsInfo)
            {
                if (point.Y >= row.Bounds.Top && point.Y < row.Bounds.Bottom)
                {
                    hit.RowInfo = row;
                    hit.RowHandle = row.RowHandle;
                    hit.HitTest = point.X < ViewRects.ColumnPanelLeft ? GridHitTest.RowIndicator : column != null ? GridHitTest.RowCell : GridHitTest.Row;
                    return hit;
                }
            }
            hit.Column = null;
            hit.HitTest = ViewRects.Rows.Contains(point) ? GridHitTest.EmptyRow : GridHitTest.None;
            return hit;
        }
    }

    /// <summary>The bounds of the parts of a GridView.</summary>
    public class GridViewRects
    {
        public Rectangle Bounds { get; internal set; }

        public Rectangle ColumnPanel { get; internal set; }

        public int ColumnPanelLeft { get; internal set; }

        public int IndicatorWidth { get; internal set; }

        public Rectangle Rows { get; internal set; }

        public Rectangle EmptyRows { get; internal set; }
    }

    /// <summary>One row shown: its handle and its bounds.</summary>
    public class GridRowInfo
    {
        public GridRowInfo(GridViewInfo viewInfo, int rowHandle, Rectangle bounds)
        {
            ViewInfo = viewInfo;
            RowHandle = rowHandle;
            Bounds = bounds;
        }

        public GridViewInfo ViewInfo { get; }

        public int RowHandle { get; }

        public Rectangle Bounds { get; }
    }

    /// <summary>One cell under the mouse.</summary>
    public class GridCellInfo
    {
        public GridCellInfo(int rowHandle, GridColumn column)
        {
            RowHandle = rowHandle;
            Column = column;
        }

        public int RowHandle { get; }

        public GridColumn Column { get; }

        /// <summary>The view info of the cell's editor; the grid stand-in draws cells as text and keeps none.</summary>
        public BaseEditViewInfo ViewInfo { get { return null; } }
    }
}
