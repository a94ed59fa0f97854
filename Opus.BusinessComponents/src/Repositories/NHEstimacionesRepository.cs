/*
 * Saves, loads and deletes estimates and their volumes through the base repository's session and
 * runs two native SQL queries. One totals each volume's items as the sum of proposal unit price
 * times executed quantity, rounded to two decimals and leaving out cancelled estimates. The other
 * reports whether any estimate item references a given escalation.
 */
namespace Opus.BusinessComponents.Repositories
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    using Opus.BusinessDomain.Estimaciones;

    /// <summary>
    /// Clase  wrapper del repositorios de nHibernate
    /// </summary>
    /// <remarks>
    /// Objeto <see cref="Estimacion"/>
    /// </remarks>
    public class NHEstimacionesRepository : NHBaseRepository
    {
        public NHEstimacionesRepository(string projectSessionId)
            : base(projectSessionId)
        {
        }

        /// <summary>
        /// Saves each estimate in array order with SaveOrUpdate.
        /// </summary>
        public void GuardarEstimaciones(Estimacion[] estimaciones)
        {
            foreach (var encargoTransporte in estimaciones)
            {
                Session.SaveOrUpdate(encargoTransporte);
            }            
        }

        public void SaveBusinessObject(Estimacion estimacion)
        {
            Session.SaveOrUpdate(estimacion);
        }

        public Estimacion GetBusinessObject(int oid)
        {
            return Session.Get<Estimacion>(oid);
        }

        public IList GetBusinessObjectList()
        {
            // A List<Estimacion>, as the reports that list the estimates take it.
            return (IList)Session.CreateCriteria(typeof(Estimacion)).List<Estimacion>();
        }

        public void EliminarEstimacion(Estimacion estimacion)
        {
            Session.Delete(estimacion);
        }

        public VolumenEstimacion ObtenerVolumenEstimacion(int oid)
        {
            return Session.Get<VolumenEstimacion>(oid);
        }

        /// <summary>
        /// Checks that the estimate exists and that one of its volumes has a positive Oid, so
        /// volumes not yet saved with Oid 0 do not count.
        /// </summary>
        public bool ExisteVolumenPorEstimacionId(int estimacionId)
        {
            // Session.Get returns null for an unknown id, which yields false.
            var f = Session.Get<Estimacion>(estimacionId);
            return f != null && f.Volumenes.Any(v => v.Oid > 0);
        }

        public void GuardarVolumenEstimacion(VolumenEstimacion volumenEstimacion)
        {
            Session.SaveOrUpdate(volumenEstimacion);
        }

        public IList<EstimacionTotal> ObtenerTotalesEstimacion()
        {
            // Groups by volume, so the estimacionId alias actually carries the volume id. For
            // example, items of 1.2345 × 2 and 1 × 1 in one volume give 3.469, which rounds to
            // 3.47.
            const string query = "SELECT e.volumen_estimacion_id estimacionId, ROUND(SUM(ie.PU_Propuesta * ie.CantidadEjecutada), 2) total FROM items_estimacion ie INNER JOIN estimaciones e ON e.estimaciones_id = ie.estimacionId WHERE e.estatus  NOT IN ('Cancelada') GROUP BY e.volumen_estimacion_id";

            // AliasToBean fills EstimacionTotal by matching the aliases estimacionId and total to
            // its property names, so both sides must change together.
            var queryResult = Session.CreateSQLQuery(query)
                .AddScalar("estimacionId", NHibernate.NHibernateUtil.Int32)
                .AddScalar("total", NHibernate.NHibernateUtil.Decimal)
                .SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(EstimacionTotal)));

            return queryResult.List<EstimacionTotal>();
        }

        public bool ExisteEscalatoriaAsociada(int escalatoriaId)
        {
            // top 1 stops at the first matching item, and UniqueResult gives null when there is
            // none, so any match yields true.
            var query = "SELECT top 1 ie.itemEscalatoriaId FROM items_estimacion ie INNER JOIN escalatorias_de_conceptos_de_estimacion escalat ON escalat.itemEscalatoriaId  = ie.itemEscalatoriaId WHERE escalat.escalatoriaId = :escalatoriaId";
            var escalatoriaDeUnItemDeEstimacion = Session.CreateSQLQuery(query).SetInt32("escalatoriaId", escalatoriaId).UniqueResult();

            return (escalatoriaDeUnItemDeEstimacion != null);
        }
    }

    /// <summary>
    /// Result row of ObtenerTotalesEstimacion; EstimacionId holds the volume id returned by the
    /// query.
    /// </summary>
    public class EstimacionTotal
    {
        public int EstimacionId { get; set; }
        public decimal Total { get; set; }
    }
}
