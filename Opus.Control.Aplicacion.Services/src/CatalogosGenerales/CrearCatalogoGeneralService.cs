/*
 * Groups the steps for building the shared general-catalog database. Execute takes the connection
 * details, and the private helpers take an assembly, a SqlServerManager, a database name and a
 * script or file name, so scripts are read from embedded resources and run against that database.
 */
using System.Reflection;
using Jalrerex.Commons.Services.Utility.DataBaseManagement;
using Jalrerex.Windows.ProjectSession;

namespace Opus.Control.Aplicacion.Services.CatalogosGenerales
{
	public class CrearCatalogoGeneralService
	{
		/// <summary>
		/// Database name that the catalog operations below refer to.
		/// </summary>
		public const string CatalogoGeneralDatabaseName = "CatalogosOpus";

		public static void Execute(InfoConexion infoConexion)
		{
			
		}

		private static void ExecuteScript(Assembly assembly, SqlServerManager server, string databaseName,
			string scriptName)
		{
			
		}

		private static string GetScriptFromResource(Assembly assembly, string fileName)
		{
			return null;
		}
	}
}
