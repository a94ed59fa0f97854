// Stand-in for DevExpress XtraLayout: OptionsView, a layout control's display settings (no visible effect here).
namespace DevExpress.XtraLayout
{
    public class OptionsView
    {
        public bool AllowHotTrack { get; set; }
    }
}
