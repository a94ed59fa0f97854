/*
 * Models an advance payment on a contract whose amount is either fixed directly or derived as a
 * percentage of an amount to be exercised, with tax and pending balance computed on each read.
 * TipoDeCalculoAnticipo picks which stored value, percentage or amount, is authoritative; the
 * other is derived from it and ImportePorEjercer. Tax comes from the linked Contrato's
 * ImpuestoPorcentaje, and MontoNeto and MontoPendiente build on it. Each setter raises
 * PropertyChanged for itself and for the derived properties its value feeds, so bound views
 * refresh.
 */
using System;
using Opus.Control.Domain.Comunes;
using System.ComponentModel;
using Jalrerex.Container;
using JalreRex.Commons.Localization;
using JalreRex.Commons.Rounding;

namespace Opus.Control.Domain.Contratos
{
    public class ComponenteAnticipo : EntidadPagable, IOdooObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Resolved from the IoC container in the parameterless constructor; supplies the currency
        /// digits used when rounding Monto and ImpuestoMonto.
        /// </summary>
        private readonly ICultureFormat cultureFormat;
        private Contrato contrato;
        private DateTime fecha;
        private TipoDeCalculoAnticipo tipoDeCalculoAnticipo;
        protected decimal importePorEjercer;
        protected decimal porcentajeDeAmortizacion;
        protected decimal monto;
        private EstadoAnticipo estadoAnticipo;
        private int idOdoo;
        private PropertyChangedEventHandler backing_PropertyChanged;

        public ComponenteAnticipo()
        {
            // Runs before cultureFormat is assigned; that works because initialization only sets
            // Fecha, Guid and the calculation type, nothing reads Monto here, and no handler can
            // be attached yet.
            InitializeAnticipos();
            cultureFormat = IocContainer.Instance.GetContainer().Resolve<ICultureFormat>();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the defaults and cultureFormat are in place
        /// before Contrato and Clave are assigned.
        /// </summary>
        public ComponenteAnticipo(Contrato contract, string clave)
            : this()
        {
            this.Contrato = contract;
            this.Clave = clave;
        }

        public virtual Contrato Contrato
        {
            get
            {
                return contrato;
            }
            set
            {
                if (Equals(contrato, value)) return;
                contrato = value;
                // The tax, net and pending amounts all depend on the contract's tax percentage, so
                // they are announced together with Contrato.
                this.RaisePropertyChanged(new PropertyChangedEventArgs(AttributesHelper.GetPropertyName(() => this.ImpuestoMonto)));
                this.RaisePropertyChanged(new PropertyChangedEventArgs(AttributesHelper.GetPropertyName(() => this.MontoNeto)));
                this.RaisePropertyChanged(new PropertyChangedEventArgs(AttributesHelper.GetPropertyName(() => this.MontoPendiente)));
                this.RaisePropertyChanged(new PropertyChangedEventArgs(AttributesHelper.GetPropertyName(() => this.Contrato)));
            }
        }

        public virtual DateTime Fecha
        {
            get
            {
                return fecha;
            }
            set
            {
                if (DateTime.Equals(fecha, value)) return;
                fecha = value;
                this.RaisePropertyChanged(new PropertyChangedEventArgs(AttributesHelper.GetPropertyName(() => Fecha)));
            }
        }

        public virtual TipoDeCalculoAnticipo TipoDeCalculoAnticipo
        {
            get
            {
                return tipoDeCalculoAnticipo;
            }
            set
            {
                if (tipoDeCalculoAnticipo == value) return;
                tipoDeCalculoAnticipo = value;
                // Switching mode changes which stored value each getter returns, so both
                // PorcentajeDeAmortizacion and Monto are announced.
                this.RaisePropertyChanged(new PropertyChangedEventArgs(AttributesHelper.GetPropertyName(() => this.PorcentajeDeAmortizacion)));
                this.RaisePropertyChanged(new PropertyChangedEventArgs(AttributesHelper.GetPropertyName(() => this.Monto)));
                this.RaisePropertyChanged(new PropertyChangedEventArgs(AttributesHelper.GetPropertyName(() => this.TipoDeCalculoAnticipo)));
            }
        }

        public virtual decimal ImportePorEjercer
        {
            get { return importePorEjercer; }
            set
            {
                if (Equals(importePorEjercer, value)) return;
                importePorEjercer = value;
                // Both getters use ImportePorEjercer in their derived branch.
                this.RaisePropertyChanged(new PropertyChangedEventArgs(AttributesHelper.GetPropertyName(() => this.PorcentajeDeAmortizacion)));
                this.RaisePropertyChanged(new PropertyChangedEventArgs(AttributesHelper.GetPropertyName(() => this.Monto)));
                this.RaisePropertyChanged(new PropertyChangedEventArgs(AttributesHelper.GetPropertyName(() => this.ImportePorEjercer)));
            }
        }

        public virtual decimal PorcentajeDeAmortizacion
        {
            get
            {
                // In Porcentaje mode the stored percentage is returned; otherwise it is derived
                // from Monto, e.g. Monto 45000 over ImportePorEjercer 200000 gives 22.5, limited
                // to 2 decimals; a zero ImportePorEjercer yields 0 instead of dividing.
                if (this.TipoDeCalculoAnticipo == TipoDeCalculoAnticipo.Porcentaje)
                    return porcentajeDeAmortizacion;

                return (this.ImportePorEjercer != decimal.Zero ? this.Monto/this.ImportePorEjercer*100 : decimal.Zero)
                    .Precision(2);
            }
            set
            {
                // The field is stored in either mode but only read back in Porcentaje mode; in
                // Monto mode it waits until the mode is switched back.
                if (decimal.Equals(porcentajeDeAmortizacion, value)) return;
                porcentajeDeAmortizacion = value;
                this.RaisePropertyChanged(new PropertyChangedEventArgs(AttributesHelper.GetPropertyName(() => this.Monto)));
                this.RaisePropertyChanged(new PropertyChangedEventArgs(AttributesHelper.GetPropertyName(() => this.PorcentajeDeAmortizacion)));
            }
        }

        public override decimal Monto
        {
            get
            {
                // In Monto mode the stored amount is returned; otherwise it is ImportePorEjercer
                // times the stored percentage over 100, e.g. 200000 at 30 gives 60000, limited to
                // the culture's currency digits.
                if (this.TipoDeCalculoAnticipo == TipoDeCalculoAnticipo.Monto)
                    return monto;

                return (this.ImportePorEjercer*porcentajeDeAmortizacion/100)
                    .Precision(cultureFormat.CurrencyDecimalDigits);
            }
            set
            {
                // Compares with the stored field, not the getter, so in Porcentaje mode a value
                // equal to the derived amount is still stored and announced.
                if (decimal.Equals(monto, value))
                    return;
                monto = value;
                this.RaisePropertyChanged(new PropertyChangedEventArgs(AttributesHelper.GetPropertyName(() => this.PorcentajeDeAmortizacion)));
                this.RaisePropertyChanged(new PropertyChangedEventArgs(AttributesHelper.GetPropertyName(() => this.ImpuestoMonto)));
                this.RaisePropertyChanged(new PropertyChangedEventArgs(AttributesHelper.GetPropertyName(() => this.MontoNeto)));
                this.RaisePropertyChanged(new PropertyChangedEventArgs(AttributesHelper.GetPropertyName(() => this.MontoPendiente)));
                this.RaisePropertyChanged(new PropertyChangedEventArgs(AttributesHelper.GetPropertyName(() => this.Monto)));
            }
        }

        public virtual decimal ImpuestoMonto
        {
            get
            {
                // Without a contract there is no tax percentage, so tax is zero.
                if (this.Contrato == null)
                    return 0.0M;

                // E.g. Monto 60000 with ImpuestoPorcentaje 16 gives 9600.
                return (this.Monto*this.Contrato.ImpuestoPorcentaje/100)
                    .Precision(this.cultureFormat.CurrencyDecimalDigits);
            }
        }

        public virtual decimal MontoNeto
        {
            // Continuing the example, 60000 plus 9600 gives 69600; being read-only, its change
            // notices come from the Contrato and Monto setters.
            get { return Monto + this.ImpuestoMonto; }
        }

        public override decimal MontoPendiente
        {
            // MontoPagado comes from EntidadPagable; with 69600 net and 20000 paid, 49600 remains.
            get { return MontoNeto - MontoPagado; }
        }

        public virtual EstadoAnticipo EstadoAnticipo
        {
            get { return estadoAnticipo; }
            set
            {
                if (estadoAnticipo == value) return;
                estadoAnticipo = value;
                this.RaisePropertyChanged(new PropertyChangedEventArgs(AttributesHelper.GetPropertyName(() => this.EstadoAnticipo)));
            }
        }

        public virtual int IdOdoo
        {
            get { return idOdoo; }
            set
            {
                if (idOdoo == value) return;
                idOdoo = value;
                this.RaisePropertyChanged(new PropertyChangedEventArgs(AttributesHelper.GetPropertyName(() => this.IdOdoo)));
            }
        }

        #region Eventos

        /// <summary>
        /// Explicit accessors keep subscriptions in backing_PropertyChanged so RaisePropertyChanged
        /// can invoke the delegate directly.
        /// </summary>
        public virtual event PropertyChangedEventHandler PropertyChanged
        {
            add { backing_PropertyChanged += value; }
            remove { backing_PropertyChanged -= value; }
        }

        #endregion

        private void InitializeAnticipos()
        {
            this.Fecha = DateTime.Now;
            this.Guid = System.Guid.NewGuid().ToString();
            // Porcentaje is the starting mode, so Monto is derived until the type is changed.
            this.TipoDeCalculoAnticipo = TipoDeCalculoAnticipo.Porcentaje;
        }

        protected void RaisePropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            if (backing_PropertyChanged != null)
                backing_PropertyChanged.Invoke(this, eventArgs);
        }
    }
}
