/*
 * Escalation methods with LocalizedEnumConverter; CambioDirecto sits between the two factor kinds.
 */
using JalreRex.Commons.Localization;
using System.ComponentModel;

namespace Opus.BusinessDomain.Propuesta
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum TipoEscalatoria
    {
        FactorExplosion,

        CambioDirecto,

        FactorPresupuesto,
    }
}
