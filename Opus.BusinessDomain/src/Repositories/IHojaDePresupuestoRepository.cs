/*
 * Repository for one HojaDePresupuesto and its RenglonDePresupuesto rows: reads by id, type,
 * level, parent, predecessor or successor links and matrix, plus saving, inserting and deleting
 * rows. Insert and both delete overloads return a further list of rows through the out parameter
 * updatedRows alongside the operation itself. The Vista methods return RenglonDePresupuestoVista
 * objects rather than full rows.
 */
using System.Collections.Generic;
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.Recursos;

namespace Opus.BusinessDomain.Repositories
{
    public interface IHojaDePresupuestoRepository
    {
        HojaDePresupuesto ObtenerHojaDePresupuesto();

        IList<RenglonDePresupuesto> ObtenerAgrupadoresDePrimerNivel(int hojaDePresupuestoOid);

        /// <summary>
        /// sinGuardarMatriz is passed per row here, while GuardarRenglones takes no such flag.
        /// </summary>
        void GuardarRenglon(RenglonDePresupuesto renglon, bool sinGuardarMatriz);
        void GuardarRenglones(RenglonDePresupuesto[] renglones);

        void InsertaRenglon(RenglonDePresupuesto renglon, int oidRenglonReferencia, bool esHijo, out IList<RenglonDePresupuesto> updatedRows);

        void EliminarRenglones(RenglonDePresupuesto[] renglones, out IList<RenglonDePresupuesto> updatedRows);

        /// <summary>
        /// Overload taking oids instead of row objects, so rows can be deleted with identifiers
        /// alone.
        /// </summary>
        void EliminarRenglones(int[] renglonesId, out IList<RenglonDePresupuesto> updatedRows);

        IList<RenglonDePresupuesto> ObtenerConceptosDelAgrupador(int oidRenglonPadre);

        IList<RenglonDePresupuesto> ObtenerRenglonesDePresupuesto();

        IList<RenglonDePresupuesto> ObtenerRenglonesPorAgrupador(RenglonDePresupuesto agrupador);

        
        RenglonDePresupuesto ObtenerRenglonDePresupuestoPorId(int oid);

        IList<RenglonDePresupuesto> ObtenerRenglonesPorTipo(TipoDeRenglonPresupuesto tipo);

        IList<RenglonDePresupuesto> ObtenerRenglonesDePresupuestoPorMatriz(RecursoConcepto matriz, HojaDePresupuesto hojaPresupuesto);

        IList<RenglonDePresupuesto> ObtenerJerarquiaSuperior(RenglonDePresupuesto destino);

        IList<RenglonDePresupuesto> ObtenerRenglonesDePresupuestoHijos(RenglonDePresupuesto renglonPadre);

        IList<RenglonDePresupuesto> ObtenerActividadesPredecesoras(RenglonDePresupuesto renglon);

        IList<RenglonDePresupuesto> ObtenerActividadesSucesoras(RenglonDePresupuesto renglon);

        IList<RenglonDePresupuesto> ObtenerRenglonesPorNivel(int nivel);

        void ActualizaRequiereRecalculo(bool activar);

        decimal ObtenerTotalDePresupuestoProgramado();

        RenglonDePresupuestoVista ObtenerRenglonDePresupuestoVistaPorId(int oid);

        IList<RenglonDePresupuestoVista> ObtenerRenglonesDePresupuestoVista(HojaDePresupuesto hojaDePresupuesto);
    }
}
