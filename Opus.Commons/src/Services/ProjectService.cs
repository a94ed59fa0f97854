/*
 * Lets users pick project databases on a SQL Server, checks names for new projects, and reads
 * summary data from each project database. BuscarListaDeSesiones shows a search dialog whose
 * controller calls back into CustomValidationProject to filter candidate databases and into
 * ObtenerDetalleProyecto to show a summary. Selected entries become ProjectSessionInfo records
 * through CreaProjectSessionInfo, which reads each database's project row; GetProjectSessionList
 * builds the same records without a dialog. The dialog event handlers restore and save the search
 * dialog's position and size through SettingsModulo1.
 */
namespace Opus.Commons.Services
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using Jalrerex.Commons.Services.Utility.DataBaseManagement.Dialogos;
    using Jalrerex.Windows.ProjectSession;
    using DbHelper = JalreRex.Data.DbHelper;
    using Jalrerex.Commons.Services.Utility.DataBaseManagement;
    using JalreRex.Windows.ProjectSession;
    using System.Drawing;
    using Opus.Commons.Settings;
    using System.Windows.Forms;

    public class ProjectService
    {
        #region Constantes de servicio

        /// <summary>
        /// Returned by EsNombreDeProyectoValido when the database name built from the connection
        /// and the project name is longer than 255 characters.
        /// </summary>
        private const string errorLengthSuperado = "El nombre completo del proyecto (incluyendo la ruta), \n supera los 255 caracteres permitidos, por favor cambie la ruta \n y/o el nombre del nuevo proyecto.";

        /// <summary>
        /// Pairs with the 123-character limit held in maxLengthProject inside
        /// EsNombreDeProyectoValido.
        /// </summary>
        private const string errorNameLengthSuperado = "El nombre del proyecto supera los 123 caracteres permitidos, \n por favor cambie el nombre del nuevo proyecto.";

        private const string messageProjectKeyMustNotBeEmpty = @"Debe proporcionar un nombre para el proyecto.";

        private const string messageProjectKeyMustNotContainSpecialChars = @"El nombre del proyecto no puede contener caracteres especiales, sólo se aceptan alfanuméricos, espacios y guiones.";

        private const string messageProjectKeyAlreadyExists = @"Ya existe una base de datos con esa nombre.";

        /// <summary>
        /// Reads the schema version from the configuration row with Id 1; GetCurrentVersion returns
        /// it as a string.
        /// </summary>
        private const string QueryGetDatabaseVersion = @"SELECT Version FROM DataBaseConfig WHERE Id = 1;";

        /// <summary>
        /// Has no filter, so CustomValidationProject judges the database by the single scalar this
        /// query yields.
        /// </summary>
        private const string QueryGetProjectType = @"SELECT ProjectTypeId FROM ProyectoPropuesta;";

        /// <summary>
        /// The LEFT JOIN keeps the project row even when it has no client. CreaProjectSessionInfo
        /// reads only the first row and only Nombre, ProyectoPropuestaId, ProjectTypeId and
        /// ProtectionString, by column name.
        /// </summary>
        private const string QueryObtenerProjectInfo = @"SELECT p.ProyectoPropuestaId, p.Nombre, p.Descripcion, 
                                                       p.FechaCreacion, p.ProjectTypeId, p.ProtectionString, 
                                                       c.Nombre AS Cliente, p.Autor FROM ProyectoPropuesta p
                                                       LEFT JOIN Cliente c ON p.ClienteId = c.ClienteId";

        /// <summary>
        /// Read by ordinal in ObtenerDetalleProyecto: 0 Autor, 1 Descripcion, 2 FechaCreacion, 3
        /// Cliente, 4 ImporteTotal. Reordering these columns breaks that mapping. InfoAdic, Version
        /// and Estado are selected but not read.
        /// </summary>
        private const string QueryGetProject = @"SELECT p.Autor, p.Descripcion, p.FechaCreacion, c.Nombre AS Cliente, hp.ImporteTotal, p.InfoAdic, p.Version, p.Estado
                                                FROM ProyectoPropuesta p LEFT JOIN Cliente c ON p.ClienteId = c.ClienteId
                                                LEFT JOIN HojaDePresupuesto hp ON p.HojaDePresupuestoId = hp.HojaDePresupuestoId;";

        /// <summary>
        /// ProjectType and ProjectTypeCatalogo are the only ProjectTypeId values
        /// CustomValidationProject accepts, compared case-sensitively.
        /// </summary>
        private const string ProjectType = "proyectoPropuesta";

        private const string ProjectTypeCatalogo = "catalogosGeneralesM1";

        /// <summary>
        /// Passed to the search controller as the module, and compared case-insensitively in
        /// CreaProjectSessionInfo. A match gives Budgeting; any other module gives DamEstimating.
        /// </summary>
        private const string BudgetModule = "Proyectos";

        #endregion

        #region Métodos públicos

        /// <summary>
        /// Returns null when the dialog ends with anything but OK. An OK with no selection returns
        /// an empty list. Contains relies on ProjectSessionInfo's own equality, so whether repeated
        /// selections collapse depends on that type.
        /// </summary>
        public IList<ProjectSessionInfo> BuscarListaDeSesiones(InfoConexion infoConexionDefault, bool soloLocal)
        {
            // The detail and validation methods go in as callbacks, so the controller can show
            // summaries and drop databases of other project types.
            var buscarController = new BuscarProyectoController(BudgetModule, infoConexionDefault, DatabaseServicesFactoryM1.LocalDbInstanceName, ObtenerDetalleProyecto, this.CustomValidationProject, true);
            // Subscribed before the dialog is shown, so saved geometry is applied when it
            // initializes and stored when it closes.
            buscarController.buscarDialogo.AfterInicializeDialogEvent += this.AfterInicializeDialogBuscarEvent;
            buscarController.buscarDialogo.BeforeClosingDialogEvent += this.BeforeClosingDialogBuscarEvent;
            var dialogResult = soloLocal ?
              buscarController.MostrarBusquedaDePropuestasLocal() :
              buscarController.MostrarDialogoDeBusqueda();

            if (dialogResult == DialogResult.OK)
            {
                IList<ProjectSessionInfo> result = new List<ProjectSessionInfo>();
                List<ProjectSessionInfoBase> projectsSelected = buscarController.ObtenerPropuestasSeleccionadas();
                // Read from the controller after the dialog has closed, not taken from
                // infoConexionDefault, so the sessions use the connection the dialog ended with.
                InfoConexion infoConexionSelected = buscarController.InfoConexion;
                foreach (ProjectSessionInfoBase item in projectsSelected)
                {
                    var projectSessionInfo = CreaProjectSessionInfo(infoConexionSelected, item);
                    if (!result.Contains(projectSessionInfo))
                    {
                        result.Add(projectSessionInfo);
                    }
                }
                return result;
            }

            return null;
        }

        /// <summary>
        /// Opens its own connection to the named database and returns true only for the two
        /// accepted project types. Connection or query failures propagate; finally still closes the
        /// connection.
        /// </summary>
        public bool CustomValidationProject(string databaseName, InfoConexion infoConexion)
        {
            using (IDbConnection conn =
              SQLServerConnectionStringFactory.CreateDbConnection(infoConexion, databaseName))
            {
                try
                {
                    conn.Open();

                    string projectType = DbHelper.GetScalar<string>(conn, QueryGetProjectType);
                    return projectType.Equals(ProjectType)
                        || projectType.Equals(ProjectTypeCatalogo);
                }
                finally
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Uses two connections in turn: GetCurrentVersion reads the version first, then the
        /// private overload reads the summary.
        /// </summary>
        public ProjectSessionExtract ObtenerDetalleProyecto(IDataRepositoryInfo dri)
        {
            InfoConexion infoConexion = new InfoConexion(dri);
            string version = this.GetCurrentVersion(dri);
            return this.ObtenerDetalleProyecto(infoConexion, dri.DataBaseName, dri.Ubicacion, version);
        }

        #endregion

        #region Metodos privados

        /// <summary>
        /// Takes the version already stored on psib instead of querying it, and takes the location
        /// from a DataRepositoryInfo built for that database.
        /// </summary>
        private ProjectSessionExtract ObtenerDetalleProyecto(
          ProjectSessionInfoBase psib,
          InfoConexion infoConexion)
        {
            var dri = new JalreRex.Windows.ProjectDataRepository.DataRepositoryInfo(infoConexion, psib.DataBaseName);
            return this.ObtenerDetalleProyecto(infoConexion, psib.DataBaseName, dri.Ubicacion, psib.DatabaseVersion);
        }

        private ProjectSessionExtract ObtenerDetalleProyecto(
          InfoConexion infoConexion,
          string databaseName,
          string ubicacion,
          string version)
        {
            // Starting from the empty summary means a project table with no rows still yields a
            // non-null result.
            var result = ProjectSessionExtract.ResumenVacio();

            using (IDbConnection conn =
              SQLServerConnectionStringFactory.CreateDbConnection(infoConexion, databaseName))
            {
                try
                {
                    conn.Open();
                    using (IDataReader dr = DbHelper.GetData(conn, QueryGetProject))
                    {
                        // Each row replaces result, so the last row read wins. Null columns become
                        // empty strings, DateTime.MinValue or zero; for example, a null
                        // ImporteTotal gives total 0. The value stored in name is the client name
                        // from ordinal 3.
                        while (dr.Read())
                        {
                            var description = dr.IsDBNull(1) ? string.Empty : dr.GetString(1);
                            var author = dr.IsDBNull(0) ? string.Empty : dr.GetString(0);
                            var creationDate = dr.IsDBNull(2) ? DateTime.MinValue : dr.GetDateTime(2);
                            var name = dr.IsDBNull(3) ? string.Empty : dr.GetString(3);
                            var total = dr.IsDBNull(4) ? decimal.Zero : dr.GetDecimal(4);
                            result = new ProjectSessionExtract(description, author, creationDate, name, total, ubicacion, version);
                        }

                        dr.Close();
                    }
                }
                finally
                {
                    // Closes only a connection that is still open. An Open call that threw leaves
                    // nothing to close.
                    if (conn.State == ConnectionState.Open)
                    {
                        conn.Close();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// The stored location is applied only when both coordinates are nonzero. X=0, Y=150 leaves
        /// the dialog where it starts. Size follows the same rule for width and height.
        /// </summary>
        private void AfterInicializeDialogBuscarEvent(object sender, EventArgs e)
        {
            BuscarProyectoDialogo dialog = (BuscarProyectoDialogo)sender;

            SettingsModulo1 settingsModulo1 = new SettingsModulo1();
            settingsModulo1.DialogoSettings(dialog.Name);

            if (settingsModulo1.DialogPropertysParams.Ubicacion_X != 0 && settingsModulo1.DialogPropertysParams.Ubicacion_Y != 0)
            {
                dialog.Location = new Point(settingsModulo1.DialogPropertysParams.Ubicacion_X, settingsModulo1.DialogPropertysParams.Ubicacion_Y);
            }
            if (settingsModulo1.DialogPropertysParams.Medidas_W != 0 && settingsModulo1.DialogPropertysParams.Medidas_H != 0)
            {
                dialog.Size = new Size(settingsModulo1.DialogPropertysParams.Medidas_W, settingsModulo1.DialogPropertysParams.Medidas_H);
            }
        }

        /// <summary>
        /// Reloads the entry for this dialog name, overwrites its position and size with the
        /// current ones and saves. AfterInicializeDialogBuscarEvent reads these values the next
        /// time the dialog opens.
        /// </summary>
        private void BeforeClosingDialogBuscarEvent(object sender, EventArgs e)
        {
            BuscarProyectoDialogo dialog = (BuscarProyectoDialogo)sender;
            SettingsModulo1 settingsModulo1 = new SettingsModulo1();
            settingsModulo1.DialogoSettings(dialog.Name);
            settingsModulo1.DialogPropertysParams.dialog = dialog.Name;
            settingsModulo1.DialogPropertysParams.Ubicacion_X = dialog.Location.X;
            settingsModulo1.DialogPropertysParams.Ubicacion_Y = dialog.Location.Y;
            settingsModulo1.DialogPropertysParams.Medidas_W = dialog.Size.Width;
            settingsModulo1.DialogPropertysParams.Medidas_H = dialog.Size.Height;
            settingsModulo1.Save();
        }

        /// <summary>
        /// Lists the module's databases through the discovery service, with CustomValidationProject
        /// as the filter. Unlike BuscarListaDeSesiones, it adds every entry without checking for
        /// duplicates.
        /// </summary>
        public List<ProjectSessionInfo> GetProjectSessionList(InfoConexion infoConexion, string modulo)
            {
            var databaseCatalog = DatabaseServicesFactory.BuildDatabaseDiscoveryServiceFromInfoConexion(infoConexion);
            var projectSessionInfoBaseList = databaseCatalog.GetProjectList(modulo, false, this.CustomValidationProject);

            var projectSessionList = new List<ProjectSessionInfo>();
            foreach (var projectSessionInfoBase in projectSessionInfoBaseList)
            {
                var psi = this.CreaProjectSessionInfo(infoConexion, projectSessionInfoBase);
                projectSessionList.Add(psi);
            }

            return projectSessionList;
        }

        /// <summary>
        /// Needs at least one row in ProyectoPropuesta: with none, Rows[0] throws.
        /// ProyectoPropuestaId is cast straight to int. The connection's credentials are copied
        /// into the session, and LastAccessDate is set to the time of creation.
        /// </summary>
        private ProjectSessionInfo CreaProjectSessionInfo(InfoConexion infoConexion, ProjectSessionInfoBase psib)
        {
            DataTable data = DbHelper.GetDataSet(SQLServerConnectionStringFactory.CreateForDataBase(infoConexion, psib.DataBaseName), QueryObtenerProjectInfo).Tables[0];

            var projectSessionInfo = new ProjectSessionInfo
            {
                Path = infoConexion.Server,
                UserId = infoConexion.UserName,
                Password = infoConexion.Password,
                IntegratedSecurity = infoConexion.IntegratedSecurity,
                DataBaseName = psib.DataBaseName,
                DatabaseVersion = psib.DatabaseVersion,
                Modulo = string.Compare(psib.Modulo, BudgetModule, true) == 0 ? DataRepositoryModule.Budgeting :
                      DataRepositoryModule.DamEstimating,
                Title = data.Rows[0]["Nombre"].ToString(),
                ProjectRootId = (int)data.Rows[0]["ProyectoPropuestaId"],
                ProjectTypeId = data.Rows[0]["ProjectTypeId"].ToString(),
                IsTemplate = false,
                ProtectionString = data.Rows[0]["ProtectionString"].ToString(),
                LastAccessDate = DateTime.Now
            };

            return projectSessionInfo;
        }

        /// <summary>
        /// Opens a connection built from the repository info, returns the version scalar, and
        /// closes the connection in finally even when the query throws.
        /// </summary>
        public string GetCurrentVersion(IDataRepositoryInfo repositoryInfo)
        {
            using (IDbConnection conn =
              SQLServerConnectionStringFactory.CreateDbConnection(
              new InfoConexion(repositoryInfo), repositoryInfo.DataBaseName))
            {
                try
                {
                    conn.Open();
                    return DbHelper.GetScalar<string>(conn, QueryGetDatabaseVersion);
                }
                finally
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Returns an empty string for a valid name. Otherwise it returns the message of the first
        /// failed check, in this order: empty, special characters, 123-character name,
        /// 255-character full name, existing database. A 124-character name therefore fails before
        /// the full name is built. Existence is checked only when evalExists is true, and it uses
        /// the full database name.
        /// </summary>
        public string EsNombreDeProyectoValido(InfoConexion infoConexion, string projectName, bool evalExists)
        {
            if (new JalreRex.Commons.Services.EspecificacionCadenaNula().EsSatisfechaPor(projectName))
            {
                return messageProjectKeyMustNotBeEmpty;
            }

            if (new JalreRex.Commons.Services.EspecificacionCadenaConCaracteresEspeciales().EsSatisfechaPor(projectName))
            {
                return messageProjectKeyMustNotContainSpecialChars;
            }

            var maxLengthProject = 123;
            if (projectName.Length > maxLengthProject)
            {
                return errorNameLengthSuperado;
            }

            var projectNameFullPath = DatabaseServicesFactory.BuildDatabaseNameFromInfoConexion(infoConexion, projectName);
            if (projectNameFullPath.Length > 255)
            {
                return errorLengthSuperado;
            }

            if (evalExists)
            {
                if (ExisteProyecto(projectNameFullPath))
                {
                    return messageProjectKeyAlreadyExists;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Checks through a SQL Server manager built from settings, not through any connection the
        /// caller holds.
        /// </summary>
        public bool ExisteProyecto(string fullProjectName)
        {
            return DatabaseServicesFactoryM1.BuildSqlServerManagerFromSettings().DatabaseExists(fullProjectName);
        }

        #endregion
    }

}
