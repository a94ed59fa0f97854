namespace JalreRex.Commons.Services.Security.Exceptions
{
    /// <summary>
    /// Excepcion que se produce cuando no se encuentra un objeto del esquema de seguridad (usuario, objeto de seguridad).
    /// </summary>
    public class ObjectNotFoundException : JalreRexSecurityException
    {
        public ObjectNotFoundException(object key, string objectType)
            : base(string.Format("No se encontró {0} '{1}'.", objectType, key))
        {
        }
    }
}
