/*
 * Holds four collections of reflected property data for one type: property infos, component-model
 * descriptors, and accessor and invoker lookups keyed by PropertyInfo, all created empty in the
 * constructor. The getters return the live collections rather than copies, so callers fill and
 * read them in place and every caller sees what the others add.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace PropertyRegistry{
    internal sealed class TypePropertyCache{
        private List<PropertyInfo> properties;
        private List<PropertyDescriptor> descriptors;
        /// <summary>
        /// Keyed by PropertyInfo, so calling Add twice with the same property throws.
        /// </summary>
        private Dictionary<PropertyInfo, IPropertyAccessor> accessors;
        private Dictionary<PropertyInfo, PropertyInvoker> invokers;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TypePropertyCache(){
            accessors = new Dictionary<PropertyInfo, IPropertyAccessor>();
            properties = new List<PropertyInfo>();
            invokers = new Dictionary<PropertyInfo, PropertyInvoker>();
            descriptors = new List<PropertyDescriptor>();
        }

        public List<PropertyInfo> GetProperties(){
            return properties;
        }

        public Dictionary<PropertyInfo, IPropertyAccessor> GetAccessors(){
            return accessors;
        }

        public Dictionary<PropertyInfo, PropertyInvoker> GetInvokers(){
            return invokers;
        }

        public List<PropertyDescriptor> GetDescriptors(){
            return descriptors;
        }
    }
}
