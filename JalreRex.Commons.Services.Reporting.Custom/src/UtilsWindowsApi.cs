using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace JalreRex.Commons.Services.Reporting.Custom
{
    /// <summary>
    /// Llamadas a ventanas de Windows que usan los reportes.
    /// </summary>
    public static class UtilsWindowsApi
    {
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Trae al frente la ventana de Excel cuyo título es el dado; no hace nada si no la hay.
        /// </summary>
        public static void BringToFrontExcel(string caption)
        {
            foreach (Process process in Process.GetProcessesByName("EXCEL"))
            {
                if (process.MainWindowTitle.Contains(caption))
                {
                    SetForegroundWindow(process.MainWindowHandle);
                    return;
                }
            }
        }
    }
}
