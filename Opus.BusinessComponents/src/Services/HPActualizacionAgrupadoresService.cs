/*
 * Declares a service for one project whose virtual methods can be overridden in subclasses. One
 * updates budget grouping rows given as DTOs and returns budget rows, and two overloads look up
 * parent grouping rows. Its fields hold a data session provider, a budget sheet repository and the
 * project identifier.
 */
using System.Collections.Generic;
using JalreRex.Dao;
using NHibernate.Linq;
using Opus.BusinessComponents.Repositories;
using Opus.BusinessDomain;
using Opus.BusinessDomain.Presupuesto;

namespace Opus.BusinessComponents.Services
{
    public class HPActualizacionAgrupadoresService
    {
        private readonly IDataSessionProvider sessionProvider;
        private NHHojaDePresupuestoRepository repositoryPresupuesto;
        private readonly string projectId;

        public HPActualizacionAgrupadoresService(string projectId)
        {
        }

        public virtual IList<RenglonDePresupuesto> ActualizaPrecioAgrupadores(
            IEnumerable<RenglonDePresupuestoDto> agrupadores)
        {
            return null;
        }

        /// <summary>
        /// This overload takes its rows from DataRowView items, and the next one from a single
        /// RenglonDePresupuesto.
        /// </summary>
        public virtual IList<RenglonDePresupuestoDto> ObtieneRenglonesAgrupadoresPadres(IEnumerable<System.Data.DataRowView> rows)
        {
            return null;
        }

        public virtual IList<RenglonDePresupuestoDto> ObtieneRenglonesAgrupadoresPadres(RenglonDePresupuesto renglon)
        {
            return null;
        }
    }
}
