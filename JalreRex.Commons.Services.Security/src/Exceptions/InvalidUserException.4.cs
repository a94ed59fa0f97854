/*
 * JalreRexSecurityException subclass exposing a UserAccount string that only this class can
 * assign.
 */
using System.Security.Permissions;
using JalreRex.Commons.Services;


namespace JalreRex.Commons.Services.Security.Exceptions
{
    public class InvalidUserException : JalreRexSecurityException
    {

        public string UserAccount { get; private set; }
    }
}
