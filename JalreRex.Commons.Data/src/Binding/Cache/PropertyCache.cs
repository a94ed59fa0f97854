/*
 * Holds the reflection data for property binding in four collections, created empty by the
 * constructor and handed out by reference, so callers fill and read them directly.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using l83B8d2iABrGeOaCsu;
using Binding.Setters;

namespace Binding.Cache
{
    internal sealed class PropertyCache
    {
        private List<PropertyInfo> properties;
        private List<PropertyDescriptor> descriptors;
        /// <summary>
        /// Keyed by PropertyInfo, and adding the same property twice through Add throws.
        /// </summary>
        private Dictionary<PropertyInfo, PropertyProxy> proxies;
        private Dictionary<PropertyInfo, IPropertySetter> setters;

        public PropertyCache()
        {
            properties = new List<PropertyInfo>();
            descriptors = new List<PropertyDescriptor>();
            proxies = new Dictionary<PropertyInfo, PropertyProxy>();
            setters = new Dictionary<PropertyInfo, IPropertySetter>();
        }

        /// <summary>
        /// Returns the stored list itself, not a copy, so additions made by one caller are seen by
        /// every later caller.
        /// </summary>
        public List<PropertyInfo> GetProperties()
        {
            return properties;
        }

        public Dictionary<PropertyInfo, PropertyProxy> GetPropertyProxies()
        {
            return proxies;
        }

        public Dictionary<PropertyInfo, IPropertySetter> GetPropertySetters()
        {
            return setters;
        }

        public List<PropertyDescriptor> GetDescriptors()
        {
            return descriptors;
        }
    }
}
