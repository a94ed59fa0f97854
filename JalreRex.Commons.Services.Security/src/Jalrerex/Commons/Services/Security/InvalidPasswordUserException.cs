/*
 * Exception signalling a failed password check, thrown by the login code when the stored password
 * is missing or the supplied one does not match.
 */
using System;
using System.Runtime.Serialization;

namespace Jalrerex.Commons.Services.Security
{
    [Serializable]
    public class InvalidPasswordUserException : Exception
    {
        public InvalidPasswordUserException() { }
        public InvalidPasswordUserException(string message) : base(message) { }
        public InvalidPasswordUserException(string message, Exception inner) : base(message, inner) { }
        protected InvalidPasswordUserException(
            SerializationInfo info, StreamingContext context) : base(info, context) { }
    } 
}
