/*
 * Repository for Indirecto objects; the generic list methods are constrained to Indirecto
 * subtypes, so each call picks the subtype to read, either across the project or below a parent.
 */
using System.Collections.Generic;
using Opus.BusinessDomain.Indirectos;

namespace Opus.BusinessDomain.Repositories
{
    public interface IIndirectoRepository
    {
        IList<T> ObtenerListaIndirectos<T>()
            where T : Indirecto;

        void GuardarIndirecto(Indirecto indirecto);

        Indirecto ObtenerIndirecto(int indirectoOid);

        IList<AgrupadorIndirectos> ObtenerAgrupadoresRaiz();

        void EliminarIndirecto(Indirecto indirecto);

        IList<T> ObtenerDesgloseIndirectos<T>(Indirecto parent)
            where T : Indirecto;

    }
}
