/*
 * Declares two enums tagged KnownTypeToReportCfg: three ordering choices and two sort directions.
 */
using JalreRex.Commons.Services.Reporting.Custom;

namespace Opus.Planet.AdministradorReportes.Reportes
{
	[KnownTypeToReportCfg]
	public enum XRRecursosOrden
	{
		/// <summary>
		/// No explicit values, so PorClave is 0, the enum's default.
		/// </summary>
		PorClave,
		
		PorDescripcion,
		
		PorImporte
	}	
	
	[KnownTypeToReportCfg]
	public enum ERRecursosOrdenSentido
	{
		Ascendente,
		Descendente
	}
}
