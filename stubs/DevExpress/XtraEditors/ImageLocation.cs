// Stand-in for DevExpress XtraEditors: ImageLocation, where a button puts its image.
namespace DevExpress.XtraEditors
{
    public enum ImageLocation
    {
        Default,
        TopLeft,
        MiddleCenter
    }
}
