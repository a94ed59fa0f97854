using System;
using System.Collections.Generic;

namespace Opus.Control.Domain.Contratos
{
    using Jalrerex.Commons.Data.Atributos;
    using JalreRex.Commons;
    using JalreRex.Commons.Rounding;
    using Jalrerex.Container;
    using JalreRex.Commons.Localization;
    using Opus.Control.Domain.Comunes;
    using Opus.Control.Domain.Contratistas;
    using Opus.Control.Domain.Proyecto;

    /// <summary>
    /// El contrato corresponde al forma legal que asegura un acuerdo 
    /// entre el contratista y el cliente (contratante); comprende una 
    /// relación de volúmenes de obra con su precio unitario para efectuar 
    /// la construcción de una obra determinada, provee la información a 
    /// todos los funcionarios involucrados con el proceso de contratación. 
    /// En su informacion general está ligado a un proyecto. 
    /// </summary>
    public class Contrato : EntidadPagable, IDesglosable, IPurchaseOrder, IOdooObject
    {
        private Opus.Control.Domain.Contratistas.Contratista contratista;
        private IList<IComponente> componentes;
        private decimal duracion;
        private readonly ICultureFormat cultureFormat;
        private decimal descuento;
        private decimal porcentajeDescuento;
        private decimal flete;
        private decimal impuesto;
        private decimal porcentajeImpuesto;
        private CProyecto proyecto;
        private Composicion composicion;
        private TipoContrato tipoContrato;
        private DateTime fecha;
        private DateTime fechaInicio;
        private DateTime fechaFin;
        private DateTime fechaInicioOriginal;
        private DateTime fechaFinOriginal;
        private string nombreContratista;
        private bool salidasAlmacen;
        
        private decimal importeContratado;
        private decimal importeAditivas;
        private decimal importeDeductivas;
        private decimal porcentajeAmortizacion;
        private decimal montoAnticipo;
        private int numeroAnticipos;
        private decimal porcentajeFondoGarantia;
        private decimal montoFondoGarantia;
        private decimal fletePorcentaje;

        private DateTime diaRecepcionEstimaciones;
        private DateTime diaRecepcionFacturas;
        private DateTime diaPago;
        private EstatusAvanceContrato estatus;
        private IList<ComponenteEstadoDeBodega> componentesBodega;
        private IList<ComponenteAnticipo> componentesAnticipo;
        private IList<ComponenteContrato> componentesInsumos;
        private bool tieneEstimaciones;
        private TipoRequisicionDelContrato tipoRequisicionDelContrato;
        private int clasificacion;

        private int idOdoo;

        public Contrato()
            : base()
        {
            // The culture format is resolved from the container during construction, so the
            // container must be configured before a Contrato is created. All rounding in the
            // amount setters depends on it.
            this.cultureFormat = IocContainer.Instance.GetContainer().Resolve<ICultureFormat>();
            // Defaults are set after cultureFormat is assigned. The collections start empty rather
            // than null, which lets PorcentajeAnticipo read Count on a new instance.
            this.InitContrato();
        }

        /// <summary>
        /// Proyecto al que pertenece este Contrato. Este campo es 
        /// el que permite generar la relación desde el lado contrato del proyecto
        /// </summary>
        public virtual CProyecto Proyecto
        {
            get
            {
                return this.proyecto;
            }

            set
            {
                this.proyecto = value;
            }
        }

        /// <summary>
		/// Obtiene o establece los componentes de los contratos.
		/// </summary>
		/// <value>The componentes.</value> 
		public virtual IList<IComponente> Componentes
        {
            get
            {
                return this.componentes;
            }

            set
            {
                this.componentes = value;
            }
        }

        [Reportable(false)]
        public virtual Composicion Composicion
        {
            get { return this.composicion; }
            set { this.composicion = value; }
        }

        public virtual TipoContrato TipoContrato
        {
            get { return this.tipoContrato; }
            set { this.tipoContrato = value; }
        }

        public virtual DateTime Fecha
        {
            get { return this.fecha; }
            set { this.fecha = value; }
        }

        /// <summary>
        /// Obtiene o establece la fecha de inicio
        /// </summary>
        public virtual DateTime FechaInicio
        {
            get { return this.fechaInicio; }
            set { this.fechaInicio = value; }
        }

        /// <summary>
        /// Obtiene o establece la fecha final
        /// </summary>
        public virtual DateTime FechaFin
        {
            get { return this.fechaFin; }
            set { this.fechaFin = value; }
        }

        /// <summary>
        /// Fecha de inicio original del contrato
        /// </summary>
        public virtual DateTime FechaInicioOriginal
        {
            get { return this.fechaInicioOriginal; }
            set { this.fechaInicioOriginal = value; }
        }

        /// <summary>
        /// Fecha fin original del contrato
        /// </summary>
        public virtual DateTime FechaFinOriginal
        {
            get { return this.fechaFinOriginal; }
            set { this.fechaFinOriginal = value; }
        }

        /// <summary>
        /// Obtiene o establece el plazo de realización de la obra
        /// </summary>
        public virtual decimal Duracion
        {
            get
            {
                // Duration counts both ends of the period, so equal start and end dates give 1.
                // Days ignores the time of day. Any value assigned through the setter is
                // overwritten on the next read.
                this.duracion = decimal.Parse((this.FechaFin.Subtract(this.FechaInicio).Days + 1).ToString());
                return this.duracion;
            }

            set
            {
                this.duracion = value;
            }
        }

        /// <summary>
        /// Obtiene o establece el contratista
        /// </summary>
        public virtual Contratista Contratista
        {
            get
            {
                return this.contratista;
            }

            set
            {
                this.contratista = value;
                // The stored contractor name is taken from Clave and becomes null when the
                // contractor is cleared.
                this.NombreContratista = this.contratista?.Clave;
            }
        }

        public virtual string NombreContratista
        {
            get { return this.nombreContratista; }
            set { this.nombreContratista = value; }
        }

        /// <summary>
		/// Razón social del contratista
		/// </summary>
		/// <value>The razon soc contratista.</value>
		public virtual string RazonSocialContratista
        {
            get
            {
                // Without a contractor this returns an empty string instead of null.
                if (this.contratista == null)
                {
                    return string.Empty;
                }

                return this.contratista.RazonSocial;
            }
        }

        /// <summary>
        /// Obtiene o establece un valor que indica si el contrato tiene 
        /// salidas de almacén
        /// </summary>
        public virtual bool SalidasAlmacen
        {
            get
            {
                return this.salidasAlmacen;
            }

            set
            {
                this.salidasAlmacen = value;
            }
        }

        /// <summary>
        /// Importe contratado
        /// </summary>
        public virtual decimal ImporteContratado
        {
            get { return this.importeContratado; }
            set
            {
                // Only the contracted amount is rounded when it is set. Additions and deductions
                // are stored as given and get rounded only where Monto is rounded in the
                // calculations.
                this.importeContratado = value.Precision(this.cultureFormat.CurrencyDecimalDigits);

                this.CalculaCargosDescuentos();
            }
        }

        /// <summary>
        /// Aditivas
        /// </summary>
        public virtual decimal ImporteAditivas
        {
            get { return this.importeAditivas; }
            set
            {
                this.importeAditivas = value;
                this.CalculaCargosDescuentos();
            }
        }

        /// <summary>
        /// Deductivas
        /// </summary>
        public virtual decimal ImporteDeductivas
        {
            get { return this.importeDeductivas; }
            set
            {
                this.importeDeductivas = value;
                this.CalculaCargosDescuentos();
            }
        }

        /// <summary>
        /// Importe Actual
        /// </summary>
        [System.ComponentModel.DisplayName("ImporteActual")]
        public override decimal Monto
        {
            // Monto is always derived from contracted amount plus additions minus deductions. The
            // setter ignores any value assigned to it.
            get { return ((this.ImporteContratado + this.ImporteAditivas) - this.ImporteDeductivas); }
            set { }
        }

        /// <summary>
        /// Obtiene o establece el porcentaje de anticipo
        /// </summary>
        public virtual decimal PorcentajeAnticipo
        {
            get
            {
                // The advance percentage lives on the first advance component. With no components
                // it reads as zero, and the setter does nothing.
                if (this.ComponentesAnticipo.Count > 0)
                {
                    return this.ComponentesAnticipo[0].PorcentajeDeAmortizacion;
                }

                return decimal.Zero;
            }

            set
            {
                // Writes go only to the first component. Any other advance components are never
                // changed here.
                if (this.ComponentesAnticipo.Count > 0)
                {
                    this.ComponentesAnticipo[0].PorcentajeDeAmortizacion = value;
                }
            }
        }

        /// <summary>
        /// Obtiene o establece el porcentaje de amortizacion
        /// </summary>
        public virtual decimal PorcentajeAmortizacion
        {
            get { return this.porcentajeAmortizacion; }
            set { this.porcentajeAmortizacion = value; }
        }

        /// <summary>
        /// Obtiene o establece el monto de anticipo
        /// </summary>
        public virtual decimal MontoAnticipo
        {
            get { return this.montoAnticipo; }
            // The advance amount can only be assigned inside this class or a derived one.
            protected set { this.montoAnticipo = value; }
        }

        /// <summary>
        /// Obtiene o establece el número de anticipos
        /// </summary>
        public virtual int NumeroAnticipos
        {
            get { return this.numeroAnticipos; }
            set { this.numeroAnticipos = value; }
        }

        /// <summary>
        /// Porcentaje de Fondo de Garantia
        /// </summary>
        public virtual decimal PorcentajeFondoGarantia
        {
            get { return this.porcentajeFondoGarantia; }
            set { this.porcentajeFondoGarantia = value; }
        }

        /// <summary>
        /// Monto de Fondo de Garantia
        /// </summary>
        public virtual decimal MontoFondoGarantia
        {
            get { return this.montoFondoGarantia; }
            set { this.montoFondoGarantia = value; }
        }

        /// <summary>
        /// Obtiene o establece el descuento en porcentaje
        /// </summary>
        public virtual decimal DescuentoPorcentaje
        {
            get
            {
                return this.porcentajeDescuento;
            }

            set
            {
                this.porcentajeDescuento = value.Precision(this.cultureFormat.PercentDecimalDigits);
                // The discount is computed here and then computed again the same way by
                // CalculaCargosDescuentos, which also refreshes the tax against the new base.
                this.descuento = (this.Monto.Precision(this.cultureFormat.CurrencyDecimalDigits) * this.porcentajeDescuento.Precision(this.cultureFormat.PercentDecimalDigits) / 100).Precision(this.cultureFormat.CurrencyDecimalDigits);
                this.CalculaCargosDescuentos();
            }
        }

        /// <summary>
        /// Obtiene o establece la cantidad de descuento
        /// </summary>
        public virtual decimal DescuentoMonto
        {
            get
            {
                return this.descuento;
            }

            set
            {
                this.descuento = value.Precision(this.cultureFormat.CurrencyDecimalDigits);

                // A zero amount gives a zero percentage, which avoids dividing by zero. The
                // recalculation that follows then also sets the discount to zero.
                if (this.Monto == decimal.Zero)
                {
                    this.porcentajeDescuento = 0;
                }
                else
                {
                    // The amount is turned back into a percentage rounded to PercentDecimalDigits,
                    // and then CalculaCargosDescuentos rebuilds the amount from that percentage.
                    // The stored discount can therefore drift from what was entered. Example with
                    // two percent digits: Monto 300 and a discount of 100 give 33.33%, which
                    // becomes a discount of 99.99.
                    this.porcentajeDescuento = ((this.descuento.Precision(this.cultureFormat.CurrencyDecimalDigits) * 100) / this.Monto.Precision(this.cultureFormat.CurrencyDecimalDigits)).Precision(this.cultureFormat.PercentDecimalDigits);
                }

                this.CalculaCargosDescuentos();
            }
        }

        /// <summary>
        /// Obtiene o establece el impuesto en porcentaje
        /// </summary>
        public virtual decimal ImpuestoPorcentaje
        {
            get
            {
                return this.porcentajeImpuesto;
            }

            set
            {
                // Unlike the other setters, this one does not call CalculaCargosDescuentos. The
                // tax uses the discount and freight as they stand now, so set those first.
                this.porcentajeImpuesto = value.Precision(this.cultureFormat.PercentDecimalDigits);
                decimal disponible = this.Monto.Precision(this.cultureFormat.CurrencyDecimalDigits) - this.descuento.Precision(this.cultureFormat.CurrencyDecimalDigits) + this.flete.Precision(this.cultureFormat.CurrencyDecimalDigits);
                this.impuesto = (disponible.Precision(this.cultureFormat.CurrencyDecimalDigits) * this.porcentajeImpuesto.Precision(this.cultureFormat.PercentDecimalDigits) / 100).Precision(this.cultureFormat.CurrencyDecimalDigits);
            }
        }

        /// <summary>
        /// Obtiene o establece la cantidad de impuesto
        /// </summary>
        public virtual decimal ImpuestoMonto
        {
            get
            {
                return this.impuesto;
            }

            set
            {
                // The amount set here stays until the next call to CalculaCargosDescuentos. Any
                // later change to an amount, discount or freight recomputes the tax from the
                // percentage derived below.
                this.impuesto = value.Precision(this.cultureFormat.CurrencyDecimalDigits);

                // With a zero amount, only the percentage is reset. The tax amount just assigned
                // is kept and still counts in TotalContrato.
                if (this.Monto == decimal.Zero)
                {
                    this.porcentajeImpuesto = 0;
                    return;
                }

                decimal disponible = this.Monto.Precision(this.cultureFormat.CurrencyDecimalDigits) - this.descuento.Precision(this.cultureFormat.CurrencyDecimalDigits) + this.flete.Precision(this.cultureFormat.CurrencyDecimalDigits);
                // If the discount plus freight leave a zero base, the percentage is set to zero to
                // avoid dividing by zero. The tax amount is kept as given.
                if (disponible.Precision(this.cultureFormat.CurrencyDecimalDigits) == decimal.Zero)
                {
                    this.porcentajeImpuesto = 0;
                    return;
                }

                this.porcentajeImpuesto = ((this.impuesto.Precision(this.cultureFormat.CurrencyDecimalDigits) * 100) / disponible.Precision(this.cultureFormat.CurrencyDecimalDigits)).Precision(this.cultureFormat.PercentDecimalDigits);
            }
        }

        /// <summary>
        /// Obtiene o establece el flete en porcentaje
        /// </summary>
        public virtual decimal FletePorcentaje
        {
            get
            {
                return this.fletePorcentaje;
            }

            set
            {
                // This percentage is only stored. Freight in the calculations comes from
                // FleteMonto alone.
                this.fletePorcentaje = value;
            }
        }

        /// <summary>
        /// Obtienee o establece la cantidad de flete
        /// </summary>
        public virtual decimal FleteMonto
        {
            get
            {
                return this.flete;
            }

            set
            {
                this.flete = value.Precision(this.cultureFormat.CurrencyDecimalDigits);
                this.CalculaCargosDescuentos();
            }
        }

        /// <summary>
        /// Obtiene o establece el total del contrato
        /// </summary>
        public virtual decimal TotalContrato
        {
            get
            {
                // Each term is rounded to currency digits before summing, so the total matches the
                // amounts shown. Example: 1000 - 100 + 50 + 152 = 1102.
                return this.Monto.Precision(this.cultureFormat.CurrencyDecimalDigits) - this.DescuentoMonto.Precision(this.cultureFormat.CurrencyDecimalDigits) + this.FleteMonto.Precision(this.cultureFormat.CurrencyDecimalDigits) + this.ImpuestoMonto.Precision(this.cultureFormat.CurrencyDecimalDigits);
            }
        }

        /// <summary>
        /// Set or get the Monto Pendiente 
        /// </summary>
        public override decimal MontoPendiente
        {
            get
            {
                // The outstanding amount follows the total, so changing the discount, freight or
                // tax changes what is still owed.
                return this.TotalContrato - this.MontoPagado;
            }
        }

        /// <summary>
        /// Obtiene o establece el día en que se recepcionan 
        /// las estimaciones
        /// </summary>
        public virtual DateTime DiaRecepcionEstimaciones
        {
            get { return this.diaRecepcionEstimaciones; }
            set { this.diaRecepcionEstimaciones = value; }
        }

        /// <summary>
        /// Obtiene o establece el día en que se reciben
        /// las facturas
        /// </summary>
        public virtual DateTime DiaRecepcionFacturas
        {
            get { return this.diaRecepcionFacturas; }
            set { this.diaRecepcionFacturas = value; }
        }

        /// <summary>
        /// Obtiene o establece el día en que se paga
        /// </summary>
        public virtual DateTime DiaPago
        {
            get { return this.diaPago; }
            set { this.diaPago = value; }
        }

        /// <summary>
        /// Obtiene o establece el estatus del control del avance 
        /// del contrato
        /// </summary>
        public virtual EstatusAvanceContrato Estatus
        {
            get { return this.estatus; }
            set { this.estatus = value; }
        }

        /// <summary>
        /// Coleccion de componentes que se liberaron desde los
        /// estados de bodega
        /// </summary>
        public virtual IList<ComponenteEstadoDeBodega> ComponentesBodega
        {
            get { return this.componentesBodega; }
            set { this.componentesBodega = value; }
        }

        /// <summary>
        /// Coleccion de componentes de anticipo del contrato
        /// </summary>
        public virtual IList<ComponenteAnticipo> ComponentesAnticipo
        {
            get { return this.componentesAnticipo; }
            // Assigning null here would make PorcentajeAnticipo fail when it reads Count.
            set { this.componentesAnticipo = value; }
        }

        /// <summary>
        /// Coleccion de componentes de contrato de tipo Insumo 
        /// vinculados a este contrato desde los estados de bodega
        /// </summary>
        public virtual IList<ComponenteContrato> ComponentesInsumos
        {
            get { return this.componentesInsumos; }
            set { this.componentesInsumos = value; }
        }

        /// <summary>
        /// Determina si el contrato tiene estimacions registradas 
        /// </summary>
        [Reportable(false)]
        public virtual bool TieneEstimaciones
        {
            get { return this.tieneEstimaciones; }
            set { this.tieneEstimaciones = value; }
        }

        /// <summary>
        /// Tipo de modelo a utilizar al generar una Requisición
        /// del presente contrato
        /// </summary>
        [Reportable(false)]
        public virtual TipoRequisicionDelContrato TipoRequisicionDelContrato
        {
            get { return this.tipoRequisicionDelContrato; }
            set { this.tipoRequisicionDelContrato = value; }
        }

        /// <summary>
        /// Permite identificar la clasificacion del tipo de Contrato
        /// </summary>
        /// <remarks>
        /// Se usa en el filtrado simple de Ordenes de Compra (Externo)
        /// <br/>
        /// Esta clasificación se registra en Catálogo
        /// </remarks>
        public virtual int Clasificacion
        {
            get { return this.clasificacion; }
            set { this.clasificacion = value; }
        }

        /// <summary>
        /// Identificador del contrato en Odoo
        /// </summary>
        public virtual int IdOdoo
        {
            get { return this.idOdoo; }
            set { this.idOdoo = value; }
        }

        /// <summary>
        /// Inicializa los valores predeterminados del contrato
        /// </summary>
        private void InitContrato()
        {
            ///// Información General
            this.Composicion = Composicion.Compuesto;
            // Every date defaults to today, so a new contract has a duration of 1 until its dates
            // are set.
            this.Fecha = DateTime.Today;
            this.FechaFin = DateTime.Today;
            this.FechaFinOriginal = DateTime.Today;
            this.FechaInicio = DateTime.Today;
            this.FechaInicioOriginal = DateTime.Today;

            ///// Control de recepción de documentos
            this.DiaPago = DateTime.Today;
            this.DiaRecepcionEstimaciones = DateTime.Today;
            this.DiaRecepcionFacturas = DateTime.Today;

            ///// Componentes
            this.componentes = new List<IComponente>();
            this.ComponentesBodega = new List<ComponenteEstadoDeBodega>();
            this.ComponentesAnticipo = new List<ComponenteAnticipo>();
            this.ComponentesInsumos = new List<ComponenteContrato>();
            // A new contract starts in negotiation.
            this.Estatus = EstatusAvanceContrato.EnNegociacion;
        }

        /// <summary>
        /// Calcula el descuento y el impuesto
        /// </summary>
        private void CalculaCargosDescuentos()
        {
            // Recomputes the discount from the stored percentage and the tax from the stored tax
            // percentage. Every amount setter calls this, so a discount or tax typed as an amount
            // survives only through the percentage derived from it. Example: Monto 1000, discount
            // 10% gives 100, freight 50 makes the base 950, and tax at 16% gives 152.
            this.descuento = (this.Monto.Precision(this.cultureFormat.CurrencyDecimalDigits) * this.porcentajeDescuento.Precision(this.cultureFormat.PercentDecimalDigits) / 100).Precision(this.cultureFormat.CurrencyDecimalDigits);
            // The tax base is the current amount minus the discount plus freight. The discount has
            // to be computed first because the base depends on it.
            decimal disponible = this.Monto.Precision(this.cultureFormat.CurrencyDecimalDigits) - this.descuento.Precision(this.cultureFormat.CurrencyDecimalDigits) + this.flete.Precision(this.cultureFormat.CurrencyDecimalDigits);
            // This reads ImpuestoPorcentaje, so the tax keeps the last percentage rather than the
            // last amount. With a zero percentage the tax is always zero here.
            this.impuesto = (disponible.Precision(this.cultureFormat.CurrencyDecimalDigits) * this.ImpuestoPorcentaje.Precision(this.cultureFormat.PercentDecimalDigits) / 100).Precision(this.cultureFormat.CurrencyDecimalDigits);
        }
    }
}
