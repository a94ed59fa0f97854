/*
 * Wraps a reflected property in a typed accessor object. The public getter or setter is bound as
 * an open-instance Func or Action over the declaring and property types. That delegate is passed
 * to the constructor of a matching PropertyGetter or PropertySetter created by reflection. Both
 * methods return null when the property is null or lacks the needed accessor.
 */
using System;
using System.Reflection;
using System.Linq.Expressions;

namespace App.Delegates
{
    /// <summary>
    /// Build dynamically properties
    /// </summary>
    internal static class DelegateBuilder
    {
        public static PropertyGetterDelegate CreatePropertyGetter(object property)
        {
            // A null argument casts to null and yields null below, while a non-PropertyInfo
            // argument throws InvalidCastException here.
            PropertyInfo pInfo = (PropertyInfo)property;
            if (pInfo != null && pInfo.CanRead)
            {
                Type delegateType = typeof(
                    Func<,>).MakeGenericType(
                        new Type[] { 
                            pInfo.DeclaringType, 
                            pInfo.PropertyType 
                        }
                    );

                // No target is bound, so the delegate takes the instance as its first argument:
                // for a string property declared on type T it is Func<T,string>.
                Delegate dele = Delegate.CreateDelegate(delegateType, pInfo.GetGetMethod());
                Type generType = typeof(PropertyGetter<,>).MakeGenericType(new Type[] { pInfo.DeclaringType, pInfo.PropertyType });
                return (PropertyGetterDelegate)Activator.CreateInstance(generType, new object[] { dele });
            }
            else
                return null;
        }

        public static PropertySetterDelegate CreatePropertySetter(object property)
        {
            PropertyInfo pInfo = (PropertyInfo)property;
            if (pInfo != null && pInfo.CanWrite)
            {
                Type delegateType = typeof(
                    Action<,>).MakeGenericType(
                        new Type[] { 
                            pInfo.DeclaringType, 
                            pInfo.PropertyType 
                        }
                    );

                MethodInfo setMethod = pInfo.GetSetMethod();
                // GetSetMethod returns only a public setter, so a property with a private setter
                // yields null even though CanWrite is true.
                if (setMethod == null)
                    return null;

                Delegate dele = Delegate.CreateDelegate(delegateType, setMethod);
                Type generType = typeof(PropertySetter<,>).MakeGenericType(new Type[] { pInfo.DeclaringType, pInfo.PropertyType });
                PropertySetterDelegate setter = (PropertySetterDelegate)Activator.CreateInstance(generType, new object[] { dele });

                return setter;
            }
            return null;
        }
    }
}
