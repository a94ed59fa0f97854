// Stand-in for SpreadsheetGear: one edge of a cell's border, as line style and weight.
using NPOI.SS.UserModel;

namespace SpreadsheetGear
{
    public class Border
    {
        internal Border(BorderStyle style)
        {
            switch (style)
            {
                case BorderStyle.None: LineStyle = LineStyle.None; Weight = BorderWeight.Thin; break;
                case BorderStyle.Hair: LineStyle = LineStyle.Continuous; Weight = BorderWeight.Hairline; break;
                case BorderStyle.Medium: LineStyle = LineStyle.Continuous; Weight = BorderWeight.Medium; break;
                case BorderStyle.Thick: LineStyle = LineStyle.Continuous; Weight = BorderWeight.Thick; break;
                case BorderStyle.Double: LineStyle = LineStyle.Double; Weight = BorderWeight.Thick; break;
                case BorderStyle.Dashed: LineStyle = LineStyle.Dash; Weight = BorderWeight.Thin; break;
                case BorderStyle.MediumDashed: LineStyle = LineStyle.Dash; Weight = BorderWeight.Medium; break;
                case BorderStyle.Dotted: LineStyle = LineStyle.Dot; Weight = BorderWeight.Thin; break;
                case BorderStyle.DashDot: LineStyle = LineStyle.DashDot; Weight = BorderWeight.Thin; break;
                case BorderStyle.MediumDashDot: LineStyle = LineStyle.DashDot; Weight = BorderWeight.Medium; break;
                case BorderStyle.DashDotDot: LineStyle = LineStyle.DashDotDot; Weight = BorderWeight.Thin; break;
                case BorderStyle.MediumDashDotDot: LineStyle = LineStyle.DashDotDot; Weight = BorderWeight.Medium; break;
                case BorderStyle.SlantedDashDot: LineStyle = LineStyle.SlantDashDot; Weight = BorderWeight.Medium; break;
                default: LineStyle = LineStyle.Continuous; Weight = BorderWeight.Thin; break;
            }
        }

        public LineStyle LineStyle { get; }

        public BorderWeight Weight { get; }
    }
}
