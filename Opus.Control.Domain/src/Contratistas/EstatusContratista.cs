/*
 * Holds a contractor's status: Activo (0, the default), Suspendido or Inactivo, with localized
 * conversion.
 */
using System.ComponentModel;
using JalreRex.Commons.Localization;

namespace Opus.Control.Domain.Contratistas
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum EstatusContratista
    {
        Activo,
        Suspendido,
        Inactivo
    }
}
