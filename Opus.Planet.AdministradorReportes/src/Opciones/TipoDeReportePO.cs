/*
 * Report kinds. Presupuesto takes the value 0 of ProgramaDeObra, so a switch cannot list both as
 * cases.
 */
namespace Opus.Planet.AdministradorReportes.Opciones
{
    public enum TipoDeReportePO
    {
        ProgramaDeObra,
        PersonalEnIndirectos,
        ProgramaDeSuministros,
        Presupuesto = ProgramaDeObra
    }
}
