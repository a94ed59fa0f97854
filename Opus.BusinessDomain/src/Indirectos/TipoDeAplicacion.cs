/*
 * Application kinds for indirect items; Ninguna is the zero default.
 */
namespace Opus.BusinessDomain.Indirectos
{
	public enum TipoDeAplicacion
	{
		Ninguna,
		PrestacionesDeLey,
		CuotasPatronales,
		Campo,
		OficinaCentral
	}
}
