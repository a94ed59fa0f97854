/*
 * Explodes resources into the inputs they are made of. It is set up for one project session and
 * one set of explosion parameters. Callers pass a list of resource ids and an esFinal flag to one
 * of two entry points. ExplotarRecursosMinimo returns RecursoParaExplosion DTOs, and
 * ExplotarRecursosDetallado returns Recurso entities. The protected fields and generic helpers for
 * rounding and adjusting are shared with derived classes. They work on any entity that exposes an
 * adjustable explosion made of DetalleExplosionBase details.
 */
namespace Opus.BusinessComponents.Services.ExplosionDeInsumos
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using BusinessServices.Aplicacion;
    using BusinessServices.Aplicacion.Concretas;
    using JalreRex.Windows.ProjectSession;
    using containerPoint = Jalrerex.Container.ContainerPoint;
    using Container = Jalrerex.Container.IContainer;
    using Opus.BusinessDomain;
    using Opus.BusinessDomain.ExplosionDeInsumos;
    using Opus.BusinessDomain.ExplosionDeInsumos.DTOS;
    using Opus.BusinessDomain.ExplosionDeInsumos.Interfaces;
    using Opus.BusinessDomain.Presupuesto;
    using Opus.BusinessDomain.Propuesta;
    using Opus.BusinessDomain.Recursos;
    using Util;
    using DomainUtil;
    using BusinessServices.Aplicacion.Proyecto;

    public class ServicioExplosionPorRecurso
    {
        /// <summary>
        /// Readonly, so derived classes can read it but only a constructor can assign it.
        /// </summary>
        protected readonly string projectSessionId;

        /// <summary>
        /// These fields are protected, so derived classes read and replace the same parameters,
        /// decimal settings and configuration as this class.
        /// </summary>
        protected ParametrosDeExplosionArgs parametrosExplo;
        protected CalculosDecimalesInfo decInfo;
        private RecalculoInfo recalculoInfo;
        protected ConfiguracionExplosion configuracionExplosion;
        private bool aplicaRendimientos;

        /// <summary>
        /// Protected and not readonly, so a derived class can replace the generator.
        /// </summary>
        protected GeneradorDeIdentidades genIdentity;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ServicioExplosionPorRecurso(string projectSessionId, ParametrosDeExplosionArgs parametrosExplo)
        {
        }

        /// <summary>
        /// Takes the same arguments as ExplotarRecursosDetallado but returns lightweight DTOs
        /// instead of Recurso entities.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.Collections.Generic.IList<Opus.BusinessDomain.ExplosionDeInsumos.DTOS.RecursoParaExplosion> ExplotarRecursosMinimo(System.Collections.Generic.IList<int> recursosIds, bool esFinal)
        {
            return default(System.Collections.Generic.IList<Opus.BusinessDomain.ExplosionDeInsumos.DTOS.RecursoParaExplosion>);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<Recurso> ExplotarRecursosDetallado(IList<int> recursosIds, bool esFinal)
        {
            return default(IList<Recurso>);
        }

        /// <summary>
        /// The type has to be both an adjustable entity with DetalleExplosionRecurso details and an
        /// explodable resource, so one root object can be rounded, adjusted and filtered without
        /// casts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RedondeaAjustaYFiltraExplosionXRecurso<TRecursoExplosionable>(IList<TRecursoExplosionable> recursosRaiz)
            where TRecursoExplosionable : IEntidadConExplosionAjustable<DetalleExplosionRecurso>, IRecursoExplosionable
        {
        }

        /// <summary>
        /// TDetalleExplosion appears only in the constraints, and C# does not infer type arguments
        /// from constraints, so callers have to give both type arguments explicitly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void RedondeaExplosion<TEntidadAjustable, TDetalleExplosion>(TEntidadAjustable entidadRedondear)
            where TEntidadAjustable : IEntidadConExplosionAjustable<TDetalleExplosion>
            where TDetalleExplosion : DetalleExplosionBase
        {
        }

        /// <summary>
        /// As with RedondeaExplosion, both type arguments have to be given explicitly, because the
        /// detail type cannot be inferred from the argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void AjustaExplosion<TEntidadAjustable, TDetalleExplosion>(TEntidadAjustable entidadAjustable)
            where TEntidadAjustable : IEntidadConExplosionAjustable<TDetalleExplosion>
            where TDetalleExplosion : DetalleExplosionBase
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected IList<Recurso> ObtenerRecursosRaiz(string projectSessionId, IList<int> idsRecursosRaiz)
        {
            return default(IList<Recurso>);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected IList<Recurso> ObtenerRecursosHijos(string projectSessionId, IList<int> idsRecursos)
        {
            return default(IList<Recurso>);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected IList<RecursoParaExplosion> ObtenerRecursosRaizParaExplotar(string projectSessionId, IList<int> idsRecursosRaiz)
        {
            return default(IList<RecursoParaExplosion>);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private IList<ComponenteParaExplosion> ObtenerComponentes(string projectSessionId, IList<int> recursosIds)
        {
            return default(IList<ComponenteParaExplosion>);
        }

        /// <summary>
        /// Accepts any sequence of IRecursoExplosionable, so lists of either root type can be
        /// passed without first converting them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IList<int> ObtenerIdentificadoresDeRecursosCompuestos<TRecursoExplosionable>(IEnumerable<TRecursoExplosionable> recursos)
            where TRecursoExplosionable : IRecursoExplosionable
        {
            return default(IList<int>);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private IList<CostoHorarioParaExplosion> ObtenerCostosHorarios(string projectSessionId)
        {
            return default(IList<CostoHorarioParaExplosion>);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected RecalculoInfo ObtenerInformacionDeRecalculo(string projectSessionId)
        {
            return default(RecalculoInfo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ConfiguracionExplosion ObtenerTipoAjusteExplosionInfo(string projectSessionId)
        {
            return default(ConfiguracionExplosion);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected bool ObtenerAplicaRendimientos(string projectSessionId)
        {
            return true;
        }

        /// <summary>
        /// TRecursosRaiz is carried through to the returned calculation, so it works on the same
        /// root type the caller passed together with the child resources, components and hourly
        /// costs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private CalculoExplosionDeInsumosPorRecurso<TRecursosRaiz> CreaCalculoDeExplosionDeInsumosPorRecurso<TRecursosRaiz>(IList<TRecursosRaiz> recursosRaiz, IList<Recurso> recursosHijos, IList<ComponenteParaExplosion> componentes, IList<CostoHorarioParaExplosion> costosHorario)
            where TRecursosRaiz : IRecursoExplosionable
        {
            return default(CalculoExplosionDeInsumosPorRecurso<TRecursosRaiz>);
        }
    }
}
