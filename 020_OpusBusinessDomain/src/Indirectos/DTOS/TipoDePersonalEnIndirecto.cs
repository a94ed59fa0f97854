namespace Opus.BusinessDomain.Indirectos.DTOS
{
    public enum TipoDePersonalEnIndirecto
    {
        /// <summary>
        /// Agrupador is the default value, 0.
        /// </summary>
        Agrupador,
        Personal
    }
}
