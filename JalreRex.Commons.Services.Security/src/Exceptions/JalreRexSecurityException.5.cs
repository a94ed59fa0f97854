/*
 * Empty JalreRexException subclass that InvalidAccessException and InvalidUserException both
 * derive from.
 */
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;
using JalreRex.Commons.Services;

namespace JalreRex.Commons.Services.Security.Exceptions
{
    public class JalreRexSecurityException : JalreRexException
    {
    }
}
