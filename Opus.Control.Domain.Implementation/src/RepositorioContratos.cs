/*
 * Reads contracts and the records tied to them through NHibernate HQL queries: contractors, work
 * orders, estimates, payments, progress entries, consumptions and contract components. It also
 * recomputes a contract's status and builds a flat report table. Each method opens a session from
 * the shared ProjectDataContext, and many of them build their IQuery through
 * projectContext.CreateQuery rather than through that session. The two status methods call private
 * SIGN-count helpers, and each helper opens a further session and reattaches the contract with a
 * read lock. ObtenerTotalEjecutado builds on ObtenerAvancesPorTarea, and
 * ObtieneMontoConsumosHastaFecha builds on GetCantidadesDeConsumo.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using JalreRex.Data;
using JalreRex.Domain;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Impl;
using NHibernate.Transform;
using NHibernate.Util;
using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.Consumos;
using Opus.Control.Domain.Contratistas;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.OrdenesDeTrabajo;
using Opus.Control.Domain.PlanDeEjecucion;
using Opus.Control.Domain.Recursos;
using Opus.Control.Domain.EstructuraDeCostos;
using OrdenDeCambio = Opus.Control.Domain.Contratos.OrdenDeCambio;

namespace Opus.Control.Domain.Implementation
{
    /// <summary>
    /// Repository for contracts and the entities hung from them; each method opens its own session
    /// and disposes it before returning, so lazy associations not fetched here are not loaded later
    /// through that session.
    /// </summary>
    public class RepositorioContratos
    {
        /// <summary>
        /// The context every member of this class works through: it opens the sessions, and most
        /// queries are created by it rather than by the session opened in the method.
        /// </summary>
        private ProjectDataContext projectContext;

        /// <summary>
        /// Stores the context without checking it, so a null context surfaces only when a method
        /// first calls OpenSession on it.
        /// </summary>
        public RepositorioContratos(ProjectDataContext context)
        {
            projectContext = context;
        }

        /// <summary>
        /// Returns every contract with no filter, ordering or fetch joins; only the contract rows
        /// themselves are loaded by this query.
        /// </summary>
        public IList<Contrato> GetContratos()
        {
            using (var session = projectContext.OpenSession())
            {
                // The criteria is built before the flush, so pending changes in this session reach
                // the database before the list is read.
                ICriteria criteria = session.CreateCriteria(typeof (Contrato));
                session.Flush();
                return criteria.List<Contrato>();
            }
        }

        /// <summary>
        /// Returns the contracts whose status is EnCurso or TerminadoFisicoYFinanciero;
        /// GetContratosParaOrdenDeTrabajo builds the same filter.
        /// </summary>
        public IList<Contrato> GetContratosFincadosOEnCurso()
        {
            using (ISession session = projectContext.OpenSession())
            {
                // The query is created through projectContext.CreateQuery, not through the session
                // declared in the using statement, and it is listed while that session is still
                // open.
                IQuery query =
                    projectContext.CreateQuery(
                        @"from Contrato c WHERE c.Estatus = :estatusOnLine OR c.Estatus = :estatusFinish");

                // The parameter names do not match the statuses they carry: estatusFinish binds
                // TerminadoFisicoYFinanciero, a status and not a finished flag.
                query.SetParameter("estatusOnLine", Contrato.EstatusContrato.EnCurso);
                query.SetParameter("estatusFinish", Contrato.EstatusContrato.TerminadoFisicoYFinanciero);

                return query.List<Contrato>();
            }
        }

        /// <summary>
        /// Loads one contract with its estimates fetched in the same query, then refreshes each
        /// estimate before returning the contract.
        /// </summary>
        public Contrato GetContrato(int id)
        {
            using (ISession session = projectContext.OpenSession())
            {
                IQuery query =
                    projectContext.CreateQuery(
                        @"from Contrato contrato left join fetch contrato.Estimaciones where contrato.Id = :idContrato");

                // The id is bound as a named parameter and compared with contrato.Id, so only the
                // contract with exactly this identifier can match.
                query.SetParameter("idContrato", id);
                // UniqueResult returns null when no contract has this id, and the next line then
                // throws; the fetch join of Estimaciones still yields one contract because
                // UniqueResult collapses the duplicated root rows.
                Contrato contrato = query.UniqueResult<Contrato>();
                // LoadLazyCollections runs inside the using block, so whatever it touches is
                // reached before the session opened above is disposed.
                contrato.LoadLazyCollections();
                // Each estimate is refreshed so its state comes from the database rather than from
                // whatever the context had cached.
                foreach (var e in contrato.Estimaciones)
                    projectContext.Refresh(e);

                return contrato;
            }
        }

        /// <summary>
        /// Follows the same steps as GetContrato with a deeper fetch. An unknown id likewise leaves
        /// contrato null, and the LoadLazyCollections call then throws.
        /// </summary>
        public Contrato GetContratoConAnticipos(int id)
        {
            using (ISession session = projectContext.OpenSession())
            {
                // Fetches estimates, their advance links and each linked advance in one query so
                // the report code can walk them without further loads.
                IQuery query =
                    projectContext.CreateQuery(
                        @"from Contrato contrato left join fetch contrato.Estimaciones e left join fetch e.Anticipos a left join fetch a.Anticipo where contrato.Id = :idContrato");

                query.SetParameter("idContrato", id);
                Contrato contrato = query.UniqueResult<Contrato>();
                contrato.LoadLazyCollections();
                // Each estimate is refreshed from the database after the fetch join, as in
                // GetContrato, so the advance data fetched above stays attached to current
                // estimate rows.
                foreach (var e in contrato.Estimaciones)
                    projectContext.Refresh(e);

                return contrato;
            }
        }

        /// <summary>
        /// Returns contracts in EnCurso or TerminadoFisicoYFinanciero status with no contractor
        /// restriction; the contractor-specific variant is
        /// GetContratosPorContratistasParaOrdenDeTrabajo.
        /// </summary>
        public IList<Contrato> GetContratosParaOrdenDeTrabajo()
        {
            using (ISession session = projectContext.OpenSession())
            {
                IQuery query = projectContext.CreateQuery(
                    @"from Contrato C where C.Estatus = :estatusOnLine OR C.Estatus = :estatusFinish");

                query.SetParameter("estatusOnLine", Contrato.EstatusContrato.EnCurso);
                query.SetParameter("estatusFinish", Contrato.EstatusContrato.TerminadoFisicoYFinanciero);

                return query.List<Contrato>();
            }
        }

        /// <summary>
        /// Returns payments made against supply estimates, ordered first by the estimate's
        /// consecutive number and then by the internal folio.
        /// </summary>
        public IList<Pago> GetPagosSuministros()
        {
            using (ISession session = projectContext.OpenSession())
            {
                // DISTINCT is needed because the fetch joins on collections repeat each payment
                // once per joined row; only payments whose estimate is a Suministro are kept.
                IQuery query = projectContext.CreateQuery(
                    @"SELECT DISTINCT P from Pago P 
                      LEFT JOIN FETCH P.Contratista JOIN FETCH P.Fuente JOIN P.Estimacion D 
                      LEFT JOIN FETCH D.Avances LEFT JOIN FETCH P.Pagable LEFT JOIN FETCH P.Fuente LEFT JOIN FETCH D.Contratista
                      WHERE TYPE(D) in (Suministro)
                      ORDER BY P.NumeroConsecutivoEstimacion, P.FolioInterno ");

                // JOIN P.Estimacion is an inner join and JOIN FETCH P.Fuente is too, so a payment
                // without an estimate or without a source is not returned even though the other
                // joins are left joins.
                return query.List<Pago>();
            }
        }

        /// <summary>
        /// Restricts the status filter of GetContratosParaOrdenDeTrabajo to one contractor. The
        /// parentheses keep the OR inside the AND, so a contract of another contractor never
        /// matches through either status.
        /// </summary>
        public IList<Contrato> GetContratosPorContratistasParaOrdenDeTrabajo(Contratista contratista)
        {
            using (ISession session = projectContext.OpenSession())
            {
                IQuery query = projectContext.CreateQuery(
                    @"from Contrato C where (C.Estatus = :estatusOnLine OR C.Estatus = :estatusFinish) AND C.Contratista=:contratista");

                query.SetParameter("estatusOnLine", Contrato.EstatusContrato.EnCurso);
                query.SetParameter("estatusFinish", Contrato.EstatusContrato.TerminadoFisicoYFinanciero);
                // The contractor entity is bound directly as a parameter, so NHibernate compares
                // C.Contratista with it by identifier.
                query.SetParameter("contratista", contratista);

                return query.List<Contrato>();
            }
        }

        /// <summary>
        /// Returns payable estimates that hang from no contract and belong to the given contractor.
        /// Despite the method name, the rows are EstimacionPorPagar and not Avance entries.
        /// </summary>
        public IList<EstimacionPorPagar> ObtenerAvancesSinContrato(Contratista contratista)
        {
            using (ISession session = projectContext.OpenSession())
            {
                // Progress estimates with no contract, limited to the given contractor.
                IQuery query = projectContext.CreateQuery(
                    @"from EstimacionPorPagar E where E.Contrato is null AND E.Contratista=:contratista");

                query.SetParameter("contratista", contratista);

                return query.List<EstimacionPorPagar>();
            }
        }

        /// <summary>
        /// Returns all contracts of a contractor regardless of status, unlike the two
        /// status-filtered lookups above.
        /// </summary>
        public IList<Contrato> GetContratosPorContratistas(Contratista contratista)
        {
            using (ISession session = projectContext.OpenSession())
            {
                IQuery query = projectContext.CreateQuery(
                    @"from Contrato C where C.Contratista=:contratista");

                query.SetParameter("contratista", contratista);

                return query.List<Contrato>();
            }
        }

        /// <summary>
        /// Recomputes the contract status from what hangs off it, in priority order: payments
        /// first, then uncancelled payable estimates, then work orders; if none apply the stored
        /// status is kept unchanged.
        /// </summary>
        public void ReiniciarEstatusContrato(int contratoId, bool creaTransaction)
        {
            // When creaTransaction is false, the inner using receives null; C# accepts a null
            // resource there and skips Dispose. In that case changes reach the database only
            // through the Flush below.
            using (ISession session = projectContext.OpenSession())
            using (ITransaction transaction = !creaTransaction ? null : session.BeginTransaction())
            {
                // Get returns null for an unknown id, and the read of contrato.Estatus on the next
                // statement then throws a NullReferenceException.
                var contrato =
                    session.Get<Contrato>(contratoId);

                // estatus starts as the stored value so the branches below only override it. If no
                // branch applies, it stays equal and nothing is written.
                var estatus =
                    contrato.Estatus;

                // A contract with at least one payment takes SinPagos. This check receives only
                // the id, while the next two receive the entity because they reattach it with
                // Lock.
                if (ContratoTienePagos(contratoId))
                    estatus = Contrato.EstatusContrato.SinPagos;

                else
                {
                    // This branch is reached only when the contract has no payments. One
                    // uncancelled payable estimate is enough to choose TerminadoFisicoYFinanciero
                    // here.
                    if (ContratoTieneEstimaciones(contrato))
                        estatus = Contrato.EstatusContrato.TerminadoFisicoYFinanciero;
                    else
                    {
                        // Work orders decide the status only when there are neither payments nor
                        // uncancelled payable estimates. Otherwise the earlier branch has already
                        // set estatus.
                        if (ContratoTieneOrdenesDeTrabajo(contrato))
                            estatus = Contrato.EstatusContrato.EnCurso;
                    }
                }

                // The contract is written only when the status actually changes; with
                // creaTransaction true the transaction is still committed on the unchanged path so
                // it never ends by rollback on dispose.
                if (estatus != contrato.Estatus)
                {
                    contrato.Estatus = estatus;
                    
                    // Update marks the contract loaded by this session's Get; the Flush or Commit
                    // that follows is what sends the UPDATE statement.
                    session.Update(contrato);
                    // Without an own transaction the change is pushed by Flush alone; with one,
                    // Commit flushes and commits in one step, and Refresh then reads the committed
                    // row.
                    if (!creaTransaction)
                        session.Flush();
                    else
                        transaction.Commit();
                    // Refresh reloads the contract after the write so its in-memory state matches
                    // the stored row.
                    session.Refresh(contrato);
                }

                else if (creaTransaction)
                    transaction.Commit();
            }
        }
        /// <summary>
        /// Same rule as ReiniciarEstatusContrato with one more step: a contract with no payments,
        /// estimates or work orders but with consumptions is also set to EnCurso.
        /// </summary>
        public void ReiniciarEstatusContratoConConsumos(int contratoId, bool creaTransaction)
        {
            // Follows the same sequence of session, optional transaction, load, checks,
            // conditional write and refresh as ReiniciarEstatusContrato; only the fourth check
            // differs.
            using (ISession session = projectContext.OpenSession())
            using (ITransaction transaction = !creaTransaction ? null : session.BeginTransaction())
            {
                var contrato =
                    session.Get<Contrato>(contratoId);

                var estatus =
                    contrato.Estatus;

                // Each check runs a query in a separate session of its own, so a call can open up
                // to four more sessions beyond this one, e.g. for a contract with nothing
                // attached.
                if (ContratoTienePagos(contratoId))
                    estatus = Contrato.EstatusContrato.SinPagos;

                else
                {
                    if (ContratoTieneEstimaciones(contrato))
                        estatus = Contrato.EstatusContrato.TerminadoFisicoYFinanciero;
                    else
                    {
                        if (ContratoTieneOrdenesDeTrabajo(contrato))
                            estatus = Contrato.EstatusContrato.EnCurso;

                        else
                        {
                            // Consumptions are the last check, made only when payments, estimates
                            // and work orders are all absent. They give the same EnCurso as work
                            // orders.
                            if (ContratoTieneConsumos(contrato))
                                estatus = Contrato.EstatusContrato.EnCurso;
                        }
                    }
                }

                // The blank line before the brace does not change the structure: the block below
                // is still the body of this if.
                if (estatus != contrato.Estatus)

                {
                    contrato.Estatus = estatus;

                    session.Update(contrato);
                    if (!creaTransaction)
                        session.Flush();
                    else
                        transaction.Commit();
                    // After the write, the reload aligns the entity with the stored row, as in
                    // ReiniciarEstatusContrato.
                    session.Refresh(contrato);
                }

                else if (creaTransaction)
                    transaction.Commit();
            }
        }


        /// <summary>
        /// SIGN of the count yields 1 when at least one payment exists and 0 otherwise, so the
        /// check never depends on the size of the count.
        /// </summary>
        private bool ContratoTienePagos(int contratoId)
        {
            using (ISession session = projectContext.OpenSession())
            {
                // The HQL begins directly with SIGN(count(...)) and has no SELECT keyword. The
                // inner join over c.Pagos gives a count of 0 for a contract without payments.
                IQuery query = session.CreateQuery(@"SIGN(count(selPago)) FROM Contrato c INNER JOIN c.Pagos selPago
                                                            WHERE c.Id=:contratoId");
                query.SetParameter("contratoId", contratoId);
                // UniqueResult<int> reads the single scalar row. For example, 7 payments give
                // SIGN(7) = 1 and true, while no payments give SIGN(0) = 0 and false.
                int cnt = query.UniqueResult<int>();
                return cnt > 0;
            }
        }

        /// <summary>
        /// Receives the contract entity rather than an id because it reattaches the instance to the
        /// new session before querying.
        /// </summary>
        private bool ContratoTieneEstimaciones(Contrato contrato)
        {
            using (ISession session = projectContext.OpenSession())
            {
                // Reattaches the contract to this new session with a read lock before querying;
                // the query itself filters by id.
                session.Lock(contrato, LockMode.Read);
                // Only payable estimates that are not cancelled count; cancelled ones do not move
                // the contract status.
                IQuery query = session.CreateQuery(@"SIGN(count(selEstimacion)) FROM Contrato c 
                                                            INNER JOIN c.Estimaciones selEstimacion
                                                            WHERE (TYPE(selEstimacion) IN (EstimacionPorPagar)) AND (selEstimacion.Cancelado = false) AND (c.Id=:contratoId)");
                // The id is read from the contract entity; the query itself does not use the
                // locked instance, only its identifier.
                query.SetParameter("contratoId", contrato.Id);
                int cnt = query.UniqueResult<int>();
                return cnt > 0;
            }
        }

        /// <summary>
        /// Any work order attached to the contract counts, whatever the state of that work order,
        /// since the query has no further condition.
        /// </summary>
        private bool ContratoTieneOrdenesDeTrabajo(Contrato contrato)
        {
            using (ISession session = projectContext.OpenSession())
            {
                // Lock with LockMode.Read associates the contract, loaded in another session, with
                // this new session before the count query runs.
                session.Lock(contrato, LockMode.Read);
                IQuery query = session.CreateQuery(@"SIGN(count(selOrden)) FROM Contrato c 
                                                            INNER JOIN c.OrdenesDeTrabajo selOrden
                                                            WHERE c.Id=:contratoId");
                query.SetParameter("contratoId", contrato.Id);
                int cnt = query.UniqueResult<int>();
                return cnt > 0;
            }
        }
        /// <summary>
        /// The join starts from Consumo and goes to its Contrato. The count is therefore over
        /// consumption rows that point at the contract, not over a collection of the contract.
        /// </summary>
        private bool ContratoTieneConsumos(Contrato contrato)
        {
            using (ISession session = projectContext.OpenSession())
            {
                session.Lock(contrato, LockMode.Read);
                // Counts consumptions whose contract is this one; the alias selOrden names a
                // contract here, not a work order.
                IQuery query = session.CreateQuery(@"SIGN(count(selOrden)) FROM Consumo C 
                                                            INNER JOIN C.Contrato selOrden
                                                            WHERE selOrden.Id=:contratoId");
                query.SetParameter("contratoId", contrato.Id);
                int cnt = query.UniqueResult<int>();
                return cnt > 0;
            }
        }

        /// <summary>
        /// Returns every VistaContrato row with no filter.
        /// </summary>
        public IList<VistaContrato> GetVistasContrato()
        {
            using (ISession session = projectContext.OpenSession())
            {
                IQuery query = projectContext.CreateQuery(@"from VistaContrato");
                return query.List<VistaContrato>();
            }
        }

        public IList<VistaContrato> GetVistaContratosEstimacion()
        {
            using (ISession session = projectContext.OpenSession())
            {
                // Only contract views flagged as having progress entries.
                IQuery query = projectContext.CreateQuery(@"from VistaContrato v WHERE v.TieneAvances=true");
                return query.List<VistaContrato>();
            }
        }

        /// <summary>
        /// Returns every contractor, active or not; GetContratistasActivos is the filtered variant.
        /// </summary>
        public IList<Contratista> GetContratistas()
        {
            using (ISession session = projectContext.OpenSession())
            {
                IQuery query = projectContext.CreateQuery(@"from Contratista");
                return query.List<Contratista>();
            }
        }

        /// <summary>
        /// Only contractors whose Activo flag is true are returned.
        /// </summary>
        public IList<Contratista> GetContratistasActivos()
        {
            using (ISession session = projectContext.OpenSession())
            {
                IQuery query = projectContext.CreateQuery(@"from Contratista c where c.Activo=true");
                return query.List<Contratista>();
            }
        }

        public Contratista GetContratista(string clave)
        {
            using (ISession session = projectContext.OpenSession())
            {
                IQuery query = projectContext.CreateQuery(@"from Contratista C where C.Clave = :clave");
                query.SetParameter("clave", clave);
                // UniqueResult throws if more than one contractor shares the key and returns null
                // if none matches.
                return query.UniqueResult<Contratista>();
            }
        }

        /// <summary>
        /// Returns the contractors of one type; the enum value is bound as a named parameter.
        /// </summary>
        public IList<Contratista> GetContratistasPorTipo(TipoContratista tipoContratista)
        {
            using (ISession session = projectContext.OpenSession())
            {
                IQuery query = projectContext.CreateQuery(@"from Contratista C where C.Tipo = :tipoContratista");
                query.SetParameter("tipoContratista", tipoContratista);
                return query.List<Contratista>();
            }
        }

        /// <summary>
        /// Uses the same single-result lookup as GetContratista, keyed on the Guid text instead of
        /// Clave.
        /// </summary>
        public Contratista GetContratistaPorGuid(string guid)
        {
            using (var session = projectContext.OpenSession())
            {
                var query = projectContext.CreateQuery(@"from Contratista C where C.Guid = :guid");
                query.SetParameter("guid", guid);

                var c = query.UniqueResult<Contratista>();
                return c;
            }
        }

        /// <summary>
        /// Returns every work order, with no fetch joins and no ordering.
        /// </summary>
        public IList<OrdenDeTrabajo> GetOrdenesDeTrabajo()
        {
            using (ISession session = projectContext.OpenSession())
            {
                IQuery query = projectContext.CreateQuery(@"from OrdenDeTrabajo o ");
                return query.List<OrdenDeTrabajo>();
            }
        }

        /// <summary>
        /// Returns the other work orders of a contract, leaving out the one whose id is ordenId. An
        /// id that matches no order, such as 0, leaves nothing out.
        /// </summary>
        public IList<OrdenDeTrabajo> GetOrdenesDeTabajoPorContrato(Contrato contrato, int ordenId)
        {
            using (ISession session = projectContext.OpenSession())
            {
                IQuery query =
                    projectContext.CreateQuery(@"from OrdenDeTrabajo o WHERE o.Contrato=:contrato AND o.Id not in (:ordenId)");
                query.SetParameter("contrato", contrato);
                // A single value bound into not in (:ordenId) acts as an inequality on Id, e.g.
                // ordenId 12 excludes only order 12.
                query.SetParameter("ordenId", ordenId);
                return query.List<OrdenDeTrabajo>();
            }
        }

        public IList<Contratista> GetContratistasPorEspecialidad(Especialidad especialidad)
        {
            using (ISession session = projectContext.OpenSession())
            {
                // The contractor matches when the given specialty is one of the elements of its
                // Especialidad collection.
                IQuery query = projectContext.CreateQuery(@"from Contratista C where :Especialidad in elements(C.Especialidad) ");
                query.SetParameter("Especialidad", especialidad);
                return query.List<Contratista>();
            }
        }

        /// <summary>
        /// Returns the task components of one work order, fetching the task and the order. The
        /// parameter is typed IEntity and compared with f.OrdenDeTrabajo by identifier.
        /// </summary>
        public IList<ComponenteTareaOrdenDeTrabajo> ObtieneComponenteTareaOrdenDeTrabajo(IEntity orden)
        {
            using (ISession session = projectContext.OpenSession())
            {
                IQuery query =
                    projectContext.CreateQuery(
                        @"from ComponenteTareaOrdenDeTrabajo f left join fetch f.Tarea left join fetch f.OrdenDeTrabajo where f.OrdenDeTrabajo=:orden");
                query.SetParameter("orden", orden);
                return query.List<ComponenteTareaOrdenDeTrabajo>();
            }
        }

        public IList<ComponenteExplosionOrdenDeTrabajo> ObtieneComponenteExplosionOrdenDeTrabajo(OrdenDeTrabajo orden)
        {
            using (ISession session = projectContext.OpenSession())
            {
                // For the three database-backed order types the material part number is
                // right-joined as well; for every other type the format slot stays empty and the
                // query is unchanged.
                string continuarQuery = "";
                if (orden.TipoOrden == OrdenDeTrabajo.OrdenFinal.CcSBaseDatos ||
                    orden.TipoOrden == OrdenDeTrabajo.OrdenFinal.MsSBaseDatos ||
                    orden.TipoOrden == OrdenDeTrabajo.OrdenFinal.NsSBaseDatos)
                {
                    continuarQuery = " right join fetch f.NumeroParteMaterial";
                }

                // The {0} slot sits right after the Recurso fetch. For the three types, the text
                // therefore reads "left join fetch f.Recurso right join fetch
                // f.NumeroParteMaterial left join fetch f.OrdenDeTrabajo".
                IQuery query =
                    projectContext.CreateQuery(
                        string.Format(
                            @"from ComponenteExplosionOrdenDeTrabajo f left join fetch f.Recurso{0} left join fetch f.OrdenDeTrabajo where f.OrdenDeTrabajo=:orden",
                            continuarQuery));
                // The same order entity used to pick the join above is bound as the filter, so
                // orden must not be null; its TipoOrden has already been read.
                query.SetParameter("orden", orden);
                return query.List<ComponenteExplosionOrdenDeTrabajo>();
            }
        }

        /// <summary>
        /// Looks up a work order by identifier; UniqueResult gives null when no order has that id.
        /// </summary>
        public OrdenDeTrabajo ObtieneOrdenDeTrabajoPorId(int id)
        {
            using (ISession session = projectContext.OpenSession())
            {
                IQuery query = projectContext.CreateQuery(@"from OrdenDeTrabajo o where o.Id=:id");
                query.SetParameter("id", id);
                return query.UniqueResult<OrdenDeTrabajo>();
            }
        }

        /// <summary>
        /// Returns payable estimates with the contractor and pro-forma fetched, filtered on the
        /// pro-forma's runtime type.
        /// </summary>
        public IList<EstimacionPorPagar> ObtenerEstimaciones()
        {
            using (ISession session = projectContext.OpenSession())
            {
                // DISTINCT removes the duplicates produced by the fetch joins; the TYPE test drops
                // estimates whose Cobrable is a EstimacionPorCobrar.
                IQuery query = projectContext.CreateQuery(@"SELECT DISTINCT D from EstimacionPorPagar D LEFT JOIN FETCH D.Contratista
                                                            LEFT JOIN FETCH D.Cobrable C WHERE TYPE(C) <> EstimacionPorCobrar");


                return query.List<EstimacionPorPagar>();
            }
        }

        /// <summary>
        /// Returns a list rather than a single estimate, so every estimate that shares the key
        /// comes back, including cancelled ones.
        /// </summary>
        public IList<EstimacionPorPagar> ObtenerEstimacionPorClave(string clave)
        {
            using (ISession session = projectContext.OpenSession())
            {
                IQuery query = projectContext.CreateQuery(@"from EstimacionPorPagar E where E.Clave = :clave ");
                query.SetParameter("clave", clave);
                return query.List<EstimacionPorPagar>();
            }
        }

        /// <summary>
        /// Returns the uncancelled payable estimates of one contract, ordered by ascending estimate
        /// number.
        /// </summary>
        public IList<EstimacionPorPagar> ObtenerEstimacionesPorContrato(Contrato contrato)
        {
            using (ISession session = projectContext.OpenSession())
            {
                IQuery query = projectContext.CreateQuery(@"
                    from EstimacionPorPagar E
                    where E.Contrato = :contrato
                        and E.Cancelado = false
                    order by E.Numero");
                query.SetParameter("contrato", contrato);
                return query.List<EstimacionPorPagar>();
            }
        }

        /// <summary>
        /// Returns EntidadPagable rows, but the contractor test casts each one to
        /// EstimacionPorPagar, so only that subtype can match the contractor condition.
        /// </summary>
        public IList<EntidadPagable> ObtenerEstimacionesPorContratista(Contratista contratista, DateTime fechaMinima)
        {
            using (var session = projectContext.OpenSession())
            {
                // Estimates without a contract, for this contractor, starting on or after
                // fechaMinima, not cancelled, and with no non-cancelled, non-advance payment
                // against them.
                var query = projectContext.CreateQuery(@"
                    select E from EntidadPagable E
                    where (E.Contrato is null)
                        and (Cast(E as EstimacionPorPagar).Contratista = :contratista)
                        and E.FechaInicio >= :fechaMinima
                        and E.Cancelado = false
                        and not exists (
                            select P from Pago P
                            where P.Cancelado = false and P.PagoAnticipado = false and P.Pagable = E)
                ");
                query.SetParameter("contratista", contratista);
                query.SetParameter("fechaMinima", fechaMinima);
                // The query runs inside the session so that ListaAvance can still be read by the
                // in-memory filter below.
                var estimaciones = query.List<EntidadPagable>();
                // Estimates whose progress list is null or empty are dropped after loading, since
                // the query does not filter on it.
                estimaciones = estimaciones.Where(e => e.ListaAvance != null ? e.ListaAvance.Any() : false).ToList();
                return estimaciones;
            }
        }

        /// <summary>
        /// Returns estimates whose end is on or before fechFin, with the exact instant included.
        /// The query has no Cancelado condition, so cancelled estimates are returned too.
        /// </summary>
        public IList<EstimacionPorPagar> ObtenerEstimacionesPorFechaFin(DateTime fechFin)
        {
            using (ISession session = projectContext.OpenSession())
            {
                IQuery query = projectContext.CreateQuery(@"from EstimacionPorPagar E WHERE E.FechaFin <= :fecha");
                query.SetParameter("fecha", fechFin);
                return query.List<EstimacionPorPagar>();
            }
        }

        /// <summary>
        /// Returns pro-forma receivable estimates that are approved and not cancelled; approval is
        /// bound as the parameter value true.
        /// </summary>
        public IList<EstimacionPorCobrar> ObtenerEstimacionesProforma()
        {
            using (var session = projectContext.OpenSession())
            {
                var query =
                    projectContext.CreateQuery(
                        @"from EstimacionPorCobrar E where E.CobrableAprobado = :aprobado and E.Cancelado = false");
                query.SetParameter("aprobado", true);
                return query.List<EstimacionPorCobrar>();
            }
        }

        /// <summary>
        /// Returns payable estimates not yet attached to any pro-forma, with cancelled ones left
        /// out.
        /// </summary>
        public IList<EstimacionPorPagar> ObtenerEstimacionesSinProforma()
        {
            using (var session = projectContext.OpenSession())
            {
                var query = projectContext.CreateQuery(
                    @"from EstimacionPorPagar E where E.Cobrable is null and E.Cancelado = false");
                return query.List<EstimacionPorPagar>();
            }
        }

        /// <summary>
        /// Returns progress entries that belong to a contract but have not yet been placed in an
        /// estimate.
        /// </summary>
        public IList<Avance> ObtenerAvancesSinEstimacion()
        {
            using (var session = projectContext.OpenSession())
            {
                var query =
                    projectContext.CreateQuery(
                        @"from Avance a where a.Estimacion is null and a.Contrato is not null");
                return query.List<Avance>();
            }
        }

        /// <summary>
        /// Returns the components of one pro-forma estimate, matched through their
        /// EstimacionProforma reference.
        /// </summary>
        public IList<ComponenteEstimacionPorCobrar> ObtenerComponentesEstimacionProforma(
            EstimacionPorCobrar estimacionProforma)
        {
            using (var session = projectContext.OpenSession())
            {
                var query = projectContext.CreateQuery(
                    @"from ComponenteEstimacionPorCobrar C where C.EstimacionProforma = :estimacionProforma");
                query.SetParameter("estimacionProforma", estimacionProforma);
                return query.List<ComponenteEstimacionPorCobrar>();
            }
        }

        /// <summary>
        /// Selecting c.Estimaciones projects the collection elements, so one row per child estimate
        /// comes back. A cancelled pro-forma yields an empty list.
        /// </summary>
        public IList<EstimacionPorPagar> ObtenerEstimacionesConProforma(EstimacionPorCobrar estimacionProforma)
        {
            using (var session = projectContext.OpenSession())
            {
                var query = projectContext.CreateQuery(@"select c.Estimaciones 
                                                           from EstimacionPorCobrar c
                                                           where c = :estimacionProforma 
                                                           and c.Cancelado = false");
                query.SetParameter("estimacionProforma", estimacionProforma);
                return query.List<EstimacionPorPagar>();
            }
        }

        public IList<EstimacionPorPagar> ObtenerEstimacionesPorCobrar(EstimacionPorCobrar estimacionProforma)
        {
            using (var session = projectContext.OpenSession())
            {
                // Unlike ObtenerEstimacionesConProforma this filters on the status of the child
                // estimates rather than on the pro-forma's Cancelado flag, and orders by the
                // pro-forma number.
                var query = session.CreateQuery(@"select c.Estimaciones 
                                                            from EstimacionPorCobrar c
                                                            where c = :estimacionProforma and c.Estimaciones.Estatus <> :estatusEstimacionCancelada
                                                            order by c.Numero asc");
                query.SetParameter("estimacionProforma", estimacionProforma);
                query.SetParameter("estatusEstimacionCancelada", EntidadPagable.EstatusPagable.Cancelado);
                return query.List<EstimacionPorPagar>();
            }
        }

        /// <summary>
        /// Uses the same payment query as GetPagosSuministros without the Suministro type filter,
        /// and the query comes from the session instead of the context.
        /// </summary>
        public IList<Pago> ObtenerPagos()
        {
            using (var session = projectContext.OpenSession())
            {
                var query = session.CreateQuery(@"SELECT DISTINCT P from Pago P 
                      LEFT JOIN FETCH P.Contratista 
                      JOIN FETCH P.Fuente 
                      JOIN P.Estimacion D LEFT JOIN FETCH D.Avances 
                      LEFT JOIN FETCH P.Pagable 
                      LEFT JOIN FETCH P.Fuente
                      LEFT JOIN FETCH D.Contratista
                      ORDER BY P.NumeroConsecutivoEstimacion, P.FolioInterno ");
                return query.List<Pago>();
            }
        }

        /// <summary>
        /// Returns only the uncancelled payments of the given payable document, with the document's
        /// progress entries fetched and the same ordering as the other payment lists.
        /// </summary>
        public IList<Pago> ObtenerPagosDeLaEstimacion(IPagable documentoPagado)
        {
            using (var session = projectContext.OpenSession())
            {
                var query = session.CreateQuery(@"select distinct p
                                                            from Pago p
                                                            left join fetch p.Contratista
                                                            left join fetch p.Fuente
                                                            left join fetch p.Estimacion
                                                            left join fetch p.Pagable pa
                                                            left join fetch pa.Avances
                                                            where p.Pagable = :documentoPagado
                                                            and p.Cancelado = false
                                                            order by p.NumeroConsecutivoEstimacion, p.FolioInterno");
                query.SetParameter("documentoPagado", documentoPagado);
                return query.List<Pago>();
            }
        }

        public IList<Avance> ObtenerAvances(EstimacionPorPagar estimacion)
        {
            // A null estimate returns null rather than an empty list, so callers must check for
            // null.
            if (estimacion == null)
                return null;

            using (var session = projectContext.OpenSession())
            {
                // The many fetch joins multiply rows per entry, and DISTINCT folds them back to
                // one Avance each.
                var query = session.CreateQuery(@"SELECT DISTINCT A from Avance A LEFT JOIN FETCH A.Estimacion
                                                            JOIN FETCH A.Contrato 
                                                            LEFT JOIN FETCH A.Anticipo LEFT JOIN FETCH A.Estimacion LEFT JOIN FETCH A.ComponenteEjecutadoInsumo W
                                                            LEFT JOIN FETCH W.Insumo LEFT JOIN FETCH W.Tarea LEFT JOIN FETCH A.ComponenteEjecutadoEquipo Q 
                                                            LEFT JOIN FETCH Q.Equipo LEFT JOIN FETCH Q.Tarea WHERE A.Estimacion=:estimacion");
                query.SetParameter("estimacion", estimacion);
                return query.List<Avance>();
            }
        }

        public IList<Avance> ObtenerAvances()
        {
            using (var session = projectContext.OpenSession())
            {
                // Only progress entries not tied to an advance.
                var query = session.CreateQuery(@"SELECT DISTINCT A from Avance A WHERE A.Anticipo IS NULL");
                return query.List<Avance>();
            }
        }

        public IList<Avance> ObtenerAvancesConEjecucionPorFecha(DateTime fechFin)
        {
            using (var session = projectContext.OpenSession())
            {
                // join fetch on ComponenteEjecutadoInsumo is an inner join, so entries that carry
                // only an equipment component are not returned. The is not null test states the
                // same condition.
                var query = session.CreateQuery(@"select distinct a from Avance a
                                                  join fetch a.ComponenteEjecutadoInsumo C
                                                  inner join fetch a.Contrato
                                                  where a.ComponenteEjecutadoInsumo is not null 
                                                  and C.Fecha <=:fecha");
                query.SetParameter("fecha", fechFin);
                var res = query.List<Avance>();
                return res;
            }
        }

        /// <summary>
        /// Inicializa los porcentajes físicos de las unidades de los contratos. Utilizar una sola vez, cuando se cree la base de datos por primera vez.
        /// </summary>
        public void InicializaAvanzadoFisico()
        {
            // Delegates entirely to FisicalProgressCalculation built on the same context; this
            // method opens no session of its own.
            var reporte = new FisicalProgressCalculation(projectContext);
            reporte.Inicializa();
        }

        public IList<Avance> ObtenerAvancesPorTarea(int tareaId)
        {
            using (var session = projectContext.OpenSession())
            {
                // The fetch joins are left joins, so an entry matches when either its material or
                // its equipment component belongs to the task.
                var query = projectContext.CreateQuery(@"select A from Avance A 
                                                       left join fetch A.ComponenteEjecutadoEquipo B
                                                       left join fetch A.ComponenteEjecutadoInsumo C
                                                       where C.Tarea.Id = :tareaId or B.Tarea.Id = :tareaId");
                // The single tareaId value is bound to both named occurrences in the where clause.
                query.SetParameter("tareaId", tareaId);
                return query.List<Avance>();
            }
        }

        /// <summary>
        /// Sums executed amount for a task as quantity times price, each product rounded to 2
        /// decimals before adding, e.g. 3.333 units at 10.00 adds 33.33; contratoId does not take
        /// part in the filter.
        /// </summary>
        public decimal ObtenerTotalEjecutado(int tareaId, int contratoId)
        {
            using (var session = projectContext.OpenSession())
            {
                decimal ejecutado = 0;
                // The entries come from ObtenerAvancesPorTarea and its own session. A null result
                // is treated as no entries, and the method returns 0.
                IList<Avance> avances = ObtenerAvancesPorTarea(tareaId) ?? new List<Avance>();

                foreach (var avance in avances)
                {
                    // An entry with a material component is counted only by it; its equipment
                    // component, if any, is then ignored.
                    if (avance.ComponenteEjecutadoInsumo != null)
                    {
                        // The task is checked again because an entry can match the query through
                        // its equipment while its material belongs to another task. Such an entry
                        // adds nothing.
                        if (avance.ComponenteEjecutadoInsumo.Tarea != null && avance.ComponenteEjecutadoInsumo.Tarea.Id == tareaId)
                            ejecutado += Math.Round((decimal)avance.ComponenteEjecutadoInsumo.CantidadEstimadaParaDestajosEmbedded*avance.ComponenteEjecutadoInsumo.Precio, 2);
                    }
                    else if (avance.ComponenteEjecutadoEquipo != null)
                    {
                        if (avance.ComponenteEjecutadoEquipo.Tarea != null && avance.ComponenteEjecutadoEquipo.Tarea.Id == tareaId)
                            ejecutado += Math.Round((decimal)avance.ComponenteEjecutadoEquipo.CantidadEstimadaParaDestajosEmbedded*avance.ComponenteEjecutadoEquipo.Precio, 2);
                    }
                }

                return ejecutado;
            }
        }

        /// <summary>
        /// Returns the material components of one contract filtered by resource type, with the
        /// resource, task, budget item, linked concept and contract fetched.
        /// </summary>
        public IList<ComponenteContratoInsumo> GetComponentesContratoInsumo(int contratoId, TipoRecurso tipo)
        {
            using (var session = projectContext.OpenSession())
            {
                var query =
                    session.CreateQuery(
                        @"from ComponenteContratoInsumo insumo left join fetch insumo.Insumo
                            left join fetch insumo.Tarea tarea left join fetch tarea.Partida left join fetch tarea.ConceptoVinculado
                            left join fetch insumo.Contrato contrato
                            where contrato.Id = :contratoId and insumo.TipoRecurso = :tipo");
                query.SetParameter("contratoId", contratoId);
                query.SetParameter("tipo", tipo);
                return query.List<ComponenteContratoInsumo>();
            }
        }
        /// <summary>
        /// This overload is keyed on the component's own Id instead of a contract and type, with
        /// the same set of fetch joins.
        /// </summary>
        public IList<ComponenteContratoInsumo> GetComponentesContratoInsumo(int recursoId)
        {
            using (var session = projectContext.OpenSession())
            {
                var query =
                    session.CreateQuery(
                        @"from ComponenteContratoInsumo insumo left join fetch insumo.Insumo
                            left join fetch insumo.Tarea tarea left join fetch tarea.Partida left join fetch tarea.ConceptoVinculado
                            left join fetch insumo.Contrato contrato                            
                            where insumo.Id = :recursoId");
                query.SetParameter("recursoId", recursoId);
                return query.List<ComponenteContratoInsumo>();
            }
        }

        /// <summary>
        /// Returns the equipment components of one contract with equipment, task, budget item,
        /// linked concept and contract fetched.
        /// </summary>
        public IList<ComponenteContratoEquipo> GetComponentesContratoEquipo(int contratoId)
        {
            using (var session = projectContext.OpenSession())
            {
                var query = session.CreateQuery(
                    @"from ComponenteContratoEquipo EQ left join fetch EQ.Equipo left join fetch EQ.Tarea T left join fetch T.Partida left join fetch T.ConceptoVinculado left join fetch EQ.Contrato WHERE EQ.Contrato.Id=:contratoId");
                query.SetParameter("contratoId", contratoId);
                return query.List<ComponenteContratoEquipo>();
            }
        }

        public IList<Especialidad> GetEspecialidades()
        {
            using (var session = projectContext.OpenSession())
            {
                // Specialties are ordered by Nombre ascending.
                var query = session.CreateQuery(@"from Especialidad e order by e.Nombre");
                return query.List<Especialidad>();
            }
        }
        public IList<string> ObtenerEspecialidades()
        {
            using (var session = projectContext.OpenSession())
            {
                // Projects only the names and has no ORDER BY, so their order is whatever the
                // database returns.
                var query = session.CreateQuery(@"select e.Nombre from Especialidad e");
                return query.List<string>();
            }
        }

        /// <summary>
        /// Returns the components of the same equipment and task in later payment months, ascending
        /// by MesDePago. The given component's contract is not part of the filter.
        /// </summary>
        public IList<ComponenteContratoEquipo> GetRestoComponenteContratoEquipo(
            ComponenteContratoEquipo componenteContratoEquipo)
        {
            using (var session = projectContext.OpenSession())
            {
                var query = session.CreateQuery(
                    @"from ComponenteContratoEquipo EQ left join fetch EQ.Equipo left join fetch EQ.Tarea T left join fetch T.Partida left join fetch T.ConceptoVinculado left join fetch EQ.Contrato WHERE EQ.MesDePago > :mesDePago and EQ.Equipo=:equipo and EQ.Tarea=:tarea ORDER BY EQ.MesDePago");

                // MesDePago is compared with >, so the given component's own month and earlier
                // months are excluded, e.g. month 3 returns months 4, 5 and later.
                query.SetParameter("mesDePago", componenteContratoEquipo.MesDePago);
                query.SetParameter("equipo", componenteContratoEquipo.Equipo);
                query.SetParameter("tarea", componenteContratoEquipo.Tarea);

                return query.List<ComponenteContratoEquipo>();
            }
        }

        /// <summary>
        /// Returns the quantity rows of one consumption with that consumption fetched; the caller
        /// in this class uses it once per consumption.
        /// </summary>
        public IList<CantidadesDeConsumo> GetCantidadesDeConsumo(Consumo consumo)
        {
            using (var session = projectContext.OpenSession())
            {
                var query =
                    session.CreateQuery(@"
                        from CantidadesDeConsumo C left join fetch C.Consumo
                        where C.Consumo = :consumo
                    ");

                query.SetParameter("consumo", consumo);
                return query.List<CantidadesDeConsumo>();
            }
        }

        /// <summary>
        /// Matches a consumption by contract and task entities and by resource id. UniqueResult
        /// throws when several consumptions match and gives null when none does.
        /// </summary>
        public Consumo GetConsumoFromContratoTareaRecurso(Contrato contrato, Tarea tarea, Recurso recurso)
        {
            using (var session = projectContext.OpenSession())
            {
                var query = session.CreateQuery(
                    @"
                select D from Consumo D 
                join D.Contrato C 
                join D.Tarea T 
                join D.Recurso R 
                where C = :contrato and T = :tarea and R.Id = :idRecurso        
                "
                );

                query.SetParameter("contrato", contrato);
                query.SetParameter("tarea", tarea);
                // recurso must not be null, since its Id is read before the query runs.
                query.SetParameter("idRecurso", recurso.Id);
                return query.UniqueResult<Consumo>();
            }
        }

        /// <summary>
        /// Sums consumption amounts of the task up to fecha at agreed and planned prices; each
        /// daily quantity is weighted by the consumption yield and by where its date falls within
        /// the task span.
        /// </summary>
        public void ObtieneMontoConsumosHastaFecha(Tarea tarea, DateTime fecha, out decimal aPrecioPactado, out decimal aPrecioPlaneado)
        {
            using (var session = projectContext.OpenSession())
            {
                // Consumptions without RendimientoConsumo are left out by the query, so the ?? 0
                // on the yield below only satisfies the nullable type.
                var consumos = session.CreateQuery(@"select D from Consumo D
                                                    left join fetch D.Tarea T
                                                    left join fetch D.Recurso R
                                                    where T = :tarea and D.RendimientoConsumo is not null")
                    .SetParameter("tarea", tarea).List<Consumo>();
                decimal consumosPactado = 0, consumosPlaneado = 0;
                // Round-tripping through the short date string drops the time of day so dates are
                // compared by calendar day; this depends on the current culture parsing its own
                // format.
                var fechaInicio = DateTime.Parse(tarea.Inicio.ToString("d"));
                var fechaTerminacion = DateTime.Parse(tarea.Terminacion.ToString("d"));
                consumos.ForEach(c =>
                {
                    // GetCantidadesDeConsumo opens a session of its own for every consumption, so
                    // a task with 5 consumptions runs 5 further queries.
                    var cantidades = GetCantidadesDeConsumo(c);
                    cantidades.ForEach(cantidad =>
                    {
                        // Quantities dated after fecha are skipped; this comparison keeps the time
                        // of day, unlike the calendar-day comparisons below.
                        if (cantidad.Fecha <= fecha)
                        {
                            var fechaCantidad = DateTime.Parse(cantidad.Fecha.ToString("d"));
                            decimal pPactado, pPlaneado, rConsumo;
                            // The yield and both prices default to 0 when missing, so a quantity
                            // without a price adds 0 in every branch.
                            rConsumo = (decimal)(c.RendimientoConsumo ?? 0);
                            pPactado = (decimal)(cantidad.PrecioPactadoEmbedded ?? 0);
                            pPlaneado = (decimal)(cantidad.PrecioPlaneadoEmbedded ?? 0);

                            // A task starting and ending on the same day takes the full price of
                            // each quantity, without yield weighting.
                            if (fechaInicio == fechaTerminacion)
                            {
                                consumosPactado += pPactado;
                                consumosPlaneado += pPlaneado;
                            }
                            else if (fechaInicio == fechaCantidad && fechaTerminacion == fechaCantidad)
                            {
                                consumosPactado += pPactado;
                                consumosPlaneado += pPlaneado;
                            }
                            else if (fechaInicio == fechaCantidad)
                            {
                                // The first day gets half the yield spread over dias + 1 days,
                                // e.g. a 4-day span with price 100 and yield 2 adds 100 / 5 * 1 =
                                // 20.
                                var dias = (tarea.Terminacion - tarea.Inicio).Days;
                                consumosPactado += (pPactado / (dias + 1)) * ((decimal)(rConsumo / 2m));
                                consumosPlaneado += (pPlaneado / (dias + 1)) * ((decimal)(rConsumo / 2m));
                            }
                            else if (fechaTerminacion == fechaCantidad)
                            {
                                // The last day gets one and a half times the yield over dias + 1
                                // days; with the same numbers 100 / 5 * 3 = 60.
                                var dias = (tarea.Terminacion - tarea.Inicio).Days;
                                consumosPactado += (pPactado / (dias + 1)) * ((decimal)(rConsumo + (rConsumo / 2m)));
                                consumosPlaneado += (pPlaneado / (dias + 1)) * ((decimal)(rConsumo + (rConsumo / 2m)));
                            }
                            else
                            {
                                // For example, over a 4-day span with price 100 and yield 2, an
                                // interior day adds 100 / 4 * 2 = 50.
                                var dias = (tarea.Terminacion - tarea.Inicio).Days;
                                // Interior days divide by dias, not dias + 1; dias is never zero
                                // here because equal start and end days are handled first.
                                consumosPactado += (pPactado / dias) * rConsumo;
                                consumosPlaneado += (pPlaneado / dias) * rConsumo;
                            }

                            // Each quantity is evicted after use so the session does not keep
                            // every loaded row.
                            session.Evict(cantidad);
                        }
                    });
                });
                // The out parameters are assigned only after both loops finish, so an exception
                // inside them ends the call without a result.
                aPrecioPactado = consumosPactado;
                aPrecioPlaneado = consumosPlaneado;
            }
        }

        /// <summary>
        /// Deletes the specialty and flushes at once. No transaction is started, so the Flush alone
        /// sends the DELETE.
        /// </summary>
        public void DeleteEspecialidad(Especialidad especialidad)
        {
            using (ISession session = projectContext.OpenSession())
            {
                session.Delete(especialidad);
                session.Flush();
            }
        }

        /// <summary>
        /// Builds a flat table with one row per uncancelled estimate of every contract, ordered by
        /// contract key and estimate number, for the contract report.
        /// </summary>
        public object ObtenerSubreporteParaInformeContrato()
        {
            using (ISession session = projectContext.OpenSession())
            {
                IQuery query =
                    session.CreateQuery(@"
                    FROM Contrato C LEFT JOIN FETCH C.Estimaciones E LEFT JOIN FETCH E.Cobrable LEFT JOIN FETCH E.Anticipos A
                    LEFT JOIN FETCH A.Anticipo
                    ORDER BY C.Clave, E.Numero
                    ");

                // The collection fetch joins repeat each contract once per joined row, which is
                // why Distinct is applied below before rows are built.
                var result = query.List<Contrato>();
                // The table has twenty columns, all created without a type, so every value is
                // stored under the DataColumn default of string.
                var dt = new DataTable();

                dt.Columns.Add(new DataColumn("Contrato"));
                dt.Columns.Add(new DataColumn("Consecutivo"));
                dt.Columns.Add(new DataColumn("FechaElaboracion"));

                dt.Columns.Add(new DataColumn("FechaInicio"));
                dt.Columns.Add(new DataColumn("FechaFin"));

                dt.Columns.Add(new DataColumn("PeriodoApartirDe"));
                dt.Columns.Add(new DataColumn("HastaFecha"));

                dt.Columns.Add(new DataColumn("Importe"));

                dt.Columns.Add(new DataColumn("Facturada"));
                dt.Columns.Add(new DataColumn("Justificacion"));
                dt.Columns.Add(new DataColumn("Aprobada"));
                dt.Columns.Add(new DataColumn("Autorizada"));
                dt.Columns.Add(new DataColumn("Tipo"));
                dt.Columns.Add(new DataColumn("TieneProforma"));

                dt.Columns.Add(new DataColumn("ContratoProforma"));
                dt.Columns.Add(new DataColumn("ClaveProforma"));
                dt.Columns.Add(new DataColumn("NumeroProforma"));
                dt.Columns.Add(new DataColumn("NumeroAnticipo"));
                dt.Columns.Add(new DataColumn("TipoAnticipo"));
                dt.Columns.Add(new DataColumn("TipoAnticipoGeneral"));

                // Distinct relies on the session returning the same instance for every repeated
                // row of one contract, so each contract produces its rows once.
                result.Distinct().OrderBy(c => c.Clave).ForEach(c =>
                    {
                        // Cancelled estimates are skipped; the query's ORDER BY is repeated in
                        // memory because the fetch joins do not keep distinct ordered roots.
                        foreach (var e in c.Estimaciones.Where(e => !e.Cancelado).OrderBy(est => est.Numero))
                        {
                            var r = dt.NewRow();
                            IList<Anticipo> anticipos = e.Anticipos;
                            var tipoAnticipo = "";

                            // The advance type is read only when the estimate has advance links;
                            // otherwise the column stays empty and TipoAnticipoGeneral is "No".
                            if (e.Anticipos.Count > 0)
                            {
                                // The embedded advance type is cast to int and mapped to a
                                // TipoEstimacion, whose text is put in the TipoAnticipo column.
                                tipoAnticipo = Enumeration.GetEnumBy<EntidadPagable.TipoEstimacion>(
                                    (int)e.TipoAnticipoEmbedded).ToString();
                            }
                            r["Contrato"] = c.Clave;
                            r["Consecutivo"] = e.Numero;
                            // A missing date becomes an empty string, and a present date is
                            // written in the text produced by Formatear.
                            r["FechaElaboracion"] = e.FechaElaboracion == null ? "" : e.FechaElaboracion.Formatear();

                            r["FechaInicio"] = e.FechaInicio == null ? "" : e.FechaInicio.Formatear();
                            r["FechaFin"] = e.FechaFin == null ? "" : e.FechaFin.Formatear();

                            r["PeriodoApartirDe"] = e.Periodo == null ? "" : e.Periodo.ApartirDe.Formatear();
                            r["HastaFecha"] = e.Periodo == null ? "" : e.Periodo.HastaFecha.Formatear();

                            // The total amount goes into an untyped column, so it is stored as
                            // text.
                            r["Importe"] = e.ImporteTotal;

                            r["Facturada"] = e.Facturada ? "Si" : "No";
                            r["Justificacion"] = e.Justificacion;
                            r["Aprobada"] = e.Aprobada ? "Si" : "No";
                            r["Autorizada"] = e.Autorizada ? "Si" : "No";
                            r["Tipo"] = Enumeration.GetEnumBy<EntidadPagable.TipoEstimacion>((int)e.TipoEmbedded).ToString();
                            r["TieneProforma"] = e.Cobrable != null ? "Si" : "No";

                            // The pro-forma's contract key is read through e.Cobrable.Contrato,
                            // which the query above does not fetch explicitly.
                            r["ContratoProforma"] = e.Cobrable == null ? "" : e.Cobrable.Contrato.Clave;
                            r["ClaveProforma"] = e.Cobrable == null ? "" : e.Cobrable.Clave;
                            r["NumeroProforma"] = e.Cobrable == null ? "" : e.Cobrable.Numero.ToString();

                            // Advance numbers are joined with commas; a link without an advance
                            // leaves an empty slot, e.g. "3,,5".
                            r["NumeroAnticipo"] = anticipos.Count > 0
                                ? string.Join(",",
                                    anticipos.Select(a => a.Anticipo != null ? a.Anticipo.Numero.ToString() : "")
                                        .ToArray())
                                : "";

                            r["TipoAnticipo"] = tipoAnticipo;
                            // The comparison is with the literal "General", so the column reads
                            // "Si" only when the advance type text is exactly that, and "No" for
                            // an empty type.
                            r["TipoAnticipoGeneral"] = tipoAnticipo == "General" ? "Si" : "No";

                            dt.Rows.Add(r);
                        }
                    }
                    );

                return dt;
            }
        }

        public IList<ReporteAvanceContratista> ObtenerReporteAvanceContratista(int contratoId, int estimacionId)
        {
            using (var session = projectContext.OpenSession())
            {
                IQuery query = null;

                // A zero contratoId returns every row with an advance discount and no contract
                // filter; the contract filter is applied only when contratoId is not 0.
                if (contratoId == 0)
                {
                    query =
                        projectContext.CreateQuery(@"FROM ReporteAvanceContratista R WHERE R.DescuentoAnticipo <> null");
                }
                else
                {
                    // When a contract is given, a non-zero estimacionId takes over, and the
                    // contract id then plays no part in the filter.
                    if (estimacionId == 0)
                    {
                        query =
                            projectContext.CreateQuery(
                                @"FROM ReporteAvanceContratista R WHERE R.DescuentoAnticipo <> null AND R.Contrato.Id=:contratoId");
                        query.SetParameter("contratoId", contratoId);
                    }
                    else
                    {
                        query =
                            projectContext.CreateQuery(
                                @"FROM ReporteAvanceContratista R WHERE R.DescuentoAnticipo <> null AND R.EstimacionPorPagar.Id=:estimacionId");
                        query.SetParameter("estimacionId", estimacionId);
                    }
                }

                // query is assigned in every branch above, so List always runs on one of the three
                // filtered queries.
                return query.List<ReporteAvanceContratista>();
            }
        }

        /// <summary>
        /// Returns the advance components of a contract; only the Cancelado flag is checked, and no
        /// payment state is examined.
        /// </summary>
        public IList<ComponenteAnticipo> GetAnticiposContratoPorPagar(Contrato contrato)
        {
            using (var session = projectContext.OpenSession())
            {
                IQuery query =
                    projectContext.CreateQuery(@"from ComponenteAnticipo f where f.Contrato=:contrato");

                query.SetParameter("contrato", contrato);

                // Cancelled advance components are removed in memory after the query.
                return query.List<ComponenteAnticipo>().Where(c=>!c.Cancelado).ToList();
            }
        }

        public IList<Avance> GetSuministros()
        {
            using (var session = projectContext.OpenSession())
            {
                IQuery query =
                    projectContext.CreateQuery(@"from Avance AV JOIN FETCH AV.Contrato JOIN FETCH AV.Estimacion WHERE AV.Estimacion.TipoEmbedded = :tipoEstim");
                // The type is compared through the embedded column with Suministro's own type
                // constant, and the inner JOIN FETCHes drop entries missing a contract or
                // estimate.
                query.SetParameter("tipoEstim", Suministro.TipoEstimacionSuministro);
                return query.List<Avance>();
            }
        }
        public IList<ComponenteContratoEquipo> GetComponentesContratoEquipo()
        {
            using (var session = projectContext.OpenSession())
            {
                // Returns every equipment component of all contracts with its contract fetched,
                // and no filter.
                IQuery query = projectContext.CreateQuery(@"from ComponenteContratoEquipo f left join fetch f.Contrato");
                return query.List<ComponenteContratoEquipo>();
            }
        }
        public IList<ComponenteContratoInsumo> GetComponentesContratoInsumo()
        {
            using (var session = projectContext.OpenSession())
            {
                // Returns every material component of all contracts with its contract fetched,
                // mirroring the equipment version above.
                IQuery query = projectContext.CreateQuery(@"from ComponenteContratoInsumo f left join fetch f.Contrato");
                return query.List<ComponenteContratoInsumo>();
            }
        }

        public decimal ObtenerAcumuladoAnticipos(EstimacionPorPagar estimacion)
        {
            using (var session = projectContext.OpenSession())
            {
                // The fetch joins load the links, their advances and their back-references, so the
                // filter and Sum below read data already loaded. For example, links retaining 100
                // and 50, where the second is cancelled but its advance is not, sum to 150.
                var query = session.CreateQuery(@"select E from EstimacionPorPagar E 
                                              left join fetch E.Anticipos A
                                              left join fetch A.Anticipo
                                              left join fetch A.Estimacion
                                              where E = :estimacion and E.Cancelado = false");
                query.SetParameter("estimacion", estimacion);
                // Sums withheld amounts of the estimate's advance links, keeping a link unless
                // both it and its advance are cancelled; if the estimate is cancelled or missing,
                // UniqueResult yields null and this throws.
                return query.UniqueResult<EstimacionPorPagar>().Anticipos.Where(c => !c.Cancelado || !c.Anticipo.Cancelado).Sum(c => c.ImporteRetenido);
            }
        }

        public IList<OrdenDeCambio> GetOrdenesDeCambioPorContratistasParaOrdenDeTrabajo(Contratista contratista)
        {
            using (var session = projectContext.OpenSession())
            {
                // The entity in the HQL is named by its full path, so NHibernate resolves that
                // mapped class rather than a short name.
                IQuery query = projectContext.CreateQuery(
                    @"from JalreRex.Dao.Opus.Control.RepositorioOrdenCambio.OrdenDeCambioParaOrganizacion O where (O.Estatus = :estatusOnLine OR O.Estatus = :estatusFinish) AND O.Contratista=:contratista");

                // The parameter names are reused from the contract queries; here they carry the
                // Finalizado and Autorizado statuses of change orders.
                query.SetParameter("estatusOnLine", Controles.EstatusContrato.Finalizado);
                query.SetParameter("estatusFinish", Controles.EstatusContrato.Autorizado);
                query.SetParameter("contratista", contratista);

                // Keeps change orders with no contract or whose contract is EnCurso; this filter
                // runs in memory after loading.
                return query.List<OrdenDeCambio>().Where(o => o.Contrato == null || o.Contrato.Estatus == Contrato.EstatusContrato.EnCurso).ToList();
            }
        }

        /// <summary>
        /// Returns the contractor's estimates flagged to retain a guarantee fund, whether cancelled
        /// or not, since there is no Cancelado condition.
        /// </summary>
        public IList<EstimacionPorPagar> GetEstimacionesPorContratistasConRetencionFondoGarantia(Contratista contratista)
        {
            using (var session = projectContext.OpenSession())
            {
                IQuery query = projectContext.CreateQuery(
                    @"from EstimacionPorPagar P where P.RetenerFondoGarantia=:retenerFondoGarantia AND P.Contratista=:contratista");

                query.SetParameter("retenerFondoGarantia", true);
                query.SetParameter("contratista", contratista);

                return query.List<EstimacionPorPagar>();
            }
        }
    }
}
