// Stand-in for Add-in Express (AddinExpress.MSO): the module of an Office add-in. The Office host
// is not rebuilt: registering writes the add-in's key in the user's registry (Mono keeps one of
// its own), where Excel and the main program's report designer look for it; the program playing
// the host hands the module its application object, which its task-pane managers then follow.
using System;
using System.ComponentModel;
using Microsoft.Win32;

namespace AddinExpress.MSO
{
    public class ADXAddinModule : Component
    {
        private const string ExcelAddinsKey = @"Software\Microsoft\Office\Excel\Addins\";

        private object hostApplication;

        public ADXAddinModule()
        {
            CurrentInstance = this;
        }

        public static ADXAddinModule CurrentInstance { get; private set; }

        public string AddinName { get; set; }

        public ADXLoadBehavior LoadBehavior { get; set; }

        public ADXOfficeHostApp SupportedApps { get; set; }

        /// <summary>The Office application hosting the add-in, handed in by the host when it loads the add-in.</summary>
        public object HostApplication
        {
            get { return hostApplication; }
            set
            {
                hostApplication = value;
                HostConnected?.Invoke(this, EventArgs.Empty);
            }
        }

        internal event EventHandler HostConnected;

        public virtual IContainer GetContainer()
        {
            return null;
        }

        public virtual void UninstallControls()
        {
        }

        /// <summary>
        /// Registers the add-in with Excel: its key under the user's Excel add-ins, named by the
        /// module's ProgId, with LoadBehavior 0 (not loaded until it is turned on), which both
        /// modules' load behaviours (disconnected, never loaded) mean.
        /// </summary>
        public static void ADXRegister(Type type)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ExcelAddinsKey + System.Runtime.InteropServices.Marshal.GenerateProgIdForType(type)))
                key.SetValue("LoadBehavior", 0);
        }

        /// <summary>Removes the add-in's key from the user's Excel add-ins.</summary>
        public static void ADXUnregister(Type type)
        {
            Registry.CurrentUser.DeleteSubKeyTree(ExcelAddinsKey + System.Runtime.InteropServices.Marshal.GenerateProgIdForType(type), false);
        }
    }
}
