/*
 * Three print range options: Completo 0, Seleccionado 1 and Parcial 2.
 */
using JalreRex.Commons.Services.Reporting.Custom;

namespace Opus.Planet.AdministradorReportes.Reportes {
	[KnownTypeToReportCfg]
	public enum RangoImpresion {
		Completo,
		Seleccionado,
		Parcial
	}
}
