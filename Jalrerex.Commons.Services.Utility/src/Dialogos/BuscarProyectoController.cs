namespace Jalrerex.Commons.Services.Utility.DataBaseManagement.Dialogos
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Jalrerex.Windows.ProjectSession;

    /// <summary>
    /// logica buscar
    /// </summary>
    public class BuscarProyectoController
    {
        /// <summary>
        /// Default LocalDB server name given by the caller.
        /// </summary>
        private string localDbServer;
        /// <summary>
        /// Module used to filter proposals by exact match; null means no filtering.
        /// </summary>
        private string modulo;
        /// <summary>
        /// Projects picked in the dialog, returned by ObtenerPropuestasSeleccionadas.
        /// </summary>
        private List<ProjectSessionInfoBase> propuestasSeleccionadas;
        private bool desdeConfiguracionCatalogos;
        /// <summary>
        /// Repositories in use when the dialog opens.
        /// </summary>
        private InfoConexion infoConexionDefault;
        /// <summary>
        /// Repository the user chose, set only after a search has been shown.
        /// </summary>
        private InfoConexion infoConexion;

        /// <summary>
        /// Dialog driven by this controller; it is public so the dialog and caller can reach it.
        /// </summary>
        public BuscarProyectoDialogo buscarDialogo;
        /// <summary>
        /// Caller-supplied function that turns a session entry plus its connection into a standard
        /// project extract.
        /// </summary>
        private Func<ProjectSessionInfoBase, InfoConexion, ProjectSessionExtract> funcObtenerInfoProject;
        /// <summary>
        /// Caller-supplied check that a project, given its database name and connection, is
        /// compatible.
        /// </summary>
        private Func<string, InfoConexion, bool> funCustomValidationProject;

        public bool DesdeConfiguracionCatalogos
        {
            get
            {
                return true;
            }

            set
            {
            }
        }

        /// <summary>
        /// Info con los datos de los repositorios actuallmente utilizados
        /// </summary>
        internal InfoConexion InfoConexionDefault
        {
            get
            {
                return null;
            }

            set
            {
            }
        }

        /// <summary>
        /// Info con los datos de la conexion con el repositorio que se desea cambiar a
        /// </summary>
        /// <remarks>
        /// Este campo se llena despues de MostrarBusqueda()
        /// </remarks>
        public InfoConexion InfoConexion
        {
            get
            {
                return null;
            }

            set
            {
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="modulo">
        /// Se filtraran aquellas propuestas que coincidan exactamente con el modulo.
        /// Si es null no se filtrara nada
        /// </param>
        /// <param name="infoConexionDefault">
        /// Info con los datos de los repositorios actuallmente utilizados
        /// </param>
        /// <param name="localDbServer">Localdb default Server</param>
        /// <param name="funcObtenerInfoProject">
        /// Funcion para obtener la data del proyecto en un formato standar
        /// </param>
        /// <param name="funCustomValidationProject">
        /// Funcion para validar la compatibilidad del proyecto
        /// </param>
        /// <param name="permitirSeleccionMultiple">
        /// True para que permita seleccionar mas de un proyecto
        /// </param>
        public BuscarProyectoController(string modulo, InfoConexion infoConexionDefault, string localDbServer, Func<ProjectSessionInfoBase, InfoConexion, ProjectSessionExtract> funcObtenerInfoProject, Func<string, InfoConexion, bool> funCustomValidationProject, bool permitirSeleccionMultiple)
        {
        }

        /// <summary>
        /// Shows the search dialog; the caller reads InfoConexion and the selection only after this
        /// returns.
        /// </summary>
        public DialogResult MostrarDialogoDeBusqueda()
        {
            return default(DialogResult);
        }

        /// <summary>
        /// Muestra el BuscarPropuestaDialog. Si el usuario hace clic en OK, la lista de proyectos locales se lee en
        /// ListaDeProyectos.
        /// </summary>
        /// <returns>OK si la exploración fue completada con éxito, CANCEL en caso contrario.</returns>
        public DialogResult MostrarBusquedaDePropuestasLocal()
        {
            return default(DialogResult);
        }

        /// <summary>
        /// Busca pr información del proyecto
        /// </summary>
        /// <returns></returns>
        /// <remarks>
        /// Debe llamarse después de MostrarDialogoDeBusqueda()
        /// </remarks>
        public ProjectSessionExtract ObtenerDetallesDeLaPropuesta(ProjectSessionInfoBase psib)
        {
            return default(ProjectSessionExtract);
        }

        /// <summary>
        /// Valida el proyecto si es valido
        /// </summary>
        /// <returns>Descripcion invalido o mensaje de error</returns>
        /// <remarks>
        /// Debe llamarse después de MostrarDialogoDeBusqueda() y ObtenerDetallesDeLaPropuesta()
        /// </remarks>
        public string EsUnProyectoValido(ProjectSessionInfoBase psib)
        {
            return null;
        }

        public bool IsProjectTypeValido(string dataBaseName)
        {
            return true;
        }

        public InfoConexion ObtenerDatosDeConexion()
        {
            return null;
        }

        /// <summary>
        /// Busca pr nosotros proyectos locales dentro de la carpeta especificada y sus subcarpetas.
        /// </summary>
        /// <returns>Lista de datos de los proyectos encontrados.</returns>
        internal List<ProjectSessionInfoBase> ObtenerPropuestas(InfoConexion infoConexion)
        {
            return null;
        }

        /// <summary>
        /// Netrgm los proyectos que se encuentran dentro de la base de datos del sistema
        /// </summary>
        /// <returns></returns>
        internal List<ProjectSessionInfoBase> ObtenerTodosLosProyectos(InfoConexion infoConexion)
        {
            return null;
        }

        public List<ProjectSessionInfoBase> ObtenerPropuestasSeleccionadas()
        {
            return null;
        }

        /// <summary>
        /// Tells whether the given server name refers to a LocalDB instance.
        /// </summary>
        public bool ServerIsLocaldb(string nameServer)
        {
            return true;
        }
    }
}
