/*
 * Enumeration displayed through LocalizedEnumConverter; only CargoFijo carries a
 * LocalizedDescription key, read from the Resources class.
 */
using System.ComponentModel;
using JalreRex.Commons.Localization;
using Opus.BusinessDomain.Properties;

namespace Opus.BusinessDomain.Recursos.EquipoCostoHorario
{
    [TypeConverter(typeof (LocalizedEnumConverter))]
    public enum CategoriaDeFactorEquipoCH
    {
        /// <summary>
        /// Ninguno takes the implicit value 0, so it is the default of an unset field.
        /// </summary>
        Ninguno,
        [LocalizedDescription(typeof(Resources), "CategoriaDeFactorEquipoCH.CargoFijo")]
        CargoFijo = 1,
        Consumo = 2,
        Operacion = 3
    }
}
