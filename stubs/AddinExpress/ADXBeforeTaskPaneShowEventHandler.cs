// Stand-in for Add-in Express (AddinExpress.XL): the handler of the event raised before a task pane shows.
namespace AddinExpress.XL
{
    public delegate void ADXBeforeTaskPaneShowEventHandler(object sender, ADXBeforeTaskPaneShowEventArgs e);
}
