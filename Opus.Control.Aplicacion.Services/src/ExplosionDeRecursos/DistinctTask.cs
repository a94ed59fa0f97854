using System.Collections.Generic;
using Opus.Control.Domain.PlanDeEjecucion;

namespace Opus.Control.Aplicacion.Services.ExplosionDeRecursos
{
    /// <summary>
    /// Compares plan tasks by Id, so a task reached through several parents is kept once.
    /// </summary>
    public class DistinctTask : IEqualityComparer<Tarea>
    {
        public bool Equals(Tarea x, Tarea y)
        {
            if (ReferenceEquals(x, y))
                return true;
            if (x == null || y == null)
                return false;
            return x.Id == y.Id;
        }

        public int GetHashCode(Tarea obj)
        {
            return obj == null ? 0 : obj.Id.GetHashCode();
        }
    }
}
