using System;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;

namespace JalreRex.Commons.Localization
{
    /// <summary>
    /// Applies the translated texts that the owner's resources hold for one of its controls.
    /// </summary>
    public static class LocalizationTool
    {
        /// <summary>
        /// Sets the control's properties from the entries named "&lt;control name&gt;.&lt;property&gt;"
        /// in the owner type's resources for the current UI culture; an owner without resources
        /// leaves the control as it is. Returns the same control.
        /// </summary>
        public static T LocalizeComponent<T>(T component, Type ownerType) where T : Control
        {
            try
            {
                new ComponentResourceManager(ownerType).ApplyResources(component, component.Name);
            }
            catch (MissingManifestResourceException)
            {
            }
            return component;
        }
    }
}
