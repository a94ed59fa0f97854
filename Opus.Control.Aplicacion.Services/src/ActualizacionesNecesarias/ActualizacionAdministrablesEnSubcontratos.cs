/*
 * For each contract of the project, the task's contract components are exploded into analyzed
 * resources, each resource is recorded in warehouse state under the task account's charge
 * warehouse, and missing ceiling prices are then computed. Ejecutar calls these steps in that
 * order per contract, because the warehouse step uses the resources the explosion returns.
 * ExplotaContratos keeps at most one resource per component Id. As a side effect it also sets the
 * current project's ExplotaCompleto flag. The context field supplies the current project,
 * repositories and the ceiling-price service.
 */
using JalreRex.Data;
using NHibernate;
using Opus.Control.Aplicacion.Services.Contratos;
using Opus.Control.Domain.Bodega;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.PlanDeEjecucion;
using Opus.Control.Domain.Proyecto;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Opus.Control.Aplicacion.Services.ActualizacionesNecesarias
{
    /// <summary>
    /// Adds the administered resources of contracted tasks to warehouse state and fills in missing
    /// ceiling prices.
    /// </summary>
    internal class ActualizacionAdministrablesEnSubcontratos
    {
        /// <summary>
        /// Read by ExplotaContratos for the current project and repositories, and passed to the
        /// ceiling-price service that Ejecutar creates.
        /// </summary>
        private ProjectDataContext context;

        internal ActualizacionAdministrablesEnSubcontratos(ProjectDataContext context)
            => this.context = context;

        #region AgregarAdministrablesAEstadoDeBodega

        /// <summary>
        /// Checks ceiling prices against contract components only: a change-order component is
        /// swapped for the contract component loaded by its Numero.
        /// </summary>
        private void ActualizaPreciosTope(IList<ComponenteTarea> componentes, 
            Aplicacion.Services.Contratos.CalculoDePrecioTopeService precioTopeService, 
            ISession session)
        {
            foreach (var comTar in componentes)
            {
                var con = comTar;
                // The change order's Numero is used as the ComponenteContrato id for the Get.
                if (comTar is ComponenteOrdenDeCambio)
                    con = session.Get<ComponenteContrato>((comTar as ComponenteOrdenDeCambio).Numero);
                // Ceiling prices that already exist are left as they are.
                if (!precioTopeService.Existe(con))
                {
                    precioTopeService.ActualizaPreciosTopeDe(con);
                    // PrecioTope is read right after ActualizaPreciosTopeDe, so it holds the price
                    // just computed for con; the save must follow that call.
                    session.SaveOrUpdate(precioTopeService.PrecioTope);
                }
            }

        }

        /// <summary>
        /// Every administered resource goes into the warehouse named by the task account's Cargo,
        /// so the account is defaulted first when it is missing.
        /// </summary>
        private void AgregaAministrableAComponenteEstadoDeBodega(IEnumerable<Opus.Control.Domain.ExplosionDeRecursos.RecursoAnalizadoActividad> administrables, 
            Contrato contrato, ISession session)
        {
            //solo si hay administrables insertamos a estadobodega
            var tareaContrato = contrato.Tarea;
            // The check has no braces and guards only the foreach; an empty sequence skips the
            // whole loop.
            if(administrables.Count()>0)
            foreach (var administrable in administrables)
            {
                // A new ProyectoService is created for each resource, on the data context of the
                // task's project.
                var projectService = new ProyectoService(tareaContrato.Proyecto.DataContext);
                if (administrable.Recurso == null)
                    continue;
                // A keyless account gets a default from the company's first residence warehouse,
                // or else from the project's first one, which must exist.
                if (tareaContrato.Tipo == TipoTarea.Partida && tareaContrato.Cuenta == null)
                    tareaContrato.Cuenta = new Opus.Control.Domain.Bodega.Cuenta
                        {
                            Cargo = contrato.Residencia.Empresa != null && contrato.Residencia.Empresa.ResidenciasAlmacen.Count > 0 ? contrato.Residencia.Empresa.ResidenciasAlmacen.FirstOrDefault().Almacen : contrato.Project.ResidenciasAlmacen[0].Almacen
                      ,
                            Credito = contrato.Residencia.Empresa != null && contrato.Residencia.Empresa.ResidenciasAlmacen.Count > 0  ? contrato.Residencia.Empresa.ResidenciasAlmacen.FirstOrDefault().Almacen : contrato.Project.ResidenciasAlmacen[0].Almacen,
                        };
                // An existing state component for this resource and warehouse is reused; otherwise
                // a new one is created for them.
                var componenteEstadoDeBodega = projectService.ObtenerEstadoDelRecurso(administrable.Recurso, tareaContrato.Cuenta.Cargo);
                if(componenteEstadoDeBodega == null)
                    componenteEstadoDeBodega = projectService.CreaComponenteEstadoDeBodega(
                        tareaContrato.Cuenta.Cargo,
                        administrable.Recurso);

                // A new state record gets created and linked both ways before saving.
                if (componenteEstadoDeBodega.Estado == null)
                {
                    // The new state starts with Requisitado at 0 and owns the component through
                    // its Componentes list.
                    var estadoDeBodega = new EstadoDeBodega
                    {
                        Recurso = administrable.Recurso,
                        Requisitado = 0,
                        Almacen = tareaContrato.Cuenta.Cargo,
                        Componentes =
                            new List<ComponenteEstadoDeBodega>()
                    };
                    estadoDeBodega.Componentes.Add(componenteEstadoDeBodega);
                    componenteEstadoDeBodega.Estado = estadoDeBodega;
                    session.SaveOrUpdate(estadoDeBodega);
                    
                    // On this path only the new state is saved; the component is not passed to
                    // SaveOrUpdate here.
                    continue;
                }

                // Resources whose name starts with "!" are not saved.
                if (componenteEstadoDeBodega.Estado.Recurso.Nombre.StartsWith("!"))
                    continue;

                // Existing state components are saved as found, with no change made in this
                // method.
                session.SaveOrUpdate(componenteEstadoDeBodega);
            }
        }

        /// <summary>
        /// Returns analyzed resources with one entry per component Id. Example: two tasks that both
        /// explode component Id 7 yield a single entry, the one from the task processed first.
        /// </summary>
        private IEnumerable<Opus.Control.Domain.ExplosionDeRecursos.RecursoAnalizadoActividad> ExplotaContratos(IEnumerable<ComponenteTarea> componentesTarea, 
            ISession session)
        {
            // Only components whose task has a contract, as ContratoDao reports, are exploded.
            var componentesTareaContratos = componentesTarea.Where(c => ContratoDao.Instance.TieneContrato(c.Tarea, session)).ToList();
            var okExplosionados = new Dictionary<int, Opus.Control.Domain.ExplosionDeRecursos.RecursoAnalizadoActividad>();
            // Sets full explosion on the project for every later explosion, not only this one.
            context.GetCurrentProject().ExplotaCompleto = true;
            componentesTareaContratos.ForEach(comp =>
            {
                // For items (Partida), all of the project's analyzed costs are taken instead of
                // exploding the single task.
                if (comp.Tarea.Tipo == TipoTarea.Partida)
                {
                    // The query depends only on the project Id, so every Partida component adds
                    // the same set, and keys that already exist are skipped.
                    var costos = context.Repository<Opus.Control.Domain.ExplosionDeRecursos.RecursoAnalizadoActividad>().GetAll(comp.Tarea.Proyecto.Id);
                    foreach(var costo in costos)
                    {
                        if (costo.Componente == null || costo.Componente.Componente == null) continue;
                        // Keyed on component Id, so the first occurrence wins and duplicates are
                        // dropped.
                        if (!okExplosionados.Keys.Contains(costo.Componente.Componente.Id))
                            okExplosionados.Add(costo.Componente.Componente.Id, costo);
                    }
                    // This return ends the lambda for this component only; the ForEach goes on
                    // with the next one.
                    return;
                }
                // Non-Partida tasks are exploded with the project's configuration, and results
                // with no component are dropped before keying.
                var explosionados = comp.Tarea.Proyecto.ExplotaConsiderandoConfiguracion(comp.Tarea).Where(c => c.Componente != null && c.Componente.Componente != null).ToArray();
                foreach(var verificaQueNoSeaOk in explosionados)
                {
                    if(!okExplosionados.Keys.Contains(verificaQueNoSeaOk.Componente.Componente.Id))
                        okExplosionados.Add(verificaQueNoSeaOk.Componente.Componente.Id, verificaQueNoSeaOk);
                }
            });

            return okExplosionados.Values.AsEnumerable();
        }
        #endregion
        #region AgregarAdministrablesAEstadoDeBodega-Version

        /// <summary>
        /// One ceiling-price service is shared across all contracts, and each contract's task must
        /// be set.
        /// </summary>
        internal void Ejecutar(CProyecto proyecto, ISession session)
        {
            var precioTopeService = new CalculoDePrecioTopeService(context);
            foreach (var contrato in proyecto.Contratos)
            {
                var componentesTarea = contrato.Tarea.ComponentesContrato;
                var administrables = ExplotaContratos(componentesTarea, session);
                AgregaAministrableAComponenteEstadoDeBodega(administrables, contrato, session);
                ActualizaPreciosTope(componentesTarea, precioTopeService, session);
            }
        }
     
        #endregion
    }
}
