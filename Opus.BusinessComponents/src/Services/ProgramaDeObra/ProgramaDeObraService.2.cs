/*
 * Binds the generic ProgramaDeObraService to RenglonDePresupuesto, Vinculo and RecursoComponente
 * without adding members, so callers get one concrete service type.
 */
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Services;
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.Recursos.Matrices;
using Opus.BusinessDomain.ProgramaDeObra;

namespace Opus.BusinessComponents.Services.ProgramaDeObra
{
  public class ProgramaDeObraService : ProgramaDeObraService<RenglonDePresupuesto, Vinculo, RecursoComponente>
  {
  }
}
