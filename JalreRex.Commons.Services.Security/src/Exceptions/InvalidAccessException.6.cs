/*
 * Adds a member-less exception type, caught with any handler for the security base exception.
 */
namespace JalreRex.Commons.Services.Security.Exceptions
{
    public class InvalidAccessException : JalreRexSecurityException
    {
    }
}
