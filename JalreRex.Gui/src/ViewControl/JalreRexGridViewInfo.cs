/*
 * Grid view-info subclass that supplies layout metrics to DevExpress: element rectangles, row
 * separator height and minimum column row height, plus helpers for multi-line header height. The
 * separator and minimum row height overrides return 0 for every row and header height.
 */
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraGrid.Drawing;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Grid.Drawing;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using JalreRex.Commons;

namespace JalreRex.Gui.ViewControl
{
    class JalreRexGridViewInfo : GridViewInfo
    {
        public JalreRexGridViewInfo(GridView gridView) : base(gridView)
        {
        }

        /// <summary>
        /// DevExpress calls CalcRects to lay out the view's elements within bounds; partital is the
        /// library's partial-recalculation flag.
        /// </summary>
        public override void CalcRects(Rectangle bounds, bool partital)
        {
        }

        protected override int GetRowSeparatorHeight(int rowHandle, bool isGroupRow)
        {
            return 0;
        }

        protected override int CalcMinColumnRowHeight(int headerHeight)
        {
            return 0;
        }

        #region Calculo de altura en multilinea

        /// <summary>
        /// Public so header code can request the height multi-line captions need; it returns 0.
        /// </summary>
        public int CalculateColumnHeaderHeight()
        {
            return 0;
        }

        private int GetMaxTextHeight(GridColumn gridColumn, int palabras, int maxTextHeight)
        {
            return 0;
        }

        private void RemoveColumnWordWrap(GridColumn gridColumn)
        {
        }

        private void SetColumnWordWrap(GridColumn gridColumn)
        {
        }

        #endregion
    }
}
