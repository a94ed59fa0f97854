/*
 * Lists four link kinds, each also reachable through a two-letter alias and a long alias.
 */
namespace Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain
{
    public enum TipoDeVinculo
    {
        FinInicio = 0,
        FinFin = 1,
        InicioInicio = 2,
        InicioFin = 3,
        /// <summary>
        /// Aliases share their values, so Enum.ToString may return any of the equal names.
        /// </summary>
        FI = FinInicio,
        FF = FinFin,
        II = InicioInicio,
        IF = InicioFin,
        FinAInicio = FinInicio,
        FinAFin = FinFin,
        InicioAInicio = InicioInicio,
        InicioAFin = InicioFin
    }
}
