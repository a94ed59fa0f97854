/*
 * Gives TablaDeConceptos and its RenglonDeToc rows a repository bound to one project, on top of
 * NHBaseRepository. The project session id passed to the constructor is the only state it adds.
 * The base class turns that id into a data session provider and an NHibernate session only when a
 * member first reads the session.
 */
using System.Collections.Generic;
using Opus.BusinessDomain.CatalogoUniversal;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.SqlCommand;
using JalreRex.Dao;

namespace Opus.BusinessComponents.Repositories
{
    public partial class NHTablaDeConceptosRepository : NHBaseRepository
    {
        /// <summary>
        /// No database work happens during construction.
        /// </summary>
        public NHTablaDeConceptosRepository(string projectSessionId)
            : base(projectSessionId)
        {
        }

        public TablaDeConceptos ObtenerTablaDeConceptos(int oid)
        {
            return null;
        }

        public IList<RenglonDeToc> ObtenerEstructuraTablaDeConceptos(TablaDeConceptos tabla)
        {
            return null;
        }

        public IList<RenglonDeToc> ObtenerConceptosDelAgrupador(int oidRenglonPadre)
        {
            return null;
        }

        public IList<RenglonDeToc> ObtenerTodosRenglones(TablaDeConceptos tabla)
        {
            return null;
        }

        public void GuardarTablaDeConceptos(TablaDeConceptos tablaConceptos)
        {
        }

        public IList<RenglonDeToc> ObtenerRamaSinConceptos(RenglonDeToc renglonDeToc)
        {
            return null;
        }
    }
}
