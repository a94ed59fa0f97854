// Stand-in for SpreadsheetGear (SpreadsheetGear.Shapes): the text of a shape.
namespace SpreadsheetGear.Shapes
{
    public class TextFrame
    {
        internal TextFrame(string text)
        {
            Characters = new Characters(text);
        }

        public Characters Characters { get; }
    }
}
