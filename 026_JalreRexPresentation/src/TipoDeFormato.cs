namespace JalreRex.Presentation
{
    /// <summary>
    /// Formatos de configuracion de Datos. 
    /// </summary>
    public enum TipoDeFormato
    {
        /// <summary>
        /// Formato por renglones.
        /// </summary>
        Renglones,
        /// <summary>
        ///  Formato por columnas.
        /// </summary>
        Columnas,
        /// <summary>
        /// Formato clásico de los renglones agrupadores.
        /// </summary>
        Clasico,
        /// <summary>
        /// Agrupadores en negritas y con bordes.
        /// </summary>
        NegritasBordes
    }
}
