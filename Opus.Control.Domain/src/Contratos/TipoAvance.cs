/*
 * Lists the kinds of progress record, from Estimacion (0) to SinContrato (5).
 */
namespace Opus.Control.Domain.Contratos
{
    public enum TipoAvance
    {
        Estimacion,
        Personalizado,
        Aditiva,
        Suministro,
        Consumo,
        SinContrato
    }
}
