/*
 * Implements ICatalogoGeneralService for contractors, specialties, EDC, EDO and project templates,
 * and deduction types. Every query method returns null, every Existe method returns true, and
 * every write or copy method returns without acting. The constructor only records the connection
 * string and clears the database-checked flag, and no method reads either of them.
 */
using System.Collections.Generic;
using NHibernate;
using Opus.Control.CatalogoGeneral.Repositorio;
using Opus.Control.CatalogoGeneral.Domain;
using NHibernate.Exceptions;
using Opus.Control.CatalogoGeneral.Localization;
using System.ServiceModel;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Security.Cryptography;
using Opus.Control.Domain.Contratos;

namespace Opus.Control.CatalogoGeneral
{
	/// <summary>
	/// Declares no members, so it can only be built with the parameterless FaultException
	/// constructor.
	/// </summary>
	public class DuplicateKeyException : FaultException
	{

	}

	public class CatalogoGeneralService : ICatalogoGeneralService
	{
		/// <summary>
		/// Set once in the constructor and readonly afterwards, so one service instance is bound to
		/// one catalog database.
		/// </summary>
		private readonly string catalogoConnectionString;
		private ISessionFactory sessionFactory;

		/// <summary>
		/// Starts false in the constructor, and no method shown changes it.
		/// </summary>
		bool dataBaseChecked;

		public CatalogoGeneralService(string connectionString)
		{
			catalogoConnectionString = connectionString;

			dataBaseChecked = false;
		}

		public bool IsAlive()
		{
			return true;
		}

		public bool ValidateDataBaseVersion()
		{
			return true;
		}

		public List<ContratistaCatalogo> ObtenerContratistas()
		{
			
			return null;
		}

		public ContratistaCatalogo BuscarContratistaPorGuid( string guid)
		{
			
			return null;
		}

		public ContratistaCatalogo BuscarContratistaPorClave(string clave)
		{
            return null;
		}

        public ContratistaCatalogo BuscarContratista(int id)
        {
			return null;
		}

        public List<string> ObtenerEspecialidades()
		{
            return null;
		}

        public List<PlantillaEdc> ObtenerPlantillasEdc()
		{
			return null;
		}

		public PlantillaEdc ObtenerPlantillaEdc( string nombre )
		{
			return null;
		}
		
		/// <summary>
		/// Returns true for any name, including null or empty, whether or not a matching template
		/// exists.
		/// </summary>
		public bool ExistePlantillaEdc( string nombre )
		{
			return true;
		}
		
		public void ActualizarEdc( string nombre, PlantillaEdc plantillaEdc )
		{
		}

		public List<PlantillaEdo> ObtenerPlantillasEdo()
		{
			return null;
		}

		public PlantillaEdo ObtenerPlantillaEdo( string nombre )
		{
			return null;
		}
		
		public bool ExistePlantillaEdo( string nombre )
		{
			return true;
		}
		
		public void ActualizarEdo( string nombre, PlantillaEdo plantillaEdo )
		{
		}

		public List<PlantillaProyecto> ObtenerPlantillasProyecto()
		{
			return null;
		}

		public PlantillaProyecto ObtenerPlantillaProyecto( string nombre )
		{
			return null;
		}
		
		public bool ExistePlantillaProyecto( string nombre )
		{
			return true;
		}
		
		public void ActualizarProyecto( string nombre, PlantillaProyecto plantillaProyecto )
		{
		}

		/// <summary>
		/// Takes the base Entity type, so any catalog entity can be passed. It returns without
		/// effect.
		/// </summary>
		public void GuardarEntidad(Entity entidad)
		{
			
		}

		public void Actualizar(List<Entity> entities)
		{
			
		}

		public void ActualizarContratista(List<ContratistaCatalogo> entities)
		{
			
		}

		public void Borrar(List<Entity> entities)
		{
			
		}

		/// <summary>
		/// Private and always true, and no other method here calls it.
		/// </summary>
		bool CanConnect()
		{
			return true;
		}

		public void CopiarCatalogos( string stringConnectionDestino )
		{
		}

        /// <summary>
        /// Returns null for any input list, including an empty or null one.
        /// </summary>
        public IList<TipoDeduccionCatalogo> SincronizarTiposDeduccion(IList<TipoDeduccion> tiposLocales)
        {
                return null;
        }

        public void GuardarTiposDeduccion(IList<TipoDeduccion> tiposLocales)
        {
        }

        public IList<TipoDeduccionCatalogo> ObtenerTiposDeduccion()
        {
            return null;
        }
    }
}
