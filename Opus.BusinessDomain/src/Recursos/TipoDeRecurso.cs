/*
 * Localized enumeration whose first twelve members run 0 to 11, from Ninguno to
 * ManoDeObraPorcentaje. Most later names are aliases reusing earlier values, plus three new values
 * 12 to 14.
 */
using System.ComponentModel;
using JalreRex.Commons.Localization;
using Opus.BusinessDomain.Properties;

namespace Opus.BusinessDomain.Recursos
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum TipoDeRecurso
    {
        Ninguno,
        Material,
        [LocalizedDescription(typeof(Resources), "TipoDeRecurso.ManoDeObra")]
        ManoDeObra,
        Herramienta,
        Equipo,
        [LocalizedDescription(typeof(Resources), "TipoDeRecurso.EquipoCostoHorario")]
        EquipoCostoHorario,
        Auxiliar,
        Concepto,
        Contrato,
        [LocalizedDescription(typeof(Resources), "TipoDeRecurso.CargoFijo")]
        CargoFijo,
        [LocalizedDescription(typeof(Resources), "TipoDeRecurso.Flete")]
        Flete,
        ManoDeObraPorcentaje,
        /// <summary>
        /// Aliases share a number, e.g. Maquinaria and EquipoFijo are both 4, so they compare
        /// equal, two of them cannot both be case labels in one switch, and ToString of 4 may
        /// return any of the shared names.
        /// </summary>
        CostoHorario = EquipoCostoHorario,
        EquipoOMaquinaria = Equipo,
        Maquinaria = Equipo,
        EquipoDeSeguridad = 12,
        ObraCivil = 13,
        BaseDeDatos = 14,
        MaquinaHerramienta = Equipo,
        EquipoFijo = Equipo,
        EquipoMovil = EquipoCostoHorario,
        EquipoHormigonera = EquipoCostoHorario,
        Matriz = Concepto,
        Subcontrato = Contrato,
        CostoTransporte = Flete
    }

}
