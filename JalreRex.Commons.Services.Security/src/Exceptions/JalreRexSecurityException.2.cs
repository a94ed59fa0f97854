using System;

namespace JalreRex.Commons.Services.Security.Exceptions
{
    /// <summary>
    /// Base type for security errors, so one catch can cover every security failure.
    /// </summary>
    public class JalreRexSecurityException : JalreRexException
    {
    }

    public class InvalidUserException : JalreRexSecurityException
    { 
        private string account;
        public string UserAccount { get; private set; }
    }

    public class InvalidAccessException : JalreRexSecurityException
    { 
    }

    /// <summary>
    /// Root of the suite's exception types; it adds nothing to Exception.
    /// </summary>
    public class JalreRexException : Exception
    {
    }
}
