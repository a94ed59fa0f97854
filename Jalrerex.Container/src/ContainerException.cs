using System;

namespace Jalrerex.Container
{
    /// <summary>
    /// Thrown by a container lookup that finds no item under the id asked for.
    /// </summary>
    public class ContainerException : ApplicationException
    {
        public ContainerException(string message) : base(message)
        {
        }
    }
}
