/*
 * Holds one progress record for a plan task within a contract. It stores the contracted quantity
 * and unit cost, the previously accumulated execution and the current-period executed quantity and
 * amount. Totals, remaining quantities and percentages are recomputed on every read from those
 * stored values. Key, description and several task fields are read through Tarea, so those getters
 * need Tarea set. The Actualiza methods write the current quantity, percentage or amount;
 * ActualizaCosto multiplies the current Ejecutado, so it should follow the quantity update.
 */
using System;
using System.ComponentModel;
using JalreRex.Domain;
using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.Contratistas;

namespace Opus.Control.Domain.Contratos
{
	public class Avance : Entity, IComponente, IOdooObject
	{
		#region Constructores (1)

		public Avance()
		{
			InicializarAvance();
		}

		#endregion //Constructores

		#region Propiedades

		public virtual PlanDeEjecucion.Tarea Tarea { get; set; }

		[DisplayName("CantidadContratada")]
		public virtual decimal TotalContratado { get; set; }

		public virtual decimal EjecutadoAnteriorAcumulado { get; protected set; }

		public virtual decimal Ejecutado { get; set; }

		/// <summary>
		/// Example: 30 previously accumulated plus 10 now gives 40; with 100 contracted,
		/// PorEjecutar is 60.
		/// </summary>
		public virtual decimal TotalEjecutado { get { return EjecutadoAnteriorAcumulado + Ejecutado; } }

		public virtual decimal PorEjecutar { get { return TotalContratado - TotalEjecutado; } }

		public virtual decimal PorcentajeEjecutado { get; set; }

		public virtual decimal CostoContratado { get; set; }

		/// <summary>
		/// Contracted quantity times unit cost, e.g. 100 × 25 = 2500.
		/// </summary>
		public virtual decimal ImporteContratado { get { return TotalContratado * CostoContratado; } }

		public virtual decimal ImporteAnteriorAcumulado { get; protected set; }

		public virtual decimal ImportePorEjecutarAnterior { get; }

		public virtual decimal Importe { get; set; }

		public virtual decimal ImportePorEjecutarActual { get; }

		public virtual Contrato Contrato { get; set; }

		public virtual decimal AvanceFisico { get; set; }

		public virtual decimal PorcentajeAvanceFisicoEjecutado { get; set; }

		public virtual DateTime FechaAvance { get; set; }

		public virtual DateTime FechaAvanceReal { get; protected set; }

		public virtual TipoAvance TipoAvance { get; set; }

		public virtual bool Importado { get; set; }

		public virtual DateTime FechaImportacion { get; set; }

		public virtual decimal AvanceACobrar { get; set; }
        /// <summary>
        /// Id de Odoo
        /// </summary>
        public virtual int IdOdoo { get; set; }
        /// <summary>
        /// The setter discards the value, so the key always comes from Tarea; reading it with no
        /// Tarea throws NullReferenceException.
        /// </summary>
        public override string Clave
		{
			get { return Tarea.Clave; }
			set { }
		}

		public override string Descripcion
		{
			get { return Tarea.Descripcion; }
			set { }
		}

		public virtual decimal AvanceFisicoAnterior { get; set; }

		/// <summary>
		/// The stored current percentage is added to the prior accumulated quantity as a fraction
		/// of the contracted one; zero contracted skips the division. Example: 0.1 now, 30 of 100
		/// before gives 0.4, leaving 0.6 in PorcentajePorEjecutar.
		/// </summary>
		public virtual decimal PorcentajeTotalEjecutado { get { return PorcentajeEjecutado + (TotalContratado == 0 ? 0 : EjecutadoAnteriorAcumulado / TotalContratado); } }
		public virtual decimal PorcentajePorEjecutar { get { return 1 - PorcentajeTotalEjecutado; } }
		public virtual decimal AvanceFisicoPorEjecutar { get { return TotalContratado - TotalEjecutadoFisico; } }
		/// <summary>
		/// Same scheme as the executed percentage, but with AvanceFisicoAnterior as the prior
		/// quantity.
		/// </summary>
		public virtual decimal PorcentajeAvanceFisicoTotalEjecutado { get { return PorcentajeAvanceFisicoEjecutado + (TotalContratado == 0 ? 0 : AvanceFisicoAnterior / TotalContratado); } }
		public virtual decimal PorcentajeAvanceFisicoPorEjecutar { get { return 1 - PorcentajeAvanceFisicoTotalEjecutado; } }
		/// <summary>
		/// Falls back to the unit cost when nothing is contracted, avoiding a division by zero.
		/// </summary>
		public virtual decimal CostoPromedioContratado { get { return TotalContratado == decimal.Zero ? CostoContratado : ImporteContratado / TotalContratado; } }
		public virtual decimal ImporteEjecutadoPrecioPromedioContratado { get { return CostoPromedioContratado * TotalEjecutado; } }
		/// <summary>
		/// AvanceFisico is read on a 0–100 scale: 40 on 200 contracted gives 80 units, and
		/// AvanceFisicoPorEjecutar is then 120.
		/// </summary>
		public virtual decimal TotalEjecutadoFisico { get { return AvanceFisico * TotalContratado / 100; } }

		public virtual string ClaveTarea { get; set; }
		public virtual string DescripcionTarea { get { return Tarea.Descripcion; } }
		public virtual string UnidadTarea { get { return Tarea.UnidadMedida; } }
		public virtual DateTime InicioRealTarea { get { return Tarea.InicioFechaReal; } }
		public virtual DateTime FinRealTarea { get { return Tarea.FinFechaReal; } }
		public virtual string ClaveEstimacion { get { return Tarea.Clave; } }
		public virtual int TareaId { get { return Tarea.Id; } }
		/// <summary>
		/// Goes through the task's contract, not this record's Contrato property.
		/// </summary>
		public virtual string ClaveContrato { get { return Tarea.Contrato.Clave; } }

		public virtual Contratista Contratista { get; set; }
		public virtual string ContratistaRazonSocial { get { return Contratista == null ? null : Contratista.RazonSocial; } }

		#endregion //Propiedades

		#region Entidad Padre

		public virtual IDesglosable EntidadPadre { get; set; }

		/// <summary>
		/// Yields 0 when there is no parent.
		/// </summary>
		public virtual int PadreId { get { return EntidadPadre == null ? 0 : EntidadPadre.SincronizacionId; } }
		#endregion

		#region Metodos (8)

		#region Metodos Publicos (7)

		public virtual void CalculaEjecutado()
		{
			// Only copies the task's contractor, which ContratistaRazonSocial then reports.
			Contratista = Tarea.Contratista;
		}
		public virtual void CalculaAvanzadoFisico()
		{

		}

		public virtual void ActualizaCantidadEjecutada(decimal cantidad, int precision)
		{
			Ejecutado = cantidad;
		}

		public virtual void ActualizaPorcentajeEjecutado(decimal cantidadPorEjecutar, decimal porcentaje, int precision)
		{
			// Example: 60 still to execute × 0.25 gives 15 executed.
			Ejecutado = cantidadPorEjecutar * porcentaje;
		}

		public virtual void ActualizaCantidadFisicaEjecutada(decimal cantidad, int precision)
		{
			// Stores a fraction: 50 of 200 contracted gives 0.25; zero contracted gives 0.
			PorcentajeAvanceFisicoEjecutado = TotalContratado == 0 ? 0 : cantidad / TotalContratado;
		}

		public virtual void ActualizaPorcentajeFisicoEjecutado(decimal cantidadPorEjecutar, decimal porcentaje, int precision)
		{
			PorcentajeAvanceFisicoEjecutado = porcentaje;
		}

		public virtual void ActualizaCosto(decimal costo, int decimales)
		{
			// Uses the already stored Ejecutado: 15 × 25 = 375.
			Importe = Ejecutado * costo;
		}

		#endregion //Metodos Publicos

		#region Metodos Privados (1)

		private void InicializarAvance()
		{

		}

		#endregion //Metodos Privados

		#endregion //Metodos
	}
}
