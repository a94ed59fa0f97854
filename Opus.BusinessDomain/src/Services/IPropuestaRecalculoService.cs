/*
 * Recalculation entry points: the whole budget sheet with a flag for concepts, one row's unit
 * price against a list of Sobrecosto, one resource, or a resource's matrix.
 */
using System.Collections.Generic;
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.Presupuesto.Sobrecostos;
using Opus.BusinessDomain.Recursos;

namespace Opus.BusinessDomain.Services
{
    public interface IPropuestaRecalculoService
    {
        void RecalculaHojaDePresupuesto(bool recalcularConceptos);

        void RecalculaPrecioUnitario(RenglonDePresupuesto renglon, IList<Sobrecosto> sobrecostos, RecalculoInfo recalculoInfo);

        void RecalculaRecurso(IRecurso unRecurso, RecalculoInfo recalculoInfo);

        void RecalculaMatriz(IRecurso recurso, RecalculoInfo recalculoInfo);
    }
}
