/*
 * Builds, once per type, a set of property descriptors together with the PropertyInfo objects and
 * the reader and writer objects behind them, and keeps each set in a static dictionary guarded by
 * a lock. GetDescriptors walks the public properties of type first, then adds those of extraType
 * whose names were not already kept. Direct descriptors call the registered reader and writer
 * objects. Indirect ones route access through ReadProperty and WriteProperty on the target object.
 * Both kinds register their reader and writer in the same result object before the descriptor is
 * built.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using c6eqt6cxIcUVl3uAlp;
using Fm4uICh9QAgbDJ2lLu;
using p7x56dlbLk0pBgvINi;
using RNdyjeifr1I4sD6aRW;
using jZLxHu6eSDO82JpQ2n;
using zuHCZY3s4EpbFIT4Q5;

namespace PropertyDescriptorCaching
{
  internal static class PropertyDescriptorCache
  {
    /// <summary>
    /// Keyed only by the first type, so a later call with the same type but a different extraType
    /// returns the set built on the first call.
    /// </summary>
    private static Dictionary<Type, D9328WsvyLlGelvNSq> cache;
    private static readonly object syncRoot;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static D9328WsvyLlGelvNSq GetDescriptors(Type type, Type extraType)
    {
      // The whole lookup-or-build runs under the lock, so two threads asking for a new type build
      // it once and never add the same key twice.
      lock (PropertyDescriptorCache.syncRoot)
      {
        if (PropertyDescriptorCache.cache.ContainsKey(type))
          return PropertyDescriptorCache.cache[type];
        D9328WsvyLlGelvNSq descriptors = new D9328WsvyLlGelvNSq();
        List<string> names = new List<string>();
        PropertyInfo[] properties = type.GetProperties();
        for (int index = 0; index < properties.Length; ++index)
        {
          PropertyInfo property = properties[index];
          // Skips any property carrying a BrowsableAttribute with Browsable false, inherited
          // attributes included; such names are not recorded, so extraType may still supply a
          // property of that name.
          if (((IEnumerable<object>) property.GetCustomAttributes(true)).Where<object>((Func<object, bool>) (attribute => attribute is BrowsableAttribute && !((BrowsableAttribute) attribute).Browsable)).Count<object>() != 0)
            continue;
          descriptors.xrXPHxo5JB().Add(PropertyDescriptorCache.CreateDirectDescriptor(descriptors, property));
          descriptors.GtkPSX20Jh().Add(property);
          names.Add(property.Name);
        }
        // A property of extraType is added only if no kept property of type has the same name. For
        // example, type with Id and Name plus extraType with Name and Tag adds only Tag here.
        properties = extraType.GetProperties();
        for (int index = 0; index < properties.Length; ++index)
        {
          PropertyInfo property = properties[index];
          if (names.Contains(property.Name))
            continue;
          PropertyDescriptor descriptor = PropertyDescriptorCache.CreateIndirectDescriptor(descriptors, property);
          if (descriptor == null)
            continue;
          descriptors.xrXPHxo5JB().Add(descriptor);
          descriptors.GtkPSX20Jh().Add(property);
        }
        PropertyDescriptorCache.cache.Add(type, descriptors);
        return PropertyDescriptorCache.cache[type];
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static PropertyDescriptor CreateIndirectDescriptor(D9328WsvyLlGelvNSq descriptors, PropertyInfo property)
    {
      PropertyDescriptorCache.RegisterReader(property, descriptors);
      PropertyDescriptorCache.RegisterWriter(property, descriptors);
      // The cast happens when the handler runs, so it throws InvalidCastException if the object
      // passed is not a n6y3Nq4oJb9bcuFpSa.
      Func<object, object> getHandler = property.CanRead
        ? new Func<object, object>(o => ((n6y3Nq4oJb9bcuFpSa) o).ReadProperty(property))
        : (Func<object, object>) null;
      Action<object, object> setHandler = property.CanWrite
        ? new Action<object, object>((o, v) => ((n6y3Nq4oJb9bcuFpSa) o).WriteProperty(property, v))
        : (Action<object, object>) null;
      return new ij8wkNIr7VI9eKxAhL(property.Name, property.DeclaringType, property.PropertyType, getHandler, setHandler);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static PropertyDescriptor CreateDirectDescriptor(D9328WsvyLlGelvNSq descriptors, PropertyInfo property)
    {
      Ow2VF1EfDw7mytVMl7 actualReader = PropertyDescriptorCache.RegisterReader(property, descriptors);
      MYU18qTEPqBBqKoofH actualWriter = PropertyDescriptorCache.RegisterWriter(property, descriptors);
      // A null handler is passed when the property cannot be read; the setter below follows the
      // same rule for writing.
      Func<object, object> getHandler = property.CanRead
        ? new Func<object, object>(o => actualReader.GetValue(o))
        : (Func<object, object>) null;
      Action<object, object> setHandler = property.CanWrite
        ? new Action<object, object>((o, v) => actualWriter.SetValue(o, v))
        : (Action<object, object>) null;
      return new ij8wkNIr7VI9eKxAhL(property.Name, property.DeclaringType, property.PropertyType, getHandler, setHandler);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static Ow2VF1EfDw7mytVMl7 RegisterReader(PropertyInfo property, D9328WsvyLlGelvNSq descriptors)
    {
      // The result is stored in the descriptor set only when it is non-null, but it is returned to
      // the caller either way.
      Ow2VF1EfDw7mytVMl7 reader = (Ow2VF1EfDw7mytVMl7) SRmZCr0etU8cxxPsPL.TG2PRU0Og3(property);
      if (reader != null)
        descriptors.q3TP9uPUtM().Add(property, reader);
      return reader;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static MYU18qTEPqBBqKoofH RegisterWriter(PropertyInfo property, D9328WsvyLlGelvNSq descriptors)
    {
      MYU18qTEPqBBqKoofH writer = (MYU18qTEPqBBqKoofH) SRmZCr0etU8cxxPsPL.e8wPBCkAqG(property);
      if (writer != null)
        descriptors.WijPQqIJFM().Add(property, writer);
      return writer;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static PropertyDescriptorCache()
    {
      // Runs before the first GetDescriptors call, so both the dictionary and the lock object
      // exist before any lock is taken.
      PropertyDescriptorCache.cache = new Dictionary<Type, D9328WsvyLlGelvNSq>();
      PropertyDescriptorCache.syncRoot = new object();
    }
  }
}
