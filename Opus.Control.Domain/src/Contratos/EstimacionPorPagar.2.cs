using System;
using System.Collections.Generic;
using System.ComponentModel;
using Jalrerex.Commons.Data.Atributos;
using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.EstructuraDeOrganizacion;

namespace Opus.Control.Domain.Contratos
{
    /// <summary>
    /// Estimacion por pagar.
    /// </summary>
    public class EstimacionPorPagar : EntidadPagable, INotifyPropertyChanged, IDesglosable, IOdooObject
    {
        ///<summary>
        ///Contrato
        ///</summary>        
        [Reportable(false)]
        public virtual Contrato Contrato { get; set; }

        ///<summary>
        ///Componentes
        ///</summary>        
        [Reportable(false)]
        public virtual IList<IComponente> Componentes { get; set; }

        ///<summary>
        ///Composicion
        ///</summary>
        [Reportable(false)]
        public virtual Composicion Composicion { get; set; }

        ///<summary>
        ///Tipo de estimación
        ///</summary>
        public virtual TipoEstimacion TipoEstimacion { get; set; }

        ///<summary>
        ///Fecha en que se realizó la estimación
        ///</summary>
        public virtual DateTime Fecha { get; set; }

        ///<summary>
        ///Fecha de inicio de periodo
        ///</summary>
        public virtual DateTime FechaInicio { get; set; }

        ///<summary>
        ///Fecha Fin de periodo
        ///</summary>
        public virtual DateTime FechaFin { get; set; }

        ///<summary>
        ///Estimacion de ingreso por el que esta hecho el pago
        ///</summary>
        [Reportable(false)]
        public virtual EstimacionPorCobrar EstimacionPorCobrar { get; set; }

        /// <summary>
        /// Regresa o establece el estatus de la estimacion en el flujo del WorkFlow
        /// </summary>
        [Reportable(false)]
        public virtual EstadoDeEstimacionFlujo EstadoDeEstimacionFlujo { get; set; }

        /// <summary>
        ///Regresa el estado de la estimación en el flujo del workflow
        /// </summary>
        public virtual EstadoDeEstimacion EstadoDeEstimacion
        {
            // The conversion is by numeric value, so every EstadoDeEstimacionFlujo member must
            // keep the same underlying number as its EstadoDeEstimacion counterpart.
            get { return (EstadoDeEstimacion) EstadoDeEstimacionFlujo; }
        }

        public virtual TipoDeCalculoAnticipo TipoDeAmortizacionAnticipo { get; set; }

        public virtual decimal PorcentajeAmortizacionAnticipos { get; set; }

        public virtual decimal ImporteAmortizadoAcumulado { get; set; }

        public virtual decimal ImporteAmortizacionAnticipos { get; set; }

        public virtual decimal ImporteAmortizadoAcumuladoActual
        {
            // Accumulated amortization including this estimate. With 3000 previously amortized and
            // 500 now, this gives 3500.
            get { return (ImporteAmortizadoAcumulado + ImporteAmortizacionAnticipos); }
        }

        /// <summary>
        /// Uses the amortization accumulated before this estimate. The amortization of this
        /// estimate is not subtracted here; that amount is in ImporteAmortizadoAcumuladoActual.
        /// </summary>
        public virtual decimal FaltantePorAmortizar { get { return (ImporteContratoAnticipos - ImporteAmortizadoAcumulado); } }

        public virtual decimal PorcentajeFondoGarantia { get; set; }

        public virtual decimal MontoFondoGarantiaAcumulado { get; set; }

        public virtual decimal MontoFondoGarantia { get; set; }

        /// <summary>
        /// MontoFondoGarantia minus what was already retained. With 800 and 600 this gives 200
        /// retained in this estimate, and it goes negative if the accumulated amount exceeds the
        /// total.
        /// </summary>
        public virtual decimal RetencionFondoGarantiaActual { get { return (MontoFondoGarantia - MontoFondoGarantiaAcumulado); } }

        /// <summary>
        /// Regresa o establece el importe de las otras deducciones de la estimacion
        /// </summary>
        public virtual decimal ImporteOtrasDeducciones { get; protected set; }

        /// <summary>
        /// Regresa o establece el importe de las otras deducciones previas a esta estimacion
        /// </summary>
        public virtual decimal ImporteOtrasDeduccionesAcumulado { get; set; }

        /// <summary>
        /// Other deductions of this estimate plus those accumulated before it.
        /// </summary>
        public virtual decimal ImporteOtrasDeduccionesAcumuladoActual { get { return (ImporteOtrasDeducciones + ImporteOtrasDeduccionesAcumulado); } }

        /// <summary>
        /// Regresa el conjunto de otras deducciones.
        /// </summary>
        [Reportable(false)]
        public virtual IList<ComponenteDeduccion> OtrasDeducciones
        {
            // Exposes the inherited Deducciones list itself, so changes made through either
            // property affect the same list.
            get { return Deducciones; }
        }

        /// <summary>
        /// Regresa el importe del imuesto aplicado al monto estimado
        /// </summary>
        public virtual decimal ImporteImpuestoDeEstimado { get { return (ImporteEstimado * ((AplicarImpuestoAlTotal) ? Impuesto / (1 + Impuesto) : Impuesto)); } }

        /// <summary>
        /// Regresa el importe del monto estimado con impuesto aplicado al monto estimado
        /// </summary>
        public virtual decimal ImporteEstimadoConImpuesto { get { return (ImporteEstimado + ImporteImpuestoDeEstimado); } }

        /// <summary>
        /// Tax on the amortization of this estimate only, not on the accumulated amount.
        /// </summary>
        public virtual decimal ImporteImpuestoAmortizacionAnticipo { get { return (ImporteAmortizacionAnticipos * ((AplicarImpuestoAlTotal) ? Impuesto / (1 + Impuesto) : Impuesto)); } }

        public virtual decimal ImporteAmortizacionAnticipoConImpuesto
        {
            get { return (ImporteAmortizacionAnticipos + ImporteImpuestoAmortizacionAnticipo); }
        }

        /// <summary>
        /// Tax is computed on the full MontoFondoGarantia, not on RetencionFondoGarantiaActual.
        /// </summary>
        public virtual decimal ImporteImpuestoRetencionFondoGarantia { get { return (MontoFondoGarantia * ((AplicarImpuestoAlTotal) ? Impuesto / (1 + Impuesto) : Impuesto)); } }

        public virtual decimal ImporteRetencionFondoGarantiaConImpuesto
        {
            get { return (MontoFondoGarantia + ImporteImpuestoRetencionFondoGarantia); }
        }

        /// <summary>
        /// Regresa el importe del impuesto aplicado a las otras deducciones
        /// </summary>
        public virtual decimal ImporteImpuestoOtrasDeducciones { get { return (ImporteOtrasDeducciones * ((AplicarImpuestoAlTotal) ? Impuesto / (1 + Impuesto) : Impuesto)); } }

        /// <summary>
        /// Regresa el importe de las otras deducciones con impuesto aplicado
        /// </summary>
        public virtual decimal ImporteOtrasDeduccionesConImpuesto { get { return (ImporteImpuestoOtrasDeducciones + ImporteOtrasDeducciones); } }

        /// <summary>
        /// Regresa o establece si el impuesto se aplica al total.
        /// </summary>
        [Reportable(false)]
        public virtual bool AplicarImpuestoAlTotal { get; set; } = true;

        /// <summary>
        /// Total a pagar
        /// </summary>
        public virtual decimal TotalAPagar
        {
            // The estimated period uses the accumulated amount including this estimate, minus this
            // estimate's advance amortization, retention and other deductions, each with its tax.
            // With an accumulated amount of 5000 and deductions with tax of 400 + 250 + 100, the
            // result is 4250.
            get { return (ImporteAcumuladoActual - (ImporteAmortizacionAnticipoConImpuesto + ImporteRetencionFondoGarantiaConImpuesto + ImporteOtrasDeduccionesConImpuesto)); }
        }

        public virtual decimal ImpuestoMonto
        {
            // This repeats the TotalAPagar expression multiplied by Impuesto, so it always equals
            // TotalAPagarConImpuesto - TotalAPagar.
            get { return ((ImporteAcumuladoActual - (ImporteAmortizacionAnticipoConImpuesto + ImporteRetencionFondoGarantiaConImpuesto + ImporteOtrasDeduccionesConImpuesto))*Impuesto); }
        }

        /// <summary>
        /// Tax is applied again on top of TotalAPagar, so TotalAPagar = 4250 and Impuesto 0.16
        /// gives 4930. MontoPendiente returns this value.
        /// </summary>
        public virtual decimal TotalAPagarConImpuesto { get { return (TotalAPagar*((1 + Impuesto))); } }

        /// <summary>
        /// Regresa o establece el importe acumulado de la estimacion previo a esta estimacion
        /// </summary>
        public virtual decimal ImporteAcumuladoAnterior { get; protected set; }


        /// <summary>
        /// Regresa el importe acumulado de la estimacion
        /// </summary>
        public virtual decimal ImporteAcumuladoActual
        {
            get { return ImporteAcumuladoAnterior + ImporteEstimado; }
        }

        ///<summary>
        ///Regresa el importe faltante por estimar del contrato de ingreso
        ///</summary>
        public virtual decimal ImportePorEstimar
        {
            // ImporteAcumuladoActual - ImporteEstimado equals ImporteAcumuladoAnterior, so this is
            // the amount left before this estimate is counted. With a current contract of 10000,
            // 6000 previously estimated and 1500 now, it gives 4000.
            get { return (ImporteContratoActual - (ImporteAcumuladoActual - ImporteEstimado)); }
        }

        ///<summary>
        ///Regresa el monto que él contratista debe depositar para liquidar lo estimado después de aplicar impuestos y deducciones.
        ///</summary>
        public override decimal MontoPendiente { get { return TotalAPagarConImpuesto; } }

        ///<summary>
        ///Nombre corto del contratista
        ///</summary>
        public virtual string ContratistaNombre { get; set; }

        ///<summary>
        ///Razón social del contratista
        ///</summary>
        public virtual string ContratistaRazonSocial { get; set; }



        public virtual decimal DescuentoMonto { get; set; }

        public virtual string ContratoClave
        {
            // Returns null while no contract is assigned.
            get { return Contrato == null ? null : Contrato.Clave; }
        }

        public virtual decimal ImporteContratoOriginal
        {
            // Returns 0 without a contract, so ImporteContratoActual and ImportePorEstimar fall
            // back to the additive and deductive amounts only.
            get { return Contrato == null ? 0 : Contrato.ImporteContratado; }
        }

        public virtual decimal ImporteContratoAnticipos { get; set; }

        public virtual decimal ImporteContratoAditivas { get; set; }

        public virtual decimal ImporteContratoDeductivas { get; set; }

        /// <summary>
        /// Original plus additives minus deductives. With 10000 + 2000 - 500 this gives 11500.
        /// </summary>
        public virtual decimal ImporteContratoActual { get { return (ImporteContratoOriginal + ImporteContratoAditivas - ImporteContratoDeductivas); } }

        ///<summary>
        ///Colaborador que realizo el registro
        ///</summary>
        [DisplayName("RegistradoPor")]
        public virtual CuentaEDO Registrado { get; set; }

        ///<summary>
        /// Colaborador que Autoriza
        /// </summary>
        [DisplayName("AutorizadoPor")]
        public virtual CuentaEDO Autorizado { get; set; }

        ///<summary>
        /// Fecha en que se realizó el registro
        /// </summary>
        public virtual Nullable<DateTime> FechaRegistro { get; set; }

        ///<summary>
        /// Fecha en que se realizó la Autorización
        /// </summary>
        public virtual Nullable<DateTime> FechaAutorizacion { get; set; }

        ///<summary>
        /// Constructor
        /// </summary>
        public EstimacionPorPagar()
        {
            InitializeEstimacion();
        }

        private void InitializeEstimacion() { }

        /// <summary>
        /// Regresa o establece el identificador de Odoo.
        /// </summary>
        public virtual int IdOdoo { get; set; } = 0;

        #region Notify property changed

        public virtual event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            // Raises the event only if there are subscribers, so calling it with no handlers does
            // nothing.
            if (PropertyChanged != null)
                PropertyChanged(this, eventArgs);
        }

        #endregion
    }

}
