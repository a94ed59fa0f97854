/*
 * Access-failure security exception with no members of its own, so handlers of the security base
 * type also catch it.
 */
namespace JalreRex.Commons.Services.Security.Exceptions
{
  public class InvalidAccessException : JalreRexSecurityException
  {
  }
}
