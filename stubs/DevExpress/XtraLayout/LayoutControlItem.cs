// Stand-in for DevExpress XtraLayout: LayoutControlItem, a layout cell holding one control and its caption.
using System.Windows.Forms;

namespace DevExpress.XtraLayout
{
    public class LayoutControlItem : BaseLayoutItem
    {
        private Control control;

        public Control Control
        {
            get { return control; }
            set { control = value; Owner?.PerformLayout(); }
        }

        /// <summary>The caption shown beside the control, made by the LayoutControl when the text is visible.</summary>
        internal Label Label { get; set; }
    }
}
