/*
 * Budget row kinds with LocalizedEnumConverter; Concepto aliases PrecioUnitario at two, and three
 * aliases equal Agrupador at one.
 */
using JalreRex.Commons.Localization;
using System.ComponentModel;

namespace Opus.BusinessDomain.Presupuesto
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum TipoDeRenglonPresupuesto
    {
        Ninguno = 0,
        Agrupador,
        PrecioUnitario,
        Raiz,
        Auxiliar,
        /// <summary>A concept added outside the original catalogue of the budget.</summary>
        ConceptoExtra,
        Concepto = PrecioUnitario,
        Partida = Agrupador,
        General = Agrupador,
        ID_RENGLON = Agrupador,
        /// <summary>
        /// Explicit from six because ConceptoExtra is five; a new implicit member before it would
        /// collide with MATRIZ.
        /// </summary>
        MATRIZ = 6,
        Material = 7,
        PartidaCP = 8
    }
}
