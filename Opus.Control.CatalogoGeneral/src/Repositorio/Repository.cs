/*
 * Generic data-access wrapper over an NHibernate session factory, limited to Entity types. It
 * offers lookups by field and by id, contractor and catalog queries, save, delete, and a bulk
 * transfer of contractors and EDC, EDO and project templates. Every read returns null and every
 * write returns without using the factory, which the constructor only stores.
 */
using NHibernate;
using System.Collections.Generic;
using Opus.Control.CatalogoGeneral.Domain;

namespace Opus.Control.CatalogoGeneral.Repositorio
{
	/// <summary>
	/// Clase stándar para acceder a datos genéricos de NHibernate
	/// </summary>
	/// <typeparam name="T">El tipo de las entidades con que se trabaja</typeparam>
	internal class Repository<T> where T : Entity
	{
		/// <summary>
		/// La fábrica de sesiones de NHibernate
		/// </summary>
		private ISessionFactory sessionFactory;

		/// <summary>
		/// Inicializa una nueva instancia de la clase <see cref="Repository{T}"/>
		/// </summary>
		/// <param name="sessionFactory">La fábrica de sesiones de NHibernate</param>
		public Repository( ISessionFactory sessionFactory )
		{
			// Kept as given with no null check.
			this.sessionFactory = sessionFactory;
		}

		/// <summary>
		/// Obtiene las entidades mapeadas por NHibernate.
		/// </summary>
		/// <returns>Una lista de las entidades</returns>
		public IList<T> GetEntities()
		{
			return null;
		}

		/// <summary>
		/// Obtiene una entidad usando un campo y valor de consulta.
		/// </summary>
		/// <param name="field">El nombre del campo</param>
		/// <param name="value">El valor del campo</param>
		/// <returns>La entidad correspondiente</returns>
		public T GetEntity( string field, object value )
		{
			return null;
		}

		/// <summary>
		/// The return type is fixed to ContratistaCatalogo whatever T is, so this can be called on
		/// any Repository&lt;T&gt;.
		/// </summary>
		public ContratistaCatalogo GetContratista( string field, object value )
		{
    
		return null;
        }

        /// <summary>
        /// Overload resolution decides which lookup runs: GetEntity(5) binds here, while
        /// GetEntity("Id", 5) binds to the field-and-value overload.
        /// </summary>
        public T GetEntity(int id)
        {
            return null;
        }

        /// <summary>
        /// Guarda preferentemente un objeto en la base de datos.
        /// Si no existe, crea uno.
        /// Si ya existe actualiza
        /// </summary>
        /// <param name="entidad">La entidad a guardar</param>
        public void Save(Entity entidad)
		{
			
		}

		/// <summary>
		/// Takes Entity rather than T, so an entity of another type is accepted too. Save does the
		/// same.
		/// </summary>
		public void Delete(Entity entidad)
		{
			
		}

		/// <summary>
		/// TR has no constraint, unlike T, so callers may ask for types outside Entity.
		/// </summary>
		public List<TR> ObtenerCatalogo<TR>(string field, object value)
		{
			return null;
		}

		public IList<string> ObtenerEspecialidades()
		{
			return null;
		}

		public void Transferir( IList<ContratistaCatalogo> contratistas, IList<PlantillaEdc> plantillasEdc,
                                IList<PlantillaEdo> plantillasEdo, IList<PlantillaProyecto> plantillasProyecto )
		{
		}
	}
}
