namespace Opus.Control.Domain
{
    /// <summary>
    /// The system characteristics a <see cref="Parametro"/> can set.
    /// </summary>
    public enum CaracteristicaDelSistema
    {
        /// <summary>Purchase requests must name a cost-structure account ("1" requires it).</summary>
        RequiereEDC = 0,

        /// <summary>How warehouse issues are costed (a ConfiguracionCostoSalidasDeBodega name).</summary>
        ConfiguracionCostoSalidasDeBodega = 1
    }
}
