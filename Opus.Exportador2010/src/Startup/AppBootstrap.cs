/*
 * Entry point that sets up Windows Forms rendering and installs a handler that shows each
 * unhandled UI-thread exception's message in a DevExpress message box. It then runs OpusExportForm
 * with the first argument.
 */
using System;
using DevExpress.XtraEditors;
using OpusExport;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Startup
{
    internal static class AppBootstrap
	{
        [MethodImpl(MethodImplOptions.NoInlining)]
		[STAThread]
		public static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Bootstrap.StartupGuard.DoNothing();
			Application.ThreadException += (sender, e) => XtraMessageBox.Show(e.Exception.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			// With no arguments, the form receives string.Empty, never null.
			Application.Run(new OpusExportForm(args.Length > 0 ? args[0] : string.Empty));
		}
	}
}
