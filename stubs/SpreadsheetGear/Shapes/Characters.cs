// Stand-in for SpreadsheetGear (SpreadsheetGear.Shapes): the characters of a shape's text.
namespace SpreadsheetGear.Shapes
{
    public class Characters
    {
        internal Characters(string text)
        {
            Text = text;
        }

        public string Text { get; }
    }
}
