#region

using System;
using System.Runtime.CompilerServices;
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain;
using Jalrerex.Commons.Data.Atributos;
using Jalrerex.Container;
using JalreRex.Commons.Localization;
using JalreRex.Commons.Rounding;
using JalreRex.Domain;
using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.PlanDeEjecucion;

#endregion

namespace Opus.Control.Domain.Recursos
{
    /// <summary>
    /// Clase del dominio que representa la relación de Root con ComponenteRecurso.
    /// </summary>
    public class ComponenteRecurso : Entity, IComponente, IComponenteDeProgramable
    {
        #region Atributos

        /// <summary>
        /// El recurso asociado.
        /// </summary>
        protected Recurso RecursoAsociado;

        /// <summary>
        /// La composición padre del recurso.
        /// </summary>
        protected IDesglosable Padre;

        private decimal cantidad;
        private decimal cantidadRelativa;
        private decimal total;
        private ICultureFormat cultureInfo;
        private int costoDecimals;
        private int cantidadDecimals;
        private int posicion;
        private bool definerendimiento;
        private string nivelConfiabilidad;
        private decimal factorRendimientoBase;
        private decimal factorRendimiento1;
        private decimal factorRendimiento2;
        private string factorDescripcionRendimientoBase;
        private string factorDescripcionRendimiento1;
        private string factorDescripcionRendimiento2;
        private decimal rendimiento;
        private decimal unoRendimiento;
        private decimal uEjecutoras;
        private decimal totalRendimiento;
        private bool fijar;
        private decimal turnos;
        private string familia;
        private string subFamilia;
        private bool indivisible;
        private decimal peso;
        private string claveUsuario;
        private TipoDeComponenteDeProgramable tipoDeComponente;
        private decimal costoPlaneacion;
        private bool cantidadEnBaseARendimiento;

        #endregion

        #region Constructores

        /// <summary>
        /// Constructor por omisión. Inicializar los atributos.
        /// </summary>
        /// <remarks>
        /// Este constructor es requerido por NHibernate.
        /// </remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ComponenteRecurso()
        {
            // The rounding precisions come from the container's ICultureFormat. Until this runs,
            // both precisions are 0, and every Precision call would round to whole numbers.
            InicializaCultureInfo();
        }

        /// <summary>
        /// Constructor con padre y recurso asociado.
        /// </summary>
        /// <param name="unaComposicion">La composición padre para el recurso actual.</param>
        /// <param name="unRecurso">Referencia del recurso asociado a la relación.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ComponenteRecurso(IDesglosable unaComposicion, Recurso unRecurso)
        {
            RecursoAsociado = unRecurso;
            Padre = unaComposicion;
            // The factors start at 1. The parameterless constructor skips this step, so instances
            // created that way keep 0 until the factors are set.
            InicializarFactores();
            InicializaCultureInfo();
            
            // A new component takes its initial planning cost from the resource. unRecurso must
            // not be null, or this line throws.
            if (Id == 0)
            {
                CostoPlaneacion = unRecurso.CostoPlaneacion;
            }
        }

        #endregion

        #region Propiedades

        /// <summary>
        /// Referencia de la entidad padre.
        /// </summary>
        public virtual IDesglosable EntidadPadre
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Padre;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => Padre = value;
        }

        /// <summary>
        /// Acceso al recurso asociado.
        /// </summary>
        public virtual Recurso Recurso
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => RecursoAsociado;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The resource can be assigned only once. Once it is set, later assignments are
                // ignored, including null.
                if (RecursoAsociado == null)
                {
                    RecursoAsociado = value;
                    // The cost is copied from the resource only for an entity that has not been
                    // persisted yet, so a loaded component keeps its stored planning cost.
                    if (Id == 0)
                    {
                        CostoPlaneacion = RecursoAsociado.CostoPlaneacion;
                    }
                }
            }
        }

        /// <summary>
        /// Propiedad que obtiene o establece la cantidad relativa del componente a su padre.
        /// </summary>
        public virtual decimal CantidadRelativa
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.cantidadRelativa;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The value is accepted only for labour or machinery under a Tarea. In every other
                // case the assignment is silently ignored. RecursoAsociado must be set, or reading
                // TipoRecurso throws.
                if (RecursoAsociado.TipoRecurso == TipoRecurso.Empleado ||
                    RecursoAsociado.TipoRecurso == TipoRecurso.Maquinaria)
                {
                    if (Padre is Tarea)
                    {
                        this.cantidadRelativa = value;
                    }
                }
            }
        }

        /// <summary>
        /// Propiedad que obtiene o establece la posición del componente.
        /// </summary>
        [Reportable(false)]
        public virtual int Posicion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.posicion;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this.posicion = value;
        }

        /// <summary>
        /// Obtiene o establece si el componente si define rendimiento o no.
        /// </summary>
        public virtual bool DefineRendimiento
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.definerendimiento;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this.definerendimiento = value;
        }

        /// <summary>
        /// Cantidad de este Recurso en la composición.
        /// </summary>
        public virtual decimal Cantidad
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.cantidad;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this.cantidad = value;
        }

        /// <summary>
        /// El total de costo calculado para este recurso.
        /// </summary>
        public virtual decimal Total
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => CalcularTotal();
            // The stored value is overwritten by CalcularTotal on the next read, so setting Total
            // directly has no lasting effect.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this.total = value;
        }

        /// <summary>
        /// Obtiene o establece el campo Nivel de Confiabilidad del componente del recurso.
        /// </summary>
        public virtual string NivelConfiabilidad
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.nivelConfiabilidad;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this.nivelConfiabilidad = value;
        }

        /// <summary>
        /// Obtiene o establece el campo FactorRendimientoBase del componente del recurso.
        /// </summary>
        public virtual decimal FactorRendimientoBase
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.factorRendimientoBase;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this.factorRendimientoBase = value;
        }

        /// <summary>
        /// Obtiene o establece el campo FactorRendimiento1 del componente del recurso.
        /// </summary>
        public virtual decimal FactorRendimiento1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.factorRendimiento1;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this.factorRendimiento1 = value;
        }

        /// <summary>
        /// Obtiene o establece el campo FactorRendimiento2 del componente del recurso.
        /// </summary>
        public virtual decimal FactorRendimiento2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.factorRendimiento2;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this.factorRendimiento2 = value;
        }

        /// <summary>
        /// Obtiene o establece el campo FactorDescripcionRendimientoBase del componente del recurso.
        /// </summary>
        public virtual string FactorDescripcionRendimientoBase
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.factorDescripcionRendimientoBase;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this.factorDescripcionRendimientoBase = value;
        }

        /// <summary>
        /// Obtiene o establece el campo FactorDescripcionRendimiento1 del componente del recurso.
        /// </summary>
        public virtual string FactorDescripcionRendimiento1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.factorDescripcionRendimiento1;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this.factorDescripcionRendimiento1 = value;
        }

        /// <summary>
        /// Obtiene o establece el campo FactorDescripcionRendimiento2 del componente del recurso.
        /// </summary>
        public virtual string FactorDescripcionRendimiento2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.factorDescripcionRendimiento2;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this.factorDescripcionRendimiento2 = value;
        }

        /// <summary>
        /// Obtiene el tipo de unidad del componente del recurso.
        /// </summary>
        public virtual TipoDeUnidadDeProgramable TipoDeUnidad
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (Recurso != null && Recurso.UnidadMedida != null)
                {
                    switch (Recurso.UnidadMedida.Tipo)
                    {
                        case TipoUnidadMedida.Tiempo:
                            return TipoDeUnidadDeProgramable.Tiempo;
                        default:
                            return TipoDeUnidadDeProgramable.Generica;
                    }
                }
                else
                {
                    return TipoDeUnidadDeProgramable.Generica;
                }
            }
        }

        /// <summary>
        /// Obtiene la unidad de tiempo del recurso.
        /// </summary>
        string IComponenteDeProgramable.UnidadTiempo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Recurso == null ? string.Empty : Recurso.UnidadMedida.ObtieneUnidadDelRecurso();
        }

        /// <summary>
        /// Obtiene o establece el campo Rendimiento del componente del recurso.
        /// </summary>
        public virtual decimal Rendimiento
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.rendimiento;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this.rendimiento = value;
        }

        /// <summary>
        /// Obtiene o establece el campo UnoRendimiento del componente del recurso.
        /// </summary>
        public virtual decimal UnoRendimiento
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.unoRendimiento;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this.unoRendimiento = value;
        }

        /// <summary>
        /// Obtiene o establece el campo UEjecutoras del componente del recurso.
        /// </summary>
        public virtual decimal UEjecutoras
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.uEjecutoras;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this.uEjecutoras = value;
        }

        /// <summary>
        /// Obtiene o establece el campo TotalRendimiento del componente del recurso.
        /// </summary>
        public virtual decimal TotalRendimiento
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.totalRendimiento;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this.totalRendimiento = value;
        }

        /// <summary>
        /// Obtiene o establece el campo Fijar del componente del recurso.
        /// </summary>
        public virtual bool Fijar
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.fijar;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this.fijar = value;
        }

        /// <summary>
        /// Obtiene o establece el campo Turnos del componente del recurso.
        /// </summary>
        public virtual decimal Turnos
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.turnos;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this.turnos = value;
        }

        /// <summary>
        /// Obtiene o establece el campo Familia del componente del recurso.
        /// </summary>
        public virtual string Familia
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.familia;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this.familia = value;
        }

        /// <summary>
        /// Obtiene o establece el campo SubFamilia del componente del recurso.
        /// </summary>
        public virtual string SubFamilia
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.subFamilia;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this.subFamilia = value;
        }

        /// <summary>
        /// Obtiene o establece el campo Indivisible del componente del recurso.
        /// </summary>
        public virtual bool Indivisible
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.indivisible;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this.indivisible = value;
        }

        /// <summary>
        /// Obtiene o establece el campo Peso del componente del recurso.
        /// </summary>
        public virtual decimal Peso
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.peso;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this.peso = value;
        }

        /// <summary>
        /// Obtiene o establece el campo ClaveUsuario del componente del recurso.
        /// </summary>
        public virtual string ClaveUsuario
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.claveUsuario;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this.claveUsuario = value;
        }

        /// <summary>
        /// Obtiene o establece el campo Clave del componente del recurso.
        /// </summary>
        public override string Clave
        {
            // Clave, Descripcion, Comentarios and the related properties read and write the shared
            // Recurso, so a change made through one component is visible in every component that
            // uses the same resource.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => RecursoAsociado == null ? string.Empty : RecursoAsociado.Clave;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (RecursoAsociado != null)
                {
                    RecursoAsociado.Clave = value;
                }
            }
        }

        /// <summary>
        /// Obtiene o establece el campo TipoDeComponente del componente del recurso.
        /// </summary>
        public virtual TipoDeComponenteDeProgramable TipoDeComponente
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.tipoDeComponente;
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set => this.tipoDeComponente = value;
        }

        /// <summary>
        /// Obtiene el campo Unidad del componente del recurso.
        /// </summary>
        public virtual string Unidad
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => ClaveUnidad;
        }

        /// <summary>
        /// Obtiene o establece el campo Descripcion del componente del recurso.
        /// </summary>
        public override string Descripcion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => RecursoAsociado == null ? string.Empty : RecursoAsociado.Descripcion;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (RecursoAsociado != null)
                {
                    RecursoAsociado.Descripcion = value;
                }
            }
        }

        /// <summary>
        /// Obtiene o establece el campo Comentarios del componente del recurso.
        /// </summary>
        public virtual string Comentarios
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => RecursoAsociado == null ? string.Empty : RecursoAsociado.Comentarios;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (RecursoAsociado != null)
                {
                    RecursoAsociado.Comentarios = value;
                }
            }
        }

        /// <summary>
        /// Obtiene o establece el campo Actualizacion del componente del recurso.
        /// </summary>
        public virtual DateTime Actualizacion
        {
            // Without a resource, this returns the current date rather than a stored value.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => RecursoAsociado == null ? DateTime.Today : RecursoAsociado.Actualizacion;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (RecursoAsociado != null)
                {
                    RecursoAsociado.Actualizacion = value;
                }
            }
        }

        /// <summary>
        /// Obtiene el campo ClaveUnidad del componente del recurso.
        /// </summary>
        public virtual string ClaveUnidad
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => RecursoAsociado == null ? string.Empty : RecursoAsociado.ClaveUnidad;
        }

        /// <summary>
        /// Obtiene o establece el campo Composicion del componente del recurso.
        /// </summary>
        public virtual Composicion Composicion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => RecursoAsociado == null ? Composicion.Ninguno : RecursoAsociado.Composicion;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (RecursoAsociado != null)
                {
                    RecursoAsociado.Composicion = value;
                }
            }
        }

        /// <summary>
        /// Obtiene o establece el campo TipoRecurso del componente del recurso.
        /// </summary>
        public virtual TipoRecurso TipoRecurso
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => RecursoAsociado == null ? TipoRecurso.Ninguno : RecursoAsociado.TipoRecurso;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (RecursoAsociado != null)
                {
                    RecursoAsociado.TipoRecurso = value;
                }
            }
        }

        /// <summary>
        /// Obtiene o establece el campo TipoSubContrato del componente del recurso.
        /// </summary>
        public virtual TipoSubContrato TipoSubContrato
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => RecursoAsociado == null ? TipoSubContrato.Ninguno : RecursoAsociado.TipoSubContrato;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (RecursoAsociado != null)
                {
                    RecursoAsociado.TipoSubContrato = value;
                }
            }
        }

        /// <summary>
        /// Obtiene o establece el campo UnidadMedida del componente del recurso.
        /// </summary>
        public virtual UnidadMedida UnidadMedida
        {
            // Unlike the other pass-through properties, this one has no null guard, so it throws
            // when no resource is set.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => RecursoAsociado.UnidadMedida;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => RecursoAsociado.UnidadMedida = value;
        }

        /// <summary>
        /// Obtiene o establece el campo CostoPlaneacion del componente del recurso.
        /// </summary>
        public virtual decimal CostoPlaneacion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.costoPlaneacion;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this.costoPlaneacion = value;
        }

        /// <summary>
        /// Administrable
        /// </summary>
        public virtual bool Administrable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Recurso == null ? false : Recurso.Administrable;
        }

        /// <summary>
        /// Obtiene o establece si el componente es en base al rendimiento o no.
        /// </summary>
        public virtual bool CantidadEnBaseARendimiento
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.cantidadEnBaseARendimiento;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this.cantidadEnBaseARendimiento = value;
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Establece la cantidad y calcula el rendimiento en base a éste valor.
        /// </summary>
        /// <param name="newCantidad">Valor de la nueva cantidad.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SetCantidad(decimal newCantidad)
        {
            Cantidad = newCantidad;
            // Rendimiento is kept as the reciprocal of Cantidad, so a quantity of 4 gives a yield
            // of 0.25. A zero quantity gives a zero yield instead of a division by zero.
            Rendimiento = Cantidad != 0 ? 1M / Cantidad : 0;
            var tarea = EntidadPadre as Tarea;

            if (tarea != null)
            {
                // For a task with a positive quantity, the relative quantity is the unit quantity
                // scaled by the task quantity. The CantidadRelativa setter only stores the value
                // when the resource is labour or machinery and the parent is a Tarea, so for any
                // other resource type this assignment is dropped.
                if (tarea.Cantidad > 0)
                {
                    CantidadRelativa = Cantidad * tarea.Cantidad;
                }
                else if (tarea.Cantidad == 0 && (RecursoAsociado.TipoRecurso == TipoRecurso.Empleado ||
                                                 RecursoAsociado.TipoRecurso == TipoRecurso.Maquinaria))
                {
                    CantidadRelativa = Cantidad;
                }
            }

            CalcularTotal();
        }

        /// <summary>
        /// Establece el rendimiento y calcula la cantidad en base a éste valor.
        /// </summary>
        /// <param name="newRendimiento">Valor del nuevo rendimiento.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SetRendimiento(decimal newRendimiento)
        {
            Rendimiento = newRendimiento;
            // This is the inverse of SetCantidad: a yield of 0.25 gives a quantity of 4. A zero
            // yield gives a zero quantity.
            Cantidad = Rendimiento != 0 ? 1M / Rendimiento : 0;
            var tarea = EntidadPadre as Tarea;

            // Unlike SetCantidad and SetTotal, this method has no branch for a zero task quantity,
            // so CantidadRelativa keeps its earlier value in that case.
            if (tarea != null && tarea.Cantidad > 0)
            {
                CantidadRelativa = Cantidad * tarea.Cantidad;
            }

            CalcularTotal();
        }

        /// <summary>
        /// Establece el total del recurso y recalcula la cantidad y rendimiento en base a este valor.
        /// </summary>
        /// <param name="newTotal">Valor del nuevo total.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SetTotal(decimal newTotal)
        {
            ActualizaCostoPlaneacion();
            this.total = newTotal;
            // Quantity is taken back from the total by dividing it by the planning cost. A
            // cost that rounds to zero gives a zero quantity instead of a division by zero.
            // ActualizaCostoPlaneacion runs first so that the divisor is
            // the resource's current cost, unless the parent task has its costs locked. Example:
            // with a total of 100 and a cost of 30, the quantity is 3.3333 at 4 decimals.
            Cantidad = CostoPlaneacion.Precision(this.costoDecimals) != 0
                ? (this.total.Precision(this.costoDecimals) / CostoPlaneacion.Precision(this.costoDecimals)).Precision(this.cantidadDecimals)
                : 0;
            Rendimiento = Cantidad != 0 ? 1M / Cantidad : 0;
            var tarea = EntidadPadre as Tarea;

            if (tarea != null)
            {
                if (tarea.Cantidad > 0)
                {
                    CantidadRelativa = Cantidad * tarea.Cantidad;
                }
                else if (tarea.Cantidad == 0 && (RecursoAsociado.TipoRecurso == TipoRecurso.Empleado ||
                                                 RecursoAsociado.TipoRecurso == TipoRecurso.Maquinaria))
                {
                    CantidadRelativa = Cantidad;
                }
            }

            // The final recalculation rebuilds the total from the rounded quantity, so the stored
            // total can drift from newTotal. Example: 100 / 30 rounds to 3.3333, which rebuilds to
            // 99.999 and is stored as 100.00 at 2 decimals. With other values the result may be
            // off by one unit in the last digit.
            CalcularTotal();
        }

        /// <summary>
        /// Recalcula el total del componente en base a la cantidad y al costo de planeación.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual decimal CalcularTotal()
        {
            if (RecursoAsociado == null)
            {
                this.total = 0.0M;
            }
            else
            {
                // Total is rebuilt on every read of the Total property, so any value stored
                // through the Total setter or SetTotal is replaced here. Cost is rounded to
                // costoDecimals and quantity to cantidadDecimals before multiplying, and the
                // product is rounded again to costoDecimals. Example: with 2 cost decimals and 4
                // quantity decimals, a cost of 150.456 and a quantity of 0.33335 give 150.46 ×
                // 0.3334 = 50.163364, which is stored as 50.16.
                this.total = (CostoPlaneacion.Precision(this.costoDecimals) * Cantidad.Precision(this.cantidadDecimals)).Precision(this.costoDecimals);
            }

            return this.total;
        }

        /// <summary>
        /// Obtiene el total en base a la Paga Base
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual decimal TotalSalarioBase()
        {
            if (this.RecursoAsociado == null)
            {
                this.total = 0.0M;
            }
            else
            {
                // This overwrites the same total field that CalcularTotal uses, so a later read of
                // Total brings back the planning-cost figure.
                this.total = (this.RecursoAsociado.SalarioBase.Precision(this.costoDecimals) * this.Cantidad.Precision(this.cantidadDecimals)).Precision(this.costoDecimals);
            }

            return this.total;
        }
        
        /// <summary>
        /// Obtiene el total en base al salario de destajo máximo propuesto
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual decimal TotalDestajoMaximo()
        {
            if (this.RecursoAsociado == null)
            {
                this.total = 0.0M;
            }
            else
            {
                // Like TotalSalarioBase, this overwrites the shared total field and uses the same
                // rounding as CalcularTotal.
                this.total = (this.RecursoAsociado.SalarioDestajoMaximoPropuesta.Precision(this.costoDecimals) * this.Cantidad.Precision(this.cantidadDecimals)).Precision(this.costoDecimals);
            }

            return this.total;
        }

        /// <summary>
        /// Actualiza el costo de planeación y recalcula el total y el rendimiento del componente.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void RecalcularRecurso()
        {
            if (RecursoAsociado == null)
            {
                return;
            }

            ActualizaCostoPlaneacion();
            // This sets the total directly from the refreshed cost. Cantidad and CantidadRelativa
            // are not changed here.
            this.total = (CostoPlaneacion.Precision(this.costoDecimals) * Cantidad.Precision(this.cantidadDecimals)).Precision(this.costoDecimals);
            // The yield is computed from the rounded quantity, so it matches the quantity that the
            // total was built from.
            Rendimiento = Cantidad.Precision(this.cantidadDecimals) != 0 ? 1M / Cantidad.Precision(this.cantidadDecimals) : 0.0M;
        }

        /// <summary>
        /// Recalcula el total en base a la cantidad y al costo de planeación del recurso.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void RecalcularTotal()
        {
            if (RecursoAsociado == null)
            {
                return;
            }

            ActualizaCostoPlaneacion();
            this.total = (CostoPlaneacion.Precision(this.costoDecimals) * Cantidad.Precision(this.cantidadDecimals)).Precision(this.costoDecimals);
        }

        /// <summary>
        /// Calcula la cantidad en el horas-hombre o horas-maquina
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void CalculaCantidad()
        {
            // RecursoAsociado must be set before this method is called, because it is dereferenced
            // without a null check.
            if (RecursoAsociado.TipoRecurso == TipoRecurso.Empleado ||
                RecursoAsociado.TipoRecurso == TipoRecurso.Maquinaria)
            {
                // Working backwards from the relative quantity only happens when the task quantity
                // is still positive after rounding, which avoids a division by zero. The result is
                // written to the field without rounding and does not recalculate the total or the
                // yield.
                if (Padre is Tarea tarea && tarea.Cantidad.Precision(this.cantidadDecimals) > 0)
                {
                    this.cantidad = this.cantidadRelativa.Precision(this.cantidadDecimals) / tarea.Cantidad.Precision(this.cantidadDecimals);
                }
            }
        }

        /// <summary>
        /// Actualiza el costo de planeacion si la tarea no tiene bloqueado sus costos
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ActualizaCostoPlaneacion()
        {
            // When the parent is not a Tarea, the cost is always refreshed. When the parent is a
            // Tarea with BloquearCosto set, the stored CostoPlaneacion is kept, so totals continue
            // to use the cost that was in effect when the lock was set.
            if (!(EntidadPadre is Tarea) || !(EntidadPadre as Tarea).BloquearCosto)
            {
                // Recurso must not be null here. SetTotal calls this method without checking
                // first, while RecalcularRecurso and RecalcularTotal check before calling it.
                CostoPlaneacion = this.Recurso.CostoPlaneacion;
            }
        }

        /// <summary>
        /// Método que reinicia los campos factores a su valor base.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InicializarFactores()
        {
            FactorRendimiento1 = 1;
            FactorRendimiento2 = 1;
            FactorRendimientoBase = 1;
        }

        #endregion

        #region Metodos Privados

        /// <summary>
        /// Método que obtiene las configuraciones de formato
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InicializaCultureInfo()
        {
            // The container must already have ICultureFormat registered before any instance is
            // created, including when NHibernate creates one through the parameterless
            // constructor.
            cultureInfo = IocContainer.Instance.GetContainer().Resolve<ICultureFormat>();
            // costoDecimals rounds costs and totals, and cantidadDecimals rounds quantities in
            // every calculation in this class.
            costoDecimals = cultureInfo.CurrencyDecimalDigits;
            cantidadDecimals = cultureInfo.MatrixDecimalDigits;
        }

        #endregion
    }
}
