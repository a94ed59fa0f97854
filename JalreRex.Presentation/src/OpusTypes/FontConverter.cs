using System.Drawing;

namespace JalreRex.Presentation.OpusTypes
{
    /// <summary>
    /// Wraps System.Drawing.FontConverter for text storage: the text is the invariant font
    /// description.
    /// </summary>
    public static class FontConverter
    {
        public static string ToInvariantString(Font font)
        {
            var fontConverter = new System.Drawing.FontConverter();
            return fontConverter.ConvertToInvariantString(font);
        }

        public static Font FromInvariantString(string font)
        {
            var fontConverter = new System.Drawing.FontConverter();
            // Throws on text that FontConverter cannot parse.
            return (Font)fontConverter.ConvertFromInvariantString(font);
        }
    }
}
