/*
 * Builds getter and setter wrappers from a PropertyInfo passed as object. It resolves a generic
 * delegate type and a generic wrapper type from integer tokens, closes both over the declaring and
 * property types, binds the accessor method to the delegate, and instantiates the wrapper around
 * it. A null property, an unreadable or unwritable property, or a missing public accessor returns
 * null. Each helper wraps one reflection call behind an untyped parameter.
 */
using ADZ0iloa7J49DLmpAH;
using Fnd2wvvbIRUyZyxkNI;
using JPONqW9T1vY9p8adZW;
using PropertySetters;
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
namespace ReflectionHelpers {
    static internal class PropertyAccessorFactory {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PropertyAccessor CreateGetter(object property) {
            PropertyAccessor accessor = null;

            if (!IsDifferentProperty(property, null)) {
                return accessor;
            }

            // Each resolved type must be an open generic with two parameters, taken as declaring
            // type then property type, or MakeGenericType throws.
            Type delegateType = GetTypeFromHandle(ResolveTypeHandle(16777334)).MakeGenericType(new Type[] { GetDeclaringType(property), GetPropertyType(property) });
            Type accessorType = GetTypeFromHandle(ResolveTypeHandle(33554481)).MakeGenericType(new Type[] { GetDeclaringType(property), GetPropertyType(property) });

            // Both types are built before this check, so a write-only property still resolves them
            // and then returns null.
            if (!CanReadProperty(property)) {
                return accessor;
            }

            // GetGetMethod without arguments returns only a public getter, so a non-public get
            // accessor yields null here even when CanRead is true.
            MethodInfo getMethod = (MethodInfo)GetGetter(property);

            if (!IsDifferentMethod(getMethod, null)) {
                return accessor;
            }

            // With no target object, an instance getter binds as an open delegate taking the
            // instance as its first argument, and a signature mismatch throws.
            Delegate getterDelegate = (Delegate)CreateDelegate(delegateType, getMethod);
            accessor = (PropertyAccessor)CreateInstance(accessorType, new object[] { getterDelegate });
            return accessor;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PropertySetterBase CreateSetter(object property) {
            PropertySetterBase setter = null;

            if (!IsDifferentProperty(property, null)) {
                return setter;
            }

            // Same steps as CreateGetter, using a different pair of tokens for the delegate and
            // wrapper types.
            Type delegateType = GetTypeFromHandle(ResolveTypeHandle(16777335)).MakeGenericType(new Type[] { GetDeclaringType(property), GetPropertyType(property) });
            Type setterType = GetTypeFromHandle(ResolveTypeHandle(33554483)).MakeGenericType(new Type[] { GetDeclaringType(property), GetPropertyType(property) });

            if (!CanWriteProperty(property)) {
                return setter;
            }

            // Only a public set accessor is returned, so a private setter makes this method return
            // null.
            MethodInfo setMethod = (MethodInfo)GetSetter(property);

            if (!IsDifferentMethod(setMethod, null)) {
                return setter;
            }

            Delegate setterDelegate = (Delegate)CreateDelegate(delegateType, setMethod);
            // The cast requires the resolved wrapper type to derive from PropertySetterBase.
            setter = (PropertySetterBase)CreateInstance(setterType, new object[] { setterDelegate });
            return setter;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsDifferentProperty(object a, object e) {
            // Both arguments must be PropertyInfo or null, or the cast throws.
            return ((PropertyInfo)a) != ((PropertyInfo)e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle ResolveTypeHandle(int token) {
            return RuntimeTypeResolver.PFG1Ju0eLWSjd(token);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetTypeFromHandle(RuntimeTypeHandle a) {
            return Type.GetTypeFromHandle(a);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetDeclaringType(object a) {
            return ((MemberInfo)a).DeclaringType;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetPropertyType(object a) {
            return ((PropertyInfo)a).PropertyType;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CanReadProperty(object a) {
            return ((PropertyInfo)a).CanRead;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGetter(object a) {
            return ((PropertyInfo)a).GetGetMethod();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateDelegate(Type a, object e) {
            return Delegate.CreateDelegate(a, (MethodInfo)e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateInstance(Type a, object e) {
            // The array elements become constructor arguments, so the target type needs a public
            // constructor matching them.
            return Activator.CreateInstance(a, (object[])e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CanWriteProperty(object a) {
            return ((PropertyInfo)a).CanWrite;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSetter(object a) {
            return ((PropertyInfo)a).GetSetMethod();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsDifferentMethod(object a, object e) {
            return ((MethodInfo)a) != ((MethodInfo)e);
        }
    }
}
