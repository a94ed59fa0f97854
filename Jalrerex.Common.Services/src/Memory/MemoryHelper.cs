namespace Jalrerex.Common.Services.Memory
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Provides methods to free unused memory.
    /// </summary>
    public class MemoryHelper
    {
        /// <summary>
        /// Clears the memory of unused objects.
        /// </summary>
        public static void ClearMemory()
        {
        }

        /// <summary>
        /// Sets the working set size of the specified process.
        /// </summary>
        /// <param name="pProcess">The process whose working set size is to be set.</param>
        /// <param name="dwMinimumWorkingSetSize">The minimum working set size for the process.</param>
        /// <param name="dwMaximumWorkingSetSize">The maximum working set size for the process.</param>
        /// <returns>If the function succeeds, the return value is true.</returns>
        [DllImport("KERNEL32.DLL", EntryPoint = "SetProcessWorkingSetSize", SetLastError = true,
            CallingConvention = CallingConvention.StdCall)]
        public static extern bool SetProcessWorkingSetSize(IntPtr pProcess, int dwMinimumWorkingSetSize,
            int dwMaximumWorkingSetSize);
    }
}
