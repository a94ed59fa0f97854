/*
 * Summarizes how far an activity's required quantities are covered by contracts.
 */
using System.ComponentModel;
using JalreRex.Commons.Localization;

namespace Opus.Control.Domain.PlanDeEjecucion
{
    /// <summary>
    /// Ninguno is declared last and so is 3, which means the default value 0 is SinContratar, not
    /// Ninguno.
    /// </summary>
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum EstatusContratos
    {
        /// <summary>
        /// Ninguna actividad cubierta por contratos
        /// </summary>
        SinContratar,
        /// <summary>
        /// Menos del 100 % de las cantidades requeridas por las actividades están cubiertas por contratos
        /// </summary>
        FaltaPorContratar,
        /// <summary>
        /// 100 % de las cantidades requeridas por las actividades están cubiertas por contratos
        /// </summary>
        TotalmenteContratada,
        /// <summary>
        /// Caso especial, cuando el NoBasePlan == 0
        /// </summary>
        Ninguno
    }
}
