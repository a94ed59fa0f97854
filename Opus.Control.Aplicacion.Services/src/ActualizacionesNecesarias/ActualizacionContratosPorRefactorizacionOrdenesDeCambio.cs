/*
 * Recalculates the quantities and amounts of contract and change-order components, then of their
 * tasks, then the totals of every contract, and saves the results. Ejecutar gathers the components
 * of each Tarea in the execution plan and passes them to RecalcularImportesOC. It then saves the
 * contracts inside a context transaction. Components are summed first, then tasks are rebuilt from
 * the component figures, and only then are contract totals, retention, guarantee fund and advances
 * computed. After most saves the NHibernate session is flushed, but only while its transaction is
 * active.
 */
using JalreRex.Data;
using JalreRex.Domain;
using JalreRex.Infraestructura;
using NHibernate;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.PlanDeEjecucion;
using Opus.Control.Domain.Proyecto;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Opus.Control.Aplicacion.Services.ActualizacionesNecesarias
{
    internal class ActualizacionContratosPorRefactorizacionOrdenesDeCambio
    {
        #region Atributos
        ProjectDataContext context;        
        /// <summary>
        /// Decimal places for quantities and amounts are read from the current project's
        /// configuration once, in the constructor, so later configuration changes are not seen by
        /// this instance.
        /// </summary>
        int cantidadDec;
        int importeDec;
        #endregion

        #region Constructor
        internal ActualizacionContratosPorRefactorizacionOrdenesDeCambio(ProjectDataContext context)
        {
            this.context = context;            
            this.cantidadDec = context.GetCurrentProject().ConfiguracionProyecto.DecimalesCantidad;
            this.importeDec = context.GetCurrentProject().ConfiguracionProyecto.DecimalesImporte;
        }
        #endregion

        #region Ejecutar

        internal void Ejecutar(CProyecto proyecto, ISession session)
        {
            var contratos = proyecto.Contratos;
            var componentesTareas = new List<ComponenteTarea>();
            // The type test keeps only Tarea elements of the plan structure, so the following cast
            // never yields null.
            var tareas = proyecto.PlanEjecucion.Estructura.Where(t => t is Tarea).Select(t => t as Tarea).ToList();
            tareas.ForEach(t => componentesTareas.AddRange(t.ComponentesContrato));
            RecalcularImportesOC(session, contratos, componentesTareas);
            // Contract saves go through the context's own transaction, separate from the session
            // passed in, and are committed and closed in one step.
            context.BeginTransaction();
            contratos.ForEach(c => context.Save(c));
            context.SaveChangesAndClose();
        }
        #endregion

        #region CreaOC

        private void CreaOCDeContratosCancelados(ISession session)
        {
        }
        #endregion

        #region RecalculaImportes
        public void RecalcularImportesOC(ISession session, List<Contrato> contratos, List<ComponenteTarea> componentesTareas)
        {

            CalculaCantidadesComponentesTarea(session, componentesTareas);
            // Only distinct tasks that own at least one of the components are recalculated; tasks
            // without components keep their values.
            RecalcularTareas(session, componentesTareas.Select(c => c.Tarea).Distinct().ToList(), componentesTareas);
            contratos.ForEach(c =>
            {
                // The rounding delegate ignores its first argument and rounds every amount to the
                // project's amount decimals; with two decimals, 10.456 becomes 10.46.
                c.CalculaTotalesContrato(c.ImpuestosDocumento, (decimalDatosGenerales, importe) => Math.Round(importe, importeDec), true);
                // Retention, guarantee fund and advances run after the totals because they work on
                // the freshly computed contract figures.
                c.CalculaRetencion();
                c.CalculaFondoGarantia();
                c.CalculaAnticipos();
                c.Actualizado = true;
            });
        }

        private void CalculaCantidadesComponentesTarea(ISession session, List<ComponenteTarea> componentesTarea)
        {
            var procesados = new List<ComponenteTarea>();
            // Plain contract components are summed first, each from its own processed concepts,
            // and recorded as processed.
            componentesTarea.Where(c => c is ComponenteContrato).ToList().ForEach(ct =>
            {
                ct.SumarEnCantidad((ct as ComponenteContrato).ConceptosProcesados(), ct);
                procesados.Add((ct as ComponenteContrato));
                session.SaveOrUpdate(ct);
                if (session.Transaction.IsActive) session.Flush();
            });
            componentesTarea.Where(c => c is ComponenteOrdenDeCambio).ToList().ForEach(coc =>
            {
                var ct = coc as ComponenteOrdenDeCambio;
                ct.SumarEnCantidad((ct as ComponenteOrdenDeCambio).ConceptosProcesados(), ct);
                procesados.Add(ct);
                // Change-order components get their quantity order generated after their quantity
                // is summed and before they are saved.
                ContratoDao.Instance.GeneraOrdenDeCambioCantidad(ct);
                session.SaveOrUpdate(ct);

                if (session.Transaction.IsActive) session.Flush();
            });
            var sinConceptos = componentesTarea.Where(c => c is ComponenteContrato && !procesados.Contains(c));
            foreach(var ct in sinConceptos)
            {
                ct.SumarEnCantidad((ct as ComponenteContrato).ConceptosProcesados(), ct);
                session.SaveOrUpdate(ct);
                if (session.Transaction.IsActive) session.Flush();
            }
            var coces = componentesTarea.Where(c => c is ComponenteOrdenDeCambio && !procesados.Contains(c));
            foreach(var ct in coces)
            {
                ct.SumarEnCantidad((ct as ComponenteOrdenDeCambio).ConceptosProcesados(), ct);
                session.SaveOrUpdate(ct);
            }


            if (session.Transaction.IsActive) session.Flush();
            // The whole component list is also saved through the context after the final session
            // flush.
            context.Save(componentesTarea);

        }

        private void RecalcularTareas(ISession session, List<Tarea> tareas, List<ComponenteTarea> componentesTareas)
        {
            tareas.ForEach(t => t.LimpiaDetalles());
            // Deeper levels come first because the list is ordered by descending Nivel.
            tareas = tareas.OrderByDescending(t => t.Nivel).ToList();
            tareas.OrderByDescending(t => t.Nivel).ToList().ForEach(t => t.Importe = 0);
            tareas.ForEach(t =>
            {
                // Components are matched to a task by key, not by reference; a task whose
                // components have quantities 2 and 3 gets Cantidad 5.
                t.Cantidad = componentesTareas.Where(x => x.Tarea.Clave == t.Clave).Sum(n => n.Cantidad);
                // Root tasks (no Padre) keep the zero Importe set above; only child tasks take the
                // sum of their components' amounts.
                if (t.Padre != null)
                    t.Importe = componentesTareas.Where(c => c.Tarea.Clave == t.Clave).Sum(c => c.Importe);
                context.Save(t);
                if (session.Transaction.IsActive) session.Flush();
            });


        }

        private decimal CalcularImporteOc(ComponenteOrdenDeCambio coc)
        {
            return Math.Round(coc.Cantidad * (
                    coc.Estimaciones.Where(e => e.Numero > 100).Count() > 0
                        ? coc.Estimaciones.Where(e => e.Numero > 100).First().PrecioUnitario
                        : coc.PrecioCatalogo), importeDec);
        }

        private decimal CalcularCantidadOc(ComponenteOrdenDeCambio coc)
        {
            return context.Repository<ConceptoDeObra>().Query(cO => cO.SujetosPreciosUnitarios.Any(gG => gG.Numero == coc.Numero)).ToList()
                .Count > 0 && context.Repository<SujetoAPrecioUnitario>().Query(cO => cO.Numero == coc.Numero).First().Procesado
                ? context.Repository<ConceptoDeObra>().Query(cO => cO.SujetosPreciosUnitarios.Any(gG => gG.Numero == coc.Numero)).First().GeneradorObra.InicioImporte
                : 0m - context.Repository<OrdenDeCambio>().Query(oC => oC.ListaOrdenesDeCambio.Any(x => (x.Cantidad > 0 || x.Importe > 0) && x.Numero == coc.Numero)).ToList()
                    .Sum(c => c.Cantidad);
        }
        #endregion
    }
}
