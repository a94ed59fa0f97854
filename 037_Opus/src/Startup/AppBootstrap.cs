using System;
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
			Application.Run(new OpusExportForm(args[0]));
		}
	}
}
