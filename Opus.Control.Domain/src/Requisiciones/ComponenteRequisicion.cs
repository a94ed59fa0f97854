/*
 * A requisition line item that reads its key, description and unit from the linked Recurso and
 * derives totals, costs and the remaining quantity from the stored amounts. Only Clave,
 * Descripcion and Unidad tolerate a missing Recurso.
 */
using JalreRex.Commons.Exceptions;
using JalreRex.Domain;
using Newtonsoft.Json;
using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.Recursos;

namespace Opus.Control.Domain.Requisiciones
{
    public class ComponenteRequisicion : Entity, IComponente, IOdooObject
    {
        public virtual Recurso Recurso { get; set; }

        public virtual string Clave => Recurso?.Clave ?? "_sin_clave_";

        public virtual string Descripcion => Recurso?.Descripcion;

        /// <summary>
        /// Prefers the resource's own unit and falls back to its catalog unit; the result is null
        /// when Recurso is null or neither unit is set.
        /// </summary>
        public virtual string Unidad => Recurso?.Unidad != null ? Recurso.Unidad.Clave : Recurso?.UnidadCatalogo?.Clave;

        public virtual decimal CantidadRequisitada { get; set; }

        public virtual decimal Existencia { get; set; }

        public virtual decimal CantidadPlaneada { get; set; }

        public virtual decimal CantidadRequisitadaAcumuladaAnterior { get; set; } = 0;

        public virtual decimal CantidadRequisitadaTotalActual => CantidadRequisitada + CantidadRequisitadaAcumuladaAnterior;

        /// <summary>
        /// Both costs dereference Recurso directly, so reading them with no Recurso throws
        /// NullReferenceException.
        /// </summary>
        public virtual decimal CostoPlaneado => CantidadPlaneada * Recurso.Precio;

        public virtual decimal CostoOferta => CantidadPlaneada * Recurso.NormaGanadora.Normandoed.PrecioRecurso;

        public virtual decimal CantidadTope { get; set; }

        /// <summary>
        /// Planned quantity wins when nonzero: planned 50, prior 20 gives 30. With planned 0 it
        /// uses the cap: cap 100, prior 30 gives 70, and cap 0 gives 0. Nothing clamps the result,
        /// so prior amounts above the base make it negative.
        /// </summary>
        public virtual decimal CantidadPorRequisitar => (CantidadPlaneada == (decimal)0 ? ((CantidadTope == 0)? 0 : CantidadTope - CantidadRequisitadaAcumuladaAnterior) : CantidadPlaneada - CantidadRequisitadaAcumuladaAnterior);

        public virtual IDesglosable EntidadPadre { get; set; }

        public virtual int PadreId => EntidadPadre.Id;

        #region Implementation of IOdooObject
        [JsonIgnore]
        public virtual int IdOdoo { get; set; }

        [JsonIgnore]
        public virtual int IdOdooRequisicion { get; set; }
        #endregion
    }
}
