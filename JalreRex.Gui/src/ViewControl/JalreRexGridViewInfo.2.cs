/*
 * Computes grid layout with a header panel tall enough for the tallest column caption. Before each
 * layout pass it measures each caption, wrapping captions of three or more pieces at the column
 * width minus 4 and unwrapping the rest. Group rows and negative row handles get no separator, and
 * the minimum column row height equals the header height.
 */
using System;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;

namespace JalreRex.Gui.ViewControl {
	class JalreRexGridViewInfo : GridViewInfo {
		public JalreRexGridViewInfo(GridView gridView) : base(gridView) {
		}

		public override void CalcRects(Rectangle bounds, bool partital) {
			// Runs before the base layout so the word-wrap settings it applies to headers are
			// already set when the base layout runs.
			CalculateColumnHeaderHeight();
			base.CalcRects(bounds, partital);
		}

		protected override int GetRowSeparatorHeight(int rowHandle, bool isGroupRow) {
			if(rowHandle < 0 || isGroupRow) return 0;
			return View.OptionsView.RowSeparatorHeight;
		}

		protected override int CalcMinColumnRowHeight(int headerHeight) {
			return headerHeight;
		}

		public int CalculateColumnHeaderHeight() {
			int maxTextHeight = 0;
			if(!View.OptionsView.ShowColumnHeaders) return maxTextHeight;
			GInfo.AddGraphics(null);
			try {
				foreach(GridColumn gridColumn in View.Columns) {
					// Splitting on space, hyphen and slash counts empty pieces too: "Fecha de
					// alta" gives 3 and wraps, "A-B" gives 2 and does not.
					int palabras = gridColumn.Caption.Split(' ', '-', '/').Length;
					maxTextHeight = GetMaxTextHeight(gridColumn, palabras, maxTextHeight);
				}
			}
			finally {
				GInfo.ReleaseGraphics();
			}
			maxTextHeight = maxTextHeight + 4;
			// Adds 4 of padding and returns at least ColumnPanelRowHeight: a caption 30 high gives
			// 34 unless the panel height is larger. With headers hidden it returns 0.
			return maxTextHeight < View.ColumnPanelRowHeight ? View.ColumnPanelRowHeight : maxTextHeight;
		}

		private int GetMaxTextHeight(GridColumn gridColumn, int palabras, int maxTextHeight) {
			Size p = Size.Ceiling(gridColumn.AppearanceHeader.CalcTextSize(GInfo.Cache, gridColumn.Caption, 0));
			if(palabras >= 3) {
				SetColumnWordWrap(gridColumn);
				Size m = Size.Ceiling(gridColumn.AppearanceHeader.CalcTextSize(GInfo.Cache, gridColumn.Caption, gridColumn.Width - 4));
				p.Height = m.Height;
			}
			else {
				RemoveColumnWordWrap(gridColumn);
			}
			maxTextHeight = p.Height > maxTextHeight ? p.Height : maxTextHeight;
			return maxTextHeight;
		}

		private void RemoveColumnWordWrap(GridColumn gridColumn) {
			gridColumn.AppearanceHeader.TextOptions.WordWrap = WordWrap.Default;
		}

		private void SetColumnWordWrap(GridColumn gridColumn) {
			gridColumn.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;
		}
	}
}
