/*
 * Holds a proposal's contract data: its number, dates, budget item, amounts, advance and guarantee
 * percentages, three extra name/value pairs, six signatures and three deductions. When a
 * ProyectoPropuesta is attached, the sync flags make the dates and the amount mirror the proposal.
 * Tax and advance amounts are recomputed on every read from Importe and the proposal's tax
 * percentage. They are rounded to the proposal's cost precision, or to 6 digits when there is no
 * proposal. Several getters write their result into backing fields, so the last computed value
 * remains after Propuesta is cleared.
 */
namespace Opus.BusinessDomain.Propuesta
{
    using System;
    using JalreRex.Commons.Rounding;
    using Jalrerex.Commons.Data.Atributos;

    public class Contrato
    {
        /// <summary>
        /// Stores the manual amount. The Importe getter also overwrites it with the budget total
        /// whenever sync is on and Propuesta is set. After such a read, the synced total stays here
        /// even if SincronizarImporte is later turned off.
        /// </summary>
        private decimal importe;

        /// <summary>
        /// Last computed tax. It is refreshed only while Propuesta is set; otherwise
        /// ImporteImpuesto returns this stale value, which starts at 0.
        /// </summary>
        private decimal impuesto;

        /// <summary>
        /// Last computed advance tax. It follows the same rule as impuesto: it is refreshed only
        /// while a proposal is attached.
        /// </summary>
        private decimal impuestoAnticipo;

        private bool sincronizarFechas;

        private DateTime? fechaDeInicio;

        private DateTime? fechaDeTermino;

        /// <summary>
        /// Both sync flags start true, so a new contract attached to a proposal reports the
        /// proposal's dates and budget total until a caller turns them off. The three
        /// DeduccionAdicionalNombre strings are not set here and stay null.
        /// </summary>
        public Contrato()
        {
            this.Numero = string.Empty;
            this.Ejercicio = string.Empty;
            this.SincronizarFechas = true;
            this.PartidaPresupuestal = string.Empty;
            this.SincronizarImporte = true;
            this.importe = 0;
            this.PorcentajeAnticipo = 0;
            this.PorcentajeFondoGarantia = 0;
            this.NombreDatoAdicional1 = string.Empty;
            this.ValorDatoAdicional1 = string.Empty;
            this.NombreDatoAdicional2 = string.Empty;
            this.ValorDatoAdicional2 = string.Empty;
            this.NombreDatoAdicional3 = string.Empty;
            this.ValorDatoAdicional3 = string.Empty;
            this.FirmaNombre1 = string.Empty;
            this.FirmaPuesto1 = string.Empty;
            this.FirmaTarea1 = string.Empty;
            this.FirmaNombre2 = string.Empty;
            this.FirmaPuesto2 = string.Empty;
            this.FirmaTarea2 = string.Empty;
            this.FirmaNombre3 = string.Empty;
            this.FirmaPuesto3 = string.Empty;
            this.FirmaTarea3 = string.Empty;
            this.FirmaNombre4 = string.Empty;
            this.FirmaPuesto4 = string.Empty;
            this.FirmaTarea4 = string.Empty;
            this.FirmaNombre5 = string.Empty;
            this.FirmaPuesto5 = string.Empty;
            this.FirmaTarea5 = string.Empty;
            this.FirmaNombre6 = string.Empty;
            this.FirmaPuesto6 = string.Empty;
            this.FirmaTarea6 = string.Empty;
        }

        [Reportable(false)]
        public virtual ProyectoPropuesta Propuesta { get; set; }

        public virtual string Numero { get; set; }

        public virtual DateTime? FechaDeFirma { get; set; }

        public virtual string Ejercicio { get; set; }

        [Reportable(false)]
        public virtual bool SincronizarFechas
        {
            get { return this.sincronizarFechas; }
            set { this.sincronizarFechas = value; }
        }

        public virtual System.DateTime? FechaDeInicio
        {
            get 
            {
                // While syncing, a value set through FechaDeInicio is stored but not returned; it
                // becomes visible only once SincronizarFechas is false or Propuesta is null.
                if (this.SincronizarFechas && this.Propuesta != null)
                {
                    return this.Propuesta.FechaInicioProyecto;
                }

                return this.fechaDeInicio; 
            }

            set
            {
                this.fechaDeInicio = value; 
            }
        }

        public virtual System.DateTime? FechaDeTermino
        {
            get
            {
                // FechaDeTermino follows the same rule as FechaDeInicio, using the proposal's
                // FechaFinProyecto instead.
                if (this.SincronizarFechas && this.Propuesta != null)
                {
                    return this.Propuesta.FechaFinProyecto;
                }

                return this.fechaDeTermino;
            }

            set
            {
                this.fechaDeTermino = value; 
            }
        }

        public virtual System.DateTime? FechaDeInicioRecalendarizada { get; set; }

        public virtual System.DateTime? FechaDeTerminoRecalendarizada { get; set; }

        public virtual string PartidaPresupuestal { get; set; }

        [Reportable(false)]
        public virtual bool SincronizarImporte { get; set; }

        public virtual decimal Importe 
        {
            get 
            {
                // While sync is on, any value given to the setter is replaced on the next read.
                // This path requires HojaDePresupuesto to be non-null whenever Propuesta is set.
                if (this.SincronizarImporte &&
                    this.Propuesta != null)
                {
                    this.importe = this.Propuesta.HojaDePresupuesto.ImporteTotal;
                }
                
                return this.importe; 
            }
            
            set 
            { 
                this.importe = value; 
            }
        }

        public virtual decimal ImporteImpuesto 
        {
            get
            {
                if (this.Propuesta != null)
                {
                    // Example: Importe 1000, PorcentajeImpuesto 16 and Costos 2 give 1000 * 16 /
                    // 100 = 160, passed to Precision with 2 digits. ConfiguracionDeCalculos must
                    // be non-null whenever Propuesta is set.
                    var precision = this.ObtenerPrecisionImportes();
                    this.impuesto = (this.Importe * this.Propuesta.ConfiguracionDeCalculos.PorcentajeImpuesto / 100).Precision(precision);
                }

                return this.impuesto;
            }
        }

        public virtual decimal ImporteConImpuesto 
        {
            get
            {
                // Importe is read here and again inside ImporteImpuesto. With sync on, both reads
                // take the current budget total.
                return this.Importe + this.ImporteImpuesto;
            }
        }

        public virtual decimal PorcentajeAnticipo { get; set; }

        public virtual decimal ImporteAnticipo 
        {
            get 
            {
                var precision = this.ObtenerPrecisionImportes();
                // There is no proposal check here, so this works on a standalone contract using 6
                // digits. Example: Importe 2000 and PorcentajeAnticipo 30 give 600.
                return (this.Importe * this.PorcentajeAnticipo / 100).Precision(precision);
            }
        }

        public virtual decimal ImporteAnticipoImpuesto 
        {
            get
            {
                if (this.Propuesta != null)
                {
                    var precision = this.ObtenerPrecisionImportes();
                    // The tax base is the already rounded advance, so the value is rounded twice.
                    // Continuing the example: 600 * 16 / 100 = 96.
                    this.impuestoAnticipo = (this.ImporteAnticipo * this.Propuesta.ConfiguracionDeCalculos.PorcentajeImpuesto / 100).Precision(precision);
                }

                return this.impuestoAnticipo;
            }
        }

        public virtual decimal ImporteAnticipoConImpuesto 
        {
            get
            {
                // This sums two separately rounded amounts; in the example, 600 + 96 = 696.
                return this.ImporteAnticipo + this.ImporteAnticipoImpuesto;
            }
        }

        public virtual decimal PorcentajeFondoGarantia { get; set; }

        public virtual string NombreDatoAdicional1 { get; set; }

        public virtual string ValorDatoAdicional1 { get; set; }

        public virtual string NombreDatoAdicional2 { get; set; }

        public virtual string ValorDatoAdicional2 { get; set; }

        public virtual string NombreDatoAdicional3 { get; set; }

        public virtual string ValorDatoAdicional3 { get; set; }

        public virtual string FirmaNombre1 { get; set; }

        public virtual string FirmaPuesto1 { get; set; }

        public virtual string FirmaTarea1 { get; set; }

        public virtual string FirmaNombre2 { get; set; }

        public virtual string FirmaPuesto2 { get; set; }

        public virtual string FirmaTarea2 { get; set; }

        public virtual string FirmaNombre3 { get; set; }

        public virtual string FirmaPuesto3 { get; set; }

        public virtual string FirmaTarea3 { get; set; }

        public virtual string FirmaNombre4 { get; set; }

        public virtual string FirmaPuesto4 { get; set; }

        public virtual string FirmaTarea4 { get; set; }

        public virtual string FirmaNombre5 { get; set; }

        public virtual string FirmaPuesto5 { get; set; }

        public virtual string FirmaTarea5 { get; set; }

        public virtual string FirmaNombre6 { get; set; }

        public virtual string FirmaPuesto6 { get; set; }

        public virtual string FirmaTarea6 { get; set; }

        public virtual string DeduccionAdicionalNombre1 { get; set; }
        
        public virtual string DeduccionAdicionalNombre2 { get; set; }

        public virtual string DeduccionAdicionalNombre3 { get; set; }

        public virtual decimal DeduccionAdicionalPorcentaje1 { get; set; }

        public virtual decimal DeduccionAdicionalPorcentaje2 { get; set; }

        public virtual decimal DeduccionAdicionalPorcentaje3 { get; set; }

        /// <summary>
        /// Returns the proposal's Costos digit count when one is attached, and 6 otherwise. Every
        /// derived amount in this class uses this precision.
        /// </summary>
        private int ObtenerPrecisionImportes()
        {
            var precision = 6;
            if (this.Propuesta != null)
            {
                precision = this.Propuesta.ConfiguracionDeCalculos.Costos;
            }

            return precision;
        }
    }
}
