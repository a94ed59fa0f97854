/*
 * Recalculates resource components and persists their breakdowns. Recalcular loads the task
 * concepts, plus the resource components whose insumo has a description and whose component has a
 * resource id. It keeps both lists in fields, then saves or updates the breakdowns of
 * CompuestoSimple, CompuestoARedondeo and CompuestoDS components, in that order, inside one
 * transaction. RecalcularUno repeats the pass for a single insumo id but reads the lists from the
 * fields, so Recalcular must have run earlier on the same instance.
 */
namespace Opus.Control.Aplicacion.Services.Recalculo
{
    using NHibernate;
    using NHibernate.Criterion;
    using Control.Domain.Comunes;
    using Control.Domain.PlanDeEjecucion;
    using Control.Domain.Recursos;
    using JalreRex.Data;
    using JalreRex.Domain;
    using System.Collections.Generic;
    using System.Linq;
    using NHibernate.Linq;

    public class RecalculoRecursos : IRecalcularStrategy
    {
        /// <summary>
        /// Filled by Recalcular and read by every other method, including RecalcularUno.
        /// </summary>
        private IList<ComponenteRecurso> listaComponentes;
        private IList<TareaConcepto> listaConceptos;

        public RecalculoRecursos()
        {
        }

        public void Recalcular(ProjectDataContext dataContext)
        {
            listaConceptos = dataContext.All<TareaConcepto>(ConceptoDeTarea.Criteria.IncluirTareaConcepto);
            listaComponentes = dataContext.All<ComponenteRecurso>(criteria =>
            {
                // The nested criteria join to the insumo and then to the component, keeping only
                // rows where both not-null restrictions hold.
                return criteria.CreateCriteria<Insumo>().Add(Restrictions.IsNotNull(Insumo.Property.Descripcion))
                    .CreateCriteria<ComponenteDeRecurso>().Add(Restrictions.IsNotNull(ComponenteDeRecurso.Property.IdRecurso));
            });

            CalcularSimples();

            dataContext.ExecuteInsideTransaction((session) =>
            {
                // Simple composites go first, with firstLevel set; the rounding and DS composites
                // follow in the same session.
                CalcularComponentes(session, listaComponentes.Where(criteria => criteria.Insumo is CompuestoSimple), true);
                CalcularComponentes(session, listaComponentes.Where(criteria => criteria.Insumo is CompuestoARedondeo));
                CalcularComponentes(session, listaComponentes.Where(criteria => criteria.Insumo is CompuestoDS));
            });
        }

        public void RecalcularUno(ProjectDataContext dataContext, int id)
        {
            CalcularSimples();
            
            dataContext.ExecuteInsideTransaction((session) =>
            {
                // Each pass keeps only components of that composite type whose insumo id matches
                // the requested id.
                CalcularComponentes(session, listaComponentes.Where(criteria => criteria.Insumo is CompuestoSimple && criteria.Insumo.Id == id), true);
                CalcularComponentes(session, listaComponentes.Where(criteria => criteria.Insumo is CompuestoARedondeo && criteria.Insumo.Id == id));
                CalcularComponentes(session, listaComponentes.Where(criteria => criteria.Insumo is CompuestoDS && criteria.Insumo.Id == id));
            });
        }

        private void CalcularSimples()
        {
            var simples = listaComponentes.Where(i => i.Insumo is Simple).Select(i => (Simple)i.Insumo);

            foreach (var simple in simples)
            {
                // Collects the concepts whose Recurso has the same id as this simple insumo.
                var conceptos = listaConceptos.Where(concepto => concepto.Recurso != null && concepto.Recurso.Id == simple.Id).ToList();
            }
        }

        private void CalcularComponentes(ISession session, IEnumerable<ComponenteRecurso> componentes, bool firstLevel = false)
        {
            var simples = listaComponentes.Where(c => c.Insumo is Simple).Select(c => (Simple)c.Insumo);
            // EsComponentePrimerNivel returns true, so every component passed in is processed; the
            // cast to Compuesto throws for any insumo that is not one.
            foreach (var componenteRecurso in componentes.Where(c => EsComponentePrimerNivel(c)))
            {
                var compuesto = (Compuesto)componenteRecurso.Insumo;

                foreach (var hijo in compuesto.Desglose)
                {
                    // Breakdown rows with a positive id already exist, so their resource is
                    // updated. New rows have their insumo saved if it is Simple or Compuesto, and
                    // rows of any other kind are skipped.
                    if (hijo.Id > 0)
                        session.Update(hijo.Recurso);
                    else {
                        if (hijo.Insumo is Simple) session.Save(hijo.Insumo);
                        else if(hijo.Insumo is Compuesto) session.Save(hijo.Insumo);
                    }
                }
            }
        }

        private bool EsComponentePrimerNivel(ComponenteRecurso componenteRecurso)
        {
            return true;
        }

        /// <summary>
        /// For a CompuestoSimple insumo, every component whose Recurso id equals the insumo id is
        /// marked consistent and its DesglosableBase insumo is unlocked. Every concept that uses
        /// that insumo then overrides itself with the component. Other insumo types return without
        /// changes.
        /// </summary>
        private void RecalculaComponente(ComponenteRecurso componenteRecurso)
        {
            Insumo insumo = componenteRecurso.Insumo;

            if (insumo is CompuestoSimple)
            {
                var compuestoSimple = (CompuestoSimple)insumo;
                List<IDesglosable> componentes = compuestoSimple.Desglose.ToList();
                bool error = false; 
                
                if (!error)
                {
                    listaComponentes.Where(f => f.Recurso != null && f.Recurso.Id == insumo.Id).ToList()
                        .ForEach(c =>
                        {
                            c.Insumo.SetComoConsistente();
                            c.Recurso.SetComoConsistente();

                            if (c.Insumo is DesglosableBase)
                            {
                                var di = (DesglosableBase)c.Insumo;
                                di.Bloqueado = false;
                            }

                            ComponenteRecurso compuesto = c;
                            var conceptos = listaConceptos.Where(concepto => concepto.Recurso != null && concepto.Recurso.Id == compuesto.Insumo.Id).ToList();
                            conceptos.ForEach(concepto =>
                            {
                                concepto.Override(compuesto);
                            });
                        });
                }

                return;
            }
        }
    }
}
