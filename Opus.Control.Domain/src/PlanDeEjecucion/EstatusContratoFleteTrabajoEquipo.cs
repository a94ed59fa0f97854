/*
 * Shows how much of a freight, work or equipment need is contracted, from SinRecursos (0) to
 * TotalmenteContratado (3).
 */
using System.ComponentModel;
using JalreRex.Commons.Localization;

namespace Opus.Control.Domain.PlanDeEjecucion
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum EstatusContratoFleteTrabajoEquipo
    {
        SinRecursos,
        SinContratar,
        ParcialmenteContratado,
        TotalmenteContratado
    }
}
