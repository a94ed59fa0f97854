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

    public class AbrirProyectoController
    {
        private ProjectSessionServiceM2 sessionService;
        private ProjectSessionList listaDeSesiones;

        public DataRepositoryInfo Selectedproject { get; set; }
        
        public void MostrarDialogo()
        {
            CargarListaDeSesiones();
            IAbrirProyectoDialogo dialogo = CrearDialogo();
            dialogo.SetItemFocused(Selectedproject);
            BuscarSesion(dialogo);
        }

        public void BuscarSesion(IAbrirProyectoDialogo dialogo)
        {
            // When OK is accepted but no session matches the path, the dialog is shown again
            // recursively until one matches or the user cancels.
            if (dialogo.Mostrar() == System.Windows.Forms.DialogResult.OK)
            {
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

        public void EliminarProyectoDelRepositorio(IAbrirProyectoDialogo dialogo, DataRepositoryInfo dataSessionInfo)
        {
            // Deleting shows the dialog again and only updates Selectedproject. Removing the item
            // from the repository does not happen here.
            if (dialogo.Mostrar() == System.Windows.Forms.DialogResult.OK)
            {
                if (this.ObtenerNuevaSesion().Count > 0)
                {
                    Selectedproject = dataSessionInfo;
                }
            }
        }
        
        private void CargarListaDeSesiones()
        {
            sessionService = new ProjectSessionServiceM2();
            listaDeSesiones = sessionService.SessionList;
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
            // Selectedproject must not be null here. Sessions are matched by Path, and several can
            // share one, in which case the first is taken.
            return listaDeSesiones.Sessions.Where(s => s.Path == Selectedproject.Path).ToList();
        }
    }
}
