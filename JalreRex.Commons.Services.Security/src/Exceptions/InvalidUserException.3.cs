/*
 * Security exception that carries a user account string, which callers can read but only code
 * inside the class can set.
 */
using System;
namespace JalreRex.Commons.Services.Security.Exceptions {
	public class InvalidUserException: JalreRexSecurityException {
		public String UserAccount { get; private set; }
	}
}
