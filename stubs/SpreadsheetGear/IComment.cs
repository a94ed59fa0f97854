// Stand-in for SpreadsheetGear: a cell's comment.
using SpreadsheetGear.Shapes;

namespace SpreadsheetGear
{
    public interface IComment
    {
        IRange Parent { get; }

        IShape Shape { get; }

        string Text();
    }
}
