// Stand-in for SpreadsheetGear: the font of a cell.
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace SpreadsheetGear
{
    public class Font
    {
        readonly NPOI.SS.UserModel.IWorkbook book;
        readonly IFont font;

        internal Font(NPOI.SS.UserModel.IWorkbook book, IFont font)
        {
            this.book = book;
            this.font = font;
        }

        public string Name => font.FontName;

        public double Size => font.FontHeightInPoints;

        public bool Bold => font.IsBold;

        public bool Italic => font.IsItalic;

        public bool Strikethrough => font.IsStrikeout;

        public UnderlineStyle Underline
        {
            get
            {
                switch (font.Underline)
                {
                    case FontUnderlineType.Single: return UnderlineStyle.Single;
                    case FontUnderlineType.Double: return UnderlineStyle.Double;
                    case FontUnderlineType.SingleAccounting: return UnderlineStyle.SingleAccounting;
                    case FontUnderlineType.DoubleAccounting: return UnderlineStyle.DoubleAccounting;
                    default: return UnderlineStyle.None;
                }
            }
        }

        public Drawing.Color Color
        {
            get
            {
                var rgb = font is XSSFFont xssf ? xssf.GetXSSFColor()?.RGB : ((HSSFFont)font).GetHSSFColor((HSSFWorkbook)book)?.RGB;
                return Drawing.Color.FromRgb(rgb, 0, 0, 0);
            }
        }
    }
}
