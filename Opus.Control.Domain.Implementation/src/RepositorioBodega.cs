/*
 * Answers warehouse queries for one project through the shared unit of work, either with property
 * filters or with LINQ predicates, and turns each result into a list. Most methods read documents,
 * stock states, movements and their view rows. Several add up view rows into totals, such as
 * earlier exit consumption or the quantity-weighted entry price. The component-state queries map
 * ComponenteEstadoDeBodega rows into one flat view shape, so callers get a single format.
 * InicializaSalidasBodega is the one method that writes: it rebuilds issue documents for each
 * contractor and commits once at the end. The only shared state is the context passed to the
 * constructor.
 */
using JalreRex.Data;
using JalreRex.Domain;
using Opus.Control.Domain.Bodega;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.OrdenesDeTrabajo;
using Opus.Control.Domain.PlanDeEjecucion;
using Opus.Control.Domain.Recursos;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

// ReSharper disable once CheckNamespace
namespace Opus.Control.Domain.Implementation
{
    /// <summary>
    /// Read and initialisation queries over warehouse documents, stock states and movements in the
    /// project's unit of work.
    /// </summary>
    public class RepositorioBodega
    {
        /// <summary>
        /// Every method uses this context's UnitOfWork, including the single commit in
        /// InicializaSalidasBodega, so all reads and writes go through the same unit of work.
        /// </summary>
        private ProjectDataContext projectContext;

        /// <summary>
        /// Stores the context as given. A null context only fails when a method first reads
        /// UnitOfWork.
        /// </summary>
        public RepositorioBodega(ProjectDataContext context)
        {
            this.projectContext = context;
        }

        /// <summary>
        /// ToList builds a new list, so a caller can change the result without touching what the
        /// unit of work enumerated.
        /// </summary>
        public IList<DocumentoDeBodega> GetListDocumentosBodega()
        {
            // Only documents with a contractor ID greater than zero are returned, which leaves out
            // documents without a contractor.
            return projectContext.UnitOfWork.GetAll<DocumentoDeBodega>(new Filter(new Property
            {
                Name = "ContratistaID",
                Value = 0,
                PropertyType = typeof(Int32)
            })
            { Comparison = Comparison.Greater })
            .ToList();
        }

        /// <summary>
        /// Returns every stock state with no filter, the same as ObtenerEstadoDeBodega.
        /// </summary>
        public IList<EstadoDeBodega> GetEstadoDeBodega()
        {
            return projectContext.UnitOfWork.GetAll<EstadoDeBodega>().ToList();
        }

        /// <summary>
        /// The date filter uses equality, so a fecha that carries a time of day only matches
        /// documents stored with that same time value.
        /// </summary>
        public IList<DocumentoDeBodega> ObtieneDocumentosPorFecha(DateTime fecha, TipoDeDocumentoBodega tipoDeDocumentoBodega)
        {
            var p1 = new Property()
            {
                Name = nameof(DocumentoDeBodega.Fecha),
                Value = fecha,
            };
            var f1 = new Filter(p1)
            {
                Comparison = Comparison.Equal
            };

            var p2 = new Property()
            {
                Name = nameof(DocumentoDeBodega.TipoDeDocumento),
                Value = tipoDeDocumentoBodega,
            };
            var f2 = new Filter(p2)
            {
                Comparison = Comparison.Equal
            };
            return projectContext.UnitOfWork.GetAll<DocumentoDeBodega>(f1, f2).ToList();
        }
        /// <summary>
        /// A type that no state has gives an empty list, not null, because the result always goes
        /// through ToList.
        /// </summary>
        public IList<EstadoDeBodega> ObtenerEstadoPorTipo(TipoDeEstadoBodega tipoDeEstadoBodega)
        {
            var p1 = new Property()
            {
                Name = nameof(EstadoDeBodega.TipoDeEstadoBodega),
                Value = tipoDeEstadoBodega,
            };
            var f1 = new Filter(p1)
            {
                Comparison = Comparison.Equal
            };
            return projectContext.UnitOfWork.GetAll<EstadoDeBodega>(f1).ToList();
        }

        /// <summary>
        /// Entry view rows are kept by parent ID. padreId 0 selects rows whose PadreId is 0, which
        /// the component queries in this class treat as root rows.
        /// </summary>
        public IList<VistaEntradasBodega> GetComponentes(int padreId)
        {
            return projectContext.UnitOfWork.GetAll<VistaEntradasBodega>().Where(c => c.PadreId == padreId).ToList();
        }

        public MovimientoDeBodega ObtieneMovimiento(int id)
        {
            var p = new Property
            {
                Name = "ID",
                Value = id
            };
            var f = new Filter(p) { Comparison = Comparison.Equal };

            // Single throws when no movement or more than one movement has this ID.
            return projectContext.UnitOfWork.GetAll<MovimientoDeBodega>(f).Single();
        }

        /// <summary>
        /// The same lookup as ObtieneMovimiento, but for stock states. Single throws when the ID is
        /// missing, so ObtenerEstado is the one to use when a missing state should give a new one.
        /// </summary>
        public EstadoDeBodega ObtenerEstadoDeBodegaPorId(int id)
        {
            var p = new Property
            {
                Name = "ID",
                Value = id
            };
            var f = new Filter(p) { Comparison = Comparison.Equal };

            return projectContext.UnitOfWork.GetAll<EstadoDeBodega>(f).Single();
        }
        public EstadoDeBodega ObtenerEstadoDeBodegaPorClaveRecurso(string clave)
        {
            var p1 = new Property()
            {
                Name = nameof(EstadoDeBodega.Clave),
                Value = clave
            };

            var f = new Filter(p1)
            {
                Comparison = Comparison.Equal
            };
            // SingleOrDefault returns null when none is found but throws when several states share
            // the key.
            return projectContext.UnitOfWork.GetAll<EstadoDeBodega>(f).SingleOrDefault();
        }
        /// <summary>
        /// Filters through the nested path RecursoParaBodega.ID of the state. SingleOrDefault gives
        /// null when the resource has no state and throws when it has more than one.
        /// </summary>
        public EstadoDeBodega ObtenerEstadoDeBodegaPorIdRecurso(int recursoId)
        {
            var p1 = new Property()
            {
                Name = "RecursoParaBodega.ID",
                Value = recursoId
            };

            var f = new Filter(p1)
            {
                Comparison = Comparison.Equal
            };
            return projectContext.UnitOfWork.GetAll<EstadoDeBodega>(f).SingleOrDefault();
        }
        /// <summary>
        /// Returns every stock state, unfiltered, the same as GetEstadoDeBodega.
        /// </summary>
        public IList<EstadoDeBodega> ObtenerEstadoDeBodega()
        {
            return projectContext.UnitOfWork.GetAll<EstadoDeBodega>().ToList();
        }
        /// <summary>
        /// ObtenerEstadoParaProyectoAnterior and CalculaCantidadAcumuladaPorReferencia get their
        /// movements here. estadoDeBodega must not be null, because its Id is read before the query
        /// runs.
        /// </summary>
        public IList<MovimientoDeBodega> ObtieneMovimientosDeEstadoBodega(EstadoDeBodega estadoDeBodega)
        {
            var p1 = new Property()
            {
                Name = "EstadoDeBodegaID",
                Value = estadoDeBodega.Id
            };

            var f = new Filter(p1)
            {
                Comparison = Comparison.Equal
            };
            return projectContext.UnitOfWork.GetAll<MovimientoDeBodega>(f).ToList();
        }

        /// <summary>
        /// This overload takes a state ID and returns view rows instead of movement entities. It
        /// uses the same EstadoDeBodegaID equality filter.
        /// </summary>
        public IList<VistaEstadoDeBodegaMovimientos> ObtieneMovimientosDeEstadoBodega(int estadoDeBodegaId)
        {
            var p1 = new Property()
            {
                Name = "EstadoDeBodegaID",
                Value = estadoDeBodegaId
            };
            var f = new Filter(p1)
            {
                Comparison = Comparison.Equal
            };
            return projectContext.UnitOfWork.GetAll<VistaEstadoDeBodegaMovimientos>(f).ToList();
        }

        public IList<MovimientoDeBodega> ObtieneMovimientosPorDocumento(IEntity documento)
        {
            // The type test is exact, so an instance of a class derived from DocumentoDeBodega
            // also gives null. A null documento throws on GetType.
            Property p1 = null;
            // Returns null rather than an empty list for other entity types and for unsaved
            // documents with Id 0.
            if (documento.GetType() != typeof(DocumentoDeBodega) || ((DocumentoDeBodega)documento).Id == 0)
                return null;

            // The document's Id is matched against the movement property named
            // DocumentoDeEntradaID.
            p1 = new Property()
            {
                Name = "DocumentoDeEntradaID",
                Value = ((DocumentoDeBodega)documento).Id
            };

            var f = new Filter(p1)
            {
                Comparison = Comparison.Equal
            };

            return projectContext.UnitOfWork.GetAll<MovimientoDeBodega>(f).ToList();
        }
        /// <summary>
        /// documento.Contratista, movimiento.EstadoDeBodega and its Recurso must all be set,
        /// because the predicate dereferences each of them. Example: two matching exits of 4 and 6
        /// dated on or before the document date give 10.
        /// </summary>
        public decimal ObtenerConsumoAnteriorPorContratista(DocumentoDeBodega documento, MovimientoDeBodega movimiento)
        {
            // Adds up exits of the same resource for the same contractor on contract-type states,
            // up to and including the document date.
            var vistaEstadoBodegaMovimientos = projectContext.UnitOfWork
                .GetAll<VistaEstadoDeBodegaMovimientos>()
                .Where(v =>
                        v.ContratistaID == documento.Contratista.Id &&
                        v.EstadoDeBodegaRecursoIDParaBodega == movimiento.EstadoDeBodega.Recurso.Id &&
                        v.Fecha <= documento.Fecha &&
                        v.TipoDeDocumento == TipoMovimientoEstadoBodega.Salida &&
                        v.EstadoDeBodegaTipo == TipoDeEstadoBodega.Contrato)
                .ToList();

            // Sum over an empty list is 0, so no previous consumption gives 0.
            return vistaEstadoBodegaMovimientos.Sum(v => v.Cantidad);
        }
        public decimal ObtenerConsumoAnteriorPorContrato(DocumentoDeBodega documento, MovimientoDeBodega movimiento)
        {
            // Matches the state key against the document key and, unlike the contractor variant,
            // applies no state-type filter.
            var vistaEstadoBodegaMovimientos = projectContext.UnitOfWork
                .GetAll<VistaEstadoDeBodegaMovimientos>()
                .Where(v =>
                        v.ClaveEstadoDeBodega == documento.Clave &&
                        v.EstadoDeBodegaRecursoIDParaBodega == movimiento.EstadoDeBodega.Recurso.Id &&
                        v.Fecha <= documento.Fecha &&
                        v.TipoDeDocumento == TipoMovimientoEstadoBodega.Salida)
                .ToList();

            // Exits dated on the document date itself are counted, because the date comparison is
            // inclusive. Example: exits of 3 on that day and 2 earlier give 5.
            return vistaEstadoBodegaMovimientos.Sum(v => v.Cantidad);
        }
        /// <summary>
        /// The predicate and the sum are the same as in ObtenerConsumoAnteriorPorContrato: the
        /// state key equals the document key, the resource is the same, the date is up to the
        /// document date, and only exits count.
        /// </summary>
        public decimal ObtenerConsumoAnteriorPorOrdenDeTrabajo(DocumentoDeBodega documento, MovimientoDeBodega movimiento)
        {
            var vistaEstadoBodegaMovimientos = projectContext.UnitOfWork
                .GetAll<VistaEstadoDeBodegaMovimientos>()
                .Where(v =>
                        v.ClaveEstadoDeBodega == documento.Clave &&
                        v.EstadoDeBodegaRecursoIDParaBodega == movimiento.EstadoDeBodega.Recurso.Id &&
                        v.Fecha <= documento.Fecha &&
                        v.TipoDeDocumento == TipoMovimientoEstadoBodega.Salida)
                .ToList();

            return vistaEstadoBodegaMovimientos.Sum(v => v.Cantidad);
        }
        /// <summary>
        /// This is the third copy of the key-based consumption predicate. A change made to one of
        /// these three methods does not carry over to the other two.
        /// </summary>
        public decimal ObtenerConsumoAnteriorPorContratoTarea(DocumentoDeBodega documento, MovimientoDeBodega movimiento)
        {
            var vistaEstadoBodegaMovimientos = projectContext.UnitOfWork
                .GetAll<VistaEstadoDeBodegaMovimientos>()
                .Where(v =>
                        v.ClaveEstadoDeBodega == documento.Clave &&
                        v.EstadoDeBodegaRecursoIDParaBodega == movimiento.EstadoDeBodega.Recurso.Id &&
                        v.Fecha <= documento.Fecha &&
                        v.TipoDeDocumento == TipoMovimientoEstadoBodega.Salida)
                .ToList();

            return vistaEstadoBodegaMovimientos.Sum(v => v.Cantidad);
        }
        /// <summary>
        /// Gives the average entry price of one stock state, weighted by quantity, over all of its
        /// entry view rows regardless of date.
        /// </summary>
        public decimal ObtenerPrecioPromedio(int estadoDeBodegaId)
        {
            var vistaEstadoBodegaMovimientos = projectContext.UnitOfWork
                .GetAll<VistaEstadoDeBodegaMovimientos>()
                .Where(v =>
                        v.EstadoDeBodegaId == estadoDeBodegaId &&
                        v.TipoDeDocumento == TipoMovimientoEstadoBodega.Entrada)
                .ToList();

            // -1 means no entries at all, which callers can tell apart from a real price.
            if (vistaEstadoBodegaMovimientos == null || vistaEstadoBodegaMovimientos.Count == 0)
                return -1;
            // cantidad starts as the total quantity entered and becomes the divisor of the
            // weighted sum.
            var cantidad = vistaEstadoBodegaMovimientos.Sum(x => x.Cantidad);

            decimal costo = 0;
            // When every entry has zero quantity, the plain average of costs is used. For example,
            // costs 10 and 20 give 15.
            if (cantidad == 0)
            {
                cantidad = vistaEstadoBodegaMovimientos.Count;
                costo = vistaEstadoBodegaMovimientos.Sum(x => x.PrecioReal);
            }
            else
                costo = vistaEstadoBodegaMovimientos.Sum(x => x.PrecioReal * x.Cantidad);

            // Entry quantities that cancel out to zero after the first sum fall back to the count,
            // which is never zero here, so this check does not trigger.
            if (cantidad == 0) return 0;

            // Example: entries of 2 units at 10 and 3 units at 20 give (2*10 + 3*20) / 5 = 80 / 5
            // = 16.
            return costo / cantidad;
        }
        /// <summary>
        /// Works the same way as the overload above, but by resource and an inclusive date range.
        /// </summary>
        public decimal ObtenerPrecioPromedio(int recursoId, DateTime fechaInicio, DateTime fechaFin)
        {
            // Both ends of the range are inclusive, so fechaInicio equal to fechaFin selects
            // entries dated exactly at that instant. An empty range gives -1, as in the overload
            // above.
            var vistaEstadoBodegaMovimientos = projectContext.UnitOfWork
                .GetAll<VistaEstadoDeBodegaMovimientos>()
                .Where(v =>
                        v.EstadoDeBodegaRecursoIDParaBodega == recursoId &&
                        v.TipoDeDocumento == TipoMovimientoEstadoBodega.Entrada &&
                        v.Fecha >= fechaInicio &&
                        v.Fecha <= fechaFin)
                .ToList();

            if (vistaEstadoBodegaMovimientos == null || vistaEstadoBodegaMovimientos.Count == 0)
                return -1;
            var cantidad = vistaEstadoBodegaMovimientos.Sum(x => x.Cantidad);

            decimal costo = 0;
            if (cantidad == 0)
            {
                cantidad = vistaEstadoBodegaMovimientos.Count;
                costo = vistaEstadoBodegaMovimientos.Sum(x => x.PrecioReal);
            }
            else
                costo = vistaEstadoBodegaMovimientos.Sum(x => x.PrecioReal * x.Cantidad);

            if (cantidad == 0) return 0;

            // Example: in the range, 4 units at 5 and 1 unit at 10 give (20 + 10) / 5 = 6.
            return costo / cantidad;
        }
        /// <summary>
        /// An empty contracts list gives no contractor IDs and so an empty result. Each contract
        /// must have a Contratista, because its Id is read.
        /// </summary>
        public IList<VistaComponenteEstadoDeBodega> GetComponenteEstadoDeBodegaPorContratistas(IList<Contrato> contratos)
        {
            // Takes each contractor once, even when the contractor holds several contracts.
            var ids = contratos.Select(d => d.Contratista.Id).Distinct();

            // Keeps only root components (PadreId 0) of contractor-type states and reaches the
            // contractor through each component's contract. The same field mapping is repeated in
            // every component-state query in this class, so a new view field has to be added to
            // each copy.
            var vistaComponenteEstadoBodegaCollection = projectContext.UnitOfWork.GetAll<ComponenteEstadoDeBodega>()
                   .Where(c => c.PadreId == 0 && c.EstadoDeBodega.TipoDeEstadoBodega == TipoDeEstadoBodega.Contratista && ids.Contains(c.Contrato.Contratista.Id))
                   .Select(c => new VistaComponenteEstadoDeBodega()
                   {
                       EstadoDeBodegaId = c.EstadoDeBodega.Id,
                       Descripcion = c.EstadoDeBodega.Descripcion,
                       Clave = c.EstadoDeBodega.Clave,
                       PadreID = c.PadreId,
                       RecursoId = c.RecursoId,
                       Tipo = c.EstadoDeBodega.TipoDeEstadoBodega,
                       EsPadre = c.EsPadre,
                       ClaveRecurso = c.EstadoDeBodega.Recurso.Clave,
                       ClaveUnidaddeMedida = c.EstadoDeBodega.Recurso.UnidadMedida.Clave,
                       DescripcionRecurso = c.EstadoDeBodega.Recurso.Descripcion,
                       NombreUnidadMedida = c.EstadoDeBodega.Recurso.UnidadMedida.ToString(),
                       LaboratorioID = c.EstadoDeBodega.LaboratorioID,
                   }).ToList();

            return vistaComponenteEstadoBodegaCollection;
        }
        public IList<VistaComponenteEstadoDeBodega> GetComponenteEstadoDeBodegaPorContrato(Contrato contrato)
        {
            IList<VistaComponenteEstadoDeBodega> vistaComponenteEstadoBodegaCollection = new List<VistaComponenteEstadoDeBodega>();

            // For subcontracts, the contract-level components hang under contractor-per-contract
            // parents that match the contract key and the contractor.
            if (contrato.TipoContrato == TipoContrato.Subcontrato)
            {
                // ids is not loaded on its own. It is evaluated as part of the Contains in the
                // next query.
                var ids = projectContext.UnitOfWork.GetAll<ComponenteEstadoDeBodega>()
                    .Where(c => c.EstadoDeBodega.TipoDeEstadoBodega == TipoDeEstadoBodega.ContratistaPorContrato && c.EstadoDeBodega.ContratoDeSubOrdenClave == contrato.Clave && c.Contrato.Contratista.Id == contrato.Contratista.Id)
                    .Select(c => c.EstadoDeBodega.Id);

                // Keeps the contract-type children of those parent states that belong to this
                // exact contract. A child is linked through its PadreId, which holds the parent
                // state's ID.
                vistaComponenteEstadoBodegaCollection = projectContext.UnitOfWork.GetAll<ComponenteEstadoDeBodega>()
                   .Where(c => ids.Contains(c.PadreId)
                            && c.EstadoDeBodega.TipoDeEstadoBodega == TipoDeEstadoBodega.Contrato
                            && c.Contrato.Id == contrato.Id)
                   .Select(c => new VistaComponenteEstadoDeBodega()
                   {
                       EstadoDeBodegaId = c.EstadoDeBodega.Id,
                       Descripcion = c.EstadoDeBodega.Descripcion,
                       Clave = c.EstadoDeBodega.Clave,
                       PadreID = c.PadreId,
                       RecursoId = c.RecursoId,
                       Tipo = c.EstadoDeBodega.TipoDeEstadoBodega,
                       EsPadre = c.EsPadre,
                       ClaveRecurso = c.EstadoDeBodega.Recurso.Clave,
                       ClaveUnidaddeMedida = c.EstadoDeBodega.Recurso.UnidadMedida.Clave,
                       DescripcionRecurso = c.EstadoDeBodega.Recurso.Descripcion,
                       NombreUnidadMedida = c.EstadoDeBodega.Recurso.UnidadMedida.ToString(),
                       LaboratorioID = c.EstadoDeBodega.LaboratorioID,
                   }).ToList();

                return vistaComponenteEstadoBodegaCollection;
            }

            // Other contracts return only root components whose state key equals the contract key.
            vistaComponenteEstadoBodegaCollection = projectContext.UnitOfWork.GetAll<ComponenteEstadoDeBodega>()
                   .Where(c => c.PadreId == 0 
                            && c.EstadoDeBodega.TipoDeEstadoBodega == TipoDeEstadoBodega.Contrato
                            && c.EstadoDeBodega.Clave == contrato.Clave)
                   .Select(c => new VistaComponenteEstadoDeBodega()
                   {
                       EstadoDeBodegaId = c.EstadoDeBodega.Id,
                       Descripcion = c.EstadoDeBodega.Descripcion,
                       Clave = c.EstadoDeBodega.Clave,
                       PadreID = c.PadreId,
                       RecursoId = c.RecursoId,
                       Tipo = c.EstadoDeBodega.TipoDeEstadoBodega,
                       EsPadre = c.EsPadre,
                       ClaveRecurso = c.EstadoDeBodega.Recurso.Clave,
                       ClaveUnidaddeMedida = c.EstadoDeBodega.Recurso.UnidadMedida.Clave,
                       DescripcionRecurso = c.EstadoDeBodega.Recurso.Descripcion,
                       NombreUnidadMedida = c.EstadoDeBodega.Recurso.UnidadMedida.ToString(),
                       LaboratorioID = c.EstadoDeBodega.LaboratorioID,
                   }).ToList();

            return vistaComponenteEstadoBodegaCollection;
        }
        /// <summary>
        /// Takes every component of work-order-type states whose work order key equals the order's
        /// key. Because PadreId is not filtered, roots and children are both returned.
        /// </summary>
        public IList<VistaComponenteEstadoDeBodega> GetComponenteEstadoDeBodegaPorOrden(OrdenDeTrabajo ordenDeTrabajo)
        {
            var vistaComponenteEstadoBodegaCollection = projectContext.UnitOfWork.GetAll<ComponenteEstadoDeBodega>()
                   .Where(x => x.EstadoDeBodega.ClaveOrdenDeTrabajo == ordenDeTrabajo.Clave && x.EstadoDeBodega.TipoDeEstadoBodega == TipoDeEstadoBodega.OrdenDeTrabajo)
                   .Select(c => new VistaComponenteEstadoDeBodega()
                   {
                       EstadoDeBodegaId = c.EstadoDeBodega.Id,
                       Descripcion = c.EstadoDeBodega.Descripcion,
                       Clave = c.EstadoDeBodega.Clave,
                       PadreID = c.PadreId,
                       RecursoId = c.RecursoId,
                       Tipo = c.EstadoDeBodega.TipoDeEstadoBodega,
                       EsPadre = c.EsPadre,
                       ClaveRecurso = c.EstadoDeBodega.Recurso.Clave,
                       ClaveUnidaddeMedida = c.EstadoDeBodega.Recurso.UnidadMedida.Clave,
                       DescripcionRecurso = c.EstadoDeBodega.Recurso.Descripcion,
                       NombreUnidadMedida = c.EstadoDeBodega.Recurso.UnidadMedida.ToString(),
                       LaboratorioID = c.EstadoDeBodega.LaboratorioID,
                   }).ToList();

            return vistaComponenteEstadoBodegaCollection;
        }

        /// <summary>
        /// Keeps only the root rows of contract-type states but every row of other types. Example:
        /// a contract row with PadreId 5 is dropped, while a contractor row with PadreId 5 is kept.
        /// </summary>
        public IList<VistaComponenteEstadoDeBodega> GetComponenteEstadoDeBodega()
        {
            var vistaComponenteEstadoBodegaCollection = projectContext.UnitOfWork.GetAll<ComponenteEstadoDeBodega>()
               .Where(c => (c.EstadoDeBodega.TipoDeEstadoBodega == TipoDeEstadoBodega.Contrato && c.PadreId == 0) || c.EstadoDeBodega.TipoDeEstadoBodega != TipoDeEstadoBodega.Contrato)
               .Select(c => new VistaComponenteEstadoDeBodega()
               {
                   EstadoDeBodegaId = c.EstadoDeBodega.Id,
                   Descripcion = c.EstadoDeBodega.Descripcion,
                   Clave = c.EstadoDeBodega.Clave,
                   PadreID = c.PadreId,
                   RecursoId = c.RecursoId,
                   Tipo = c.EstadoDeBodega.TipoDeEstadoBodega,
                   EsPadre = c.EsPadre,
                   ClaveRecurso = c.EstadoDeBodega.Recurso.Clave,
                   ClaveUnidaddeMedida = c.EstadoDeBodega.Recurso.UnidadMedida.Clave,
                   DescripcionRecurso = c.EstadoDeBodega.Recurso.Descripcion,
                   NombreUnidadMedida = c.EstadoDeBodega.Recurso.UnidadMedida.ToString(),
                   LaboratorioID = c.EstadoDeBodega.LaboratorioID,
               }).ToList();
            return vistaComponenteEstadoBodegaCollection;
        }

        public IList<MovimientoDeBodega> ObtieneMovimientosDeEntradaEntreFechas(string clave, DateTime fechaInicio, DateTime fechaFin)
        {

            // Selects entry rows for the state key within the inclusive date range. Only their IDs
            // are then read to load the movement entities.
            var vistaEstadoDeBodegaMovimientos = projectContext.UnitOfWork.GetAll<VistaEstadoDeBodegaMovimientos>()
                                .Where(m => (m.ClaveEstadoDeBodega == clave && m.TipoDeDocumento == TipoMovimientoEstadoBodega.Entrada) &&
                                (m.Fecha >= fechaInicio) &&
                                ((m.Fecha <= fechaFin)));

            // Each matching view row loads one movement entity, so there is one load per ID.
            return vistaEstadoDeBodegaMovimientos.Select(x => x.Id).Select(id => projectContext.UnitOfWork.Get<MovimientoDeBodega>(id)).ToList();
        }

        /// <summary>
        /// Rebuilds the initial issue document for each contractor, with one exit movement per
        /// contract item, then commits everything at the end.
        /// </summary>
        public void InicializaSalidasBodega()
        {
            // Contracts are enumerated several times below, so each pass may run the query again.
            var contratos = projectContext.UnitOfWork.GetAll<Contrato>();
            // Collects every item of every contract, so documents already linked to a contractor
            // can be found without a new query.
            var partidas = contratos.SelectMany(c => c.ComponentesBodega).ToList();

            // One pass is made for each distinct contractor. Each contract must have a Contratista
            // for this to work.
            var contratistasids = new List<int>(contratos.Select(c => c.Contratista.Id).Distinct());

            foreach (var contratistaId in contratistasids)
            {
                DocumentoDeBodega documentoDeBodega = null;
                // True when any item of any contract already has a movement whose document belongs
                // to this contractor. The null-conditional chain counts a missing link at any step
                // as no match.
                var contratosDelContratistaInicializado = partidas.Any(x => x.MovimientoDeBodega?.DocumentoDeBodega?.Contratista?.Id == contratistaId);

                if (contratosDelContratistaInicializado)
                {
                    // An issue document already linked to any item of this contractor is reused
                    // instead of creating a new one.
                    documentoDeBodega = partidas.FirstOrDefault(x => x.MovimientoDeBodega?.DocumentoDeBodega?.Contratista?.Id == contratistaId).MovimientoDeBodega.DocumentoDeBodega;
                }
                else
                {
                    // A new document starts with an empty component list and the contractor loaded
                    // by ID, marked as an initialised issue document.
                    documentoDeBodega = new DocumentoDeBodega()
                    {
                        Estatus = ModoEstadoBodega.Inicializado,
                        TipoDeDocumento = TipoDeDocumentoBodega.Salida,
                        Contratista = projectContext.UnitOfWork.GetById<Opus.Control.Domain.Contratistas.Contratista>(contratistaId),
                        Componentes = new List<IComponente>()
                    };
                }

                // Because the list is cleared before the contracts are walked, a reused document
                // ends up holding only the movements created in this pass.
                documentoDeBodega.Componentes.Clear(); // Se eliminan todos los movmiento que haya en el documento
                foreach (Contrato contrato in contratos.Where(c => c.Contratista.Id == contratistaId))
                {
                    // Starts with the root contract components whose state key equals the contract
                    // key. The same query runs again below to give compoentesRecibidos.
                    var componenteEstadoBodegaCollection = projectContext.UnitOfWork.GetAll<ComponenteEstadoDeBodega>()
                        .Where(c => c.EstadoDeBodega.TipoDeEstadoBodega == TipoDeEstadoBodega.Contrato && c.PadreId == 0 && c.EstadoDeBodega.Clave == contrato.Clave).ToList();

                    // Only saved contracts add their components: those of their view that are not
                    // held yet and are among the received ones.
                    if (contrato.Id != 0) // Si se guardo no se inicializa
                    {
                        IList<VistaComponenteEstadoDeBodega> vistaComponenteEstadoBodegaCollection = this.GetComponenteEstadoDeBodegaPorContrato(contrato);
                        IList<ComponenteEstadoDeBodega> compoentesRecibidos = projectContext.UnitOfWork.GetAll<ComponenteEstadoDeBodega>()
                            .Where(c => c.EstadoDeBodega.TipoDeEstadoBodega == TipoDeEstadoBodega.Contrato && c.PadreId == 0 && c.EstadoDeBodega.Clave == contrato.Clave)
                            .ToList();

                        foreach (var vistaentradaBodega in vistaComponenteEstadoBodegaCollection)
                        {
                            // SingleOrDefault throws if two received components share a state ID.
                            var componenteRecibido = compoentesRecibidos.SingleOrDefault(c => c.EstadoDeBodega.Id == vistaentradaBodega.EstadoDeBodegaId);
                            // A received component is added only when its state ID is not in the
                            // collection yet, so no state appears twice.
                            if (componenteRecibido != null && !componenteEstadoBodegaCollection.Any(c => c.EstadoDeBodega.Id == vistaentradaBodega.EstadoDeBodegaId))
                                componenteEstadoBodegaCollection.Add(componenteRecibido);
                        }
                    }

                    foreach (ComponenteEstadoDeBodega partida in contrato.ComponentesBodega) // Insertar movimiento para cada partida.
                    {
                        // SingleOrDefault throws if the collection holds two components for the
                        // item's state.
                        ComponenteEstadoDeBodega componenteEstadoDeBodega = componenteEstadoBodegaCollection.SingleOrDefault(c => c.EstadoDeBodega.Id == partida.EstadoDeBodega.Id);
                        // Items without a matching component get no initial movement.
                        if (componenteEstadoDeBodega == null) continue;

                        // The exit quantity is the contracted total, and the amount is that total
                        // times the unit price. Example: 10 contracted at 2.5 gives Cantidad 10
                        // and ImporteSalida 25. The note text is filled only when the state has a
                        // computed resource.
                        MovimientoDeBodega movimientoDeBodega = new MovimientoDeBodega()
                        {
                            Cantidad = componenteEstadoDeBodega.EstadoDeBodega.CantidadTotalContratada,
                            PrecioReal = componenteEstadoDeBodega.EstadoDeBodega.PrecioUnitario,
                            ImporteSalida = componenteEstadoDeBodega.EstadoDeBodega.CantidadTotalContratada * componenteEstadoDeBodega.EstadoDeBodega.PrecioUnitario,
                            EntidadPadre = documentoDeBodega,
                            TipoDeDocumento = TipoDeDocumentoBodega.Salida,
                            TipoDePersonBodega = TipoDePersonBodega.ContratistaPorContrato,
                            ObservacionesDeCostoDelMovimiento = componenteEstadoDeBodega.EstadoDeBodega.RecursoComputadoEnMovimiento != null
                                        ? "Horas consumidas: " + componenteEstadoDeBodega.EstadoDeBodega.RecursoComputadoEnMovimiento.Horas
                                        : string.Empty,
                            Contrato = contrato,
                            ContratoPartida = partida,
                            ContratoPartidaID = partida.Id,
                            Estatus = ModoEstadoBodega.Inicializado
                        };

                        documentoDeBodega.Componentes.Add(movimientoDeBodega);
                        // The link is set from both the item and the movement's item, which keep a
                        // reference to the same object.
                        partida.MovimientoDeBodega = movimientoDeBodega;
                        movimientoDeBodega.ContratoPartida.MovimientoDeBodega = movimientoDeBodega;
                    }
                }
                // Type and mode are set after all movements are added, on reused and new documents
                // alike.
                documentoDeBodega.Tipo = TipoDeEstadoBodega.Contratista;
                documentoDeBodega.Modo = ModoBodega.Inicializado;

                // The document is updated per contractor, while the changes are committed only
                // once after the loop.
                documentoDeBodega.Actualizar();
            }

            projectContext.UnitOfWork.CommitChanges();
        }

        public ComponenteEstadoDeBodega ObtenerComponenteEstadoDeBodega(Contrato contrato, Recurso recurso)
        {
            // SingleOrDefault throws if more than one contract component exists for the same
            // contract and resource.
            var componenteEstadoDeBodega = projectContext.UnitOfWork.GetAll<ComponenteEstadoDeBodega>()
                .SingleOrDefault(x => x.EstadoDeBodega.TipoDeEstadoBodega == TipoDeEstadoBodega.Contrato && contrato.Id == x.Contrato.Id && x.RecursoId == recurso.Id);
            return componenteEstadoDeBodega;
        }
        public IList<MovimientoDeBodega> ObtieneMovimientosDeSalidasHastaFecha(Tarea tarea, DateTime fecha)
        {
            IList<VistaEstadoDeBodegaMovimientos> vistaEstadoDeBodegaMovimientos;
            // Contracted tasks filter by the key of the contract item's state. Other tasks take
            // every per-resource work order exit, whatever the task.
            if (tarea.CantidadContratada > 0)
            {
                // tarea.ContratoPartida and its EstadoDeBodega must be set. The date bound is
                // strict, so exits dated on fecha itself are left out.
                vistaEstadoDeBodegaMovimientos = projectContext.UnitOfWork.GetAll<VistaEstadoDeBodegaMovimientos>()
                    .Where(m => m.ClaveEstadoDeBodega == tarea.ContratoPartida.EstadoDeBodega.Clave && m.TipoDeDocumento == TipoMovimientoEstadoBodega.Salida && m.Fecha < fecha)
                    .ToList(); // Filtra los movimientos por tarea
                // Each view row ID is loaded as a movement entity, with one Get per row.
                return vistaEstadoDeBodegaMovimientos.Select(x => x.Id).Select(id => projectContext.UnitOfWork.Get<MovimientoDeBodega>(id)).ToList();
            }
            else
            {
                vistaEstadoDeBodegaMovimientos = projectContext.UnitOfWork.GetAll<VistaEstadoDeBodegaMovimientos>()
                    .Where(m => m.EstadoDeBodegaTipo == TipoDeEstadoBodega.OrdenDeTrabajoPorRecurso && m.TipoDeDocumento == TipoMovimientoEstadoBodega.Salida && m.Fecha < fecha).ToList();
                return vistaEstadoDeBodegaMovimientos.Select(x => x.Id).Select(id => projectContext.UnitOfWork.Get<MovimientoDeBodega>(id)).ToList();
            }
        }

        /// <summary>
        /// ObtenerUltimoImporteUnitario delegates here. The date comparison is inclusive, so an
        /// entry dated on fecha counts when no entry is later.
        /// </summary>
        public decimal ObtenerPrecioUltimaEntrada(int recursoId, DateTime fecha)
        {
            var vistaMovimientoEntrada = projectContext.UnitOfWork.GetAll<VistaEntradasBodega>()
                .Where(c =>
                        c.RecursoParaBodegaId == recursoId &&
                       c.EsPadre == false &&
                       c.FechaDocumento <= fecha)
                .OrderByDescending(c =>
                        c.FechaDocumento)
                .ToList();

            // 0 means no entry on or before the date. Unlike the average price, it does not return
            // -1.
            if (vistaMovimientoEntrada == null || vistaMovimientoEntrada.Count == 0) return 0.0000M;

            // Sorted newest first, so index 0 holds the latest entry. Entries with equal dates
            // come in no set order.
            var vistaMovimientoEntradaReciente = vistaMovimientoEntrada.ToList()[0];
            return vistaMovimientoEntradaReciente.PrecioReal;
        }

        /// <summary>
        /// Loads every exit in the project as a movement entity, with one Get per view row. The
        /// number of loads therefore grows with the number of exits.
        /// </summary>
        public IList<MovimientoDeBodega> ObtieneMovimientosDeSalidas()
        {
            return projectContext.UnitOfWork.GetAll<VistaEstadoDeBodegaMovimientos>()
                    .Where(c =>
                            c.TipoDeDocumento == TipoMovimientoEstadoBodega.Salida)
                    .Select(x => x.Id).Select(id => projectContext.UnitOfWork.Get<MovimientoDeBodega>(id)).ToList();
        }

        public IList<DocumentoDeBodega> ObtenerDocumentosDeBodega(TipoDeDocumentoBodega tipoDeDocumento)
        {
            // Compares the underlying integer values of the two enum values.
            var result = projectContext.UnitOfWork.GetAll<DocumentoDeBodega>().Where(d => (int)d.TipoDeDocumento == (int)tipoDeDocumento);
            return result.ToList();
        }
        /// <summary>
        /// Both date bounds are inclusive. ObtenerDocumentosDeBodegaDesdeFecha, by contrast, leaves
        /// out documents dated on its date.
        /// </summary>
        public IList<DocumentoDeBodega> ObtenerDocumentosDeBodega(TipoDeDocumentoBodega tipoDeDocumento, DateTime fechaDesde, DateTime fechaHasta)
        {
            return projectContext.UnitOfWork.GetAll<DocumentoDeBodega>()
                .Where(d => d.TipoDeDocumento == tipoDeDocumento && d.Fecha >= fechaDesde && d.Fecha <= fechaHasta)
                .ToList();
        }

        /// <summary>
        /// The state of the resource with its balance before the date (SaldoAnterior) and from the
        /// date on (SaldoActual), taken from its movements when calcularSaldos is set.
        /// </summary>
        public EstadoDeBodega ObtenerEstadoParaProyectoAnterior(int recursoId, int estadoDeBodegaId, decimal importeUnitario, DateTime fecha, bool calcularSaldos)
        {
            bool nuevo;
            EstadoDeBodega estado = ObtenerEstado(recursoId, estadoDeBodegaId, out nuevo, importeUnitario);
            // A new state has no stored movements, so it is returned without balances. Any state
            // is also returned as is when calcularSaldos is false.
            if (!calcularSaldos || nuevo)
                return estado;

            // New balance objects replace any earlier ones, so repeated calls do not add on top of
            // old totals.
            estado.SaldoAnterior = new SaldoDeBodega();
            estado.SaldoActual = new SaldoDeBodega();
            foreach (MovimientoDeBodega movimiento in ObtieneMovimientosDeEstadoBodega(estado))
            {
                // Exits subtract, and every other document type adds, both to quantity and to
                // amount.
                decimal signo = movimiento.TipoDeDocumento == TipoDeDocumentoBodega.Salida ? -1 : 1;
                // Movements dated strictly before fecha go to SaldoAnterior, and those on or after
                // it go to SaldoActual. Example: with fecha on the 10th, an entry of 5 on the 9th
                // and an exit of 2 on the 10th give SaldoAnterior +5 and SaldoActual -2.
                SaldoDeBodega saldo = movimiento.FechaDeMovimiento < fecha ? estado.SaldoAnterior : estado.SaldoActual;
                saldo.Actualizar(signo * movimiento.Cantidad, signo * movimiento.ImporteTotal);
            }
            return estado;
        }

        /// <summary>
        /// The stored state; when there is none, a new one for the resource at the unit amount
        /// (nuevo is then true).
        /// </summary>
        public EstadoDeBodega ObtenerEstado(int recursoId, int estadoDeBodegaId, out bool nuevo, decimal importeUnitario)
        {
            // The match is by state ID only. recursoId is used only when a new state has to be
            // built.
            EstadoDeBodega estado = projectContext.UnitOfWork.GetAll<EstadoDeBodega>().FirstOrDefault(e => e.Id == estadoDeBodegaId);
            nuevo = estado == null;
            if (nuevo)
            {
                estado = new EstadoDeBodega(projectContext.UnitOfWork.Get<Recurso>(recursoId)) { PrecioUnitario = importeUnitario };
            }
            return estado;
        }

        /// <summary>
        /// Price of the state's last entry on or before the date.
        /// </summary>
        public decimal ObtenerUltimoImporteUnitario(EstadoDeBodega estado, DateTime fecha)
        {
            // estado.Recurso must be set. A result of 0 means the resource has no entry on or
            // before fecha.
            return ObtenerPrecioUltimaEntrada(estado.Recurso.Id, fecha);
        }

        public IList<DocumentoDeBodega> ObtenerDocumentosDeBodegaDesdeFecha(TipoDeDocumentoBodega tipoDeDocumento, DateTime fecha)
        {
            // Strictly after the date, so documents dated exactly on it are left out.
            var result = projectContext.UnitOfWork.GetAll<DocumentoDeBodega>().Where
                (d => (d.TipoDeDocumento == tipoDeDocumento && d.Fecha > fecha));
            return result.ToList();
        }

        /// <summary>
        /// Returns every component-state row, unfiltered, unlike the overload that looks up by
        /// contract and resource.
        /// </summary>
        public IList<ComponenteEstadoDeBodega> ObtenerComponenteEstadoDeBodega()
        {
            return projectContext.UnitOfWork.GetAll<ComponenteEstadoDeBodega>().ToList();
        }

        public IList<RecursoPerseguido> ObtenerPerseguidos()
        {
            var perseguidos = projectContext.UnitOfWork.GetAll<RecursoPerseguido>();
            return perseguidos.ToList();
        }
        /// <summary>
        /// Adds up the quantities of the state's movements whose parent is an exit document
        /// referenced by a range that covers the document key.
        /// </summary>
        public decimal CalculaCantidadAcumuladaPorReferencia (EstadoDeBodega estadoDeBodega, DocumentoDeBodega documentoDeBodega)
        {
            // The state's movements are loaded once into a list and then matched against each
            // reference.
            var movimientos = ObtieneMovimientosDeEstadoBodega(estadoDeBodega);
            var pReferenciaDesde = new Property()
            {
                Name = nameof(ReferenciaDeUnMovimientoDeBodega.ReferenciaDesdeClaveDePartida),
                Value = documentoDeBodega.Clave
            };
            var pReferenciaHasta = new Property()
            {
                Name = nameof(ReferenciaDeUnMovimientoDeBodega.ReferenciaHastaClaveDePartida),
                Value = documentoDeBodega.Clave
            };
            // Together with the next filter, the key must fall between the reference's two ends,
            // both ends included.
            var fReferenciaDesde = new Filter(pReferenciaDesde)
            {
                Comparison = Comparison.LessOrEqual
            };
            var fReferenciaHasta = new Filter(pReferenciaHasta)
            {
                Comparison = Comparison.GreaterOrEqual
            };
            // Keeps movements whose exit document is referenced by a range covering the document
            // key. A movement is repeated once for each matching reference.
            movimientos = projectContext.UnitOfWork
                .GetAll<ReferenciaDeUnMovimientoDeBodega>(fReferenciaDesde, fReferenciaHasta)
                .SelectMany(movReferenciados => movimientos.Where(m => m.PadreId == movReferenciados.DocumentoSalidaId))
                .ToList();
            // Example: one movement of 4 that two references match adds 8 to the sum.
            return movimientos.Sum(m => m.Cantidad);
        }

        public DocumentoDeBodega ObtenerUltimoDocumentoGuardado()
        {
            var p2 = new Property()
            {
                Name = "Estatus",
                Value = ModoEstadoBodega.Guardado,
            };

            var f2 = new Filter(p2)
            {
                Comparison = Comparison.Equal
            };

            // Returns the saved document with the latest date, or null if there is none.
            return projectContext.UnitOfWork.GetAll<DocumentoDeBodega>(f2).OrderByDescending(x => x.Fecha)
                    .FirstOrDefault();
        }
    }
}
