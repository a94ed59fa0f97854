namespace Opus.BusinessDomain.Propuesta
{
    using System;

    /// <summary>
    /// Representa la información sobre un convenio de una propuesta.
    /// </summary>
    public class Convenio
    {
        /// <summary>
        /// Obtiene o establece el número que identifica el convenio, debe ser único por proyecto.
        /// </summary>
        public virtual string Numero { get; set; }

        /// <summary>
        /// Obtiene o establece el importe sin impuestos del convenio.
        /// </summary>
        public virtual decimal Importe { get; set; }

        /// <summary>
        /// Obtiene o establece la fecha de inicio del convenio
        /// </summary>
        public virtual DateTime? FechaDeInicio { get; set; }

        /// <summary>
        /// Obtiene o establece la fecha de término del convenio
        /// </summary>
        public virtual DateTime? FechaDeTermino { get; set; }

        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="Convenio"/>.
        /// </summary>
        public Convenio()
        {
            // Numero starts empty rather than null.
            this.Numero = string.Empty;
        }
    }
}
