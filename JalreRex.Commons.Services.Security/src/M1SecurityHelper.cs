namespace JalreRex.Commons.Services.Security
{
    /// <summary>
    /// Administrator checks against policy data: the account must stand in the policies with that
    /// password and be the system's own (administrator) user.
    /// </summary>
    public class M1SecurityHelper
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IsM1Administrator(string user, string password, byte[] policies)
        {
            return IsAdministrator(Policies.PoliciesFactory.LoadPolicies(policies), user, password);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool IsAdministrator(Policies.Policy policy, string userName, string password)
        {
            return policy != null && policy.AccountExists(userName, password) && policy.GetUser(userName).IsFromSystem;
        }
    }
}
