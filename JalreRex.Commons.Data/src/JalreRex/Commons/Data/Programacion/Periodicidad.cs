namespace JalreRex.Commons.Data.Programacion
{
	/// <summary>
	/// Scheduling periods ordered from daily to monthly; the programme reports' Escala parameter
	/// holds one, so a report configuration saves and loads it.
	/// </summary>
	[JalreRex.Commons.Services.Reporting.Custom.KnownTypeToReportCfg]
	public enum Periodicidad {Diaria, Semanal, Quincenal, Mensual, Diario = Diaria}
}
