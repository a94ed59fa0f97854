/*
 * Builds one PropertyDescriptorCollection per root type and caches it in a lock-guarded
 * dictionary. The root type's properties come first, skipping any marked Browsable(false), and
 * their descriptors call the reader and writer that ValueConversions supplies for each property.
 * The sibling type then adds the properties whose names the root list lacks. Their descriptors
 * route through IBusinessObject.ReadProperty and WriteProperty, though their readers and writers
 * are still registered in the collection. Each added PropertyInfo is recorded next to its
 * descriptor in the same order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.ComponentModel;

namespace TypeDescriptorBridge
{
    internal static class PropertyDescriptorCache
    {

        /// <summary>
        /// Keyed only by root type, so the sibling type passed on later calls for a cached root
        /// type has no effect.
        /// </summary>
        private static Dictionary<Type, PropertyDescriptorCollection> _cache;

        private static readonly object _cacheGate;

        static PropertyDescriptorCache()
        {
            _cacheGate = new object();
            _cache = new Dictionary<Type, PropertyDescriptorCollection>();
        }

        public static PropertyDescriptorCollection CreateDescriptorCollection(Type rootType, Type siblingType)
        {
            // Checking, building and inserting all run under one lock, so concurrent first calls
            // for a type build it only once, and other lookups wait while a build runs.
            lock (_cacheGate)
            {
                if (!_cache.ContainsKey(rootType))
                {
                    PropertyDescriptorCollection descriptors = new PropertyDescriptorCollection();


                    // Holds the names of root properties that were actually added. A
                    // Browsable(false) root property is left out, so a sibling property with that
                    // name is still added.
                    List<string> rootList = new List<string>();
                    PropertyInfo[] rootProperties = rootType.GetProperties();

                    for (int i = 0; i < rootProperties.Length; i++)
                    {
                        PropertyInfo rootProperty = rootProperties[i];


                        if (rootProperty.GetCustomAttributes(true).Where(o => o is BrowsableAttribute && !((BrowsableAttribute)o).Browsable).Count() == 0)
                        {
                                descriptors.GetProperties().Add(CreateDelegatingPropertyDescriptorEx(descriptors, rootProperty));
                                descriptors.GetPropertyInfos().Add(rootProperty);
                                rootList.Add(rootProperty.Name);
                        }
                    }

                    PropertyInfo[] siblingProperties = siblingType.GetProperties();

                    for (int i = 0; i < siblingProperties.Length; i++)
                    {
                        PropertyInfo siblingProperty = siblingProperties[i];


                        // Matching is by name only: if the root has Id as an int and the sibling
                        // has Id as a string, the sibling's Id is skipped.
                        if (!rootList.Contains(siblingProperty.Name))
                        {
                            PropertyDescriptor descriptor = CreateDelegatingPropertyDescriptor(descriptors, siblingProperty);

                            if (descriptor != null)
                            {
                                descriptors.GetProperties().Add(descriptor);
                                descriptors.GetPropertyInfos().Add(siblingProperty);
                            }
                        }
                    }


                    _cache.Add(rootType, descriptors);
                }

                return _cache[rootType];
            }
        }

        private static PropertyDescriptor CreateDelegatingPropertyDescriptor(PropertyDescriptorCollection descriptors, PropertyInfo property)
        {
            // Called only to register the property's reader and writer in the collection; the
            // returned accessors are not used here.
            GetGetValueDelegate(property, descriptors);

            GetSetValueDelegate(property, descriptors);

            Func<object, object> getValue = null;
            if (property.CanRead)
            {
                // Values go through the instance's own ReadProperty, so the object passed in must
                // implement IBusinessObject or the cast throws.
                getValue = o => ((IBusinessObject)o).ReadProperty(property);
            }

            Action<object, object> setValue = null;
            if (property.CanWrite)
            {
                setValue = (o, v) => ((IBusinessObject)o).WriteProperty(property, v);
            }
                    
            return new ReflectedPropertyDescriptor(property.Name, property.DeclaringType, property.PropertyType, getValue, setValue);
        }
    
        private static PropertyDescriptor CreateDelegatingPropertyDescriptorEx(PropertyDescriptorCollection descriptors, PropertyInfo property)
        {

            IPropertyReader actualReader = GetGetValueDelegate(property, descriptors);
            IPropertyWriter actualWriter = GetSetValueDelegate(property, descriptors);

            Func<object, object> getValue = null;
            if (property.CanRead)
            {
                // The lambda captures the reader found at build time, so later reads reuse it
                // without another lookup.
                getValue = o => actualReader.GetValue(o);
            }

            Action<object, object> setValue = null;
            if (property.CanWrite)
            {
                setValue = (o, v) => actualWriter.SetValue(o, v);
            }

            return new ReflectedPropertyDescriptor(property.Name, property.DeclaringType, property.PropertyType, getValue, setValue);
        }

        private static IPropertyReader GetGetValueDelegate(PropertyInfo property, PropertyDescriptorCollection descriptors)
        {
            // A null result passes through the cast and is returned without being registered.
            IPropertyReader valueAccessor = (IPropertyReader)ValueConversions.GetReader(property);

            if (valueAccessor != null)
            {
                descriptors.GetReaders().Add(property, valueAccessor);
            }

            return valueAccessor;
        }

        private static IPropertyWriter GetSetValueDelegate(PropertyInfo property, PropertyDescriptorCollection descriptors)
        {
            IPropertyWriter valueAccessor = (IPropertyWriter)ValueConversions.GetWriter(property);

            if (valueAccessor != null)
            {
                descriptors.GetWriters().Add(property, valueAccessor);
            }

            return valueAccessor;
        }
    }

}
