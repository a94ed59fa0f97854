/*
 * Grouping kinds for indirect costs: Indirectos zero, Personal one.
 */
namespace Opus.BusinessDomain.Indirectos
{
	public enum TipoDeAgrupador
	{
		Indirectos,
		Personal
	}
}
