// Stand-in for DevExpress XtraGrid: GridPainter, draws a GridView from its view info: headers,
// rows with their cells and indicator, grid lines and the empty area, raising CustomDrawCell and
// CustomDrawRowIndicator as it goes. DrawRows can be overridden to draw over the rows.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid.Drawing
{
    public class GridPainter : BaseViewPainter
    {
        public GridPainter(GridView view) : base(view)
        {
            View = view;
        }

        public GridView View { get; }

        public GridElementsPainter ElementsPainter { get; } = new GridElementsPainter();

        internal void Draw(GridViewDrawArgs e)
        {
            // This stub draws no group panel, footer, group rows, auto filter row or new item row;
            // DevExpress draws each when it is enabled.
            e.Graphics.FillRectangle(View.Appearance.Empty.GetBackBrush(e.Cache), e.Bounds);
            DrawColumnHeaders(e);
            DrawRows(e);
        }

        protected virtual void DrawColumnHeaders(GridViewDrawArgs e)
        {
            GridViewInfo info = e.ViewInfo;
            if (info.ViewRects.ColumnPanel.Height <= 0)
            {
                return;
            }
            e.Graphics.FillRectangle(View.Appearance.HeaderPanel.GetBackBrush(e.Cache), info.ViewRects.ColumnPanel);
            foreach (GridColumnInfoArgs column in info.ColumnsInfo)
            {
                AppearanceObject appearance = (AppearanceObject)View.Appearance.HeaderPanel.Clone();
                if (column.Column.AppearanceHeader.Options.UseFont)
                {
                    appearance.Font = column.Column.AppearanceHeader.Font;
                }
                appearance.TextOptions.Assign(column.Column.AppearanceHeader.TextOptions);
                column.SetAppearance(appearance);
                ControlPaint.DrawBorder3D(e.Graphics, column.Bounds, Border3DStyle.RaisedInner);
                string caption = column.Column.Caption;
                if (column.Column.SortOrder != Data.ColumnSortOrder.None)
                {
                    // This stub shows the sort order as an arrow appended to the caption, where
                    // DevExpress draws a sort glyph.
                    caption += column.Column.SortOrder == Data.ColumnSortOrder.Ascending ? " \u25B2" : " \u25BC";
                }
                appearance.DrawString(e.Cache, caption, Rectangle.Inflate(column.Bounds, -3, -2));
            }
        }

        /// <summary>Draws every row shown, then the grid lines.</summary>
        protected virtual void DrawRows(GridViewDrawArgs e)
        {
            GridViewInfo info = e.ViewInfo;
            foreach (GridRowInfo row in info.RowsInfo)
            {
                DrawRow(e, row);
            }
            using (Pen horz = new Pen(View.Appearance.HorzLine.BackColor))
            using (Pen vert = new Pen(View.Appearance.VertLine.BackColor))
            {
                foreach (GridRowInfo row in info.RowsInfo)
                {
                    if (View.OptionsView.ShowHorzLines)
                    {
                        e.Graphics.DrawLine(horz, row.Bounds.Left, row.Bounds.Bottom, row.Bounds.Right, row.Bounds.Bottom);
                    }
                }
                if (View.OptionsView.ShowVertLines && info.RowsInfo.Count > 0)
                {
                    int bottom = info.RowsInfo[info.RowsInfo.Count - 1].Bounds.Bottom;
                    foreach (GridColumnInfoArgs column in info.ColumnsInfo)
                    {
                        e.Graphics.DrawLine(vert, column.Bounds.Right - 1, info.ViewRects.Rows.Top, column.Bounds.Right - 1, bottom);
                    }
                }
            }
        }

        private void DrawRow(GridViewDrawArgs e, GridRowInfo row)
        {
            bool focused = row.RowHandle == View.FocusedRowHandle;
            bool selected = View.IsRowSelected(row.RowHandle);
            foreach (GridColumnInfoArgs column in e.ViewInfo.ColumnsInfo)
            {
                Rectangle cell = new Rectangle(column.Bounds.Left, row.Bounds.Top, column.Bounds.Width, row.Bounds.Height);
                AppearanceObject appearance = new AppearanceObject();
                appearance.Assign(View.Appearance.Row);
                AppearanceMerge.Over(appearance, column.Column.AppearanceCell);
                foreach (GridFormatRule rule in View.FormatRules)
                {
                    if (rule.Applies(View, row.RowHandle, column.Column))
                    {
                        AppearanceMerge.Over(appearance, rule.Rule.Appearance);
                    }
                }
                if (focused && column.Column == View.FocusedColumn && View.OptionsSelection.EnableAppearanceFocusedCell && View.FocusRectStyle == DrawFocusRectStyle.CellFocus)
                {
                    AppearanceMerge.Over(appearance, View.Appearance.FocusedCell);
                }
                else if (focused)
                {
                    AppearanceMerge.Over(appearance, View.Appearance.FocusedRow);
                }
                else if (selected)
                {
                    AppearanceMerge.Over(appearance, View.Appearance.SelectedRow);
                }
                object value = View.GetRowCellValue(row.RowHandle, column.Column);
                RowCellCustomDrawEventArgs args = new RowCellCustomDrawEventArgs(e.Cache, cell, appearance, row.RowHandle, column.Column, value, View.GetDisplayText(row.RowHandle, column.Column, value));
                View.RaiseCustomDrawCell(args);
                if (!args.Handled)
                {
                    e.Graphics.FillRectangle(appearance.GetBackBrush(e.Cache), cell);
                    appearance.DrawString(e.Cache, args.DisplayText, Rectangle.Inflate(cell, -2, 0));
                }
            }
            if (e.ViewInfo.IndicatorWidth > 0)
            {
                IndicatorObjectInfoArgs indicator = new IndicatorObjectInfoArgs();
                indicator.Bounds = new Rectangle(e.ViewInfo.ViewRects.Bounds.Left, row.Bounds.Top, e.ViewInfo.IndicatorWidth, row.Bounds.Height);
                indicator.Cache = e.Cache;
                indicator.IsRowIndicator = true;
                indicator.ImageIndex = focused ? 0 : -1;
                AppearanceObject appearance = (AppearanceObject)View.Appearance.HeaderPanel.Clone();
                RowIndicatorCustomDrawEventArgs args = new RowIndicatorCustomDrawEventArgs(e.Cache, row.RowHandle, indicator, ElementsPainter.Indicator, appearance);
                View.RaiseCustomDrawRowIndicator(args);
                if (!args.Handled)
                {
                    ElementsPainter.Indicator.DrawObject(indicator);
                }
            }
        }
    }

    /// <summary>The painters of the elements of a grid.</summary>
    public class GridElementsPainter
    {
        /// <summary>The gap above a row kept at the top (the filter row or a new item row).</summary>
        public ObjectPainter SpecialTopRowIndent { get; } = new ObjectPainter();

        public IndicatorObjectPainter Indicator { get; } = new IndicatorObjectPainter();
    }

    public class GridViewDrawArgs
    {
        public GridViewDrawArgs(GraphicsCache cache, GridViewInfo viewInfo, Rectangle bounds)
        {
            Cache = cache;
            ViewInfo = viewInfo;
            Bounds = bounds;
        }

        public GraphicsCache Cache { get; }

        public Graphics Graphics { get { return Cache.Graphics; } }

        public GridViewInfo ViewInfo { get; }

        public Rectangle Bounds { get; }
    }
}
