/*
 * Declares an access exception that inherits everything from the security exception base and adds
 * no members of its own.
 */
namespace JalreRex.Commons.Services.Security.Exceptions {
	public class InvalidAccessException: JalreRexSecurityException {
	}
}
