/*
 * Price-footer kinds, from Estandar at zero to Administrativo at four.
 */
namespace Opus.BusinessDomain.Presupuesto
{
    public enum TipoDePieDePrecios
    {
        Estandar,
        Personalizado,
        Ninguno,
        Indefinido,
        Administrativo
    }
}
