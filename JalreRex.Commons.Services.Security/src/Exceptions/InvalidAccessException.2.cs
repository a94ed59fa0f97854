/*
 * Declares an exception type with no members of its own, so JalreRexSecurityException handlers
 * also catch it.
 */
namespace JalreRex.Commons.Services.Security.Exceptions
{
    public class InvalidAccessException : JalreRexSecurityException
    {
    }
}
