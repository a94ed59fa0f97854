using System;

namespace JalreRex.Commons.Services.Reporting.Custom
{
    /// <summary>Solo las clases que tengan este atributo serán tomadas en cuenta como reportes.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ReportePublicoAttribute : Attribute
	{
	}
}
