// Stand-in for DevExpress XtraWizard: CompletionWizardPage, the last page of a wizard.
namespace DevExpress.XtraWizard
{
    public class CompletionWizardPage : BaseWizardPage
    {
    }
}
