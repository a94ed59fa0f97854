/*
 * Closes the generic ProgramaDeObraService over RenglonDePresupuesto, Vinculo and
 * RecursoComponente and adds no members, so all of its behavior comes from that base class.
 */
using Opus.BusinessDomain;
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Presenters;
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Services;
using Opus.BusinessDomain.Presupuesto;
using Opus.Gantt;
using Opus.BusinessDomain.ProgramaDeObra;
using Opus.BusinessDomain.Recursos.Matrices;

namespace Opus.BusinessComponents.Services.ProgramaDeObra
{
    public class ProgramaDeObraService : ProgramaDeObraService<RenglonDePresupuesto, Vinculo,RecursoComponente>
    {
        
    }
}
