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
        /// Cada nivel se imprime con el formato de su renglón en la vista.
        /// </summary>
        Tenue,
        /// <summary>
        /// Los agrupadores se imprimen en negritas.
        /// </summary>
        Fuerte,
        /// <summary>
        /// Formato clásico de los renglones agrupadores.
        /// </summary>
        Clasico,
        /// <summary>
        /// Agrupadores en negritas y con bordes.
        /// </summary>
        NegritasBordes,
        Renglon = Tenue,
        Fila = Fuerte
    }
}
