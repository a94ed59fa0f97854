using JalreRex.Domain;
using Opus.Control.Domain.PlanDeEjecucion;
using Opus.Control.Domain.ExplosionDeRecursos;
using Opus.Control.Domain.Recursos;

namespace Opus.Control.Domain.Contratos
{
    /// <summary>
    /// Pairs a task with an analyzed resource used in it. Both references are fixed at construction
    /// through get-only properties. The key and description strings are separate settable values
    /// that the constructor does not fill.
    /// </summary>
    public class ComponenteTareaRecursoExplotado : Entity
    {
        public Tarea Tarea { get; }
        public RecursoAnalizadoActividad RecursoExplotado { get; }
        public string ClaveTarea { get; set; }
        public string ClaveRecurso { get; set; }
        public string DescripcionRecurso { get; set; }

        public ComponenteTareaRecursoExplotado(Tarea tareaDondeSeUsa, RecursoAnalizadoActividad recursoAnalizado)
        {
            Tarea = tareaDondeSeUsa;
            RecursoExplotado = recursoAnalizado;
        }
    }
}
