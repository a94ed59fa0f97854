/*
 * Holds one movement row for a warehouse state: its date, document type, quantity, real price,
 * entry and exit amounts, purchase price, counterpart and comments. The class has no logic and
 * links to its state only through an integer key.
 */
using System;
using JalreRex.Domain;
using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.Comunes.Atributos;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.Inventario;
using Opus.Control.Domain.Proveedores;
using Opus.Control.Domain.Recursos;

namespace Opus.Control.Domain.Bodega
{
    public class VistaEstadoDeBodegaMovimientos : Entity
    {
        /// <summary>
        /// The state is held as a plain integer id, not an EstadoDeBodega reference, so this
        /// property never loads the state object.
        /// </summary>
        public virtual int EstadoDeBodegaId { get; set; }

        public virtual DateTime Fecha { get; set; }

        public virtual TipoMovimientoEstadoBodega TipoDeDocumento { get; set; }

        public virtual string ContratoProveedor { get; set; }

        public virtual decimal Cantidad { get; set; }

        public virtual decimal PrecioReal { get; set; }

        public virtual decimal ImporteEntrada { get; set; }

        public virtual decimal ImporteSalida { get; set; }

        public virtual string Comentarios { get; set; }

        public virtual decimal PrecioDeCompra { get; set; }

        public virtual string OrigenDestino { get; set; }
    }
}
