using System.Collections.Generic;
using Opus.Control.Domain.ExplosionDeRecursos;
using Opus.Control.Domain.Recursos;

namespace Opus.Control.Aplicacion.Services.ExplosionDeRecursos
{
    /// <summary>
    /// Explosion of the plan's price units into the given resources, accumulating them by id.
    /// </summary>
    public class ExplosionRecursos<TRecurso> : ExplosionHastaRecursosBasicos<TRecurso> where TRecurso : RecursoAnalizado
    {
        public ExplosionRecursos(IList<Recurso> recursos, bool conMultiContratos)
            : base(new AcumuladorDeRecursos<TRecurso>(), new List<VistaComponenteRecurso>(), recursos)
        {
            ConMultiContratos = conMultiContratos;
        }

        public bool ConMultiContratos { get; private set; }
    }
}
