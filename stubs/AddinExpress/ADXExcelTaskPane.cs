// Stand-in for Add-in Express (AddinExpress.XL): a task pane, here a form; showing it raises
// ADXBeforeTaskPaneShow first, as the Excel host would before docking it.
using System.Windows.Forms;

namespace AddinExpress.XL
{
    public class ADXExcelTaskPane : Form
    {
        public event ADXBeforeTaskPaneShowEventHandler ADXBeforeTaskPaneShow;

        /// <summary>The Excel application object; null here, where no Excel host runs the pane.</summary>
        public object ExcelAppObj { get; set; }

        protected override void SetVisibleCore(bool value)
        {
            if (value && !Visible)
                ADXBeforeTaskPaneShow?.Invoke(this, new ADXBeforeTaskPaneShowEventArgs());
            base.SetVisibleCore(value);
        }
    }
}
