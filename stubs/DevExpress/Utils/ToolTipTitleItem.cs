// Stand-in for DevExpress Utils: ToolTipTitleItem, the title item of a SuperToolTip.
namespace DevExpress.Utils
{
    public class ToolTipTitleItem : ToolTipItem
    {
    }
}
