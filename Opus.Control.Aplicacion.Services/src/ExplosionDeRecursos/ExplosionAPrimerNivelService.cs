/*
 * Rebuilds task-level component records from the components of each task's first-level resources,
 * using the NHibernate session held by the project context. Ejecutar loads either every task or
 * only the selected ones. It can first strip components from catalog resources whose type is not
 * admitted. Then, for each task, it can delete the existing components, and it saves a
 * ComponenteTarea copy of each component. All reads, deletes and saves go through that one
 * session, and none of the changes is committed until the final commit.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using JalreRex.Commons;
using JalreRex.Data;
using JalreRex.Domain;
using JalreRex.Presentation;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Linq;
using Opus.Control.Domain.ExplosionDeRecursos;
using Opus.Control.Domain.PlanDeEjecucion;
using Opus.Control.Domain.Recursos;

namespace Opus.Control.Aplicacion.Services.ExplosionDeRecursos
{
    public static class ExplosionAPrimerNivelService
    {
        #region Public Methods

        /// <summary>
        /// Processes every task, leaves catalog resources untouched and deletes existing components
        /// before copying.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Ejecutar(ProjectDataContext context, List<TipoRecurso> tiposAdmitidos)
        {
            Ejecutar(context, tiposAdmitidos, null, false, true);
        }

        /// <summary>
        /// A null seleccionados means all tasks; tiposAdmitidos is read only when
        /// remueveTiposDeCompuestos is true, and it must then be non-null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Ejecutar(ProjectDataContext context, List<TipoRecurso> tiposAdmitidos, List<VistaTarea> seleccionados, bool remueveTiposDeCompuestos, bool eliminaCompuestos)
        {
            var session = context.ISession;
            var tareas = (seleccionados == null) ?
                            LeerTodasLasTareas(session) :
                            LeerTareasSeleccionadas(session, seleccionados);

            if (remueveTiposDeCompuestos)
                EliminaTiposEnCompuestos(session, tiposAdmitidos);

            foreach (var tarea in tareas)
            {
                // When enabled, deletion runs before copying for the same task, so the prior
                // components are scheduled for removal before the copies are saved.
                if (eliminaCompuestos)
                    EliminarCompuestos(session, tarea);

                AgregaComponentes(session, tarea, tarea.Recursos);
            }

            // Commits the transaction the session already holds; nothing in this class begins one,
            // so the caller must have started it, and an exception earlier leaves it uncommitted.
            session.Transaction.Commit();
        }

        #endregion Public Methods

        #region Internal Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void EliminarCompuestos(ISession session, Tarea tarea)
        {
            // Only the task's direct resources are visited; components at deeper levels are not
            // touched.
            var primerNivel = tarea.Recursos;

            foreach (var recurso in primerNivel)
            {
                recurso.Componentes.ForEach(c => session.Delete(c));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AgregaComponentes(ISession session, Tarea tarea, IList<RecursoAnalizado> recursos)
        {
            foreach (var recurso in recursos)
            {
                
                // Each component becomes a ComponenteTarea with the same Id, tied to this task by
                // IdTarea and to its parent resource by Recurso and idRecurso; SaveOrUpdate
                // inserts or updates depending on how the session sees that Id.
                recurso.Componentes.ForEach(c =>
                {
                    var compt = new ComponenteTarea
                    {
                        Activo = c.Activo,
                        Cantidad = c.Cantidad,
                        CantidadFijaPU = c.CantidadFijaPU,
                        CostoSubTotal = c.CostoSubTotal,
                        CostoUnitario = c.CostoUnitario,
                        FactorSobreInsumo = c.FactorSobreInsumo,
                        Id = c.Id,
                        IdTarea = tarea.Id,
                        Observaciones = c.Observaciones,
                        PrecioVentaUnitario = c.PrecioVentaUnitario,
                        PrecioVentaSubtotal = c.PrecioVentaSubtotal,
                        Recurso = recurso,
                        idRecurso = recurso.Id
                    };
                    session.SaveOrUpdate(compt);
                });
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void EliminaTiposEnCompuestos(ISession session, List<TipoRecurso> tiposAdmitidos)
        {
            ICriteria query;
            IList<Recurso> recurso;
            // Each of the ten blocks below follows one pattern for one resource type. When the
            // type is absent from tiposAdmitidos, every catalog Recurso of that type has its
            // components deleted and EsCompuesto cleared. An empty list strips all ten types, and
            // the query compares the stored value with the TipoRecursoEnumerado member cast to
            // int.
            if (!tiposAdmitidos.Exists(t => t == TipoRecurso.ERemuneracion))
            {
                query = session.CreateCriteria<Recurso>();
                // The property is named by string, so a renamed mapping fails only when the query
                // runs, not at compile time.
                query.Add(Restrictions.Eq("TipoDeRecurso", (int)TipoRecursoEnumerado.ERemuneracion));
                recurso = query.List<Recurso>();

                recurso.ForEach(r =>
                {
                    r.Componentes.ForEach(c => session.Delete(c));
                    // Clearing the flag together with deleting the components keeps EsCompuesto
                    // consistent with the removed component set.
                    r.EsCompuesto = false;
                    session.SaveOrUpdate(r);
                });
            }

            if (!tiposAdmitidos.Exists(t => t == TipoRecurso.ELabor))
            {
                query = session.CreateCriteria<Recurso>();
                query.Add(Restrictions.Eq("TipoDeRecurso", (int)TipoRecursoEnumerado.ELabor));
                recurso = query.List<Recurso>();

                recurso.ForEach(r =>
                {
                    r.Componentes.ForEach(c => session.Delete(c));
                    r.EsCompuesto = false;
                    session.SaveOrUpdate(r);
                });
            }

            if (!tiposAdmitidos.Exists(t => t == TipoRecurso.EMaterial))
            {
                query = session.CreateCriteria<Recurso>();
                query.Add(Restrictions.Eq("TipoDeRecurso", (int)TipoRecursoEnumerado.EMaterial));
                recurso = query.List<Recurso>();

                recurso.ForEach(r =>
                {
                    r.Componentes.ForEach(c => session.Delete(c));
                    r.EsCompuesto = false;
                    session.SaveOrUpdate(r);
                });
            }

            if (!tiposAdmitidos.Exists(t => t == TipoRecurso.EEquipo))
            {
                query = session.CreateCriteria<Recurso>();
                query.Add(Restrictions.Eq("TipoDeRecurso", (int)TipoRecursoEnumerado.EEquipo));
                recurso = query.List<Recurso>();

                recurso.ForEach(r =>
                {
                    r.Componentes.ForEach(c => session.Delete(c));
                    r.EsCompuesto = false;
                    session.SaveOrUpdate(r);
                });
            }

            if (!tiposAdmitidos.Exists(t => t == TipoRecurso.EEquipoMenor))
            {
                query = session.CreateCriteria<Recurso>();
                query.Add(Restrictions.Eq("TipoDeRecurso", (int)TipoRecursoEnumerado.EEquipoMenor));
                recurso = query.List<Recurso>();

                recurso.ForEach(r =>
                {
                    r.Componentes.ForEach(c => session.Delete(c));
                    r.EsCompuesto = false;
                    session.SaveOrUpdate(r);
                });
            }

            if (!tiposAdmitidos.Exists(t => t == TipoRecurso.EFlete))
            {
                query = session.CreateCriteria<Recurso>();
                query.Add(Restrictions.Eq("TipoDeRecurso", (int)TipoRecursoEnumerado.EFlete));
                recurso = query.List<Recurso>();

                recurso.ForEach(r =>
                {
                    r.Componentes.ForEach(c => session.Delete(c));
                    r.EsCompuesto = false;
                    session.SaveOrUpdate(r);
                });
            }

            if (!tiposAdmitidos.Exists(t => t == TipoRecurso.ESubcontrato))
            {
                query = session.CreateCriteria<Recurso>();
                query.Add(Restrictions.Eq("TipoDeRecurso", (int)TipoRecursoEnumerado.ESubcontrato));
                recurso = query.List<Recurso>();

                recurso.ForEach(r =>
                {
                    r.Componentes.ForEach(c => session.Delete(c));
                    r.EsCompuesto = false;
                    session.SaveOrUpdate(r);
                });
            }

            if (!tiposAdmitidos.Exists(t => t == TipoRecurso.EPorcentaje))
            {
                query = session.CreateCriteria<Recurso>();
                query.Add(Restrictions.Eq("TipoDeRecurso", (int)TipoRecursoEnumerado.EPorcentaje));
                recurso = query.List<Recurso>();

                recurso.ForEach(r =>
                {
                    r.Componentes.ForEach(c => session.Delete(c));
                    r.EsCompuesto = false;
                    session.SaveOrUpdate(r);
                });
            }

            if (!tiposAdmitidos.Exists(t => t == TipoRecurso.Erecuperaciones))
            {
                query = session.CreateCriteria<Recurso>();
                query.Add(Restrictions.Eq("TipoDeRecurso", (int)TipoRecursoEnumerado.Erecuperaciones));
                recurso = query.List<Recurso>();

                recurso.ForEach(r =>
                {
                    r.Componentes.ForEach(c => session.Delete(c));
                    r.EsCompuesto = false;
                    session.SaveOrUpdate(r);
                });
            }

            // ETodoRecurso is handled like any other value, so resources stored with that type are
            // stripped unless it is listed too.
            if (!tiposAdmitidos.Exists(t => t == TipoRecurso.ETodoRecurso))
            {
                query = session.CreateCriteria<Recurso>();
                query.Add(Restrictions.Eq("TipoDeRecurso", (int)TipoRecursoEnumerado.ETodoRecurso));
                recurso = query.List<Recurso>();

                recurso.ForEach(r =>
                {
                    r.Componentes.ForEach(c => session.Delete(c));
                    r.EsCompuesto = false;
                    session.SaveOrUpdate(r);
                });
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static IList<Tarea> LeerTodasLasTareas(ISession session)
        {
            ICriteria query;
            query = session.CreateCriteria<Tarea>();
            List<Order> ordenes = new List<Order>();
            ordenes.Add(new Order("OrdenPrioridad", true));
            ordenes.Add(new Order("Secuencia", true));
            // Tasks come back ascending by OrdenPrioridad and then Secuencia, with the ordering
            // applied through MyAddOrderBy.
            return query.MyAddOrderBy(ordenes).List<Tarea>();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static IList<Tarea> LeerTareasSeleccionadas(ISession session, List<VistaTarea> seleccionados)
        {
            ICriteria query;
            query = session.CreateCriteria<Tarea>();
            // Only the Ids of the selected views are used; the result follows the priority and
            // sequence ordering, not the order of the selection.
            query.Add(Restrictions.In("Id", seleccionados.Select(t => t.Id).ToArray()));
            List<Order> ordenes = new List<Order>();
            ordenes.Add(new Order("OrdenPrioridad", true));
            ordenes.Add(new Order("Secuencia", true));
            query = query.MyAddOrderBy(ordenes);

            return query.List<Tarea>();
        }

        #endregion Internal Methods
    }
}
