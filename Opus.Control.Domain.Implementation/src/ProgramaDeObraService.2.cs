/*
 * Closes the generic ProgramaDeObraService over this domain's Tarea, Vinculo and ComponenteRecurso
 * types.
 */
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Services;
using Opus.Control.Domain.PlanDeEjecucion;
using Opus.Control.Domain.Recursos;

namespace Opus.Control.Domain.Implementation
{
	/// <summary>
	/// The empty body means all behavior comes from the generic base class.
	/// </summary>
	public class ProgramaDeObraService : ProgramaDeObraService<Tarea, Vinculo, ComponenteRecurso>
	{
	}
}
