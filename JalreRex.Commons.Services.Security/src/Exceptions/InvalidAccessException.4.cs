/*
 * Empty JalreRexSecurityException subclass, catchable apart from other security exceptions.
 */
using System.Security.Permissions;
using JalreRex.Commons.Services;


namespace JalreRex.Commons.Services.Security.Exceptions
{
    public class InvalidAccessException : JalreRexSecurityException
    {
    }
}
