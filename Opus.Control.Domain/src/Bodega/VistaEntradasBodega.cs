/*
 * Holds a flat row of warehouse entry data, keyed by warehouse state and parent id, with prices
 * and quantities stored directly. Importe and CantidadFaltante are computed from those fields, and
 * their setters discard any assigned value.
 */
using System;
using JalreRex.Domain;
namespace Opus.Control.Domain.Bodega
{
	public class VistaEntradasBodega:Entity
	{
		
		public virtual Int32 EstadoDeBodegaId
		{
			get;set;
		}
		
		public virtual String ClaveUnidad
		{
			get;set;
		}
		
		public virtual Decimal PrecioOferta
		{
			get;set;
		}
		
		public virtual Decimal PrecioPlaneacion
		{
			get;set;
		}
		
		public virtual Decimal Cantidad
		{
			get;set;
		}
		
		public virtual Int32 PadreId
		{
			get;set;
		}
		
		public virtual Decimal PrecioReal
		{
			get;set;
		}
		
		public virtual Decimal PrecioDeCompra
		{
			get;set;
		}
		
		public virtual Decimal Importe
		{
			get
			{
				// Uses the real price, not the purchase price; 2.5 × 4 units gives 10.
				return PrecioReal*Cantidad;
			}
			set{}
		}
		
		public virtual decimal CantidadTotalProgramada
		{
			get;set;
		}
		
		public virtual decimal CantidadOrdenada
		{
			get;set;
		}
		
		public virtual decimal CantidadAcumuladaPorReferencia
		{
			get;set;
		}
		
		public virtual decimal CantidadFaltante
		{
			get
			{
				// Uses the same formula as the movement entity: ordered minus accumulated minus
				// this quantity, e.g. 10 − 4 − 3 = 3.
				return CantidadOrdenada-CantidadAcumuladaPorReferencia-Cantidad;
			}
			set{}
		}
		
		public virtual bool Indivisible
		{
			get;set;
		}

		/// <summary>
		/// Resource of the warehouse state, the entry document's date, and whether the row groups others.
		/// </summary>
		public virtual int RecursoParaBodegaId { get; set; }

		public virtual DateTime FechaDocumento { get; set; }

		public virtual bool EsPadre { get; set; }
	}
}
