using JalreRex.Commons.Localization;
using System.ComponentModel;

namespace Opus.BusinessDomain.Presupuesto
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum TipoDeRenglonPresupuesto
    {
        /// <summary>
        /// Ninguno is set to 0 so default-initialized rows are not mistaken for a real row type.
        /// </summary>
        Ninguno = 0,
        Agrupador,
        PrecioUnitario,
        Raiz,
        Auxiliar,
        Concepto = PrecioUnitario,
        Partida = PrecioUnitario,
        General = Agrupador,
        MATRIZ = 5,
        Material = 6,
        PartidaCP = 7
    }
}
