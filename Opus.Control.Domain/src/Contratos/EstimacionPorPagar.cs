/*
 * Models a payable progress estimate against a contract. It holds the billing period, the contract
 * link and the amounts taken off the gross Monto: discount, advance amortization, guarantee-fund
 * retention and other deductions. From these it works out net payable, tax, pending balance and
 * contract progress on every read, without storing them. Each setter skips equal values; otherwise
 * it raises PropertyChanged for itself and for every computed property that reads it, so bound
 * views refresh their totals. All rounding uses the digit counts of an ICultureFormat that the
 * constructor resolves from the IoC container.
 */
namespace Opus.Control.Domain.Contratos
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    using JalreRex.Commons.Rounding;
    using JalreRex.Domain;

    using Opus.Control.Domain.Comunes;
    using Opus.Control.Domain.EstructuraDeOrganizacion;

    using Jalrerex.Commons.Data.Atributos;

    /// <summary>
    /// Monto, MontoPagado, EstatusPago and tienePagosConfirmados are used here but not declared
    /// here, so they come from the EntidadPagable base; the computed totals below read them
    /// directly.
    /// </summary>
    public class EstimacionPorPagar : EntidadPagable, INotifyPropertyChanged, IDesglosable, IEntity, IEntityDTO, IOdooObject
    {
        /// <summary>
        /// Supplies PercentDecimalDigits and CurrencyDecimalDigits to every Precision call. It is
        /// assigned at the end of the constructor, so any computed amount read before that point
        /// would dereference null.
        /// </summary>
        private readonly JalreRex.Commons.Localization.ICultureFormat cultureFormat;

        private string contratistaNombre;
        private string contratistaRazonSocial;
        private Contrato contrato;
        private IList<IComponente> componentes;
        private Composicion composicion;
        private TipoEstimacion tipoEstimacion;
        private DateTime fecha;
        private DateTime fechaInicio;
        private DateTime fechaFin;
        private EstimacionPorCobrar estimacionPorCobrar;
        private EstadoDeEstimacionFlujo estadoDeEstimacionFlujo;
        private TipoDeCalculoAnticipo tipoDeAmortizacionAnticipo;
        /// <summary>
        /// Percentage and amount of advance amortization are both stored.
        /// TipoDeAmortizacionAnticipo decides which one is the input; the other is derived on read
        /// from the input.
        /// </summary>
        private decimal porcentajeAmortizacionAnticipos;
        private decimal importeAmortizadoAcumulado;
        private decimal importeAmortizacionAnticipos;
        private decimal porcentajeFondoGarantia;
        private decimal montoFondoGarantiaAcumulado;
        private decimal montoFondoGarantia;
        private decimal importeOtrasDeducciones;
        private decimal importeOtrasDeduccionesAcumulado;
        /// <summary>
        /// Created once in the constructor and exposed only through a getter, so callers add and
        /// remove items in this same list instance.
        /// </summary>
        private IList<ComponenteDeduccion> otrasDeducciones;
        private bool aplicarImpuestoAlTotal;
        private decimal importeAcumuladoAnterior;
        private decimal descuentoMonto;
        private decimal importeContratoAnticipos;
        private decimal importeContratoAditivas;
        private decimal importeContratoDeductivas;
        private CuentaEDO registrado;
        private CuentaEDO autorizado;
        private DateTime? fechaRegistro;
        private DateTime? fechaAutorizacion;
        private int idOdoo;

        /// <summary>
        /// Fields are set directly, except Composicion and EstadoDeEstimacionFlujo, which go
        /// through their setters in InitializeEstimacion. PropertyChanged has no subscribers yet at
        /// that point, so those notifications go nowhere.
        /// </summary>
        public EstimacionPorPagar()
            : base()
        {
            this.contratistaNombre = string.Empty;
            this.contratistaRazonSocial = string.Empty;
            // Builds an empty List<IComponente>, so a new estimate starts with zero components
            // rather than null.
            this.componentes = new List<Avance>().Cast<IComponente>().ToList();
            this.fecha = DateTime.Today;
            this.fechaInicio = DateTime.Today;
            this.fechaFin = DateTime.Today;

            // Inicialización de la lista de otras deducciones
            this.otrasDeducciones = new List<ComponenteDeduccion>();

            // Runs before cultureFormat is resolved. This is fine while it only touches
            // Composicion and EstadoDeEstimacionFlujo, whose setters never read rounded amounts.
            // Adding a call that reads one of the computed totals here would fail.
            this.InitializeEstimacion();
            this.cultureFormat = Jalrerex.Container.IocContainer.Instance.GetContainer().Resolve<JalreRex.Commons.Localization.ICultureFormat>();
        }

        /// <summary>
        /// Raised through OnPropertyChanged with the names from PropertyChangedEventArgsConstants.
        /// One setter may raise it many times in a row, once per dependent property.
        /// </summary>
        public virtual event PropertyChangedEventHandler PropertyChanged;

        #region Propiedades
        [Reportable(false)]
        public virtual Contrato Contrato
        {
            get => this.contrato;
            set
            {
                // The static object.Equals treats two nulls as equal and otherwise defers to
                // Contrato's own Equals. Assigning the same contract again raises no events.
                if (Equals(this.contrato, value))
                {
                    return;
                }

                this.contrato = value;

                // Every property that reads Contrato is listed here: the tax lines, contractor
                // names, clave and contract amounts. A new computed property that reads Contrato
                // must be added here or bound views will not refresh.
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImporteImpuestoDeEstimado);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImporteEstimadoConImpuesto);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImpuestoMonto);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.TotalAPagarConImpuesto);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.MontoPendiente);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImporteImpuestoAmortizacionAnticipo);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImporteAmortizacionAnticipoConImpuesto);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImporteImpuestoRetencionFondoGarantia);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImporteRetencionFondoGarantiaConImpuesto);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImporteImpuestoOtrasDeducciones);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImporteOtrasDeduccionesConImpuesto);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ContratistaNombre);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ContratistaRazonSocial);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ContratoClave);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImporteContratoOriginal);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImporteContratoActual);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImportePorEstimar);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.Contrato);
            }
        }

        [Reportable(false)]
        public virtual IList<IComponente> Componentes
        {
            get => this.componentes;
            set
            {
                if (Equals(this.componentes, value))
                {
                    return;
                }

                this.componentes = value;
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.Componentes);
            }
        }

        [Reportable(false)]
        public virtual Composicion Composicion
        {
            get => this.composicion;
            set
            {
                if (this.composicion == value)
                {
                    return;
                }

                this.composicion = value;
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.Composicion);
            }
        }

        public virtual TipoEstimacion TipoEstimacion
        {
            get => this.tipoEstimacion;

            set
            {
                if (this.tipoEstimacion == value)
                {
                    return;
                }

                this.tipoEstimacion = value;
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.TipoEstimacion);
            }
        }

        public virtual DateTime Fecha
        {
            get => this.fecha;

            set
            {
                if (DateTime.Equals(this.fecha, value))
                {
                    return;
                }

                this.fecha = value;
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.Fecha);
            }
        }

        public virtual DateTime FechaInicio
        {
            get => this.fechaInicio;

            set
            {
                if (DateTime.Equals(this.fechaInicio, value))
                {
                    return;
                }

                this.fechaInicio = value;
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.FechaInicio);
            }
        }

        public virtual DateTime FechaFin
        {
            get => this.fechaFin;

            set
            {
                if (DateTime.Equals(this.fechaFin, value))
                {
                    return;
                }

                this.fechaFin = value;
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.FechaFin);
            }
        }

        [Reportable(false)]
        public virtual EstimacionPorCobrar EstimacionPorCobrar
        {
            get => this.estimacionPorCobrar;
            set
            {
                if (Equals(this.estimacionPorCobrar, value))
                {
                    return;
                }

                this.estimacionPorCobrar = value;
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.EstimacionPorCobrar);
            }
        }

        [Reportable(false)]
        public virtual EstadoDeEstimacionFlujo EstadoDeEstimacionFlujo
        {
            get => this.estadoDeEstimacionFlujo;

            set
            {
                if (this.estadoDeEstimacionFlujo == value)
                {
                    return;
                }

                this.estadoDeEstimacionFlujo = value;
                // EstadoDeEstimacion has no setter and is derived from this value, so its change
                // notice is raised here together with the flow state's own.
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.EstadoDeEstimacion);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.EstadoDeEstimacionFlujo);
            }
        }

        public virtual EstadoDeEstimacion EstadoDeEstimacion
        {
            // A new estimate, or one without confirmed payments, reports its flow state cast to
            // EstadoDeEstimacion, which relies on the two enums sharing underlying values.
            // Otherwise payment status wins: ParcialmentePagado until EstatusPago reaches Pagado,
            // then Pagado.
            get => this.EstadoDeEstimacionFlujo == EstadoDeEstimacionFlujo.Nueva || !this.tienePagosConfirmados ? (EstadoDeEstimacion)this.EstadoDeEstimacionFlujo
                       : this.EstatusPago != EstatusPago.Pagado ? EstadoDeEstimacion.ParcialmentePagado
                       : EstadoDeEstimacion.Pagado;
        }

        public virtual TipoDeCalculoAnticipo TipoDeAmortizacionAnticipo
        {
            get => this.tipoDeAmortizacionAnticipo;

            set
            {
                if (this.tipoDeAmortizacionAnticipo == value)
                {
                    return;
                }

                // Switching mode changes which of percentage and amount is derived, so both are
                // announced along with every total that depends on the amortization amount.
                this.tipoDeAmortizacionAnticipo = value;

                this.OnPropertyChanged(PropertyChangedEventArgsConstants.PorcentajeAmortizacionAnticipos);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImporteAmortizacionAnticipos);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImporteAmortizadoAcumuladoActual);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.FaltantePorAmortizar);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImporteImpuestoAmortizacionAnticipo);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImporteAmortizacionAnticipoConImpuesto);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImpuestoMonto);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.TotalAPagarConImpuesto);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.MontoPendiente);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.TotalAPagar);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.TipoDeAmortizacionAnticipo);
            }
        }

        public virtual decimal PorcentajeAmortizacionAnticipos
        {
            // In Porcentaje mode the stored percentage is returned. Otherwise it is derived as the
            // stored amount over the base (Monto − DescuentoMonto) × 100, rounded to percent
            // digits, and a zero base gives 0. For example, amount 1500 on Monto 10000 with no
            // discount gives 15.
            get => this.tipoDeAmortizacionAnticipo == TipoDeCalculoAnticipo.Porcentaje ? this.porcentajeAmortizacionAnticipos :
                   (((this.Monto - this.DescuentoMonto) != decimal.Zero ?
                   this.importeAmortizacionAnticipos / (this.Monto - this.DescuentoMonto) : decimal.Zero) * 100m).Precision(this.cultureFormat.PercentDecimalDigits);
            set
            {
                // The field is stored whatever the mode. In Monto mode it is not read until the
                // mode switches back to Porcentaje.
                if (decimal.Equals(this.porcentajeAmortizacionAnticipos, value))
                {
                    return;
                }

                this.porcentajeAmortizacionAnticipos = value;
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImporteAmortizacionAnticipos);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImporteAmortizadoAcumuladoActual);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.FaltantePorAmortizar);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImporteImpuestoAmortizacionAnticipo);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImporteAmortizacionAnticipoConImpuesto);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImpuestoMonto);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.TotalAPagarConImpuesto);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.MontoPendiente);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.TotalAPagar);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.PorcentajeAmortizacionAnticipos);
            }
        }

        public virtual decimal ImporteAmortizadoAcumulado
        {
            get => this.importeAmortizadoAcumulado;
            set
            {
                if (decimal.Equals(this.importeAmortizadoAcumulado, value))
                {
                    return;
                }

                this.importeAmortizadoAcumulado = value;
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImporteAmortizadoAcumuladoActual);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.FaltantePorAmortizar);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImporteAmortizadoAcumulado);
            }
        }

        public virtual decimal ImporteAmortizacionAnticipos
        {
            // In Monto mode the stored amount is returned. Otherwise the percentage is rounded to
            // percent digits first, applied to Monto − DescuentoMonto, and the result is rounded
            // to currency digits. For example, Monto 10000, discount 500 and 10% give 9500 × 10 /
            // 100 = 950.00.
            get => this.TipoDeAmortizacionAnticipo == TipoDeCalculoAnticipo.Monto ? this.importeAmortizacionAnticipos :
                   ((this.Monto - this.DescuentoMonto) * (this.porcentajeAmortizacionAnticipos.Precision(this.cultureFormat.PercentDecimalDigits)) / 100.0M).Precision(this.cultureFormat.CurrencyDecimalDigits);

            set
            {
                if (decimal.Equals(this.importeAmortizacionAnticipos, value))
                {
                    return;
                }

                // Setting the amount changes the derived percentage in the other mode, so
                // PorcentajeAmortizacionAnticipos is announced too.
                this.importeAmortizacionAnticipos = value;
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.PorcentajeAmortizacionAnticipos);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImporteAmortizadoAcumuladoActual);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.FaltantePorAmortizar);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImporteImpuestoAmortizacionAnticipo);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImporteAmortizacionAnticipoConImpuesto);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImpuestoMonto);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.TotalAPagarConImpuesto);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.MontoPendiente);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.TotalAPagar);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImporteAmortizacionAnticipos);
            }
        }

        /// <summary>
        /// Amortization after this estimate: prior accumulated plus the current amount. For
        /// example, 12000 + 950 = 12950.
        /// </summary>
        public virtual decimal ImporteAmortizadoAcumuladoActual => this.ImporteAmortizadoAcumulado + this.ImporteAmortizacionAnticipos;

        /// <summary>
        /// Advance still to recover. For example, advances of 30000 minus 12950 amortized leaves
        /// 17050. It turns negative if more is amortized than was advanced.
        /// </summary>
        public virtual decimal FaltantePorAmortizar => this.ImporteContratoAnticipos - this.ImporteAmortizadoAcumuladoActual;

        public virtual decimal PorcentajeFondoGarantia
        {
            get => this.porcentajeFondoGarantia;
            set
            {
                if (decimal.Equals(this.porcentajeFondoGarantia, value))
                {
                    return;
                }

                // The percentage is only stored. MontoFondoGarantia is not derived from it in this
                // class, so both values have to be set to keep them consistent.
                this.porcentajeFondoGarantia = value;
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.PorcentajeFondoGarantia);
            }
        }

        public virtual decimal MontoFondoGarantiaAcumulado
        {
            get => this.montoFondoGarantiaAcumulado;
            set
            {
                if (decimal.Equals(this.montoFondoGarantiaAcumulado, value))
                {
                    return;
                }

                this.montoFondoGarantiaAcumulado = value;
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.RetencionFondoGarantiaActual);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.MontoFondoGarantiaAcumulado);
            }
        }

        public virtual decimal MontoFondoGarantia
        {
            get => this.montoFondoGarantia;
            set
            {
                if (decimal.Equals(this.montoFondoGarantia, value))
                {
                    return;
                }

                this.montoFondoGarantia = value;
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.RetencionFondoGarantiaActual);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImporteImpuestoRetencionFondoGarantia);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImporteRetencionFondoGarantiaConImpuesto);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImpuestoMonto);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.TotalAPagarConImpuesto);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.MontoPendiente);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.TotalAPagar);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.MontoFondoGarantia);
            }
        }

        /// <summary>
        /// Retention after this estimate: amount retained in earlier estimates plus this one's
        /// MontoFondoGarantia.
        /// </summary>
        public virtual decimal RetencionFondoGarantiaActual => this.MontoFondoGarantiaAcumulado + this.MontoFondoGarantia;

        public virtual decimal ImporteOtrasDeducciones
        {
            get => this.importeOtrasDeducciones;
            // The setter is protected, so outside code cannot assign it. Nothing in this class
            // sums OtrasDeducciones into it either.
            protected set
            {
                if (decimal.Equals(this.importeOtrasDeducciones, value))
                {
                    return;
                }

                this.importeOtrasDeducciones = value;

                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImporteOtrasDeduccionesAcumuladoActual);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImporteImpuestoOtrasDeducciones);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImporteOtrasDeduccionesConImpuesto);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImpuestoMonto);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.TotalAPagarConImpuesto);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.MontoPendiente);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.TotalAPagar);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImporteOtrasDeducciones);
            }
        }

        public virtual decimal ImporteOtrasDeduccionesAcumulado
        {
            get => this.importeOtrasDeduccionesAcumulado;
            set
            {
                if (decimal.Equals(this.importeOtrasDeduccionesAcumulado, value))
                {
                    return;
                }

                this.importeOtrasDeduccionesAcumulado = value;
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImporteOtrasDeduccionesAcumuladoActual);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImporteOtrasDeduccionesAcumulado);
            }
        }

        /// <summary>
        /// Other deductions after this estimate: earlier accumulated plus the current
        /// ImporteOtrasDeducciones.
        /// </summary>
        public virtual decimal ImporteOtrasDeduccionesAcumuladoActual => this.ImporteOtrasDeduccionesAcumulado + this.ImporteOtrasDeducciones;

        [Reportable(false)]
        public virtual IList<ComponenteDeduccion> OtrasDeducciones => this.otrasDeducciones;

        #region Propiedades de Impuesto

        /// <summary>
        /// Tax on the gross Monto at the contract's rate, rounded to currency digits, or 0 without
        /// a contract. For example, Monto 10000 at 16% gives 1600.00.
        /// </summary>
        public virtual decimal ImporteImpuestoDeEstimado =>
            this.Contrato == null ? 0.0M : (this.Monto * this.Contrato.ImpuestoPorcentaje / 100).Precision(this.cultureFormat.CurrencyDecimalDigits);

        public virtual decimal ImporteEstimadoConImpuesto => this.Monto + this.ImporteImpuestoDeEstimado;

        /// <summary>
        /// Same rate applied to the amortization amount. For example, 950 at 16% gives 152.00.
        /// </summary>
        public virtual decimal ImporteImpuestoAmortizacionAnticipo =>
            this.Contrato == null ? 0.0M : (this.ImporteAmortizacionAnticipos * this.Contrato.ImpuestoPorcentaje / 100).Precision(this.cultureFormat.CurrencyDecimalDigits);

        public virtual decimal ImporteAmortizacionAnticipoConImpuesto => this.ImporteAmortizacionAnticipos + this.ImporteImpuestoAmortizacionAnticipo;

        /// <summary>
        /// Zero when the contract or its project is missing, or when the project has
        /// DescartarIvaEnRetencionFondoGarantia set. Otherwise the retention is taxed at the
        /// contract rate; for example, 475 at 16% gives 76.00.
        /// </summary>
        public virtual decimal ImporteImpuestoRetencionFondoGarantia =>
            (this.Contrato != null && this.Contrato.Proyecto != null) ? ((this.Contrato.Proyecto.DescartarIvaEnRetencionFondoGarantia) ? 0.0M : (this.MontoFondoGarantia * this.Contrato.ImpuestoPorcentaje / 100).Precision(this.cultureFormat.CurrencyDecimalDigits)) : 0.0M;

        public virtual decimal ImporteRetencionFondoGarantiaConImpuesto => this.MontoFondoGarantia + this.ImporteImpuestoRetencionFondoGarantia;

        public virtual decimal ImporteImpuestoOtrasDeducciones =>
            this.Contrato == null ? 0.0M : (this.ImporteOtrasDeducciones * this.Contrato.ImpuestoPorcentaje / 100).Precision(this.cultureFormat.CurrencyDecimalDigits);

        public virtual decimal ImporteOtrasDeduccionesConImpuesto => this.ImporteOtrasDeducciones + this.ImporteImpuestoOtrasDeducciones;

        /// <summary>
        /// Chooses between the two ways ImpuestoMonto is computed, so changing it re-announces the
        /// tax, the total with tax and the pending amount.
        /// </summary>
        [Reportable(false)]
        public virtual bool AplicarImpuestoAlTotal
        {
            get => this.aplicarImpuestoAlTotal;
            set
            {
                if (this.aplicarImpuestoAlTotal == value)
                {
                    return;
                }

                this.aplicarImpuestoAlTotal = value;
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImpuestoMonto);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.TotalAPagarConImpuesto);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.MontoPendiente);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.AplicarImpuestoAlTotal);
            }
        }

        /// <summary>
        /// Each term is rounded to currency digits before subtracting, so the result matches the
        /// rounded figures shown. For example, 10000 − 500 − 950 − 475 − 0 = 8075.00.
        /// </summary>
        public virtual decimal TotalAPagar => (this.Monto.Precision(this.cultureFormat.CurrencyDecimalDigits)) -
               (this.DescuentoMonto.Precision(this.cultureFormat.CurrencyDecimalDigits)) -
               (this.ImporteAmortizacionAnticipos.Precision(this.cultureFormat.CurrencyDecimalDigits)) -
               (this.MontoFondoGarantia.Precision(this.cultureFormat.CurrencyDecimalDigits)) -
               (this.ImporteOtrasDeducciones.Precision(this.cultureFormat.CurrencyDecimalDigits));

        /// <summary>
        /// Zero unless both the contract and its project are set, a stricter test than the per-line
        /// tax properties use. With AplicarImpuestoAlTotal the rate is applied once to TotalAPagar:
        /// 8075 × 16% = 1292.00. Otherwise line taxes are netted: 1600 − 80 − 152 − 76 − 0 =
        /// 1292.00. The two modes can differ by rounding cents.
        /// DescartarIvaEnRetencionFondoGarantia only changes the netted mode, where it would give
        /// 1368.00.
        /// </summary>
        public virtual decimal ImpuestoMonto => (this.Contrato != null && this.Contrato.Proyecto != null) ? (this.AplicarImpuestoAlTotal ? (this.TotalAPagar * this.Contrato.ImpuestoPorcentaje / 100).Precision(this.cultureFormat.CurrencyDecimalDigits) : this.ImporteImpuestoDeEstimado - (this.DescuentoMonto * this.Contrato.ImpuestoPorcentaje / 100).Precision(this.cultureFormat.CurrencyDecimalDigits) - this.ImporteImpuestoAmortizacionAnticipo - this.ImporteImpuestoRetencionFondoGarantia - this.ImporteImpuestoOtrasDeducciones) : 0.0M;

        /// <summary>
        /// Net payable plus tax. With the figures above, 8075 + 1292 = 9367.00.
        /// </summary>
        public virtual decimal TotalAPagarConImpuesto => this.TotalAPagar + this.ImpuestoMonto;
        #endregion

        public virtual decimal ImporteAcumuladoAnterior
        {
            get => this.importeAcumuladoAnterior;
            // Protected, like ImporteOtrasDeducciones. Changing it shifts both the
            // accumulated-to-date amount and the amount still to estimate.
            protected set
            {
                if (decimal.Equals(this.importeAcumuladoAnterior, value))
                {
                    return;
                }

                this.importeAcumuladoAnterior = value;
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImporteAcumuladoActual);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImportePorEstimar);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImporteAcumuladoAnterior);
            }
        }

        /// <summary>
        /// Contract amount estimated so far, including this estimate's gross Monto.
        /// </summary>
        public virtual decimal ImporteAcumuladoActual => this.ImporteAcumuladoAnterior + this.Monto;

        /// <summary>
        /// Remaining contract amount not yet estimated. For example, a current contract of 1030000
        /// with 400000 accumulated leaves 630000.
        /// </summary>
        public virtual decimal ImportePorEstimar => this.ImporteContratoActual - this.ImporteAcumuladoActual;

        /// <summary>
        /// Both sides are rounded to currency digits before subtracting. An unpaid estimate
        /// therefore shows its full total with tax, and overpayment shows as a negative value.
        /// </summary>
        public override decimal MontoPendiente => (this.TotalAPagarConImpuesto.Precision(this.cultureFormat.CurrencyDecimalDigits)) - (this.MontoPagado.Precision(this.cultureFormat.CurrencyDecimalDigits));

        public virtual string ContratistaNombre
        {
            get
            {
                try
                {
                    // Lookup is lazy. While the field is null or empty it is filled from the
                    // contractor's Clave; once it holds text, that value is returned as stored,
                    // including one assigned through the setter.
                    if (string.IsNullOrEmpty(this.contratistaNombre))
                    {
                        this.contratistaNombre =
                            this.Contrato?.Contratista != null ?
                                this.Contrato.Contratista.Clave
                                : string.Empty;
                    }

                    return this.contratistaNombre;
                }
                catch
                {
                    // Any exception during the lookup yields an empty string and leaves the field
                    // unfilled, so the next read tries again.
                    return string.Empty;
                }
            }

            set
            {
                if (string.Equals(this.contratistaNombre, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.contratistaNombre = value;
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ContratistaNombre);
            }
        }

        public virtual string ContratistaRazonSocial
        {
            get
            {
                try
                {
                    // Lazy lookup of the contractor's RazonSocial, with the same caching and retry
                    // rules as ContratistaNombre.
                    if (string.IsNullOrEmpty(this.contratistaRazonSocial))
                    {
                        this.contratistaRazonSocial = this.Contrato?.Contratista != null
                                                          ? this.Contrato.Contratista.RazonSocial
                                                          : string.Empty;
                    }

                    return this.contratistaRazonSocial;
                }
                catch
                {
                    return string.Empty;
                }
            }

            set
            {
                if (string.Equals(this.contratistaRazonSocial, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.contratistaRazonSocial = value;
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ContratistaRazonSocial);
            }
        }

        public virtual decimal DescuentoMonto
        {
            get => this.descuentoMonto;
            set
            {
                if (decimal.Equals(this.descuentoMonto, value))
                {
                    return;
                }

                this.descuentoMonto = value;
                // The discount reduces the base of the amortization calculation and of
                // TotalAPagar, so the amortization pair and every total after it are re-announced.
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.PorcentajeAmortizacionAnticipos);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImporteAmortizacionAnticipos);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImporteAmortizadoAcumuladoActual);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.FaltantePorAmortizar);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImporteImpuestoAmortizacionAnticipo);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImporteAmortizacionAnticipoConImpuesto);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImpuestoMonto);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.TotalAPagarConImpuesto);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.MontoPendiente);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.TotalAPagar);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.DescuentoMonto);
            }
        }

        /// <summary>
        /// An empty string without a contract, so displays and reports never see null.
        /// </summary>
        public virtual string ContratoClave => this.Contrato == null ? string.Empty : this.Contrato.Clave;

        /// <summary>
        /// Zero without a contract. Through ImporteContratoActual this also makes ImportePorEstimar
        /// negative once anything is estimated.
        /// </summary>
        public virtual decimal ImporteContratoOriginal => this.Contrato == null ? decimal.Zero : this.Contrato.ImporteContratado;

        /// <summary>
        /// Total advance granted on the contract, the ceiling that FaltantePorAmortizar measures
        /// against.
        /// </summary>
        public virtual decimal ImporteContratoAnticipos
        {
            get => this.importeContratoAnticipos;
            set
            {
                if (decimal.Equals(this.importeContratoAnticipos, value))
                {
                    return;
                }

                this.importeContratoAnticipos = value;
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.FaltantePorAmortizar);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImporteContratoAnticipos);
            }
        }

        public virtual decimal ImporteContratoAditivas
        {
            get => this.importeContratoAditivas;
            set
            {
                if (decimal.Equals(this.importeContratoAditivas, value))
                {
                    return;
                }

                this.importeContratoAditivas = value;
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImporteContratoActual);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImportePorEstimar);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImporteContratoAditivas);
            }
        }

        public virtual decimal ImporteContratoDeductivas
        {
            get => this.importeContratoDeductivas;
            set
            {
                if (decimal.Equals(this.importeContratoDeductivas, value))
                {
                    return;
                }

                this.importeContratoDeductivas = value;
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImporteContratoActual);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImportePorEstimar);
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.ImporteContratoDeductivas);
            }
        }

        /// <summary>
        /// Original contract adjusted by additions and reductions. For example, 1000000 + 50000 −
        /// 20000 = 1030000.
        /// </summary>
        public virtual decimal ImporteContratoActual => this.ImporteContratoOriginal + this.ImporteContratoAditivas - this.ImporteContratoDeductivas;
        #endregion

        /// <summary>
        /// DisplayName gives this user reference the label RegistradoPor. Like the other reference
        /// setters, it compares with object.Equals before notifying.
        /// </summary>
        [DisplayName("RegistradoPor")]
        public virtual CuentaEDO Registrado
        {
            get => this.registrado;
            set
            {
                if (Equals(this.registrado, value))
                {
                    return;
                }

                this.registrado = value;
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.Registrado);
            }
        }

        [DisplayName("AutorizadoPor")]
        public virtual CuentaEDO Autorizado
        {
            get => this.autorizado;
            set
            {
                if (Equals(this.autorizado, value))
                {
                    return;
                }

                this.autorizado = value;
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.Autorizado);
            }
        }

        public virtual DateTime? FechaRegistro
        {
            get => this.fechaRegistro;

            set
            {
                // With DateTime? arguments this binds to object.Equals(object, object), so two
                // nulls count as equal and raise nothing.
                if (DateTime.Equals(this.fechaRegistro, value))
                {
                    return;
                }

                this.fechaRegistro = value;
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.FechaRegistro);
            }
        }

        public virtual DateTime? FechaAutorizacion
        {
            get => this.fechaAutorizacion;
            set
            {
                if (DateTime.Equals(this.fechaAutorizacion, value))
                {
                    return;
                }

                this.fechaAutorizacion = value;
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.FechaAutorizacion);
            }
        }

        /// <summary>
        /// Sets defaults through the setters rather than the fields, so the state starts as Nueva
        /// and Composicion as Compuesto.
        /// </summary>
        private void InitializeEstimacion()
        {
            this.Composicion = Composicion.Compuesto;
            this.EstadoDeEstimacionFlujo = EstadoDeEstimacionFlujo.Nueva;
        }

        #region Odoo
        public virtual int IdOdoo
        {
            get => this.idOdoo;
            set
            {
                if (this.idOdoo == value)
                {
                    return;
                }

                this.idOdoo = value;
                this.OnPropertyChanged(PropertyChangedEventArgsConstants.IdOdoo);
            }
        }
        #endregion

        /// <summary>
        /// Invokes the event only when there are subscribers, passing the prebuilt argument object
        /// straight through. Every setter in the class reports its changes through here.
        /// </summary>
        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            this.PropertyChanged?.Invoke(this, eventArgs);
        }
    }
}
