using System.Collections.Generic;
using System.Linq;
using NHibernate.Linq;
using Opus.BusinessDomain.Estimaciones;
using Opus.BusinessDomain.Propuesta;
using Opus.BusinessDomain;
using Opus.BusinessDomain.Presupuesto;
using JalreRex.Dao;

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
        /// The constructor stores nothing, so projectSessionId, sessionProvider and decInfo stay
        /// null.
        /// </summary>
        public EstimacionesService(string projectSessionId)
        {
        }

        /// <summary>
        /// Devuelve la lista de volumenes de estimación por renglón del catálogo
        /// de conceptos
        /// </summary>
        /// <param name="proyecto">Proyecto del cual se quieren los volumenes de estimación</param>
        /// <param name="estimacion">La estimación base sobre cual se accederán los volumenes</param> 
        public IList<VolumenEstimacionVista> ObtenerVolumenesEstimacion(ProyectoPropuesta proyecto, Estimacion estimacion)
        {
            return null;
        }

        public IList<VolumenesAcumuladosVista> ObtenerVolumenesAcumulados(int numero)
        {
            return null;
        }

        public IList<VolumenesTotalesVista> ObtenerVolumenesTotales()
        {
            return null;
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

                // The row passes itself as the volume to add, so its own ImporteEstimacion is added to
                // itself first and then to each ancestor.
                AcumulaTotales(volumenesVista, volumenVista.Oid, volumenVista);
            }

            foreach (var volTotalEstimacion in volumenesTotales)
            {
                var p = volTotalEstimacion;
                var volumenVista = volumenesVista.Single(v => v.Oid == p.RenglonDePresupuestoId);
                volumenVista.VolumenGlobalEstimado = volTotalEstimacion.TotalVolumen;

                // Totals go up the tree a second time here, so a row listed both as accumulated
                // and as total adds its amount twice.
                AcumulaTotales(volumenesVista, volumenVista.Oid, volumenVista);
            }

            // Rows whose estimated amount, estimated volume and budgeted volume are all zero or
            // less are dropped. Parents are only kept if some of these values are positive.
            return volumenesVista.Where(v => v.ImporteEstimacion > 0 || v.VolumenDeEstimacion > 0 || v.VolumenDePresupuesto > 0).ToList();
        }

        private IList<VolumenEstimacion> ObtenerVolumenesEstimacion(IDomainObject estimacion)
        {
            return null;
        }

        private IList<RenglonDePresupuestoVista> ObtenerRenglonesDePresupuesto()
        {
            return null;
        }
    }
}
