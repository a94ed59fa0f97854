namespace JalreRex.Commons.Services.Security.Exceptions
{
    /// <summary>
    /// Marks access the user is not allowed; catching JalreRexSecurityException also catches this.
    /// </summary>
    public class InvalidAccessException : JalreRexSecurityException
    {
    }
}
