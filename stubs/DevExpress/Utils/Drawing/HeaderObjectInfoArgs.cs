// Stand-in for DevExpress Utils.Drawing: HeaderObjectInfoArgs, the drawing arguments of a column header.
namespace DevExpress.Utils.Drawing
{
    public class HeaderObjectInfoArgs : ObjectInfoArgs
    {
        public AppearanceObject Appearance { get; set; } = new AppearanceObject();
    }
}
