/*
 * Builds a PropertyCache for each type on first request and keeps it. The cache holds the type's
 * browsable properties plus those of an owner type that the type has no same-named property for.
 * GetCachedDescriptor builds and stores the cache under a lock and returns the stored instance on
 * later calls. The key is only the type, so a later call with a different owner type gets the
 * first result. Both descriptor factories add any non-null reader and writer to the cache through
 * GetReader and GetWriter.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using Reflection.Cache;



namespace TypeDescriptorCache
{
  static class DescriptorBuilder
  {
    #region Static registration members

    /// <summary>
    /// Keyed by type alone; every read and write of it happens inside the lock on _syncRoot.
    /// </summary>
    static Dictionary<Type, PropertyCache> _registered;

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    static DescriptorBuilder()
    {
      _registered = new Dictionary<Type, PropertyCache>();
    }

    static readonly object _syncRoot = new Object();

    #endregion

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static PropertyCache GetCachedDescriptor(Type type, Type ownerType)
    {
      lock (_syncRoot)
      {
        // Building happens inside the lock, so concurrent first requests for one type produce a
        // single cache entry.
        if (!_registered.ContainsKey(type))
        {
          // construct complete descriptor and
          // store it
          var properties = type.GetProperties();
          var ownerProperties = ownerType.GetProperties();
          var descriptors = new PropertyCache();

          // add the browsable properties of the type
          // and remember their names
          List<string> names = new List<string>();
          for (int index = 0; index < properties.Length; index++)
          {
            PropertyInfo info = properties[index];
            // Passing true includes inherited attributes, so a Browsable(false) declared on a base
            // property also hides the override.
            var notBrowsable = info.GetCustomAttributes(true)
              .Where(a => a is BrowsableAttribute && ((BrowsableAttribute)a).Browsable == false)
              .ToArray();
            if (notBrowsable.Count() == 0)
            {
              descriptors.Descriptors().Add(CreateBagDescriptor(descriptors, info));
              descriptors.Properties().Add(info);
              // Owner properties are later excluded by name only, so a type property called Name
              // hides the owner's Name even if their property types differ.
              names.Add(info.Name);
            }
          }

          // add the properties of the owner type
          // that the type does not override
          for (int index = 0; index < ownerProperties.Length; index++)
          {
            PropertyInfo info = ownerProperties[index];
            if (!names.Contains(info.Name))
            {
              PropertyDescriptor pd = CreateAccessorDescriptor(descriptors, info);
              if (pd != null)
              {
                descriptors.Descriptors().Add(pd);
                descriptors.Properties().Add(info);
              }
            }
          }
          _registered.Add(type, descriptors);
        }
        return _registered[type];
      }
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    static PropertyDescriptor CreateBagDescriptor(PropertyCache cache, PropertyInfo property)
    {
      var actualReader = GetReader(property, cache);
      var actualWriter = GetWriter(property, cache);
      Func<object, object> getter =
        property.CanRead ? (o) => actualReader.GetValue(o) : (Func<object, object>)null;
      Action<object, object> setter;
      if (property.CanWrite)
        setter = (o, v) => actualWriter.SetValue(o, v);
      else
        setter = null;

      return new DelegatedPropertyDescriptor(property.Name, property.DeclaringType, property.PropertyType, getter, setter);
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    static PropertyDescriptor CreateAccessorDescriptor(PropertyCache cache, PropertyInfo property)
    {
      GetReader(property, cache);
      GetWriter(property, cache);
      // Owner properties go through the component's ReadProperty and WriteProperty, so the
      // component passed in must be a PropertyBag or the cast throws.
      Func<object, object> getter = property.CanRead ? (p) => ((PropertyBag)p).ReadProperty(property) : (Func<object, object>)null;
      Action<object, object> setter;
      if (property.CanWrite)
        setter = (p, v) => ((PropertyBag)p).WriteProperty(property, v);
      else
        setter = null;

      return new DelegatedPropertyDescriptor(property.Name, property.DeclaringType, property.PropertyType, getter, setter);
    }

    static PropertyAccessor GetReader(PropertyInfo property, PropertyCache cache)
    {
      var reader = (PropertyAccessor)ReflectionBagHelper.GetReader(property);
      // Only a non-null reader is stored, keyed by its PropertyInfo.
      if (reader != null)
        cache.Accessors().Add(property, reader);
      return reader;
    }

    static IPropertySetter GetWriter(PropertyInfo property, PropertyCache cache)
    {
      var writer = (IPropertySetter)ReflectionBagHelper.GetWriter(property);
      if (writer != null)
        cache.Setters().Add(property, writer);
      return writer;
    }
  }
}
