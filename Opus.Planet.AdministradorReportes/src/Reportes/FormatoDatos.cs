/*
 * Two data format options, with Tradicional as 0 and so the default value.
 */
using JalreRex.Commons.Services.Reporting.Custom;

namespace Opus.Planet.AdministradorReportes.Reportes {
	[KnownTypeToReportCfg]
	public enum FormatoDatos {
		Tradicional,
		PesosYDolares
	}
}
