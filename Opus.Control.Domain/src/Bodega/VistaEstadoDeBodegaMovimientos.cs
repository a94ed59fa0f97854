/*
 * Holds a flat row describing one movement of a warehouse state: date, movement kind, quantity,
 * prices, separate entry and exit amounts, counterpart and comments. It also carries the
 * contractor id and the state's resource, kind and key. Every property is a plain auto-property
 * with no logic of its own.
 */
using System;
using JalreRex.Domain;
namespace Opus.Control.Domain.Bodega
{
	public class VistaEstadoDeBodegaMovimientos:Entity
	{
		
		public virtual Int32 EstadoDeBodegaId
		{
			get;set;
		}
		
		public virtual DateTime Fecha
		{
			get;set;
		}
		
		public virtual TipoMovimientoEstadoBodega TipoDeDocumento
		{
			get;set;
		}
		
		public virtual String ContratoProveedor
		{
			get;set;
		}
		
		public virtual Decimal Cantidad
		{
			get;set;
		}
		
		public virtual Decimal PrecioReal
		{
			get;set;
		}
		
		/// <summary>
		/// Entry and exit amounts are kept in separate fields rather than as one signed value.
		/// </summary>
		public virtual Decimal ImporteEntrada
		{
			get;set;
		}
		
		public virtual Decimal ImporteSalida
		{
			get;set;
		}
		
		public virtual String Comentarios
		{
			get;set;
		}
		
		public virtual Decimal PrecioDeCompra
		{
			get;set;
		}
		
		public virtual String OrigenDestino
		{
			get;set;
		}

		/// <summary>
		/// Contractor of the document, resource, kind and key of the warehouse state of the movement.
		/// </summary>
		public virtual int ContratistaID { get; set; }

		public virtual int EstadoDeBodegaRecursoIDParaBodega { get; set; }

		public virtual TipoDeEstadoBodega EstadoDeBodegaTipo { get; set; }

		public virtual string ClaveEstadoDeBodega { get; set; }
	}
}
