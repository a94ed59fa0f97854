namespace Opus.BusinessDomain.Propuesta
{
    /// <summary>
    /// Establece la configuración aplicable a los reportes de excel del presupuesto
    /// </summary>
    public class ConfiguracionDeExportacion
    {
        /// <summary>
        /// Inicializa la nueva instancia de <see cref="ConfiguracionDeExportacion"/>
        /// </summary>
        public ConfiguracionDeExportacion()
        {
            EstablecerEstadoInicial();
        }

        /// <summary>
        /// By default the full view and column titles are shown. One element per sheet, the
        /// unit-price breakdown, the blank row and the distribution percentage are all off.
        /// </summary>
        private void EstablecerEstadoInicial()
        {
            VistaCompleta = true;
            MostrarTitulos = true;
            ElementoPorHoja = false;
            IncluirDesglose = false;
            FilaEnBlanco = false;
            MostrarDistribucion = false;
        }

        /// <summary>
        /// Obtiene o establece un valor que indica si se muestran todos los componentes de la tabla de precios unitarios de la
        /// hoja de excel.
        /// </summary>
        public virtual bool VistaCompleta { get; set; }

        /// <summary>
        /// Obtiene o establece un valor que indica si se muestran los títulos de las columnas de la tabla de precios unitarios de la
        /// hoja de excel.
        /// </summary>
        public virtual bool MostrarTitulos { get; set; }

        /// <summary>
        /// Obtiene o establece un valor que indica si se muestra en una hoja cada elemento de la tabla de precios unitarios de la
        /// hoja de excel.
        /// </summary>
        public virtual bool ElementoPorHoja { get; set; }

        /// <summary>
        /// Obtiene o establece un valor que indica si se incluye el análisis de precios unitarios de los elementos de la propuesta
        /// a exportar.
        /// </summary>
        public virtual bool IncluirDesglose { get; set; }

        /// <summary>
        /// Obtiene o establece un valor que indica si se incluye una fila en blanco al final de cada elemento de la tabla de precios unitarios.
        /// </summary>
        public virtual bool FilaEnBlanco { get; set; }

        /// <summary>
        /// Obtiene o establece un valor que indica si se incluye el porcentaje de distribución de recursos<br />
        /// sobre cada elemento de la tabla de precios unitarios.
        /// </summary>
        public virtual bool MostrarDistribucion { get; set; }
    }
}
