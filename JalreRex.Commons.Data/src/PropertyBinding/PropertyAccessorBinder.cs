/*
 * Builds accessor wrappers from a PropertyInfo passed as object: a PropertyWatcher around a
 * delegate bound to the property's public getter, or a ValueObserver around one bound to its
 * public setter. Each builder resolves two generic type definitions from metadata tokens through
 * ModuleTokenResolver and closes both over the property's declaring type and property type. It
 * then creates a delegate of the first type from the accessor method and hands it to the
 * constructor of the second through Activator. A null property or a missing public accessor yields
 * null, and the static constructor runs the library initializer before any member is used.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace PropertyBinding
{
    internal static class PropertyAccessorBinder
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PropertyWatcher BuildGetterWatcher(object property)
        {
            // A null property returns null here, before any reflection work is done.
            if (!PropertyAccessorBinder.IsDifferentProperty(property, null))
            {
                return null;
            }
            // The delegate type and the wrapper type get the same two type arguments, so the
            // delegate built below matches the wrapper constructor's parameter.
            Type executor = PropertyAccessorBinder.GetTypeFromHandle(PropertyAccessorBinder.GetTypeHandle(16777334)).MakeGenericType(new Type[]
            {
                PropertyAccessorBinder.GetDeclaringType(property),
                PropertyAccessorBinder.GetPropertyType(property)
            });
            Type type = PropertyAccessorBinder.GetTypeFromHandle(PropertyAccessorBinder.GetTypeHandle(33554481)).MakeGenericType(new Type[]
            {
                PropertyAccessorBinder.GetDeclaringType(property),
                PropertyAccessorBinder.GetPropertyType(property)
            });
            // Both generic types are already resolved at this point, so a token that fails to
            // resolve throws even for a write-only property.
            if (!PropertyAccessorBinder.CanReadProperty(property))
            {
                return null;
            }
            // GetGetMethod() with no arguments returns only a public getter, so a property whose
            // getter is non-public passes CanRead but yields null here and ends in the null return
            // below.
            MethodInfo getMethod = (MethodInfo)PropertyAccessorBinder.GetGetterMethod(property);
            if (!PropertyAccessorBinder.IsDifferentMethod(getMethod, null))
            {
                return null;
            }
            // Delegate.CreateDelegate throws ArgumentException when the getter's signature does
            // not fit the closed delegate type; for an instance getter, the instance becomes the
            // delegate's first argument.
            Delegate @delegate = (Delegate)PropertyAccessorBinder.CreateDelegate(executor, getMethod);
            // Activator picks the public constructor that accepts the delegate; the cast throws
            // InvalidCastException if the closed type is not a PropertyWatcher.
            return (PropertyWatcher)PropertyAccessorBinder.CreateInstance(type, new object[]
            {
                @delegate
            });
        }

        /// <summary>
        /// Mirrors BuildGetterWatcher step for step, but with CanWrite, the public setter and a
        /// ValueObserver, and it returns null in the same cases.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ValueObserver BuildSetterObserver(object property)
        {
            if (!PropertyAccessorBinder.IsDifferentProperty(property, null))
            {
                return null;
            }
            Type type2 = PropertyAccessorBinder.GetTypeFromHandle(PropertyAccessorBinder.GetTypeHandle(16777335)).MakeGenericType(new Type[]
            {
                PropertyAccessorBinder.GetDeclaringType(property),
                PropertyAccessorBinder.GetPropertyType(property)
            });
            Type type = PropertyAccessorBinder.GetTypeFromHandle(PropertyAccessorBinder.GetTypeHandle(33554483)).MakeGenericType(new Type[]
            {
                PropertyAccessorBinder.GetDeclaringType(property),
                PropertyAccessorBinder.GetPropertyType(property)
            });
            if (!PropertyAccessorBinder.CanWriteProperty(property))
            {
                return null;
            }
            // Like the getter, GetSetMethod() with no arguments skips a non-public setter, so a
            // property with a private set yields null here.
            MethodInfo setMethod = (MethodInfo)PropertyAccessorBinder.GetSetterMethod(property);
            if (!PropertyAccessorBinder.IsDifferentMethod(setMethod, null))
            {
                return null;
            }
            Delegate @delegate = (Delegate)PropertyAccessorBinder.CreateDelegate(type2, setMethod);
            return (ValueObserver)PropertyAccessorBinder.CreateInstance(type, new object[]
            {
                @delegate
            });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static PropertyAccessorBinder()
        {
            PropertyAccessorBinder.InitializeLibrary();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsDifferentProperty(object property, object other)
        {
            // This uses PropertyInfo's equality operators, so comparing with null is a null check;
            // a non-null argument that is not a PropertyInfo throws InvalidCastException.
            return (PropertyInfo)property != (PropertyInfo)other;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle GetTypeHandle(int token)
        {
            // The token is looked up in the module that ModuleTokenResolver stores when its static
            // constructor runs.
            return TokenResolution.ModuleTokenResolver.ResolveTypeHandle(token);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetDeclaringType(object member)
        {
            return ((MemberInfo)member).DeclaringType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetPropertyType(object property)
        {
            return ((PropertyInfo)property).PropertyType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CanReadProperty(object property)
        {
            return ((PropertyInfo)property).CanRead;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGetterMethod(object property)
        {
            return ((PropertyInfo)property).GetGetMethod();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateDelegate(Type delegateType, object method)
        {
            return Delegate.CreateDelegate(delegateType, (MethodInfo)method);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateInstance(Type type, object arguments)
        {
            // The arguments must be an object[], and they are passed positionally as constructor
            // arguments.
            return Activator.CreateInstance(type, (object[])arguments);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse()
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CanWriteProperty(object property)
        {
            return ((PropertyInfo)property).CanWrite;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSetterMethod(object property)
        {
            return ((PropertyInfo)property).GetSetMethod();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsDifferentMethod(object method, object other)
        {
            // This is the MethodInfo counterpart of IsDifferentProperty, and it is used to turn a
            // missing public accessor into a null result.
            return (MethodInfo)method != (MethodInfo)other;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeLibrary()
        {
            Initializer.kLjw4iIsCLsZtxc4lksN0j();
        }
    }
}
