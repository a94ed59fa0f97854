namespace JalreRex.Commons.Services.Security.Exceptions
{
	/// <summary>
	/// Derives from JalreRexException, so handlers catching that type also catch security errors.
	/// </summary>
	public class JalreRexSecurityException : JalreRexException
	{
	}
}
