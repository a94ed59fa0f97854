/*
 * Plain enumeration with no type converter; Ninguno is 0 and the other members take 1 to 3 in
 * order.
 */
namespace Opus.BusinessDomain.Recursos.EquipoCostoHorario
{
    public enum TipoDeEquipoCostoHorario
    {
        Ninguno,
        Activo,
        EnReservaOInactivo,
        EnEspera
    }
}
