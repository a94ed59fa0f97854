/*
 * Lists the forecast contract type for planning, numbered 0 to 6. SinDefinir is the default, and
 * values convert through LocalizedEnumConverter.
 */
using System.ComponentModel;
using JalreRex.Commons.Localization;

namespace Opus.Control.Domain.PlanDeEjecucion
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum TipoPronosticoContrato
    {
        SinDefinir,
        Subcontrato,
        Destajo,
        Suministro,
        Equipo,
        Flete,
        Trabajo
    }
}
