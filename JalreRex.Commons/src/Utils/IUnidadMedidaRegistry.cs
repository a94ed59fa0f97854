/*
 * Supplies unit-of-measure names, optionally including percentage units.
 */
namespace JalreRex.Commons.Utils
{
  public interface IUnidadMedidaRegistry
  {
    string[] ObtenerNombresUnidadesDeMedida(bool incluirPorcentajes);
  }
}
