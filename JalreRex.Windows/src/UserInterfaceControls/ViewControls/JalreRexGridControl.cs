/*
 * Replaces the default DevExpress grid view with a custom view whose registrator also provides a
 * custom painter and view info. The control registers that registrator and creates its default
 * view by name, so the view name string has to be identical in the control, the view and the
 * registrator. The painter draws the rows normally and then continues column backgrounds,
 * horizontal lines and vertical lines into the empty area below the last row, so the grid looks
 * filled even when it has few rows. The view info sets row separator heights, leaving out the
 * separator after the last data row.
 */
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel.Design;
using System.Security.Permissions;

namespace JalreRex.Windows.UserInterfaceControls.ViewControls
{
    #region # GridControl #

    [ToolboxItem(false)]
    public class JalreRexGridControl : GridControl
    {
        #region --- Overrides View control

        public void ColumnHabilita(bool activar)
        {
        }

        protected override BaseView CreateDefaultView()
        {
            // This name must match JalreRexGridView.ViewName and the registrator's ViewName, all
            // spelled "JalrerexGridView", or the view cannot be created.
            return this.CreateView("JalrerexGridView");
        }

        /// <summary>
        /// The custom registrator is added after the base views are registered, so CreateView can
        /// find the view by name when CreateDefaultView runs.
        /// </summary>
        protected override void RegisterAvailableViewsCore(InfoCollection collection)
        {
            base.RegisterAvailableViewsCore(collection);
            collection.Add((BaseInfoRegistrator)new JalreRexGridViewRegistrator());
        }

        #endregion
    }
    #endregion

    #region # Painter #

    internal class JalreRexGridPainter : DevExpress.XtraGrid.Views.Grid.Drawing.GridPainter
    {
        DevExpress.XtraGrid.Views.Grid.GridView gridView;

        public JalreRexGridPainter(DevExpress.XtraGrid.Views.Grid.GridView view) : base(view)
        {
            gridView = view;
        }

        /// <summary>
        /// The extra lines are drawn after the base rows, so they appear on top of what the base
        /// painter drew.
        /// </summary>
        protected override void DrawRows(DevExpress.XtraGrid.Views.Grid.Drawing.GridViewDrawArgs e)
        {
            base.DrawRows(e);
            DrawEmptyAreaLines(e);
        }

        /// <summary>
        /// Nothing is drawn when the rows rectangle is empty. The background is filled first so the
        /// lines drawn after it are not painted over, and every line uses the horizontal line back
        /// color.
        /// </summary>
        protected virtual void DrawEmptyAreaLines(DevExpress.XtraGrid.Views.Grid.Drawing.GridViewDrawArgs e)
        {
            if (!e.ViewInfo.ViewRects.Rows.IsEmpty)
            {
                using (Pen pen = new Pen(View.PaintAppearance.HorzLine.BackColor))
                {
                    PaintBackgroundColumColorEmptySpace(e);
                    PaintHorizontalLinesEmptySpace(e, pen);
                    PaintVerticalLinesEmptySpace(e, pen);
                    PaintHorizontalLines(e, pen);
                }
            }
        }

        private void PaintHorizontalLinesEmptySpace(DevExpress.XtraGrid.Views.Grid.Drawing.GridViewDrawArgs e, Pen pen)
        {
            if (View.OptionsView.ShowHorzLines)
            {
                foreach (DevExpress.XtraGrid.Views.Grid.ViewInfo.GridRowInfo rowInfo in e.ViewInfo.RowsInfo)
                {
                    // Each row's line continues from the right edge of the last column to the
                    // right edge of the rows area, one pixel above the row's bottom; rows are
                    // skipped when there are no columns because LastColumnInfo would then be
                    // unavailable.
                    int y = rowInfo.Bounds.Bottom - 1;
                    if (e.ViewInfo.ColumnsInfo.ColumnsCount > 0)
                    {
                        e.Graphics.DrawLine(pen, e.ViewInfo.ColumnsInfo.LastColumnInfo.Bounds.Right, y, e.ViewInfo.ViewRects.Rows.Right, y);
                    }
                }
            }
        }

        private void PaintBackgroundColumColorEmptySpace(DevExpress.XtraGrid.Views.Grid.Drawing.GridViewDrawArgs e)
        {
            foreach (DevExpress.XtraGrid.Drawing.GridColumnInfoArgs gridColumn in e.ViewInfo.ColumnsInfo)
            {
                // Entries without a column or with a negative CellIndex are skipped, so only cell
                // columns get their cell back color extended down through the empty rows area.
                if (gridColumn.Info.Column != null && gridColumn.Info.CellIndex > -1)
                {
                    using (Brush brush = new SolidBrush(gridColumn.Info.Column.AppearanceCell.BackColor))
                    {
                        e.Graphics.FillRectangle(brush, gridColumn.Bounds.Left, e.ViewInfo.ViewRects.EmptyRows.Top, gridColumn.Bounds.Width, e.ViewInfo.ViewRects.EmptyRows.Height);
                    }
                }
            }
        }

        private void PaintHorizontalLines(DevExpress.XtraGrid.Views.Grid.Drawing.GridViewDrawArgs e, Pen pen)
        {
            if( View.OptionsView.ShowHorzLines)
            {
                PaintHorizontalLine(e, e.ViewInfo.ViewRects.EmptyRows, pen);
                
            }
        }

        /// <summary>
        /// Draws lines spaced as if empty rows continued. Example: with Top 100, Bottom 170 and row
        /// height 20, lines fall at y 119, 140 and 161, and the next value, 182, ends the loop; the
        /// step of rowHeight plus 1 allows for the one-pixel line between rows.
        /// </summary>
        private void PaintHorizontalLine(DevExpress.XtraGrid.Views.Grid.Drawing.GridViewDrawArgs e, Rectangle rectangle, Pen pen)
        {
            int leftPos = e.ViewInfo.ViewRects.ColumnPanelLeft;
            int rowHeight = GetRowHeight(e);
            int yCoord = rectangle.Top + rowHeight - 1;
            while (yCoord < rectangle.Bottom)
            {
                e.Graphics.DrawLine(pen, leftPos, yCoord, rectangle.Right, yCoord);
                yCoord += rowHeight + 1;
            }
        }

        /// <summary>
        /// A RowHeight at or below the view info's MinRowHeight, such as a negative value, is
        /// raised to MinRowHeight; for example, RowHeight -1 with MinRowHeight 18 gives 18.
        /// </summary>
        private int GetRowHeight(DevExpress.XtraGrid.Views.Grid.Drawing.GridViewDrawArgs e)
        {
            int rowHeight = gridView.RowHeight;
            if (rowHeight <= e.ViewInfo.MinRowHeight)
            {
                rowHeight = e.ViewInfo.MinRowHeight;
            }

            return (rowHeight);
        }

        /// <summary>
        /// One vertical line per column, one pixel inside its right edge, running from the top to
        /// the bottom of the empty rows area.
        /// </summary>
        private void PaintVerticalLinesEmptySpace(DevExpress.XtraGrid.Views.Grid.Drawing.GridViewDrawArgs e, Pen pen)
        {
            if (View.OptionsView.ShowVertLines)
            {
                foreach (DevExpress.XtraGrid.Drawing.GridColumnInfoArgs gridColumn in e.ViewInfo.ColumnsInfo)
                {
                    int x = gridColumn.Bounds.Right - 1;
                    e.Graphics.DrawLine(pen, x, e.ViewInfo.ViewRects.EmptyRows.Top, x, e.ViewInfo.ViewRects.EmptyRows.Bottom);
                }
            }
        }

    }
    #endregion

    #region # View #

    public class JalreRexGridView : DevExpress.XtraGrid.Views.Grid.GridView
    {
        private EventHandler<EventArgs> _sortRemovedEventHandler;

        public event EventHandler<EventArgs> SortRemoved
        {
            // Adds and removes handlers without a lock: the delegate is rebuilt from a snapshot,
            // and CompareExchange stores it only if the field still holds that snapshot, otherwise
            // the loop retries with the newer value.
            add
            {
                EventHandler<EventArgs> eventHandler;
                EventHandler<EventArgs> initialValue = _sortRemovedEventHandler;
                do
                {
                    eventHandler = initialValue;
                    EventHandler<EventArgs> newValue = (EventHandler<EventArgs>)Delegate.Combine(eventHandler, value);
                    initialValue = System.Threading.Interlocked.CompareExchange<EventHandler<EventArgs>>(ref _sortRemovedEventHandler, newValue, eventHandler);
                }
                while (initialValue != eventHandler);
            }
            remove
            {
                EventHandler<EventArgs> eventHandler;
                EventHandler<EventArgs> initialValue = _sortRemovedEventHandler; 
                do
                {
                    eventHandler = initialValue;
                    EventHandler<EventArgs> newValue = (EventHandler<EventArgs>)Delegate.Remove(eventHandler, value);
                    initialValue = System.Threading.Interlocked.CompareExchange(ref _sortRemovedEventHandler, newValue, eventHandler);
                } 
                while (initialValue != eventHandler);
            }
        }

        /// <summary>
        /// Chains to the grid constructor with no grid.
        /// </summary>
        public JalreRexGridView() : this((DevExpress.XtraGrid.GridControl)null)
        {
        }

        public JalreRexGridView(DevExpress.XtraGrid.GridControl grid) : base(grid)
        {
        }

        protected override string ViewName
        {
            get { return ("JalrerexGridView"); }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

    }
    #endregion

    #region # View Info #

    internal class JalreRexGridViewInfo : DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo
    {
        private int HeaderHeightUpperLimit;
        private int HeaderHeightLowerLimit;
        private bool calculandoHeaders;

        public JalreRexGridViewInfo(DevExpress.XtraGrid.Views.Grid.GridView gridView)
            : base(gridView)
        {
            HeaderHeightUpperLimit = 52;
            HeaderHeightLowerLimit = 24;
        }

        /// <summary>
        /// Decides how much vertical space follows each row.
        /// </summary>
        protected override int GetRowSeparatorHeight(int rowHandle, bool isGroupRow)
        {
            // Because && binds tighter than ||, this branch covers the filter row, or the new item
            // row only when it is placed at the top, and returns the height of the special top row
            // indent.
            if (this.View.IsFilterRow(rowHandle) || this.View.IsNewItemRow(rowHandle) && NewItemRow == DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Top)
            {
                return this.Painter.ElementsPainter.SpecialTopRowIndent.CalcObjectMinBounds(new DevExpress.Utils.Drawing.ObjectInfoArgs(GInfo.Cache)).Height;
            }
            if (isGroupRow || View.RowSeparatorHeight == 0)
            {
                return 0;
            }
            // The last data row and any later handle get no separator. Example: with 10 data rows,
            // handle 9 returns 0.
            if (rowHandle >= View.DataRowCount - 1)
            {
                return 0;
            }
            // Example: RowSeparatorHeight 4 with horizontal lines shown gives 5, leaving one extra
            // pixel for the line.
            return View.RowSeparatorHeight + (View.OptionsView.ShowHorzLines ? 1 : 0);
        }
    }
    #endregion

    #region # Registrator #

    /// <summary>
    /// Supplies the view, view info and painter for the grid under the view name that
    /// CreateDefaultView asks for.
    /// </summary>
    internal class JalreRexGridViewRegistrator : DevExpress.XtraGrid.Registrator.GridInfoRegistrator
    {
        public override string ViewName
        {
            get
            {
                return "JalrerexGridView";
            }
        }

        public override BaseView CreateView(GridControl grid)
        {
            return (BaseView)new JalreRexGridView(grid);
        }

        /// <summary>
        /// The view is converted with as, so a view of another type reaches the view info
        /// constructor as null; the painter below is created the same way.
        /// </summary>
        public override DevExpress.XtraGrid.Views.Base.ViewInfo.BaseViewInfo CreateViewInfo(DevExpress.XtraGrid.Views.Base.BaseView view)
        {
            return (DevExpress.XtraGrid.Views.Base.ViewInfo.BaseViewInfo)new JalreRexGridViewInfo(view as JalreRexGridView);
        }

        public override DevExpress.XtraGrid.Views.Base.BaseViewPainter CreatePainter(DevExpress.XtraGrid.Views.Base.BaseView view)
        {
            return (DevExpress.XtraGrid.Views.Base.BaseViewPainter)new JalreRexGridPainter(view as DevExpress.XtraGrid.Views.Grid.GridView);
        }
    }
    #endregion
}
