namespace JalreRex.Commons.Services.Security.Exceptions
{
    /// <summary>
    /// Common base for security failures, so callers can catch every security error with one
    /// handler while other JalreRexException types pass through.
    /// </summary>
    public class JalreRexSecurityException : JalreRexException
    {
    }
}
