// Stand-in for SpreadsheetGear: the enumerations the project reads and sets.
namespace SpreadsheetGear
{
    public enum FileFormat { Excel8, OpenXMLWorkbook }

    public enum PageOrientation { Portrait, Landscape }

    /// <summary>Values are the sheet's paper size codes, which match System.Drawing.Printing.PaperKind.</summary>
    public enum PaperSize { Letter = 1, Tabloid = 3, Legal = 5, Executive = 7, A3 = 8, A4 = 9, A5 = 11 }

    public enum HAlign { General, Left, Center, Right, Fill, Justify, CenterAcrossSelection, Distributed }

    public enum VAlign { Top, Center, Bottom, Justify, Distributed }

    public enum LineStyle { None, Continuous, Dash, DashDot, DashDotDot, Dot, Double, SlantDashDot }

    public enum BorderWeight { Hairline, Thin, Medium, Thick }

    public enum BordersIndex { EdgeLeft, EdgeTop, EdgeBottom, EdgeRight }

    public enum NumberFormatType { General, Number, Currency, Date, DateTime, Time, Percent, Text }

    public enum UnderlineStyle { None, Single, Double, SingleAccounting, DoubleAccounting }

    public enum PasteType { All, ColumnWidths }

    public enum PasteOperation { None }

    public enum PageBreak { None, Manual }
}

namespace SpreadsheetGear.Shapes
{
    public enum ShapeType { Picture, Comment }
}
