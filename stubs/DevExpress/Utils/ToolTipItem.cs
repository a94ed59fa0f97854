// Stand-in for DevExpress Utils: ToolTipItem, a text item of a SuperToolTip.
namespace DevExpress.Utils
{
    public class ToolTipItem
    {
        public string Text { get; set; }

        public int MaxWidth { get; set; }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }
}
