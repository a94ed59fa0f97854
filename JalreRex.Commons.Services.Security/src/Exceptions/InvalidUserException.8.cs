/*
 * Security exception that carries the user account involved; only the class itself can set that
 * account.
 */
using System.Runtime.CompilerServices;

namespace JalreRex.Commons.Services.Security.Exceptions
{
  public class InvalidUserException : JalreRexSecurityException
  {
    public string UserAccount
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
      [MethodImpl(MethodImplOptions.NoInlining)] private set;
    }
  }
}
