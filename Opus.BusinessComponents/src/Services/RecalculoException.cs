/*
 * Exception type for recalculation errors, with the three usual constructors passing message and
 * inner exception to Exception.
 */
namespace Opus.BusinessComponents.Services
{
    using System;

    public class RecalculoException : Exception
    {
        public RecalculoException() { }

        public RecalculoException(string message) : base(message) { }

        public RecalculoException(string message, Exception inner) : base(message, inner) { }
    }
}
