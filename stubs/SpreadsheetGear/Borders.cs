// Stand-in for SpreadsheetGear: the four edges of a cell's border.
using NPOI.SS.UserModel;

namespace SpreadsheetGear
{
    public class Borders
    {
        readonly ICellStyle style;

        internal Borders(ICellStyle style)
        {
            this.style = style;
        }

        public Border this[BordersIndex index]
        {
            get
            {
                switch (index)
                {
                    case BordersIndex.EdgeLeft: return new Border(style.BorderLeft);
                    case BordersIndex.EdgeTop: return new Border(style.BorderTop);
                    case BordersIndex.EdgeRight: return new Border(style.BorderRight);
                    default: return new Border(style.BorderBottom);
                }
            }
        }
    }
}
