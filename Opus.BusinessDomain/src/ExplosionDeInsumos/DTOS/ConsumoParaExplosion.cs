namespace Opus.BusinessDomain.ExplosionDeInsumos.DTOS
{
    /// <summary>
    /// Objeto auxiliar para la explosión de recursos
    /// </summary>
    public class ConsumoParaExplosion
    {
        /// <summary>
        /// Links a consumption to an hourly cost by the ids of both.
        /// </summary>
        public int CostoHorarioOid { get; set; }
        public int ConsumoOid { get; set; }
        public decimal Cantidad { get; set; }
    }
}
