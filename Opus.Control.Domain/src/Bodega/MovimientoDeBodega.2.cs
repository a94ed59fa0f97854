/*
 * Holds one record's quantities, prices, amounts, unit, reference and parent links as properties,
 * with no behaviour of its own beyond what Entity supplies. Callers fill in the settable members.
 * FechaDeMovimiento, DocumentoDeBodega, ImporteTotal, PorConsumir and the other get-only
 * auto-properties have no setter or initializer here. They keep their type's default unless a
 * subclass overrides them, which is possible because every member is virtual.
 */
using System;
using Jalrerex.Commons.Data.Atributos;
using JalreRex.Domain;
using NHibernate.Validator;
using Opus.Control.Domain.Comunes;

namespace Opus.Control.Domain.Bodega {
    public class MovimientoDeBodega : Entity, IComponente, IOdooObject {
        
        public override string Descripcion { get; set; }
        public virtual string Clave { get; }
        public virtual TipoDeDocumentoBodega TipoDeDocumento { get; set; }
        public virtual EstadoDeBodega EstadoDeBodega { get; set; }
        public virtual decimal Cantidad { get; set; }
        public virtual decimal PrecioReal { get; set; }
        public virtual decimal ImporteEntrada { get; set; }
        public virtual decimal ImporteSalida { get; set; }
        
        public virtual decimal ConsumoAnterior { get; set; }
        public virtual decimal Remanente { get; set; }
        public virtual decimal CantidadTope { get; set; }
        public virtual decimal CantidadAnterior { get; set; }
        public virtual decimal PrecioDeCompra { get; set; }
        public virtual decimal PrecioOferta { get; set; }
        public virtual decimal PrecioPlaneacion { get; set; }
        public virtual DateTime FechaDeMovimiento { get; }
        public virtual string ClaveUnidad { get; set; }
        public virtual decimal CantidadOrdenada { get; set; }
        public virtual decimal CantidadAcumuladaPorReferencia { get; set; }
        public virtual decimal CantidadFaltante { get; set; }
        public virtual string Referencia { get; set; }
        /// <summary>
        /// Every new instance starts with true, so a caller must assign false explicitly to clear
        /// it.
        /// </summary>
        public virtual bool Indivisible { get; set; } = true;
        /// <summary>
        /// This attribute marks EntidadPadre as not reportable. None of the other properties
        /// carries such a marker.
        /// </summary>
        [Reportable(false)]
        public virtual IDesglosable EntidadPadre { get; set; }
        public virtual DocumentoDeBodega DocumentoDeBodega { get; }
        public virtual int PadreId { get; }
        public virtual int EstadoDeBodegaId { get; }
        public virtual decimal ImporteTotal { get; }
        public virtual string Unidad { get; }
        public virtual string RecursoDescripcion { get; }
        public virtual decimal PorConsumir { get; }
        public virtual int IdOdoo { get; set; }
    }
}
