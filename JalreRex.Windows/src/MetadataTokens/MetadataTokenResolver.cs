/*
 * Turns integer metadata tokens into runtime type and field handles. Each token is resolved
 * against the first module of the assembly that contains this class.
 */
using System;

namespace MetadataTokens
{
    internal class MetadataTokenResolver
    {
        /// <summary>
        /// Captured once by the static initializer. Tokens passed to the resolve methods must
        /// belong to this module, or the handle lookup throws.
        /// </summary>
        internal static ModuleHandle moduleHandle = typeof(MetadataTokenResolver).Assembly.GetModules()[0].ModuleHandle;

        /// <summary>
        /// NoInlining keeps each resolver as its own call frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle ResolveTypeHandle(int token)
        {
            return moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static RuntimeFieldHandle ResolveFieldHandle(int token)
        {
            return moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
        }
    }
}
