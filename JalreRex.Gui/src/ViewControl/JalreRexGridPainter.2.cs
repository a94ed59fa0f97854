/*
 * Paints the grid's empty area below the last row once the normal rows are drawn. It draws filler
 * horizontal lines spaced at the first row's height in the view's horizontal-line color. It also
 * copies a column's custom cell back color onto the view's Empty appearance, so the blank area
 * takes that color.
 */
using DevExpress.XtraGrid.Views.Grid.Drawing;
using System.Drawing;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace JalreRex.Gui.ViewControl {
	class JalreRexGridPainter : GridPainter {
		public JalreRexGridPainter(GridView view) : base(view) {
		}

		protected override void DrawRows(GridViewDrawArgs e) {
			base.DrawRows(e);
			DrawEmptyAreaLines(e);
		}

		protected virtual void DrawEmptyAreaLines(GridViewDrawArgs e) {
			GridView gridView = e.ViewInfo.View as GridView;
			if (gridView == null) { return; }

			// The pen is disposed when the block ends; the back color step runs even when
			// horizontal lines are turned off.
			using (Pen p = new Pen(gridView.PaintAppearance.HorzLine.GetForeColor()))
			{
				if (gridView.OptionsView.ShowHorzLines) PaintHorizontalLinesEmptySpace(e, p);
				PaintBackgroundColumColorEmptySpace(e);
			}
		}

		private void PaintHorizontalLinesEmptySpace(GridViewDrawArgs e, Pen pen) {
			Rectangle rect = e.ViewInfo.ViewRects.EmptyRows;
			int rowHeight = GetRowHeight(e);
			// GetRowHeight gives -1 when there is no grid view info or no rows, so an empty grid
			// gets no lines and the loop below never runs with a zero step.
			if(rowHeight <= 0) {
				return;
			}
			// Each pass draws one line a row height lower and shrinks the remaining height: Y=100,
			// Height=60, rowHeight=20 draws lines at 120, 140 and 160.
			while(rect.Height > 0) {
				Rectangle lineBounds = new Rectangle(rect.X, rect.Y + rowHeight, rect.Width, 1);
				PaintHorizontalLine(e, lineBounds, pen);
				rect.Y += rowHeight;
				rect.Height -= rowHeight;
			}
		}

		private void PaintBackgroundColumColorEmptySpace(GridViewDrawArgs e) {
			foreach(GridColumn column in e.ViewInfo.View.Columns) {
				// Color.Empty and SystemColors.Window are skipped; when several columns qualify,
				// the last one in column order decides the Empty back color.
				if((column.AppearanceCell != null) && (column.AppearanceCell.BackColor != Color.Empty) && (column.AppearanceCell.BackColor != SystemColors.Window)) {
					e.ViewInfo.View.Appearance.Empty.BackColor = column.AppearanceCell.BackColor;
				}
			}
		}

		private void PaintHorizontalLines(GridViewDrawArgs e, Pen pen) {
			GridViewInfo viewInfo = e.ViewInfo as GridViewInfo;                 
			foreach(GridRowInfo row in viewInfo.RowsInfo) {
				if(!row.Bounds.IsEmpty) {
					PaintHorizontalLine(e, new Rectangle(row.Bounds.Left, row.Bounds.Bottom, row.Bounds.Width, 1), pen);
				}
			}
		}

		private void PaintHorizontalLine(GridViewDrawArgs e, Rectangle rectangle, Pen pen) {
			e.Graphics.DrawLine(pen, rectangle.Left, rectangle.Top, rectangle.Left + rectangle.Width, rectangle.Top);
		}

		private int GetRowHeight(GridViewDrawArgs e) {
			GridViewInfo viewInfo = e.ViewInfo as GridViewInfo;
			if((viewInfo == null) || (viewInfo.View.RowCount == 0) || (viewInfo.RowsInfo.Count == 0)) return -1;
			return viewInfo.RowsInfo[0].Bounds.Height;
		}

		private void PaintVerticalLinesEmptySpace(GridViewDrawArgs e, Pen pen) {
			Rectangle rect = e.ViewInfo.ViewRects.EmptyRows;
			if(rect.Height <= 0) {
				return;
			}
			foreach(GridColumnInfoArgs columnInfo in e.ViewInfo.ColumnsInfo) {
				if(columnInfo.Column == null) continue;
				int x = columnInfo.Bounds.Right - 1;
				e.Graphics.DrawLine(pen, x, rect.Top, x, rect.Bottom);
			}
		}
	}
}
