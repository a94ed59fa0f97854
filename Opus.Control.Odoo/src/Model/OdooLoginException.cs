/*
 * Wraps a failed Odoo login, keeping the user and password that were tried and the inner
 * exception's message.
 */
using System;

namespace Opus.Control.Odoo.Model
{
    public class OdooLoginException : Exception
    {
        public string Usuario { get; }
        public string Contrasenia { get; }

        public OdooLoginException(string usuario, string contrasenia, Exception innerException)
            : base(innerException.Message, innerException)
        {
            Usuario = usuario;
            Contrasenia = contrasenia;
        }
    }
}
