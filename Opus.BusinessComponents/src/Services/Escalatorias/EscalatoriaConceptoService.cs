/*
 * Escalation service for budget concepts, built on the resource-based escalation service. Its
 * constructor only hands the project context to the base class, which stores it in the protected
 * projectContext field. Inherited members such as ObtenerEscalatoriaRecursos read that field to
 * reach the repository for the same project. The class adds per-concept work on top of the base.
 * EstablecerFactorEscalatoria takes an extra concept list, so it is an overload beside the base
 * version rather than a replacement. The public GuardarFactorEscalatoria can share its signature
 * with the base class's method because that one is private and invisible here.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Opus.BusinessComponents.Services.ExplosionDeInsumos;
using Jalrerex.Container;
using JalreRex.Windows.ProjectContext;
using JalreRex.Windows.ProjectSession;
using Opus.BusinessDomain;
using Opus.BusinessDomain.ExplosionDeInsumos;
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.Escalatorias;
using Opus.BusinessDomain.Recursos;

using Opus.BusinessComponents.Services.Recursos;

namespace Opus.BusinessComponents.Services.Escalatorias
{
    public class EscalatoriaConceptoService : EscalatoriaRecursoService
    {
        /// <summary>
        /// The concept this instance is working on; it belongs to the instance, so one service
        /// object should not be shared between escalations handled at the same time.
        /// </summary>
        private EscalatoriaConcepto currentEscalatoriaConcepto;

        /// <summary>
        /// These running totals are separate from the base class's TotalImporteDeContrato and
        /// TotalImporteDeAjuste, which are private and so cannot be read or updated from this
        /// class.
        /// </summary>
        private decimal totalImporteDeContrato;
        private decimal totalImporteDeAjuste;

        /// <summary>
        /// Nothing is stored here; the base constructor keeps the context, and this class reads it
        /// through the inherited projectContext field.
        /// </summary>
        public EscalatoriaConceptoService(IProjectContext context)
            : base(context)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CalculaEscalatoriaXConceptos(Opus.BusinessDomain.Escalatorias.Escalatoria escalatoriaMaster, ProjectSessionInfo projectSessionInfo)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<EscalatoriaConcepto> ObtenerEscalatoriaConceptos(Opus.BusinessDomain.Escalatorias.Escalatoria escalatoria)
        {
            return default(IList<EscalatoriaConcepto>);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList ObtenerListaDeEscalatoriaConceptosRow(Opus.BusinessDomain.Escalatorias.Escalatoria escalatoria, ProjectSessionInfo psiObraAjuste)
        {
            return default(IList);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EstablecerFactorEscalatoria(Opus.BusinessDomain.Escalatorias.Escalatoria escalatoria, IList<EscalatoriaConcepto> escalatoriaConceptos)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<EscalatoriaConcepto> ObtenerEscalatoriaConceptos(Opus.BusinessDomain.Escalatorias.Escalatoria escalatoria, ProjectSessionInfo projectSessionInfoCopia)
        {
            return default(IList<EscalatoriaConcepto>);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList MergeEscalatoriaConceptoRow(IList<EscalatoriaConcepto> escalatoriaConceptos, Opus.BusinessDomain.Escalatorias.Escalatoria escalatoria)
        {
            return default(IList);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ObtenerTotales(IList<RenglonDePresupuesto> agrupadores, ref IList<EscalatoriaConceptoRow> rows)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LimpiarTablaEscalatoriaConcepto(int escalatoriaOid)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private decimal ObtenerCantidadPorEjecutar(RenglonDePresupuesto renglon, DateTime fechaEscalatoria)
        {
            return default(decimal);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GuardarFactorEscalatoria(Opus.BusinessDomain.Escalatorias.Escalatoria escalatoria, decimal importeContrato, decimal importeAjuste, decimal factor)
        {
        }
    }
}
