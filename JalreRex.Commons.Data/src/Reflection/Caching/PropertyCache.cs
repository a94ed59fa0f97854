/*
 * Holds four empty collections, created in the constructor, that describe properties: lists of
 * PropertyInfo and PropertyDescriptor objects, and two dictionaries keyed by PropertyInfo that map
 * to PropertyAccessor and PropertyConverter values. Nothing in this class fills them; each getter
 * returns the live instance, so callers populate and read the cache through those references.
 */
namespace Reflection.Caching
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Reflection;
    
    internal sealed partial class PropertyCache
    {
        private List<PropertyInfo> propertyInfos;
        
        private List<PropertyDescriptor> propertyDescriptors;
        
        /// <summary>
        /// Keyed by PropertyInfo, so Dictionary.Add throws when the same property is added twice,
        /// while the indexer overwrites it.
        /// </summary>
        private Dictionary<PropertyInfo, PropertyAccessor> propertyAccessors;
        
        private Dictionary<PropertyInfo, PropertyConverter> propertyConverters;
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PropertyCache()
        {
            // This runs before any of the four collections is assigned, so at this point all of
            // those fields are still null.
            InitializeInstance(this);
            propertyInfos = new List<PropertyInfo>();
            propertyDescriptors = new List<PropertyDescriptor>();
            propertyAccessors = new Dictionary<PropertyInfo, PropertyAccessor>();
            propertyConverters = new Dictionary<PropertyInfo, PropertyConverter>();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        public System.Collections.Generic.List<System.Reflection.PropertyInfo> GetPropertyInfos()
        {
            // Returns the stored list itself rather than a copy, so changes made by a caller are
            // seen by every other caller.
            return this.propertyInfos;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        public System.Collections.Generic.Dictionary<System.Reflection.PropertyInfo, PropertyAccessor> GetPropertyAccessors()
        {
            return this.propertyAccessors;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        public System.Collections.Generic.Dictionary<System.Reflection.PropertyInfo, PropertyConverter> GetPropertyConverters()
        {
            return this.propertyConverters;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        public System.Collections.Generic.List<System.ComponentModel.PropertyDescriptor> GetPropertyDescriptors()
        {
            return this.propertyDescriptors;
        }
    }
}
