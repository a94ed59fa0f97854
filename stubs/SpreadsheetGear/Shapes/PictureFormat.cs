// Stand-in for SpreadsheetGear (SpreadsheetGear.Shapes): the image data of a picture.
namespace SpreadsheetGear.Shapes
{
    public class PictureFormat
    {
        internal PictureFormat(byte[] data, NPOI.SS.UserModel.PictureType type)
        {
            Data = data;
            Type = type;
        }

        internal byte[] Data { get; }

        internal NPOI.SS.UserModel.PictureType Type { get; }
    }
}
