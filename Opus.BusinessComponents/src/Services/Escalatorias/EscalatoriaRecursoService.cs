/*
 * Escalation service that works per resource. It keeps the project context it is given and reads
 * that project's stored escalation resources through a repository keyed by the context's session
 * id. The usual path is to load the resources with ObtenerEscalatoriaRecursos and then pass them
 * to ObtenerEscalatoriaRecursosRow. That method wraps each resource in a row tagged with the
 * owning escalation's Oid. The context and the virtual GetProjectContext are protected, so derived
 * services such as EscalatoriaConceptoService share the same project access.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using System.Runtime.CompilerServices;
using Jalrerex.Container;
using JalreRex.Windows.ProjectContext;
using Opus.BusinessDomain.Escalatorias;
using Opus.BusinessDomain.ExplosionDeInsumos;
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.Recursos;
using Opus.BusinessDomain;
using JalreRex.Windows.ProjectSession;
using Opus.BusinessComponents.Repositories;

namespace Opus.BusinessComponents.Services.Escalatorias
{
    public class EscalatoriaRecursoService
    {
        /// <summary>
        /// Readonly and set only by the constructor, so a service instance stays bound to one
        /// project for its whole life, and derived classes see that same context.
        /// </summary>
        protected readonly IProjectContext projectContext;

        private EscalatoriaRecurso currentEscalatoriaRecurso;
        /// <summary>
        /// Private, so derived classes cannot use these totals and have to keep their own.
        /// </summary>
        private decimal TotalImporteDeContrato;
        private decimal TotalImporteDeAjuste;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EscalatoriaRecursoService(IProjectContext context)
        {
            // The context is not checked; a null one only fails later, with a
            // NullReferenceException, when ObtenerEscalatoriaRecursos reads its ProjectSessionId.
            projectContext = context;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<EscalatoriaRecursoRow> CalculaEscalatoriaXRecursos(Opus.BusinessDomain.Escalatorias.Escalatoria escalatoria)
        {
            return default(IList<EscalatoriaRecursoRow>);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private IList<EscalatoriaRecurso> ObtenerEscalatoriaRecursosDeContrato(Opus.BusinessDomain.Escalatorias.Escalatoria escalatoria)
        {
            return default(IList<EscalatoriaRecurso>);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EstablecerDatosEscalatoriaAcopia(Opus.BusinessDomain.Escalatorias.Escalatoria escalatoria, ProjectSessionInfo proyectoCopiaInfo)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<EscalatoriaRecursoRow> ObtenerEscalatoriaRecursosRow(Opus.BusinessDomain.Escalatorias.Escalatoria escalatoria, IList<EscalatoriaRecurso> escalatoriaRecursos)
        {
            // Rows are built from the list the caller passes, not reloaded, so the result reflects
            // any unsaved changes in that list; pass the output of ObtenerEscalatoriaRecursos to
            // show stored values.
            return MergeEscalatoriaRecursosRow(escalatoriaRecursos, escalatoria);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EstablecerFactorEscalatoria(Opus.BusinessDomain.Escalatorias.Escalatoria escalatoria)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private IList<Relativo> ObtenerRelativosEscalatoria(Opus.BusinessDomain.Escalatorias.Escalatoria escalatoria)
        {
            return default(IList<Relativo>);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void RecalcularProyecto(IProjectContext context)
        {
        }

        /// <summary>
        /// Virtual, so a derived service can decide how a session id is turned into a project
        /// context.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual IProjectContext GetProjectContext(string projectSessionId)
        {
            return default(IProjectContext);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<EscalatoriaRecurso> ObtenerEscalatoriaRecursos(Opus.BusinessDomain.Escalatorias.Escalatoria escalatoria)
        {
            // A new repository is created on each call from the session id of the context given at
            // construction, so the resources come from that project even if a different project is
            // active elsewhere.
            return new NHEscalatoriaRepository(projectContext.ProjectSessionId).ObtenerEscalatoriaRecursos(escalatoria);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private IList<EscalatoriaRecursoRow> MergeEscalatoriaRecursosRow(IList<EscalatoriaRecurso> escalatoriaRecursos, Opus.BusinessDomain.Escalatorias.Escalatoria escalatoria)
        {
            // Each resource becomes exactly one row, in input order, and every row gets the
            // escalation's Oid. For example, three resources with escalation Oid 7 give three rows
            // with EscalatoriaOid 7. An empty list gives an empty list, and a null list makes
            // Select throw ArgumentNullException. The escalation is only read inside the lambda,
            // so a null escalation fails only when there is at least one resource.
            return escalatoriaRecursos.Select(e => new EscalatoriaRecursoRow(e) { EscalatoriaOid = escalatoria.Oid }).ToList();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LimpiarTablaEscalatoriaRecurso(int escalatoriaOid)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GuardarFactorEscalatoria(Opus.BusinessDomain.Escalatorias.Escalatoria escalatoria, decimal importeContrato, decimal importeAjuste, decimal factor)
        {
        }
    }
}
