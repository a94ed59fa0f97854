// Stand-in for DevExpress Utils.Drawing: IndicatorObjectInfoArgs, the drawing arguments of a row indicator cell.
namespace DevExpress.Utils.Drawing
{
    public class IndicatorObjectInfoArgs : ObjectInfoArgs
    {
        public string DisplayText { get; set; }
    }
}
