/*
 * Holds, for one document type, its DocumentType, its Policy and the paths of its policies and
 * configuration files. Each is set and read through plain properties with no checks, and the two
 * delete methods leave this state unchanged.
 */
using JalreRex.Commons.Services.Security.Configuration;
using JalreRex.Commons.Services.Security.Interfaces;
using JalreRex.Commons.Services.Security.Policies;
using JalreRex.Commons.Services;

namespace JalreRex.Commons.Services.Security.Schema
{
	#region SecurityRelation

	/// <summary>
	///  Objeto con la informacion de los estados y las politicas para un TipoDeDocumento
	/// </summary>
	internal class SecurityRelation
	{
		DocumentType documentType;
		Policy policy;
		string policiesFile;
		string configurationFile;

		#region  Constructor
		public SecurityRelation() 
		{
		}
		#endregion

		#region Properties
		/// <summary>
		/// SearchByDocumentType in SecurityMaintenanceHelper reads DocumentType.Name, so a relation
		/// left with a null DocumentType makes that search throw.
		/// </summary>
		public DocumentType DocumentType
		{
			get { return documentType; }
			set { documentType = value; }
		}
		public Policy Policy
		{
			get { return policy; }
			set { policy = value; }
		}
		public string PoliciesFile
		{	
			get{ return policiesFile;}
			set{ policiesFile = value;}
		}
		public string ConfigurationFile
		{	get{ return configurationFile;}
			set{ configurationFile = value;}		
		}


		#endregion

		#region Metodos
		public void DeleteSecuriyObject(SecurityObject objectToDelete)
		{

		}

		public void DeletePermmissions(int idSecurityObject)
		{

		}
		#endregion

	}

	#endregion

}
