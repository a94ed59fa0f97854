namespace Opus.BusinessDomain.Propuesta
{
    /// <summary>
    /// Representa la configuración que describe la explosión de insumos requerida durante el cálculo de la explosión de insumos.
    /// </summary>
    public class ConfiguracionExplosion
    {
        /// <summary>
        /// Inicializa la instancia de <see cref="ConfiguracionExplosion"/>.
        /// </summary>
        public ConfiguracionExplosion()
        {
        }

        /// <summary>
        /// Obtiene o establece el tipo de ajuste aplicable a materiales durante la explosión de los mismos.
        /// </summary>
        public virtual TipoAjusteExplosion TipoAjuste { get; set; }

        /// <summary>
        /// Obtiene o establece un valor que indica si el cálculo de los APU incluirá la explosión de los costos horarios.
        /// </summary>
        public virtual bool ExplotarCostosHorarios { get; set; }

        /// <summary>
        /// Crea una copia en nueva instancia de la configuración.
        /// </summary>
        /// <returns>La nueva copia de la configuración.</returns>
        public virtual ConfiguracionExplosion Clonar()
        {
            // Copies both settings by value. A property added to this class must also be added
            // here, or clones silently lose it.
            return new ConfiguracionExplosion
            {
                TipoAjuste = this.TipoAjuste, ExplotarCostosHorarios = this.ExplotarCostosHorarios
            };
        }
    }
}
