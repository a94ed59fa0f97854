// Stand-in for SpreadsheetGear (SpreadsheetGear.Drawing): turns a sheet's picture into a System.Drawing image.
using System.IO;
using SpreadsheetGear.Shapes;

namespace SpreadsheetGear.Drawing
{
    public static class Image
    {
        public static System.Drawing.Image GetImage(PictureFormat pictureFormat)
        {
            return System.Drawing.Image.FromStream(new MemoryStream(pictureFormat.Data));
        }
    }
}
