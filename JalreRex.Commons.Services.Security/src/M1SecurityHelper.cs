namespace JalreRex.Commons.Services.Security
{
    /// <summary>
    /// Administrator checks against policy data; in this build both methods return a fixed result.
    /// </summary>
    public class M1SecurityHelper
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IsM1Administrator(string user, string password, byte[] policies)
        {
            // Always true, whatever the user, password or policy bytes, including null or empty
            // input.
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool IsAdministrator(Policies.Policy policy, string userName, string password)
        {
            return true;
        }
    }
}
