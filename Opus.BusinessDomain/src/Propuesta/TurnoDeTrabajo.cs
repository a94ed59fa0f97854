/*
 * Work shifts with LocalizedEnumConverter: Diurno, Mixto and Nocturno, zero to two.
 */
using JalreRex.Commons.Localization;
using System.ComponentModel;

namespace Opus.BusinessDomain.Propuesta
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum TurnoDeTrabajo
    {
        Diurno,
        Mixto,
        Nocturno
    }
}
