/*
 * Pending one-time upgrades are applied to the current project. Each one is chosen by comparing
 * the stored VersionActualizacion with a CurrentVersion threshold.
 * EjecutaActualizacionNecesariaEnTransaccion runs each pending upgrade on the shared ActualSession
 * inside a transaction of its own, and the upgrade is marked with TareaCambiada before the commit.
 * Upgrades run in a fixed order, key repair first and change-order recalculation second.
 */
using JalreRex.Data;
using JalreRex.Gui;
using NHibernate;
using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.Proyecto;
using System;

using System.Windows.Forms;

namespace Opus.Control.Aplicacion.Services.ActualizacionesNecesarias
{
    /// <summary>
    /// Runs one-time data upgrades on the current project according to its stored upgrade version.
    /// </summary>
    public class ActualizacionesNecesariasService
    {
        #region atributos
        ProjectDataContext context;
        #endregion

        #region Constructores
        public ActualizacionesNecesariasService(ProjectDataContext context)
        => this.context = context;
        #endregion

        #region Metodos
        public void Ejecutar()
        {
            // This graph-loaded project is read only for the version checks; the upgrades
            // themselves receive context.GetCurrentProject().
            var proyecto= context.LoadGraph(context.GetCurrentProject().Empresa.Clave, context.GetCurrentProject().Id+" project vigente");
            // Each upgrade runs in its own transaction and is marked on the project through
            // TareaCambiada.
            if (proyecto.VersionActualizacion < CurrentVersion.ActualizacionesNecesarias)
                EjecutaActualizacionNecesariaEnTransaccion(TipoActualizacionNecesaria.TareasSinClave, (session, project) =>
                         new ActualizacionTareasSinClave(context).Ejecutar(project, session));
            // The version was read once above, so a project below both thresholds runs both
            // upgrades in the same call.
            if (proyecto.VersionActualizacion < CurrentVersion.ActualizacionOC)
                EjecutaActualizacionNecesariaEnTransaccion(TipoActualizacionNecesaria.AgruparOCHechasPorCambioDeComponenteEnTarea, (session, project) =>
                     new ActualizacionContratosPorRefactorizacionOrdenesDeCambio(context).Ejecutar(project, session));
            // A last flush of the shared session after both upgrades.
            ProjectDataContext.ActualSession.Flush();
        }

        /// <summary>
        /// The mark is set inside the same transaction as the upgrade, so SaveChangesAndClose
        /// commits the changes and the mark together.
        /// </summary>
        private void EjecutaActualizacionNecesariaEnTransaccion(TipoActualizacionNecesaria tipoActualizacionNecesaria, Action<ISession, CProyecto> actualizacionAction)
        {
            // The session is the static ActualSession, which is also the one flushed at the end of
            // Ejecutar.
            var session = ProjectDataContext.ActualSession;
            var proyecto = context.GetCurrentProject();
            context.BeginTransaction();
            actualizacionAction(session, proyecto);
            
            proyecto.TareaCambiada(tipoActualizacionNecesaria);
            context.SaveChangesAndClose();

        }
        #endregion
        #region AgruparOCHechasPorCambioDeComponenteEnTarea-version
        /// <summary>
        /// Does the same work as the second upgrade lambda in Ejecutar.
        /// </summary>
        private void AgruparOCHechasPorCambioDeComponenteEnTarea(ISession session, CProyecto proyecto)
        {
            new ActualizacionContratosPorRefactorizacionOrdenesDeCambio(context).Ejecutar(proyecto, session);
        }

        #endregion

        #region AgregarAdministrablesAEstadoDeBodega-version
        private void AgregarAdministrablesAEstadoDeBodega(ISession session, CProyecto proyecto)
        {
            // Replaces the global project context before the upgrade runs.
            ProjectContext.ReemplazarContexto(new ProjectContext(proyecto, context, false));
            new ActualizacionAdministrablesEnSubcontratos(context).Ejecutar(proyecto, session);
        }
        #endregion

        #region ActualizacionRequisicionDeAdministrables-version
        private void ActualizacionRequisicionDeAdministrables(ISession session, CProyecto proyecto)
        {
            // This local shadows the field, so the upgrade runs on the project's own data context.
            var context = proyecto.DataContext;
            new ActualizacionRequisicionDeAdministrables(context).Ejecutar(proyecto, session);
            // Sets the version directly, unlike the upgrades that are marked through
            // TareaCambiada.
            proyecto.VersionActualizacion = CurrentVersion.ActualizacionAdministrablesRequisiciones;
        }
        #endregion
    }
}
