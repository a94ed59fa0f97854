using Opus.BusinessDomain.Indirectos;
using Opus.BusinessDomain.Repositories;
using System.Collections.Generic;
using System.Linq;
using NHibernate.Linq;

namespace Opus.BusinessComponents.Repositories
{
    /// <summary>
    /// The project's indirect costs. Only ObtenerListaIndirectos reads them; the other members are
    /// empty bodies: list and entity getters return null, and save and delete calls do nothing.
    /// </summary>
    public class NHIndirectoRepository : NHBaseRepository, IIndirectoRepository
    {
        public NHIndirectoRepository(string projectSessionId)
            : base(projectSessionId)
        {
        }

        /// <summary>
        /// The project's indirect costs of the given kind, in their order in the tree.
        /// </summary>
        public IList<T> ObtenerListaIndirectos<T>() where T : Indirecto
        {
            return Session.Query<T>().OrderBy(indirecto => indirecto.Posicion).ToList();
        }

        public void GuardarIndirecto(Indirecto indirecto)
        {
        }

        public Indirecto ObtenerIndirecto(int indirectoOid)
        {
            return null;
        }

        public IList<AgrupadorIndirectos> ObtenerAgrupadoresRaiz()
        {
            return null;
        }

        public void EliminarIndirecto(Indirecto indirecto)
        {
        }

        public IList<T> ObtenerDesgloseIndirectos<T>(Indirecto parent) where T : Indirecto
        {
            return null;
        }


        /// <summary>
        /// The flag is not read; the result is null whether or not central office staff are
        /// requested.
        /// </summary>
        public IList<PersonalIndirecto> ObtenerPersonalIndirectos(bool incluirDeOficinaCentral)
        {
            return null;
        }


        /// <summary>
        /// Returns null, so callers cannot tell an empty staff list from a missing one.
        /// </summary>
        public IList<PersonalIndirecto> ObtenerPersonalEnIndirectosFSR()
        {
            return null;
        }

        public void GuardarPersonalIndirecto(PersonalIndirecto personal)
        {
        }
    }
}
