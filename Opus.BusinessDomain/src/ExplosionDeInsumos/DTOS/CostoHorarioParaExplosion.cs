/*
 * Hourly-cost data for a machine in the explosion: five resource ids with five consumption
 * figures, hours per shift, and the fixed-charge total in general, national and foreign currency.
 * It only holds values; nothing is computed here.
 */
namespace Opus.BusinessDomain.ExplosionDeInsumos.DTOS
{
    /// <summary>
    /// Objeto auxiliar para la explosión de recursos
    /// </summary>
    public class CostoHorarioParaExplosion
    {
        public int Oid { get; set; }
        public int CombustibleOid { get; set; }
        public int LubricanteOid { get; set; }
        public int LlantasOid { get; set; }
        public int PiezasEspecialesOid { get; set; }
        public int OtrasFuentesDeEnergiaOid { get; set; }
        public decimal ConsumoDeCombustible { get; set; }
        public decimal ConsumoDeLubricante { get; set; }
        public decimal ConsumoDeLlantas { get; set; }
        public decimal ConsumoDePiezasEspeciales { get; set; }
        public decimal ConsumoDeOtrasFuentesDeEnergia { get; set; }
        /// <summary>
        /// The only virtual member, so a subclass may override just this one.
        /// </summary>
        public virtual decimal HorasPorTurno { get; set; }
        public decimal TotalDeCargoFijo { get; set; }
        public decimal TotalDeCargoFijoMn { get; set; }
        public decimal TotalDeCargoFijoMe { get; set; }
    }
}
