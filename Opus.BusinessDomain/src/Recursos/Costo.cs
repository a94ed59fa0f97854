namespace Opus.BusinessDomain.Recursos
{
    #region PROPIEDADES

    /// <summary>
    /// Cost columns for a unit price: consolidated, idle and standby, each also split into national
    /// (Mn) and foreign (Me) parts.
    /// </summary>
    public class Costo
    {
        #region CONSTRUCTORES

        public Costo()
        {
            Inicializar();
        }

        #endregion

        #region COSTOS

        /// <summary>
        /// Cierre de Precio Unitario, con la suma de todas las columnas, Consolidado.
        /// </summary>
        public decimal Consolidado { get; set; }
        /// <summary>
        /// Es igual a la columna Consolidada, pero con todos sus insumos perdiendo su aportación por PE.
        /// </summary>
        public decimal Inactivo { get; set; }
        /// <summary>
        /// Es igual a la columna Consolidada, pero con todos sus insumos incorporando su aportación por PE por su máximo nivel de inactividad.
        /// </summary>
        public decimal EnEspera { get; set; }
        public decimal Mn { get; set; }
        public decimal Me { get; set; }
        public decimal InactivoMn { get; set; }
        public decimal InactivoMe { get; set; }
        public decimal EnEsperaMn { get; set; }
        public decimal EnEsperaMe { get; set; }

        #endregion

        /// <summary>
        /// Resets every column to zero; called by the constructor and usable to clear an instance
        /// for reuse.
        /// </summary>
        public void Inicializar()
        {
            Consolidado = decimal.Zero;
            Inactivo = decimal.Zero;
            EnEspera = decimal.Zero;
            Mn = decimal.Zero;
            Me = decimal.Zero;
            InactivoMn = decimal.Zero;
            InactivoMe = decimal.Zero;
            EnEsperaMn = decimal.Zero;
            EnEsperaMe = decimal.Zero;
        }
    }

    #endregion
}
