/*
 * Supplies property descriptors for a type to data-binding consumers, drawing them from a shared
 * cache. The constructor picks a key type by walking the base-type chain, then looks up a
 * PropertyCache once. Both GetProperties overloads build a fresh collection from that cache on
 * each call.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using PropertyAccess.Caching;
using Reflection.Descriptors;

namespace JalreRex.Commons.Data.BindingAdapter
{
    public sealed class EditableTypeDescriptor : CustomTypeDescriptor
    {
        private PropertyCache propertyCache;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EditableTypeDescriptor(Type objectType)
        {
            var p = objectType;
            var type = objectType;
            var baseType = type.BaseType;

            // The walk stops at the first base type whose name matches the two-argument Tuple's
            // and that has generic arguments, taking its first argument as the key; with no such
            // base, p stays objectType.
            while (baseType != null && baseType != typeof(IEditableObject))
            {
                if (baseType.Name == typeof(Tuple<,>).Name && baseType.GetGenericArguments().Length > 0)
                {
                    p = baseType.GetGenericArguments()[0];
                    break;
                }

                baseType = baseType.BaseType;
            }

            // The cast throws if the cache returns anything other than a PropertyCache.
            propertyCache = (PropertyCache)TypeDescriptorCache.GetTypeDescriptor(type, p);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override PropertyDescriptorCollection GetProperties()
        {
            return new PropertyDescriptorCollection(propertyCache.Descriptors().ToArray());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            List<PropertyDescriptor> validProperties = new List<PropertyDescriptor>();

            foreach (PropertyDescriptor propDescr in GetProperties())
            {
                bool attrMatch = false;

                // A property is kept if its attributes contain any one of those given, so an empty
                // array yields an empty collection.
                for (int i = 0; i < attributes.Length; i++)
                {
                    Attribute attr = attributes[i];

                    if (propDescr.Attributes.Contains(attr))
                    {
                        attrMatch = true;
                        break;
                    }
                }

                if (attrMatch)
                {
                    validProperties.Add(propDescr);
                }
            }

            return new PropertyDescriptorCollection(validProperties.ToArray());
        }
    }
}
