/*
 * A purchase-request line item that takes its key, description and unit from the linked Recurso
 * and stores the requested quantity and a cap.
 */
using JalreRex.Commons.Exceptions;
using JalreRex.Domain;
using Newtonsoft.Json;
using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.PlanDeEjecucion;
using Opus.Control.Domain.Recursos;

namespace Opus.Control.Domain.SolicitudesDeCompra
{
    public class ComponenteSolicitudDeCompra : Entity, IComponente, IOdooObject
    {
        public virtual Recurso Recurso { get; set; }

        /// <summary>
        /// Unlike the requisition line, there is no placeholder here: the key is null when there is
        /// no Recurso.
        /// </summary>
        public virtual string Clave => Recurso?.Clave;

        public virtual string Descripcion => Recurso?.Descripcion;

        public virtual string Unidad => Recurso?.Unidad != null ? Recurso.Unidad.Clave : Recurso?.UnidadCatalogo?.Clave;

        public virtual decimal CantidadSolicitada { get; set; }

        public virtual decimal CantidadTope { get; set; }

        public virtual IDesglosable EntidadPadre { get; set; }

        /// <summary>
        /// Throws when EntidadPadre is not set.
        /// </summary>
        public virtual int PadreId => EntidadPadre.Id;

        #region Implementation of IOdooObject
        [JsonIgnore]
        public virtual int IdOdoo { get; set; }
        #endregion
    }
}
