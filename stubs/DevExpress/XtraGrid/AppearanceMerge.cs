// Stand-in for DevExpress XtraGrid: how the grid and tree stand-ins lay one appearance over
// another when they paint a cell (row, column, format rule, focus), taking what the upper one sets.
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraGrid
{
    internal static class AppearanceMerge
    {
        public static void Over(AppearanceObject target, AppearanceObject source)
        {
            if (source.Options.UseBackColor || !source.BackColor.IsEmpty)
            {
                target.BackColor = source.BackColor;
            }
            if (source.Options.UseForeColor || !source.ForeColor.IsEmpty)
            {
                target.ForeColor = source.ForeColor;
            }
            if (source.Options.UseFont)
            {
                target.Font = source.Font;
            }
            if (source.FontStyleDelta != FontStyle.Regular)
            {
                target.FontStyleDelta = source.FontStyleDelta;
            }
            if (source.Options.UseTextOptions)
            {
                target.TextOptions.Assign(source.TextOptions);
            }
        }
    }
}
