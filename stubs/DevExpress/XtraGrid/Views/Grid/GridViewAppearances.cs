// Stand-in for DevExpress XtraGrid: the appearances a GridView paints its parts with.
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridViewAppearances
    {
        public GridViewAppearances()
        {
            FocusedRow.BackColor = SystemColors.Highlight;
            FocusedRow.ForeColor = SystemColors.HighlightText;
            FocusedCell.BackColor = Color.FromArgb(120, 160, 220);
            SelectedRow.BackColor = Color.FromArgb(200, 220, 245);
            HeaderPanel.BackColor = SystemColors.Control;
            HorzLine.BackColor = Color.LightGray;
            VertLine.BackColor = Color.LightGray;
            Empty.BackColor = SystemColors.Window;
        }

        public AppearanceObject Row { get; } = new AppearanceObject();

        public AppearanceObject EvenRow { get; } = new AppearanceObject();

        public AppearanceObject FocusedRow { get; } = new AppearanceObject();

        public AppearanceObject FocusedCell { get; } = new AppearanceObject();

        public AppearanceObject SelectedRow { get; } = new AppearanceObject();

        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();

        public AppearanceObject HorzLine { get; } = new AppearanceObject();

        public AppearanceObject VertLine { get; } = new AppearanceObject();

        public AppearanceObject Empty { get; } = new AppearanceObject();
    }
}
