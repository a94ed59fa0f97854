/*
 * Declares a JalreRexSecurityException subtype that carries a UserAccount string for handlers to
 * read.
 */
namespace JalreRex.Commons.Services.Security.Exceptions
{
    public class InvalidUserException : JalreRexSecurityException
    {
        /// <summary>
        /// Any code can read this value, but only code inside this class can set it.
        /// </summary>
        public string UserAccount { get; private set; }
    }
}
