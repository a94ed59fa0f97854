/*
 * Equipment calculation forms; FormaArgentina and FormaTec alias Argentina and Estandar.
 */
namespace Opus.BusinessDomain.Recursos
{
    public enum FormaDeCalculoDeEquipo
    {
        Ninguno,

        Estandar,

        Argentina,
        FormaArgentina = Argentina,
        FormaTec = Estandar
    }
}
