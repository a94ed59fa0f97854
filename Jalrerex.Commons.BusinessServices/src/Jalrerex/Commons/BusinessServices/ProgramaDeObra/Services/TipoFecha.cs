/*
 * Declares a two-member enum whose values default to 0 and 1.
 */
namespace Jalrerex.Commons.BusinessServices.ProgramaDeObra.Services
{
    public enum TipoFecha
    {
        FechaInicio,
        FechaFin
    }
}
