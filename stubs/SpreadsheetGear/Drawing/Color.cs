// Stand-in for SpreadsheetGear (SpreadsheetGear.Drawing): an RGB color.
namespace SpreadsheetGear.Drawing
{
    public struct Color
    {
        readonly byte red, green, blue;

        Color(byte red, byte green, byte blue)
        {
            this.red = red;
            this.green = green;
            this.blue = blue;
        }

        internal static Color FromRgb(byte[] rgb, byte red, byte green, byte blue)
        {
            return rgb != null && rgb.Length >= 3 ? new Color(rgb[0], rgb[1], rgb[2]) : new Color(red, green, blue);
        }

        public int ToArgb()
        {
            return unchecked((int)0xFF000000) | red << 16 | green << 8 | blue;
        }
    }
}
