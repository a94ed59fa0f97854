// Stand-in for DevExpress XtraBars: PopupMenu, a context menu of bar item links, shown as a ContextMenuStrip.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class PopupMenu : PopupMenuBase, ISupportInitialize
    {
        public PopupMenu()
        {
        }

        public PopupMenu(IContainer container)
            : this()
        {
            container.Add(this);
        }

        public string Name { get; set; }

        public BarManager Manager { get; set; }

        public event CancelEventHandler BeforePopup;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>Shows the menu at a point of the screen.</summary>
        public void ShowPopup(Point screenPoint)
        {
            CancelEventArgs e = new CancelEventArgs();
            BeforePopup?.Invoke(this, e);
            if (e.Cancel)
            {
                return;
            }
            ContextMenuStrip strip = new ContextMenuStrip();
            ItemLinks.AddViews(strip.Items, true);
            strip.Closed += delegate { strip.BeginInvoke((MethodInvoker)strip.Dispose); };
            strip.Show(screenPoint);
        }
    }
}
