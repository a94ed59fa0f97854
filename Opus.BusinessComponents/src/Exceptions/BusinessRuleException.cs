/*
 * Exception raised with just a message, passed to the base Exception constructor.
 */
using System;

namespace Opus.BusinessComponents.Exceptions
{
    public class BusinessRuleException : Exception
    {
        public BusinessRuleException( string message ) : base( message )
        {
        }
    }
}
