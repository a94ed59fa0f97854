namespace Opus.BusinessDomain.Propuesta
{
    using System;

    /// <summary>
    /// Carries project, work-program and financing dates together. These are non-nullable, so unset
    /// values are DateTime.MinValue.
    /// </summary>
    public class DTOFechasProyecto 
    {
        /// <summary>
        /// Gets or sets FechaInicioProgramaDeObra.
        /// </summary>
        public DateTime FechaInicioProgramaDeObra { get; set; }

        /// <summary>
        /// Gets or sets FechaFinProgramaDeObra.
        /// </summary>
        public DateTime FechaFinProgramaDeObra { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether SincronizarFechasProyectoConProgramaDeObra.
        /// </summary>
        public bool SincronizarFechasProyectoConProgramaDeObra { get; set; }

        /// <summary>
        /// Gets or sets the property FechaInicioProyecto.
        /// </summary>
        public DateTime FechaInicioProyecto { get; set; }

        /// <summary>
        /// Gets or sets the property FechaFinProyecto.
        /// </summary>
        public DateTime FechaFinProyecto { get; set; }

        /// <summary>
        /// Gets or sets the property SobrecostosSincronizarFechasFinanciamiento
        /// </summary>
        public bool SobrecostosSincronizarFechasFinanciamiento { get; set; }

        /// <summary>
        /// Gets or sets the property SobrecostosFechaInicioFinanciamiento
        /// </summary>
        public DateTime SobrecostosFechaInicioFinanciamiento { get; set; }

        /// <summary>
        /// Gets or sets the property SobrecostosFechaFinFinanciamiento
        /// </summary>
        public DateTime SobrecostosFechaFinFinanciamiento { get; set; }
    }
}
