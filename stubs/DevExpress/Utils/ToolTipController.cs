// Stand-in for DevExpress Utils: ToolTipController, which asks its handlers for the tool tip of the
// object under the pointer of a control and shows it with a Windows Forms ToolTip.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public class ToolTipController : Component
    {
        private readonly ToolTip toolTip = new ToolTip();
        private object shownObject;

        public ToolTipController()
        {
        }

        public ToolTipController(IContainer container)
            : this()
        {
            container.Add(this);
        }

        public static ToolTipController DefaultController { get; set; } = new ToolTipController();

        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

        /// <summary>Called by a control that uses this controller when the pointer moves over it.</summary>
        internal void OnMouseMove(Control control, Point position)
        {
            ToolTipControllerGetActiveObjectInfoEventArgs e = new ToolTipControllerGetActiveObjectInfoEventArgs(control, position);
            GetActiveObjectInfo?.Invoke(this, e);
            if (e.Info == null)
            {
                shownObject = null;
                toolTip.Hide(control);
            }
            else if (!Equals(e.Info.Object, shownObject) || !toolTip.Active)
            {
                shownObject = e.Info.Object;
                toolTip.Show(e.Info.Text, control, position.X + 12, position.Y + 12);
            }
        }
    }
}
