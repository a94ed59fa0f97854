/*
 * Closes the generic ProgramaDeObraService over RenglonDePresupuesto, Vinculo and
 * RecursoComponente and adds no members, so all behavior comes from the base class.
 */
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Services;
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.ProgramaDeObra;
using Opus.BusinessDomain.Recursos.Matrices;

namespace Opus.BusinessComponents.Services.ProgramaDeObra
{
	public class ProgramaDeObraService : ProgramaDeObraService<RenglonDePresupuesto, Vinculo, RecursoComponente>
	{
	}
}
