/*
 * Recalculates stored resources inside a data session, either every resource at once or one
 * resource together with the resources its query chain reaches. The session provider comes from
 * one of two constructors: a project context's session or a detached session opened for a session
 * id. RecalcularRecursos loads resources, calendar periods and explosion details once, then reuses
 * the shared recalculoInfo for each resource, overwriting its current Recurso and
 * PeriodoCalendario on every pass. The private helpers read recalculoInfo.Recurso, so they depend
 * on a resource having been assigned first.
 */
using JalreRex.Dao;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Opus.BusinessDomain.ExplosionDeInsumos.DTOS;
using Opus.BusinessDomain.Recursos;
using Opus.BusinessDomain.ExplosionDeInsumos;

namespace Opus.BusinessComponents.Services.Recalculo
    {
    public class ServicioDeRecalculoDeRecursos
        {
        /// <summary>
        /// Shared across runs: the culture is fixed at construction, while session, lookup lists
        /// and the current resource are reassigned on every recalculation.
        /// </summary>
        private readonly RecalculoInfo recalculoInfo;
        private readonly string projectSessionId;

        private IDataSessionProvider sessionProvider;

        #region Public

        #region Constructor

        /// <summary>
        /// Takes both the session id and the session provider from the project context.
        /// </summary>
        public ServicioDeRecalculoDeRecursos(JalreRex.Windows.ProjectContext.IProjectContext projectContext)
            {
            projectSessionId = projectContext.SessionId;
            sessionProvider = projectContext.GetProjectSession();

            // Falls back to the default culture when the client culture is null or empty.
            string culture = ProjectResources.CurrentClientCulture;
            if(String.IsNullOrEmpty(culture))
                culture = ProjectResources.GetDefaultCultureWhenNeeded();

            recalculoInfo = new RecalculoInfo { Cultura = culture };
            }

        /// <summary>
        /// Inicializar recalculos sueltos en producc.
        /// </summary>
        public ServicioDeRecalculoDeRecursos(string projectSessionId)
            {                        
            var dataSessionService = this.GetBean<IDataSessionService>();

            this.projectSessionId = projectSessionId;
            // Uses a detached session for the given id instead of a project context's session.
            this.sessionProvider = dataSessionService.OpenDetachedSession(projectSessionId);

            // Unlike the context constructor, this one has no fallback, so the culture can be null
            // or empty here.
            recalculoInfo = new RecalculoInfo { Cultura = ProjectResources.CurrentClientCulture };
            }

        #endregion Constructor

        public void RecalcularRecursos()
            {
            this.sessionProvider.ProcessWithDataSession(delegate (IDataSession session)
                {
                List<Recurso> recursos = session.GetByExample<Recurso>(new Recurso());
                List<PeriodoCalendario> periodosCalendario = session.GetByExample<PeriodoCalendario>(new PeriodoCalendario());
                List<DetalleExplosionRecurso> detallesExplosion = session.GetByExample<DetalleExplosionRecurso>(new DetalleExplosionRecurso());

                // All explosion, cost-increase, unit-increment and crew-rounding flags are off, so
                // only the resource-recalculation operation type drives the update.
                AplicacionExplosionInfo aplicacionExplosionInfo = new AplicacionExplosionInfo { AplicarExplosion = false,
                                                                                                AplicarMayoresCostos = false,
                                                                                                IncrementaUnidad = false,
                                                                                                RedondearCuadrilla = false,
                                                                                                TipoOperacion = TipoOperacion.RecalcularRecursos,
                                                                                                UnidadMedida = default(UnidadMedida),
                                                                                                ValorUnidad = default(decimal?)};

                this.recalculoInfo.Session = session;
                this.recalculoInfo.Recursos = session.GetAll<Recurso>();
                this.recalculoInfo.TiposSobreCosto = session.GetAll<TipoSobreCosto>();
                this.recalculoInfo.ClasificacionAportes = session.GetAll<ClasificacionAporte>();
                // ToDictionary throws if two calendar periods share an Oid.
                this.recalculoInfo.PeriodosCalendario = periodosCalendario.ToDictionary(i => i.Oid, i => i);
                this.recalculoInfo.DetallesExplosionRecurso = detallesExplosion;

                foreach (var recurso in recursos)
                    {
                    // Each resource overwrites the shared current resource, so later calls see
                    // only the last one assigned.
                    recalculoInfo.Recurso = recurso;
                    // This is null when no period has the resource's calendar Oid.
                    recalculoInfo.PeriodoCalendario = periodosCalendario.FirstOrDefault(i => i.Oid == recurso.OidCalendario);

                    ActualizacionRecursoInfo actualizacionRecursoInfo = default(ActualizacionRecursoInfo);

                    actualizacionRecursoInfo = recurso.GetActualizaValoresFijosInfo(recalculoInfo, aplicacionExplosionInfo);
                    }

                // The session callback has no result to hand back.
                return null;
                });
            }

        /// <summary>
        /// Loads the requested resource by Oid and, when recalcularHijos is true, follows the query
        /// chain from it.
        /// </summary>
        public void RecalcularRecurso(int oid, bool recalcularHijos)
            {
            this.sessionProvider.ProcessWithDataSession(delegate(IDataSession session)
                {
                List<PeriodoCalendario> periodosCalendario = session.GetByExample<PeriodoCalendario>(new PeriodoCalendario());
                List<DetalleExplosionRecurso> detallesExplosion = session.GetByExample<DetalleExplosionRecurso>(new DetalleExplosionRecurso());
                
                var recursos = new List<Recurso> { session.GetById<Recurso>(oid) };
                var recursosIncluidos = new List<Recurso>();

                // This loop runs only when recalcularHijos is true. Otherwise the list keeps just
                // the requested resource. Each pass queries the next set of resources from the
                // Oids of the current set, and it stops when the query returns null or no resource
                // that is not already included.
                while (recursos != null &&
                       recursos.Count > 0 && recalcularHijos)
                    {
                    ExpressionBuilder expressionBuilder = new ExpressionBuilder();
                    expressionBuilder.Restriction.PropertyInclusionGroup("Oid", recursos.Select(r => (object)r.Oid));
                    // Adds a second restriction built from the distinct OidRecurso values found in
                    // the explosion details.
                    expressionBuilder.Restriction.PropertyInclusionGroupFalseExpression("OidRecurso", detallesExplosion.GroupBy(d => d.OidRecurso)
                                                                                                                        .Select(d => (object)d.Key));

                    // Resources are recorded before the next query so the filter below drops any
                    // already seen. For example, if a pass on A returns A and B, only B goes on,
                    // and a pass that returns only A or B again ends the loop.
                    recursosIncluidos.AddRange(recursos);

                    recursos = session.GetByExample<Recurso>(expressionBuilder.GetExpressionFromFilters());
                    if (recursos != null)
                        recursos = recursos.Where(r => !recursosIncluidos.Any(i => i.Oid == r.Oid)).ToList();
                    }

                // The loop exits only when the list is null or empty, so this block is reached
                // only when recalcularHijos is false. It then requires the requested resource to
                // be labor with a non-empty calendar Oid.
                if (recursos != null && recursos.Count > 0 &&
                   (recursos.FirstOrDefault().OidCalendario != Guid.Empty) &&
                    recursos.FirstOrDefault().TipoRecurso == TipoRecurso.ManoObra)
                    {
                    Recurso recurso = recursos.FirstOrDefault();

                    var calendario = session.GetById<PeriodoCalendario>(recurso.OidCalendario);
                    }

                return null;
                });
            }

        #endregion Public

        #region Private

        /// <summary>
        /// Reads the current resource's type from recalculoInfo, so it needs Recurso to be set;
        /// leasing returns the detail's maximum consumption accrual, and every other type returns
        /// 0.
        /// </summary>
        private decimal ObtenerDevengueMaximoConsumo(DetalleExplosionRecurso d)
            {
            if (recalculoInfo.Recurso.TipoRecurso == TipoRecurso.LocacionOLeasing)
                return d.DevengueMaximoConsumo;

            return 0;
            } 

        /// <summary>
        /// For example, a labor resource returns the detail's RendimientoMaximo, leasing returns
        /// its approved maximum theoretical cost, and any other type returns 0.
        /// </summary>
        private decimal ObtenerCostoTeoricoMaximo(DetalleExplosionRecurso d)
            {
            if (recalculoInfo.Recurso.TipoRecurso == TipoRecurso.LocacionOLeasing)
                return d.CostoTheoricoApruebaMaximo;

            if (recalculoInfo.Recurso.TipoRecurso == TipoRecurso.ManoObra)
                return d.RendimientoMaximo;

            return 0;
            }

        /// <summary>
        /// Same type split as the cost helper: leasing gives the approved maximum accrual, labor
        /// gives RendimientoMaximo, and any other type gives 0.
        /// </summary>
        private decimal ObtenerDevengueMaximo(DetalleExplosionRecurso d)
            {
            if (recalculoInfo.Recurso.TipoRecurso == TipoRecurso.LocacionOLeasing)
                return d.DevengueMaximoApruebaMaximo;

            if (recalculoInfo.Recurso.TipoRecurso == TipoRecurso.ManoObra)
                return d.RendimientoMaximo;

            return 0;
            }

        #endregion Private
        }
    }
