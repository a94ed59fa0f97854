/*
 * Holds a contract's progress status numbered 0 to 5. EnNegociacion (4) and PorValidar (5) come
 * after Cancelado and Finiquitado, so comparing by number follows this order.
 */
using System.ComponentModel;
using JalreRex.Commons.Localization;

namespace Opus.Control.Domain.Contratos
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum EstatusAvanceContrato
    {
        NoComenzado,
        EnCurso,
        Cancelado,
        Finiquitado,
        EnNegociacion,
        PorValidar
    }
}
