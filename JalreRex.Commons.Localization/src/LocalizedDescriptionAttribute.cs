/*
 * Supplies a DescriptionAttribute whose text is looked up each time Description is read, from the
 * static ResourceManager property of the given resource type, and falls back to the key itself.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Resources;

namespace JalreRex.Commons.Localization
{
    /// <summary>
    /// A description read from a strongly-typed resource class (its static ResourceManager) under the given key.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        private readonly Type resourceType;
        private readonly string key;

        public LocalizedDescriptionAttribute(Type resourceType, string key)
        {
            this.resourceType = resourceType;
            this.key = key;
        }

        public override string Description
        {
            get
            {
                // The property may be public or non-public. If the type has no static
                // ResourceManager, property is null, so manager is null and the key comes back
                // unchanged.
                var property = resourceType.GetProperty("ResourceManager", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                var manager = (ResourceManager) property?.GetValue(null, null);
                // A key missing from the resources also yields the key.
                return manager?.GetString(key) ?? key;
            }
        }
    }
}
