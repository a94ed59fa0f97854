/*
 * Recalculates budget data of one proposal project. RecalculaProgramaDeObra regenerates and
 * recalculates the contractor schedule, unit costs and amounts. RecalculaPrecioUnitario recomputes
 * one row's price levels. RecalculaRamasEnElPresupuesto walks from a changed row up through its
 * parents and, at each level, recalculates the rows that use that level's concept. Much state is
 * shared rather than passed: the current project comes from ProyectoPropuestaSessionInfo, and the
 * parser singleton's string variables are repointed at each level's registry before use. Work runs
 * inside UnitOfWork scopes, and the constructor's project id drives logs, repository lookups and
 * schedule calls.
 */
namespace Opus.BusinessComponents.Services
{
    using Castle.Windsor;
    using Jalrerex.Commons.BusinessServices;
    using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Services;
    using JalreRex.Commons;
    using JalreRex.Commons.Data;
    using JalreRex.Dao;
    using NHibernate.Criterion;
    using Opus.BusinessComponents.Repositories;
    using Opus.BusinessDomain.Presupuesto;
    using Opus.BusinessDomain.Presupuesto.Sobrecostos;
    using Opus.BusinessDomain.Propuesta;
    using Opus.BusinessDomain.Recursos;
    using Opus.BusinessDomain.Services.InspeccionReglasOpus;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using USP.Express.Pro;

    /// <summary>
    /// Recalculates the work schedule, unit prices and budget branches of one project.
    /// </summary>
    public class PropuestaRecalculoService
    {
        /// <summary>
        /// Supplies both the session and the provider argument used by
        /// CalculaDistribucionesPendientesDeProgramaDeObra.
        /// </summary>
        private readonly IDataSessionProvider sessionProvider;
        /// <summary>
        /// Identifies the project for logging, repository lookup and the schedule service calls.
        /// </summary>
        private readonly String projectId;
        /// <summary>
        /// Used by RecalculaRamasEnElPresupuesto to load the project by id from NHibernate.
        /// </summary>
        private NHProyectoPropuestaRepository proyectoRepository;
        private NHHojaDePresupuestoRepository presupuestoRepository;

        public PropuestaRecalculoService(String unProjectId)
        {
            this.projectId = unProjectId;
            this.proyectoRepository = new NHProyectoPropuestaRepository();
        }

        /// <summary>
        /// Delegates to RecalculaProgramaDeObra and discards its change tracker, so a failure there
        /// is visible only in the log.
        /// </summary>
        public void RecalculaHojaDePresupuesto(Boolean recalcularConceptos)
        {
            this.RecalculaProgramaDeObra();

            return;
        }

        /// <summary>
        /// Returns null when the recalculation throws; the error is only logged.
        /// </summary>
        public ChangeTracker<RenglonDePresupuesto> RecalculaProgramaDeObra()
        {
            Logger.Log($"Recalculando programa de obra hoja de presupuesto para {this.projectId}");
            // The schedule service gets an NHibernate session built directly from the production
            // session factory rather than one taken from a unit of work.
            var service = new HojaDePresupuestoProgramaDeObraService(
                new JalreRex.Dao.NHybernate.NHDataSession(ProductionNHSessionFactoryFactory.Instancia, null));
            // Generation runs before the unit of work and outside the try block, so an exception
            // here reaches the caller instead of turning into a null result.
            service.GenerarProgramaDeContratista(this.projectId, ProyectoPropuestaSessionInfo.ProyectoPropuesta);

            // Only the tracker's Added collection is handed to the service, and the tracker is
            // what the caller receives on success.
            var changes = new ChangeTracker<RenglonDePresupuesto>();
            using (var content1 = UnitOfWork.Start<GeneralUnitOfWorkTransaction>())
            {
                try
                {
                    // debe hacerse de adentro hacia fuera en la jerarquía de renglones
                    service.RecalculaProgramaDeContratista(this.projectId, ProyectoPropuestaSessionInfo.ProyectoPropuesta);

                    // The monetary slop comes from the session project, not from projectId.
                    var slop = ProyectoPropuestaSessionInfo.ProyectoPropuesta.CalculoWorkSlop.SlopMonetarioUp;
                    service.RecalculaCostosUnitarios(slop, changes.Added);
                    service.RecalculaImportesHojaPresupuesto(
                        ProyectoPropuestaSessionInfo.ProyectoPropuesta.FechaDeInicioDePrograma, unidadesMonetarias: false);
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                    // Returning from inside the using block still disposes the unit of work before
                    // the null reaches the caller.
                    return null;
                }
            }

            return changes;
        }

        public void CalculaDistribucionesPendientesDeProgramaDeObra()
        {
            Logger.Log($"Recalculando programa de obra (pendientes por generar) para {this.projectId}");
            // Without a project in the session there is nothing to distribute, so the method only
            // logs and returns.
            if (ProyectoPropuestaSessionInfo.ProyectoPropuesta is null)
            {
                return;
            }

            var proyecto = ProyectoPropuestaSessionInfo.ProyectoPropuesta;
            // sessionProvider is never assigned in the constructor shown, so this depends on it
            // being set before the call.
            var programaDeObraService = new
                ProgramaDeObraService((JalreRex.Dao.NHybernate.NHDataSession)this.sessionProvider.SessionForEntity(typeof(ProyectoPropuesta)), null);
            programaDeObraService.CalculaDistribucionesPendientes(this.projectId, this.sessionProvider, proyecto);

            return;
        }

        /// <summary>
        /// Each price level (general, overhead, profit) first fills a zero net cost, then
        /// recalculates its unit price with this row's default overcost pushed and popped around
        /// it.
        /// </summary>
        public void RecalculaPrecioUnitario(RenglonDePresupuesto renglon, IList<Sobrecosto> sobrecostos, RecalculoInfo recalculoInfo)
        {
            // Does nothing when formula recalculation was marked unavailable at start.
            if (OpusParserBuilder.Instance.RecalculoDeFormulasDisponible == false)
            {
                Logger.Log("El recálculo de fórmulas no está disponible por que probablemente hubo un error durante el inicio de aplicación. No se recalculará precio unitario.");
                return;
            }

            // With false, the base options are the potential-recalculation set plus both exception
            // options, and each call below adds both exceptions again through Add.
            var opcionesDeCalculo = this.ObtenerOpcionesCalculoRecalculo(false);

            using (var content1 = UnitOfWork.Start<GeneralUnitOfWorkTransaction>())
            {
                // The formulas initialized are those of the row inside recalculoInfo, which need
                // not be the same object as renglon.
                recalculoInfo.RenglonDePresupuesto.InicializaFormulas();

                // The base unit price is always computed first, before the three per-level prices
                // below.
                renglon.RecalculaPrecioUnitario(
                    recalculoInfo,
                    opcionesDeCalculo
                    .Add(
                        RenglonDePresupuestoOpcionesCalculo.RecalculoGeneralExceptua,
                        RenglonDePresupuestoOpcionesCalculo.OtroRecalculoGeneralExceptua));

                // Rows whose contractor account equals the by-contract system account stop after
                // the base unit price, so their general, overhead and profit levels are left
                // untouched.
                if (recalculoInfo.RenglonDePresupuesto.CuentaContratista != (int)ECuentasSistema.PorContrato)
                {
                    // A net cost of exactly 0 is treated as not yet computed and is filled here,
                    // while any nonzero value is kept as it is.
                    if (recalculoInfo.RenglonDePresupuesto.CosteNetoGeneral == 0)
                        recalculoInfo.RenglonDePresupuesto.RecalculaCosteNetoGeneral(
                            recalculoInfo,
                            opcionesDeCalculo
                            .Add(
                                RenglonDePresupuestoOpcionesCalculo.RecalculoGeneralExceptua,
                                RenglonDePresupuestoOpcionesCalculo.OtroRecalculoGeneralExceptua));

                    // Push and Pop bracket each level calculation, making this row's id the
                    // default overcost only for that one call; IdEnPropuesta.Value throws if the
                    // row has no id.
                    var registry = ProyectoPropuestaSessionInfo.Registry;
                    registry.PushDefaultSobrecosto(renglon.IdEnPropuesta.Value);
                    renglon.RecalculaPrecioUnitarioGeneral(
                        recalculoInfo,
                        opcionesDeCalculo
                        .Add(
                            RenglonDePresupuestoOpcionesCalculo.RecalculoGeneralExceptua,
                            RenglonDePresupuestoOpcionesCalculo.OtroRecalculoGeneralExceptua));
                    registry.PopDefaultSobrecosto();

                    // The overhead level uses the same zero check and push/pop bracket as the
                    // general level.
                    if (recalculoInfo.RenglonDePresupuesto.CosteNetoOverhead == 0)
                        recalculoInfo.RenglonDePresupuesto.RecalculaCosteNetoOverhead(
                            recalculoInfo,
                            opcionesDeCalculo
                            .Add(
                                RenglonDePresupuestoOpcionesCalculo.RecalculoGeneralExceptua,
                                RenglonDePresupuestoOpcionesCalculo.OtroRecalculoGeneralExceptua));

                    registry.PushDefaultSobrecosto(renglon.IdEnPropuesta.Value);
                    renglon.RecalculaPrecioUnitarioOverhead(
                        recalculoInfo,
                        opcionesDeCalculo
                        .Add(
                            RenglonDePresupuestoOpcionesCalculo.RecalculoGeneralExceptua,
                            RenglonDePresupuestoOpcionesCalculo.OtroRecalculoGeneralExceptua));
                    registry.PopDefaultSobrecosto();

                    // The profit level is the last step, with the same zero check and push/pop
                    // bracket.
                    if (recalculoInfo.RenglonDePresupuesto.CosteNetoUtilidad == 0)
                        recalculoInfo.RenglonDePresupuesto.RecalculaCosteNetoUtilidad(
                            recalculoInfo,
                            opcionesDeCalculo
                            .Add(
                                RenglonDePresupuestoOpcionesCalculo.RecalculoGeneralExceptua,
                                RenglonDePresupuestoOpcionesCalculo.OtroRecalculoGeneralExceptua));

                    registry.PushDefaultSobrecosto(renglon.IdEnPropuesta.Value);
                    renglon.RecalculaPrecioUnitarioUtilidad(
                        recalculoInfo,
                        opcionesDeCalculo
                        .Add(
                            RenglonDePresupuestoOpcionesCalculo.RecalculoGeneralExceptua,
                            RenglonDePresupuestoOpcionesCalculo.OtroRecalculoGeneralExceptua));
                    registry.PopDefaultSobrecosto();
                }
            }
        }

        /// <summary>
        /// Recalculates from the given row upward through its parents, collecting every
        /// recalculated row; a top-level row (parent 0) returns an empty report.
        /// </summary>
        public IList<RenglonDePresupuesto> RecalculaRamasEnElPresupuesto(RenglonDePresupuesto renglon)
        {
            // Rows are appended in the order they are recalculated, from the concept users of the
            // starting row upward.
            var reporte = new List<RenglonDePresupuesto>();

            //Si es ceros, es normal
            if (renglon.PadreEnPropuesta == 0)
            {
                if (OpusParserBuilder.Instance.RecalculoDeFormulasDisponible == false)
                {
                    Logger.Log("El recálculo de fórmulas no está disponible por que probablemente hubo un error durante el inicio de aplicación. No se recalculará precio unitario.");
                    return reporte;
                }

                return reporte;
            }

            // The first parent comes from the hierarchy reference, while every later level is
            // found by querying rows whose IdEnPropuesta equals the current row's
            // PadreEnPropuesta.
            var padre = renglon.ObtenerReferenciaAlPadreEnHierarchy();

            // The project is loaded from the repository here, whereas RecalculaConceptosDondeSeUsa
            // reads the budget sheet from the session.
            var proyecto = this.proyectoRepository.FindBy(this.projectId);
            var presupuesto = proyecto.HojaDePresupuesto;
            // Only this first info carries the row's origin id, and IdRenglonOrigen.Value throws
            // if it is empty; every later level is built with origin 0.
            var recalculoInfoDePadre = new RecalculoInfo(null, proyecto, padre, renglon.IdRenglonOrigen.Value, presupuesto.ObtenerRenglonesIniciales());
            // Rows using the starting row's concept are recalculated before the loop touches any
            // parent.
            reporte.AddRange(this.RecalculaConceptosDondeSeUsa(renglon, recalculoInfoDePadre));

            // False only for the first level's indirect-cost recalculation; it becomes true after
            // the first step.
            bool segundaVez = false;

            // Each loop step recalculates the current parent, then steps one level up; it ends
            // when no parent row is found or the next parent is above the starting row.
            using (var uow = UnitOfWork.CurrentSession)
            {
                while (true)
                {
                    var renglonPadreEnPropuesta = renglon.PadreEnPropuesta;
                    // The budget's default row criteria are narrowed to the row whose proposal id
                    // is the current row's parent id.
                    var firstRenderCopy = presupuesto.DefaultDetachedCriteriaForRenglones().Add(Restrictions.Eq(Projections.Property("IdEnPropuesta"), renglonPadreEnPropuesta));

                    var strings = OpusParserBuilder.Instance.LexerElements.Strings;
                    // The shared string variables must point at this level's registry before
                    // indirect cost is recalculated.
                    strings.Registry = recalculoInfoDePadre.Registry;
                    strings.OkVariables = recalculoInfoDePadre.Registry.OkVariables;
                    // Indirect cost is recalculated before checking whether a parent row exists,
                    // so it also runs on the pass that ends the loop.
                    proyecto.RecalculaCostoIndirecto(presupuesto, recalculoInfoDePadre, segundaVez);

                    var padreReferencia = new NHDataQueryable<RenglonDePresupuesto>(JalreRex.Dao.Services.CurrentSessionHelper.GetSession(typeof(ProyectoPropuesta)), firstRenderCopy, (o) => o).ToList();
                    // No matching parent row means the top of the hierarchy was reached.
                    if (!padreReferencia.Any())
                        break;

                    padre = padreReferencia.First();
                    // An eventual overcost's consolidated amount is recalculated only when the row
                    // is not a grouping row.
                    if (recalculoInfoDePadre.RenglonDePresupuesto.ConSobrecostoEventual(false))
                    {
                        if (!recalculoInfoDePadre.RenglonDePresupuesto.Agrupador)
                            recalculoInfoDePadre.RenglonDePresupuesto.ObtenerSobrecostoEventual(false).RecalculaMontoConsolidado(recalculoInfoDePadre, true);
                    }

                    reporte.Add(recalculoInfoDePadre.RenglonDePresupuesto);
                    reporte.AddRange(this.RecalculaConceptosDondeSeUsa(recalculoInfoDePadre.RenglonDePresupuesto, recalculoInfoDePadre));
                    // The next level's info is built for the parent just found, with origin id 0.
                    var recalculoInfoFutura = new RecalculoInfo(null, proyecto, padre, 0, presupuesto.ObtenerRenglonesIniciales());
                    // Overcosts for the next level are loaded through the unit-price path when the
                    // work sheet has unit costs, and through the read-only path otherwise.
                    if (proyecto.HojaDeObraTieneCostosUnitarios)
                        proyecto.ObtenerSobrecostosPrecioUnitarioAI(recalculoInfoFutura, presupuesto);
                    else
                        proyecto.ObtenerSobrecostosLecturaAI();

                    if (renglon.EstaArribaDelRenglon(recalculoInfoFutura.RenglonDePresupuesto))
                        break;

                    // Moving up one level: the current parent becomes the row, and the prepared
                    // info becomes the current one.
                    renglon = recalculoInfoDePadre.RenglonDePresupuesto;
                    recalculoInfoDePadre = recalculoInfoFutura;

                    segundaVez = true;
                }
            }

            // The sheet read at the start is put back on the loaded project before the report is
            // returned.
            proyecto.HojaDePresupuesto = presupuesto;
            return reporte;
        }

        private RenglonDePresupuestoOpcionesCalculo ObtenerOpcionesCalculoRecalculo(Boolean recalcularConceptos)
        {
            // With recalcularConceptos false both exception options are added; otherwise null is
            // added.
            var recalculoGeneralExceptua = !recalcularConceptos ? RenglonDePresupuestoOpcionesCalculo.RecalculoGeneralExceptua : null;
            var otroRecalculoGeneralExceptua = !recalcularConceptos ? RenglonDePresupuestoOpcionesCalculo.OtroRecalculoGeneralExceptua : null;

            return RenglonDePresupuestoOpcionesCalculo.PotencialRecalculoGeneralExceptua
                .Add(recalculoGeneralExceptua)
                .Add(otroRecalculoGeneralExceptua);
        }

        /// <summary>
        /// Recalculates every row that uses this concept, recursing into rows that use those in
        /// turn.
        /// </summary>
        private List<RenglonDePresupuesto> RecalculaConceptosDondeSeUsa(
            RenglonDePresupuesto renglon,
            RecalculoInfo recalculoInfo)
        {
            var reporte = new List<RenglonDePresupuesto>();

            // The budget sheet is read from the session, not from the repository used by the
            // caller.
            var presupuesto = ProyectoPropuestaSessionInfo.HojaDePresupuesto();
            var strings = OpusParserBuilder.Instance.LexerElements.Strings;
            // The shared strings are repointed on every call because the self-reference branch
            // below replaces the parser's Strings object.
            strings.Registry = recalculoInfo.Registry;
            strings.OkVariables = recalculoInfo.Registry.OkVariables;

            var renglonesQueContienenConcepto = renglon.ObtenerRenglonesQueContienenConcepto(presupuesto);
            // The shared recalculation flag is true when every pass is 0 or the highest pass
            // present.
            var competerRecalculo = renglonesQueContienenConcepto
                .All(r => r.GeneradoresPass == 0 || r.GeneradoresPass == renglonesQueContienenConcepto.Max(rr => rr.GeneradoresPass));

            foreach (var conceptoVariable in renglonesQueContienenConcepto)
            {
                // Rows pointed to by another row are later marked Suspected, and their properties
                // are restored onto the origin after recalculation.
                bool esRenglonGenerador = presupuesto.EsRenglonApuntado(conceptoVariable);
                var rbp = presupuesto.RenReferenciaDeRenEnPresupuesto(conceptoVariable);
                // A row that refers back to itself is recalculated through a copy of its parent,
                // and the shared variables are restored afterwards.
                if (rbp.Equals(conceptoVariable))
                {
                    // The parent copy is given this row's four unit prices and period cost after
                    // QuitarSobrecostosExcepto(null), then recalculated with the shared flag.
                    var padreTemp = presupuesto.RenReferenciaDeRenEnPresupuesto(conceptoVariable.Parent().GetCopy());
                    var recalculoInfoCopy = new RecalculoInfo(null, recalculoInfo.ProyectoPropuesta,
                        padreTemp, 0, presupuesto.ObtenerRenglonesIniciales());
                    padreTemp.QuitarSobrecostosExcepto(null);
                    recalculoInfoCopy.RenglonDePresupuesto = padreTemp;
                    padreTemp.PrecioUnitario = renglon.PrecioUnitario;
                    padreTemp.PrecioUnitarioGeneral = renglon.PrecioUnitarioGeneral;
                    padreTemp.PrecioUnitarioOverhead = renglon.PrecioUnitarioOverhead;
                    padreTemp.PrecioUnitarioUtilidad = renglon.PrecioUnitarioUtilidad;
                    padreTemp.CostoPeriodoIFromPU = renglon.CostoPeriodoIFromPU;
                    var numericVariablesCopy = renglon.NumericVariables.GetCopy();
                    var okeysCopy = renglon.OkeyVariables.GetCopy();
                    var stringsCopy = OpusParserBuilder.Instance.LexerElements.Strings.GetCopy(false);
                    padreTemp.RecalculaPrecioUnitario(recalculoInfoCopy, competerRecalculo);
                    renglon.NumericVariables = numericVariablesCopy;
                    renglon.OkeyVariables = okeysCopy;
                    // The snapshot becomes a new Strings object on the parser, so its Registry has
                    // to be set again right after.
                    OpusParserBuilder.Instance.LexerElements.Strings = stringsCopy;
                    OpusParserBuilder.Instance.LexerElements.Strings.Registry = recalculoInfo.Registry;
                    // Upper items are recalculated from the copy's parent, which is then detached,
                    // and the loop moves on to the next row without the normal path.
                    padreTemp.Parent().RecalculaPartidasSuperiores(recalculoInfo);
                    padreTemp.Parent().Detach();
                    continue;
                }

                // The registry is set to the first serialization pass before the row variables are
                // read.
                recalculoInfo.Registry.PasoDeSerializacion = ((int)ESerializacionRenglonPresupuesto.SerializationBeginPass1);
                // Variables come from the starting row's surplus, not from the row being
                // recalculated.
                VariablesAdaptor variables = recalculoInfo.ObtenerVariablesDeRenglon(renglon.Excedente);
                // Works on a copy so the registry can detach the original and attach the
                // recalculated row at the end.
                var conceptoVariableCopy = conceptoVariable.GetCopy();
                // Refill and the two schedule fields are applied before and again after the direct
                // overcost is evaluated, so the copy matches the original when unit costs are
                // computed.
                conceptoVariableCopy.Refill(conceptoVariable, recalculoInfo.Registry);
                conceptoVariableCopy.CalculosCedulasAuxiliares = conceptoVariable.CalculosCedulasAuxiliares;
                conceptoVariableCopy.CalculosCedulas = conceptoVariable.CalculosCedulas;
                recalculoInfo.Registry.DetachRenglon(conceptoVariableCopy);

                var okeys = recalculoInfo.Registry.OkVariables;
                // The evaluated direct overcost is passed to the unit-cost calculation below.
                var sob = OpusParserBuilder.Instance.LexerElements.SobrecostosParserAdapter.EvaluarExpresion(conceptoVariableCopy.SobrecostoDirecto,
                        variables.ObtenerDiccionarioDeValoresParaSobrecostoDirecto(), recalculoInfo);
                conceptoVariableCopy.Refill(conceptoVariable, recalculoInfo.Registry);
                conceptoVariableCopy.CalculosCedulasAuxiliares = conceptoVariable.CalculosCedulasAuxiliares;
                conceptoVariableCopy.CalculosCedulas = conceptoVariable.CalculosCedulas;

                RenglonDePresupuesto conceptoVariableLocal = null;
                // A local generated row is created only when one localization's expression equals
                // this concept's name.
                var generoador = conceptoVariableCopy.Localizations.Find(ll => ll.Expresion.Equals(conceptoVariable.NombreDelConcepto));
                if (generoador != null)
                {
                    // The local row takes the copy's unit price and origin and the starting row's
                    // parent.
                    conceptoVariableLocal = new RenglonDePresupuesto { PrecioUnitario = conceptoVariableCopy.PrecioUnitario, Parent = renglon.Parent };
                    conceptoVariableLocal.RenglonOrigen = conceptoVariableCopy.RenglonOrigen;
                    conceptoVariableLocal.IdRenglonOrigen = conceptoVariableCopy.IdRenglonOrigen;
                    generoador.RenglonGenerado = conceptoVariableLocal;
                    // The callback reads the local row lazily, so its value reflects the unit-cost
                    // calculation run below.
                    generoador.CallbackGeneradoCalculado = delegate ()
                    {
                        // For example, a general cost of 12.5 with a budget quantity of 4 makes
                        // the callback return 50.
                        return conceptoVariableLocal.CostoChetoGeneral * conceptoVariableLocal.CantidadDePresupuesto;
                    };
                }

                conceptoVariableCopy.CalculaCostosUnitariosConcepto(recalculoInfo.Registry, variables, sob, recalculoInfo.Observador);
                // Only RenglonGenerado is cleared; the callback keeps its reference to the local
                // row.
                if (generoador != null)
                    generoador.RenglonGenerado = null;

                // Restores the registry's Ok variables, which the overcost evaluation may have
                // changed.
                recalculoInfo.Registry.OkVariables = okeys;
                // The original is detached and the recalculated copy attached, so the registry
                // holds the new values.
                recalculoInfo.Registry.DetachRenglon(conceptoVariable);
                recalculoInfo.Registry.AttachRenglon(conceptoVariableCopy);
                if (esRenglonGenerador)
                    conceptoVariableCopy.Suspected = true;
                // Rows that in turn use this recalculated copy are handled recursively, and their
                // rows are added before the starting row's origin.
                reporte.AddRange(this.RecalculaConceptosDondeSeUsa(conceptoVariableCopy, recalculoInfo));
                // The starting row's origin takes the copy's node number.
                renglon.RenglonOrigen.CurrentNodeAsNumber = conceptoVariableCopy.CurrentNodeAsNumber;
                if (conceptoVariableCopy.PrecioUnitario != 0)
                    Logger.Log("El renglon de presupuesto {0} con costo unitario {1} se recalculó porque tenía un renglón distinto de 0.",
                        conceptoVariableCopy.RenglonOrigen.NumeroDeParte, conceptoVariableCopy.PrecioUnitario);
                if (esRenglonGenerador)
                    RecalculoInfo.RestablecerPropiedades(renglon.RenglonOrigen, conceptoVariableCopy);
                // The starting row's origin is reported once for every row that uses the concept.
                reporte.Add(renglon.RenglonOrigen);

                // Upper items of the starting row's parent are recalculated after each using row,
                // not once at the end.
                renglon.Parent().RecalculaPartidasSuperiores(recalculoInfo);
            }

            return reporte;
        }
    }
}
