// Stand-in for Add-in Express (AddinExpress.XL): the arguments of the event raised before a task pane shows.
using System;

namespace AddinExpress.XL
{
    public class ADXBeforeTaskPaneShowEventArgs : EventArgs
    {
    }
}
