namespace JalreRex.Commons.Data.Programacion
{
	/// <summary>
	/// Scheduling periods ordered from daily to monthly.
	/// </summary>
	public enum Periodicidad {Diaria, Semanal, Quincenal, Mensual, Diario = Diaria}
}
