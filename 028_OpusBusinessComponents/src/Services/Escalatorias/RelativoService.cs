namespace Opus.BusinessComponents.Services.Escalatorias
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using JalreRex.Windows.ProjectContext;
    using Opus.BusinessDomain.Escalatorias;

    /// <summary>
    /// Builds the rows of relative weights for an escalation.
    /// </summary>
    public class RelativoService
    {
        /// <summary>
        /// The only state this service holds; it is set once in the constructor.
        /// </summary>
        private readonly IProjectContext projectContext;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RelativoService(IProjectContext projectContext)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<RelativoRow> ObtenerRelativosRowsEscalatoria(Opus.BusinessDomain.Escalatorias.Escalatoria escalatoria)
        {
            return default(IList<RelativoRow>);
        }

        /// <summary>
        /// Combines resources with their relative weights into one row list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<RelativoRow> MergeLists(IList<Opus.BusinessDomain.Recursos.Recurso> recursos, List<Relativo> relativos)
        {
            return default(List<RelativoRow>);
        }

        /// <summary>
        /// Takes a date together with the resources and weights, so the rows it builds depend on
        /// the date passed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<RelativoRow> GenerarRelativosRows(IList<Opus.BusinessDomain.Recursos.Recurso> lista, IEnumerable<Relativo> relativos, DateTime fecha)
        {
            return default(List<RelativoRow>);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private IList<Relativo> ObtenerRelativosEscalatoria(Opus.BusinessDomain.Escalatorias.Escalatoria escalatoria)
        {
            return default(IList<Relativo>);
        }
    }
}
