/*
 * Fixes the generic ProgramaDeObraService base to the Tarea, Vinculo and ComponenteRecurso types,
 * adding no members.
 */
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Services;
using Opus.Control.Domain.PlanDeEjecucion;
using Opus.Control.Domain.Recursos;

namespace Opus.Control.Domain.Implementation
{
    public class ProgramaDeObraService : ProgramaDeObraService<Tarea, Vinculo, ComponenteRecurso>
    {
    }
}
