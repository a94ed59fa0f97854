/*
 * Orders analyzed resources only by their resource type, delegating each comparison to a newly
 * created TipoDeRecursoComparer; no other field breaks ties.
 */
namespace Opus.Control.Domain.ExplosionDeRecursos
{
    using JalreRex.Domain;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    public class ExplosionDeRecursosComparer : IComparer<RecursoAnalizado>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Compare(RecursoAnalizado x, RecursoAnalizado y)
        {
            return new TipoDeRecursoComparer().Compare(x.TipoRecurso, y.TipoRecurso);
        }
    }
}
