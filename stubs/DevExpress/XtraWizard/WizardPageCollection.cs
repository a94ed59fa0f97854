// Stand-in for DevExpress XtraWizard: WizardPageCollection, the pages of a wizard in their order.
using System.Collections.ObjectModel;

namespace DevExpress.XtraWizard
{
    public class WizardPageCollection : Collection<BaseWizardPage>
    {
        public void AddRange(BaseWizardPage[] pages)
        {
            foreach (BaseWizardPage page in pages)
            {
                Add(page);
            }
        }
    }
}
