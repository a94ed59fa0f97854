/*
 * Recalculates a list of Recurso objects under one RecalculoInfo.
 */
using System.Collections.Generic;
using Opus.BusinessDomain.Recursos;

namespace Opus.BusinessDomain.Services
{
    public interface IRecalculoDeRecursosService
    {
        void RecalcularRecursos(List<Recurso> listaDeRecursos, RecalculoInfo recalculoInfo);
    }
}
