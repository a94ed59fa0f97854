/*
 * Staff amount application modes; NoAplicar comes last, at three.
 */
namespace Opus.BusinessDomain.Propuesta
{
	public enum TipoDeAplicacionImportePersonal
	{
		SalarioBase,
		SalarioReal,
		TabularEnAmbos,
		NoAplicar
	}
}
