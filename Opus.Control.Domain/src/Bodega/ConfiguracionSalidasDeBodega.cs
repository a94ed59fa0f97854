/*
 * Lists the entity that warehouse outputs are tied to, numbered 0 to 4.
 */
namespace Opus.Control.Domain.Bodega
{
    public enum ConfiguracionSalidasDeBodega
    {
        Contratista,
        Contrato,
        ContratoActividad,
        Agrupador,
        OrdenDeTrabajo,
        /// <summary>
        /// This is an alias that shares value 1 with Contrato.
        /// </summary>
        PorContrato = Contrato
    }
}
