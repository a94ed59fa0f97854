/*
 * Sobrecosto service: initialises a list, evaluates a budget row's Sobrecostos against variables,
 * and computes them for given budget ids from a direct cost in three variants.
 */
using System.Collections.Generic;

namespace Opus.BusinessDomain.Presupuesto.Sobrecostos
{
    public interface ICalculoSobrecostosService
    {
        void InicializarSobrecostos(IList<Sobrecosto> sobrcostos);

        IList<Sobrecosto> EvaluarSobrecostos(RenglonDePresupuesto concepto, IList<IVariableSobrecosto> variables);

        IList<Sobrecosto> CalcularSobrecostos(IList<Sobrecosto> sobrecostos, List<int> oIdsPresupuesto, decimal costoDirecto, decimal costoDirectoMn, decimal costoDirectoMe);
    }
}
