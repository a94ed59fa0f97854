/*
 * Warehouse-state requisitioned quantities are rebuilt from the stored requisitions. First, every
 * state with a positive Requisitado is set back to zero and saved. Then each requisition's
 * administered, non-cancelled components are passed to RequisicionService to be added to the
 * transit warehouse, and the requisition is saved. A message form stays open while the
 * requisitions are processed.
 */
using JalreRex.Data;
using JalreRex.Gui;
using NHibernate;
using NHibernate.Linq;
using Opus.Control.Domain.Bodega;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Domain.Recursos;
using Opus.Control.Domain.Requisiciones;

using System.Collections.Generic;
using System.Linq;

namespace Opus.Control.Aplicacion.Services.ActualizacionesNecesarias
{
    /// <summary>
    /// Resets requisitioned quantities in warehouse state, then loads the administered requisition
    /// components into the transit warehouse.
    /// </summary>
    internal class ActualizacionRequisicionDeAdministrables
    {
        private ProjectDataContext context;
        

        internal ActualizacionRequisicionDeAdministrables(ProjectDataContext context)
            => this.context = context;

        internal void Ejecutar(CProyecto proyecto, ISession session)
        {
            // Zeroing comes first, so the re-add below starts from clean totals rather than
            // doubling them.
            EliminaRequisitadoEnEstadoDeBodega(session);
            var dataContext = proyecto.DataContext;
            var decimales = proyecto.ConfiguracionProyecto.DecimalesCantidad;
            AdministrablesEnBodega(session, dataContext, decimales);
        }

        private void EliminaRequisitadoEnEstadoDeBodega(ISession session)
        {
            // States already at zero are not loaded or touched.
            var estados = session.Query<EstadoDeBodega>().Where(e => e.Requisitado > 0).ToList();
            estados.ForEach(e => { e.Requisitado = 0; session.SaveOrUpdate(e); });
        }

        private void AdministrablesEnBodega(ISession session, ProjectDataContext dataContext, int decimales)
        {
            // All requisitions are loaded up front, through the project's own data context rather
            // than the context field.
            var requisiciones = dataContext.Query<Requisicion>().ToList();
            // A single service instance handles every requisition.
            var servicio = new Opus.Control.Aplicacion.Services.Requisiciones.RequisicionService(dataContext);
            List<ComponenteRequisicion> componentes;

            // The form is opened before the loop and closed after it.
            frmMensaje frmMensaje = new frmMensaje();
            frmMensaje.Mostrar("Sincronizando administrables.");
            requisiciones.ForEach(requisicion =>
            {
                // Only administered components that are not cancelled.
                componentes = requisicion.Componentes.Where(c => 
                        c.Origen == OrigenRecurso.Administracion && !c.Cancelado
                    ).ToList();
                // Requisitions with no warehouse data are not updated.
                servicio.AgregarOActualizarComponentesEnBodegaTransito( componentes, session, actualizarRequisicionSiNoHay: false, proyecto: context.GetCurrentProject(), descripcionMovimiento: "Administrables en bodega");
                // The requisition is saved after its components have gone through the service.
                session.SaveOrUpdate(requisicion);
            });
            frmMensaje.Cerrar();
        }
    }
}
