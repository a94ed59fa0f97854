// Stand-in for SpreadsheetGear (SpreadsheetGear.Shapes): the image data of a picture.
namespace SpreadsheetGear.Shapes
{
    public class PictureFormat
    {
        internal PictureFormat(byte[] data)
        {
            Data = data;
        }

        internal byte[] Data { get; }
    }
}
