// Stand-in for SpreadsheetGear (SpreadsheetGear.Shapes): a picture on a sheet, or the box of a comment.
namespace SpreadsheetGear.Shapes
{
    public interface IShape
    {
        ShapeType Type { get; }

        IRange TopLeftCell { get; }

        double Left { get; }

        double Top { get; }

        double Width { get; }

        double Height { get; }

        PictureFormat PictureFormat { get; }

        TextFrame TextFrame { get; }
    }
}
