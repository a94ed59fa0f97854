/*
 * Exception type for expression-evaluation errors, offering the three standard constructors that
 * pass the message and inner exception to the base.
 */
using System;

namespace Opus.BusinessDomain.Services
{
    public class EvaluadorDeExpresionesException : Exception
    {
        public EvaluadorDeExpresionesException()
        {
        }

        public EvaluadorDeExpresionesException(string message)
            : base(message)
        {
        }

        public EvaluadorDeExpresionesException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
