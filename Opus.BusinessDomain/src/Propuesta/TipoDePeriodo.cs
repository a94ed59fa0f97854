/*
 * Period lengths from Diario at zero to Mensual at three.
 */
namespace Opus.BusinessDomain.Propuesta
{
	public enum TipoDePeriodo
	{
		Diario,
		Semanal,
		Quincenal,
		Mensual
	}
}
