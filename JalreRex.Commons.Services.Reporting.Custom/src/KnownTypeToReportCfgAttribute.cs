using System;

namespace JalreRex.Commons.Services.Reporting.Custom
{
	/// <summary>
	/// Indica que la clase debe ser tomada en cuenta a la hora
	/// de armar knowntypes en la generacion del reporte
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Enum)]
	public sealed class KnownTypeToReportCfgAttribute : Attribute
	{
	}
}
