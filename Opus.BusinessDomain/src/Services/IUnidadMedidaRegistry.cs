/*
 * Lists units of measure as objects or as names, each with a flag to include percentage units.
 */
using System.Collections.Generic;
using Opus.BusinessDomain.Recursos;

namespace Opus.BusinessDomain.Services
{
    public interface IUnidadMedidaRegistry
    {
        IList<UnidadMedida> ObtenerUnidadesDeMedida(bool incluirPorcentajes);
        string[] ObtenerNombresUnidadesDeMedida(bool incluirPorcentajes);
    }
}
