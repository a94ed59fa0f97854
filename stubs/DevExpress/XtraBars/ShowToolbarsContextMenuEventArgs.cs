// Stand-in for DevExpress XtraBars: ShowToolbarsContextMenuEventArgs and its handler, raised on a right click on a bar.
using System.ComponentModel;

namespace DevExpress.XtraBars
{
    public delegate void ShowToolbarsContextMenuEventHandler(object sender, ShowToolbarsContextMenuEventArgs e);

    public class ShowToolbarsContextMenuEventArgs : CancelEventArgs
    {
    }
}
