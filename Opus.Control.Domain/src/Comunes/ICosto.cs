/*
 * Sets out the minimum for any item that carries an integer Id and a settable decimal
 * CostoPlaneacion.
 */
namespace Opus.Control.Domain.Comunes
{
    public interface ICosto
    {
        int Id { get; set; }
        decimal CostoPlaneacion { get; set; }
    }
}
