using System;

namespace Opus.BusinessDomain.ProgramaDeObra
{
    /// <summary>
    /// Atributo utilizado para saber las interrupciones de la actividad por fecha inicio - fecha fin
    /// </summary>
    public class InterrupcionDeActividad
    {
        /// <summary>
        /// Obtiene o establece la fecha inicio de la interrupciòn
        /// </summary>
        public DateTime FechaInicio { get; set; }

        /// <summary>
        /// Obtiene o establece la fecha fin de la interrupciòn
        /// </summary>
        public DateTime FechaFin { get; set; }
    }
}
