/*
 * Security error for a rejected user, exposing the account as read-only.
 */
using System.Runtime.CompilerServices;

namespace JalreRex.Commons.Services.Security.Exceptions
{
    public class InvalidUserException : JalreRexSecurityException
    {
        public string UserAccount { get; private set; }
    }
}
