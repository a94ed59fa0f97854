/*
 * Base for the security exceptions above, itself derived from the shared services exception type.
 */
namespace JalreRex.Commons.Services.Security.Exceptions
{
    public class JalreRexSecurityException : JalreRex.Commons.Services.JalreRexException
    {
    }
}
