namespace JalreRex.Commons.Services.Security
{
    public class SecurityHelper
    {
        /// <summary>
        /// The ref arguments are never assigned, so callers keep whatever values they passed in.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GetUser(string stringConnection, string account, ref string externalName, ref string externalPassword)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private byte[] ObtenerPoliticas(string stringConnection)
        {
            // Always null; no policy data is read from the connection.
            return null;
        }
    }
}
