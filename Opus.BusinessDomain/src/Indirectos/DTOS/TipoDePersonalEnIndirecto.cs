namespace Opus.BusinessDomain.Indirectos.DTOS
{
    public enum TipoDePersonalEnIndirecto
    {
        /// <summary>
        /// Agrupador is the default value, 0.
        /// </summary>
        Agrupador,
        Personal,
        /// <summary>The grouping type the staff report's WBS is built on.</summary>
        NoCalculado,
        /// <summary>The rows the staff report prints.</summary>
        Reporte
    }
}
