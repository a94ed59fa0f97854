// Stand-in for Add-in Express (AddinExpress.XL): a task pane, here a form that the task-pane manager
// docks in an Excel window; showing it raises ADXBeforeTaskPaneShow first.
using System.Windows.Forms;

namespace AddinExpress.XL
{
    public class ADXExcelTaskPane : Form
    {
        public event ADXBeforeTaskPaneShowEventHandler ADXBeforeTaskPaneShow;

        /// <summary>The Excel application object, set by the task-pane manager that creates the pane.</summary>
        public object ExcelAppObj { get; set; }

        protected override void SetVisibleCore(bool value)
        {
            if (value && !Visible)
                ADXBeforeTaskPaneShow?.Invoke(this, new ADXBeforeTaskPaneShowEventArgs());
            base.SetVisibleCore(value);
        }
    }
}
