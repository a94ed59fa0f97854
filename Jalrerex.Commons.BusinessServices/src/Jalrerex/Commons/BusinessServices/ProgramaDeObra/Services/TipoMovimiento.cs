/*
 * Declares a three-member enum whose values default to 0, 1 and 2.
 */
namespace Jalrerex.Commons.BusinessServices.ProgramaDeObra.Services
{
    public enum TipoMovimiento
    {
        Manual,
        PorVinculo,
        PorDialogo
    }
}
