/*
 * Lists equipment engine types. Ninguno is fixed at 0 as the default, and it is a separate value
 * from NoUtiliza (5).
 */
using System.ComponentModel;
using JalreRex.Commons.Localization;

namespace Opus.Control.Domain.Recursos
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum TipoDeMotorEquipo
    {
        Ninguno = 0,
        Diesel,
        Gasolina,
        Electrico,
        Neumatico,
        NoUtiliza,
        Otro
    }
}
