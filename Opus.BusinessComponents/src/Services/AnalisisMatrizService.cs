/*
 * Builds summary totals, as ElementoResumen lists, for a set of budget rows. One entry point
 * totals direct cost for a chosen explosion level, session and RecalculoInfo, and the other totals
 * overcosts for a session. The overcost entry point passes its work to a private method. The
 * private generic helpers accept detail lists of any DetalleExplosionBase-derived type.
 */
using System.Collections.Generic;
using JalreRex.Windows.ProjectContext;
using Opus.BusinessDomain.ExplosionDeInsumos;
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.Presupuesto.Sobrecostos;
using Opus.BusinessDomain.Recursos;
using Opus.BusinessDomain.Services;

namespace Opus.BusinessComponents.Services
{
    public class AnalisisMatrizService
    {
        #region Atributos
        private Opus.BusinessDomain.Propuesta.ConfiguracionPieDePrecios configuracionPieDePrecios; 
        #endregion

        #region Métodos Públicos
        public IList<ElementoResumen> ObtenerTotalesCostoDirecto(IList<RenglonDePresupuesto> renglonesDePresupuestoList, ExplosionDeInsumos.NivelDeExplosion nivelExplosion, string projectsSessionId
       , RecalculoInfo recalculoInfo)
        {
            return new List<ElementoResumen>();
        }

        /// <summary>
        /// Passes the work to ObtenerSobrecostosTotales, which takes the session id first and the
        /// rows second, so the two arguments swap places in this call.
        /// </summary>
        public IList<ElementoResumen> ObtenerTotalesSobrecostos(IList<RenglonDePresupuesto> renglonDePresupuestosList, string sesionId)
        {
            return this.ObtenerSobrecostosTotales(sesionId, renglonDePresupuestosList);
        }
        #endregion

        #region Métodos Privados
        /// <summary>
        /// The DetalleExplosionBase constraint lets the same helper take a list of any derived
        /// detail type without casting, with RecalculoInfo passed along unchanged.
        /// </summary>
        private IList<ElementoResumen> CalcularTotales<TDetalleExplosion>(List<TDetalleExplosion> recursosAnalizados
         , RecalculoInfo recalculoInfo) where TDetalleExplosion : DetalleExplosionBase
        {
            return new List<ElementoResumen>();
        }

        private ElementoResumen ObtenerTotalPorTipo<TDetalleExplosion>(TipoDeRecurso tipoDeRecurso, List<TDetalleExplosion> recursos, RecalculoInfo recalculoInfo)
               where TDetalleExplosion : DetalleExplosionBase
        {
            return null;
        }

        private IList<ElementoResumen> ObtenerSobrecostosTotales(string sessionId, IEnumerable<RenglonDePresupuesto> renglonDePresupuestosList)
        {
            return new List<ElementoResumen>();
        }
        #endregion
    }
}
