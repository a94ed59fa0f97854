/*
 * Holds one row of a budget tree as a flat record for reporting, keyed by an int Oid and typed by
 * TipoDeRenglonPresupuesto through the WBS reportable interfaces. Apart from the computed
 * WBSClave, every member is a plain settable property. Tree position is carried both as an object
 * link (RenglonPadre) and as raw values (ParentOid, WBSAgrupador, Nivel, NumHijos, Indice).
 */
using System.ComponentModel;
using JalreRex.Commons.Data.Programacion;
using Jalrerex.Commons.Data.Atributos;

namespace Opus.BusinessDomain.Presupuesto
{
    public class RenglonDePresupuestoViewReport : IWBSReportableEntity<RenglonDePresupuestoViewReport, int, TipoDeRenglonPresupuesto>, IWBSReportableEntity
    {
        public RenglonDePresupuestoViewReport() { }

        public virtual int Oid { get; set; }

        public virtual TipoDeRenglonPresupuesto Tipo { get; set; }

        [Reportable(false)]
        public virtual string WBS { get; set; }

        public virtual string WBSClave
        {
            // Joins the row's WBS code and its own key with a hyphen and is recomputed on every
            // read. For example, WBS "1.2" and key "A01" give "1.2-A01". A null WBS is treated as
            // empty by string concatenation, which gives "-A01".
            get { return WBS + "-" + ClaveDeRenglon; }
        }

        public virtual string ClaveDeRenglon { get; set; }

        public virtual string Descripcion { get; set; }

        public virtual string Unidad { get; set; }

        [DisplayName("Agrupador")]
        public virtual RenglonDePresupuestoViewReport RenglonPadre { get; set; }

        public virtual int Nivel { get; set; }

        [Reportable(false)]
        public virtual int NumHijos { get; set; }

        [Reportable(false)]
        public virtual string WBSAgrupador { get; set; }

        [Reportable(false)]
        public virtual int? ParentOid { get; set; }

        [Reportable(false)]
        public virtual int Indice { get; set; }

        [Reportable(false)]
        public virtual OrigenRenglon Origen { get; set; }
    }
}
