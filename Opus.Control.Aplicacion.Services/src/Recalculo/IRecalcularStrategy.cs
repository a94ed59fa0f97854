/*
 * Recalculates within a ProjectDataContext, either for everything or only for the item with the
 * given id.
 */
using JalreRex.Data;

namespace Opus.Control.Aplicacion.Services.Recalculo
{
    public interface IRecalcularStrategy
    {
        void Recalcular(ProjectDataContext dataContext);
        void RecalcularUno(ProjectDataContext dataContext, int id);
    }
}
