using System.Drawing;

namespace JalreRex.Presentation.OpusTypes
{
    /// <summary>
    /// Wraps System.Drawing.FontConverter for text storage. Despite the method names, the text is
    /// the invariant font description, not Base64.
    /// </summary>
    public static class FontConverter
    {
        public static string ToBase64String(Font font)
        {
            var fontConverter = new System.Drawing.FontConverter();
            return fontConverter.ConvertToInvariantString(font);
        }

        public static Font FromBase64String(string font)
        {
            var fontConverter = new System.Drawing.FontConverter();
            // Throws on text that FontConverter cannot parse.
            return (Font)fontConverter.ConvertFromInvariantString(font);
        }
    }
}
