/*
 * Loads, lists, saves and deletes Familia entities through the base repository's NHibernate
 * session, either one at a time or as arrays. Saving uses SaveOrUpdate, so new and already
 * persisted families go through the same call, and the lookup by name returns the first match or
 * null.
 */
using NHibernate;
using NHibernate.Linq;

using System;
using System.Collections.Generic;
using System.Linq;

namespace Opus.BusinessComponents.Repositories
{
    using Opus.BusinessDomain.Recursos;

    public class FamiliaRepository : NHBaseRepository
    {
        public FamiliaRepository(string projectSessionId)
            : base(projectSessionId)
        {
        }

        public void Save(Familia familia)
        {
            Session.SaveOrUpdate(familia);
        }

        /// <summary>
        /// Saves each family in array order; a null array makes Array.ForEach throw.
        /// </summary>
        public void Save(Familia[] familias)
        {
            Array.ForEach(familias, a => Session.SaveOrUpdate(a));
        }

        public Familia Get(int oid)
        {
            return Session.Get<Familia>(oid);
        }

        public Familia Get(string nombre)
        {
            return Session.Query<Familia>().FirstOrDefault(f => f.Nombre == nombre);
        }

        public IList<Familia> Get()
        {
            return Session.Query<Familia>().ToList();
        }

        public void Delete(Familia familia)
        {
            Session.Delete(familia);
        }

        public void Delete(Familia[] familias)
        {
            Array.ForEach(familias, f => Session.Delete(f));
        }
    }
}
