/*
 * Represents one line of a purchase request: a Recurso with requested and cap quantities, attached
 * to a parent desglosable entity. Clave, Descripcion and Unidad are read through from the resource
 * and fall back to empty strings while no resource is assigned.
 */
using Opus.Control.Domain.Comunes;

namespace Opus.Control.Domain.SolicitudesDeCompra {
    public class ComponenteSolicitudDeCompra : JalreRex.Domain.Entity, IComponente, Control.Domain.Comunes.IOdooObject {
        #region Propiedades

        public virtual Control.Domain.Recursos.Recurso Recurso { get; set; }
        public virtual string Clave {
            get {
                return this.Recurso == null ? string.Empty : this.Recurso.Clave;
            }
        }
        public virtual string Descripcion {
            get {
                return this.Recurso == null ? string.Empty : this.Recurso.Descripcion;
            }
        }
        public virtual string Unidad {
            get {
                return this.Recurso == null ? string.Empty : this.Recurso.ClaveUnidad;
            }
        }
        public virtual decimal CantidadSolicitada { get; set; }
        public virtual decimal CantidadTope { get; set; }

        public virtual Comunes.IDesglosable EntidadPadre { get; set; }
        public virtual int PadreId {
            // EntidadPadre must be set before this is read, because unlike the resource-backed
            // text properties there is no null fallback here.
            get { return EntidadPadre.Id; }
        }
        public virtual int IdOdoo { get; set; }
        #endregion Propiedades

        #region Constructor

        public ComponenteSolicitudDeCompra(): base() {

        }

        #endregion Constructor
    }
}
