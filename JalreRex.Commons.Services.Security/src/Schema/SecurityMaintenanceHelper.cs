using System.Windows.Forms;
using System.Collections.Generic;
using JalreRex.Commons.Services ;
using JalreRex.Commons.Services.Security.Configuration;
using JalreRex.Commons.Services.Security.Policies;
using JalreRex.Commons.Services.Security.Exceptions;

namespace JalreRex.Commons.Services.Security.Schema
{
	internal class SecurityMaintenanceHelper
	{

		private SecurityConfiguration configuration;
		/// <summary>
		/// The list instance is readonly and is handed out directly by SecurityRelations. Callers
		/// add and remove items on this same list, and the reference is never replaced.
		/// </summary>
		readonly List<SecurityRelation> securityRelations = new List<SecurityRelation>();
		#region Propiedades
		public List<SecurityRelation> SecurityRelations
		{
			get { return securityRelations; }
		}
		public SecurityConfiguration Configuration
		{
			get { return configuration; }
		}
		#endregion

		#region Constructor
		public SecurityMaintenanceHelper()
		{
		}

		#endregion

		#region Configuracion
		/// <summary>
		/// Instancia el archivo de configuración para trabajarlo en tiempo de ejecución
		/// </summary>
		public void NewConfiguration()
		{
			// This replaces any configuration already held. A Configuration reference taken
			// earlier still points to the previous object.
			configuration = new SecurityConfiguration();
		}


		/// <summary>
		/// Lee el archivo de configuración que es recibido por parámetro
		/// </summary>
		/// <param name="configurationFileName">Archivo de configuración</param>
		public void LoadConfiguration(string configurationFileName)
		{
		}

		#endregion

		#region Politicas

		/// <summary>
		/// Carga el archivo de politicas 
		/// </summary>
		/// <param name="idDocumentType">Id del tipo de documento a cargar</param>
		/// <param name="fileName">Archivo de Politicas</param>
		public bool LoadPolicies(string idDocumentType, string fileName)
		{
            // This always returns true, so a false result never reaches callers from this
            // overload.
            return true;
		}


		/// <summary>
		/// Carga el archivo de politicas protegido
		/// </summary>
		/// <param name="idDocumentType">Id del tipo de documento a cargar</param>
		/// <param name="policies">Politicas de seguridad</param>
		public bool LoadPolicies(string idDocumentType, byte[] policies,string protectedState)
		{

            // The byte-array overload also always returns true, for any policies content or
            // protectedState.
            return true;
		}

		/// <summary>
		/// Obtiene el id del tipo de documento protegido
		/// </summary>
		/// <param name="fileName">Archivo de politicas procesado</param>
		/// <returns>Id del tipo de documento protegido</returns>
		public string GetIdDocumentTypePolicies(string fileName)
		{

            // This always returns null. Callers comparing the id must allow for null.
            return null;

		}

		/// <summary>
		///  Obtiene el id del tipo de documento protegido
		/// </summary>
		/// <param name="policies">Archivo de politicas procesado</param>
		/// <returns> id del tipo de documento protegido</returns>
		public string GetIdDocumentTypePolicies(byte[] policies)
		{

            // The byte-array overload returns null for every input, the same as the file-name
            // version.
            return null;

		}
		/// <summary>
		/// This returns true for any idDocumentType.
		/// </summary>
		public bool SavePolicies(string idDocumentType)
		{
			return true;
		}

		/// <summary>
		/// The protected-state overload returns null instead of a byte array. Callers writing the
		/// result out must check it first.
		/// </summary>
		public byte[] SavePolicies(string idDocumentType, string protectedState)
		{
			return null;
		}

		#endregion

		#region Metodos

		public void BuildDocumentType()
		{
		}

		public SecurityRelation SearchByDocumentType(string idDocumentType)
		{
			SecurityRelation result;
			return ((result = securityRelations.Find(relacion=> relacion.DocumentType.Name == idDocumentType)) !=null) ? result : null;
		}

		#endregion

	}
}
