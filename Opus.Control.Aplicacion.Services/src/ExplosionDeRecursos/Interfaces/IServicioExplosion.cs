/*
 * Declares three explosions into analysed resources, each using the same
 * ParametrosDeExplosionArgs: an execution plan and a supply programme, both from Tarea lists, and
 * contracts from a list of ComponenteTarea.
 */
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.ExplosionDeRecursos;
using Opus.Control.Domain.PlanDeEjecucion;
using System.Collections.Generic;

namespace Opus.Control.Aplicacion.Services.ExplosionDeRecursos.Interfaces
{
    public interface IServicioExplosion<TRecurso> where TRecurso : RecursoAnalizado
    {
        IList<TRecurso> ExplotarPlanDeEjecucion(List<Tarea> tareas, ParametrosDeExplosionArgs parametrosDeExplosion);

        IList<TRecurso> ExplotarProgramaDeSuministros(List<Tarea> tareas, ParametrosDeExplosionArgs parametrosDeExplosion);

        IList<TRecurso> ExplotarContratos(List<ComponenteTarea> tareas, ParametrosDeExplosionArgs parametrosDeExplosion);


    }
}
