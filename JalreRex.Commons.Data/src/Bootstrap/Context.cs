/*
 * Builds typed getter and setter wrapper objects for a reflected property by closing generic
 * delegate and wrapper types, resolved from metadata tokens in this assembly's first module, over
 * the property's declaring type and property type. It then binds the property's public accessor
 * into a delegate and passes that delegate to the wrapper's constructor. Each of the three static
 * classes makes the same initialization call from its static constructor before any of its members
 * run. Token lookups go through ModuleTokenResolver, whose static constructor stores the module
 * handle before any lookup can use it. A null property, a missing accessor direction, or a
 * non-public accessor yields a null wrapper.
 */
#pragma warning disable IDE0017, IDE0060, CA1031, CA1062, CA1716, CA1721

using System;
using System.Collections.Concurrent;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Bootstrap
{
    /// <summary>
    /// Holds no state; its only job is to make the shared initialization call once per type load,
    /// either through the static constructor or through an explicit call to Initialize.
    /// </summary>
    internal static class Bootstrapper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static Bootstrapper()
            => Initialize();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
            a9jT2dWVtPGMj5Fqhx.TcKIaFMhQNfdS5yN4s.kLjw4iIsCLsZtxc4lksN0j();
        }
    }
}

namespace Reflection
{
    internal static class PropertyAccessorFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static zKVYWAECY8fvtnuaWp.mjAOPXaHJy8YDa06dG CreateGetterWrapper(object property)
        {
            zKVYWAECY8fvtnuaWp.mjAOPXaHJy8YDa06dG wrapper = null;

            // IsNotNullProperty compares against null, so this returns null only when no property
            // was passed.
            if (!IsNotNullProperty(property, null))
                return wrapper;

            // Closes a generic delegate definition over the declaring type and the property type;
            // for a string property on a class Person, the type arguments are Person and string,
            // in that order. Both types are built before the CanRead check, so even a write-only
            // property pays for both MakeGenericType calls.
            var delegateType = ToType(ResolveTypeHandle(16777334))
                .MakeGenericType(new Type[]
                {
                    GetDeclaringType(property),
                    GetPropertyType(property)
                });
            var wrapperType = ToType(ResolveTypeHandle(33554481))
                .MakeGenericType(new Type[]
                {
                    GetDeclaringType(property),
                    GetPropertyType(property)
                });

            // A write-only property has nothing to wrap, so the null wrapper goes back.
            if (!CanReadProperty(property))
                return wrapper;

            var getter = (MethodInfo)GetGetter(property);
            // GetGetMethod with no arguments returns only a public getter, so a property whose
            // getter is non-public gets no wrapper here.
            if (!IsDifferentMethod(getter, null))
                return wrapper;

            // Delegate.CreateDelegate throws rather than returning null when the delegate type's
            // signature does not fit the accessor method.
            var getterDelegate = (Delegate)CreateDelegate(delegateType, getter);
            // Activator picks the wrapper constructor that accepts the single delegate argument
            // and throws if none fits.
            wrapper = (zKVYWAECY8fvtnuaWp.mjAOPXaHJy8YDa06dG)
                CreateInstance(wrapperType, new object[] { getterDelegate });
            return wrapper;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static FHPkJA0kL3WkjGVC7R.VN8i744aQGnsPsqRqS CreateSetterWrapper(object property)
        {
            FHPkJA0kL3WkjGVC7R.VN8i744aQGnsPsqRqS wrapper = null;

            if (!IsNotNullProperty(property, null))
                return wrapper;

            // Mirrors the getter path with different type tokens, so the delegate and wrapper
            // types here are the setter-side counterparts.
            var delegateType = ToType(ResolveTypeHandle(16777335))
                .MakeGenericType(new Type[]
                {
                    GetDeclaringType(property),
                    GetPropertyType(property)
                });
            var wrapperType = ToType(ResolveTypeHandle(33554483))
                .MakeGenericType(new Type[]
                {
                    GetDeclaringType(property),
                    GetPropertyType(property)
                });

            // A read-only property has nothing to wrap, so the null wrapper goes back.
            if (!CanWriteProperty(property))
                return wrapper;

            var setter = (MethodInfo)GetSetter(property);
            // GetSetMethod with no arguments returns only a public setter, so a non-public setter
            // also ends here with null.
            if (!IsDifferentMethod(setter, null))
                return wrapper;

            var setterDelegate = (Delegate)CreateDelegate(delegateType, setter);
            wrapper = (FHPkJA0kL3WkjGVC7R.VN8i744aQGnsPsqRqS)
                CreateInstance(wrapperType, new object[] { setterDelegate });
            return wrapper;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static PropertyAccessorFactory()
            => InitializeHelpers();

        /// <summary>
        /// Uses the PropertyInfo inequality operator; with right set to null it is true for every
        /// non-null property.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsNotNullProperty(object left, object right)
            => ((PropertyInfo)left) != ((PropertyInfo)right);

        /// <summary>
        /// Depends on ModuleTokenResolver.ModuleHandle, which that class's static constructor sets
        /// before this lookup can run.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle ResolveTypeHandle(int token)
            => Metadata.ModuleTokenResolver.GetTypeHandleFromToken(token);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type ToType(RuntimeTypeHandle handle)
            => Type.GetTypeFromHandle(handle);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetDeclaringType(object member)
            => ((MemberInfo)member).DeclaringType;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetPropertyType(object property)
            => ((PropertyInfo) property).PropertyType;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CanReadProperty(object property)
            => ((PropertyInfo) property).CanRead;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGetter(object property)
            => ((PropertyInfo)property).GetGetMethod();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateDelegate(Type delegateType, object method)
            => Delegate.CreateDelegate(delegateType, (MethodInfo)method);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateInstance(Type type, object arguments)
            => Activator.CreateInstance(type, (object[])arguments);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsAlwaysTrue()
            => true;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsAlwaysFalse()
            => false;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CanWriteProperty(object property)
            => ((PropertyInfo)property).CanWrite;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSetter(object property)
            => ((PropertyInfo)property).GetSetMethod();

        /// <summary>
        /// Called with null as right, so it reports whether an accessor method was found at all.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsDifferentMethod(object left, object right)
            => ((MethodInfo)left) != ((MethodInfo)right);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeHelpers()
        {
            a9jT2dWVtPGMj5Fqhx.TcKIaFMhQNfdS5yN4s.kLjw4iIsCLsZtxc4lksN0j();
        }
    }
}

namespace Metadata
{
    internal partial class ModuleTokenResolver
    {
        /// <summary>
        /// Set once in the static constructor; until then it is the default handle.
        /// </summary>
        internal static System.ModuleHandle ModuleHandle;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.RuntimeTypeHandle GetTypeHandleFromToken(int token)
            => ModuleHandle.GetRuntimeTypeHandleFromMetadataToken(token);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.RuntimeFieldHandle GetFieldHandleFromToken(int token)
            => ModuleHandle.GetRuntimeFieldHandleFromMetadataToken(token);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ModuleTokenResolver()
            => Vi4YraknPdwPNRZDsSc(this);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static ModuleTokenResolver()
        {
            // Runs the shared initialization before the module handle is read and stored, keeping
            // the same order as the other two classes.
            InitializeResolver();
            // Takes the first module of the assembly that declares this class; the Module array
            // returned by GetModules can be cast to object[] through array covariance.
            ModuleHandle = GetModuleHandle(
                ((object[])GetModules2(
                    GetHandleType(typeof(ModuleTokenResolver).TypeHandle).Assembly))[0]);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue() => true;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse() => false;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitializeResolver()
        {
            a9jT2dWVtPGMj5Fqhx.TcKIaFMhQNfdS5yN4s.kLjw4iIsCLsZtxc4lksN0j();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Type GetHandleType(System.RuntimeTypeHandle handle)
            => Type.GetTypeFromHandle(handle);

        /// <summary>
        /// Returns the module array as object so the caller casts it back before indexing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetModules2(object assembly)
            => ((System.Reflection.Assembly)assembly).GetModules();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.ModuleHandle GetModuleHandle(object module) => ((System.Reflection.Module) module).ModuleHandle;
    }
}
