/*
 * Header heights follow the column captions: each column's caption gets wrap and trim options, the
 * visible columns are measured, and the tallest result becomes the grid's column panel row height.
 * The constructor applies this at once, and the height is recomputed whenever the grid's data
 * source changes, until DisableColumnPanelAutoHeight detaches the handler.
 */
namespace JalreRex.Windows.UserInterfaceControls.ViewControls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using DevExpress.Utils;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;

    /// <summary>
    /// Ajusta la altura de los encabezados del GridView al texto de sus columnas, como
    /// TreeListAutoHeightHelper lo hace en el TreeList: los títulos de una palabra quedan en un
    /// renglón y los de varias se parten en renglones.
    /// </summary>
    public class GridViewAutoHeightHelper
    {
        private readonly GridView gridView;

        public GridViewAutoHeightHelper(GridView view)
        {
            this.gridView = view;
            this.EnableColumnPanelAutoHeight();
        }

        public void EnableColumnPanelAutoHeight()
        {
            this.SetColumnPanelHeight();
            // Removing before adding keeps a single subscription when this is called again after
            // the constructor already called it.
            this.gridView.DataSourceChanged -= this.GridView_DataSourceChanged;
            this.gridView.DataSourceChanged += this.GridView_DataSourceChanged;
        }

        public void DisableColumnPanelAutoHeight()
        {
            this.gridView.DataSourceChanged -= this.GridView_DataSourceChanged;
        }

        private void GridView_DataSourceChanged(object sender, EventArgs e)
        {
            this.SetColumnPanelHeight();
        }

        private void SetColumnPanelHeight()
        {
            // Stays 0 when no column is visible, which leads to -1 below.
            int maxHeight = 0;
            foreach (GridColumn column in this.gridView.Columns)
            {
                string caption = column.Caption ?? string.Empty;
                // Example: "Clave" is one word, so no wrap and an ellipsis; "Precio unitario"
                // wraps; a blank caption counts as not one word.
                bool oneWord = caption.Trim().Length > 0 && caption.Trim().IndexOf(' ') < 0;
                column.AppearanceHeader.TextOptions.WordWrap = oneWord ? WordWrap.NoWrap : WordWrap.Wrap;
                column.AppearanceHeader.TextOptions.Trimming = oneWord ? Trimming.EllipsisCharacter : Trimming.Character;
                // Hidden columns still get their text options but add nothing to the height.
                if (!column.Visible)
                    continue;
                TextFormatFlags flags = oneWord ? TextFormatFlags.SingleLine : TextFormatFlags.WordBreak;
                // Measured at the column width less 8 (at least 1) with unbounded height; 8 is
                // added back to the measured height.
                Size size = TextRenderer.MeasureText(caption, column.AppearanceHeader.Font, new Size(Math.Max(column.Width - 8, 1), int.MaxValue), flags);
                maxHeight = Math.Max(maxHeight, size.Height + 8);
            }
            // -1 leaves the grid's own height.
            this.gridView.ColumnPanelRowHeight = maxHeight > 0 ? maxHeight : -1;
        }
    }
}
