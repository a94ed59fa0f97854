namespace JalreRex.Commons.Services.Security.Exceptions
{
	/// <summary>
	/// Catching JalreRexSecurityException also catches this refused-access error.
	/// </summary>
	public class InvalidAccessException : JalreRexSecurityException
	{
	}
}
