using System;

namespace JalreRex.Commons.Exceptions
{
    /// <summary>
    /// Excepcion con clave de error, mensaje y el recurso de contenido que la describe.
    /// </summary>
    public class CommonsException : Exception
    {
        public CommonsException(string code, string message, string resourceName)
            : base(message)
        {
            Code = code;
            ResourceName = resourceName;
        }

        public string Code { get; private set; }

        public string ResourceName { get; private set; }
    }
}
