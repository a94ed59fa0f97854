/*
 * Builds the index rows for an escalation, with one row for each resource in the project whose
 * composition is not Compuesto, ordered by Clave. Resources are read through an NHibernate session
 * opened from the workspace data session. The escalation's stored Relativo records come
 * separately, through a repository keyed by the project session id. MergeLists then pairs each
 * resource with its matching Relativo, if any, and each row is stamped with the escalation's Oid.
 */
namespace Opus.BusinessComponents.Services.Escalatorias
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using NHibernate.Linq;
    using Opus.BusinessComponents.Repositories;
    using JalreRex.Windows.ProjectContext;
    using Opus.BusinessDomain.Escalatorias;

    public class RelativoService
    {
        /// <summary>
        /// Readonly; every query here reads the project this context was created for.
        /// </summary>
        private readonly IProjectContext projectContext;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RelativoService(IProjectContext projectContext)
        {
            this.projectContext = projectContext;
        }

        /// <summary>
        /// One row for each simple resource of the project (the analyses are adjusted through
        /// them), with the escalation's index for it when it has one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<RelativoRow> ObtenerRelativosRowsEscalatoria(Opus.BusinessDomain.Escalatorias.Escalatoria escalatoria)
        {
            // The session is disposed when the block ends, so the query has to be run to
            // completion inside it.
            using (var session = projectContext.WorkSpaceDataSession.OpenSession())
            {
                // ToList forces the query to run while the session is still open; a deferred query
                // read after disposal would fail. Leaving out composite resources keeps only
                // simple ones, and the order by Clave is the order the rows appear in.
                var recursos = session.Query<Opus.BusinessDomain.Recursos.Recurso>()
                    .Where(r => r.Composicion != Opus.BusinessDomain.Recursos.ComposicionDeRecurso.Compuesto)
                    .OrderBy(r => r.Clave).ToList();
                // The Relativo records are read through the repository and not through this
                // session; ToList turns them into the List that MergeLists needs.
                var rows = MergeLists(recursos, ObtenerRelativosEscalatoria(escalatoria).ToList());
                // Sets the owner on every row, including rows with no Relativo, so each row can be
                // linked back to this escalation.
                rows.ForEach(r => r.EscalatoriaOid = escalatoria.Oid);
                return rows;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<RelativoRow> MergeLists(IList<Opus.BusinessDomain.Recursos.Recurso> recursos, List<Relativo> relativos)
        {
            // For each resource, the list of Relativo records is scanned for the first one with
            // the same resource Oid, and only the first match is used. For example, resources with
            // Oid 4 and 9 and a single Relativo for 9 give a row for 4 with a null Relativo and a
            // row for 9 with it. Relativo records for resources not in the list are dropped.
            return recursos.Select(r => new RelativoRow(r, relativos.FirstOrDefault(relativo => relativo.Recurso.Oid == r.Oid))).ToList();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<RelativoRow> GenerarRelativosRows(IList<Opus.BusinessDomain.Recursos.Recurso> lista, IEnumerable<Relativo> relativos, DateTime fecha)
        {
            return default(List<RelativoRow>);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private IList<Relativo> ObtenerRelativosEscalatoria(Opus.BusinessDomain.Escalatorias.Escalatoria escalatoria)
        {
            // The repository opens its own access from the session id, separate from the session
            // used for the resource query.
            return new NHEscalatoriaRepository(projectContext.ProjectSessionId).ObtenerRelativosDeEscalatoria(escalatoria);
        }
    }
}
