namespace Opus.Control.Domain.BIO
{
    using System;
    using System.Collections.Generic;
    /// <summary>
    /// Representa los datos de las columnas: Presupuestado, Volumen planeado, Valor ganado y costo actual
    /// </summary>
    public class VistaCostosTarea
    {
        /// <summary>
        /// Identificador de registro
        /// </summary>
        public virtual int Id { get; set; }

        /// <summary>
        /// Identificador de tarea al que pertenece los costos
        /// </summary>
        public virtual int TareaId { get; set; }


        /// <summary>
        /// Importe presupuestado
        /// </summary>
        public virtual decimal Presupuestado { get; set; }

        /// <summary>
        /// Importe de la cuantificación
        /// </summary>
        public virtual decimal PlaneadoImporte { get; set; }

        /// <summary>
        /// Importe del valor ganado
        /// </summary>
        public virtual decimal ValorGanadoImporte { get; set; }

        /// <summary>
        /// Importe del costo actual
        /// </summary>
        public virtual decimal CostoActual { get; set; }

        /// <summary>
        /// Costo a Terminación
        /// </summary>
        public virtual decimal CostoPlaneacion { get; set; }

        /// <summary>
        /// Índice que representa el día al que le corresponde el valor, la llave es un <see cref="DateTime"/> 
        /// que únicamente toman en cuenta día, mes y año
        /// </summary>
        public virtual IDictionary<DateTime, decimal> CantidadesPorDia { get; set; }
    }
}
