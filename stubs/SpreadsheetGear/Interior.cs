// Stand-in for SpreadsheetGear: the fill of a cell; white where the cell has none.
using NPOI.SS.UserModel;

namespace SpreadsheetGear
{
    public class Interior
    {
        readonly ICellStyle style;

        internal Interior(ICellStyle style)
        {
            this.style = style;
        }

        public Drawing.Color Color => Drawing.Color.FromRgb(style.FillPattern == FillPattern.NoFill ? null : style.FillForegroundColorColor?.RGB, 255, 255, 255);
    }
}
