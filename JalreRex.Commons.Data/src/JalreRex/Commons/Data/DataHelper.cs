/*
 * Builds and caches, per data type, a PropertiesInfo listing property descriptors, member infos
 * and reader and writer maps for binding. The data type's public properties come first, except any
 * marked Browsable(false). Then come the portal type's properties whose names the data type did
 * not already supply. Data-type descriptors call their generated reader and writer directly.
 * Portal descriptors route reads and writes through IReadWriteDictionary on the target object. The
 * whole build runs under one lock, so later calls for the same type get the cached instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
namespace Jalrerex.Commons.Data
{
    /// <summary> 
    /// Responsive for indexing classes properties, returns class members and providing
    /// a collection of <see cref="PropertyDescriptor" />.
    /// </summary>
    internal static class DataHelper
    {
        /// <summary>
        /// Keyed by data type alone, so a later call with the same data type but another portal
        /// type returns the first result.
        /// </summary>
        private static Dictionary<Type, PropertiesInfo> _cache = new Dictionary<Type, PropertiesInfo>();
        private static readonly object _syncLock = new object();
        
        public static PropertiesInfo GetDataProperties(Type dataType, Type dataPortalType)
        {
            PropertiesInfo resultProperties;

            // The lookup, build and Add share one lock, so two threads cannot both build a type
            // and then collide on Dictionary.Add, which throws on a duplicate key.
            lock (_syncLock)
            {
                if (_cache.ContainsKey(dataType))
                {
                    return _cache[dataType];
                }

                resultProperties = new PropertiesInfo();

                List<string> overridenProperties = new List<string>();

                PropertyInfo[] properties = dataType.GetProperties();

                for (int i = 0; i < properties.Length; i++)
                {
                    PropertyInfo dataProperty = properties[i];

                    // A property hidden this way adds no descriptor and no name to the override
                    // list, so a portal property with the same name is still added.
                    if (dataProperty.GetCustomAttributes(true).Count(a => a is System.ComponentModel.BrowsableAttribute && !((System.ComponentModel.BrowsableAttribute)a).Browsable) != 0) continue;

                    resultProperties.PropertyDescriptors.Add(CreateProperty(resultProperties, dataProperty));
                    resultProperties.MemberInfos.Add(dataProperty);
                    // Only names are compared. If the data type has Id and the portal has Id and
                    // Name, only the portal's Name is added.
                    overridenProperties.Add(dataProperty.Name);
                }

                PropertyInfo[] portalProperties = dataPortalType.GetProperties();

                for (int i = 0; i < portalProperties.Length; i++)
                {
                    PropertyInfo portalProperty = portalProperties[i];

                    if (overridenProperties.Contains(portalProperty.Name)) continue;

                    var property = CreateCachedProperty(resultProperties, portalProperty);
                    if (property == null) continue;
                    resultProperties.PropertyDescriptors.Add(property);
                    resultProperties.MemberInfos.Add(portalProperty);
                }

                _cache.Add(dataType, resultProperties);

                return _cache[dataType];
            }
        }

        private static PropertyDescriptor CreateCachedProperty(PropertiesInfo propertiesInfo, PropertyInfo portalPropertyInfo)
        {

            Func<object, object> getValue = null;
            Action<object, object> setValue = null;
            var property = portalPropertyInfo;

            // Readers and writers are registered in propertiesInfo here even though the descriptor
            // below uses ReadProperty and WriteProperty instead.
            CreateReader(property, propertiesInfo);
            CreateWriter(property, propertiesInfo);

            if (property.CanRead)
            {
                // The bound object must implement IReadWriteDictionary, or the cast throws
                // InvalidCastException on the first read or write.
                getValue = o => ((IReadWriteDictionary)o).ReadProperty(property);
            }

            if (property.CanWrite)
            {
                setValue = (o, v) => ((IReadWriteDictionary)o).WriteProperty(property, v);
            }
            return new DelegatePropertyDescriptor(portalPropertyInfo.Name, portalPropertyInfo.DeclaringType, portalPropertyInfo.PropertyType, getValue, setValue);
        }

        private static PropertyDescriptor CreateProperty(PropertiesInfo propertiesInfo, PropertyInfo propertyInfo)
        {
            Func<object, object> getValue = null;
            Action<object, object> setValue = null;

            PropertyReader actualReader = CreateReader(propertyInfo, propertiesInfo);
            PropertyWriter actualWriter = CreateWriter(propertyInfo, propertiesInfo);

            if (propertyInfo.CanRead)
            {
                // The closure captures the reader built above, so each read goes straight to it
                // rather than through the Readers map.
                getValue = o => actualReader.GetValue(o);
            }

            if (propertyInfo.CanWrite)
            {
                setValue = (o, v) => actualWriter.SetValue(o, v);
            }
            return new DelegatePropertyDescriptor(propertyInfo.Name, propertyInfo.DeclaringType, propertyInfo.PropertyType, getValue, setValue);
        }

        private static PropertyReader CreateReader(PropertyInfo propertyInfo, PropertiesInfo propertiesInfo)
        {
            PropertyReader reader = PropertyAccessorFactory.CreateReader(propertyInfo);

            // The factory may return null, in which case nothing is registered and null goes back
            // to the caller.
            if (reader != null)
            {
                propertiesInfo.Readers.Add(propertyInfo, reader);
            }

            return reader;
        }

        private static PropertyWriter CreateWriter(PropertyInfo propertyInfo, PropertiesInfo propertiesInfo)
        {
            PropertyWriter writer = PropertyAccessorFactory.CreateWriter(propertyInfo);

            if (writer != null)
            {
                propertiesInfo.Writers.Add(propertyInfo, writer);
            }

            return writer;
        }
    }
}
