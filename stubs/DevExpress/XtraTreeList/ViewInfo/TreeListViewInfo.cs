// Stand-in for DevExpress XtraTreeList: TreeListViewInfo, where each part of a TreeList lies:
// the column headers, the rows shown, the indicator and the empty area below the rows. It is
// worked out before each paint and answers hit tests.
using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Utils.Drawing;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.ViewInfo
{
    public class TreeListViewInfo
    {
        public TreeListViewInfo(TreeList treeList)
        {
            TreeList = treeList;
        }

        public TreeList TreeList { get; }

        public ColumnsInfo ColumnsInfo { get; } = new ColumnsInfo();

        public RowsInfo RowsInfo { get; } = new RowsInfo();

        public ViewRects ViewRects { get; } = new ViewRects();

        public Rectangle EmptyArea { get; private set; }

        public TreeListAppearanceCollection PaintAppearance { get { return TreeList.Appearance; } }

        public GraphicsInfo GInfo { get; } = new GraphicsInfo();

        /// <summary>Lays out the headers and the rows shown from TopVisibleNodeIndex down.</summary>
        public void Calc()
        {
            Rectangle client = TreeList.ClientRectangle;
            foreach (System.Windows.Forms.Control child in TreeList.Controls)
            {
                if (child is System.Windows.Forms.VScrollBar && child.Visible)
                {
                    client.Width -= child.Width;
                }
            }
            ViewRects.ClipRectangle = client;
            int indicator = TreeList.IndicatorWidth;
            int header = TreeList.HeaderHeight;
            List<TreeListColumn> visible = TreeList.VisibleColumns;
            int total = 0;
            foreach (TreeListColumn column in visible)
            {
                total += column.Width;
            }
            int available = Math.Max(0, client.Width - indicator);
            ColumnsInfo.Columns.Clear();
            int x = client.Left + indicator;
            for (int i = 0; i < visible.Count; i++)
            {
                int width = visible[i].Width;
                if (TreeList.OptionsView.AutoWidth && total > 0)
                {
                    width = i == visible.Count - 1 ? client.Left + indicator + available - x : visible[i].Width * available / total;
                }
                ColumnInfo info = new ColumnInfo(visible[i]);
                info.Bounds = new Rectangle(x, client.Top, Math.Max(width, 0), header);
                info.Caption = visible[i].GetCaption();
                ColumnsInfo.Columns.Add(info);
                x += width;
            }
            ViewRects.ColumnPanel = new Rectangle(client.Left, client.Top, client.Width, header);
            ViewRects.EmptyBehindColumn = new Rectangle(x, client.Top, Math.Max(0, client.Right - x), header);
            ViewRects.IndicatorBounds = new Rectangle(client.Left, client.Top + header, indicator, client.Height - header);
            int rowHeight = TreeList.RowHeightOrMin;
            int y = client.Top + header;
            RowsInfo.Rows.Clear();
            List<TreeListNode> shown = TreeList.GetShownNodes();
            int lastTop = Math.Max(0, shown.Count - Math.Max(1, (client.Height - header) / (rowHeight + 1)));
            if (TreeList.TopVisibleNodeIndex > lastTop)
            {
                TreeList.TopVisibleNodeIndex = lastTop;
            }
            for (int i = TreeList.TopVisibleNodeIndex; i < shown.Count && y < client.Bottom; i++)
            {
                RowsInfo.Rows.Add(new RowInfo(shown[i], i, new Rectangle(client.Left + indicator, y, Math.Max(0, x - client.Left - indicator), rowHeight)));
                y += rowHeight + (TreeList.OptionsView.ShowHorzLines ? 1 : 0);
            }
            ViewRects.Rows = new Rectangle(client.Left, client.Top + header, client.Width, Math.Max(0, y - client.Top - header));
            ViewRects.EmptyRows = new Rectangle(client.Left, y, client.Width, Math.Max(0, client.Bottom - y));
            EmptyArea = ViewRects.EmptyRows;
        }

        public TreeListHitInfo CalcHitInfo(Point point)
        {
            Calc();
            TreeListHitInfo hit = new TreeListHitInfo(point);
            foreach (ColumnInfo column in ColumnsInfo.Columns)
            {
                if (point.X >= column.Bounds.Left && point.X < column.Bounds.Right)
                {
                    hit.Column = column.Column;
                }
            }
            if (ViewRects.ColumnPanel.Contains(point))
            {
                hit.HitInfoType = hit.Column != null ? HitInfoType.Column : HitInfoType.BehindColumn;
                return hit;
            }
            foreach (RowInfo row in RowsInfo.Rows)
            {
                if (point.Y >= row.Bounds.Top && point.Y < row.Bounds.Bottom)
                {
                    hit.Node = row.Node;
                    hit.RowInfo = row;
                    if (point.X < row.Bounds.Left)
                    {
                        hit.HitInfoType = HitInfoType.RowIndicator;
                    }
                    else if (hit.Column == null)
                    {
                        hit.HitInfoType = HitInfoType.Row;
                    }
                    else if (ColumnsInfo.Columns.Count > 0 && hit.Column == ColumnsInfo.Columns[0].Column && point.X < ColumnsInfo.Columns[0].Bounds.Left + TreeList.GetIndent(row.Node))
                    {
                        int buttonRight = ColumnsInfo.Columns[0].Bounds.Left + TreeList.GetIndent(row.Node);
                        // The expand button is taken as the 18 pixels left of the node's indent,
                        // whereas DevExpress hit-tests the bounds of the button it actually draws.
                        hit.HitInfoType = row.Node.HasChildren && point.X >= buttonRight - 18 ? HitInfoType.Button : HitInfoType.Row;
                    }
                    else
                    {
                        hit.HitInfoType = HitInfoType.Cell;
                    }
                    return hit;
                }
            }
            hit.Column = null;
            hit.HitInfoType = HitInfoType.Empty;
            return hit;
        }
    }

    /// <summary>The bounds of the parts of a TreeList.</summary>
    public class ViewRects
    {
        public Rectangle ClipRectangle { get; internal set; }

        public Rectangle ColumnPanel { get; internal set; }

        public Rectangle EmptyBehindColumn { get; internal set; }

        public Rectangle IndicatorBounds { get; internal set; }

        public Rectangle Rows { get; internal set; }

        public Rectangle EmptyRows { get; internal set; }
    }

    /// <summary>The column headers laid out.</summary>
    public class ColumnsInfo
    {
        public List<ColumnInfo> Columns { get; } = new List<ColumnInfo>();

        public int ColumnsCount { get { return Columns.Count; } }

        public ColumnInfo LastColumnInfo { get { return Columns.Count > 0 ? Columns[Columns.Count - 1] : null; } }

        public ColumnInfo this[TreeListColumn column]
        {
            get { return Columns.Find(info => info.Column == column); }
        }
    }

    /// <summary>The header of one column.</summary>
    public class ColumnInfo : HeaderObjectInfoArgs
    {
        public ColumnInfo(TreeListColumn column)
        {
            Column = column;
        }

        public TreeListColumn Column { get; }
    }

    /// <summary>The rows shown.</summary>
    public class RowsInfo
    {
        public List<RowInfo> Rows { get; } = new List<RowInfo>();

        public RowInfo this[TreeListNode node]
        {
            get { return Rows.Find(row => row.Node == node); }
        }
    }

    /// <summary>One row shown: its node, its place among the shown nodes and its bounds.</summary>
    public class RowInfo
    {
        public RowInfo(TreeListNode node, int index, Rectangle bounds)
        {
            Node = node;
            Index = index;
            Bounds = bounds;
        }

        public TreeListNode Node { get; }

        public int Index { get; }

        public Rectangle Bounds { get; }
    }
}
