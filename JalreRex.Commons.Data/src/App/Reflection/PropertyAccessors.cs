/*
 * Turns a reflected property into a typed getter or setter wrapper. The object argument is cast to
 * PropertyInfo, and a Func or Action delegate type is built from the declaring and property types.
 * The public accessor is bound to that type as an open-instance delegate, then wrapped in a
 * generic PropertyGetter<,> or PropertySetter<,> created by reflection and returned through the
 * non-generic type. Both methods return null when the input is null or the accessor is missing or
 * non-public.
 */
namespace App.Reflection
{
    using System;
    using System.Reflection;

    internal static class PropertyAccessors
    {
        public static PropertyGetter GetPropertyGetter(object property)
        {
            PropertyGetter getter = null;
            // A null argument casts to null, but an object that is not a PropertyInfo throws
            // InvalidCastException.
            PropertyInfo info = (PropertyInfo)property;
            if (info == null)
            {
                return getter;
            }

            // For a string property Name declared on Person, this gives Func<Person, string> and
            // PropertyGetter<Person, string>.
            Type delegateType = typeof(Func<,>).MakeGenericType(new Type[] { info.DeclaringType, info.PropertyType });
            Type getterType = typeof(PropertyGetter<,>).MakeGenericType(new Type[] { info.DeclaringType, info.PropertyType });
            if (!info.CanRead)
            {
                return getter;
            }

            // GetGetMethod() returns only a public getter, so a property with a private getter
            // also yields null.
            MethodInfo method = info.GetGetMethod();
            if (method == null)
            {
                return getter;
            }

            Delegate accessor = Delegate.CreateDelegate(delegateType, method);
            getter = (PropertyGetter)Activator.CreateInstance(getterType, new object[] { accessor });
            return getter;
        }

        public static PropertySetter GetPropertySetter(object property)
        {
            PropertySetter setter = null;
            PropertyInfo info = (PropertyInfo)property;
            if (info == null)
            {
                return setter;
            }

            Type delegateType = typeof(Action<,>).MakeGenericType(new Type[] { info.DeclaringType, info.PropertyType });
            Type setterType = typeof(PropertySetter<,>).MakeGenericType(new Type[] { info.DeclaringType, info.PropertyType });
            if (!info.CanWrite)
            {
                return setter;
            }

            MethodInfo method = info.GetSetMethod();
            if (method == null)
            {
                return setter;
            }

            Delegate accessor = Delegate.CreateDelegate(delegateType, method);
            // The wrapper's constructor must take the bound Action delegate as its single
            // argument.
            setter = (PropertySetter)Activator.CreateInstance(setterType, new object[] { accessor });
            return setter;
        }
    }
}
