using System;
using System.Diagnostics;

namespace JalreRex.Gui
{
    /// <summary>
    /// Publishes the errors that the screens catch and show to the user, to the trace listeners.
    /// </summary>
    public static class ExceptionsService
    {
        public static void PublishException(Exception exception)
        {
            Trace.TraceError(exception.ToString());
        }
    }
}
