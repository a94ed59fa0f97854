using System.ComponentModel;
using JalreRex.Commons.Localization;

namespace Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain
{
    /// <summary>
    /// Tipo de corrimiento de fechas del Programa.
    /// </summary>
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum TipoCorrimientoFechas : int
    {
        /// <summary>
        /// Dates move across every calendar day.
        /// </summary>
        DiaCalendario = 0,

        /// <summary>
        /// Dates move only across working days.
        /// </summary>
        DiaLaborable = 1,
        NoPermitirCorrimientos = 2
    }
}
