/*
 * Initialize sets the static enabled flag to false, which is already the default value of a static
 * bool.
 */
namespace ModuleInitialization
{
    internal class RuntimeInitializer
    {
        private static bool enabled;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
            RuntimeInitializer.enabled = false;
        }
    }
}
