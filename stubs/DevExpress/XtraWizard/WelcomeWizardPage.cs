// Stand-in for DevExpress XtraWizard: WelcomeWizardPage, the first page of a wizard.
namespace DevExpress.XtraWizard
{
    public class WelcomeWizardPage : BaseWizardPage
    {
    }
}
