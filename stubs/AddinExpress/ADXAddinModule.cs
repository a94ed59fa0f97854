// Stand-in for Add-in Express (AddinExpress.MSO): the module of an Office add-in. The Office host
// is not rebuilt: nothing registers the add-in with Office or hands it a host application; the
// module keeps its settings and is the current instance once created.
using System;
using System.ComponentModel;

namespace AddinExpress.MSO
{
    public class ADXAddinModule : Component
    {
        public ADXAddinModule()
        {
            CurrentInstance = this;
        }

        public static ADXAddinModule CurrentInstance { get; private set; }

        public string AddinName { get; set; }

        public ADXLoadBehavior LoadBehavior { get; set; }

        public ADXOfficeHostApp SupportedApps { get; set; }

        /// <summary>The Office application hosting the add-in; null here, where no host runs it.</summary>
        public object HostApplication { get; set; }

        public virtual IContainer GetContainer()
        {
            return null;
        }

        public virtual void UninstallControls()
        {
        }

        /// <summary>Registering the add-in with Office: no Office host here, so nothing is registered.</summary>
        public static void ADXRegister(Type type)
        {
        }

        /// <summary>Unregistering the add-in from Office: no Office host here, so nothing is unregistered.</summary>
        public static void ADXUnregister(Type type)
        {
        }
    }
}
