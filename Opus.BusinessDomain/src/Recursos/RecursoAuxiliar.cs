/*
 * Defines the Auxiliar resource type, created through an internal constructor.
 */
#pragma warning disable 1591

namespace Opus.BusinessDomain.Recursos
{
	public class RecursoAuxiliar : Recurso
	{
		internal RecursoAuxiliar()
			: base(TipoDeRecurso.Auxiliar)
		{
		}
	}
}
