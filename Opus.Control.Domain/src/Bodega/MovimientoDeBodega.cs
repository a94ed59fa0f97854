/*
 * Represents one warehouse movement line: it stores quantity, prices and entry and exit amounts
 * for a single warehouse state. It reads its key, date, reference and indivisibility through its
 * parent document (EntidadPadre) and the state's resource. Some of these getters guard against
 * null. PadreId, EstadoDeBodegaId, Unidad and RecursoDescripcion dereference directly, so
 * EntidadPadre and EstadoDeBodega must be assigned before reading them.
 */
using System;
using JalreRex.Domain;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.Comunes;using Jalrerex.Commons.Data.Atributos;
namespace Opus.Control.Domain.Bodega
{
	public class MovimientoDeBodega:Entity, IComponente, IOdooObject
	{
		private string descripcion;
		
		public override String Descripcion
		{
			get
			{
				// A null or empty backing field reads back as string.Empty, so callers never get
				// null.
				if(!string.IsNullOrEmpty(descripcion))
				{
					return descripcion;
				}
				else
				{
					return string.Empty;
				}
			}
			set
			{
				// Null is stored as empty, and longer text is cut to its first 255 characters; a
				// 300-character value keeps characters 0–254.
				descripcion =((value!=null) ? (value.Length>255 ? value.Substring(0,255):value):string.Empty);
			}
		}
		
		public virtual String Clave
		{
			get
			{
				// Returns empty when either the warehouse state or its resource is missing,
				// instead of throwing.
				if(EstadoDeBodega==null || EstadoDeBodega.Recurso==null)
				{
					return string.Empty;
				}
				return EstadoDeBodega.Recurso.Clave;
			}
		}
		
		public virtual TipoDeDocumentoBodega TipoDeDocumento
		{
			get;set;
		}
		
		public virtual EstadoDeBodega EstadoDeBodega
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
		
		public virtual Decimal ImporteEntrada
		{
			get;set;
		}
		
		public virtual Decimal ImporteSalida
		{
			get;set;
		}
		
		public virtual Decimal ConsumoAnterior
		{
			get;set;
		}
		
		public virtual Decimal Remanente
		{
			get;set;
		}
		
		public virtual Decimal CantidadTope
		{
			get;set;
		}
		
		public virtual Decimal CantidadAnterior
		{
			get;set;
		}
		
		public virtual Decimal PrecioDeCompra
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
		
		public virtual DateTime FechaDeMovimiento
		{
			get
			{
				// Only a DocumentoDeBodega parent supplies a date; a parent of any other type, or
				// no parent, yields DateTime.MinValue.
				if(EntidadPadre is DocumentoDeBodega)
				{
					if(EntidadPadre==null)
					{
						return DateTime.MinValue;
					}
					return ((DocumentoDeBodega)EntidadPadre).Fecha;
				}
				return DateTime.MinValue;
			}
		}
		
		public virtual string ClaveUnidad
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
				// Example: ordered 10, already accumulated 4, this movement 3 gives 3 still
				// missing; the result goes negative when more is moved than ordered. The setter
				// discards its value, so this is always recomputed.
				return CantidadOrdenada-CantidadAcumuladaPorReferencia-Cantidad;
			}
			set{}
		}
		
		public virtual string Referencia
		{
			get
			{
				// Reads the parent document's reference; any other parent gives an empty string,
				// and assignments are ignored.
				if(EntidadPadre is DocumentoDeBodega)
				{
					if(EntidadPadre==null)
					{
						return string.Empty;
					}
					return ((DocumentoDeBodega)EntidadPadre).Referencia;
				}
				return string.Empty;
			}
			set{}
		}
		
		public virtual bool Indivisible
		{
			get
			{
				// False when there is no warehouse state or resource; otherwise it mirrors the
				// resource's flag, and the setter has no effect.
				return 				this.EstadoDeBodega?.Recurso!=null && this.EstadoDeBodega.Recurso.Indivisible;
			}
			set{}
		}
		
		[ReportableAttribute(false)]
		public virtual IDesglosable EntidadPadre
		{
			get;set;
		}
		
		public virtual DocumentoDeBodega DocumentoDeBodega
		{
			get
			{
				// Null when the parent is not a DocumentoDeBodega.
				return EntidadPadre as DocumentoDeBodega;
			}
		}
		
		public virtual Int32 PadreId
		{
			get
			{
				// Throws NullReferenceException when EntidadPadre is unset.
				return EntidadPadre.Id;
			}
		}
		
		public virtual int EstadoDeBodegaId
		{
			get
			{
				return EstadoDeBodega.Id;
			}
		}
		
		public virtual decimal ImporteTotal
		{
			get
			{
				// Sums the entry and exit amounts, so a line with 150 in and 0 out totals 150.
				return ImporteEntrada+ImporteSalida;
			}
		}
		
		public virtual string Unidad
		{
			get
			{
				return EstadoDeBodega.RecursoClaveUnidad;
			}
		}
		
		public virtual string RecursoDescripcion
		{
			get
			{
				return EstadoDeBodega.RecursoDescripcion;
			}
		}
		
		public virtual decimal PorConsumir
		{
			get
			{
				// Example: a cap of 100 with 60 already consumed leaves 40 to consume.
				return CantidadTope-ConsumoAnterior;
			}
		}
		
		public virtual int IdOdoo
		{
			get;set;
		}

		/// <summary>
		/// Who the issue goes to, the note on its cost, the contract item it initialises and its mode.
		/// </summary>
		public virtual TipoDePersonBodega TipoDePersonBodega { get; set; }

		public virtual string ObservacionesDeCostoDelMovimiento { get; set; }

		public virtual Contrato Contrato { get; set; }

		public virtual ComponenteEstadoDeBodega ContratoPartida { get; set; }

		public virtual int ContratoPartidaID { get; set; }

		public virtual ModoEstadoBodega Estatus { get; set; }

		/// <summary>
		/// Date of the movement itself; the costing fills it from its document when unset.
		/// </summary>
		public virtual DateTime Fecha { get; set; }
	}
}
