// Stand-in for DevExpress XtraBars: BarOptions, a bar's behaviour settings (no visible effect here).
namespace DevExpress.XtraBars
{
    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; } = true;

        public bool UseWholeRow { get; set; }

        public bool DrawDragBorder { get; set; } = true;
    }
}
