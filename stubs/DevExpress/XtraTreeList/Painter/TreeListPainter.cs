// Stand-in for DevExpress XtraTreeList: TreeListPainter, draws a TreeList from its view info:
// headers, indicator, node cells with their expand buttons and images, grid lines and the empty
// area, raising the custom draw events on the way.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;

namespace DevExpress.XtraTreeList.Painter
{
    public class TreeListPainter
    {
        public TreeListPainter() : this(new ElementPainters())
        {
        }

        public TreeListPainter(ElementPainters elementPainters)
        {
            // Draw never uses these element painters in this stub; it paints every part with plain
            // GDI+ calls. DevExpress TreeListPainter draws through its element painters and the
            // current skin.
            ElementPainters = elementPainters;
        }

        public ElementPainters ElementPainters { get; }

        internal void Draw(TreeList tree, GraphicsCache cache)
        {
            TreeListViewInfo info = tree.ViewInfo;
            Graphics g = cache.Graphics;
            g.Clear(tree.BackColor);
            DrawHeaders(tree, info, cache);
            foreach (RowInfo row in info.RowsInfo.Rows)
            {
                DrawRow(tree, info, cache, row);
            }
            DrawLines(tree, info, g);
            using (Region region = new Region(info.ViewRects.EmptyRows))
            {
                CustomDrawEmptyAreaEventArgs empty = new CustomDrawEmptyAreaEventArgs(cache, info.ViewRects.EmptyRows, tree.Appearance.Empty, region);
                tree.DrawEmptyArea(empty);
                if (!empty.Handled)
                {
                    g.FillRectangle(tree.Appearance.Empty.GetBackBrush(cache), info.ViewRects.EmptyRows);
                }
            }
        }

        private static void DrawHeaders(TreeList tree, TreeListViewInfo info, GraphicsCache cache)
        {
            if (info.ViewRects.ColumnPanel.Height <= 0)
            {
                return;
            }
            Graphics g = cache.Graphics;
            g.FillRectangle(tree.Appearance.HeaderPanel.GetBackBrush(cache), info.ViewRects.ColumnPanel);
            foreach (ColumnInfo column in info.ColumnsInfo.Columns)
            {
                AppearanceObject appearance = (AppearanceObject)tree.Appearance.HeaderPanel.Clone();
                if (column.Column.AppearanceHeader.Options.UseFont)
                {
                    appearance.Font = column.Column.AppearanceHeader.Font;
                }
                appearance.TextOptions.Assign(column.Column.AppearanceHeader.TextOptions);
                column.SetAppearance(appearance);
                ControlPaint.DrawBorder3D(g, column.Bounds, Border3DStyle.RaisedInner);
                appearance.DrawString(cache, column.Caption, Rectangle.Inflate(column.Bounds, -3, -2));
            }
        }

        private static void DrawRow(TreeList tree, TreeListViewInfo info, GraphicsCache cache, RowInfo row)
        {
            Graphics g = cache.Graphics;
            TreeListNode node = row.Node;
            for (int i = 0; i < info.ColumnsInfo.Columns.Count; i++)
            {
                ColumnInfo column = info.ColumnsInfo.Columns[i];
                Rectangle cell = new Rectangle(column.Bounds.Left, row.Bounds.Top, column.Bounds.Width, row.Bounds.Height);
                AppearanceObject appearance = tree.GetCellAppearance(node, column.Column, row.Index);
                if (i == 0)
                {
                    int indent = tree.GetIndent(node);
                    g.FillRectangle(tree.Appearance.Row.GetBackBrush(cache), cell.Left, cell.Top, indent, cell.Height);
                    if (node.HasChildren)
                    {
                        // The expand button is a fixed 9x9 gray box with a black plus or minus. In
                        // DevExpress, expand buttons follow the look and feel.
                        Rectangle button = new Rectangle(cell.Left + indent - 14, cell.Top + (cell.Height - 9) / 2, 9, 9);
                        g.DrawRectangle(Pens.Gray, button);
                        g.DrawLine(Pens.Black, button.Left + 2, button.Top + 4, button.Right - 2, button.Top + 4);
                        if (!node.Expanded)
                        {
                            g.DrawLine(Pens.Black, button.Left + 4, button.Top + 2, button.Left + 4, button.Bottom - 2);
                        }
                    }
                    cell = new Rectangle(cell.Left + indent, cell.Top, cell.Width - indent, cell.Height);
                    ImageList images = tree.SelectImageList as ImageList;
                    int imageIndex = images == null ? -1 : tree.GetSelectImageIndex(node);
                    if (imageIndex >= 0 && imageIndex < images.Images.Count)
                    {
                        g.FillRectangle(appearance.GetBackBrush(cache), cell.Left, cell.Top, images.ImageSize.Width + 2, cell.Height);
                        g.DrawImage(images.Images[imageIndex], cell.Left + 1, cell.Top + (cell.Height - images.ImageSize.Height) / 2);
                        cell = new Rectangle(cell.Left + images.ImageSize.Width + 2, cell.Top, cell.Width - images.ImageSize.Width - 2, cell.Height);
                    }
                }
                CustomDrawNodeCellEventArgs args = new CustomDrawNodeCellEventArgs(cache, cell, appearance, node, column.Column, node.GetDisplayText(column.Column));
                tree.RaiseCustomDrawNodeCell(args);
                if (!args.Handled)
                {
                    g.FillRectangle(appearance.GetBackBrush(cache), cell);
                    appearance.DrawString(cache, args.CellText, Rectangle.Inflate(cell, -2, 0));
                }
                if (node == tree.FocusedNode && column.Column == tree.FocusedColumn && tree.OptionsView.ShowFocusedFrame)
                {
                    ControlPaint.DrawFocusRectangle(g, cell);
                }
            }
            if (tree.IndicatorWidth > 0)
            {
                IndicatorObjectInfoArgs indicator = new IndicatorObjectInfoArgs();
                indicator.Bounds = new Rectangle(info.ViewRects.IndicatorBounds.Left, row.Bounds.Top, tree.IndicatorWidth, row.Bounds.Height);
                indicator.Cache = cache;
                CustomDrawNodeIndicatorEventArgs args = new CustomDrawNodeIndicatorEventArgs(cache, indicator, (AppearanceObject)tree.Appearance.HeaderPanel.Clone(), node);
                args.ImageIndex = node == tree.FocusedNode ? 0 : -1;
                tree.RaiseCustomDrawNodeIndicator(args);
                if (!args.Handled)
                {
                    g.FillRectangle(args.Appearance.GetBackBrush(cache), indicator.Bounds);
                    ControlPaint.DrawBorder3D(g, indicator.Bounds, Border3DStyle.RaisedInner);
                    // The focused row gets a text arrow glyph here, where DevExpress draws an
                    // indicator image.
                    string text = indicator.DisplayText ?? (args.ImageIndex >= 0 ? "\u25BA" : string.Empty);
                    args.Appearance.DrawString(cache, text, Rectangle.Inflate(indicator.Bounds, -2, 0));
                }
            }
        }

        private static void DrawLines(TreeList tree, TreeListViewInfo info, Graphics g)
        {
            using (Pen horz = new Pen(tree.Appearance.HorzLine.BackColor))
            using (Pen vert = new Pen(tree.Appearance.VertLine.BackColor))
            {
                foreach (RowInfo row in info.RowsInfo.Rows)
                {
                    if (tree.OptionsView.ShowHorzLines)
                    {
                        g.DrawLine(horz, row.Bounds.Left, row.Bounds.Bottom, row.Bounds.Right, row.Bounds.Bottom);
                    }
                }
                if (tree.OptionsView.ShowVertLines)
                {
                    foreach (ColumnInfo column in info.ColumnsInfo.Columns)
                    {
                        g.DrawLine(vert, column.Bounds.Right - 1, info.ViewRects.Rows.Top, column.Bounds.Right - 1, info.ViewRects.Rows.Bottom);
                    }
                }
            }
        }
    }
}
