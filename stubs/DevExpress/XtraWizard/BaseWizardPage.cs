// Stand-in for DevExpress XtraWizard: BaseWizardPage, a page of a WizardControl, over Panel.
using System.Windows.Forms;

namespace DevExpress.XtraWizard
{
    public class BaseWizardPage : Panel
    {
        public bool AllowBack { get; set; } = true;

        public bool AllowNext { get; set; } = true;

        public bool AllowCancel { get; set; } = true;
    }
}
