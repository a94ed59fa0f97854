using System.Collections.Generic;
using Opus.Control.Domain.Recursos;

namespace Opus.Control.Aplicacion.Services.ExplosionDeRecursos
{
    /// <summary>
    /// One price unit waiting in the explosion's work list: its task, the entry that reached it
    /// (-1 for a top-level price unit), its quantity there, its components still to expand and the
    /// resources they give.
    /// </summary>
    public class ToProcess
    {
        /// <summary>
        /// A price unit read from the plan: its resources are those of its components.
        /// </summary>
        public ToProcess(int tareaId, int padreId, decimal cantidad, IList<VistaComponenteRecurso> componentes)
        {
            TareaId = tareaId;
            PadreId = padreId;
            Cantidad = cantidad;
            Componentes = componentes;
            Recursos = new ProcesadorRubrosService<Recurso>().Procesar(componentes, 1m);
        }

        /// <summary>
        /// A price unit nested in another one, already expanded into its resources.
        /// </summary>
        public ToProcess(int tareaId, int padreId, decimal cantidad, IList<Recurso> recursos)
        {
            TareaId = tareaId;
            PadreId = padreId;
            Cantidad = cantidad;
            Componentes = new List<VistaComponenteRecurso>();
            Recursos = recursos;
        }

        public int TareaId { get; private set; }

        public int PadreId { get; private set; }

        public decimal Cantidad { get; private set; }

        public IList<VistaComponenteRecurso> Componentes { get; private set; }

        public IList<Recurso> Recursos { get; private set; }
    }
}
