/*
 * Base type for the security exceptions, extending JalreRexException; both the access and user
 * exceptions derive from it and add nothing to it.
 */
using JalreRex.Commons.Services;
namespace JalreRex.Commons.Services.Security.Exceptions {
	public class JalreRexSecurityException: JalreRexException {
	}
}
