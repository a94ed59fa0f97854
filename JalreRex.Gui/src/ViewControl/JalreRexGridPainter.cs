/*
 * Grid painter for a DevExpress GridView that overrides row drawing and declares helpers named for
 * lines and column colours in the empty space below rows, plus a row height helper.
 */
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.Drawing;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Views.Base;
using System.Drawing;

namespace JalreRex.Gui.ViewControl
{
    class JalreRexGridPainter : GridPainter
    {
        public JalreRexGridPainter(GridView view) : base(view)
        {
        }

        protected override void DrawRows(GridViewDrawArgs e)
        {
        }

        /// <summary>
        /// Virtual, so a derived painter can replace the empty-area drawing.
        /// </summary>
        protected virtual void DrawEmptyAreaLines(GridViewDrawArgs e)
        {
        }

        private void PaintHorizontalLinesEmptySpace(GridViewDrawArgs e, Pen pen)
        {
        }

        private void PaintBackgroundColumColorEmptySpace(GridViewDrawArgs e)
        {
        }

        private void PaintHorizontalLines(GridViewDrawArgs e, Pen pen)
        {
        }

        private void PaintHorizontalLine(GridViewDrawArgs e, Rectangle rectangle, Pen pen)
        {
        }

        private int GetRowHeight(GridViewDrawArgs e)
        {
            return 0;
        }

        private void PaintVerticalLinesEmptySpace(GridViewDrawArgs e, Pen pen)
        {
        }
    }
}
