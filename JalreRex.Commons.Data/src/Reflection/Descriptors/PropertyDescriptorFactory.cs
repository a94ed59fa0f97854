/*
 * Builds and caches, per instance type, a DescriptorSet of property descriptors together with
 * their PropertyInfo objects, value readers and writers. Public properties of the instance type
 * that are not hidden get proxy descriptors, which call the readers and writers created by
 * ValueAccessors directly. Properties found only on the inspection type get descriptors that route
 * through the component's IPropertyAccessor instead. All cache access runs under one lock, so the
 * set for a type is built once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Reflection.Contracts;

namespace Reflection.Descriptors
{
    internal static class PropertyDescriptorFactory
    {
        /// <summary>
        /// Keyed only by instance type, so a later call with another inspection type gets the set
        /// built on the first call.
        /// </summary>
        private static Dictionary<Type, DescriptorSet> descriptorCache = new Dictionary<Type, DescriptorSet>();

        private static readonly object cacheLock = new object();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DescriptorSet GetOrCreateDescriptors(Type instanceType, Type inspectionType)
        {
            // The lock spans both building and reading, so concurrent first calls for one type do
            // not both add to the dictionary.
            lock (cacheLock)
            {
                if (!descriptorCache.ContainsKey(instanceType))
                {
                    var descriptorSet = new DescriptorSet();
                    // Names of instance properties already described, so that they take precedence
                    // over inspection properties with the same name.
                    List<string> handledNames = new List<string>();
                    PropertyInfo[] properties;
                    properties = instanceType.GetProperties();
                    foreach (var propertyInfo in properties)
                    {
                        // Skips properties carrying BrowsableAttribute(false), inherited
                        // attributes included; those names also stay out of handledNames.
                        if (propertyInfo.GetCustomAttributes(true).Where(x => x is BrowsableAttribute && !((BrowsableAttribute)x).Browsable).Count() == 0)
                        {
                            descriptorSet.GetDescriptors().Add(BuildProxyDescriptor(descriptorSet, propertyInfo));
                            descriptorSet.GetProperties().Add(propertyInfo);
                            handledNames.Add(propertyInfo.Name);
                        }
                    }
                    properties = inspectionType.GetProperties();
                    foreach (PropertyInfo inspectedProperty in properties)
                    {
                        // Example: the instance type has Name and Id and the inspection type has
                        // Name and Tag; only Tag is added here, as a descriptor routed through the
                        // accessor.
                        if (!handledNames.Contains(inspectedProperty.Name))
                        {
                            PropertyDescriptor value = BuildPropertyDescriptor(descriptorSet, inspectedProperty);
                            if (value != null)
                            {
                                descriptorSet.GetDescriptors().Add(value);
                                descriptorSet.GetProperties().Add(inspectedProperty);
                            }
                        }
                    }
                    descriptorCache.Add(instanceType, descriptorSet);
                }
                return descriptorCache[instanceType];
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PropertyDescriptor BuildPropertyDescriptor(DescriptorSet descriptorSet, PropertyInfo property)
        {
            // The reader and writer are still registered in the set, even though this descriptor
            // does not use them.
            AddReader(property, descriptorSet);
            AddWriter(property, descriptorSet);
            // The getter ignores the registered reader and casts the component to
            // IPropertyAccessor, so it throws InvalidCastException for components that do not
            // implement it.
            Func<object, object> getter = property.CanRead ? new Func<object, object>(delegate(object o)
            {
                var accessor = (IPropertyAccessor)o;
                return accessor.ReadProperty(property);
            }) : null;
            Action<object, object> setter = property.CanWrite ? new Action<object, object>(delegate(object o, object v)
            {
                var accessor = (IPropertyAccessor)o;
                accessor.WriteProperty(property, v);
            }) : null;
            return new AccessorPropertyDescriptor(property.Name, property.DeclaringType, property.PropertyType, getter, setter);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PropertyDescriptor BuildProxyDescriptor(DescriptorSet descriptorSet, PropertyInfo property)
        {
            // The reader and writer are captured by the lambdas below, so each get or set goes
            // straight to the objects built here.
            IValueReader actualReader = AddReader(property, descriptorSet);
            IValueWriter actualWriter = AddWriter(property, descriptorSet);
            Func<object, object> getter = property.CanRead ? new Func<object, object>(o => actualReader.GetValue(o)) : null;
            Action<object, object> setter = property.CanWrite ? new Action<object, object>((o, v) => actualWriter.SetValue(o, v)) : null;
            return new AccessorPropertyDescriptor(property.Name, property.DeclaringType, property.PropertyType, getter, setter);
        }

        /// <summary>
        /// Gets the actual reader and registers it in the descriptor set.
        /// </summary>
        /// <param name="property">The property.</param>
        /// <param name="descriptorSet">The descriptor set.</param>
        /// <returns>IValueReader.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static IValueReader AddReader(PropertyInfo property, DescriptorSet descriptorSet)
        {
            IValueReader value = (IValueReader)ValueAccessors.CreateReader(property);
            // A null reader is not registered, but it is still returned to the caller.
            if (value != null)
            {
                descriptorSet.GetReaders().Add(property, value);
            }
            return value;
        }

        /// <summary>
        /// Gets the actual writer and registers it in the descriptor set.
        /// </summary>
        /// <param name="property">The property.</param>
        /// <param name="descriptorSet">The descriptor set.</param>
        /// <returns>IValueWriter.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static IValueWriter AddWriter(PropertyInfo property, DescriptorSet descriptorSet)
        {
            IValueWriter value = (IValueWriter)ValueAccessors.CreateWriter(property);
            if (value != null)
            {
                descriptorSet.GetWriters().Add(property, value);
            }
            return value;
        }
    }
}
