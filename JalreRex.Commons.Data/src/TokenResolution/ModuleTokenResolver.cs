/*
 * Turns metadata tokens into runtime type and field handles, always within one stored module. The
 * static constructor first runs the library initializer. It then takes element 0 of GetModules()
 * on the assembly that declares this class and stores that module's ModuleHandle in Module. Every
 * later call to ResolveTypeHandle or ResolveFieldHandle reads that field. Because the field is set
 * in the static constructor, the runtime ensures it is assigned before any other member of the
 * class is used, except during re-entrant calls made while that constructor is still running.
 */
using System;

namespace TokenResolution
{
    internal partial class ModuleTokenResolver
    {
        /// <summary>
        /// Any reassignment of this field changes which module every later token is resolved
        /// against.
        /// </summary>
        internal static global::System.ModuleHandle Module;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
          internal static global::System.RuntimeTypeHandle ResolveTypeHandle(global::System.Int32 token) { return global::TokenResolution.ModuleTokenResolver.Module.GetRuntimeTypeHandleFromMetadataToken(token); }
          [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
          internal static global::System.RuntimeFieldHandle ResolveFieldHandle(global::System.Int32 token) { return global::TokenResolution.ModuleTokenResolver.Module.GetRuntimeFieldHandleFromMetadataToken(token); }

              [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
              public ModuleTokenResolver() { global::TokenResolution.ModuleTokenResolver.YnIZelWYsdCOVMFhMOp(this); }
              [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
              static ModuleTokenResolver() {
                  // The initializer runs before Module is assigned, so any call it makes back into
                  // this class on the same thread sees Module at its default value.
                  global::TokenResolution.ModuleTokenResolver.InitializeLibrary();
                  // Only element 0 of the module array is used, so a token defined in any other
                  // module of the assembly cannot be resolved.
                  global::TokenResolution.ModuleTokenResolver.Module = global::TokenResolution.ModuleTokenResolver.GetModuleHandle(((global::System.Object[])global::TokenResolution.ModuleTokenResolver.GetAssemblyModules(global::TokenResolution.ModuleTokenResolver.GetTypeFromHandle(typeof(global::TokenResolution.ModuleTokenResolver).TypeHandle).Assembly))[(global::System.Int32)0]);
              }

              [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
          internal static global::System.Boolean AlwaysTrue() { return (global::System.Boolean)true; }
          [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
          internal static global::System.Boolean AlwaysFalse() { return (global::System.Boolean)false; }
          [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
          internal static void InitializeLibrary() { global::Initializer.kLjw4iIsCLsZtxc4lksN0j(); }
          [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
          internal static global::System.Type GetTypeFromHandle(global::System.RuntimeTypeHandle handle) { return global::System.Type.GetTypeFromHandle(handle); }
          /// <summary>
          /// The Module[] comes back typed as object, and the caller's cast to object[] succeeds
          /// because reference-type arrays are covariant.
          /// </summary>
          [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
          internal static global::System.Object GetAssemblyModules(global::System.Object assembly) { return ((global::System.Reflection.Assembly)assembly).GetModules(); }
          [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
          internal static global::System.ModuleHandle GetModuleHandle(global::System.Object module) { return ((global::System.Reflection.Module)module).ModuleHandle; }
    }
}
