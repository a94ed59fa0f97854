/*
 * Builds a TypeMemberCollection once per type and caches it, holding property descriptors,
 * PropertyInfo entries, and field readers and writers. The type's own properties come first, and
 * their descriptors call the reader and writer directly. Meta type properties are added afterwards
 * unless a type property of the same name was already added, and they go through
 * PropertyAccessTarget.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;

using vkI1IDBiubYmFX57Ku;

namespace ReflectedDescriptors
{
    internal static class TypeDescriptorCache
    {
        /// <summary>
        /// Keyed by the described type alone, so the meta type given on the first call for a type
        /// fixes the entry, and later calls with another meta type get the same collection.
        /// </summary>
        private static Dictionary<Type, TypeMemberCollection> cachedDynamicTypes = new Dictionary<Type, TypeMemberCollection>();
        private static readonly object syncDynamicTypes = new object();

        public static TypeMemberCollection GetTypeProperties(Type type, Type metaType)
        {
            lock (syncDynamicTypes)
            {
                // The build runs inside the lock, so a concurrent caller for the same type waits
                // and then reads the finished entry instead of building a second one.
                if (!cachedDynamicTypes.ContainsKey(type))
                {
                    var descriptor = new TypeMemberCollection();
                    var list = new List<string>();

                    var properties = type.GetProperties();

                    foreach (PropertyInfo pi in properties)
                    {
                        var attributes = pi.GetCustomAttributes(true);

                        // Skips a property whose BrowsableAttribute has Browsable false, as with
                        // [Browsable(false)]. Properties with no such attribute, or with
                        // Browsable(true), are kept.
                        if (attributes.Count() > 0 && attributes.Where(a => a is BrowsableAttribute).Count(attribute => !(((BrowsableAttribute)attribute)).Browsable) > 0)
                            continue;

                        descriptor.GetPropertyDescriptors().Add(CreateFieldDescriptor(descriptor, pi));
                        descriptor.GetProperties().Add(pi);
                        // With Name recorded here, a meta type property named Name is skipped
                        // later, leaving one descriptor per name.
                        list.Add(pi.Name);
                    }

                    properties = metaType.GetProperties();

                    foreach (PropertyInfo pi in properties)
                    {
                        if (list.Contains(pi.Name))
                            continue;

                        var propertyDescriptor = CreatePropertyDescriptor(descriptor, pi);

                        if (propertyDescriptor == null)
                            continue;

                        descriptor.GetPropertyDescriptors().Add(propertyDescriptor);
                        descriptor.GetProperties().Add(pi);
                    }

                    cachedDynamicTypes.Add(type, descriptor);
                }

                return cachedDynamicTypes[type];
            }
        }

        private static PropertyDescriptor CreatePropertyDescriptor(object descriptor, object entry)
        {
            var propertyInfo = (PropertyInfo)entry;

            // Registers a reader and writer in the collection, but the getter and setter below go
            // through PropertyAccessTarget, so target objects must cast to it.
            GetFieldReader(descriptor, propertyInfo);
            GetFieldWriter(descriptor, propertyInfo);

            Func<object, object> getter = null;

            if (propertyInfo.CanRead)
                getter = o => ((PropertyAccessTarget)o).ReadProperty((PropertyInfo)entry);

            Action<object, object> setter = null;

            if (propertyInfo.CanWrite)
                setter = (o, v) => ((PropertyAccessTarget)o).WriteProperty((PropertyInfo)entry, v);

            return new ReflectedDescriptor(((PropertyInfo)entry).Name, ((PropertyInfo)entry).DeclaringType, ((PropertyInfo)entry).PropertyType, getter, setter);
        }

        private static PropertyDescriptor CreateFieldDescriptor(object descriptor, PropertyInfo entry)
        {
            var reader = GetFieldReader(descriptor, entry);
            var writer = GetFieldWriter(descriptor, entry);

            Func<object, object> getter = null;

            // When CanRead is false the getter stays null, giving the descriptor no read path; the
            // setter follows the same rule with CanWrite.
            if (entry.CanRead)
                getter = o => reader.GetValue(o);

            Action<object, object> setter = null;

            if (entry.CanWrite)
                setter = (o, v) => writer.SetValue(o, v);

            return new ReflectedDescriptor(entry.Name, entry.DeclaringType, entry.PropertyType, getter, setter);
        }

        private static FieldReader GetFieldReader(object data, PropertyInfo info)
        {
            var value = (FieldReader)ValueConverter.CreateReader(info);

            // Dictionary.Add throws on a repeated PropertyInfo key, so each property may reach
            // this method at most once per collection.
            if (value != null)
                ((TypeMemberCollection)data).GetReaders().Add(info, value);

            return value;
        }

        private static FieldWriter GetFieldWriter(object data, PropertyInfo info)
        {
            var value = (FieldWriter)ValueConverter.CreateWriter(info);

            if (value != null)
                ((TypeMemberCollection)data).GetWriters().Add(info, value);

            return value;
        }
    }
}
