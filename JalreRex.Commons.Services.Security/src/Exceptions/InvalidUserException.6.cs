/*
 * Adds a security exception that carries a user account string.
 */
namespace JalreRex.Commons.Services.Security.Exceptions
{
    public class InvalidUserException : JalreRexSecurityException
    {
        /// <summary>
        /// The private setter means only code inside this class can assign it.
        /// </summary>
        public string UserAccount { get; private set; }
    }
}
