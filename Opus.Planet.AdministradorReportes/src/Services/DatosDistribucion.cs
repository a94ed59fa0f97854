/*
 * Seven distribution data kinds numbered 0 to 6. Unlike most enums in Reportes, it is not marked
 * with KnownTypeToReportCfg.
 */
namespace Opus.Planet.AdministradorReportes.Services
{
    public enum DatosDistribucion
    {
        MontoAgrupador,
        PorcentajeAgrupador,
        PorcentajeSobreTotal,
        Cantidad,
		Monto,
		Porcentaje,
		Persona
    }
}
