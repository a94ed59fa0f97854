/*
 * Holds one resource line of a contract. It ties a Recurso to a Tarea, reads its key, description
 * and unit from that Recurso, and prices the line as Cantidad times Costo. The constructor copies
 * the resource's planning cost into Costo once, so the line keeps that decimal value even if the
 * resource's cost changes later.
 */
using JalreRex.Domain;
using Opus.Control.Domain.PlanDeEjecucion;
using Opus.Control.Domain.Recursos;


namespace Opus.Control.Domain.Contratos
{
	public class ComponenteContratoInsumo : ComponenteContrato
	{
		private decimal total;

		#region Propiedades
		public virtual Recurso Recurso { get; set; }

		public override string Clave
		{
			get { return Recurso.Clave; }
			// Writes are discarded. Reads go through Recurso and throw if it is null, unlike
			// UnidadRecurso, which falls back to empty text.
			set { }
		}

		public override string Descripcion
		{
			get { return Recurso.Descripcion; }
			set { }
		}

		public virtual Tarea Tarea { get; set; }

		public virtual string ClaveTarea
		{
			get { return this.Tarea.Clave; }
			set { }
		}

		public virtual string UnidadRecurso
		{
			get
			{
				return (this.Recurso == null) ? string.Empty : this.Recurso.ClaveUnidad;
			}
			set { }
		}

		public virtual decimal CantidadTope { get; protected set; }

		public virtual decimal Costo { get; set; }

		#endregion

		public virtual decimal TotalCosto
		{
			get
			{
				// The total is recomputed on every read, so it follows the latest Cantidad and
				// Costo; for example, 2.5 × 40 gives 100.
				CalculaTotal();
				return this.total;
			}
			set { }
		}

		#region Constructores
		public ComponenteContratoInsumo(Contrato contrato, Recurso recurso, Tarea tarea, decimal cantidad)
			: base(contrato)
		{
			this.Recurso = recurso;
			this.Tarea = tarea;
			Costo = recurso.CostoPlaneacion;
			this.Cantidad = cantidad;
		}

		public ComponenteContratoInsumo()
			: base()
		{
		}

		#endregion

		private void CalculaTotal()
		{
			this.total = Cantidad * Costo;
		}
	}//Class
}
