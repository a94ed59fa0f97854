/*
 * Closes the generic ProgramaDeObraService over Tarea, Vinculo and ComponenteRecurso, adding no
 * members, so all behaviour is inherited.
 */
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Services;
using JalreRex.Data;
using Opus.Control.Domain.PlanDeEjecucion;
using Opus.Control.Domain.Recursos;

namespace Opus.Control.Domain.Implementation
{
    public class ProgramaDeObraService : ProgramaDeObraService<Tarea, Vinculo, ComponenteRecurso>
    {
    }
}
