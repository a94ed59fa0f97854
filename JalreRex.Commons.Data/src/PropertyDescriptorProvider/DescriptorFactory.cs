/*
 * Builds, once per type, a set of property descriptors together with their PropertyInfo objects
 * and any generated read and write delegates, and caches the result. GetDescriptors first
 * describes the public properties of the values type, skipping those marked non-browsable, and
 * these read and write through delegates from DynamicCodeGenerator. It then adds the properties of
 * propertyOwner whose names are not yet taken, and these go through ComponentObject.ReadProperty
 * and WriteProperty. A lock around a static dictionary makes later calls return the same cache
 * object.
 */
using Reflection.Caching;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System;
using System.Runtime.CompilerServices;

namespace PropertyDescriptorProvider
{
    internal static class DescriptorFactory
    {
        /// <summary>
        /// Keyed by the values type alone, so the propertyOwner passed on the first call for a type
        /// fixes what every later call gets; entries are never removed.
        /// </summary>
        private static Dictionary<Type, PropertyCache> _cachedPropertyDescriptors;
        private static readonly object _syncRoot;

        /// <summary>
        /// Get properties for a specified object.
        /// </summary>
        /// <param name="values">The type whose properties are described.</param>
        /// <param name="propertyOwner">The type whose remaining properties are added to the property descriptors.</param>
        /// <returns>The cached property descriptors of the type.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PropertyCache GetDescriptors(
            Type values,
            Type propertyOwner)
        {
            // The lookup, build and Add all run under one lock, so two threads cannot both build a
            // type and then collide on Add with a duplicate key.
            lock (_syncRoot)
            {
                if (_cachedPropertyDescriptors.ContainsKey(values)) return _cachedPropertyDescriptors[values];

                var propertyCache = new PropertyCache();
                var pr = new List<string>();
                var properties = values.GetProperties();
                for (var index = 0; index < properties.Length; index++)
                {
                    var property = properties[index];
                    // GetCustomAttributes(true) also checks inherited attributes; a skipped
                    // property's name is not recorded in pr, so an owner property with that name
                    // can still be added below.
                    if (property.GetCustomAttributes(true).Where(x => x is BrowsableAttribute && !((BrowsableAttribute)x).Browsable).Count() > 0) continue;
                    propertyCache.GetPropertyDescriptors().Add(CreateReaderWriterDescriptor(propertyCache, property));
                    propertyCache.GetPropertyInfos().Add(property);
                    pr.Add(property.Name);
                }
                properties = propertyOwner.GetProperties();
                for (var index = 0; index < properties.Length; index++)
                {
                    var property = properties[index];
                    // Example: values has Name and Age and the owner has Name and Id; only Id is
                    // added from the owner.
                    if (pr.Contains(property.Name)) continue;
                    var foundProperty = CreatePropertyDescriptor(propertyCache, property);
                    if (foundProperty == null) continue;
                    propertyCache.GetPropertyDescriptors().Add(foundProperty);
                    propertyCache.GetPropertyInfos().Add(property);
                }
                _cachedPropertyDescriptors.Add(values, propertyCache);
                return _cachedPropertyDescriptors[values];
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PropertyDescriptor CreatePropertyDescriptor(PropertyCache propertyCache, PropertyInfo property)
        {
            // The returned delegates are unused here; these calls register any generated accessor
            // and converter in propertyCache.
            GetReader(property, propertyCache);
            GetWriter(property, propertyCache);
            Func<object, object> getValue = null;
            Action<object, object> setValue = null;
            if (property.CanRead)
            {
                // The component must be a ComponentObject, because the cast throws
                // InvalidCastException for any other object.
                getValue = o => ((ComponentObject)o).ReadProperty(property);
            }
            if (property.CanWrite)
            {
                setValue = (o, v) => ((ComponentObject)o).WriteProperty(property, v);
            }
            return new PropertyDescriptorImpl(property.Name, property.DeclaringType, property.PropertyType, getValue, setValue);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PropertyDescriptor CreateReaderWriterDescriptor(PropertyCache propertyCache, PropertyInfo property)
        {
            Func<object, object> getValue = null;
            Action<object, object> setValue = null;
            // Both delegates are fetched before the CanRead and CanWrite checks, so each is
            // registered in the cache even when its lambda is not built.
            var actualReader = GetReader(property, propertyCache);
            var actualWriter = GetWriter(property, propertyCache);
            if (property.CanRead)
            {
                getValue = o => actualReader.GetValue(o);
            }
            if (property.CanWrite)
            {
                setValue = (o, v) => actualWriter.SetValue(o, v);
            }
            return new PropertyDescriptorImpl(property.Name, property.DeclaringType, property.PropertyType, getValue, setValue);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PropertyAccessor GetReader(PropertyInfo e, PropertyCache a)
        {
            PropertyAccessor o = DynamicCodeGenerator.CreateReadPropertyDelegate(e);
            // Only a non-null delegate is stored, keyed by its PropertyInfo.
            if (o != null) a.GetPropertyAccessors().Add(e, o);
            return o;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PropertyConverter GetWriter(PropertyInfo e, PropertyCache a)
        {
            PropertyConverter o = DynamicCodeGenerator.CreateWritePropertyDelegate(e);
            if (o != null) a.GetPropertyConverters().Add(e, o);
            return o;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static DescriptorFactory()
        {
            // Runs before the first use of the class, so the lock object and the dictionary exist
            // before any GetDescriptors call.
            _syncRoot = new object();
            _cachedPropertyDescriptors = new Dictionary<Type, PropertyCache>();
        }
    }
}
