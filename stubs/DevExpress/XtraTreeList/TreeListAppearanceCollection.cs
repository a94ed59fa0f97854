// Stand-in for DevExpress XtraTreeList: the appearances a TreeList paints its parts with.
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraTreeList
{
    /// <summary>
    /// Holds only some of the appearances the DevExpress collection defines.
    /// </summary>
    public class TreeListAppearanceCollection
    {
        public TreeListAppearanceCollection()
        {
            FocusedRow.BackColor = SystemColors.Highlight;
            FocusedRow.ForeColor = SystemColors.HighlightText;
            SelectedRow.BackColor = Color.FromArgb(200, 220, 245);
            HeaderPanel.BackColor = SystemColors.Control;
            HorzLine.BackColor = Color.LightGray;
            VertLine.BackColor = Color.LightGray;
            Empty.BackColor = SystemColors.Window;
        }

        public AppearanceObject Row { get; } = new AppearanceObject();

        public AppearanceObject EvenRow { get; } = new AppearanceObject();

        public AppearanceObject FocusedRow { get; } = new AppearanceObject();

        public AppearanceObject SelectedRow { get; } = new AppearanceObject();

        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();

        public AppearanceObject HorzLine { get; } = new AppearanceObject();

        public AppearanceObject VertLine { get; } = new AppearanceObject();

        public AppearanceObject Empty { get; } = new AppearanceObject();
    }
}
