/*
 * Exception signalling that login found no user for the given account; it is thrown before any
 * password check, and carries no extra data of its own.
 */
using System;

using System.Runtime.Serialization;

namespace Jalrerex.Commons.Services.Security
{
    [Serializable]
    public class NonExistentUserException : Exception
    {
        public NonExistentUserException() { }
        public NonExistentUserException(string message) : base(message) { }
        public NonExistentUserException(string message, Exception inner) : base(message, inner) { }
        protected NonExistentUserException(
            SerializationInfo info, StreamingContext context) : base(info, context) { }
    } 
}
