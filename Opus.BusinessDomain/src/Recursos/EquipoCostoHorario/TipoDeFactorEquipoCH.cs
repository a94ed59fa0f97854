/*
 * Enumeration displayed through LocalizedEnumConverter whose fifteen members take implicit values
 * 0 to 14 in declaration order, from Ninguno to Operacion. Five of them carry LocalizedDescription
 * keys resolved against Resources.
 */
using System.ComponentModel;
using JalreRex.Commons.Localization;
using Opus.BusinessDomain.Properties;

namespace Opus.BusinessDomain.Recursos.EquipoCostoHorario
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum TipoDeFactorEquipoCH
    {
        Ninguno,
        Depreciacion,
        Inversion,
        Seguros,
		Mantenimiento,
        Almacenamiento,
        /// <summary>
        /// Values are positional: adding a member above this point shifts every later number, e.g.
        /// Combustible would move from 7 to 8, which changes the meaning of any numeric value
        /// already stored.
        /// </summary>
        [LocalizedDescription(typeof(Resources), "TipoDeFactorEquipoCH.OtrosCargosFijos")]
        OtrosCargosFijos,
        Combustible,
        Lubricante,
        Llantas,
        [LocalizedDescription(typeof(Resources), "TipoDeFactorEquipoCH.PiezasEspeciales")]
        PiezasEspeciales,
        [LocalizedDescription(typeof(Resources), "TipoDeFactorEquipoCH.CapacidadInstalada")]
        CapacidadInstalada,
        [LocalizedDescription(typeof(Resources), "TipoDeFactorEquipoCH.OtrosConsumos")]
        OtrosConsumos,
        [LocalizedDescription(typeof(Resources), "TipoDeFactorEquipoCH.OtrasFuentesDeEnergia")]
        OtrasFuentesDeEnergia,
        Operacion
    }
}
