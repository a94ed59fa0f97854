// Stand-in for SpreadsheetGear (SpreadsheetGear.Shapes): a picture anchored to cells (positions in
// points, from the anchor's cells), or the text box of a comment.
using NPOI.SS.UserModel;

namespace SpreadsheetGear.Shapes
{
    class Shape : IShape
    {
        public Shape(IRange commentCell, string text)
        {
            Type = ShapeType.Comment;
            TopLeftCell = commentCell;
            TextFrame = new TextFrame(text);
        }

        public Shape(Worksheet worksheet, IPicture picture)
        {
            Type = ShapeType.Picture;
            var anchor = picture.ClientAnchor;
            Anchor = anchor;
            TopLeftCell = new Range(worksheet, anchor.Row1, anchor.Col1, 1, 1);
            // Offsets inside the anchor cells are dropped, so the bounds fall on cell edges,
            // unlike SpreadsheetGear.
            Left = worksheet.WindowInfo.ColumnToPoints(anchor.Col1);
            Top = worksheet.WindowInfo.RowToPoints(anchor.Row1);
            Width = worksheet.WindowInfo.ColumnToPoints(anchor.Col2) - Left;
            Height = worksheet.WindowInfo.RowToPoints(anchor.Row2) - Top;
            PictureFormat = new PictureFormat(picture.PictureData.Data, picture.PictureData.PictureType);
        }

        internal IClientAnchor Anchor { get; }

        public ShapeType Type { get; }

        public IRange TopLeftCell { get; }

        public double Left { get; }

        public double Top { get; }

        public double Width { get; }

        public double Height { get; }

        public PictureFormat PictureFormat { get; }

        public TextFrame TextFrame { get; }
    }
}
