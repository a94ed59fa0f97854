using System.Collections.Generic;

namespace JalreRex.Commons.Services.Security.Exceptions
{
    /// <summary>
    /// Excepcion que se produce cuando se asigna un permiso que no es uno de los permitidos para el objeto.
    /// </summary>
    public class InvalidPermissionException : JalreRexSecurityException
    {
        public InvalidPermissionException(string permission, IEnumerable<string> validPermissions)
            : base(string.Format("El permiso '{0}' no es válido. Permisos válidos: {1}.", permission, string.Join(", ", validPermissions)))
        {
        }
    }
}
