using System.Collections.Generic;
using Jalrerex.Commons.Services.Utility.DataBaseManagement;
using Jalrerex.Commons.Services.Utility.DataBaseManagement.Dialogos;
using JalreRex.Data;
using System.Linq;

using JalreRex.Data.ProjectSession;
using JalreRex.Domain;
using Opus.Control.Aplicacion.Services.ExplosionDeRecursos;

namespace Opus.Control.Aplicacion.Services.Dialog
{
    using NHibernate;
    using NHibernate.Linq;

    using Opus.Control.Domain;
    using Opus.Control.Domain.Bodega;
    using Opus.Control.Domain.ExplosionDeRecursos;
    using Opus.Control.Domain.Implementation;
    using System.Data.SqlClient;
    using System.Windows.Forms;
    using Opus.Commons.Services;

    public class AbrirProyectoController
    {
        /// <summary>
        /// The module name under which 017's ProjectService lists budget works.
        /// </summary>
        private const string ModuloPresupuesto = "Proyectos";

        private ProjectSessionServiceM2 sessionService;
        private ProjectSessionList listaDeSesiones;

        public DataRepositoryInfo Selectedproject { get; set; }
        
        public void MostrarDialogo()
        {
            CargarListaDeSesiones();
            IAbrirProyectoDialogo dialogo = CrearDialogo();
            dialogo.EnlazarListaDeSesiones(listaDeSesiones);
            dialogo.SetItemFocused(Selectedproject);
            BuscarSesion(dialogo);
        }

        public void BuscarSesion(IAbrirProyectoDialogo dialogo)
        {
            // When OK is accepted but no session matches the path, the dialog is shown again
            // recursively until one matches or the user cancels.
            if (dialogo.Mostrar() == System.Windows.Forms.DialogResult.OK)
            {
                Selectedproject = dialogo.ObtenerSesionSeleccionada();
                var session = this.ObtenerNuevaSesion();

                if (session.Count > 0)
                {
                    Selectedproject = session.FirstOrDefault();
                }
                else
                {
                    BuscarSesion(dialogo);
                }
            }
        }

        public ProjectSessionExtract ObtenerResumenDeProyecto(DataRepositoryInfo dataSessionInfo)
        {
            return this.sessionService.GetProjectSessionExtract(dataSessionInfo);
        }

        /// <summary>
        /// The session leaves the list and the saved session list; the dialog shows what is left.
        /// </summary>
        public void EliminarProyectoDelRepositorio(IAbrirProyectoDialogo dialogo, DataRepositoryInfo dataSessionInfo)
        {
            if (dataSessionInfo != null && listaDeSesiones.Remove(dataSessionInfo))
            {
                sessionService.SaveProjectSessionList(listaDeSesiones);
                dialogo.EnlazarListaDeSesiones(listaDeSesiones);
            }
        }

        /// <summary>
        /// Searches the servers of the listed works for the budget works that the list doesn't hold
        /// (017 ProjectService), and adds them to the list and the saved session list.
        /// </summary>
        public void BuscarProyectos(IAbrirProyectoDialogo dialogo)
        {
            ProjectService proyectos = new ProjectService();
            foreach (DataRepositoryInfo servidor in listaDeSesiones.GroupBy(s => s.Name).Select(g => g.First()).ToList())
            {
                try
                {
                    foreach (JalreRex.Windows.ProjectSession.ProjectSessionInfo encontrada in proyectos.GetProjectSessionList(new InfoConexion(servidor), ModuloPresupuesto))
                    {
                        DataRepositoryInfo obra = sessionService.ToDataRepositoryInfo(encontrada);
                        if (!listaDeSesiones.Contains(obra))
                        {
                            sessionService.AddOrUpdateProjectSession(listaDeSesiones, obra);
                        }
                    }
                }
                catch (SqlException ex)
                {
                    MessageBox.Show(dialogo as Form, servidor.Path + ": " + ex.Message, "Buscar obras", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            sessionService.SaveProjectSessionList(listaDeSesiones);
            dialogo.EnlazarListaDeSesiones(listaDeSesiones);
        }

        private void CargarListaDeSesiones()
        {
            sessionService = new ProjectSessionServiceM2();
            // Budget and control sessions: the main window opens a ControlIntegral session as a control project window.
            listaDeSesiones = sessionService.GetProjectSessionList();
        }

        /// <summary>
        /// Defines el tipo de dialogo apropiado para el coneto.
        /// </summary>
        /// <returns></returns>
        private IAbrirProyectoDialogo CrearDialogo()
        {
            return new AbrirProyectoDialog(this);
        }

        private IList<DataRepositoryInfo> ObtenerNuevaSesion()
        {
            // Selectedproject must not be null here. Sessions are matched by server and database:
            // the works of one server share its Path.
            return listaDeSesiones.Sessions.Where(s => s.Equals(Selectedproject)).ToList();
        }
    }
}
