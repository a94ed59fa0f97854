/*
 * Lists address kinds: Domicilio (0, the default) or Fiscal (1).
 */
namespace Opus.Control.Domain.Comunes
{
    public enum TipoDireccion
    {
        Domicilio,
        Fiscal
    }
}
