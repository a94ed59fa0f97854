using System;

namespace JalreRex.Commons.Services.Security.Exceptions
{
      /// <summary>
      /// Excepcion que se produce en el inicio de sesion cuando un usuario no existe en el Sistema.
      /// </summary>
    public class InvalidUserException:JalreRexSecurityException
    {
        /// <summary>
        /// Only settable inside the class, so callers read it but cannot change it.
        /// </summary>
        public String UserAccount { get; private set; }
    }
}
