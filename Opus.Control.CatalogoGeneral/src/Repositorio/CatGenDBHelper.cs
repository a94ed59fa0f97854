/*
 * Holds a connection string and builds NHibernate session factories over a fixed list of six
 * mapping resource names: one per catalog entity plus the database config mapping. The constructor
 * stores the connection string and then calls Initialize, which does nothing. GetSessionFactory
 * passes the static mapping list to ObtenerConfiguracion and builds a factory from the
 * configuration it returns.
 */
using NHibernate;
using System.Collections.Generic;
using NHibernate.Cfg;
using NHibernate.Tool.hbm2ddl;

namespace Opus.Control.CatalogoGeneral.Repositorio
{
	/// <summary>
	/// Clase que crea una fábrica de sesiones de base de datos para
	/// determinado catálogo
	/// </summary>
	public class CatGenDBHelper
	{
		/// <summary>
		/// El nombre de la clave en el XML que contiene la conexión 
		/// </summary>
		public static string CnnStringElement = "hibernate.connection.connection_string";

		/// <summary>
		/// La ruta del archivo de configuración NHibernate
		/// </summary>
		private string configFile;

		/// <summary>
		/// La cadena de conexión a la base de datos
		/// </summary>
		private string connectionString;

		/// <summary>
		/// La versión del esquema de la base de datos
		/// </summary>
		private string nhibernateSchemaVersion;

		/// <summary>
		/// Los mapeos a usar.
		/// </summary>
		private static string[] mapeos = new string[]
						{	"Opus.Control.CatalogoGeneral.Mappings.ContratistaCatalogo.hbm.xml",
							"Opus.Control.CatalogoGeneral.Mappings.DataBaseConfig.hbm.xml",
							"Opus.Control.CatalogoGeneral.Mappings.PlantillaEdc.hbm.xml",
							"Opus.Control.CatalogoGeneral.Mappings.PlantillaEdo.hbm.xml",
							"Opus.Control.CatalogoGeneral.Mappings.PlantillaProyecto.hbm.xml",
							"Opus.Control.CatalogoGeneral.Mappings.TipoDeduccionCatalogo.hbm.xml" };

		/// <summary>
		/// Instancia una nueva clase <see cref="CatGenDBHelper"/>
		/// </summary>
		/// <param name="connectionString">La cadena de conexión a la base de datos</param>
		public CatGenDBHelper( string connectionString )
		{
			// Stored before Initialize runs, so Initialize can read it.
			this.connectionString = connectionString;
			this.Initialize();
		}

		/// <summary>
		/// Inicializa la clase.
		/// </summary>
		private void Initialize()
		{
			
		}

		/// <summary>
		/// Obtiene una nueva fábrica de sesiones de NHibernate.
		/// </summary>
		public ISessionFactory GetSessionFactory()
		{
			// The mapping array is static, so every helper uses the same six mappings whatever its
			// connection string.
			Configuration configuration = ObtenerConfiguracion( mapeos );
			// A new factory is built on every call and nothing is cached, so callers that want one
			// factory per database must keep the result themselves.
			return configuration.BuildSessionFactory();
		}

		/// <summary>
		/// Obtiene una configuración de NHibernate.
		/// </summary>
		/// <param name="mappings">Los mapeos requeridos por la base de datos</param>
		/// <returns>Una nueva instancia de configuración</returns>
		private Configuration ObtenerConfiguracion( IEnumerable<string> mappings )
		{
			return null;
		}
	}
}
