// Stand-in for SpreadsheetGear: a cell's comment held by NPOI.
using SpreadsheetGear.Shapes;

namespace SpreadsheetGear
{
    class Comment : IComment
    {
        readonly Worksheet worksheet;
        readonly NPOI.SS.UserModel.IComment comment;

        public Comment(Worksheet worksheet, NPOI.SS.UserModel.IComment comment)
        {
            this.worksheet = worksheet;
            this.comment = comment;
        }

        public IRange Parent => new Range(worksheet, comment.Row, comment.Column, 1, 1);

        public IShape Shape => new Shape(Parent, Text());

        public string Text()
        {
            return comment.String?.String ?? string.Empty;
        }
    }
}
