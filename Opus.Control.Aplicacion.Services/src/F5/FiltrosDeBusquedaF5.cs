/*
 * Declares the enums and view contract for the F5 search: whether tasks or resources are searched,
 * whether the match must sit at the start or anywhere, and a view that lists projects, marks or
 * returns the selected ones, sets the active session and returns the chosen resource.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JalreRex.Windows.ProjectSession;
using JalreRex.Gui.DataTransfer;

namespace Opus.Control.Aplicacion.Services.F5
{
    public enum TipoF5
    {
        Tareas,
        Recursos
    }

    public enum PosicionDeBusqueda
    {
        AlInicio,
        DondeSea
    }

    public interface IOpcionesBuscarF5
    {
        OpcionesDeBusquedaDeRecursosController ControladorDeOpciones { get; set; }
        /// <summary>
        /// The active session is given separately as an id string alongside the project list.
        /// </summary>
        void CargartListaDeProyectos(IList<ProjectSessionInfo> listaDeProyectos, string sesionIdActivo);
        void MarcarProyectosComoSeleccionados (IList<ProjectSessionInfo> proyectosSeleccionados);
        IList<ProjectSessionInfo> ObtenerProyectosSeleccionados();
        object ObtenerRecursoSeleccionado();
        void LimipiarListaDeRecursos();
        void EstablecerSessionActiva(ProjectSessionInfo projectSessionInfo);
        void MarcarProyectosSeleccion(bool seleccionado);
    }

    public enum RecursosVisibles
    {
        Si,
        No
    }

    /// <summary>
    /// Marked serializable, but adds no members to ViewDataDTO.
    /// </summary>
    [Serializable]
    public class F5Dto : ViewDataDTO
    {
    }
}
