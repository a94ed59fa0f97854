/*
 * Compare returns 0 for any two analyzed resources, so every pair ranks equal.
 */
using Opus.Control.Domain.Comunes;

namespace Opus.Control.Domain.ExplosionDeRecursos
{
    public class ExplosionDeRecursosComparer
    {
        public int Compare(RecursoAnalizado x, RecursoAnalizado y)
        {
            return 0;
        }
    }
}
