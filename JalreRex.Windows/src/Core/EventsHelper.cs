/*
 * Raises an event by calling each subscriber of a delegate in turn, showing any exception's
 * message in a dialog titled with the application's product name before rethrowing it.
 */
using System;
using DevExpress.XtraEditors;

namespace JalreRex.Windows.Core
{
    public static class EventsHelper
    {
        public static void Fire(Delegate aDelegate, params object[] args)
        {
            // A null delegate means there are no subscribers, so nothing is invoked.
            if (aDelegate == null)
            {
                return;
            }
            Delegate[] delegates = aDelegate.GetInvocationList();

            // Iterate through list
            foreach (Delegate del in delegates)
            {
                try
                {
                    // Invoke the method on the delegate
                    del.DynamicInvoke(args);
                }
                catch (Exception ex)
                {
                    XtraMessageBox.Show(ex.Message, System.Windows.Forms.Application.ProductName);
                    // Rethrowing ends the loop, so subscribers after the failing one are not
                    // called.
                    throw;
                }
            }
        }
    }
}
