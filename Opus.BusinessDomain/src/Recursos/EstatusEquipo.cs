/*
 * Equipment status; Indefinido aliases Ninguno, so both are zero.
 */
namespace Opus.BusinessDomain.Recursos
{
    public enum EstatusEquipo
    {
        Ninguno,
        Espera,
        Reserva,
        Indefinido = Ninguno
    }
}
