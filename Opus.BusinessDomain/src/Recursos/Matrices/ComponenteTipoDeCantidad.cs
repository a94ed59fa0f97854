namespace Opus.BusinessDomain.Recursos.Matrices
{
    /// <summary>
    /// Describe el tipo de cantidad que tiene el componente
    /// </summary>
    public enum ComponenteTipoDeCantidad
    {
        /// <summary>
        /// Zero value, meaning no quantity level is chosen.
        /// </summary>
        Ninguno,
        Minimo,
        Medio,
        Optimo
    }
}
