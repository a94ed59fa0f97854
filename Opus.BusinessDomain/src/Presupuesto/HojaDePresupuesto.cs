/*
 * Keeps a budget sheet as a flat list of rows linked to their parents, along with the overcharges
 * used to price them, and recomputes every total on demand. CalcularTotal resets each row, prices
 * the unit-price rows through an overcharge service resolved from the container, and then rolls up
 * the groupers from the deepest level to level 0. At each grouper, every direct child's value is
 * rounded, summed, and then multiplied by the grouper's own quantity. Sheet-level totals come from
 * the level-0 rows only, so children must always be totalled before their parents. Row insertion
 * picks child or sibling placement, updates the in-memory tree through the builder, and then
 * persists the row through a repository scoped to the project session.
 */
using Castle.MicroKernel;
using System.Collections.Generic;
using System.Linq;
using Jalrerex.Commons.Data.Atributos;
using Jalrerex.Container;
using JalreRex.Commons;
using JalreRex.Commons.CommonFunctions;
using JalreRex.Commons.Data;
using JalreRex.Commons.Rounding;
using Opus.BusinessDomain.ExplosionDeInsumos.Interfaces;
using Opus.BusinessDomain.Presupuesto.Sobrecostos;
using Opus.BusinessDomain.Propuesta;
using Opus.BusinessDomain.Recursos;
using Opus.BusinessDomain.ExplosionDeInsumos;
using Opus.BusinessDomain.Repositories;

namespace Opus.BusinessDomain.Presupuesto
{
    public class HojaDePresupuesto : IPresupuestoExplosionableBase, IDomainObject
    {
        /// <summary>
        /// Message shown when the overcharge service throws during unit-price calculation; the
        /// exception's own message goes along as the detail.
        /// </summary>
        private const string ErrorCalcularSobrecostos = "Ha ocurrido un error al calcular los sobrecostos.";

        /// <summary>
        /// Receives this sheet in the constructor and performs root creation, row creation and
        /// in-tree insertion on the sheet's behalf.
        /// </summary>
        private readonly RenglonDePresupuestoBuilder constructorDeRenglones;

        private IList<RenglonDePresupuesto> renglones;

        private IList<Presupuesto.Sobrecostos.Sobrecosto> sobrecostos;
        /// <summary>
        /// Lazily filled cache behind DecInfo; once loaded it is reused for the life of the object.
        /// </summary>
        private CalculosDecimalesInfo calculoDecimalesInfo;

        /// <summary>
        /// The builder is created before the overcharge configuration is initialised, so it must
        /// not read Sobrecostos during construction.
        /// </summary>
        public HojaDePresupuesto()
        {
            constructorDeRenglones = new RenglonDePresupuestoBuilder(this);
            InitConfiguracionPieDePrecios();
        }

        public virtual int Oid { get; set; }

        public virtual RenglonDePresupuesto RenglonRaiz { get; set; }

        [Reportable(false)]
        public virtual bool NumerosGeneradores { get; set; }

        [Reportable(false)]
        public virtual bool RequiereRecalculo { get; set; }

        [Reportable(false)]
        public virtual IList<RenglonDePresupuesto> Renglones
        {
            // Creates an empty list on first read, so callers never see null through this
            // property.
            get { return renglones ?? (renglones = new List<RenglonDePresupuesto>()); }
            set { renglones = value; }
        }

        [Reportable(false)]
        public virtual IList<Sobrecosto> Sobrecostos
        {
            get
            {
                // Both a null list and an empty one trigger default seeding, so the getter never
                // returns an empty list unless the defaults themselves are empty. In that case the
                // seeding runs again on every read.
                if (sobrecostos == null || sobrecostos.Count <= 0)
                {
                    if (sobrecostos == null)
                    {
                        sobrecostos = new List<Sobrecosto>();
                    }

                    // Defaults are appended into the existing list instance rather than replacing
                    // it, so a list assigned through the setter that happens to be empty gets
                    // filled in place.
                    foreach (var item in new SobrecostosDefault().ObtenerSobrecostosDefault(this))
                    {
                        sobrecostos.Add(item);
                    }
                }

                return sobrecostos;
            }
            set { sobrecostos = value; }
        }

        [Reportable(false)]
        public virtual bool AplicarPieDePreciosEnMonedaDeObra { get; set; }

        [Reportable(false)]
        public virtual decimal TotalDeMaterial { get; set; }

        [Reportable(false)]
        public virtual decimal TotalDeManoDeObra { get; set; }

        [Reportable(false)]
        public virtual decimal TotalDeHerramienta { get; set; }

        [Reportable(false)]
        public virtual decimal TotalDeEquipo { get; set; }

        [Reportable(false)]
        public virtual decimal TotalDeAuxiliares { get; set; }

        [Reportable(false)]
        public virtual decimal TotalDeMatrices { get; set; }

        [Reportable(false)]
        public virtual decimal TotalDeFletes { get; set; }

        [Reportable(false)]
        public virtual decimal TotalDeContratos { get; set; }

        [Reportable(false)]
        public virtual List<RenglonDePresupuesto> RenglonesModificados { get; set; }

        [Reportable(false)]
        public virtual decimal ImporteExplosion { get; set; }

        [Reportable(false)]
        public virtual decimal ImporteExplosionMn { get; set; }

        [Reportable(false)]
        public virtual decimal ImporteExplosionMe { get; set; }

        #region Totalizdores
        public virtual decimal ImporteTotal { get; set; }

        public virtual decimal ImporteExtraTotal { get; set; }

        public virtual decimal ImportePrograma { get; set; }

        public virtual decimal CostoDirectoTotal { get; set; }

        public virtual decimal CostoDirectoExtraTotal { get; set; }

        [Reportable(false)]
        public virtual bool CantidadesEnAgrupadores { get; set; }

        [Reportable(false)]
        public virtual bool RendimientosEnHP { get; set; }

        public virtual decimal TotalManoDeObraSalarioBaseCotizacion { get; set; }

        #endregion
        #region Propiedades decimal
        private CalculosDecimalesInfo DecInfo
        {
            // Looked up once through DecimalesInfoSingleton and cached. Rounding done through this
            // property can therefore differ from the DecimalesInfo passed in the calculation
            // options.
            get { return calculoDecimalesInfo ?? (calculoDecimalesInfo = DecimalesInfoSingleton.GetDecInfo(string.Empty)); }
        }

        #endregion

        /// <summary>
        /// Full recalculation entry point: reset, price unit rows, roll up groupers, then total the
        /// sheet. Each step reads values written by the previous one, so the order cannot change.
        /// </summary>
        public virtual void CalcularTotal(RenglonDePresupuestoOpcionesCalculo opciones)
        {
            // Copies the current rows into a new list, which is also the list handed to
            // RenglonesModificados. The row objects themselves are shared with the sheet.
            var renglonesDjPresupuemto = renglones.ToList();

            // forzamos que lo calcule todo
            RenglonesModificados = renglonesDjPresupuemto;

            // Every row's totals are cleared first, so no value from a previous calculation leaks
            // into the sums. A row that later fails to price keeps its reset totals.
            renglonesDjPresupuemto.ForEach(
                r =>
                {
                    r.ReiniciarTotales();
                });

            // Unit-price rows are computed first, then groupers; grouper sums depend on the
            // children already holding fresh totals.
            RecalcularRenglones(renglonesDjPresupuemto, opciones);
            // Must run after the roll-up, because it only reads the level-0 rows, whose totals
            // already include everything below them.
            TotalizarPresupuesto(renglonesDjPresupuemto, opciones.RecalculoInfo.DecimalesInfo);
        }

        public virtual void AgregarRenglonRaiz()
        {
            RenglonRaiz = constructorDeRenglones.AgregarRaiz();
        }

        public virtual RenglonDePresupuesto CreaNuevoRenglon(TipoDeRenglonPresupuesto tipo)
        {
            return constructorDeRenglones.CrearRenglon(tipo);
        }

        /// <summary>
        /// Same as CreaNuevoRenglon, except the row is marked out of catalog. For groupers, this
        /// later makes CalcularTotalesPorTipoDeInsumo skip the per-input-type roll-up.
        /// </summary>
        public virtual RenglonDePresupuesto CreaNuevoRenglonFueraDeCatalogo(TipoDeRenglonPresupuesto tipo)
        {
            var renglon = CreaNuevoRenglon(tipo);
            renglon.Origen = OrigenRenglon.FueraDeCatalogo;
            return renglon;
        }

        /// <summary>
        /// Convenience overload: default placement rules, no forced next-level grouping, sibling
        /// flag off, and the rows reported back by the repository are discarded.
        /// </summary>
        public virtual void InsertaRenglon(RenglonDePresupuesto renglon, RenglonDePresupuesto renglonReferencia, string projectSessionId)
        {
            IList<RenglonDePresupuesto> updatedRows;
            this.InsertaRenglon(renglon, renglonReferencia, false, projectSessionId, out updatedRows, false);
        }

        /// <summary>
        /// Decides placement, applies it to the in-memory tree, then persists it. The in-memory
        /// insert happens first, so if resolving or calling the repository throws, the tree has
        /// already changed.
        /// </summary>
        public virtual void InsertaRenglon(RenglonDePresupuesto renglon, RenglonDePresupuesto renglonReferencia, bool esAgrupadorSiguienteNivel, string projectSessionId, out IList<RenglonDePresupuesto> updatedRows, bool agregaRenglonComoHermano)
        {
            // A null reference means inserting under the root; the root's type Raiz then makes the
            // row a child in the final branch.
            if (renglonReferencia == null)
            {
                renglonReferencia = RenglonRaiz;
            }

            // Rules in priority order: a forced next level always nests. A grouper dropped on a
            // grouper becomes its sibling. Otherwise the row nests under the root, or under a
            // grouper unless agregaRenglonComoHermano is set. For example, a unit-price row placed
            // on another unit-price row becomes its sibling.
            bool insertarComoHijo;
            if (esAgrupadorSiguienteNivel)
            {
                insertarComoHijo = true;
            }
            else if (renglonReferencia.Tipo == TipoDeRenglonPresupuesto.Agrupador &&
              renglon.Tipo == TipoDeRenglonPresupuesto.Agrupador)
            {
                insertarComoHijo = false;
            }
            else
            {
                insertarComoHijo = ((renglonReferencia.Tipo == TipoDeRenglonPresupuesto.Raiz) ||
                        ((renglonReferencia.Tipo == TipoDeRenglonPresupuesto.Agrupador) && (!agregaRenglonComoHermano)));
            }
            
            // The same insertarComoHijo value goes to both the builder and the repository, so the
            // stored tree matches the in-memory one.
            constructorDeRenglones.Insertar(renglon, renglonReferencia, insertarComoHijo);

            // The repository is resolved per call, with the project session id as a constructor
            // argument, so each insertion is scoped to the caller's session.
            var dictionary = new Arguments() { { "projectSessionId", projectSessionId } };
            var repo = IocContainer.Instance.GetContainer().Resolve<IHojaDePresupuestoRepository>(dictionary);
            repo.InsertaRenglon(renglon, renglonReferencia.Oid, insertarComoHijo, out updatedRows);
        }

        /// <summary>
        /// Share of a row in the whole sheet, measured against the ImporteTotal stored by the last
        /// TotalizarPresupuesto.
        /// </summary>
        public virtual decimal CalculaPorcentajeParticipacion(decimal totalRenglon)
        {
            return CalculaPorcentajeParticipacion(totalRenglon, ImporteTotal);
        }

        /// <summary>
        /// Returns the percentage rounded to the configured percentage decimals. For example, 250
        /// out of 1000 gives 25, and 1 out of 3 gives 33.33 with two percentage decimals.
        /// </summary>
        public virtual decimal CalculaPorcentajeParticipacion(decimal totalRenglon, decimal importeTotalHp)
        {
            // A zero sheet total returns 0 instead of dividing by zero.
            if (importeTotalHp == 0) return 0;
            return (totalRenglon / importeTotalHp * 100).Precision((int)DecInfo.Porcentajes);
        }

        public virtual PieDePrecios ObtenerPieDePrecios()
        {
            // Passes the backing field, not the Sobrecostos property, so this call does not
            // trigger the default seeding.
            return new PieDePrecios(this.AplicarPieDePreciosEnMonedaDeObra, this.sobrecostos);
        }

        /// <summary>
        /// Public so callers can recompute a subset of rows. Groupers are still summed only from
        /// children present in the given list.
        /// </summary>
        public virtual void RecalcularRenglones(
            List<RenglonDePresupuesto> renglonesDePresupuesto,
            RenglonDePresupuestoOpcionesCalculo opciones)
        {
            var preciosUnitarios =
                renglonesDePresupuesto.FindAll(r => r.Tipo == TipoDeRenglonPresupuesto.PrecioUnitario);

            // Unit-price rows go first because grouper totals are sums of their children's totals.
            CalcularTotalesPorConcepto(preciosUnitarios, opciones);
            CalcularTotalesPorAgrupador(renglonesDePresupuesto, opciones);
        }

        /// <summary>
        /// Each call resolves a fresh overcharge service bound to this run's recalculation info and
        /// session, then primes it with the current price footer overcharges.
        /// </summary>
        private void CalcularTotalesPorConcepto(
            List<RenglonDePresupuesto> preciosUnitarios,
            RenglonDePresupuestoOpcionesCalculo opciones)
        {
            var dictionary = new Arguments() { { "recalculoInfo", opciones.RecalculoInfo } };
            dictionary.Add("sesionId", opciones.ProjectSessionId);
            var calculoSobrecostosService = IocContainer.Instance.GetContainer().Resolve<ICalculoSobrecostosService>(dictionary);
            // Must run before any row is priced, since every unit-price row calls this service in
            // CalculaTotales.
            calculoSobrecostosService.InicializarSobrecostos(ObtenerPieDePrecios().ObtenerSobrecostos());
            try
            {
                // ForEach stops at the first exception, so rows after a failing one keep their
                // reset totals. The grouper roll-up still runs afterwards.
                preciosUnitarios.ForEach(r => r.CalculaTotales(calculoSobrecostosService, opciones.RecalculoInfo));
            }
            catch (SobrecostosException ex)
            {
                // Only SobrecostosException is caught and reported in a dialog. Any other
                // exception propagates and aborts the whole recalculation.
                ExceptionHandledMessageDialog.Mostrar(ErrorCalcularSobrecostos, ex.Message);
            }
        }

        /// <summary>
        /// Processes groupers level by level from the deepest up, so by the time a grouper is
        /// summed, every grouper child below it already holds fresh totals.
        /// </summary>
        private void CalcularTotalesPorAgrupador(List<RenglonDePresupuesto> renglonesDeHojaDePresupuesto, RenglonDePresupuestoOpcionesCalculo opciones)
        {
            var decimales = opciones.RecalculoInfo.DecimalesInfo;

            var agrupadores =
                renglonesDeHojaDePresupuesto.FindAll(r => r.Tipo == TipoDeRenglonPresupuesto.Agrupador);

            // With no groupers there is nothing to roll up. Max would also throw on an empty
            // sequence.
            if (agrupadores.Count <= 0) return;

            var niveloMaximo = agrupadores.Max(r => r.Nivel);

            // Example: with groupers at levels 0, 1 and 2, level 2 is summed first, then level 1
            // from those results, then level 0. Negative levels are never visited.
            for (var nivelActualTotalizacion = niveloMaximo; nivelActualTotalizacion >= 0; nivelActualTotalizacion--)
            {
                // Copies the loop variable into a local so each FindAll predicate captures the
                // level value for its own iteration.
                var nivelTesting = nivelActualTotalizacion;
                agrupadores
                    .FindAll(r => r.Nivel == nivelTesting)
                    .ForEach(a =>
                    {
                        TotalizarAgrupador(a, opciones, renglonesDeHojaDePresupuesto, decimales);
                    });
            }
        }

        /// <summary>
        /// The steps depend on each other: the quantity is set first, per-unit sums come from the
        /// children, the totals multiply those sums by the quantity, and the text forms are built
        /// last from the final numbers.
        /// </summary>
        private void TotalizarAgrupador(RenglonDePresupuesto agrupador, RenglonDePresupuestoOpcionesCalculo opciones, List<RenglonDePresupuesto> presupuesto, CalculosDecimalesInfo decimales)
        {
            // Must precede the total calculations, which all multiply by Cantidad or
            // CantidadExtra.
            EstablecerCantidadDelAgrupador(agrupador, opciones);

            var hijos = ObtenerRenglonesHijos(agrupador, presupuesto);
            // Direct children only, matched by the reference to the parent row. Grandchildren
            // contribute through their parent grouper's already-summed totals.
            CalcularCostosBase(agrupador, hijos, decimales.Costos);
            CalcularPreciosUnitarios(agrupador, hijos, decimales.Costos);
            // Example: children with direct costs 100.50 and 20.25 give a CostoBase of 120.75, and
            // with a Cantidad of 2 the TotalCostoDirecto is 241.50.
            CalcularTotalesCostoDirecto(agrupador, decimales.Costos, decimales.CantidadesEnPresupuesto);
            CalcularTotales(agrupador, decimales.Costos, decimales.CantidadesEnPresupuesto);
            // Quantities here use CantidadesEnMatrices decimals, not CantidadesEnPresupuesto.
            CalcularTotalesPorTipoDeInsumo(agrupador, hijos, decimales.Costos, decimales.CantidadesEnMatrices);

            // The scheduled total is a plain sum of the children, unlike the other totals, which
            // are multiplied by the grouper's quantity.
            agrupador.TotalProgramado = hijos.Sum(t => t.TotalProgramado.Precision((int)decimales.Costos));

            // Done last so the texts reflect the totals just computed.
            EstablecerTotalesPorLetra(agrupador, opciones.RecalculoInfo);
        }

        /// <summary>
        /// When quantities on groupers are off, the quantity expressions are fixed to "1", so each
        /// total equals the per-unit sum of the children.
        /// </summary>
        private void EstablecerCantidadDelAgrupador(RenglonDePresupuesto renglonDePresupuesto, RenglonDePresupuestoOpcionesCalculo opciones)
        {
            if (renglonDePresupuesto.Tipo != TipoDeRenglonPresupuesto.Agrupador)
                return;

            if (opciones.CantidadesEnAgrupadores)
            {
                renglonDePresupuesto.CalculaCantidad(opciones.CantidadesEnAgrupadores);
                renglonDePresupuesto.CalculaCantidadExtra(opciones.CantidadesEnAgrupadores);
            }
            else
            {
                renglonDePresupuesto.EstablecerExpresionCantidad("1");
                renglonDePresupuesto.EstablecerExpresionCantidadExtra("1");
            }
        }

        private List<RenglonDePresupuesto> ObtenerRenglonesHijos(RenglonDePresupuesto padre, List<RenglonDePresupuesto> presupuesto)
        {
            return presupuesto.FindAll(r => r.RenglonPadre == padre);
        }

        /// <summary>
        /// Each child value is rounded to the cost decimals before adding, so the grouper equals
        /// the sum of the figures as displayed, not of the raw values.
        /// </summary>
        private void CalcularCostosBase(RenglonDePresupuesto agrupador, List<RenglonDePresupuesto> hijos, int decimales)
        {
            agrupador.CostoBase =
                hijos.Sum(r => r.TotalCostoDirecto.Precision(decimales));
            agrupador.CostoBaseMn =
                hijos.Sum(r => r.TotalCostoDirectoMn.Precision(decimales));
            agrupador.CostoBaseMe =
                hijos.Sum(r => r.TotalCostoDirectoMe.Precision(decimales));
            agrupador.CostoBaseExtra =
                hijos.Sum(r => r.TotalExtraCostoDirecto.Precision(decimales));
            agrupador.CostoBaseExtraMn =
                hijos.Sum(r => r.TotalExtraCostoDirectoMn.Precision(decimales));
            agrupador.CostoBaseExtraMe =
                hijos.Sum(r => r.TotalExtraCostoDirectoMe.Precision(decimales));
        }

        /// <summary>
        /// A grouper's unit price is the sum of its children's totals; the children's quantities
        /// are already included in those totals.
        /// </summary>
        private void CalcularPreciosUnitarios(RenglonDePresupuesto agrupador, List<RenglonDePresupuesto> hijos, int decimales)
        {
            agrupador.PrecioUnitario =
                hijos.Sum(t => t.Total.Precision(decimales));
            agrupador.PrecioUnitarioMonedaNacional =
                hijos.Sum(t => t.TotalMonedaNacional.Precision(decimales));
            agrupador.PrecioUnitarioMonedaExtranjera =
                hijos.Sum(t => t.TotalMonedaExtranjera.Precision(decimales));
            agrupador.PrecioUnitarioExtra =
                hijos.Sum(t => t.TotalExtra.Precision(decimales));
            agrupador.PrecioUnitarioExtraMn =
                hijos.Sum(t => t.TotalExtraMn.Precision(decimales));
            agrupador.PrecioUnitarioExtraMe =
                hijos.Sum(t => t.TotalExtraMe.Precision(decimales));
        }

        /// <summary>
        /// Both operands are rounded before multiplying and the product is rounded again. Cost
        /// values use the cost decimals and quantities use the quantity decimals.
        /// </summary>
        private void CalcularTotalesCostoDirecto(RenglonDePresupuesto renglon, int costos, int cantidades)
        {
            renglon.TotalCostoDirecto = (renglon.CostoBase.Precision(costos) *
                                         renglon.Cantidad.Precision(cantidades)).Precision(costos);
            renglon.TotalCostoDirectoMn = (renglon.CostoBaseMn.Precision(costos) *
                                           renglon.Cantidad.Precision(cantidades)).Precision(costos);
            renglon.TotalCostoDirectoMe = (renglon.CostoBaseMe.Precision(costos) *
                                           renglon.Cantidad.Precision(cantidades)).Precision(costos);
            renglon.TotalExtraCostoDirecto = (renglon.CostoBaseExtra.Precision(costos) *
                                              renglon.CantidadExtra.Precision(cantidades)).Precision(costos);
            renglon.TotalExtraCostoDirectoMn = (renglon.CostoBaseExtraMn.Precision(costos) *
                                                renglon.CantidadExtra.Precision(cantidades)).Precision(costos);
            renglon.TotalExtraCostoDirectoMe = (renglon.CostoBaseExtraMe.Precision(costos) *
                                                renglon.CantidadExtra.Precision(cantidades)).Precision(costos);
        }

        /// <summary>
        /// Same rounding pattern as the direct-cost totals, but applied to the unit prices. The
        /// extra variants multiply by CantidadExtra instead of Cantidad.
        /// </summary>
        private void CalcularTotales(RenglonDePresupuesto renglon, int costos, int cantidades)
        {
            renglon.Total = (renglon.PrecioUnitario.Precision(costos) * renglon.Cantidad.Precision(cantidades)).Precision(costos);
            renglon.TotalMonedaNacional = (renglon.PrecioUnitarioMonedaNacional.Precision(costos) * renglon.Cantidad.Precision(cantidades)).Precision(costos);
            renglon.TotalMonedaExtranjera = (renglon.PrecioUnitarioMonedaExtranjera.Precision(costos) * renglon.Cantidad.Precision(cantidades)).Precision(costos);
            renglon.TotalExtra = (renglon.PrecioUnitarioExtra.Precision(costos) * renglon.CantidadExtra.Precision(cantidades)).Precision(costos);
            renglon.TotalExtraMn = (renglon.PrecioUnitarioExtraMn.Precision(costos) * renglon.CantidadExtra.Precision(cantidades)).Precision(costos);
            renglon.TotalExtraMe = (renglon.PrecioUnitarioExtraMe.Precision(costos) * renglon.CantidadExtra.Precision(cantidades)).Precision(costos);
        }

        /// <summary>
        /// Rolls up the per-input-type breakdown. Each figure is the rounded sum of the children,
        /// multiplied by this grouper's quantity through CalcularTotalDeAgrupador.
        /// </summary>
        private void CalcularTotalesPorTipoDeInsumo(RenglonDePresupuesto agrupador, List<RenglonDePresupuesto> hijos, int costos, int cantidades)
        {
            // Out-of-catalog groupers keep whatever breakdown values they already hold; nothing is
            // summed for them.
            if (agrupador.Origen == OrigenRenglon.FueraDeCatalogo)
            {
                return;
            }

            agrupador.TotalDeAuxiliaresMn = CalcularTotalDeAgrupador(agrupador, hijos.Sum(t => t.TotalDeAuxiliaresMn.Precision(costos)));
            agrupador.TotalDeAuxiliaresMe = CalcularTotalDeAgrupador(agrupador, hijos.Sum(t => t.TotalDeAuxiliaresMe.Precision(costos)));
            agrupador.TotalDeAuxiliares = CalcularTotalDeAgrupador(agrupador, hijos.Sum(t => t.TotalDeAuxiliares.Precision(costos)));

            agrupador.TotalDeContratosMn = CalcularTotalDeAgrupador(agrupador, hijos.Sum(t => t.TotalDeContratosMn.Precision(costos)));
            agrupador.TotalDeContratosMe = CalcularTotalDeAgrupador(agrupador, hijos.Sum(t => t.TotalDeContratosMe.Precision(costos)));
            agrupador.TotalDeContratos = CalcularTotalDeAgrupador(agrupador, hijos.Sum(t => t.TotalDeContratos.Precision(costos)));

            agrupador.TotalDeEquipoMn = CalcularTotalDeAgrupador(agrupador, hijos.Sum(t => t.TotalDeEquipoMn.Precision(costos)));
            agrupador.TotalDeEquipoMe = CalcularTotalDeAgrupador(agrupador, hijos.Sum(t => t.TotalDeEquipoMe.Precision(costos)));
            agrupador.TotalDeEquipo = CalcularTotalDeAgrupador(agrupador, hijos.Sum(t => t.TotalDeEquipo.Precision(costos)));

            agrupador.TotalDeFletesMn = CalcularTotalDeAgrupador(agrupador, hijos.Sum(t => t.TotalDeFletesMn.Precision(costos)));
            agrupador.TotalDeFletesMe = CalcularTotalDeAgrupador(agrupador, hijos.Sum(t => t.TotalDeFletesMe.Precision(costos)));
            agrupador.TotalDeFletes = CalcularTotalDeAgrupador(agrupador, hijos.Sum(t => t.TotalDeFletes.Precision(costos)));

            agrupador.TotalDeHerramientaMn = CalcularTotalDeAgrupador(agrupador, hijos.Sum(t => t.TotalDeHerramientaMn.Precision(costos)));
            agrupador.TotalDeHerramientaMe = CalcularTotalDeAgrupador(agrupador, hijos.Sum(t => t.TotalDeHerramientaMe.Precision(costos)));
            agrupador.TotalDeHerramienta = CalcularTotalDeAgrupador(agrupador, hijos.Sum(t => t.TotalDeHerramienta.Precision(costos)));

            agrupador.TotalDeManoDeObraMn = CalcularTotalDeAgrupador(agrupador, hijos.Sum(t => t.TotalDeManoDeObraMn.Precision(costos)));
            agrupador.TotalDeManoDeObraMe = CalcularTotalDeAgrupador(agrupador, hijos.Sum(t => t.TotalDeManoDeObraMe.Precision(costos)));
            agrupador.TotalDeManoDeObra = CalcularTotalDeAgrupador(agrupador, hijos.Sum(t => t.TotalDeManoDeObra.Precision(costos)));

            // Labour quantities in days and in man-hours are summed per unit and then scaled by
            // the grouper quantity directly, not through CalcularTotalDeAgrupador. Both factors
            // use the cantidades decimals.
            agrupador.CantidadUnitManoDeObraJor = hijos.Sum(t => t.CantidadManoDeObraJor.Precision(cantidades));
            agrupador.CantidadManoDeObraJor = (agrupador.CantidadUnitManoDeObraJor.Precision(cantidades) * agrupador.Cantidad.Precision(cantidades)).Precision(cantidades);

            agrupador.CantidadUnitManoDeObraHh = hijos.Sum(t => t.CantidadManoDeObraHh.Precision(cantidades));
            agrupador.CantidadManoDeObraHh = (agrupador.CantidadUnitManoDeObraHh.Precision(cantidades) * agrupador.Cantidad.Precision(cantidades)).Precision(cantidades);

            agrupador.TotalDeMaterialMn = CalcularTotalDeAgrupador(agrupador, hijos.Sum(t => t.TotalDeMaterialMn.Precision(costos)));
            agrupador.TotalDeMaterialMe = CalcularTotalDeAgrupador(agrupador, hijos.Sum(t => t.TotalDeMaterialMe.Precision(costos)));
            agrupador.TotalDeMaterial = CalcularTotalDeAgrupador(agrupador, hijos.Sum(t => t.TotalDeMaterial.Precision(costos)));

            agrupador.TotalDeMatricesMn =
                CalcularTotalDeAgrupador(agrupador, hijos.Sum(t => t.TotalDeMatricesMn.Precision(costos)));
            agrupador.TotalDeMatricesMe =
                CalcularTotalDeAgrupador(agrupador, hijos.Sum(t => t.TotalDeMatricesMe.Precision(costos)));
            agrupador.TotalDeMatrices =
                CalcularTotalDeAgrupador(agrupador, hijos.Sum(t => t.TotalDeMatrices.Precision(costos)));

            // The salary-base totals follow the same sum-then-scale rule as the input-type totals.
            agrupador.TotalManoDeObraSalarioBase = CalcularTotalDeAgrupador(agrupador, hijos.Sum(t => t.TotalManoDeObraSalarioBase.Precision(costos)));
            agrupador.TotalManoDeObraSalarioBaseCotizacion = CalcularTotalDeAgrupador(agrupador, hijos.Sum(t => t.TotalManoDeObraSalarioBaseCotizacion.Precision(costos)));
        }

        /// <summary>
        /// Writes each amount in words. Total, PrecioUnitario and CostoBase use the base currency;
        /// the Mn fields and TotalCostoDirecto use the national currency; the Me fields use the
        /// foreign currency. All of them use the cost decimals.
        /// </summary>
        private void EstablecerTotalesPorLetra(RenglonDePresupuesto renglonDePresupuesto, RecalculoInfo recalculoInfo)
        {
            renglonDePresupuesto.TotalTexto = NumeroALetraFunction.NumeroLetra(renglonDePresupuesto.Total.ToString(), recalculoInfo.MonedaBase.Nombre, recalculoInfo.MonedaBase.Abreviacion, recalculoInfo.DecimalesInfo.Costos, false, true);
            renglonDePresupuesto.TotalMonedaNacionalTexto = NumeroALetraFunction.NumeroLetra(renglonDePresupuesto.TotalMonedaNacional.ToString(), recalculoInfo.MonedaNacional.Nombre, recalculoInfo.MonedaNacional.Abreviacion, recalculoInfo.DecimalesInfo.Costos, false, true);
            renglonDePresupuesto.TotalMonedaExtranjeraTexto = NumeroALetraFunction.NumeroLetra(renglonDePresupuesto.TotalMonedaExtranjera.ToString(), recalculoInfo.MonedaExtranjera.Nombre, recalculoInfo.MonedaExtranjera.Abreviacion, recalculoInfo.DecimalesInfo.Costos, false, true);
            renglonDePresupuesto.PrecioUnitarioTexto = NumeroALetraFunction.NumeroLetra(renglonDePresupuesto.PrecioUnitario.ToString(), recalculoInfo.MonedaBase.Nombre, recalculoInfo.MonedaBase.Abreviacion, recalculoInfo.DecimalesInfo.Costos, false, true);
            renglonDePresupuesto.PrecioUnitarioMonedaNacionalTexto = NumeroALetraFunction.NumeroLetra(renglonDePresupuesto.PrecioUnitarioMonedaNacional.ToString(), recalculoInfo.MonedaNacional.Nombre, recalculoInfo.MonedaNacional.Abreviacion, recalculoInfo.DecimalesInfo.Costos, false, true);
            renglonDePresupuesto.PrecioUnitarioMonedaExtranjeraTexto = NumeroALetraFunction.NumeroLetra(renglonDePresupuesto.PrecioUnitarioMonedaExtranjera.ToString(), recalculoInfo.MonedaExtranjera.Nombre, recalculoInfo.MonedaExtranjera.Abreviacion, recalculoInfo.DecimalesInfo.Costos, false, true);
            renglonDePresupuesto.TotalCostoDirectoTexto = NumeroALetraFunction.NumeroLetra(renglonDePresupuesto.TotalCostoDirecto.ToString(), recalculoInfo.MonedaNacional.Nombre, recalculoInfo.MonedaNacional.Abreviacion, recalculoInfo.DecimalesInfo.Costos, false, true);
            renglonDePresupuesto.TotalCostoDirectoMnTexto = NumeroALetraFunction.NumeroLetra(renglonDePresupuesto.TotalCostoDirectoMn.ToString(), recalculoInfo.MonedaNacional.Nombre, recalculoInfo.MonedaNacional.Abreviacion, recalculoInfo.DecimalesInfo.Costos, false, true);
            renglonDePresupuesto.TotalCostoDirectoMeTexto = NumeroALetraFunction.NumeroLetra(renglonDePresupuesto.TotalCostoDirectoMe.ToString(), recalculoInfo.MonedaExtranjera.Nombre, recalculoInfo.MonedaExtranjera.Abreviacion, recalculoInfo.DecimalesInfo.Costos, false, true);
            renglonDePresupuesto.CostoBaseTexto = NumeroALetraFunction.NumeroLetra(renglonDePresupuesto.CostoBase.ToString(), recalculoInfo.MonedaBase.Nombre, recalculoInfo.MonedaBase.Abreviacion, recalculoInfo.DecimalesInfo.Costos, false, true);
            renglonDePresupuesto.CostoBaseMnTexto = NumeroALetraFunction.NumeroLetra(renglonDePresupuesto.CostoBaseMn.ToString(), recalculoInfo.MonedaNacional.Nombre, recalculoInfo.MonedaNacional.Abreviacion, recalculoInfo.DecimalesInfo.Costos, false, true);
            renglonDePresupuesto.CostoBaseMeTexto = NumeroALetraFunction.NumeroLetra(renglonDePresupuesto.CostoBaseMe.ToString(), recalculoInfo.MonedaExtranjera.Nombre, recalculoInfo.MonedaExtranjera.Abreviacion, recalculoInfo.DecimalesInfo.Costos, false, true);
        }

        /// <summary>
        /// Scales a child-sum by the grouper quantity, with rounding taken from DecInfo. Example: a
        /// summed 50.00 at quantity 3 gives 150.00.
        /// </summary>
        private decimal CalcularTotalDeAgrupador(RenglonDePresupuesto agrupador, decimal montoAcumulado)
        {
            return (montoAcumulado.Precision(DecInfo.Costos) * agrupador.Cantidad.Precision(DecInfo.CantidadesEnPresupuesto)).Precision(DecInfo.Costos);
        }

        /// <summary>
        /// Sheet totals are plain sums over the level-0 rows; deeper rows already count through
        /// their level-0 ancestors. The root is excluded by its type.
        /// </summary>
        private void TotalizarPresupuesto(List<RenglonDePresupuesto> renglonesDePresupuesto, CalculosDecimalesInfo decimales)
        {
            // hay 2 tipos de renglon al mismo nivel del Raiz (agrupador y Concepto)
            var primerosRenglonesDelPresupuesto = renglonesDePresupuesto
                .FindAll(r => (r.Tipo == TipoDeRenglonPresupuesto.Agrupador ||
                               r.Tipo == TipoDeRenglonPresupuesto.PrecioUnitario)
                               && r.Nivel == 0);

            // Each level-0 value is rounded to the cost decimals before summing, matching the
            // rounding used in the grouper roll-up.
            this.ImporteTotal = primerosRenglonesDelPresupuesto.Sum(r => r.Total.Precision(decimales.Costos));
            this.ImporteExtraTotal = primerosRenglonesDelPresupuesto.Sum(r => r.TotalExtra.Precision(decimales.Costos));

            this.CostoDirectoTotal =
                primerosRenglonesDelPresupuesto.Sum(r => r.TotalCostoDirecto.Precision(decimales.Costos));
            this.CostoDirectoExtraTotal =
                primerosRenglonesDelPresupuesto.Sum(r => r.TotalExtraCostoDirecto.Precision(decimales.Costos));

            this.TotalDeAuxiliares =
                primerosRenglonesDelPresupuesto.Sum(r => r.TotalDeAuxiliares.Precision(decimales.Costos));
            this.TotalDeContratos =
                primerosRenglonesDelPresupuesto.Sum(r => r.TotalDeContratos.Precision(decimales.Costos));
            this.TotalDeEquipo =
                primerosRenglonesDelPresupuesto.Sum(r => r.TotalDeEquipo.Precision(decimales.Costos));
            this.TotalDeFletes = primerosRenglonesDelPresupuesto.Sum(r => r.TotalDeFletes.Precision(decimales.Costos));
            this.TotalDeHerramienta =
                primerosRenglonesDelPresupuesto.Sum(r => r.TotalDeHerramienta.Precision(decimales.Costos));
            this.TotalDeManoDeObra =
                primerosRenglonesDelPresupuesto.Sum(r => r.TotalDeManoDeObra.Precision(decimales.Costos));
            this.TotalDeMaterial =
                primerosRenglonesDelPresupuesto.Sum(r => r.TotalDeMaterial.Precision(decimales.Costos));
            this.TotalDeMatrices =
                primerosRenglonesDelPresupuesto.Sum(r => r.TotalDeMatrices.Precision(decimales.Costos));
            this.TotalManoDeObraSalarioBaseCotizacion =
                primerosRenglonesDelPresupuesto.Sum(
                    r => r.TotalManoDeObraSalarioBaseCotizacion.Precision(decimales.Costos));

            // The scheduled total is summed the same way, from the level-0 rows' TotalProgramado
            // values.
            this.ImportePrograma =
                primerosRenglonesDelPresupuesto.Sum(r => r.TotalProgramado.Precision(decimales.Costos));
        }

        /// <summary>
        /// A new sheet applies the price footer in the currency of the work by default. It starts
        /// with an empty overcharge list, which the Sobrecostos getter fills with defaults on first
        /// read.
        /// </summary>
        private void InitConfiguracionPieDePrecios()
        {
            AplicarPieDePreciosEnMonedaDeObra = true;
            sobrecostos = new List<Presupuesto.Sobrecostos.Sobrecosto>();
        }
    }
}
