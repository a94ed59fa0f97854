/*
 * Strategy computing a unit cost for an IRecurso, or its cost in a given Moneda, under a
 * RecalculoInfo.
 */
using Opus.BusinessDomain.Propuesta;
using Opus.BusinessDomain.Recursos;

namespace Opus.BusinessDomain.Services
{
    public interface ICalculoRecursoCostosStrategy
    {
        decimal CalculaCostoUnitario(IRecurso recurso, RecalculoInfo recalculoInfo);

        decimal CalculaCostoMoneda(IRecurso recurso, RecalculoInfo recalculoInfo, Moneda moneda); 
    }
}
