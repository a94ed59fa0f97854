/*
 * Holds one equipment record's consumption, power, lubricant and work-time figures, keyed by
 * EquipoId. Because it is a struct, each updater gets its own copy, so changes are lost unless the
 * caller keeps the returned value.
 */
namespace Opus.Modulo1.DatabaseUpdate.Equipo
{
    public struct DatosEquipo
    {
        public int EquipoId
        {
            get; set;
        }
        public decimal ConsumoCombustible
        {
            get; set;
        }
        public decimal PotenciaNominalHp
        {
            get; set;
        }
        public decimal PotenciaNominalKw
        {
            get; set;
        }
        /// <summary>
        /// ActualizacionMotorNeumatico rewrites zero here to one when lubricant consumption is
        /// nonzero.
        /// </summary>
        public decimal PotenciaNominalCfm
        {
            get; set;
        }
        public decimal FactorDeOperacion
        {
            get; set;
        }
        public decimal ConsumoLubricante
        {
            get; set;
        }
        public decimal ConsumoEntreCambios
        {
            get; set;
        }
        public decimal CapacidadCarter
        {
            get; set;
        }
        public decimal TiempoEntreCambios
        {
            get; set;
        }
        public decimal CantidadLubricante
        {
            get; set;
        }
        /// <summary>
        /// ActualizacionMotorNeumatico sets this to consumption over factor times CFM, or to zero
        /// when consumption is zero.
        /// </summary>
        public decimal CoeficienteLubricante
        {
            get; set;
        }
        public decimal CoeficienteCombustible
        {
            get; set;
        }
        public decimal MesesTrabajadosPorAnio
        {
            get; set;
        }
        public decimal HorasTrabajadasPorAnio
        {
            get; set;
        }
        public decimal CapacidadInstalada
        {
            get; set;
        }
    }
}
