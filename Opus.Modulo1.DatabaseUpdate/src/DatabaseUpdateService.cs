/*
 * Decides whether a project or catalog database needs a schema upgrade by comparing the Version
 * text in DatabaseConfig with the version of a loaded assembly whose name contains
 * "DatabaseUpdate". ActualizarBd drives the flow: it tells the user the result, asks about updates
 * that change the budget total, backs up the database, runs the update scripts and then rebuilds
 * ADU entity views on the same connection. ActualizacionesCambianImporteDeProyecto fills the
 * static actualizacionesPendientes list and resolves update strategies from the Windsor container.
 * ActualizarBd's finally block hands those entries to the container and empties the list, so the
 * two calls must run in that order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Castle.Windsor;
using DevExpress.XtraEditors;
using JalreRex.Commons;
using JalreRex.Commons.Services.Adu;
using JalreRex.Commons.Services.Adu.Interfaces;
using JalreRex.Commons.Services.DbAccess;
using JalreRex.DataBaseUpdate;
using JalreRex.Windows;
using JalreRex.Windows.ProjectSession;
using Jalrerex.Commons.Services.Utility.DataBaseManagement;
using Jalrerex.Container;
using DbHelper = JalreRex.Data.DbHelper;

namespace Opus.Modulo1.DatabaseUpdate
{
    public class DatabaseUpdateService
    {
        /// <summary>
        /// Shown with a Yes/No choice when the database version is lower; {0} is the database file
        /// name without extension, {1} the database version, {2} the assembly version.
        /// </summary>
        private const string mensajeActualizacionNecesaria = "El proyecto '{0}' fue creado con una versión previa de OPUS. Para abrirlo debe ser actualizado.\n¿Desea actualizarlo ahora?\n\nVersión del proyecto: {1}\nVersión de OPUS: {2}";
        /// <summary>
        /// Used whenever the database version is not lower than the assembly version, so it is only
        /// informative and the update is refused.
        /// </summary>
        private const string mensajeActualizacionRequerido = "El proyecto '{0}' fue creado con una versión más reciente de OPUS.\nPara abrirlo debe actualizar la aplicación a la última revisión disponible.\n\nVersión del proyecto: {1}\nVersión de OPUS: {2}";

        /// <summary>
        /// Version strings from the one after the database version up to the assembly version. It
        /// is shared by all calls, so two updates running at once would overwrite each other's
        /// list.
        /// </summary>
        private static List<string> actualizacionesPendientes;

        /// <summary>
        /// Runs ActualizarA2015Service first, then requires an exact match, so an older and a newer
        /// database both return false.
        /// </summary>
        public static bool DatabaseIsUpToDate(IDataRepositoryInfo repositoryInfo)
        {
            var actualizador = new ActualizarA2015Service();
            actualizador.ActualizarBaseDeDatos(repositoryInfo);

            Version versionBaseDeDatos = ObtenerVersionEnBd(repositoryInfo);
            Version versionEnsamblado = ObtenerVersionEnEnsamblado(ObtenerEnsamblado());

            return (versionBaseDeDatos == versionEnsamblado);
        }

        /// <summary>
        /// The second argument reaches DbUpdaterController.ExecuteUpdate as its scriptsPath.
        /// </summary>
        public static bool UpdateCatalogDatabaseSchema(IDataRepositoryInfo repositoryInfo)
        {
            return ActualizarBd(repositoryInfo, "CatalogoUniversal");
        }

        public static bool UpdateProjectDatabaseSchema(IDataRepositoryInfo repositoryInfo)
        {
            return ActualizarBd(repositoryInfo, "Obra");
        }

        /// <summary>
        /// Every row of DatabaseConfig is read and the last one wins; with no rows the result is
        /// null. Text found as a key in VersionMappings is replaced by its mapped value before
        /// parsing, and text that new Version cannot parse throws.
        /// </summary>
        public static Version ObtenerVersionEnBd(IDataRepositoryInfo repositoryInfo)
        {
            string versionTexto = null;
            using (SqlConnection sqlConexion = ObtenerSqlConnection(repositoryInfo))
            {
                IDataReader reader = DbHelper.GetData(sqlConexion, "select Version from DatabaseConfig;");
                while (reader.Read())
                {
                    versionTexto = reader.GetString(0);
                }
            }

            if ((versionTexto != null) && ActualizarA2015Service.VersionMappings.ContainsKey(versionTexto))
            {
                versionTexto = ActualizarA2015Service.VersionMappings[versionTexto];
            }

            return (versionTexto == null ? null : new Version(versionTexto));
        }

        /// <summary>
        /// Takes the first loaded assembly, in GetAssemblies order, whose simple name contains
        /// "DatabaseUpdate" (case-sensitive substring). It falls back to this class's assembly,
        /// whose version is the update target.
        /// </summary>
        private static Assembly ObtenerEnsamblado()
        {
            return AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(e => e.GetName().Name.Contains("DatabaseUpdate"))
                   ?? typeof(DatabaseUpdateService).Assembly;
        }

        private static Version ObtenerVersionEnEnsamblado(Assembly ensamblado)
        {
            return ensamblado.GetName().Version;
        }


        private static bool ActualizarBd(IDataRepositoryInfo repositoryInfo, string scriptsPath)
        {
            Version versionBaseDeDatos = ObtenerVersionEnBd(repositoryInfo);
            Version versionEnsamblado = ObtenerVersionEnEnsamblado(ObtenerEnsamblado());
            bool necesitaActualizar = versionBaseDeDatos < versionEnsamblado;
            // Either way the user sees a dialog; the flag tells NotificacionDialog whether to
            // offer the update.
            string mensaje = necesitaActualizar ? mensajeActualizacionNecesaria : mensajeActualizacionRequerido;
            mensaje = String.Format(mensaje, Path.GetFileNameWithoutExtension(repositoryInfo.DataBaseName),
                versionBaseDeDatos, versionEnsamblado);
            DialogResult resultado = new NotificacionDialog().MostrarDialogo(mensaje, necesitaActualizar);
            // Stops when the database is not older or the user did not answer Yes.
            if (!necesitaActualizar || (resultado != DialogResult.Yes))
            {
                return false;
            }
            // The variable is reused: false now means the user cancelled the confirmation about
            // budget totals.
            necesitaActualizar = ActualizacionesCambianImporteDeProyecto(versionBaseDeDatos, versionEnsamblado, repositoryInfo);
            if (!necesitaActualizar)
            {
                return false;
            }

            // Saved so the finally block can restore it after RegeneraAdus has set the cursor to
            // Default.
            Cursor origen = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                string backupName = Path.GetFileNameWithoutExtension(repositoryInfo.DataBaseName) + "_" + versionBaseDeDatos + ".bak";
                // A failed backup rethrows, so the scripts never run on an unbacked-up database.
                RespaldarBaseDeDatos(repositoryInfo, backupName);
                return Ejecutar(repositoryInfo, versionEnsamblado.ToString(), scriptsPath);
            }
            finally
            {
                // Runs only after both prompts were accepted, and runs whether the backup or the
                // scripts succeed or throw.
                IWindsorContainer container = IocContainer.Instance.GetContainer();

                foreach (var version in actualizacionesPendientes)
                {
                    container.Release(version);
                }
                actualizacionesPendientes.Clear();
                Cursor.Current = origen;
            }
        }//fin ActualizarBd

        /// <summary>
        /// Shows the error text to the user and then rethrows, so callers still see the failure.
        /// </summary>
        public static void RespaldarBaseDeDatos(IDataRepositoryInfo repositoryInfo, string backupName)
        {
            SqlServerManager sql = DatabaseServicesFactory.BuildSqlServerManagerFromInfoConexion(new InfoConexion(repositoryInfo));
            try
            {
                sql.BackupDatabaseAs(repositoryInfo.DataBaseName, backupName);
            }
            catch (Exception e)
            {
                XtraMessageBox.Show("Se intentó realizar un respaldo de la obra , pero ocurrió un error al realizarlo. " + e, System.Windows.Forms.Application.ProductName);
                throw;
            }
        }

        /// <summary>
        /// ADU views are regenerated after ExecuteUpdate whatever its boolean result; they are
        /// skipped only if it throws.
        /// </summary>
        private static bool Ejecutar(IDataRepositoryInfo repositoryInfo, string assemblyVersion, string scriptsPath)
        {

            bool ejecutoCorrectamente;
            using (SqlConnection cnn = ObtenerSqlConnection(repositoryInfo))
            {
                var ensamblado = ObtenerEnsamblado();
                var controller = new DbUpdaterController(cnn, repositoryInfo.DataBaseName, ensamblado);
                ejecutoCorrectamente = controller.ExecuteUpdate(assemblyVersion, scriptsPath);
                RegeneraAdus(cnn);
            }
            return ejecutoCorrectamente;
        }

        private static SqlConnection ObtenerSqlConnection(IDataRepositoryInfo repositoryInfo)
        {
            return SQLServerConnectionStringFactory.CreateDbConnection(repositoryInfo.Path, repositoryInfo.DataBaseName,
                repositoryInfo.UserId, repositoryInfo.Password, repositoryInfo.IntegratedSecurity);
        }

        /// <summary>
        /// ADUs with no EntityView are skipped. The cursor is reset to Default, not to its earlier
        /// state.
        /// </summary>
        private static void RegeneraAdus(SqlConnection cnn)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                AduService service = new AduService();
                IEnumerable<IAduInfo> adus = service.GetAduList(cnn);
                foreach (IAduInfo adu in adus)
                {
                    if (String.IsNullOrEmpty(adu.EntityView))
                    {
                        continue;
                    }
                    service.AddToEntityView(adu, cnn);
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }//fin RegeneraAdus

        /// <summary>
        /// Este método pregunta al usuario si debe aplicar las actualizaciones cuyo efecto es cambiar el Importe del Proyecto
        /// </summary>
        private static bool ActualizacionesCambianImporteDeProyecto(Version inicial, Version final, IDataRepositoryInfo repositoryInfo)
        {
            IWindsorContainer container = IocContainer.Instance.GetContainer();
            actualizacionesPendientes = new List<string>();
            DataInfo updateInformation = container.Resolve<DataInfo>();

            while (inicial != final)
            {
                actualizacionesPendientes.Add(updateInformation.Versions[inicial.ToString()]);
                inicial = new Version(updateInformation.Versions[inicial.ToString()]);
            }

            // Each pending version string is the component key used to resolve its
            // IUpdateStrategy.
            var updateStrategies = actualizacionesPendientes.Select(version => container.Resolve<IUpdateStrategy>(version)).ToList();


            // Finds the first ModuloUnoUpdateStrategy that would change the budget total and marks
            // it to apply; strategies of other types are never asked.
            bool change = false;
            foreach (var updateStrategy in updateStrategies)
            {
                var strategy = updateStrategy as ModuloUnoUpdateStrategy;
                if (strategy != null && (strategy.CambiaraTotalDelPresupuesto(repositoryInfo)))
                {
                    strategy.AplicarActualizacion = true;
                    change = true;
                    break;
                }
            }

            // With no such strategy the update proceeds without asking.
            if (!change)
            {
                return true;
            }
            using (var form = new ConfirmaCambiosDatabaseDialog(repositoryInfo.DataBaseName))
            {
                DialogResult resultado = form.ShowDialog();
                // Cancel aborts the whole update; any other result continues, with the affected
                // strategies applied only on Yes.
                if (resultado == DialogResult.Cancel)
                {
                    return false;
                }

                //Guardando la opción por si se abre una nueva ventana de "Datos de resumen de presupuesto"
                IEventLauncher launcher = IocContainer.Instance.GetContainer().Resolve<IEventLauncher>();
                if (launcher != null)
                {
                    IMainForm mainForm = (IMainForm)launcher.GetItem("MainForm");
                    if (mainForm != null)
                    {
                        // Stores the choice as "1" or "0" under option PP4439 of the Tramite
                        // group.
                        mainForm.SetOptionAjuste((int)AjustesUsuario.GrupoOpciones.Tramite, "PP4439", resultado == DialogResult.Yes ? "1" : "0");
                    }
                }
                // Every affected strategy is asked again and set to the user's choice, overriding
                // the true set in the first loop.
                foreach (var updateStrategy in updateStrategies)
                {
                    var strategy = updateStrategy as ModuloUnoUpdateStrategy;
                    if (strategy != null && (strategy.CambiaraTotalDelPresupuesto(repositoryInfo)))
                    {
                        strategy.AplicarActualizacion = (resultado == DialogResult.Yes);
                    }
                }
                return true;
            }
        }
    }
}
