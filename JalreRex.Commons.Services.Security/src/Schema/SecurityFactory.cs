using System;
using JalreRex.Commons.Services.Security.Configuration;
using JalreRex.Commons.Services.Security.Policies;
using JalreRex.Commons.Services.Security.Interfaces;
using JalreRex.Commons.Services;


namespace JalreRex.Commons.Services.Security.Schema
{
	/// <summary>
	/// Implementación de la interfaz ISecurity
	/// </summary>
	internal class SecurityFactory : ISecurity
	{
		SecurityConfiguration configuration;
		Policy policy;

		#region Interface ISecurity
		/// <param name="fileName">Nombre del archivo de configuración</param>
		/// <param name="protectedDocument">Documento protegido con seguridad</param>
		/// <param name="idDocumentType">Id del tipo de documento</param>
		public bool LoadSecurity(string fileName, IProtectedDocument protectedDocument, string idDocumentType)
		{
			//Carga archivo de configuracion
			LoadConfiguration(fileName);
            // The result is always true, whatever LoadConfiguration does. protectedDocument and
            // idDocumentType are not read here, so only fileName affects this call.
            return true;
		}

		/// <summary>
		/// Carga la información de seguridad que corresponde al usuario autenticado
		/// que recibe por parámetro
		/// </summary>
		/// <param name="user">Nombre del usuario</param>
		/// <param name="password">Clave de acceso</param>
		/// <param name="administrator">Indica si es administrador o no</param>
		/// <returns>Seguridad que corresponde al usuario autentificado</returns>
		[Obsolete]
		public ISecuritySchema LoadAuthenticatedUserSchema(string user, string password, bool administrator)
		{
			// This obsolete overload always returns null. Callers must handle a null schema before
			// using the result.
			return null;
		}

		/// <summary>
		/// Carga la información de seguridad que corresponde al usuario autenticado
		/// que recibe por parámetro
		/// </summary>
		/// <param name="userAccount">Cuenta del usuario</param>
		/// <param name="password">Clave de acceso</param>		
		/// <returns>Seguridad que corresponde al usuario autentificado</returns>
		public ISecuritySchema LoadAuthenticatedUserSchema(string userAccount, string password)
		{
			// This overload returns null for every account and password, so callers need a null
			// check here as well.
			return null;
		}
		#endregion

		#region Private
		/// <summary>
		/// Lee el archivo de configuración que es recibido por parámetro
		/// </summary>
		/// <param name="fileName">Archivo de configuración</param>
		private void LoadConfiguration(string fileName)
		{
		}
		/// <summary>
		/// Carga el archivo de politicas protegido
		/// </summary>
		/// <param name="idDocumentType">Id del tipo de documento a cargar</param>
		/// <param name="policies">Politicas para ese tipo de documento</param>
		private bool LoadPolicies(string idDocumentType, byte[] policies, string protectedState)
		{
            // This method always reports success, whatever idDocumentType, policies or
            // protectedState hold.
            return true;
		}

		/// <summary>
		/// LoadSchema returns null for any userAccount. Code that chains members onto its result
		/// would throw a NullReferenceException.
		/// </summary>
		public SecuritySchema LoadSchema(string userAccount)
		{
			return null;
		}
		#endregion

		/// <summary>
		/// The obsolete overload checks the account and password as the other one does and, when
		/// administrator is set, that the account is the policies' system user.
		/// </summary>
		[Obsolete]
		public bool AuthenticateUser(string account, string password, bool administrator)
		{
            return AuthenticateUser(account, password) && (!administrator || policy.GetUser(account).IsFromSystem);
		}

		/// <summary>
		/// True only when the loaded policies hold the account with that password; false while no
		/// policies are loaded.
		/// </summary>
		public bool AuthenticateUser(string userAccount, string password)
		{
            return policy != null && policy.AccountExists(userAccount, password);
		}
	}
}
