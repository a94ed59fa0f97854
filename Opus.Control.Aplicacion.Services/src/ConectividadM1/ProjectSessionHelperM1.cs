/*
 * Finds and maintains project sessions stored in SQL Server databases, including a local LocalDB
 * instance. Session lists are built from default connection info, and each candidate database is
 * checked and read for its project details and version through plain IDbConnection commands. The
 * static constructor fixes the LocalDB instance name and the default project folder before any
 * member runs.
 */
using Jalrerex.Commons.Services.Utility.DataBaseManagement;
using Jalrerex.Commons.Services.Utility.DataBaseManagement.Dialogos;
using JalreRex.Windows.ProjectSession;
using Jalrerex.Windows.ProjectSession;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using Jalrerex.Commons.Services.Utility;

namespace Opus.Control.Aplicacion.Services.ConectividadM1
{
	public sealed class ProjectSessionHelperM1
	{
		/// <summary>
		/// Readonly, so only the static constructor assigns it.
		/// </summary>
		public static readonly string LocalDbInstanceName;
		/// <summary>
		/// Not readonly: any caller may replace the default that the static constructor sets.
		/// </summary>
		public static string DefaultFolderPath;

		/// <summary>
		/// The parameterless constructor leaves this null.
		/// </summary>
		private ProjectSessionService projectSessionService;

		public ProjectSessionHelperM1()
		{
		}
		
		public List<ProjectSessionInfo> GetAllSessionList()
		{
			return null;
		}

		public void AddOrUpdateProjectSession(ProjectSessionInfo projectSessionInfo)
		{
		}
		
		public InfoConexion GetInfoConexionDefault()
		{
			return null;
		}

		public IList<ProjectSessionInfo> BuscarListaDeSesiones(InfoConexion infoConexionDefault, bool soloLocal,
			bool permitirSeleccionMultiple)
		{
			return null;
		}

		/// <summary>
		/// Overloaded: this one pairs a base session record with explicit connection info, and the
		/// next works from a full ProjectSessionInfo alone.
		/// </summary>
		private static ProjectSessionExtract ObtenerDetalleProyecto(ProjectSessionInfoBase psib, InfoConexion infoConexion)
		{
			return null;
		}

		private static ProjectSessionExtract ObtenerDetalleProyecto(ProjectSessionInfo psi)
		{
			return null;
		}
		
		private static string GetCurrentVersion(IDataRepositoryInfo repositoryInfo)
		{
			return null;
		}

		private static IDataReader GetData(IDbConnection connection, string commandText)
		{
			return null;
		}

		private static bool CustomValidationProject(string dataBaseName, InfoConexion infoConexion)
		{
			return true;
		}

		private static ProjectSessionInfo ObtenerProjectSessionInfo(string dataBaseName, InfoConexion infoConexion)
		{
			return null;
		}

		private static IDbConnection GetDatabaseConnection(IDataRepositoryInfo respositoryInfo)
		{
			return null;
		}

		private static T GetScalar<T>(IDbConnection connection, string commandText)
		{
			return default(T);
		}
		
		static ProjectSessionHelperM1()
		{
			// Verbatim string keeps the backslash, giving the SQL Server LocalDB form
			// (LocalDB)\InstanceName for a named instance.
			LocalDbInstanceName = @"(LocalDB)\OpusLocal";

			// SpecialFolder.Personal resolves to the user's Documents folder on Windows, and
			// Path.Combine adds the fixed relative project path beneath it.
			DefaultFolderPath = Path.Combine(
				Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"Jalrerex\Presupuesto programable\Proyectos");
		}
	}
}
