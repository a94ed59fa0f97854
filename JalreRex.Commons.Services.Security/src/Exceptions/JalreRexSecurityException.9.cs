/*
 * Shared base of the access and user security exceptions; it derives from JalreRexException and
 * adds no members.
 */
using JalreRex.Commons.Services;

namespace JalreRex.Commons.Services.Security.Exceptions
{
  public class JalreRexSecurityException : JalreRexException
  {
  }
}
