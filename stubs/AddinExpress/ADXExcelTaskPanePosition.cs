// Stand-in for Add-in Express (AddinExpress.XL): where a task pane docks in the Excel window.
namespace AddinExpress.XL
{
    public enum ADXExcelTaskPanePosition
    {
        Right,
        Bottom
    }
}
