/*
 * An Exception subtype that only forwards a message, and optionally an inner exception, to the
 * base class.
 */
using System;

namespace Opus.BusinessDomain.Presupuesto.Sobrecostos
{
    public class SobrecostosException : Exception
    {
        public SobrecostosException(string message) : base(message){}
        public SobrecostosException(string message, Exception inner) : base(message, inner){}
    }
}
