// Stand-in for DevExpress XtraWizard: WizardCommandButtonClickEventArgs and its handler, for a pressed wizard button.
using System;

namespace DevExpress.XtraWizard
{
    public delegate void WizardCommandButtonClickEventHandler(object sender, WizardCommandButtonClickEventArgs e);

    public class WizardCommandButtonClickEventArgs : EventArgs
    {
    }
}
