namespace JalreRex.Windows.EventsArgs
{
    /// <summary>
    /// Especifica el tipo de fecha.
    /// </summary>
    public enum TipoFecha
    {
        /// <summary>
        /// Fecha inicial.
        /// </summary>
        Inicial,

        /// <summary>
        /// Fecha final.
        /// </summary>
        Final
    }
}
