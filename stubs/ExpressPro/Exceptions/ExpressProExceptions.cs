// Stands in for USP.Express.Pro (formula parser): the exceptions its callers catch or throw.
using System;

namespace USP.Express.Pro.Exceptions
{
    /// <summary>A formula that cannot be read or evaluated: syntax, unknown function, bad operands.</summary>
    public class EvaluateException : Exception
    {
        public EvaluateException(string message, Exception inner = null) : base(message, inner) { }
    }

    /// <summary>A formula names a variable that the parser does not hold.</summary>
    public class UnknownVariablesException : EvaluateException
    {
        public UnknownVariablesException(string name) : base("Unknown variable: " + name) { }
    }

    /// <summary>A function gets a wrong number or type of arguments.</summary>
    public class InvalidArgumentException : EvaluateException
    {
        public InvalidArgumentException() : base("Invalid argument") { }
        public InvalidArgumentException(string message) : base(message) { }
    }
}
