namespace Opus.BusinessDomain.Propuesta
{
    /// <summary>
    /// Contiene la configuración relacionada con la información que aparece al pie de la tabla de precios
    /// </summary>
    public class ConfiguracionPieDePrecios
    {
        /// <summary>
        /// Obtiene o establece la etiqueta que se mostrará en el pie de la tabla de precios para el porcentaje correspondiente a la sección de indirectos de oficina
        /// </summary>
        public virtual string IndirectoOficina { get; set; }

        /// <summary>
        /// Obtiene o establece la etiqueta que se mostrará en el pie de la tabla de precios para el porcentaje correspondiente a la sección de indirectos de campo
        /// </summary>
        public virtual string IndirectoCampo { get; set; }

        /// <summary>
        /// Obtiene o establece la etiqueta que se mostrará en el pie de la tabla de precios para el porcentaje correspondiente a la sección de indirectos
        /// </summary>
        public virtual string Indirectos { get; set; }

        /// <summary>
        /// Obtiene o establece la etiqueta que se mostrará en el pie de la tabla de precios para el porcentaje correspondiente a la sección de financiamiento
        /// </summary>
        public virtual string Financiamiento { get; set; }

        /// <summary>
        /// Obtiene o establece la etiqueta que se mostrará en el pie de la tabla de precios para el porcentaje correspondiente a la sección de utilidad
        /// </summary>
        public virtual string Utilidad { get; set; }

        /// <summary>
        /// Obtiene o establece la etiqueta que se mostrará en el pie de la tabla de precios para el porcentaje correspondiente a la sección de cargos adicionales
        /// </summary>
        public virtual string CargosAdicionales { get; set; }

        /// <summary>
        /// Obtiene o establece la etiqueta que se mostrará en el pie de la tabla de precios para el porcentaje correspondiente a la sección de otros porcentajes
        /// </summary>
        public virtual string OtrosPorcentajes { get; set; }

        /// <summary>
        /// Obtiene o establece el identificador de la sección de porcentajes que se aplicará para obtener el consolidado de indirectos
        /// </summary>
        public virtual int Consolidado { get; set; }

        /// <summary>
        /// Inicializa una nueva instancia de <see cref="ConfiguracionPieDePrecios" /> con el estado inicial su propiedad de nombres de sección, las
        /// de habilitado igual a <code>True</code> y la del consolidado como <code>0</code>.
        /// </summary>
        public ConfiguracionPieDePrecios()
        {
            //-- Nomenclaturas
            this.IndirectoOficina = "IO";
            // Short default labels printed in the footer next to each percentage, e.g. "IO" for
            // office indirects. OtrosPorcentajes has a label but no Aplicar flag.
            this.IndirectoCampo = "IC";
            this.Indirectos = "IN";
            this.Financiamiento = "FN";
            this.Utilidad = "UT";
            this.CargosAdicionales = "CA";
            this.OtrosPorcentajes = "OT";

            //-- Consolidado
            this.Consolidado = 0;

            //-- Habilitación
            this.AplicarIndirectoOficina = true;
            // Every section is applied by default. Consolidado starts at 0, the default section
            // identifier for the consolidated indirects.
            this.AplicarIndirectoCampo = true;
            this.AplicarIndirctosConsolidado = true;
            this.AplicarFinanciamiento = true;
            this.AplicarUtilidad = true;
            this.AplicarCargosAdicionales = true;
        }

        /// <summary>
        /// Obtiene o establece un valor indicando si se aplicará el porcentaje de indirectos de oficina.
        /// </summary>
        public virtual bool AplicarIndirectoOficina { get; set; }

        /// <summary>
        /// Obtiene o establece un valor indicando si se aplicará el porcentaje de indirectos de campo.
        /// </summary>
        public virtual bool AplicarIndirectoCampo { get; set; }

        /// <summary>
        /// Obtiene o establece un valor indicando si se aplicará el porcentaje de indirectos consolidados.
        /// </summary>
        public virtual bool AplicarIndirctosConsolidado { get; set; }

        /// <summary>
        /// Obtiene o establece un valor indicando si se aplicará el porcentaje de financiamiento.
        /// </summary>
        public virtual bool AplicarFinanciamiento { get; set; }

        /// <summary>
        /// Obtiene o establece un valor indicando si se aplicará el porcentaje de utilidad.
        /// </summary>
        public virtual bool AplicarUtilidad { get; set; }

        /// <summary>
        /// Obtiene o establece un valor indicando si se aplicará el porcentaje de cargos adicionales.
        /// </summary>
        public virtual bool AplicarCargosAdicionales { get; set; }
    }
}
