/*
 * Records the quantity and amount executed against a Concepto in an estimate to be billed, linked
 * to its parent through IDesglosable. The stored values are plain pass-through properties. The
 * non-persistent group exposes the concepto's key, description, unit and unit price, and returns
 * empty text or zero when no Concepto is set. A new instance starts with Importado false and
 * FechaImportacion set to the time of creation.
 */
using JalreRex.Domain;
using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.PlanDeEjecucion;
using System;

namespace Opus.Control.Domain.Contratos
{
	public class ComponenteEstimacionPorCobrar : Entity, IComponente
	{
		#region Atributos
		Concepto _concepto;
		decimal _cantidadEjecutada;
		decimal _importe;
		Boolean _importado;
		DateTime fechaImportacion;
		IDesglosable entidadPadre;

		#endregion


		#region Constructores
		/// <summary>
		/// Constructor principal
		/// </summary>
		public ComponenteEstimacionPorCobrar()
		{
			Importado = false;
			FechaImportacion = DateTime.Now;
		}
		#endregion


		#region Propiedades

		public virtual Concepto Concepto
		{
			get { return _concepto; }
			set { _concepto = value; }
		}

		public virtual decimal CantidadEjecutada
		{
			get { return _cantidadEjecutada; }
			set { _cantidadEjecutada = value; }
		}

		public virtual decimal Importe
		{
			get { return _importe; }
			set { _importe = value; }
		}

		public virtual Boolean Importado
		{
			get { return _importado; }
			set { _importado = value; }
		}

		public virtual DateTime FechaImportacion
		{
			// An unset date, meaning the DateTime default or anything not after it, is reported as
			// the current time, so reads never return the minimum date. Each read of an unset
			// value gives a fresh Now, so repeated reads can differ.
			get { return fechaImportacion > new DateTime(1, 1, 1) ? fechaImportacion : DateTime.Now; }
			set { fechaImportacion = value; }
		}

		#endregion

		#region No Persistentes

		public virtual string ClaveConcepto
		{
			get
			{
				if (Concepto == null)
					return string.Empty;
				return Concepto.Clave;
			}
			// Writes are discarded, and the value always comes from Concepto, so these properties
			// cannot be set independently.
			set { }
		}


		public virtual string DescripcionConcepto
		{
			get
			{
				if (Concepto == null)
					return string.Empty;

				return Concepto.Descripcion;
			}
			set { }
		}


		public virtual string UnidadConcepto
		{
			get
			{
				if (Concepto == null)
					return string.Empty;

				return Concepto.ClaveUnidad;
			}
			set { }
		}


		public virtual decimal PrecioConcepto
		{
			get
			{
				if (Concepto == null)
					return 0;

				return Concepto.PrecioUnitario;
			}
			set { }
		}

		#endregion

		public virtual IDesglosable EntidadPadre
		{
			get { return this.entidadPadre; }
			set { this.entidadPadre = value; }
		}


		public virtual int PadreId
		{
			// No guard precedes the Id read, so this throws when EntidadPadre is null.
			get { return this.EntidadPadre.Id; }
		}
	}
}
