namespace Opus.BusinessDomain.Propuesta
{
    using System;

    /// <summary>
    /// Establece la configuración de cálculo para sobrecostos, en aspectos tales como obtención de porcentajes para indirectos,
    /// cálculos de impuestos, entre otros.
    /// </summary>
    public class ConfiguracionSobrecostos
    {
        /// <summary>
        /// Inicializa la instancia de <see cref="ConfiguracionSobrecostos"/>.
        /// </summary>
        public ConfiguracionSobrecostos()
        {
            // Fechas
            this.FechaInicioFinanciamiento = DateTime.Now;
            // Both financing dates default to the moment of construction, including the time of
            // day.
            this.FechaFinFinanciamiento = DateTime.Now;

            // otros
            this.Anticipos = "Mensual";
        }

        /// <summary>
        /// The owning proposal. Clonar does not copy it.
        /// </summary>
        public virtual ProyectoPropuesta Propuesta { get; set; }

        /// <summary>
        /// Obtiene o establece el origen del cálculo de los porcentajes de Indirectos de la propuesta
        /// </summary>
        public virtual OrigenPorcentajesIndirectos OrigenPorcentajesIndirectos { get; set; }

        /// <summary>
        /// Obteiene o establece el interés que se obtendría en el financiamiento
        /// </summary>
        public virtual decimal InteresAnualAPagar { get; set; }

        /// <summary>
        /// Obteiene o establece el interés obtenido en el financiamiento
        /// </summary>
        public virtual decimal InteresAnualAFavor { get; set; }

        /// <summary>
        /// Obtiene o establece el periodo para la primera estimación
        /// </summary>
        public virtual short PeriodoPrimeraEstimacion { get; set; }

        /// <summary>
        /// Gets or sets the ISR
        /// </summary>
        public virtual decimal ISR { get; set; }

        /// <summary>
        /// Gets or sets the PTU
        /// </summary>
        public virtual decimal PTU { get; set; }

        /// <summary>
        /// Gets or sets the property UtilidadPropuesta.
        /// </summary>
        public virtual decimal UtilidadPropuesta { get; set; }

        /// <summary>
        /// Gets or sets the property Anticipos.
        /// </summary>
        public virtual string Anticipos { get; set; }

        /// <summary>
        /// Gets or sets the property ImporteAnterior
        /// </summary>
        public virtual decimal ImporteAnterior { get; set; }

        /// <summary>
        /// Gets or sets the property ImporteAnteriorMateriales
        /// </summary>
        public virtual decimal ImporteAnteriorMateriales { get; set; }

        /// <summary>
        /// Gets or sets the property SincronizarFechasFinanciamiento
        /// </summary>
        public virtual bool SincronizarFechasFinanciamiento { get; set; }

        /// <summary>
        /// Gets or sets the property FechaInicioFinanciamiento
        /// </summary>
        public virtual DateTime FechaInicioFinanciamiento { get; set; }

        /// <summary>
        /// Gets or sets the property FechaFinFinanciamiento
        /// </summary>
        public virtual DateTime FechaFinFinanciamiento { get; set; }

        /// <summary>
        /// Gets or sets the property UtilizaMateriales
        /// </summary>
        public virtual bool UtilizaMateriales { get; set; }

        /// <summary>
        /// Gets or sets the property MaterialesExplosion
        /// </summary>
        public virtual decimal MaterialesExplosion { get; set; }

        /// <summary>
        /// Gets or sets the property FormatoUtilidad
        /// </summary>
        public virtual string FormatoUtilidad { get; set; }

        /// <summary>
        /// Gets or sets the property FormatoFinanciamiento
        /// </summary>
        public virtual string FormatoFinanciamiento { get; set; }

        /// <summary>
        /// Gets or sets the property FormatoFinancMat
        /// </summary>
        public virtual string FormatoFinancMat { get; set; }

        /// <summary>
        /// Gets or sets the property FormatoCA
        /// </summary>
        public virtual string FormatoCA { get; set; }

        /// <summary>
        /// Gets or sets the property FormatoSobrecostos
        /// </summary>
        public virtual string FormatoSobrecostos { get; set; }

        /// <summary>
        /// Gets or sets the property FormatoSobrecostosMat
        /// </summary>
        public virtual string FormatoSobrecostosMat { get; set; }

        /// <summary>
        /// Gets or sets the property TipoCalculo
        /// </summary>
        public virtual short TipoCalculo { get; set; }

        /// <summary>
        /// Gets or sets the property PorcentajeSFP
        /// </summary>
        public virtual decimal PorcentajeSFP { get; set; }

        /// <summary>
        /// Clona la configuración en una nueva instancia.
        /// </summary>
        /// <returns>Configuración de sobrecostos duplicada.</returns>
        public virtual ConfiguracionSobrecostos Clonar()
        {
            // Propuesta and all Formato strings are not copied. The
            // clone keeps their defaults, with the financing dates taken from the source.
            return new ConfiguracionSobrecostos
            {
                OrigenPorcentajesIndirectos = this.OrigenPorcentajesIndirectos,
                InteresAnualAPagar = this.InteresAnualAPagar,
                InteresAnualAFavor = this.InteresAnualAFavor,
                PeriodoPrimeraEstimacion = this.PeriodoPrimeraEstimacion,
                ISR = this.ISR,
                PTU = this.PTU,
                Anticipos = this.Anticipos,
                ImporteAnterior = this.ImporteAnterior,
                ImporteAnteriorMateriales = this.ImporteAnteriorMateriales,
                SincronizarFechasFinanciamiento = this.SincronizarFechasFinanciamiento,
                FechaFinFinanciamiento = this.FechaFinFinanciamiento,
                FechaInicioFinanciamiento = this.FechaInicioFinanciamiento,
                UtilizaMateriales = this.UtilizaMateriales,
                MaterialesExplosion = this.MaterialesExplosion,
                UtilidadPropuesta = this.UtilidadPropuesta,
                TipoCalculo = this.TipoCalculo,
                PorcentajeSFP = this.PorcentajeSFP
            };
        }
    }
}
