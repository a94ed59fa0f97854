namespace JalreRex.Commons.Services.Security.Exceptions
{
    /// <summary>
    /// Excepcion generica en el modulos de seguridad.
    /// </summary>
      public  class JalreRexSecurityException:JalreRexException
      {
          public JalreRexSecurityException() : base(null)
          {
          }

          protected JalreRexSecurityException(string message) : base(message)
          {
          }


      }
}
