using System.Collections.Generic;
using System.Linq;
using NHibernate.Linq;
using Opus.BusinessDomain.Estimaciones;
using Opus.BusinessDomain.Propuesta;
using Opus.BusinessDomain;
using Opus.BusinessDomain.Presupuesto;
using JalreRex.Dao;
using Opus.BusinessComponents.Repositories;

namespace Opus.BusinessComponents.Services
{
    /// <summary>
    /// Servicio que calcula los volumenes de estimación actuales y acumulados
    /// </summary>
    public class EstimacionesService
    {
        private readonly string projectSessionId;
        private readonly IDataSessionProvider sessionProvider;
        private readonly CalculosDecimalesInfo decInfo;

        /// <summary>
        /// Reads through the project's data session, with the project's decimals.
        /// </summary>
        public EstimacionesService(string projectSessionId)
        {
            this.projectSessionId = projectSessionId;
            sessionProvider = Contracts.DalFactory.GetDataSessionProvider(projectSessionId);
            decInfo = new NHProyectoPropuestaRepository(projectSessionId).ObtenerInformacionDeDecimales();
        }

        /// <summary>
        /// Devuelve la lista de volumenes de estimación por renglón del catálogo
        /// de conceptos
        /// </summary>
        /// <param name="proyecto">Proyecto del cual se quieren los volumenes de estimación</param>
        /// <param name="estimacion">La estimación base sobre cual se accederán los volumenes</param> 
        public IList<VolumenEstimacionVista> ObtenerVolumenesEstimacion(ProyectoPropuesta proyecto, Estimacion estimacion)
        {
            var volumenesVista = JoinRenglonesVolumenes(estimacion, ObtenerRenglonesDePresupuesto(), ObtenerVolumenesEstimacion((IDomainObject)estimacion),
                                                        ObtenerVolumenesAcumulados(estimacion.Numero), ObtenerVolumenesTotales());
            // Each row hangs from its parent's row, as the reports' outline of the budget reads it.
            foreach (var volumen in volumenesVista)
            {
                volumen.EstimacionOid = estimacion.Oid;
                volumen.TipoDeEstimacion = estimacion.Tipo;
                volumen.RenglonPadre = volumenesVista.FirstOrDefault(v => v.Oid == volumen.RenglonPadreOid);
            }
            return volumenesVista;
        }

        /// <summary>
        /// The volume and amount of each budget row estimated before the estimate of the given number.
        /// </summary>
        public IList<VolumenesAcumuladosVista> ObtenerVolumenesAcumulados(int numero)
        {
            using (var session = sessionProvider.OpenSession())
            {
                return session.Query<VolumenEstimacion>().Where(v => v.Estimacion.Numero < numero).ToList()
                    .GroupBy(v => v.RenglonDePresupuesto.Oid)
                    .Select(g => new VolumenesAcumuladosVista { RenglonDePresupuestoId = g.Key, VolumenAcumulado = g.Sum(v => v.VolumenDeEstimacion), ImporteAcumulado = g.Sum(v => v.ImporteDeEstimacion) })
                    .ToList();
            }
        }

        /// <summary>
        /// The volume of each budget row estimated in all the estimates.
        /// </summary>
        public IList<VolumenesTotalesVista> ObtenerVolumenesTotales()
        {
            using (var session = sessionProvider.OpenSession())
            {
                return session.Query<VolumenEstimacion>().ToList()
                    .GroupBy(v => v.RenglonDePresupuesto.Oid)
                    .Select(g => new VolumenesTotalesVista { RenglonDePresupuestoId = g.Key, TotalVolumen = g.Sum(v => v.VolumenDeEstimacion) })
                    .ToList();
            }
        }

        /// <summary>
        /// Acumula los volúmenes y calcula todas las sumas hasta la raíz del árbol
        /// </summary>
        /// <param name="volumenesVista">La estructura de retorno de los volúmenes</param>
        /// <param name="renglonOid">El oid del renglón padre del volumen</param>
        /// <param name="volumenConcepto">El volumen que se esta agregando al total en acumulación</param>
        public void AcumulaTotales(List<VolumenEstimacionVista> volumenesVista, int renglonOid, VolumenEstimacionVista volumenConcepto)
        {
            // Single throws if no row, or more than one row, has this oid; every parent oid must
            // be present exactly once in the list.
            var volumenPadre = volumenesVista.Single(v => v.Oid == renglonOid);
            // Only ImporteEstimacion is added up the tree, and only from volumenConcepto; the volumes of the
            // parents are not added.
            volumenPadre.ImporteEstimacion += volumenConcepto.ImporteEstimacion;

            if (volumenPadre.RenglonPadreOid != 0)
            {
                // Walks up until a row has no parent. A cycle among parent oids would recurse
                // until the stack overflows.
                AcumulaTotales(volumenesVista, volumenPadre.RenglonPadreOid, volumenConcepto);
            }
        }

        /// <summary>
        /// Realiza un join entre los renglones del presupuesto y los volumenes de estimación, acumulados y totales 
        /// para obtener una lista única de renglones y llenar los volumenes
        /// </summary>
        private IList<VolumenEstimacionVista> JoinRenglonesVolumenes(
                Estimacion estimacion,
                IEnumerable<RenglonDePresupuestoVista> renglonesPresupuesto,
                IEnumerable<VolumenEstimacion> volumenesEstimacion,
                IEnumerable<VolumenesAcumuladosVista> volumenesAcumulados,
                IEnumerable<VolumenesTotalesVista> volumenesTotales)
        {
            // One view entry per budget row, so each Oid must be unique or the Single calls
            // below will throw.
            var volumenesVista = renglonesPresupuesto.Select(renglonPresupuesto => new VolumenEstimacionVista(renglonPresupuesto, decInfo)).ToList();

            // Every estimation volume needs a budget row that matches one of the view rows;
            // otherwise Single throws.
            volumenesEstimacion.ToList().ForEach(v => volumenesVista.Single(v1 => v1.Oid == v.RenglonDePresupuesto.Oid).InicializaVolumenDeEstimacion(v.VolumenDeEstimacion));

            foreach (var acumulado in volumenesAcumulados)
            {
                var p = acumulado;
                var volumenVista = volumenesVista.Single(v => v.Oid == p.RenglonDePresupuestoId);
                volumenVista.VolumenAcumuladoAnterior = acumulado.VolumenAcumulado;
                volumenVista.ImporteAcumuladoAnterior = acumulado.ImporteAcumulado;
            }

            // A grouping row takes only the amounts summed here: each concept's contracted and previously
            // estimated amounts go to every row above it.
            foreach (var concepto in volumenesVista.Where(v => v.Tipo == TipoDeRenglonPresupuesto.PrecioUnitario))
                for (var padre = volumenesVista.FirstOrDefault(v => v.Oid == concepto.RenglonPadreOid); padre != null; padre = volumenesVista.FirstOrDefault(v => v.Oid == padre.RenglonPadreOid))
                {
                    padre.ImporteDePresupuesto += concepto.ImporteDePresupuesto;
                    padre.ImporteDePresupuestoExtra += concepto.ImporteDePresupuestoExtra;
                    padre.ImporteAcumuladoAnterior += concepto.ImporteAcumuladoAnterior;
                }

            foreach (var volTotalEstimacion in volumenesTotales)
            {
                var p = volTotalEstimacion;
                var volumenVista = volumenesVista.Single(v => v.Oid == p.RenglonDePresupuestoId);
                volumenVista.VolumenGlobalEstimado = volTotalEstimacion.TotalVolumen;

                // Every row estimated so far is listed here once, so the estimate's amount goes up the
                // tree once: the row passes itself as the volume to add, to itself first and then to
                // each ancestor.
                AcumulaTotales(volumenesVista, volumenVista.Oid, volumenVista);
            }

            // Rows whose estimated amount, estimated volume and budgeted volume are all zero or
            // less are dropped. Parents are only kept if some of these values are positive.
            return volumenesVista.Where(v => v.ImporteEstimacion > 0 || v.VolumenDeEstimacion > 0 || v.VolumenDePresupuesto > 0).ToList();
        }

        private IList<VolumenEstimacion> ObtenerVolumenesEstimacion(IDomainObject estimacion)
        {
            using (var session = sessionProvider.OpenSession())
            {
                return session.Query<VolumenEstimacion>().Where(v => v.Estimacion.Oid == estimacion.Oid).ToList();
            }
        }

        private IList<RenglonDePresupuestoVista> ObtenerRenglonesDePresupuesto()
        {
            using (var session = sessionProvider.OpenSession())
            {
                return session.Query<RenglonDePresupuestoVista>().OrderBy(r => r.Indice).ToList();
            }
        }
    }
}
