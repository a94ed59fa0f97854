/*
 * Indirect row kinds with explicit values zero to two, fixed regardless of declaration order.
 */
namespace Opus.BusinessDomain.Indirectos
{
	public enum TipoDeIndirecto
	{
		AgrupadorIndirecto = 0,
		GastoIndirecto = 1,
		PersonalIndirecto = 2
	}
}
