namespace JalreRex.Commons.Services.Security.Exceptions
{
    /// <summary>
    /// Excepcion que se produce cuando el usuario en session no tiene los suficientes permisos para ejecutar una tarea o proceso.
    /// </summary>
    public class InvalidAccessException:JalreRexSecurityException
    {


    }
}
