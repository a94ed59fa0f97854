/*
 * Keeps the ordered list of components that make up a parent resource's cost analysis, and
 * computes that analysis's totals by resource type in three currency columns. Components come in
 * through the insert methods, which check the component against the parent's composition rules and
 * may flag a time-measured component as the one defining activity yield. They then place it by row
 * and renumber every component's Indice from zero. CalculaTotales zeroes all totals and runs the
 * parent's pre-hook. It computes and accumulates non-percentage components before percentage ones,
 * then runs the parent's post-hook. The exploded breakdowns reach into nested matrices: for a
 * non-Simple component they read the same figure from that resource's own matrix. The
 * CalculaTotal*PorTipoDeRecurso methods sum one type's component totals for one currency and, for
 * a CostoHorario parent, apply hourly-cost adjustments.
 */
namespace Opus.BusinessDomain.Recursos.Matrices
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    using JalreRex.Commons.Rounding;
    using Jalrerex.Commons.Data.Atributos;
    using Opus.BusinessDomain.Propuesta;

    /// <summary>
    /// All totals and breakdowns are plain settable properties. They change only when
    /// CalculaTotales resets and re-accumulates them, directly or through EstablecerRendimiento, so
    /// reading them after adding or removing components without recalculating returns the figures
    /// from the previous run.
    /// </summary>
    public class MatrizDeRecursos
    {
        /// <summary>
        /// Passed to ArgumentNullException by the public constructor and by the RecursoPadre setter
        /// when the parent is null.
        /// </summary>
        private const string InsumoPadreNulo = "El insumo padre no es una referencia valida";
        /// <summary>
        /// Passed to ArgumentNullException by InsertarComponente when the resource to add is null.
        /// </summary>
        private const string InsumoNulo = "El insumo que desea agregar a la matriz no es una referencia valida.";
        private const string InsumoSinClave = "El insumo que desea agregar a la matriz no tiene clave.";
        /// <summary>
        /// InsertarComponente fills the slots as {0} the parent's Clave, {1} the rejected
        /// resource's Clave, {2} the rejected resource's Tipo and {3} the parent's Tipo.
        /// </summary>
        private const string ComposicionNoPermitida = "No es posible agregar el componente al análisis de {0} debido a que el insumo {1} no es valido para la composición. \nEl tipo de recurso {2} no es un componente válido para los recursos del tipo {3}";

        /// <summary>
        /// Decimal settings read through DecInfo by the exploded accumulators. Each CalculaTotales
        /// call replaces it with the settings carried by its RecalculoInfo, and the replacement
        /// stays cached for later reads.
        /// </summary>
        private CalculosDecimalesInfo calculoDecimalesInfo;
        /// <summary>
        /// The resource whose analysis this matrix holds. Composition validation, the pre and post
        /// calculation hooks and the CostoHorario adjustments all read it.
        /// </summary>
        private Recurso recursoPadre;
        /// <summary>
        /// List position is the row. ReasignaIndiceDeComponentes copies each position into the
        /// component's Indice. The protected constructor builds the list once and nothing replaces
        /// it.
        /// </summary>
        private readonly IList<RecursoComponente> matriz;
        /// <summary>
        /// Filled once by CargarTotales, mapping a resource type to the descriptor of its
        /// national-currency total property.
        /// </summary>
        private Dictionary<TipoDeRecurso, PropertyDescriptor> totalesEnMn;
        /// <summary>
        /// Filled once by CargarTotales, mapping a resource type to the descriptor of its
        /// foreign-currency total property.
        /// </summary>
        private Dictionary<TipoDeRecurso, PropertyDescriptor> totalesEnMe;
        /// <summary>
        /// Filled once by CargarTotales, mapping a resource type to the descriptor of its plain
        /// total property.
        /// </summary>
        private Dictionary<TipoDeRecurso, PropertyDescriptor> totales;

        #region Constructores

        /// <summary>
        /// Chains to the protected constructor first, so the list, the defaults and the descriptor
        /// maps already exist when the parent is checked. A null parent throws
        /// ArgumentNullException.
        /// </summary>
        public MatrizDeRecursos(Recurso unRecurso) : this()
        {
            this.recursoPadre = unRecurso;

            if (this.recursoPadre == null)
            {
                throw new ArgumentNullException(InsumoPadreNulo);
            }
        }

        /// <summary>
        /// Starts an empty matrix with Rendimiento 1 and Preliminar reliability, then builds the
        /// descriptor maps. Being protected, it is the only way to get a matrix without going
        /// through the parent null check, and only derived types can call it.
        /// </summary>
        protected MatrizDeRecursos()
        {
            this.matriz = new List<RecursoComponente>();
            this.Rendimiento = 1.0m;
            this.Confiabilidad = Confiabilidad.Preliminar;
            // CargarTotales finds the TotalDe* properties by name on the runtime type. Renaming
            // any of them makes every construction fail with KeyNotFoundException.
            this.CargarTotales();
        }

        #endregion

        #region Propiedades

        /// <summary>
        /// Projects each component to its resource, in row order, into a new list on every read, so
        /// adding to or removing from the returned list leaves the matrix unchanged. A component
        /// without a resource gives a null entry.
        /// </summary>
        [Reportable(false)]
        public virtual List<Recurso> Componentes
        {
            get
            {
                if (this.matriz == null)
                {
                    return null;
                }
                return this.matriz.Select(recursoComponente => recursoComponente.Recurso).ToList();
            }
        }

        [Reportable(false)]
        public virtual int Oid { get; set; }

        /// <summary>
        /// The setter rejects null with ArgumentNullException. Changing the parent has no effect on
        /// the components already in the list.
        /// </summary>
        [Reportable(false)]
        public virtual Recurso RecursoPadre
        {
            get
            {
                return this.recursoPadre;
            }

            set
            {
                this.recursoPadre = value;

                if (this.recursoPadre == null)
                {
                    throw new ArgumentNullException(InsumoPadreNulo);
                }
            }
        }

        /// <summary>
        /// After any insert or removal made through this class, this equals the highest component
        /// Indice plus one.
        /// </summary>
        [Reportable(false)]
        public virtual int Count
        {
            get
            {
                return this.matriz.Count;
            }
        }

        /// <summary>
        /// ReiniciarTotales zeroes Total, TotalMoneda1 and TotalMoneda2 together with the per-type
        /// totals at the start of every CalculaTotales.
        /// </summary>
        [Reportable(false)]
        public virtual decimal Total { get; set; }

        [Reportable(false)]
        public virtual decimal TotalMoneda1 { get; set; }

        [Reportable(false)]
        public virtual decimal TotalMoneda2 { get; set; }

        /// <summary>
        /// Each per-type total comes in three columns, filled by AcumularTotalesComponente: the
        /// plain one sums each component's Total, Mn sums TotalMonedaNacional and Me sums
        /// TotalMonedaExtranjera.
        /// </summary>
        [Reportable(false)]
        public virtual decimal TotalDeMaterial { get; set; }

        [Reportable(false)]
        public virtual decimal TotalDeMaterialMn { get; set; }

        [Reportable(false)]
        public virtual decimal TotalDeMaterialMe { get; set; }

        [Reportable(false)]
        public virtual decimal TotalDeManoDeObra { get; set; }

        [Reportable(false)]
        public virtual decimal TotalDeManoDeObraMn { get; set; }

        [Reportable(false)]
        public virtual decimal TotalDeManoDeObraMe { get; set; }

        /// <summary>
        /// Both labor quantities are zeroed by ReiniciarTotales at the start of every
        /// recalculation.
        /// </summary>
        [Reportable(false)]
        public virtual decimal CantidadUnitManoDeObraJor { get; set; }

        [Reportable(false)]
        public virtual decimal CantidadUnitManoDeObraHh { get; set; }

        [Reportable(false)]
        public virtual decimal TotalDeHerramienta { get; set; }

        [Reportable(false)]
        public virtual decimal TotalDeHerramientaMn { get; set; }

        [Reportable(false)]
        public virtual decimal TotalDeHerramientaMe { get; set; }

        /// <summary>
        /// The equipment totals sum components of both Equipo and EquipoCostoHorario type, since
        /// AcumularTotalesComponente handles the two in one case.
        /// </summary>
        [Reportable(false)]
        public virtual decimal TotalDeEquipo { get; set; }

        [Reportable(false)]
        public virtual decimal TotalDeEquipoMn { get; set; }

        [Reportable(false)]
        public virtual decimal TotalDeEquipoMe { get; set; }

        [Reportable(false)]
        public virtual decimal TotalDeAuxiliares { get; set; }

        [Reportable(false)]
        public virtual decimal TotalDeAuxiliaresMn { get; set; }

        [Reportable(false)]
        public virtual decimal TotalDeAuxiliaresMe { get; set; }

        [Reportable(false)]
        public virtual decimal TotalDeConceptos { get; set; }

        [Reportable(false)]
        public virtual decimal TotalDeConceptosMn { get; set; }

        [Reportable(false)]
        public virtual decimal TotalDeConceptosMe { get; set; }

        [Reportable(false)]
        public virtual decimal TotalDeContratos { get; set; }

        [Reportable(false)]
        public virtual decimal TotalDeContratosMn { get; set; }

        [Reportable(false)]
        public virtual decimal TotalDeContratosMe { get; set; }

        [Reportable(false)]
        public virtual decimal TotalDeFletes { get; set; }

        [Reportable(false)]
        public virtual decimal TotalDeFletesMn { get; set; }

        [Reportable(false)]
        public virtual decimal TotalDeFletesMe { get; set; }

        /// <summary>
        /// Starts at 1 and can be changed from outside only through EstablecerRendimiento, which
        /// rejects values of zero or below and then recalculates.
        /// </summary>
        [Reportable(false)]
        public virtual decimal Rendimiento { get; protected set; }

        // informacion de desglose de totales
        public virtual decimal MaterialExplotado { get; set; }

        /// <summary>
        /// These breakdowns are rebuilt, like MaterialExplotado, by the Acumular*Explotado methods.
        /// A Simple resource of the matching type adds its own unit cost times quantity. A
        /// non-Simple one adds its child matrix's figure of the same name, so the sums reach
        /// through every nesting level.
        /// </summary>
        public virtual decimal MaterialExplotadoMn { get; set; }

        public virtual decimal MaterialExplotadoMe { get; set; }

        public virtual decimal ManoDeObraExplotado { get; set; }

        public virtual decimal ManoDeObraExplotadoMn { get; set; }

        public virtual decimal ManoDeObraExplotadoMe { get; set; }

        /// <summary>
        /// Three labor salary breakdowns, read from RecursoManoDeObra for Simple labor and from
        /// child matrices otherwise. They are accumulated only for the types and compositions that
        /// AcumularTotalesComponente selects.
        /// </summary>
        public virtual decimal ManoDeObraSalarioBase { get; set; }

        public virtual decimal ManoDeObraSalarioBaseCotizacion { get; set; }

        public virtual decimal ManoDeObraSalarioGravable { get; set; }

        public virtual decimal HerramientaExplotado { get; set; }

        public virtual decimal HerramientaExplotadoMn { get; set; }

        public virtual decimal HerramientaExplotadoMe { get; set; }

        public virtual decimal EquipoExplotado { get; set; }

        public virtual decimal EquipoExplotadoMn { get; set; }

        public virtual decimal EquipoExplotadoMe { get; set; }

        public virtual decimal AuxiliarExplotado { get; set; }

        public virtual decimal AuxiliarExplotadoMn { get; set; }

        public virtual decimal AuxiliarExplotadoMe { get; set; }

        public virtual decimal ContratoExplotado { get; set; }

        public virtual decimal ContratoExplotadoMn { get; set; }

        public virtual decimal ContratoExplotadoMe { get; set; }

        public virtual decimal FleteExplotado { get; set; }

        public virtual decimal FleteExplotadoMn { get; set; }

        public virtual decimal FleteExplotadoMe { get; set; }

        /// <summary>
        /// Defaults to Preliminar. Nothing in this class changes it after construction.
        /// </summary>
        [Reportable(false)]
        public virtual Confiabilidad Confiabilidad { get; set; }

        /// <summary>
        /// Lazily falls back to DecimalesInfoSingleton when no CalculaTotales run has supplied
        /// settings yet. Once cached, the value is kept until the next CalculaTotales overwrites
        /// it.
        /// </summary>
        private CalculosDecimalesInfo DecInfo
        {
            get
            {
                return this.calculoDecimalesInfo ?? (this.calculoDecimalesInfo = DecimalesInfoSingleton.GetDecInfo(string.Empty));
            }
        }

        #endregion

        #region Indizador

        /// <summary>
        /// Positional read of the live list. An index outside 0 to Count-1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        [Reportable(false)]
        public virtual RecursoComponente this[int indice]
        {
            get
            {
                return this.matriz[indice];
            }
        }

        #endregion

        /// <summary>
        /// Lets callers read a total knowing only its TipoDeRecurso, by calling GetValue on the
        /// returned descriptor with this matrix. EquipoCostoHorario and ManoDeObraPorcentaje have
        /// no key, so looking them up with the indexer throws KeyNotFoundException.
        /// </summary>
        [Reportable(false)]
        public virtual Dictionary<TipoDeRecurso, PropertyDescriptor> Totales
        {
            get
            {
                return this.totales;
            }
        }

        /// <summary>
        /// Same keys as Totales, each pointing at the national-currency total property.
        /// </summary>
        [Reportable(false)]
        public virtual Dictionary<TipoDeRecurso, PropertyDescriptor> TotalesEnMn
        {
            get
            {
                return this.totalesEnMn;
            }
        }

        /// <summary>
        /// Same keys as Totales, each pointing at the foreign-currency total property.
        /// </summary>
        [Reportable(false)]
        public virtual Dictionary<TipoDeRecurso, PropertyDescriptor> TotalesEnMe
        {
            get
            {
                return this.totalesEnMe;
            }
        }

        #region Metodos

        /// <summary>
        /// Método que inserta un componente en la matriz. Primero verifica si el recurso existe.
        /// </summary>
        /// <param name="recurso">Recurso comprado al catálogo.</param>
        /// <param name="renglon">Renglón en la matriz del análisis.</param>
        /// <returns>El componente que ha sido añadido exitosamente, nulo si el mismo ya existe.</returns>
        public virtual RecursoComponente InsertarComponenteSinDuplicar(Recurso recurso, int renglon)
        {
            if (recurso == null)
            {
                throw new ArgumentNullException("recurso");
            }

            // primero verificamos si el recurso no existe..
            if (this.matriz.Count > 0)
            {
                // Keys are compared ignoring case in the current culture, so a key differing only
                // in letter case counts as already present. ObtieneComponente(string) and
                // BuscaComponenteAProfundidad compare exactly instead.
                if (this.matriz.FirstOrDefault(componente => string.Equals(componente.Recurso.Clave, recurso.Clave, StringComparison.CurrentCultureIgnoreCase)) != null)
                {
                    // el recurso ya se encuentra en el análisis.. no podemos continuar.
                    return null;
                }
            }

            // si el recurso no existe procedmos a insertar el recurso..
            return this.InsertarComponente(recurso, renglon);
        }

        /// <summary>
        /// Inserta y retorna el recurso de la matriz pero si este ya existe, entonces solo retorna el recurso sin insertar.
        /// </summary>
        /// <param name="recurso">Recurso a insertar en la matriz</param>
        /// <param name="renglon">Renglón de la matriz en el que se siturá</param>
        /// <returns>El recurso que fue insertado o el que ya existía.</returns>
        public virtual RecursoComponente InsertarComponenteEnCasoDeNoExistir(Recurso recurso, int renglon)
        {
            if (recurso == null)
            {
                throw new ArgumentNullException("recurso");
            }

            // primero verificamos si el recurso no existe..
            if (this.matriz.Count > 0)
            {
                // Same case-insensitive key match as InsertarComponenteSinDuplicar, except the
                // existing component is returned instead of null. A caller that needs to know
                // whether an insert happened can compare Count before and after.
                RecursoComponente recursoComponente = this.matriz.FirstOrDefault(
                    componente => string.Equals(componente.Recurso.Clave, recurso.Clave, StringComparison.CurrentCultureIgnoreCase));

                // el recurso ya se encuentra en el análisis.. no podemos continuar.
                if (recursoComponente != null)
                {
                    return recursoComponente;
                }
            }

            // si el recurso no existe procedmos a insertar el recurso..
            return this.InsertarComponente(recurso, renglon);
        }

        /// <summary>
        /// Adds the resource with no duplicate check, one row after renglon. With three components,
        /// renglon 0 places the new one at index 1 between the first and second, renglon 2 or more
        /// appends at the end, and renglon -1 puts it first. Validation failures throw before the
        /// list is touched.
        /// </summary>
        public virtual RecursoComponente InsertarComponente(Recurso unRecurso, int renglon)
        {
            if (unRecurso == null)
            {
                throw new ArgumentNullException(InsumoNulo);
            }

            // creamos una nuevo recurso componente
            RecursoComponente recursoComponente = this.CrearNuevoComponente(unRecurso);

            // verificamos si el recurso que se esta intentando agregar es válido para la composición del recurso padre
            if (!MatrizDeRecursoTipoComponenteSpecification.EsSatisfechoPor(this.recursoPadre, recursoComponente))
            {
                // The component object already exists at this point, but the list hasn't been
                // modified yet, so a rejected resource leaves the rows unchanged.
                throw new MatrizComponenteInvalidoException(string.Format(ComposicionNoPermitida, this.recursoPadre.Clave, unRecurso.Clave, unRecurso.Tipo, this.recursoPadre.Tipo));
            }

            // Only ManoDeObra, Equipo or EquipoCostoHorario resources whose unit is of Tiempo type
            // can be flagged as defining activity yield. The flag is set only when no component
            // holds it yet, so the first qualifying insert keeps it and later ones stay unflagged.
            if (recursoComponente.Recurso.Unidad != null)
            {
                if (recursoComponente.Recurso.Tipo == TipoDeRecurso.ManoDeObra || recursoComponente.Recurso.Tipo == TipoDeRecurso.Equipo || recursoComponente.Recurso.Tipo == TipoDeRecurso.EquipoCostoHorario)
                {
                    if (recursoComponente.Recurso.Unidad.Tipo == TipoUnidadMedida.Tiempo && this.ObtieneComponenteDefineRendimientoActividad() == null)
                    {
                        recursoComponente.DefineRendimientoActividad = true;
                    }
                }
            }

            // insertamos el recurso a la matriz
            this.AgregarEnMatriz(recursoComponente, renglon + 1);

            // regresamos la referecia al recurso componente insertado
            return recursoComponente;
        }

        // Obtiene el indice de una referencia de componente especifico..
        public virtual int IndexOf(RecursoComponente componente)
        {
            // Finds the component by reference and returns -1 when it isn't in this matrix. After
            // inserts and removals made through this class it matches the component's Indice.
            return this.matriz.IndexOf(componente);
        }

        // calcula los totales basandose en los componentes..
        public virtual void CalculaTotales(RecalculoInfo recalculoInfo, bool recalcularHijos)
        {
            // The decimal settings for this run are cached here, so the DecInfo reads inside the
            // accumulators use the same precision as the components.
            this.calculoDecimalesInfo = recalculoInfo.DecimalesInfo;

            // Every Acumular* method adds with +=, so without this reset each recalculation would
            // stack the new figures onto the previous ones.
            this.ReiniciarTotales();

            // The parent's pre-hook runs before any component is computed or accumulated.
            this.RecursoPadre.RecalculaAntesDeCalcularMatriz(recalculoInfo);

            // primero realizamos el calculo de todos aquellos recursos que no son porcentajes
            foreach (
                RecursoComponente componente in
                    this.matriz.Where(c => !c.EsComponentePorcentaje))
            {
                // Non-percentage components are computed and accumulated in this first pass. By
                // the time percentage components compute in the second pass, every other component
                // has been refreshed and added into the matrix totals.
                componente.CalculaTotales(recalculoInfo, recalcularHijos);

                // si el componente tiene recurso, entonces acumulamos...
                if (componente.Recurso != null)
                {
                    // A component with no resource is still computed, but adds nothing, because
                    // every accumulator reads componente.Recurso.
                    this.AcumularTotalesComponente(componente);
                }
            }

            // posteriormente realizamos el calculo de los recursos que vienen siendo unicamente porcentajes
            foreach (
                RecursoComponente componente in
                    this.matriz.Where(c => c.EsComponentePorcentaje))
            {
                // Percentage components are computed and accumulated only after the first pass has
                // finished.
                componente.CalculaTotales(recalculoInfo, recalcularHijos);

                // si el componente tiene recurso, entonces acumulamos...
                if (componente.Recurso != null)
                {
                    this.AcumularTotalesComponente(componente);
                }
            }

            // The parent's post-hook runs once every component, of both kinds, has been
            // accumulated.
            this.RecursoPadre.RecalculaDespuesDeCalcularMatriz(recalculoInfo);
        }

        /// <summary>
        /// Sums one type's component totals in RecalculoInfo's base currency, then, for a
        /// CostoHorario parent, applies the hourly adjustment. ManoDeObraPorcentaje returns 0. The
        /// three CalculaTotal*PorTipoDeRecurso methods differ only in which RecalculoInfo currency
        /// they pass on.
        /// </summary>
        public virtual decimal CalculaTotalPorTipoDeRecurso(TipoDeRecurso tipoDeComponente, TipoDeRecurso tipoDeRecurso, bool paraCalculoDePorcentajes, RecalculoInfo recalculoInfo)
        {
            if (tipoDeRecurso == TipoDeRecurso.ManoDeObraPorcentaje)
            {
                return 0m;
            }

            decimal totalCalculado = 0.0m;

            totalCalculado += this.CalcularTotalPorTipoyMoneda(tipoDeRecurso, recalculoInfo.MonedaBase, paraCalculoDePorcentajes);
            if (this.recursoPadre is CostoHorario)
            {
                this.AcumulaTotalPorTipoyMonedaEnCostoHorario(tipoDeComponente, tipoDeRecurso, paraCalculoDePorcentajes, recalculoInfo.MonedaBase.Indice, ref totalCalculado, recalculoInfo.DecimalesInfo.Costos);
            }

            return totalCalculado;
        }

        /// <summary>
        /// National-currency counterpart of CalculaTotalPorTipoDeRecurso, with the same zero result
        /// for ManoDeObraPorcentaje.
        /// </summary>
        public virtual decimal CalculaTotalMnPorTipoDeRecurso(TipoDeRecurso tipoDeComponente, TipoDeRecurso tipoDeRecurso, bool paraCalculoDePorcentajes, RecalculoInfo recalculoInfo)
        {
            if (tipoDeRecurso == TipoDeRecurso.ManoDeObraPorcentaje)
            {
                return 0m;
            }

            decimal totalCalculado = 0.0m;

            totalCalculado += this.CalcularTotalPorTipoyMoneda(tipoDeRecurso, recalculoInfo.MonedaNacional, paraCalculoDePorcentajes);
            if (this.recursoPadre is CostoHorario)
            {
                // The hourly-cost adjustment is chosen by the national currency's index.
                this.AcumulaTotalPorTipoyMonedaEnCostoHorario(tipoDeComponente, tipoDeRecurso, paraCalculoDePorcentajes, recalculoInfo.MonedaNacional.Indice, ref totalCalculado, recalculoInfo.DecimalesInfo.Costos);
            }

            return totalCalculado;
        }

        /// <summary>
        /// Foreign-currency counterpart of CalculaTotalPorTipoDeRecurso. The CostoHorario
        /// adjustment is picked by the foreign currency's index.
        /// </summary>
        public virtual decimal CalculaTotalMePorTipoDeRecurso(TipoDeRecurso tipoDeComponente, TipoDeRecurso tipoDeRecurso, bool paraCalculoDePorcentajes, RecalculoInfo recalculoInfo)
        {
            if (tipoDeRecurso == TipoDeRecurso.ManoDeObraPorcentaje)
            {
                return 0m;
            }

            decimal totalCalculado = 0.0m;

            totalCalculado += this.CalcularTotalPorTipoyMoneda(tipoDeRecurso, recalculoInfo.MonedaExtranjera, paraCalculoDePorcentajes);
            if (this.recursoPadre is CostoHorario)
            {
                this.AcumulaTotalPorTipoyMonedaEnCostoHorario(tipoDeComponente, tipoDeRecurso, paraCalculoDePorcentajes, recalculoInfo.MonedaExtranjera.Indice, ref totalCalculado, recalculoInfo.DecimalesInfo.Costos);
            }

            return totalCalculado;
        }

        /// <summary>
        /// Sums the chosen column of the given type's components. Percentage resources are skipped,
        /// and so are components flagged ExcluirDelCalculoDePorcentajes when the sum is a base for
        /// percentages.
        /// </summary>
        private decimal CalcularTotalPorTipoyMoneda(TipoDeRecurso tipoDeRecurso, Moneda moneda, bool esCalculoDePorcentajes)
        {
            if (tipoDeRecurso == TipoDeRecurso.ManoDeObraPorcentaje)
            {
                return 0m;
            }

            decimal totalCalculado = 0.0m;

            // obtenemos los componentes del tipo que nos estan solicitando.. incluyendo equipos de costo horario
            IList<RecursoComponente> componentes = new List<RecursoComponente>();
            // Asking for either equipment type gathers components of both Equipo and
            // EquipoCostoHorario, matching how AcumularTotalesComponente groups them.
            if (tipoDeRecurso == TipoDeRecurso.Equipo || tipoDeRecurso == TipoDeRecurso.EquipoCostoHorario)
            {
                componentes = this.ObtieneComponentesPorEquipo();
            }
            else
            {
                componentes = this.ObtieneComponentesPorTipoDeRecurso(tipoDeRecurso);
            }

            foreach (RecursoComponente componente in componentes)
            {
                // Percentage resources never count toward a type's sum here, whatever
                // esCalculoDePorcentajes is.
                if (componente.Recurso != null && !componente.Recurso.EsPorcentaje)
                {
                    if (!(esCalculoDePorcentajes && componente.ExcluirDelCalculoDePorcentajes))
                    {
                        // dependiendo de la moneda M1,M2,MP acumulamos el total necesario..
                        switch (moneda.Indice)
                        {
                            // Index 1 reads the national column, index 2 the foreign column, and
                            // any other index the plain Total. For example, Material components
                            // with national totals 100 and 50, where the 50 one is flagged
                            // ExcluirDelCalculoDePorcentajes, sum to 150 for a normal call and 100
                            // when esCalculoDePorcentajes is true.
                            case 1:
                                totalCalculado += componente.TotalMonedaNacional;
                                break;
                            case 2:
                                totalCalculado += componente.TotalMonedaExtranjera;
                                break;
                            default:
                                totalCalculado += componente.Total;
                                break;
                        }
                    }
                }
            }

            return totalCalculado;
        }

        /// <summary>
        /// Callers only reach this with a CostoHorario parent, so the cast result is used without a
        /// null check. The running sum is adjusted in place through ref.
        /// </summary>
        private void AcumulaTotalPorTipoyMonedaEnCostoHorario(TipoDeRecurso tipoDeComponente, TipoDeRecurso tipoDeRecurso, bool esCalculoDePorcentajes, int monedaIndice, ref decimal costoCalculado, int decimales)
        {
            CostoHorario costoHorario = this.recursoPadre as CostoHorario;

            // Labor sums become a per-hour figure, divided by HorasPorTurno after Precision(2),
            // unless the requesting component type is labor itself. For example, 800 with 8 hours
            // per shift gives 100 before Precision(decimales). Zero hours gives 0 instead of a
            // division error.
            if (tipoDeRecurso == TipoDeRecurso.ManoDeObra && tipoDeComponente != TipoDeRecurso.ManoDeObra)
            {
                decimal divisorHoras = costoHorario.HorasPorTurno.Precision(2);
                costoCalculado = divisorHoras == 0 ? 0 : (costoCalculado / divisorHoras).Precision(decimales);
            }
            else if (tipoDeRecurso == TipoDeRecurso.Material)
            {
                // Material sums also get the parent's fixed consumptions added, in the column
                // picked by the same index rule as CalcularTotalPorTipoyMoneda. Other types leave
                // the sum as it is.
                switch (monedaIndice)
                {
                    case 1:
                        costoCalculado += costoHorario.TotalDeConsumosFijosMn;
                        break;
                    case 2:
                        costoCalculado += costoHorario.TotalDeConsumosFijosMe;
                        break;
                    default:
                        costoCalculado += costoHorario.TotalDeConsumosFijos;
                        break;
                }
            }
        }

        /// <summary>
        /// Does nothing in this class. Being virtual, derived matrices can override it.
        /// </summary>
        public virtual void InicializaMatriz()
        {
        }

        /// <summary>
        /// Removes the first occurrence by reference. A component not in the list changes nothing,
        /// yet the indices are renumbered either way. Totals keep their values until the next
        /// CalculaTotales.
        /// </summary>
        public virtual void RemueveComponente(RecursoComponente componente)
        {
            this.matriz.Remove(componente);

            this.ReasignaIndiceDeComponentes();
        }

        /// <summary>
        /// The matches are snapshotted with ToList before removing, so the loop doesn't enumerate
        /// the list it is changing. The removed components come back in their former row order, and
        /// the result is empty when no resource Oid matches.
        /// </summary>
        public virtual IList<RecursoComponente> RemueveComponentesPorRecursoOid(int recursoOid)
        {
            List<RecursoComponente> componentesARemover = this.matriz.Where(c => c.Recurso.Oid == recursoOid).ToList();

            foreach (RecursoComponente componente in componentesARemover)
            {
                this.RemueveComponente(componente);
            }

            return componentesARemover;
        }

        /// <summary>
        /// An index outside 0 to Count-1 throws ArgumentOutOfRangeException from RemoveAt, before
        /// any renumbering.
        /// </summary>
        public virtual void RemueveComponente(int indice)
        {
            this.matriz.RemoveAt(indice);

            this.ReasignaIndiceDeComponentes();
        }

        /// <summary>
        /// Empties the list. No renumbering is needed with nothing left, and totals keep their old
        /// values until recalculated.
        /// </summary>
        public virtual void RemueveComponentesTodos()
        {
            this.matriz.Clear();
        }

        #region METODOS PARA LA OBTENCION DE LOS COMPONENTES DE LA MATRIZ.

        /// <summary>
        /// Returns the live list, not a copy. Inserting into or removing from the matrix while a
        /// foreach over this result is running makes List's enumerator throw
        /// InvalidOperationException.
        /// </summary>
        public virtual IEnumerable<RecursoComponente> ObtieneComponentes()
        {
            return this.matriz;
        }

        /// <summary>
        /// Matches the type exactly, so Equipo leaves out EquipoCostoHorario;
        /// ObtieneComponentesPorEquipo returns both. The result is always a new list, empty when
        /// nothing matches.
        /// </summary>
        public virtual IList<RecursoComponente> ObtieneComponentesPorTipoDeRecurso(TipoDeRecurso tipoDeRecurso)
        {
            IList<RecursoComponente> componentes = new List<RecursoComponente>();
            if (this.matriz != null)
            {
                componentes = this.matriz.Where(componente => componente.Recurso != null && componente.Recurso.Tipo == tipoDeRecurso).ToList();
            }

            return componentes;
        }

        /// <summary>
        /// Returns a new list of all Equipo and EquipoCostoHorario components that have a resource,
        /// in row order.
        /// </summary>
        public virtual IList<RecursoComponente> ObtieneComponentesPorEquipo()
        {
            return this.matriz.Where(componente => componente.Recurso != null && (componente.Recurso.Tipo == TipoDeRecurso.Equipo || componente.Recurso.Tipo == TipoDeRecurso.EquipoCostoHorario)).ToList();
        }

        /// <summary>
        /// Returns the resources, not the components, of the given type, in row order and skipping
        /// components with no resource.
        /// </summary>
        public virtual List<Recurso> ObtieneListaDeRecursosPorTipoDeRecurso(TipoDeRecurso tipoDeRecurso)
        {
            return
            (from componente in this.matriz
             where componente.Recurso != null && componente.Recurso.Tipo == tipoDeRecurso
             select componente.Recurso).ToList();
        }

        /// <summary>
        /// Returns a copy, so changing the returned list leaves the matrix rows and their indices
        /// as they were.
        /// </summary>
        public virtual List<RecursoComponente> ObtenerComponentes()
        {
            return this.matriz.ToList();
        }

        /// <summary>
        /// Returns the live list. Adding or removing through it skips ReasignaIndiceDeComponentes,
        /// leaving Indice values out of step with positions.
        /// </summary>
        public virtual IList<RecursoComponente> ObtenerComponentesIList()
        {
            return this.matriz;
        }

        #endregion

        #region METODOS PARA BUSCAR COMPONENTES

        /// <summary>
        /// Matches the component's own Oid, not its resource's, and returns the first match in row
        /// order or null.
        /// </summary>
        public virtual RecursoComponente ObtieneComponente(int oid)
        {
            return this.matriz.FirstOrDefault(componente => componente.Oid == oid);
        }

        /// <summary>
        /// Because renumbering sets each Indice to its position, this returns the row at indice
        /// when 0 &lt;= indice &lt; Count, the first row for a negative value, and null past the
        /// end. This holds only while indices are in step with positions.
        /// </summary>
        public virtual RecursoComponente ObtieneComponenteDeIndiceMayorOIgual(int indice)
        {
            return this.matriz.FirstOrDefault(componente => componente.Indice >= indice);
        }

        /// <summary>
        /// Obtiene el primer componente inmediato que aparezca con la claveRecurso dentro de la matriz.
        /// </summary>
        /// <param name="claveRecurso">Clave del recurso componente que se quiere obtener.</param>
        /// <returns>Referencia a un RecursoComponente o nulo si no se encuentra.</returns>
        public virtual RecursoComponente ObtieneComponente(string claveRecurso)
        {
            // Compares the key exactly and case-sensitively, and skips components with no
            // resource. Returns the first match in row order or null.
            return this.matriz.FirstOrDefault(componente => componente.Recurso != null && componente.Recurso.Clave == claveRecurso);
        }

        /// <summary>
        /// Busca el RecursoComponente a profundidad de los componentes hijos..
        /// </summary>
        /// <param name="claveRecurso">Clave del recurso que se quiere obtener.</param>
        /// <returns>Referencia al recurso componente que se busca.</returns>
        public virtual RecursoComponente BuscaComponenteAProfundidad(string claveRecurso)
        {
            // Depth-first, checking each component's own key before descending into its matrix,
            // and only when its composition is Compuesto. For example, with rows A (Compuesto,
            // containing X) and X, searching X's key returns the X nested inside A, not the
            // top-level one.
            foreach (RecursoComponente componente in this.matriz)
            {
                if (componente.Recurso != null)
                {
                    if (componente.Recurso.Clave == claveRecurso)
                    {
                        return componente;
                    }

                    Recurso recursoComponente = componente.Recurso;

                    if (recursoComponente != null && recursoComponente.Composicion == ComposicionDeRecurso.Compuesto)
                    {
                        RecursoComponente buscarEnMatriz = recursoComponente.Matriz.BuscaComponenteAProfundidad(claveRecurso);

                        if (buscarEnMatriz != null)
                        {
                            return buscarEnMatriz;
                        }
                    }
                }
            }

            return null;
        }
        #endregion

        #region Metodos de la Matriz que Definen el Rendimiento.

        /// <summary>
        /// Returns the first flagged component in row order, or null. InsertarComponente uses the
        /// null case to decide whether a new time-measured component should take the flag.
        /// </summary>
        public virtual RecursoComponente ObtieneComponenteDefineRendimientoActividad()
        {
            return this.matriz.FirstOrDefault(componente => componente.DefineRendimientoActividad);
        }

        /// <summary>
        /// Collects every flagged component in row order. More than one can hold the flag, because
        /// the flag is settable on the component and this class clears it only through
        /// AplicaDefineRendimiento.
        /// </summary>
        public virtual List<RecursoComponente> ObtieneComponentesQueDefinenRendimiento()
        {
            List<RecursoComponente> componentesDefinenRendimiento = new List<RecursoComponente>();

            foreach (RecursoComponente componente in this.matriz)
            {
                if (componente.DefineRendimientoActividad)
                {
                    componentesDefinenRendimiento.Add(componente);
                }
            }

            return componentesDefinenRendimiento;
        }
        #endregion

        /// <summary>
        /// Returns a new list of every component's resource in row order, with null entries for
        /// components without one.
        /// </summary>
        public virtual List<Recurso> ObtieneListaDeRecursos()
        {
            List<Recurso> listaRecursos = new List<Recurso>();
            this.matriz.ToList().ForEach(recursoComponente =>
            {
                listaRecursos.Add(recursoComponente.Recurso);
            });

            return listaRecursos;
        }

        /// <summary>
        /// A value of zero or less throws before Rendimiento is assigned, so a failed call leaves
        /// the old value and the totals untouched. The recalculation passes recalcularHijos as
        /// false.
        /// </summary>
        public virtual void EstablecerRendimiento(decimal rendimiento, RecalculoInfo recalculoInfo)
        {
            if (rendimiento <= 0)
            {
                throw new ArgumentOutOfRangeException("rendimiento", "El rendimiento no puede ser menor o igual a cero");
            }

            this.Rendimiento = rendimiento;
            this.CalculaTotales(recalculoInfo, false);
        }

        #endregion

        /// <summary>
        /// Clears the flag on every component whose Oid differs from Id, but never sets it on the
        /// matching component, which keeps whatever flag it had. An Id that matches nothing clears
        /// the flag on all components.
        /// </summary>
        public virtual void AplicaDefineRendimiento(int Id)
        {
            foreach (RecursoComponente componente in this.matriz)
            {
                if (componente.Oid != Id)
                {
                    componente.DefineRendimientoActividad = false;
                }
            }
        }

        /// <summary>
        /// A renglon at or beyond the count appends. Otherwise the component is
        /// inserted at renglon and later components shift down. For example, with a count of 3,
        /// renglon 3 appends at index 3 and renglon 1 inserts at index 1.
        /// </summary>
        public virtual void AgregarEnMatriz(RecursoComponente componente, int renglon)
        {
            // insertamos el recurso componente a la matriz
            if (renglon >= this.matriz.Count)
            {
                this.matriz.Add(componente);
            }
            else
            {
                // List.Insert throws ArgumentOutOfRangeException for a negative renglon, before
                // the renumbering step.
                this.matriz.Insert(renglon, componente);
            }

            // reasignamos los valores de indice a todos los componentes
            this.ReasignaIndiceDeComponentes();
        }

        /// <summary>
        /// Rewrites every Indice as 0 to Count-1 in list order. For example, after removing B from
        /// A, B, C, the component C moves from Indice 2 to Indice 1.
        /// </summary>
        protected virtual void ReasignaIndiceDeComponentes()
        {
            int indiceMatriz = 0;

            foreach (RecursoComponente componente in this.matriz)
            {
                componente.Indice = indiceMatriz++;
            }
        }

        /// <summary>
        /// The new component receives this matrix as its owner. A NoElementos of zero is raised to
        /// 1, so a fresh component counts as one element. Being virtual, derived matrices can build
        /// components differently.
        /// </summary>
        protected virtual RecursoComponente CrearNuevoComponente(Recurso unRecurso)
        {
            RecursoComponente recursoComponente = new RecursoComponente(this) { Recurso = unRecurso };

            if (recursoComponente.NoElementos == 0.0m)
            {
                recursoComponente.NoElementos = 1.0m;
            }

            return recursoComponente;
        }

        #region Calculos Totales e Info Desglose

        /// <summary>
        /// Zeroes every total, quantity and breakdown that CalculaTotales accumulates, along with
        /// Total, TotalMoneda1 and TotalMoneda2.
        /// </summary>
        private void ReiniciarTotales()
        {
            this.TotalDeMaterial = this.TotalDeMaterialMn = this.TotalDeMaterialMe = 0.0m;

            this.TotalDeManoDeObra = this.TotalDeManoDeObraMn = this.TotalDeManoDeObraMe = 0.0m;

            this.TotalDeHerramienta = this.TotalDeHerramientaMn = this.TotalDeHerramientaMe = 0.0m;

            this.TotalDeEquipo = this.TotalDeEquipoMn = this.TotalDeEquipoMe = 0.0m;

            this.TotalDeAuxiliares = this.TotalDeAuxiliaresMn = this.TotalDeAuxiliaresMe = 0.0m;

            this.TotalDeConceptos = this.TotalDeConceptosMn = this.TotalDeConceptosMe = 0.0m;

            this.TotalDeContratos = this.TotalDeContratosMn = this.TotalDeContratosMe = 0.0m;

            this.TotalDeFletes = this.TotalDeFletesMn = this.TotalDeFletesMe = 0.0m;

            this.Total = 0.0m;

            this.TotalMoneda1 = this.TotalMoneda2 = 0;

            this.CantidadUnitManoDeObraJor = this.CantidadUnitManoDeObraHh = 0.0m;

            // reseteamos los mapas
            this.MaterialExplotado = this.MaterialExplotadoMn = this.MaterialExplotadoMe = 0.0m;

            this.ManoDeObraExplotado = this.ManoDeObraExplotadoMn = this.ManoDeObraExplotadoMe = 0.0m;
            this.ManoDeObraSalarioBase = this.ManoDeObraSalarioBaseCotizacion = this.ManoDeObraSalarioGravable = 0.0m;

            this.HerramientaExplotado = this.HerramientaExplotadoMn = this.HerramientaExplotadoMe = 0.0m;

            this.EquipoExplotado = this.EquipoExplotadoMn = this.EquipoExplotadoMe = 0.0m;

            this.AuxiliarExplotado = this.AuxiliarExplotadoMn = this.AuxiliarExplotadoMe = 0.0m;

            this.ContratoExplotado = this.ContratoExplotadoMn = this.ContratoExplotadoMe = 0.0m;

            this.FleteExplotado = this.FleteExplotadoMn = this.FleteExplotadoMe = 0.0m;
        }

        /// <summary>
        /// Adds the component's three totals to its type's columns. For selected types it also adds
        /// salary figures. Types without a case here, such as ManoDeObraPorcentaje, add to no
        /// per-type total but still reach the exploded accumulators below.
        /// </summary>
        private void AcumularTotalesComponente(RecursoComponente componente)
        {
            switch (componente.Recurso.Tipo)
            {
                case TipoDeRecurso.Material:
                    this.TotalDeMaterial += componente.Total;
                    this.TotalDeMaterialMn += componente.TotalMonedaNacional;
                    this.TotalDeMaterialMe += componente.TotalMonedaExtranjera;

                    // A Compuesto material, unlike a Simple one, adds all three salary figures,
                    // which the salary accumulators read from its own matrix.
                    if (componente.Recurso.Composicion == ComposicionDeRecurso.Compuesto)
                    {
                        this.AcumularSalarioBase(componente);
                        this.AcumularSalarioBaseCotizacion(componente);
                        this.AcumularSalarioGravable(componente);
                    }

                    break;

                // Labor always adds the three salary figures. Simple labor reads them from
                // RecursoManoDeObra, and percentage labor resources are skipped inside each
                // accumulator.
                case TipoDeRecurso.ManoDeObra:
                    this.TotalDeManoDeObra += componente.Total;
                    this.TotalDeManoDeObraMn += componente.TotalMonedaNacional;
                    this.TotalDeManoDeObraMe += componente.TotalMonedaExtranjera;

                    this.AcumularSalarioBase(componente);
                    this.AcumularSalarioBaseCotizacion(componente);
                    this.AcumularSalarioGravable(componente);

                    break;

                case TipoDeRecurso.Herramienta:
                    this.TotalDeHerramienta += componente.Total;
                    this.TotalDeHerramientaMn += componente.TotalMonedaNacional;
                    this.TotalDeHerramientaMe += componente.TotalMonedaExtranjera;

                    if (componente.Recurso.Composicion == ComposicionDeRecurso.Compuesto)
                    {
                        this.AcumularSalarioBase(componente);
                        this.AcumularSalarioBaseCotizacion(componente);
                        this.AcumularSalarioGravable(componente);
                    }

                    break;

                // Both equipment types share one total. A Compuesto equipment adds only its base
                // salary, not the cotización or gravable figures.
                case TipoDeRecurso.EquipoCostoHorario:
                case TipoDeRecurso.Equipo:
                    this.TotalDeEquipo += componente.Total;
                    this.TotalDeEquipoMn += componente.TotalMonedaNacional;
                    this.TotalDeEquipoMe += componente.TotalMonedaExtranjera;

                    if (componente.Recurso.Composicion == ComposicionDeRecurso.Compuesto)
                    {
                        this.AcumularSalarioBase(componente);
                    }

                    break;

                case TipoDeRecurso.Auxiliar:
                    this.TotalDeAuxiliares += componente.Total;
                    this.TotalDeAuxiliaresMn += componente.TotalMonedaNacional;
                    this.TotalDeAuxiliaresMe += componente.TotalMonedaExtranjera;

                    if (componente.Recurso.Composicion == ComposicionDeRecurso.Compuesto)
                    {
                        this.AcumularSalarioBase(componente);
                        this.AcumularSalarioBaseCotizacion(componente);
                        this.AcumularSalarioGravable(componente);
                    }

                    break;

                case TipoDeRecurso.Concepto:
                    this.TotalDeConceptos += componente.Total;
                    this.TotalDeConceptosMn += componente.TotalMonedaNacional;
                    this.TotalDeConceptosMe += componente.TotalMonedaExtranjera;

                    if (componente.Recurso.Composicion == ComposicionDeRecurso.Compuesto)
                    {
                        this.AcumularSalarioBase(componente);
                        this.AcumularSalarioBaseCotizacion(componente);
                        this.AcumularSalarioGravable(componente);
                    }

                    break;

                case TipoDeRecurso.Contrato:
                    this.TotalDeContratos += componente.Total;
                    this.TotalDeContratosMn += componente.TotalMonedaNacional;
                    this.TotalDeContratosMe += componente.TotalMonedaExtranjera;

                    if (componente.Recurso.Composicion == ComposicionDeRecurso.Compuesto)
                    {
                        this.AcumularSalarioBase(componente);
                        this.AcumularSalarioBaseCotizacion(componente);
                        this.AcumularSalarioGravable(componente);
                    }

                    break;

                case TipoDeRecurso.Flete:
                    this.TotalDeFletes += componente.Total;
                    this.TotalDeFletesMn += componente.TotalMonedaNacional;
                    this.TotalDeFletesMe += componente.TotalMonedaExtranjera;

                    if (componente.Recurso.Composicion == ComposicionDeRecurso.Compuesto)
                    {
                        this.AcumularSalarioBase(componente);
                        this.AcumularSalarioBaseCotizacion(componente);
                        this.AcumularSalarioGravable(componente);
                    }

                    break;
            }

            // Every exploded accumulator runs for each component whatever its type, because a
            // non-Simple component can hold costs of any type inside its matrix. Each accumulator
            // adds 0 when nothing applies.
            this.AcumularMaterialExplotado(componente);
            this.AcumularMaterialExplotadoMn(componente);
            this.AcumularMaterialExplotadoMe(componente);

            this.AcumularManoDeObraExplotado(componente);
            this.AcumularManoDeObraExplotadoMn(componente);
            this.AcumularManoDeObraExplotadoMe(componente);

            this.AcumularHerramientaExplotado(componente);
            this.AcumularHerramientaExplotadoMn(componente);
            this.AcumularHerramientaExplotadoMe(componente);

            this.AcumularEquipoExplotado(componente);
            this.AcumularEquipoExplotadoMn(componente);
            this.AcumularEquipoExplotadoMe(componente);

            this.AcumularAuxiliarExplotado(componente);
            this.AcumularAuxiliarExplotadoMn(componente);
            this.AcumularAuxiliarExplotadoMe(componente);

            this.AcumularContratoExplotado(componente);
            this.AcumularContratoExplotadoMn(componente);
            this.AcumularContratoExplotadoMe(componente);

            this.AcumularFleteExplotado(componente);
            this.AcumularFleteExplotadoMn(componente);
            this.AcumularFleteExplotadoMe(componente);
        }

        /// <summary>
        /// A Simple Material adds its CostoUnitario, a Simple resource of any other type adds 0,
        /// and a non-Simple resource adds its matrix's MaterialExplotado as it currently stands.
        /// The quantity goes through Precision with the matrix-quantity decimals and the product
        /// through Precision with the cost decimals. For example, cost 12.50 and quantity 4 add
        /// 50.00 when those decimals keep both values.
        /// </summary>
        private void AcumularMaterialExplotado(RecursoComponente componente)
        {
            decimal costoNoRedondeado = 0.0m;
            if (componente.Recurso.Composicion == ComposicionDeRecurso.Simple)
            {
                if (componente.Recurso.Tipo == TipoDeRecurso.Material)
                {
                    costoNoRedondeado = componente.Recurso.CostoUnitario;
                }
            }
            else
            {
                costoNoRedondeado = componente.Recurso.Matriz.MaterialExplotado;
            }

            this.MaterialExplotado += (costoNoRedondeado * componente.Cantidad.Precision((int)this.DecInfo.CantidadesEnMatrices)).Precision((int)this.DecInfo.Costos);
        }

        /// <summary>
        /// Same rule as AcumularMaterialExplotado using CostoUnitarioMn or the child matrix's
        /// MaterialExplotadoMn.
        /// </summary>
        private void AcumularMaterialExplotadoMn(RecursoComponente componente)
        {
            decimal costoNoRedondeado = 0.0m;
            if (componente.Recurso.Composicion == ComposicionDeRecurso.Simple)
            {
                if (componente.Recurso.Tipo == TipoDeRecurso.Material)
                {
                    costoNoRedondeado = componente.Recurso.CostoUnitarioMn;
                }
            }
            else
            {
                costoNoRedondeado = componente.Recurso.Matriz.MaterialExplotadoMn;
            }

            this.MaterialExplotadoMn += (costoNoRedondeado * componente.Cantidad.Precision((int)this.DecInfo.CantidadesEnMatrices)).Precision((int)this.DecInfo.Costos);
        }

        /// <summary>
        /// Same rule as AcumularMaterialExplotado using CostoUnitarioMe or the child matrix's
        /// MaterialExplotadoMe.
        /// </summary>
        private void AcumularMaterialExplotadoMe(RecursoComponente componente)
        {
            decimal costoNoRedondeado = 0.0m;
            if (componente.Recurso.Composicion == ComposicionDeRecurso.Simple)
            {
                if (componente.Recurso.Tipo == TipoDeRecurso.Material)
                {
                    costoNoRedondeado = componente.Recurso.CostoUnitarioMe;
                }
            }
            else
            {
                costoNoRedondeado = componente.Recurso.Matriz.MaterialExplotadoMe;
            }

            this.MaterialExplotadoMe += (costoNoRedondeado * componente.Cantidad.Precision((int)this.DecInfo.CantidadesEnMatrices)).Precision((int)this.DecInfo.Costos);
        }

        /// <summary>
        /// Percentage resources add nothing. A Simple resource adds SalarioReal only when it is a
        /// RecursoManoDeObra, otherwise 0, and a non-Simple one adds its matrix's
        /// ManoDeObraExplotado. For example, SalarioReal 400 and quantity 0.125 add 50.
        /// </summary>
        private void AcumularManoDeObraExplotado(RecursoComponente componente)
        {
            if (componente.Recurso.EsPorcentaje)
            {
                return;
            }

            decimal costoNoRedondeado = 0.0m;
            if (componente.Recurso.Composicion == ComposicionDeRecurso.Simple)
            {
                RecursoManoDeObra recursoManoDeObra = componente.Recurso as RecursoManoDeObra;
                if (recursoManoDeObra != null)
                {
                    costoNoRedondeado = recursoManoDeObra.SalarioReal;
                }
            }
            else
            {
                costoNoRedondeado = componente.Recurso.Matriz.ManoDeObraExplotado;
            }

            this.ManoDeObraExplotado += (costoNoRedondeado * componente.Cantidad.Precision((int)this.DecInfo.CantidadesEnMatrices)).Precision((int)this.DecInfo.Costos);
        }

        /// <summary>
        /// Same rule as AcumularManoDeObraExplotado using SalarioRealMonedaNacional or the child
        /// matrix's ManoDeObraExplotadoMn.
        /// </summary>
        private void AcumularManoDeObraExplotadoMn(RecursoComponente componente)
        {
            if (componente.Recurso.EsPorcentaje)
            {
                return;
            }
 
            decimal costoNoRedondeado = 0.0m;
            if (componente.Recurso.Composicion == ComposicionDeRecurso.Simple)
            {
                RecursoManoDeObra recursoManoDeObra = componente.Recurso as RecursoManoDeObra;
                if (recursoManoDeObra != null)
                {
                    costoNoRedondeado = recursoManoDeObra.SalarioRealMonedaNacional;
                }
            }
            else
            {
                costoNoRedondeado = componente.Recurso.Matriz.ManoDeObraExplotadoMn;
            }

            this.ManoDeObraExplotadoMn += (costoNoRedondeado * componente.Cantidad.Precision((int)this.DecInfo.CantidadesEnMatrices)).Precision((int)this.DecInfo.Costos);
        }

        /// <summary>
        /// Same rule as AcumularManoDeObraExplotado using SalarioRealMonedaExtranjera or the child
        /// matrix's ManoDeObraExplotadoMe.
        /// </summary>
        private void AcumularManoDeObraExplotadoMe(RecursoComponente componente)
        {
            if (componente.Recurso.EsPorcentaje)
            {
                return;
            }
            
            decimal costoNoRedondeado = 0.0m;
            if (componente.Recurso.Composicion == ComposicionDeRecurso.Simple)
            {
                RecursoManoDeObra recursoManoDeObra = componente.Recurso as RecursoManoDeObra;
                if (recursoManoDeObra != null)
                {
                    costoNoRedondeado = recursoManoDeObra.SalarioRealMonedaExtranjera;
                }
            }
            else
            {
                costoNoRedondeado = componente.Recurso.Matriz.ManoDeObraExplotadoMe;
            }

            this.ManoDeObraExplotadoMe += (costoNoRedondeado * componente.Cantidad.Precision((int)this.DecInfo.CantidadesEnMatrices)).Precision((int)this.DecInfo.Costos);
        }

        /// <summary>
        /// Runs only for the types and compositions AcumularTotalesComponente selects. A Simple
        /// RecursoManoDeObra adds SalarioBase times quantity, and a non-Simple resource adds its
        /// matrix's ManoDeObraSalarioBase.
        /// </summary>
        private void AcumularSalarioBase(RecursoComponente componente)
        {
            if (componente.Recurso.EsPorcentaje)
            {
                return;
            }

            decimal costoNoRedondeado = 0.0m;
            if (componente.Recurso.Composicion == ComposicionDeRecurso.Simple)
            {
                RecursoManoDeObra recursoManoDeObra = componente.Recurso as RecursoManoDeObra;
                if (recursoManoDeObra != null)
                {
                    costoNoRedondeado = recursoManoDeObra.SalarioBase;
                }
            }
            else
            {
                costoNoRedondeado = componente.Recurso.Matriz.ManoDeObraSalarioBase;
            }

            this.ManoDeObraSalarioBase += (costoNoRedondeado * componente.Cantidad.Precision((int)this.DecInfo.CantidadesEnMatrices)).Precision((int)this.DecInfo.Costos);
        }

        /// <summary>
        /// Same shape as AcumularSalarioBase, reading SalarioBaseCotizacion or the child matrix's
        /// ManoDeObraSalarioBaseCotizacion. It isn't called for equipment components.
        /// </summary>
        private void AcumularSalarioBaseCotizacion(RecursoComponente componente)
        {
            if (componente.Recurso.EsPorcentaje)
            {
                return;
            }

            decimal costoNoRedondeado = 0.0m;
            if (componente.Recurso.Composicion == ComposicionDeRecurso.Simple)
            {
                RecursoManoDeObra recursoManoDeObra = componente.Recurso as RecursoManoDeObra;
                if (recursoManoDeObra != null)
                {
                    costoNoRedondeado = recursoManoDeObra.SalarioBaseCotizacion;
                }
            }
            else
            {
                costoNoRedondeado = componente.Recurso.Matriz.ManoDeObraSalarioBaseCotizacion;
            }

            this.ManoDeObraSalarioBaseCotizacion += (costoNoRedondeado * componente.Cantidad.Precision((int)this.DecInfo.CantidadesEnMatrices)).Precision((int)this.DecInfo.Costos);
        }

        /// <summary>
        /// Same shape as AcumularSalarioBase, reading SalarioGravable or the child matrix's
        /// ManoDeObraSalarioGravable. It isn't called for equipment components.
        /// </summary>
        private void AcumularSalarioGravable(RecursoComponente componente)
        {
            if (componente.Recurso.EsPorcentaje)
            {
                return;
            }

            decimal costoNoRedondeado = 0.0m;
            if (componente.Recurso.Composicion == ComposicionDeRecurso.Simple)
            {
                RecursoManoDeObra recursoManoDeObra = componente.Recurso as RecursoManoDeObra;
                if (recursoManoDeObra != null)
                {
                    costoNoRedondeado = recursoManoDeObra.SalarioGravable;
                }
            }
            else
            {
                costoNoRedondeado = componente.Recurso.Matriz.ManoDeObraSalarioGravable;
            }

            this.ManoDeObraSalarioGravable += (costoNoRedondeado * componente.Cantidad.Precision((int)this.DecInfo.CantidadesEnMatrices)).Precision((int)this.DecInfo.Costos);
        }

        /// <summary>
        /// A Simple Herramienta adds CostoUnitario times quantity, a Simple resource of another
        /// type adds 0, and a non-Simple one adds its matrix's HerramientaExplotado.
        /// </summary>
        private void AcumularHerramientaExplotado(RecursoComponente componente)
        {
            decimal costoNoRedondeado = 0.0m;
            if (componente.Recurso.Composicion == ComposicionDeRecurso.Simple)
            {
                if (componente.Recurso.Tipo == TipoDeRecurso.Herramienta)
                {
                    costoNoRedondeado = componente.Recurso.CostoUnitario;
                }
            }
            else
            {
                costoNoRedondeado = componente.Recurso.Matriz.HerramientaExplotado;
            }

            this.HerramientaExplotado += (costoNoRedondeado * componente.Cantidad.Precision((int)this.DecInfo.CantidadesEnMatrices)).Precision((int)this.DecInfo.Costos);
        }

        /// <summary>
        /// National-currency variant of AcumularHerramientaExplotado, reading CostoUnitarioMn or
        /// HerramientaExplotadoMn.
        /// </summary>
        private void AcumularHerramientaExplotadoMn(RecursoComponente componente)
        {
            decimal costoNoRedondeado = 0.0m;
            if (componente.Recurso.Composicion == ComposicionDeRecurso.Simple)
            {
                if (componente.Recurso.Tipo == TipoDeRecurso.Herramienta)
                {
                    costoNoRedondeado = componente.Recurso.CostoUnitarioMn;
                }
            }
            else
            {
                costoNoRedondeado = componente.Recurso.Matriz.HerramientaExplotadoMn;
            }

            this.HerramientaExplotadoMn += (costoNoRedondeado * componente.Cantidad.Precision((int)this.DecInfo.CantidadesEnMatrices)).Precision((int)this.DecInfo.Costos);
        }

        /// <summary>
        /// Foreign-currency variant of AcumularHerramientaExplotado, reading CostoUnitarioMe or
        /// HerramientaExplotadoMe.
        /// </summary>
        private void AcumularHerramientaExplotadoMe(RecursoComponente componente)
        {
            decimal costoNoRedondeado = 0.0m;
            if (componente.Recurso.Composicion == ComposicionDeRecurso.Simple)
            {
                if (componente.Recurso.Tipo == TipoDeRecurso.Herramienta)
                {
                    costoNoRedondeado = componente.Recurso.CostoUnitarioMe;
                }
            }
            else
            {
                costoNoRedondeado = componente.Recurso.Matriz.HerramientaExplotadoMe;
            }

            this.HerramientaExplotadoMe += (costoNoRedondeado * componente.Cantidad.Precision((int)this.DecInfo.CantidadesEnMatrices)).Precision((int)this.DecInfo.Costos);
        }

        /// <summary>
        /// Only a Simple resource of exactly Equipo type adds its unit cost; a Simple
        /// EquipoCostoHorario adds 0. Non-Simple components of any type add their matrix's
        /// EquipoExplotado.
        /// </summary>
        private void AcumularEquipoExplotado(RecursoComponente componente)
        {
            decimal costoNoRedondeado = 0.0m;
            if (componente.Recurso.Composicion == ComposicionDeRecurso.Simple)
            {
                if (componente.Recurso.Tipo == TipoDeRecurso.Equipo)
                {
                    costoNoRedondeado = componente.Recurso.CostoUnitario;
                }
            }
            else
            {
                costoNoRedondeado = componente.Recurso.Matriz.EquipoExplotado;
            }

            this.EquipoExplotado += (costoNoRedondeado * componente.Cantidad.Precision((int)this.DecInfo.CantidadesEnMatrices)).Precision((int)this.DecInfo.Costos);
        }

        /// <summary>
        /// National-currency variant of AcumularEquipoExplotado, reading CostoUnitarioMn or
        /// EquipoExplotadoMn.
        /// </summary>
        private void AcumularEquipoExplotadoMn(RecursoComponente componente)
        {
            decimal costoNoRedondeado = 0.0m;
            if (componente.Recurso.Composicion == ComposicionDeRecurso.Simple)
            {
                if (componente.Recurso.Tipo == TipoDeRecurso.Equipo)
                {
                    costoNoRedondeado = componente.Recurso.CostoUnitarioMn;
                }
            }
            else
            {
                costoNoRedondeado = componente.Recurso.Matriz.EquipoExplotadoMn;
            }

            this.EquipoExplotadoMn += (costoNoRedondeado * componente.Cantidad.Precision((int)this.DecInfo.CantidadesEnMatrices)).Precision((int)this.DecInfo.Costos);
        }

        /// <summary>
        /// Foreign-currency variant of AcumularEquipoExplotado, reading CostoUnitarioMe or
        /// EquipoExplotadoMe.
        /// </summary>
        private void AcumularEquipoExplotadoMe(RecursoComponente componente)
        {
            decimal costoNoRedondeado = 0.0m;
            if (componente.Recurso.Composicion == ComposicionDeRecurso.Simple)
            {
                if (componente.Recurso.Tipo == TipoDeRecurso.Equipo)
                {
                    costoNoRedondeado = componente.Recurso.CostoUnitarioMe;
                }
            }
            else
            {
                costoNoRedondeado = componente.Recurso.Matriz.EquipoExplotadoMe;
            }

            this.EquipoExplotadoMe += (costoNoRedondeado * componente.Cantidad.Precision((int)this.DecInfo.CantidadesEnMatrices)).Precision((int)this.DecInfo.Costos);
        }

        /// <summary>
        /// A Simple Auxiliar adds CostoUnitario times quantity, and a non-Simple resource adds its
        /// matrix's AuxiliarExplotado.
        /// </summary>
        private void AcumularAuxiliarExplotado(RecursoComponente componente)
        {
            decimal costoNoRedondeado = 0.0m;
            if (componente.Recurso.Composicion == ComposicionDeRecurso.Simple)
            {
                if (componente.Recurso.Tipo == TipoDeRecurso.Auxiliar)
                {
                    costoNoRedondeado = componente.Recurso.CostoUnitario;
                }
            }
            else
            {
                costoNoRedondeado = componente.Recurso.Matriz.AuxiliarExplotado;
            }

            this.AuxiliarExplotado += (costoNoRedondeado * componente.Cantidad.Precision((int)this.DecInfo.CantidadesEnMatrices)).Precision((int)this.DecInfo.Costos);
        }

        /// <summary>
        /// National-currency variant of AcumularAuxiliarExplotado, reading CostoUnitarioMn or
        /// AuxiliarExplotadoMn.
        /// </summary>
        private void AcumularAuxiliarExplotadoMn(RecursoComponente componente)
        {
            decimal costoNoRedondeado = 0.0m;
            if (componente.Recurso.Composicion == ComposicionDeRecurso.Simple)
            {
                if (componente.Recurso.Tipo == TipoDeRecurso.Auxiliar)
                {
                    costoNoRedondeado = componente.Recurso.CostoUnitarioMn;
                }
            }
            else
            {
                costoNoRedondeado = componente.Recurso.Matriz.AuxiliarExplotadoMn;
            }

            this.AuxiliarExplotadoMn += (costoNoRedondeado * componente.Cantidad.Precision((int)this.DecInfo.CantidadesEnMatrices)).Precision((int)this.DecInfo.Costos);
        }

        /// <summary>
        /// Foreign-currency variant of AcumularAuxiliarExplotado, reading CostoUnitarioMe or
        /// AuxiliarExplotadoMe.
        /// </summary>
        private void AcumularAuxiliarExplotadoMe(RecursoComponente componente)
        {
            decimal costoNoRedondeado = 0.0m;
            if (componente.Recurso.Composicion == ComposicionDeRecurso.Simple)
            {
                if (componente.Recurso.Tipo == TipoDeRecurso.Auxiliar)
                {
                    costoNoRedondeado = componente.Recurso.CostoUnitarioMe;
                }
            }
            else
            {
                costoNoRedondeado = componente.Recurso.Matriz.AuxiliarExplotadoMe;
            }

            this.AuxiliarExplotadoMe += (costoNoRedondeado * componente.Cantidad.Precision((int)this.DecInfo.CantidadesEnMatrices)).Precision((int)this.DecInfo.Costos);
        }

        /// <summary>
        /// A Simple Contrato adds CostoUnitario times quantity, and a non-Simple resource adds its
        /// matrix's ContratoExplotado.
        /// </summary>
        private void AcumularContratoExplotado(RecursoComponente componente)
        {
            decimal costoNoRedondeado = 0.0m;
            if (componente.Recurso.Composicion == ComposicionDeRecurso.Simple)
            {
                if (componente.Recurso.Tipo == TipoDeRecurso.Contrato)
                {
                    costoNoRedondeado = componente.Recurso.CostoUnitario;
                }
            }
            else
            {
                costoNoRedondeado = componente.Recurso.Matriz.ContratoExplotado;
            }

            this.ContratoExplotado += (costoNoRedondeado * componente.Cantidad.Precision((int)this.DecInfo.CantidadesEnMatrices)).Precision((int)this.DecInfo.Costos);
        }

        /// <summary>
        /// National-currency variant of AcumularContratoExplotado, reading CostoUnitarioMn or
        /// ContratoExplotadoMn.
        /// </summary>
        private void AcumularContratoExplotadoMn(RecursoComponente componente)
        {
            decimal costoNoRedondeado = 0.0m;
            if (componente.Recurso.Composicion == ComposicionDeRecurso.Simple)
            {
                if (componente.Recurso.Tipo == TipoDeRecurso.Contrato)
                {
                    costoNoRedondeado = componente.Recurso.CostoUnitarioMn;
                }
            }
            else
            {
                costoNoRedondeado = componente.Recurso.Matriz.ContratoExplotadoMn;
            }

            this.ContratoExplotadoMn += (costoNoRedondeado * componente.Cantidad.Precision((int)this.DecInfo.CantidadesEnMatrices)).Precision((int)this.DecInfo.Costos);
        }

        /// <summary>
        /// Foreign-currency variant of AcumularContratoExplotado, reading CostoUnitarioMe or
        /// ContratoExplotadoMe.
        /// </summary>
        private void AcumularContratoExplotadoMe(RecursoComponente componente)
        {
            decimal costoNoRedondeado = 0.0m;
            if (componente.Recurso.Composicion == ComposicionDeRecurso.Simple)
            {
                if (componente.Recurso.Tipo == TipoDeRecurso.Contrato)
                {
                    costoNoRedondeado = componente.Recurso.CostoUnitarioMe;
                }
            }
            else
            {
                costoNoRedondeado = componente.Recurso.Matriz.ContratoExplotadoMe;
            }

            this.ContratoExplotadoMe += (costoNoRedondeado * componente.Cantidad.Precision((int)this.DecInfo.CantidadesEnMatrices)).Precision((int)this.DecInfo.Costos);
        }

        /// <summary>
        /// A Simple Flete adds CostoUnitario times quantity, and a non-Simple resource adds its
        /// matrix's FleteExplotado.
        /// </summary>
        private void AcumularFleteExplotado(RecursoComponente componente)
        {
            decimal costoNoRedondeado = 0.0m;
            if (componente.Recurso.Composicion == ComposicionDeRecurso.Simple)
            {
                if (componente.Recurso.Tipo == TipoDeRecurso.Flete)
                {
                    costoNoRedondeado = componente.Recurso.CostoUnitario;
                }
            }
            else
            {
                costoNoRedondeado = componente.Recurso.Matriz.FleteExplotado;
            }

            this.FleteExplotado += (costoNoRedondeado * componente.Cantidad.Precision((int)this.DecInfo.CantidadesEnMatrices)).Precision((int)this.DecInfo.Costos);
        }

        /// <summary>
        /// National-currency variant of AcumularFleteExplotado, reading CostoUnitarioMn or
        /// FleteExplotadoMn.
        /// </summary>
        private void AcumularFleteExplotadoMn(RecursoComponente componente)
        {
            decimal costoNoRedondeado = 0.0m;
            if (componente.Recurso.Composicion == ComposicionDeRecurso.Simple)
            {
                if (componente.Recurso.Tipo == TipoDeRecurso.Flete)
                {
                    costoNoRedondeado = componente.Recurso.CostoUnitarioMn;
                }
            }
            else
            {
                costoNoRedondeado = componente.Recurso.Matriz.FleteExplotadoMn;
            }

            this.FleteExplotadoMn += (costoNoRedondeado * componente.Cantidad.Precision((int)this.DecInfo.CantidadesEnMatrices)).Precision((int)this.DecInfo.Costos);
        }

        /// <summary>
        /// Foreign-currency variant of AcumularFleteExplotado, reading CostoUnitarioMe or
        /// FleteExplotadoMe.
        /// </summary>
        private void AcumularFleteExplotadoMe(RecursoComponente componente)
        {
            decimal costoNoRedondeado = 0.0m;
            if (componente.Recurso.Composicion == ComposicionDeRecurso.Simple)
            {
                if (componente.Recurso.Tipo == TipoDeRecurso.Flete)
                {
                    costoNoRedondeado = componente.Recurso.CostoUnitarioMe;
                }
            }
            else
            {
                costoNoRedondeado = componente.Recurso.Matriz.FleteExplotadoMe;
            }

            this.FleteExplotadoMe += (costoNoRedondeado * componente.Cantidad.Precision((int)this.DecInfo.CantidadesEnMatrices)).Precision((int)this.DecInfo.Costos);
        }
        #endregion

        #region Cálculo de Totales Matriz
        /// <summary>
        /// Builds the three maps from this instance's runtime-type property descriptors, keyed by
        /// property name. A name that isn't found throws KeyNotFoundException during construction.
        /// Eight resource types get entries in each map.
        /// </summary>
        private void CargarTotales()
        {
            this.totalesEnMn = new Dictionary<TipoDeRecurso, PropertyDescriptor>();
            this.totalesEnMe = new Dictionary<TipoDeRecurso, PropertyDescriptor>();
            this.totales = new Dictionary<TipoDeRecurso, PropertyDescriptor>();
            var propiedades = TypeDescriptor.GetProperties(this).Cast<PropertyDescriptor>().ToDictionary(pr => pr.Name);

            this.totales.Add(TipoDeRecurso.Material, propiedades["TotalDeMaterial"]);
            this.totalesEnMn.Add(TipoDeRecurso.Material, propiedades["TotalDeMaterialMn"]);
            this.totalesEnMe.Add(TipoDeRecurso.Material, propiedades["TotalDeMaterialMe"]);

            this.totales.Add(TipoDeRecurso.ManoDeObra, propiedades["TotalDeManoDeObra"]);
            this.totalesEnMn.Add(TipoDeRecurso.ManoDeObra, propiedades["TotalDeManoDeObraMn"]);
            this.totalesEnMe.Add(TipoDeRecurso.ManoDeObra, propiedades["TotalDeManoDeObraMe"]);

            this.totales.Add(TipoDeRecurso.Herramienta, propiedades["TotalDeHerramienta"]);
            this.totalesEnMn.Add(TipoDeRecurso.Herramienta, propiedades["TotalDeHerramientaMn"]);
            this.totalesEnMe.Add(TipoDeRecurso.Herramienta, propiedades["TotalDeHerramientaMe"]);

            // Equipo points at the shared equipment totals, which also include EquipoCostoHorario
            // components, while EquipoCostoHorario itself gets no key.
            this.totales.Add(TipoDeRecurso.Equipo, propiedades["TotalDeEquipo"]);
            this.totalesEnMn.Add(TipoDeRecurso.Equipo, propiedades["TotalDeEquipoMn"]);
            this.totalesEnMe.Add(TipoDeRecurso.Equipo, propiedades["TotalDeEquipoMe"]);

            // Auxiliar maps to the plural-named TotalDeAuxiliares properties, so a lookup by the
            // type's name alone wouldn't find them.
            this.totales.Add(TipoDeRecurso.Auxiliar, propiedades["TotalDeAuxiliares"]);
            this.totalesEnMn.Add(TipoDeRecurso.Auxiliar, propiedades["TotalDeAuxiliaresMn"]);
            this.totalesEnMe.Add(TipoDeRecurso.Auxiliar, propiedades["TotalDeAuxiliaresMe"]);

            this.totales.Add(TipoDeRecurso.Concepto, propiedades["TotalDeConceptos"]);
            this.totalesEnMn.Add(TipoDeRecurso.Concepto, propiedades["TotalDeConceptosMn"]);
            this.totalesEnMe.Add(TipoDeRecurso.Concepto, propiedades["TotalDeConceptosMe"]);

            this.totales.Add(TipoDeRecurso.Flete, propiedades["TotalDeFletes"]);
            this.totalesEnMn.Add(TipoDeRecurso.Flete, propiedades["TotalDeFletesMn"]);
            this.totalesEnMe.Add(TipoDeRecurso.Flete, propiedades["TotalDeFletesMe"]);

            this.totales.Add(TipoDeRecurso.Contrato, propiedades["TotalDeContratos"]);
            this.totalesEnMn.Add(TipoDeRecurso.Contrato, propiedades["TotalDeContratosMn"]);
            this.totalesEnMe.Add(TipoDeRecurso.Contrato, propiedades["TotalDeContratosMe"]);
        }
        #endregion
    }
}
