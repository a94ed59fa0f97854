/*
 * Security exception exposing a user account that callers can read but not set.
 */
namespace JalreRex.Commons.Services.Security.Exceptions
{
	public class InvalidUserException : JalreRexSecurityException
	{
		public string UserAccount
		{
			get;
			private set;
		}
	}
}
