/*
 * Splits units into time and everything else, and three names share value 1.
 */
namespace Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain
{
    public enum TipoDeUnidadDeProgramable
    {
        Tiempo = 0,
        Otro = 1,
        Generica = Otro,
        CantidadVolumen = Otro
    }
}
