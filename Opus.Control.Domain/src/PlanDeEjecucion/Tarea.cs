/*
 * Models one row of a work budget and execution plan as a node in a tree. The tree uses a parent
 * link, a list of child rows, a nesting level and left/right indices. Quantities, unit costs,
 * planned and real dates, progress figures, contract status and cost-performance values are mostly
 * plain stored fields that other code fills in. Some values are worked out when read: total
 * quantity, totals through the resolved culture's digit counts, advanced duration and the progress
 * percentage. Setting the programmed quantity also resets the remaining quantity. Daily quantities
 * can be grouped into weekly, fortnightly and monthly sums, and precedence links are added with a
 * back-reference to this task.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain;
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Services;
using JalreRex.Commons.Rounding;
using Jalrerex.Container;
using Jalrerex.Commons.Data.Atributos;
using JalreRex.Commons.Data.Programacion;
using JalreRex.Commons.Localization;
using JalreRex.Domain;
using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.EstructuraDeCostos;
using Opus.Control.Domain.Recursos;
using Opus.Control.Domain.Recursos.Servicios;

namespace Opus.Control.Domain.PlanDeEjecucion
{
    /// <summary>
    ///   Clase que representa un elemento de la estructura de presupuesto en una obra.
    /// </summary>
    public class Tarea : EntidadDesglosable, ITreeEntity, IWBSReportableEntity<Tarea, int, TipoRenglon>, ICosto, IProgramable<Tarea, Vinculo, ComponenteRecurso>
    {
        /// <summary>
        /// Culture settings resolved once in the constructor; their currency and execution-plan
        /// digit counts drive the precision of Total and TotalProgramado.
        /// </summary>
        private ICultureFormat cultureFormat;

        /// <summary>
        /// Starts each collection empty and each date at the current UTC time. It also sets a
        /// default unit, composite composition, a forecast type of "undefined", and budgeted and
        /// remaining quantities of 1.
        /// </summary>
        public Tarea()
        {
            interrupciones = new Dictionary<double, double>();
            cantidades = new Dictionary<DateTime, decimal>();
            distribucionSemanal = new Dictionary<DateTime, decimal>();
            distribucionQuincenal = new Dictionary<DateTime, decimal>();
            distribucionMensual = new Dictionary<DateTime, decimal>();
            interrupcionesFechas = new Dictionary<DateTime, DateTime>();
            conceptosTareas = new List<TareaConcepto>();
            renglonesHijo = new List<Tarea>();
            vinculosPredecesoras = new List<Vinculo>();
            vinculosSucesoras = new List<Vinculo>();
            // The container must already have an ICultureFormat registered, or creating any Tarea
            // (including the root from CreateRootNode) fails.
            cultureFormat = IocContainer.Instance.GetContainer().Resolve<ICultureFormat>();
            mDTActualizacion = DateTime.UtcNow;
            mDTInicio = DateTime.UtcNow;
            mDTTermino = DateTime.UtcNow;
            mDTInicioreal = DateTime.UtcNow;
            mDTTerminoreal = DateTime.UtcNow;
            componentes = new List<IComponente>();
            // A unit is set here so that the ClaveUnidad setter, which only acts when a unit is
            // present, works on a new task.
            unidadMedida = ServicioUnidadMedida.GetUnidadMedidaTrabajoDefault();
            InicioRealOriginal = DateTime.UtcNow;
            composicion = Composicion.Compuesto;
            // With both values at 1, a new task starts with Cantidad 1 and Remanente 1, so nothing
            // of it counts as programmed yet.
            CantidadPresupuestada = 1;
            Remanente = 1;
            TipoPronosticoContrato = TipoPronosticoContrato.SinDefinir;
        }

        #region Properties

        #region Datos de programa de obra
        private DateTime mDTActualizacion;
        [Reportable(false)]
        public virtual DateTime Actualizacion
        {
            get { return mDTActualizacion; }
            set { mDTActualizacion = value; }
        }
        private DateTime mDTInicio;

        public virtual DateTime InicioPlaneado
        {
            get { return mDTInicio; }
            set { mDTInicio = value; }
        }
        private DateTime mDTTermino;

        public virtual DateTime TerminoPlaneado
        {
            get { return mDTTermino; }
            set { mDTTermino = value; }
        }
        private decimal duracionPlaneada;

        public virtual Decimal DuracionPlaneada
        {
            get { return duracionPlaneada; }
            set { duracionPlaneada = value; }
        }
        private DateTime mDTInicioreal;

        public virtual DateTime InicioReal
        {
            get { return mDTInicioreal; }
            set { mDTInicioreal = value; }
        }
        private DateTime mDTTerminoreal;

        public virtual DateTime TerminoReal
        {
            get { return mDTTerminoreal; }
            set { mDTTerminoreal = value; }
        }
        private decimal duracionReal;

        public virtual Decimal DuracionReal
        {
            get { return duracionReal; }
            set { duracionReal = value; }
        }
        #endregion
        /// <summary>
        /// Reads the unit's key, or an empty string when no unit is set; assigning a key replaces
        /// the whole unit with the one the unit service returns for that key.
        /// </summary>
        public virtual string ClaveUnidad
        {
            get
            {
                if (unidadMedida != null)
                {
                    return unidadMedida.Clave;
                }
                return string.Empty;
            }
            set
            {
                // When no unit is set the assigned key is dropped and the unit stays null, so a
                // unit must exist before it can be changed by key.
                if (unidadMedida != null)
                {
                    UnidadMedida = ServicioUnidadMedida.GetUnidadMedida(value);
                }
            }
        }
        protected UnidadMedida unidadMedida;

        public virtual UnidadMedida UnidadMedida
        {
            get { return unidadMedida; }
            set { unidadMedida = value; }
        }
        private decimal cantidadPresupuestada;

        /// <summary>
        ///   Cantidad del elemento en la estructura.
        /// </summary>
        public virtual decimal CantidadPresupuestada
        {
            get { return cantidadPresupuestada; }
            set { cantidadPresupuestada = value; }
        }
        private decimal cantidadExtraordinaria;

        public virtual decimal CantidadExtraordinaria
        {
            get { return cantidadExtraordinaria; }
            set { cantidadExtraordinaria = value; }
        }
        /// <summary>
        /// Budgeted plus extraordinary quantity, computed on each read; for example 100 budgeted
        /// and 15 extraordinary give 115. The setter discards its value.
        /// </summary>
        public virtual decimal Cantidad
        {
            get { return CantidadPresupuestada + CantidadExtraordinaria; }
            protected set { }
        }
        private string comentarios;

        /// <summary>
        ///   Comentarios sobre el elemento en la estructura de presupuesto.
        /// </summary>
        public virtual string Comentarios
        {
            get { return comentarios; }
            set { comentarios = value; }
        }
        private decimal costoBaseOferta;

        /// <summary>
        ///   Costo base de la parte de la oferta.<br/>
        /// </summary>
        public virtual decimal CostoBaseOferta
        {
            get { return costoBaseOferta; }
            set { costoBaseOferta = value; }
        }
        private decimal costoPlaneacion;

        /// <summary>
        /// CostoPlaneacion unitario de un elemento del presupuesto.
        /// </summary>
        public virtual decimal CostoPlaneacion
        {
            get { return costoPlaneacion; }
            set { costoPlaneacion = value; }
        }
        private decimal precioOferta;

        /// <summary>
        ///   Precio de venta de la parte de la oferta, incluyendo indirectos.<br/>
        /// </summary>
        public virtual decimal PrecioOferta
        {
            get { return precioOferta; }
            set { precioOferta = value; }
        }

        /// <summary>
        /// Unit planning cost times total quantity. The cost is brought to the culture's currency
        /// digits and the quantity to its execution-plan digits through Precision, and the product
        /// goes back to currency digits. For example, a cost of 12.50 and a quantity of 3 give
        /// 37.50.
        /// </summary>
        public virtual decimal Total
        {
            get
            {
                return (CostoPlaneacion.Precision(cultureFormat.CurrencyDecimalDigits) *
                        Cantidad.Precision(cultureFormat.ExecutionPlanDigits)).Precision(cultureFormat.CurrencyDecimalDigits);
            }
            // Assignments are ignored; Total always follows CostoPlaneacion and Cantidad.
            set { }
        }
        private decimal totalPrecioUnitario;

        public virtual decimal TotalPrecioUnitario
        {
            get { return totalPrecioUnitario; }
            set { totalPrecioUnitario = value; }
        }
        private decimal totalCostoDirecto;

        public virtual decimal TotalCostoDirecto
        {
            get { return totalCostoDirecto; }
            set { totalCostoDirecto = value; }
        }
        private Familia familia;

        public virtual Familia Familia
        {
            get { return familia; }
            set { familia = value; }
        }
        private Familia subFamilia;

        public virtual Familia SubFamilia
        {
            get { return subFamilia; }
            set { subFamilia = value; }
        }
        private decimal salarioBase;

        public virtual decimal SalarioBase
        {
            get { return salarioBase; }
            set { salarioBase = value; }
        }
        private CuentaEDC cuentaEDC;

        /// <summary>
        /// Besides storing the account, copies its responsible and description into the local
        /// fields when those are non-null. When the new account has a null responsible or
        /// description, the previous local value stays. A null account clears both to empty
        /// strings.
        /// </summary>
        public virtual CuentaEDC CuentaEdc
        {
            get { return cuentaEDC; }
            set
            {
                cuentaEDC = value;
                if (cuentaEDC != null)
                {
                    if (cuentaEDC.ResponsableEDO != null)
                    {
                        responsableEDO = cuentaEDC.ResponsableEDO;
                    }
                    if (cuentaEDC.Descripcion != null)
                        descripcionEDC = cuentaEDC.Descripcion;
                }
                else
                {
                    responsableEDO = string.Empty;
                    descripcionEDC = string.Empty;
                }
            }
        }

        /// <summary>
        /// Gives -1 when no account is attached; the setter accepts and discards any value.
        /// </summary>
        public virtual int CuentaEDCId
        {
            get
            {
                if (cuentaEDC != null)
                {
                    return cuentaEDC.Id;
                }
                return -1;
            }
            set
            { }
        }

        /// <summary>
        /// Only stored; nothing in this class fills or reads it.
        /// </summary>
        private string fullKeyEDC;
        /// <summary>
        /// Propiedad guarda el Full Key (Clave Cuenta EDC + Elemento EDC) es de aplicación momentanea.
        /// </summary>
        public virtual string FullKeyEDC
        {
            get { return fullKeyEDC; }
            set { fullKeyEDC = value; }
        }

        private string responsableEDO;
        /// <summary>
        /// Propiedad sobrecargada del objeto CuentaEDC.ResponsableEDO es de aplicación momentanea.
        /// </summary>
        public virtual string ResponsableEDO
        {
            get { return responsableEDO; }
            set { responsableEDO = value; }
        }

        private string descripcionEDC;
        /// <summary>
        /// Propiedad sobrecargada del objeto CuentaEDC.Descripcion es de aplicación momentanea.
        /// </summary>
        public virtual string DescripcionEDC
        {
            get { return descripcionEDC; }
            set { descripcionEDC = value; }
        }

        private decimal salarioReal;

        public virtual decimal SalarioReal
        {
            get { return salarioReal; }
            set { salarioReal = value; }
        }
        private bool indivisible;

        public virtual bool Indivisible
        {
            get { return indivisible; }
            set { indivisible = value; }
        }
        private decimal peso;

        public virtual decimal Peso
        {
            get { return peso; }
            set { peso = value; }
        }
        private string claveUsuario;
        /// <summary>
        /// Si es un importe este campo copiará la clave de usuario..
        /// </summary>
        public virtual string ClaveUsuario
        {
            get { return claveUsuario; }
            set { claveUsuario = value; }
        }
        private decimal remanente;

        /// <summary>
        /// Cantidad legado del conjunto de conceptos.
        /// </summary>
        public virtual decimal Remanente
        {
            get { return remanente; }
            set { remanente = value; }
        }

        private bool estaProgramada;

        /// <summary>
        /// Indica si la Tarea está programada.
        /// </summary>
        public virtual bool EstaProgramada
        {
            get { return estaProgramada; }
            set { estaProgramada = value; }
        }
        private bool cantidadesDistribuidas;

        /// <summary>
        /// Indica si las cantidades en el detalle fueron distribuidas.
        /// </summary>
        public virtual bool CantidadesDistribuidas
        {
            get { return cantidadesDistribuidas; }
            set { cantidadesDistribuidas = value; }
        }
        private decimal diasCalendario;

        /// <summary>
        /// Días calendario de la Tarea, como dió IOpus.Desktop.
        /// </summary>
        public virtual decimal DiasCalendario
        {
            get { return diasCalendario; }
            set { diasCalendario = value; }
        }
        private decimal diasTrabajables;

        /// <summary>
        /// Días trabajables de la Tarea, como dió IOpus.Desktop.
        /// </summary>
        public virtual decimal DiasTrabajables
        {
            get { return diasTrabajables; }
            set { diasTrabajables = value; }
        }

        private string vinculos;

        /// <summary>
        /// Vinculos que tiene una Tarea
        /// </summary>
        public virtual string Vinculos
        {
            get { return vinculos; }
            set { vinculos = value; }
        }
        /// <summary>
        /// The programmed part of Cantidad; the setter derives Remanente from it.
        /// </summary>
        private decimal cantidadProgramada;
        /// <summary>
        ///   Cantidad programada en la estructura.
        /// </summary>
        public virtual decimal CantidadProgramada
        {
            get { return cantidadProgramada; }
            set
            {
                cantidadProgramada = value;
                // Remanente uses Cantidad at the moment of assignment. For example, 8 budgeted and
                // 2 extraordinary, then 6 programmed, leave 4. Changing the budgeted or
                // extraordinary quantity later does not update Remanente until this setter runs
                // again.
                Remanente = Cantidad - value;
            }
        }
        private decimal cantidadProgramadaAnterior;
        /// <summary>
        ///   Cantidad programada en la estructura.
        /// </summary>
        public virtual decimal CantidadProgramadaAnterior
        {
            get { return cantidadProgramadaAnterior; }
            set { cantidadProgramadaAnterior = value; }
        }
        private decimal totalProgramado;
        /// <summary>
        ///   Cantidad programada en la estructura.
        /// </summary>
        public virtual decimal TotalProgramado
        {
            // For leaf rows, works out cost times programmed quantity with the same precision
            // steps as Total and caches it. Other row types return whatever value was last
            // assigned, such as a total summed from children elsewhere.
            get
            {
                if (Tipo == TipoRenglon.Hoja)
                {
                    // Example: a unit cost of 12.50 and 6 programmed units give 75.00, which
                    // overwrites any value assigned before for a leaf row.
                    totalProgramado = (CostoPlaneacion.Precision(cultureFormat.CurrencyDecimalDigits) *
                                       CantidadProgramada.Precision(cultureFormat.ExecutionPlanDigits)).Precision(cultureFormat.CurrencyDecimalDigits);
                    return totalProgramado;
                }
                return totalProgramado;
            }
            set { totalProgramado = value; }
        }

        private DateTime inicioRealOriginal;
        /// <summary>
        ///   Inicio real original de la Tarea.
        /// </summary>
        public virtual DateTime InicioRealOriginal
        {
            get { return inicioRealOriginal; }
            set { inicioRealOriginal = value; }
        }

        /// <summary>
        /// Daily quantities keyed by date; the weekly, fortnightly and monthly maps are built from
        /// it by the Genera methods.
        /// </summary>
        private IDictionary<DateTime, decimal> cantidades;
        private IDictionary<DateTime, decimal> distribucionSemanal;
        private IDictionary<DateTime, decimal> distribucionQuincenal;
        private IDictionary<DateTime, decimal> distribucionMensual;
        /// <summary>
        /// Interruptions keyed by number and by date; InicializaDistribuciones leaves both
        /// untouched.
        /// </summary>
        private IDictionary<double, double> interrupciones;
        private IDictionary<DateTime, DateTime> interrupcionesFechas;

        public virtual IDictionary<DateTime, decimal> CantidadesPorDia
        {
            // The getters here re-create an empty dictionary when the field is null, so a null
            // assignment through a setter never reaches callers as null.
            get { return cantidades ?? (cantidades = new Dictionary<DateTime, decimal>()); }
            set { cantidades = value; }
        }

        public virtual IDictionary<DateTime, decimal> DistribucionSemanal
        {
            get { return distribucionSemanal ?? (distribucionSemanal = new Dictionary<DateTime, decimal>()); }
            set { distribucionSemanal = value; }
        }

        public virtual IDictionary<DateTime, decimal> DistribucionQuincenal
        {
            get { return distribucionQuincenal ?? (distribucionQuincenal = new Dictionary<DateTime, decimal>()); }
            set { distribucionQuincenal = value; }
        }

        public virtual IDictionary<DateTime, decimal> DistribucionMensual
        {
            get { return distribucionMensual ?? (distribucionMensual = new Dictionary<DateTime, decimal>()); }
            set { distribucionMensual = value; }
        }

        public virtual IDictionary<double, double> Interrupciones
        {
            get { return interrupciones ?? (interrupciones = new Dictionary<double, double>()); }
            set { interrupciones = value; }
        }

        public virtual IDictionary<DateTime, DateTime> InterrupcionesFechas
        {
            get { return interrupcionesFechas ?? (interrupcionesFechas = new Dictionary<DateTime, DateTime>()); }
            set { interrupcionesFechas = value; }
        }

        private Brush taskBrush;

        [Reportable(false)]
        public virtual Brush TaskBrush
        {
            get { return taskBrush; }
            set { taskBrush = value; }
        }

        /// <summary>
        /// Concept assignments of the task; the constructor starts it as an empty list and
        /// ActualizarCantidadTareaConcepto searches it.
        /// </summary>
        protected IList<TareaConcepto> conceptosTareas;
        public virtual IList<TareaConcepto> Conceptos
        {
            get { return conceptosTareas; }
            set { conceptosTareas = value; }
        }

        /// <summary>
        /// Display label for the row type; any value other than leaf, grouping or root reads as
        /// "Ninguno".
        /// </summary>
        public virtual string TipoDeRenglon
        {
            get
            {
                switch (Tipo)
                {
                    case TipoRenglon.Hoja:
                        return @"Precio unitario";
                    case TipoRenglon.Agrupador:
                        return "Agrupador";
                    case TipoRenglon.Raiz:
                        return "Raiz";
                    default:
                        return "Ninguno";
                }
            }
        }

        private TipoCalculoRendimiento tipoRendimiento;

        public virtual TipoCalculoRendimiento TipoRendimiento
        {
            get { return tipoRendimiento; }
            set { tipoRendimiento = value; }
        }

        private EstatusContratos estatusContratos;

        public virtual EstatusContratos EstatusContratos
        {
            get { return estatusContratos; }
            set { estatusContratos = value; }
        }

        private EstatusContratoFleteTrabajoEquipo estatusContratosFletes;

        public virtual EstatusContratoFleteTrabajoEquipo EstatusContratosFletes
        {
            get { return estatusContratosFletes; }
            set { estatusContratosFletes = value; }
        }

        private EstatusContratoFleteTrabajoEquipo estatusContratosTrabajos;

        public virtual EstatusContratoFleteTrabajoEquipo EstatusContratosTrabajos
        {
            get { return estatusContratosTrabajos; }
            set { estatusContratosTrabajos = value; }
        }

        private EstatusContratoFleteTrabajoEquipo estatusContratosEquipos;

        public virtual EstatusContratoFleteTrabajoEquipo EstatusContratosEquipos
        {
            get { return estatusContratosEquipos; }
            set { estatusContratosEquipos = value; }
        }

        private decimal costoContratado;

        public virtual decimal CostoContratado
        {
            get { return costoContratado; }
            set { costoContratado = value; }
        }

        private decimal cantidadContratada;

        public virtual decimal CantidadContratada
        {
            get { return cantidadContratada; }
            set { cantidadContratada = value; }
        }

        private decimal montoContratado;

        public virtual decimal MontoContratado
        {
            get { return montoContratado; }
            set { montoContratado = value; }
        }

        /// <summary>
        /// Total quantity minus the contracted quantity. It goes negative when more than Cantidad
        /// has been contracted, for example 115 - 120 = -5.
        /// </summary>
        public virtual decimal RemanentePorContratar
        {
            get { return Cantidad - CantidadContratada; }
            protected set { }
        }

        private bool sincronizarFechasRendimiento;
        /// <summary>
        /// Propiedad de clase Tarea, para definir si aplicará las fechas de rendimiento a las 
        /// fechas de programación en las Tarea y en su Concepto/s.
        /// </summary>
        [Reportable(false)]
        public virtual bool SincronizarFechasRendimiento
        {
            get { return sincronizarFechasRendimiento; }
            set { sincronizarFechasRendimiento = value; }
        }
        private TipoPronosticoContrato tipoPronosticoContratado;

        public virtual TipoPronosticoContrato TipoPronosticoContrato
        {
            get { return tipoPronosticoContratado; }
            set { tipoPronosticoContratado = value; }
        }

        private Confiabilidad confiabilidad;

        public virtual Confiabilidad Confiabilidad
        {
            get { return confiabilidad; }
            set { confiabilidad = value; }
        }

        private int idOferta;

        public virtual int IdOferta
        {
            get { return idOferta; }
            set { idOferta = value; }
        }

        private int idPadreOferta;

        public virtual int IdPadreOferta
        {
            get { return idPadreOferta; }
            set { idPadreOferta = value; }
        }

        private TipoPrecioAvanceSinContrato tipoPrecioAvanceSinContrato;
        [Reportable(false)]
        public virtual TipoPrecioAvanceSinContrato TipoPrecioAvanceSinContrato
        {
            get { return tipoPrecioAvanceSinContrato; }
            set { tipoPrecioAvanceSinContrato = value; }
        }
        private bool salidasBodegaCompletadas;
        [Reportable(false)]
        public virtual bool SalidasBodegaCompletadas
        {
            get { return salidasBodegaCompletadas; }
            set { salidasBodegaCompletadas = value; }
        }
        private bool bloquearCosto;
        [Reportable(false)]
        public virtual bool BloquearCosto
        {
            get { return bloquearCosto; }
            set { bloquearCosto = value; }
        }

        #endregion Properties

        #region Ancora para los algoritmos de arbol
        /// <summary>
        /// Builds the tree's root row at level -1 and index 1; like any Tarea it needs the
        /// container set up because the constructor resolves culture settings.
        /// </summary>
        public static Tarea CreateRootNode()
        {
            return new Tarea { Tipo = TipoRenglon.Raiz, Indice = 1, Nivel = -1 };
        }

        /// <summary>
        /// Wraps the concept in a new TareaConcepto linked to this task and returns it; this method
        /// does not add it to Conceptos.
        /// </summary>
        public virtual TareaConcepto AsignarConcepto(Concepto concepto)
        {
            var concTmp = new TareaConcepto(this, concepto);
            // Only a concept with a positive Id has its remaining quantity reset to its full
            // quantity. A concept with Id 0 or less keeps its current Remanente.
            if (concepto.Id > 0)
            {
                concepto.Remanente = concepto.Cantidad;
            }
            return concTmp;
        }

        /// <summary>
        /// Looks up the first assignment whose concept has the same Id and returns it, or null when
        /// there is none.
        /// </summary>
        public virtual TareaConcepto ActualizarCantidadTareaConcepto(Concepto concepto, decimal nuevaCantidad)
        {
            var tareaConceptoExiste = conceptosTareas.FirstOrDefault
                (comp => comp.Concepto.Id == concepto.Id);
            if (tareaConceptoExiste != null)
                if (concepto.Remanente - nuevaCantidad > 0)
                    tareaConceptoExiste.CantidadConcepto = nuevaCantidad;
            return tareaConceptoExiste;
        }

        /// <summary>
        /// Replaces the daily and the three grouped distributions with new empty dictionaries; the
        /// interruption maps keep their contents.
        /// </summary>
        public virtual void InicializaDistribuciones()
        {
            cantidades = new Dictionary<DateTime, decimal>();
            distribucionSemanal = new Dictionary<DateTime, decimal>();
            distribucionQuincenal = new Dictionary<DateTime, decimal>();
            distribucionMensual = new Dictionary<DateTime, decimal>();
        }

        #region Nivel
        /// <summary>
        /// Nivel de anidamiento del alcance 
        /// </summary>
        public virtual int Nivel { get; set; }
        #endregion

        #region LeftIndex
        /// <summary>
        /// LeftIndex es el primer valor de los tres que definen
        /// la posición de un nodo en un arbol.
        /// </summary>
        public virtual int LeftIndex { get; set; }
        #endregion

        #region RightIndex
        /// <summary>
        /// Leftindex es el último valor de los tres que definen
        /// la posición de un nodo en un arbol.
        /// </summary>
        public virtual int RightIndex { get; set; }
        #endregion

        #region Indice
        /// <summary>
        /// Posición del alcance en la jerarquía del producto.
        /// </summary>
        public virtual int Indice { get; set; }
        #endregion

        #region Tipo
        public virtual TipoRenglon Tipo { get; set; }

        /// <summary>
        /// Rebuilds all three grouped distributions from CantidadesPorDia; each one starts from a
        /// new dictionary, so earlier grouped values are discarded.
        /// </summary>
        private void CompletaDistribuciones()
        {
            GeneraDistribucionMensual();
            GeneraDistribucionQuincenal();
            GeneraDistribucionSemanal();
        }

        /// <summary>
        /// Walks the daily quantities in the dictionary's enumeration order and adds to a running
        /// sum while the month and year stay the same. Each time they change it stores the sum
        /// under the first day of the finished month. Days must come in date order: a month that
        /// shows up again after another one would be added twice and Add throws on the duplicate
        /// key.
        /// </summary>
        private void GeneraDistribucionMensual()
        {
            DistribucionMensual = new Dictionary<DateTime, decimal>();
            // With no daily quantities the monthly map stays empty instead of getting a single
            // entry at the minimum date.
            if (CantidadesPorDia.Count == 0)
                return;
            int mes = -1;
            int anio = -1;
            decimal sum = 0;
            DateTime fecha = DateTime.MinValue;
            foreach (var itemDia in CantidadesPorDia)
            {
                fecha = itemDia.Key;
                // The first day seeds the current month and year; -1 marks that nothing has been
                // seen yet.
                if (mes == -1)
                {
                    mes = fecha.Month;
                    anio = fecha.Year;
                }
                // Example: days in the last days of one month and then the first days of the next
                // store the first month's sum when the first new-month day arrives, and the sum
                // then restarts.
                if (fecha.Month != mes || fecha.Year != anio)
                {
                    DistribucionMensual.Add(new DateTime(anio, mes, 1), sum);
                    mes = fecha.Month;
                    anio = fecha.Year;
                    sum = 0;
                }
                sum += itemDia.Value;
            }
            // Stores the last open month; after the loop fecha holds the last enumerated day, so
            // its month is the one still being summed.
            DistribucionMensual.Add(new DateTime(fecha.Year, fecha.Month, 1), sum);
        }

        /// <summary>
        /// Same grouping as the monthly version, keyed by whatever date the date service gives for
        /// each day's fortnight; consecutive days with the same fortnight key add into one sum.
        /// </summary>
        private void GeneraDistribucionQuincenal()
        {
            DistribucionQuincenal = new Dictionary<DateTime, decimal>();
            if (CantidadesPorDia.Count == 0)
                return;
            DateTime quincenaActual = DateTime.MinValue;
            DateTime quincenaNueva = DateTime.MinValue;
            decimal sum = 0;
            foreach (var itemDia in CantidadesPorDia)
            {
                // DateTime.MinValue doubles as "no fortnight yet". A day whose fortnight key were
                // MinValue itself would be treated as the first one again.
                quincenaNueva = ServicioFechas.ObtenerQuincena(itemDia.Key);
                if (quincenaActual == DateTime.MinValue)
                    quincenaActual = quincenaNueva;
                if (quincenaNueva != quincenaActual)
                {
                    DistribucionQuincenal.Add(quincenaActual, sum);
                    quincenaActual = quincenaNueva;
                    sum = 0;
                }
                sum += itemDia.Value;
            }
            // After the loop quincenaNueva equals the fortnight still being summed, so this stores
            // the last group.
            DistribucionQuincenal.Add(quincenaNueva, sum);
        }

        /// <summary>
        /// Weekly counterpart of the fortnight grouping, keyed by the week date that the date
        /// service returns for each day; the same ordering and duplicate-key rule applies.
        /// </summary>
        private void GeneraDistribucionSemanal()
        {
            DistribucionSemanal = new Dictionary<DateTime, decimal>();
            if (CantidadesPorDia.Count == 0)
                return;
            DateTime semanaActual = DateTime.MinValue;
            DateTime semanaNueva = DateTime.MinValue;
            decimal sum = 0;
            foreach (var itemDia in CantidadesPorDia)
            {
                // Keys come from the date service, so which day starts a week is decided there,
                // not in this class.
                semanaNueva = ServicioFechas.ObtenerSemana(itemDia.Key);
                if (semanaActual == DateTime.MinValue)
                    semanaActual = semanaNueva;
                if (semanaNueva != semanaActual)
                {
                    DistribucionSemanal.Add(semanaActual, sum);
                    semanaActual = semanaNueva;
                    sum = 0;
                }
                sum += itemDia.Value;
            }
            DistribucionSemanal.Add(semanaNueva, sum);
        }
        #endregion Tipo

        #region Padre
        [Reportable(false)]
        public virtual ITreeEntity Padre { get; set; }

        /// <summary>
        /// Reads the parent's Id through IEntityDTO; a null parent gives -1, and a parent that is
        /// not an IEntityDTO throws InvalidCastException.
        /// </summary>
        public virtual int PadreId
        {
            get
            {
                if (Padre != null)
                {
                    return ((IEntityDTO)Padre).Id;
                }
                return -1;
            }
            // Assignments are discarded; the value always comes from Padre.
            set
            {
            }
        }
        #endregion

        #region WorkBreakdownStructure
        public virtual string WorkBreakdownStructure { get; set; }
        #endregion

        #endregion Ancora para los algoritmos de arbol

        #region Columnas temporales de distribución

        /// <summary>
        /// Three scratch distributions with no initial value; they stay null until assigned.
        /// </summary>
        public virtual Dictionary<DateTime, decimal> ColumnaTemporalDistribucion { get; set; }

        public virtual Dictionary<DateTime, decimal> ColumnaTemporalDistribucion2 { get; set; }

        public virtual Dictionary<DateTime, decimal> ColumnaTemporalDistribucion3 { get; set; }

        #endregion Columnas temporales de distribución

        private bool distribucionesEditadas;
        public virtual bool DistribucionesEditadas
        {
            get { return distribucionesEditadas; }
            set { distribucionesEditadas = value; }
        }

        #region Mitrabajo

        private decimal avanzado;

        public virtual decimal Avanzado
        {
            get { return avanzado; }
            set { avanzado = value; }
        }

        private decimal importeEjecutado;

        public virtual decimal ImporteEjecutado
        {
            get { return importeEjecutado; }
            set { importeEjecutado = value; }
        }

        /// <summary>
        /// Advanced quantity times the contracted cost; for example 30 units advanced at 200 give
        /// 6000. The setter ignores its value.
        /// </summary>
        public virtual decimal ImporteEjecutadoAPrecioPromedioContratado
        {
            get
            {
                // Avance x Costo_promedio_contratistas
                return Avanzado * CostoContratado;
            }
            set { }
        }

        /// <summary>
        /// Grouping rows scale the real duration by executed amount over programmed total. Other
        /// rows scale it by advanced quantity over programmed quantity. A zero divisor gives 0
        /// instead of a division error.
        /// </summary>
        public virtual decimal DuracionAvanzada
        {
            get
            {
                // Si es un renglón de programa de cliente, su duración avanzada es igual al importe ejecutado entre el total programado multiplicado por la duración real.
                if (Tipo == TipoRenglon.Agrupador)
                {
                    if (TotalProgramado == 0)
                        return 0;
                    // Example: 5000 executed of a 20000 programmed total with a real duration of
                    // 40 gives 10. For a leaf, TotalProgramado would recompute, but this branch
                    // only runs for grouping rows.
                    return (ImporteEjecutado) / (TotalProgramado) * (DuracionReal);
                }
                // En caso contrario una operación donde el avance representa un porcentaje de la duración real de la actividad
                if (CantidadProgramada == 0)
                    return 0;
                // Example: 30 advanced of 120 programmed with a real duration of 20 gives 5. The
                // multiplication comes before the division, unlike the grouping branch.
                return (Avanzado * DuracionReal) / (CantidadProgramada);
            }
            set { }
        }
        [Reportable(false)]
        [Obsolete("Queda temporalmente por si se utiliza en algún reporte existente.")]
        public virtual decimal AvanzadoFisico
        {
            get { return EjecutadoFisico; }
            set { }
        }
        /// <summary>
        /// Same formula as the leaf case of DuracionAvanzada but driven by the physically executed
        /// quantity; 0 when nothing is programmed.
        /// </summary>
        public virtual decimal DuracionAvanzadaFisico
        {
            get
            {
                if (CantidadProgramada == 0)
                    return 0;
                return (EjecutadoFisico * DuracionReal) / (CantidadProgramada);
            }
            set { }
        }
        /// <summary>
        /// Inicio del avance físico que es la fecha donde existe confirmado algún avance de trabajo por parte del Contratista.
        /// </summary>
        private DateTime inicioAvanceFisico = new DateTime(1980, 01, 1);
        /// <summary>
        /// Backing value starts at a fixed constant date instead of the construction time used for
        /// the other dates, so "no physical progress yet" can be told apart from a real start.
        /// </summary>
        public virtual DateTime InicioAvanceFisico
        {
            get { return inicioAvanceFisico; }
            set { inicioAvanceFisico = value; }
        }

        /// <summary>
        /// Grouping rows use executed amount over programmed total; other rows use advanced
        /// quantity over programmed quantity. No progress gives an empty string, and a zero divisor
        /// gives zero formatted as a percentage.
        /// </summary>
        public virtual string PorcentajeAvance
        {
            get
            {
                if (Tipo == TipoRenglon.Agrupador)
                {
                    if (ImporteEjecutado == 0)
                        return string.Empty;
                    if (TotalProgramado == 0)
                        return 0.ToString("P2");
                    // The ratio is rounded to 2 decimals before "P2" formatting, so only whole
                    // percentages show. For example 1000 / 3000 = 0.333… becomes 0.33 and prints
                    // as 33.00 % in the current culture's format.
                    return Math.Round(ImporteEjecutado / TotalProgramado, 2).ToString("P2");
                }
                if (Avanzado == 0)
                    return string.Empty;
                if (CantidadProgramada == 0)
                    return 0.ToString("P2");
                // Same rounding for leaf rows: 30 advanced of 120 programmed gives 0.25, shown as
                // 25.00 %.
                return Math.Round(Avanzado / CantidadProgramada, 2).ToString("P2");
            }
            set { }
        }

        /// <summary>
        /// Starts at -1 until a value is assigned.
        /// </summary>
        private int alertaGantt = -1;
        /// <summary>
        /// Alerta tipo semáforo que indica el estado de avance del renglón en el control de avances.
        /// </summary>
        [Reportable(false)]
        public virtual int AlertaGantt
        {
            get
            {
                return alertaGantt;
            }
            set
            {
                if (Tipo == TipoRenglon.Agrupador)
                    alertaGantt = -1;
                alertaGantt = value;
            }
        }

        private decimal avanceACobrar;
        /// <summary>
        /// Avance en porcentaje que sirve para aplicar al precio acordado entre el Contratista y la empresa.
        /// </summary>
        public virtual decimal AvanceACobrar
        {
            get { return avanceACobrar; }
            set { avanceACobrar = value; }
        }

        private decimal ejecutadoFisico;

        public virtual decimal EjecutadoFisico
        {
            get { return ejecutadoFisico; }
            set { ejecutadoFisico = value; }
        }

        #endregion Mitrabajo

        private decimal totalProgramadoAFechaCorte;
        public virtual decimal TotalProgramadoAFechaCorte
        {
            get { return totalProgramadoAFechaCorte; }
            set { totalProgramadoAFechaCorte = value; }
        }

        private decimal avanceRealPrecioPlaneadoAFechaCorte;
        /// <summary>
        /// Avance real * precio acordado en el ingeniería
        /// </summary>
        public virtual decimal AvanceRealPrecioPlaneadoAFechaCorte
        {
            get { return avanceRealPrecioPlaneadoAFechaCorte; }
            set { avanceRealPrecioPlaneadoAFechaCorte = value; }
        }
        private decimal avanceRealPrecioPactadoAFechaCorte;
        /// <summary>
        /// Avance real * precio acordado en la compraventa
        /// </summary>
        public virtual decimal AvanceRealPrecioPactadoAFechaCorte
        {
            get { return avanceRealPrecioPactadoAFechaCorte; }
            set { avanceRealPrecioPactadoAFechaCorte = value; }
        }

        private decimal indiceDesempenoPrograma;

        public virtual decimal IndiceDesempenoPrograma
        {
            get { return indiceDesempenoPrograma; }
            set { indiceDesempenoPrograma = value; }
        }

        private decimal indiceDesempenoCosto;

        public virtual decimal IndiceDesempenoCosto
        {
            get { return indiceDesempenoCosto; }
            set { indiceDesempenoCosto = value; }
        }

        private decimal variacionDelCosto;

        public virtual decimal VariacionDelCosto
        {
            get { return variacionDelCosto; }
            set { variacionDelCosto = value; }
        }

        private decimal variacionDelPrograma;

        public virtual decimal VariacionDelPrograma
        {
            get { return variacionDelPrograma; }
            set { variacionDelPrograma = value; }
        }

        private decimal estimadoALaTerminacion;

        public virtual decimal EstimadoALaTerminacion
        {
            get { return estimadoALaTerminacion; }
            set { estimadoALaTerminacion = value; }
        }

        private decimal estimadoParaCompletar;

        public virtual decimal EstimadoParaCompletar
        {
            get { return estimadoParaCompletar; }
            set { estimadoParaCompletar = value; }
        }

        private decimal variacionALaTerminacion;

        public virtual decimal VariacionALaTerminacion
        {
            get { return variacionALaTerminacion; }
            set { variacionALaTerminacion = value; }
        }

        /// <summary>
        /// Calcula el avanzado a fecha de lote buscado o fecha de corte
        /// </summary>
        public virtual decimal CantidadAvanzadaAFechaCorte
        {
            get
            {
                // Turns the planned-price progress amount back into a quantity by dividing by the
                // unit planning cost; for example 1500 / 12.50 = 120. A zero cost gives 0.
                if (CostoPlaneacion != 0)
                {
                    return AvanceRealPrecioPlaneadoAFechaCorte/CostoPlaneacion;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// AvanceRealPrecioPlaneadoAFechaCorte / TotalProgramado
        /// </summary>
        public virtual decimal PorcentajeAvanzadoAFechaCorte
        {
            get
            {
                // Uses TotalProgramado, so for a leaf row the divisor is recomputed from cost and
                // programmed quantity on each read. For example 1500 over a total of 3000 gives
                // 0.5, returned as a fraction, not formatted.
                if (TotalProgramado != 0)
                {
                    return AvanceRealPrecioPlaneadoAFechaCorte / TotalProgramado;
                }
                else
                {
                    return 0;
                }
            }
        }

        private decimal consumoMateriales;

        public virtual decimal ConsumoMateriales
        {
            get { return consumoMateriales; }
            set { consumoMateriales = value; }
        }

        private decimal consumoManoDeObra;

        public virtual decimal ConsumoManoDeObra
        {
            get { return consumoManoDeObra; }
            set { consumoManoDeObra = value; }
        }

        private decimal consumoEquipos;

        public virtual decimal ConsumoEquipos
        {
            get { return consumoEquipos; }
            set { consumoEquipos = value; }
        }

        private decimal consumoSubcontratos;

        public virtual decimal ConsumoSubcontratos
        {
            get { return consumoSubcontratos; }
            set { consumoSubcontratos = value; }
        }

        private decimal consumoFletes;

        public virtual decimal ConsumoFletes
        {
            get { return consumoFletes; }
            set { consumoFletes = value; }
        }

        #region Contratistas

        private string contratistaPrincipal;
        /// <summary>
        /// Campo para poner el nombre del Cliente que contrata los trabajos.
        /// Cliente principal que reporta a la Empresa
        /// </summary>
        public virtual string ContratistaPrincipal
        {
            get { return contratistaPrincipal; }
            set
            {
                // Null or empty input is stored as an empty string. Text longer than 80 characters
                // is cut to its first 79; text of exactly 80 is kept whole.
                if (string.IsNullOrEmpty(value))
                    contratistaPrincipal = string.Empty;
                else
                    contratistaPrincipal = value.Length > (80) ? value.Substring(0, (80 - 1)) : value;
            }
        }

        private string contratistaEquipo;
        /// <summary>
        /// Campo para poner el nombre del Cliente que contrata el equipo
        /// Cliente que renta el equipo
        /// </summary>
        public virtual string ContratistaEquipo
        {
            get { return contratistaEquipo; }
            set
            {
                // Same empty-string and 79-character cut as ContratistaPrincipal.
                if (string.IsNullOrEmpty(value))
                    contratistaEquipo = string.Empty;
                else
                    contratistaEquipo = value.Length > (80) ? value.Substring(0, (80 - 1)) : value;
            }
        }

        private string contratistaFletes;
        /// <summary>
        /// Campo para poner el nombre del Cliente que contrata el flete
        /// Cliente que renta los fletes
        /// </summary>
        public virtual string ContratistaFletes
        {
            get { return contratistaFletes; }
            set
            {
                // Same empty-string and 79-character cut as ContratistaPrincipal.
                if (string.IsNullOrEmpty(value))
                    contratistaFletes = string.Empty;
                else
                    contratistaFletes = value.Length > (80) ? value.Substring(0, (80 - 1)) : value;
            }
        }

        private string contratistaServicios;
        /// <summary>
        /// Campo para poner el nombre del Cliente que contrata los servicios
        /// </summary>
        public virtual string ContratistaServicios
        {
            get { return contratistaServicios; }
            set
            {
                // Same empty-string and 79-character cut as ContratistaPrincipal.
                if (string.IsNullOrEmpty(value))
                    contratistaServicios = string.Empty;
                else
                    contratistaServicios = value.Length > (80) ? value.Substring(0, (80 - 1)) : value;
            }
        }

        private decimal precioTotalContratista;
        /// <summary>
        /// Precio Total acordado con el Contratista, propiedad no mapeable 
        /// en el colector de los datos módulo contratista
        /// </summary>
        public virtual decimal PrecioTotalContratista
        {
            get { return precioTotalContratista; }
            set { precioTotalContratista = value; }
        }

        private decimal precioManoDeObraContratista;
        /// <summary>
        /// Precio MDO acordado con el Contratista, propiedad no mapeable 
        /// en el colector de los datos módulo contratista
        /// </summary>
        public virtual decimal PrecioManoDeObraContratista
        {
            get { return precioManoDeObraContratista; }
            set { precioManoDeObraContratista = value; }
        }

        /// <summary>
        /// Only stored here; nothing in this class computes it from progress.
        /// </summary>
        private decimal importeTotalContratista;
        /// <summary>
        /// Importe Real acumulado en base al avance real físico de la tarea, valor no persistente para el cálculo de avance real.
        /// </summary>
        public virtual decimal ImporteTotalContratista
        {
            get { return importeTotalContratista; }
            set { importeTotalContratista = value; }
        }

        private string obraContratista;

        public virtual string ObraContratista
        {
            get { return obraContratista; }
            set { obraContratista = value; }
        }

        private int frente;

        public virtual int Frente
        {
            get { return frente; }
            set { frente = value; }
        }

        private string frenteDatos1;

        public virtual string FrenteDatos1
        {
            get { return frenteDatos1; }
            set { frenteDatos1 = value; }
        }

        private string frenteDatos2;

        public virtual string FrenteDatos2
        {
            get { return frenteDatos2; }
            set { frenteDatos2 = value; }
        }

        private string frenteDatos3;

        public virtual string FrenteDatos3
        {
            get { return frenteDatos3; }
            set { frenteDatos3 = value; }
        }

        private string frenteDatos4;

        public virtual string FrenteDatos4
        {
            get { return frenteDatos4; }
            set { frenteDatos4 = value; }
        }

        private string frenteDatos5;

        public virtual string FrenteDatos5
        {
            get { return frenteDatos5; }
            set { frenteDatos5 = value; }
        }

        private string wbs;

        public virtual string WBS
        {
            get { return wbs; }
            set { wbs = value; }
        }

        /// <summary>
        /// The parent row's WBS, or null at the top of the tree; it goes through RenglonPadre, so a
        /// parent that is not a Tarea throws InvalidCastException.
        /// </summary>
        public virtual string WBSAgrupador
        {
            get
            {
                return RenglonPadre == null ? null : RenglonPadre.WBS;
            }
        }

        /// <summary>
        /// Stored child count; it is not derived from RenglonesHijos, so the two can differ unless
        /// the caller keeps them in step.
        /// </summary>
        private int numHijos;

        public virtual int NumHijos
        {
            get { return numHijos; }
            set { numHijos = value; }
        }
        #endregion Contratistas

        /// <summary>
        /// Casts Padre to Tarea, so a Padre of any other type throws InvalidCastException.
        /// A null Padre gives null.
        /// </summary>
        [DisplayName("Agrupador")]
        public virtual Tarea RenglonPadre
        {
            get { return (Tarea)Padre; }
        }

        /// <summary>
        /// Id modelo OID, esta propiedad se deja debido a que en algunos módulos es requerida.
        /// Se va por la garantía.
        /// </summary>
        public virtual int Oid
        {
            // Same value as Id, read-only.
            get { return Id; }
        }

        /// <summary>
        /// Se deja este campo debido a que es usado en reportes del IOpus.Desktop que es exclusivo
        /// de programación, el campo ya esta apuntando a propiedades reales que calculan en el nuevo programa
        /// de cliente OPUS, el dar de baja la funcionalidad impacta negativamente en el módulo web del 
        /// mismo software.
        /// </summary>
        public virtual string BarraPeriodo
        {
            // Always empty; the reports that bind to it get a blank value.
            get { return ""; }
        }

        /// <summary>
        /// Se deja este campo debido a que es usado en reportes del IOpus.Desktop que es exclusivo
        /// de programación, el campo ya esta apuntando a propiedades reales que calculan en el nuevo programa
        /// de cliente OPUS, el dar de baja la funcionalidad impacta negativamente en el módulo web del 
        /// mismo software.
        /// </summary>
        public virtual string BarraAvance
        {
            get { return ""; }
        }

        /// <summary>
        /// Same parent as RenglonPadre, with the same cast rule.
        /// </summary>
        public virtual Tarea AgrupadorPadre
        { get { return RenglonPadre; } }

        /// <summary>
        /// Fecha de inicio de la Tarea. Para propósitos de optimización de Gantt.
        /// </summary>
        public virtual DateTime FechaInicio
        {
            // The Gantt start reads and writes the real start, not the planned one.
            get { return InicioReal; }
            set { InicioReal = value; }
        }

        /// <summary>
        /// Fecha de término de la Tarea. Para propósitos de optimización de Gantt.
        /// </summary>
        public virtual DateTime FechaFin
        {
            // The Gantt end is the real end date; writing it changes TerminoReal.
            get { return TerminoReal; }
            set { TerminoReal = value; }
        }

        /// <summary>
        /// Fecha de inicio real original de la Tarea. Para propósitos de optimización de Gantt.
        /// </summary>
        public virtual DateTime FechaInicioOriginal
        {
            // Alias for InicioRealOriginal in both directions.
            get { return InicioRealOriginal; }
            set { InicioRealOriginal = value; }
        }

        private IList<Tarea> renglonesHijo;

        public virtual IList<Tarea> RenglonesHijos
        {
            get { return renglonesHijo; }
            set { renglonesHijo = value; }
        }

        /// <summary>
        /// Fixed origin: every Tarea reports itself as coming from the work site plan.
        /// </summary>
        public virtual TipoOrigenEnPrograma OrigenEnPrograma
        {
            get { return TipoOrigenEnPrograma.Obra; }
        }

        /// <summary>
        /// Precio unitario utilizado en programa de cliente.
        /// </summary>
        public virtual decimal PrecioUnitario 
        {
            // The client-program unit price is the planning cost; assignments are ignored.
            get { return CostoPlaneacion; }
            set {} 
        }

        /// <summary>
        /// ClaveDeRenglon para programa de cliente
        /// </summary>
        public virtual string ClaveDeRenglon
        {
            // Reads and writes the base entity's key.
            get { return Clave; }
            set { Clave = value; }
        }

        /// <summary>
        /// Unidades ejecutoras: unidad de trabajo utilizada en programa de cliente.
        /// </summary>
        public virtual decimal UEjecutoras
        {
            // Always one executing unit; assignments are ignored.
            get { return 1; }
            set { }
        }

        /// <summary>
        /// Días de Esfuerzo: duración de la actividad en días.
        /// </summary>
        public virtual double Esfuerzo
        {
            // Converts between the real duration in decimal and double. The double-to-decimal cast
            // throws OverflowException for NaN, infinities or values out of decimal range.
            get { return (double)DuracionReal; }
            set { DuracionReal = (decimal)value; }
        }

        /// <summary>
        /// Indica que la actividad se programa como un precio unitario.
        /// </summary>
        public virtual bool ProgramaSegunRendimiento
        {
            // True only for the "Rendimiento" calculation type; assignments are ignored, so change
            // TipoRendimiento instead.
            get { return TipoRendimiento == TipoCalculoRendimiento.Rendimiento; }
            set { }
        }

        /// <summary>
        /// Tipo de renglón utilizado en programa de cliente.
        /// </summary>
        public virtual TipoRenglonPrograma TipoRenglonPrograma
        {
            // Maps the root to a group, grouping rows to activities, and leaves and any other type
            // to packages.
            get
            {
                if (Tipo == TipoRenglon.Raiz)
                    return TipoRenglonPrograma.Grupo;
                if (Tipo == TipoRenglon.Agrupador)
                    return TipoRenglonPrograma.Actividad;
                return TipoRenglonPrograma.Paquete;
            }
        }

        #region Polimorfismos del módulo Ingeniería y Programas (multiplanes)
        /// <summary>
        /// Atributo IDictionary para utilizar en clases de ingeniería en programas personalizados.
        /// </summary>
        public virtual IDictionary<DateTime, decimal> DistribucionDiaria
        {
            // Same dictionary object as CantidadesPorDia, so changes through either one show in
            // both.
            get { return CantidadesPorDia; }
        }
        /// <summary>
        /// Atributos para polimorfismos de clases que utiliza programas personalizados.
        /// </summary>
        public virtual decimal Rendimiento
        {
            // Fixed output rate of 1 for the shared programming interface.
            get { return 1.0m; }
        }
        /// <summary>
        /// Incoming links; AddPredecesora adds to this list and sets the link's end task to this
        /// task.
        /// </summary>
        private IList<Vinculo> vinculosPredecesoras;

        public virtual IList<Vinculo> VinculosPredecesoras
        {
            get { return vinculosPredecesoras; }
            set { vinculosPredecesoras = value; }
        }
        private IList<Vinculo> vinculosSucesoras;
        /// <summary>
        /// Vinculos o relaciones sucesoras de la tarea.
        /// </summary>
        public virtual IList<Vinculo> VinculosSucesoras
        {
            get { return vinculosSucesoras; }
            set { vinculosSucesoras = value; }
        }

        /// <summary>
        /// Sets the link's start task to this task and then appends it. Nothing checks for
        /// duplicates, and a null list (possible through the setter) makes Add throw.
        /// </summary>
        public virtual void AddSucesora(Vinculo vinculo)
        {
            vinculo.TareaInicio = this;
            vinculosSucesoras.Add(vinculo);
        }

        /// <summary>
        /// Mirror of AddSucesora: the link's end task becomes this task before it joins the
        /// predecessor list.
        /// </summary>
        public virtual void AddPredecesora(Vinculo vinculo)
        {
            vinculo.TareaFin = this;
            vinculosPredecesoras.Add(vinculo);
        }

        public virtual IList<ComponenteRecurso> ObtieneComponentesQueDefinenRendimiento()
        {
            // Every component must be a ComponenteRecurso, since Cast throws InvalidCastException
            // on any other type. Only those flagged as defining the output rate are returned, in a
            // new list.
            return Componentes.Cast<ComponenteRecurso>().Where(t => t.DefineRendimiento).ToList();
        }
        #endregion Polimorfismos del módulo Ingeniería y Programas (multiplanes)

        #region Datos del renglón de presupuesto (explosión de recursos)
        /// <summary>
        /// Budget-row data that the resource explosion copies and reads: row and grouping numbers,
        /// the row's resource flags and costs, its quantity per unit price and the free fields.
        /// </summary>
        public virtual int NumeroFila { get; set; }
        public virtual int NumeroPresupuestalSecundario { get; set; }
        public virtual int NumeroAgrupacion { get; set; }
        public virtual int NumeroNivel { get; set; }
        public virtual decimal CantXCU { get; set; }
        public virtual string IdFilaRecursoP { get; set; }
        public virtual string Desglose { get; set; }
        public virtual string Proveedor { get; set; }
        public virtual string String1 { get; set; }
        public virtual string String2 { get; set; }
        public virtual string String3 { get; set; }
        public virtual string String4 { get; set; }
        public virtual string String5 { get; set; }
        public virtual string String6 { get; set; }
        public virtual double Double1 { get; set; }
        public virtual double Double2 { get; set; }
        public virtual double Double3 { get; set; }
        public virtual double Double4 { get; set; }
        public virtual double Double5 { get; set; }
        public virtual bool Boolean1 { get; set; }
        public virtual bool Boolean2 { get; set; }
        public virtual bool Boolean3 { get; set; }
        public virtual bool Boolean4 { get; set; }
        public virtual bool Boolean5 { get; set; }
        public virtual DateTime Creado { get; set; }
        public virtual DateTime Modificado { get; set; }
        public virtual int User_id { get; set; }
        public virtual int BaseCalendario { get; set; }
        public virtual bool Irreductible { get; set; }
        public virtual bool TareaCritica { get; set; }
        public virtual DateTime FechaCambio1 { get; set; }
        public virtual DateTime FechaCambio2 { get; set; }
        public virtual DateTime FechaCambio3 { get; set; }
        public virtual DateTime FechaCambio4 { get; set; }
        public virtual DateTime FechaCambio5 { get; set; }
        public virtual double CostoIndirecto { get; set; }
        public virtual double CostoMO { get; set; }
        public virtual double ImporteMaterial { get; set; }
        public virtual double CostoFijoMateriales { get; set; }
        public virtual double ImporteMO { get; set; }
        public virtual double FactorSalarioReal { get; set; }
        public virtual bool TieneRendimiento { get; set; }
        public virtual double ImporteMOeK { get; set; }
        public virtual double CostoFijoMO { get; set; }
        public virtual double Sueldo { get; set; }
        public virtual bool GeneraIVA { get; set; }
        public virtual double Indirecto { get; set; }
        public virtual bool Auxiliar { get; set; }
        public virtual double FactorCapitalHumano { get; set; }
        public virtual double MenorCapacidadDefinida { get; set; }
        public virtual bool FacturacionDatoPatronalACargoEmpresa { get; set; }
        public virtual bool Aprovisionar { get; set; }
        public virtual bool GeneraFianza { get; set; }
        public virtual bool Material { get; set; }
        public virtual bool Producto { get; set; }
        public virtual bool Monetario { get; set; }
        public virtual int OrigenPrecioUnitario { get; set; }
        public virtual int EspecialidadId { get; set; }
        #endregion

        /// <summary>
        /// Warehouse item of the contract that the task is contracted under.
        /// </summary>
        public virtual Opus.Control.Domain.Contratos.ComponenteEstadoDeBodega ContratoPartida { get; set; }
    }
}
