/*
 * Quantity source whose dimensions are settable strings and Piezas an int, while Cantidad itself
 * is read-only.
 */
namespace Opus.BusinessDomain.Services
{
    public interface IRecursoCalculaCantidad
    {
        decimal Cantidad { get; }

        string Largo { get; set; }

        string Ancho { get; set; }

        string Alto { get; set; }

        int Piezas { get; set; }

        bool ColNumerosGeneradores { get; set; }
    }
}
