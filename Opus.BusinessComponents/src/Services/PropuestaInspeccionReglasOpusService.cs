/*
 * Builds a rule-inspection service for one proposal project. The parameterless overload passes
 * three nulls, and each null registry is replaced by a default. The numeric, ok and string
 * variable sets are then built over the shared parser singleton and the same registry triple. A
 * loader combines them with the project's annual labour yield, and the returned service wraps that
 * loader. Subclasses change the defaults by overriding the two protected factory methods.
 */
namespace Opus.BusinessComponents.Services
{
    using JalreRex.Commons.Services.Expressions.Variables;
    using Opus.BusinessComponents.Repositories;
    using Opus.BusinessDomain.Propuesta;
    using Opus.BusinessDomain.Repositories;
    using Opus.BusinessDomain.Services.InspeccionReglasOpus;
    using System;

    /// <summary>
    /// Builds the rule-inspection service over the shared parser and the project's registries.
    /// </summary>
    public class PropuestaInspeccionReglasOpusService
    {
        /// <summary>
        /// Must be non-null when a service is built, because its annual labour yield is read there.
        /// </summary>
        private readonly ProyectoPropuesta proyecto;
        /// <summary>
        /// Used only to create the default budget-row registry when none is passed in.
        /// </summary>
        private readonly String projectId;

        public PropuestaInspeccionReglasOpusService(String projectId, ProyectoPropuesta proyecto)
        {
            this.projectId = projectId;
            this.proyecto = proyecto;
        }

        public IInspeccionReglasOpusService ObtenerServicioInspeccionParaRecursos()
        {
            return this.ObtenerServicioInspeccionParaRecursos(null, null, null);
        }

        public IInspeccionReglasOpusService ObtenerServicioInspeccionParaRecursos(RecursoRegistry recursoRegistry, RenglonDePresupuestoRegistry renglonPresupuestoRegistry, RecursoComponenteRegistry recursoComponenteRegistry)
        {
            // The same singleton parser goes to all three variable sets and the loader, so they
            // share its lexer state.
            var parser = OpusParserBuilder.Instance;

            // Null registries are replaced by defaults; the component registry default is null.
            recursoRegistry = recursoRegistry ?? this.ObtenerRecursoRegistry();
            // The default row registry is a new instance on every call, keyed by this project's
            // id.
            renglonPresupuestoRegistry = renglonPresupuestoRegistry ?? new RenglonDePresupuestoRegistry(this.projectId);
            recursoComponenteRegistry = recursoComponenteRegistry ?? this.ObtenerRecursoComponenteRegistry();

            // All three variable sets receive the identical registry triple, so numeric, ok and
            // string expressions resolve against the same resources and rows.
            var numericVars = new NumericVariables(parser, recursoRegistry, renglonPresupuestoRegistry, recursoComponenteRegistry);
            var okeys = new OkVariables(parser, recursoRegistry, renglonPresupuestoRegistry, recursoComponenteRegistry);
            var strings = new StringVariables(parser, recursoRegistry, renglonPresupuestoRegistry, recursoComponenteRegistry);

            var loader = new BusinessDomain.Services.InspeccionReglasOpus.ReglasOpusLoader(
                parser, numericVars, okeys, strings, this.proyecto.RendimientoDeManoDeObraAnual);
            return new BusinessDomain.Services.InspeccionReglasOpus.InspeccionReglasOpusService(loader);
        }

        /// <summary>
        /// The default is the registry held by the shared parser's lexer elements, so it is the
        /// same object every other user of the singleton sees.
        /// </summary>
        protected virtual RecursoRegistry ObtenerRecursoRegistry()
        {
            // Overridable so a subclass can provide its own registries.
            return OpusParserBuilder.Instance.LexerElements.Registry;
        }

        protected virtual RecursoComponenteRegistry ObtenerRecursoComponenteRegistry()
        {
            // Returning null leaves the variable sets without a component registry unless a
            // subclass overrides this.
            return null;
        }
    }
}
