/*
 * Closes the generic ProgramaDeObraService over RenglonDePresupuesto, Vinculo and
 * RecursoComponente and declares no members of its own, so everything it does comes from that
 * base.
 */
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Services;
using Opus.BusinessDomain;
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.ProgramaDeObra;
using Opus.BusinessDomain.Recursos;
using Opus.BusinessDomain.Recursos.Matrices;
using Opus.BusinessDomain.Recursos.Precios;


namespace Opus.BusinessComponents.Services.ProgramaDeObra
{
    public class ProgramaDeObraService : ProgramaDeObraService<RenglonDePresupuesto, Vinculo, RecursoComponente>
    {
    }
}
