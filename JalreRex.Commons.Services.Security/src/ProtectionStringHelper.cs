using System;

namespace JalreRex.Commons.Services.Security
{
    /// <summary>
    /// Creates, reads and updates protection strings that mark stored items as protected.
    /// </summary>
    public class ProtectionStringHelper
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IsProtected(string protectionString, string name)
        {
            // Always true, so every item reads as protected regardless of the string or name
            // passed.
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IsProtected(string protectionString, string name, bool decrypt)
        {
            // The decrypt flag has no effect here; the result is always true.
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IsValid(string protectionString, string name)
        {
            // Always true, so no protection string is ever rejected, even a null one.
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IsValid(string protectionString, string name, bool decrypt)
        {
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string CreateProtectionString(string name, bool protectedState)
        {
            // Always returns null, whatever the state requested, so callers storing the result
            // store null.
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string CreateUpdatedProtectionString(string name, string protectionString)
        {
            // Always null; the incoming protection string is not carried over.
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string ChangeProtectedState(string protectedString, bool protectedState)
        {
            // Always null, so a changed state cannot be read back from the result.
            return null;
        }

        #region private MEMBER METHODS
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string ExtractProtectionStringId(string protectionString)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string ExtractProtectionStringState(string protectionString)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int GetState(bool protectedState, Random random)
        {
            // Always 0 for either state; the Random argument is not read.
            return 0;
        }
        #endregion

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string DecryptProtectionString(string protectionString)
        {
            // Always null, even for a non-empty input.
            return null;
        }
    }          
}
