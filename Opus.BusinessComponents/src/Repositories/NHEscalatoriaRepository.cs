/*
 * Reads escalatorias, and the relativos and recursos that point to them, through the NHibernate
 * session inherited from NHBaseRepository. The base class resolves the data session provider from
 * the project session id and opens the session only when a query first touches it. After that,
 * this repository keeps reusing that one session. Single records come from Session.Get by oid.
 * Lists come from criteria queries, with child rows filtered by the Escalatoria.Oid property path.
 */
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using Opus.BusinessDomain.Escalatorias;
using Opus.BusinessDomain.Repositories;
using JalreRex.Dao;
using Opus.BusinessDomain;

namespace Opus.BusinessComponents.Repositories
{
    public partial class NHEscalatoriaRepository : NHBaseRepository
    {
        /// <summary>
        /// Only stores the project session id; no session is opened until the first query.
        /// </summary>
        public NHEscalatoriaRepository(string projectSessionId)
            : base(projectSessionId)
        {
        }

        public void GuardarEscalatorias(Escalatoria[] escalatorias)
        {
        }

        public Escalatoria ObtenerEscalatoria(int oid)
        {
            return null;
        }

        public void SaveBusinessObjectList(Escalatoria[] objetos)
        {
        }

        public void GuardarEscalatoria(Escalatoria escalatoria)
        {
        }

        public Escalatoria GetBusinessObject(int oid)
        {
            // NHibernate's Get returns null, rather than throwing, when no row has this oid.
            return Session.Get<Escalatoria>(oid);
        }

        public IList GetBusinessObjectList()
        {
            // With no restrictions, the criteria lists every Escalatoria row, returned as an
            // untyped IList.
            return Session.CreateCriteria(typeof(Escalatoria)).List();
        }

        public void RefreshBusinessObjectList(IList<Escalatoria> escalatorias)
        {
        }

        public void DeleteBusinessObjects(Escalatoria[] objetos)
        {
        }

        public void EliminarEscalatoria(Escalatoria escalatoria)
        {
        }

        public Escalatoria ObtenerEscalatoriaPorClave(int clave)
        {
            return null;
        }

        public TObject ObtenerRelativoPorId<TObject>(int oId) where TObject : BaseRelativo
        {
            return null;
        }

        public void GuardarRelativo<TObject>(TObject relativo) where TObject : BaseRelativo
        {
        }

        public IList<Relativo> ObtenerRelativosDeEscalatoria(IDomainObject escalatoria)
        {
            // Matches on the mapped association's Oid, so escalatoria must not be null. An
            // escalatoria with no relativos yields an empty list.
            return Session.CreateCriteria(typeof(Relativo)).Add(Restrictions.Eq("Escalatoria.Oid", escalatoria.Oid)).List<Relativo>();
        }

        public IList<EscalatoriaConcepto> ObtenerEscalatoriaConceptos(IDomainObject escalatoria)
        {
            return null;
        }

        public IList<EscalatoriaRecurso> ObtenerEscalatoriaRecursos(IDomainObject escalatoria)
        {
            // Uses the same Escalatoria.Oid filter as the relativos query, typed to
            // EscalatoriaRecurso; an escalatoria without recursos gives an empty list.
            return Session.CreateCriteria(typeof(EscalatoriaRecurso)).Add(Restrictions.Eq("Escalatoria.Oid", escalatoria.Oid)).List<EscalatoriaRecurso>();
        }

        public EscalatoriaRecurso ObtenerEscalatoriaRecursoPorId(int oId)
        {
            return null;
        }

        public void GuardarEscalatoriaRecurso(EscalatoriaRecurso escalatoriaRecurso)
        {
        }

        public bool ExistenConceptosAsociados(int escalatoriaId)
        {
            return true;
        }

        public bool ExistenRecursosAsociados(int escalatoriaId)
        {
            return true;
        }

        public void ActivarBanderaDeRecalculoTodasLasEscalatorias()
        {
        }
    }
}
