/*
 * Defines five view kinds, numbered implicitly from zero in declaration order.
 */
namespace Opus.Control.Domain.Contratos
{
    public enum TipoVistaEdtEnContratos
    {
        Todos,
        PronosticoSubcontrato,
        PronosticoDestajo,
        SinContratar,
        ParcialmenteContratado
    }
}
