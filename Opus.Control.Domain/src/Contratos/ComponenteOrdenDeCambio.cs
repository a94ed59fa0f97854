/*
 * Describes one line of a change order: a ComponenteTarea paired with a quantity still to execute
 * and a TipoComponenteOrdenDeCambio. The read-only properties project the task's key, unit,
 * contracted cost, planning cost and price cap, each falling back to empty text or zero when the
 * task link is missing. The parent is cast to OrdenDeCambio, and that order's own parent supplies
 * the contract key. The culture format is resolved from the IoC container at construction, so the
 * container must be configured before any instance is built.
 */
using Jalrerex.Container;
using JalreRex.Commons.Localization;
using JalreRex.Commons.Rounding;
using JalreRex.Domain;
using Opus.Control.Domain.Comunes;

namespace Opus.Control.Domain.Contratos
{
	public class ComponenteOrdenDeCambio : Entity, IComponente
	{
		#region Atributos
		readonly ICultureFormat cultureFormat;
		private IDesglosable entidadPadre;
		private TipoComponenteOrdenDeCambio _tipoComponenteOrdenDeCambio;
		private ComponenteTarea _componenteTarea;
		private decimal _cantidadPorEjecutar;
		#endregion


		/// <summary>
		/// Constructor principal
		/// </summary>
		public ComponenteOrdenDeCambio()
			: base()
		{
			cultureFormat = IocContainer.Instance.GetContainer().Resolve<ICultureFormat>();
		}

		public virtual IDesglosable EntidadPadre
		{
			get { return this.entidadPadre; }
			set { this.entidadPadre = value; }
		}

		public virtual TipoComponenteOrdenDeCambio TipoComponenteOrdenDeCambio
		{
			get { return _tipoComponenteOrdenDeCambio; }
			set { _tipoComponenteOrdenDeCambio = value; }
		}

		public virtual ComponenteTarea ComponenteTarea
		{
			get { return _componenteTarea; }
			set { _componenteTarea = value; }
		}

		public virtual decimal CantidadPorEjecutar
		{
			get { return _cantidadPorEjecutar; }
			set { _cantidadPorEjecutar = value; }
		}

		public virtual decimal CostoContratado
		{
			get { return this.ComponenteTarea == null ? 0 : this.ComponenteTarea.CostoContratado; }
		}

		public virtual decimal ImporteTotal
		{
			// Each factor is first passed through Precision with its own digit count:
			// execution-plan digits for the quantity and currency digits for the cost. The product
			// is then passed through currency digits again.
			get { return (CantidadPorEjecutar.Precision(cultureFormat.ExecutionPlanDigits) * CostoContratado.Precision(cultureFormat.CurrencyDecimalDigits)).Precision(cultureFormat.CurrencyDecimalDigits); }
		}

		public virtual string ContratoClave
		{
			// This checks only for a null parent. A parent that is some other IDesglosable fails
			// the cast, and the order's own parent is read without a check.
			get { return this.EntidadPadre == null ? "" : ((OrdenDeCambio)this.EntidadPadre).EntidadPadre.Clave; }
		}

		public virtual string OrdenDeCambioClave
		{
			get { return this.EntidadPadre == null ? "" : ((OrdenDeCambio)this.EntidadPadre).Clave; }
		}

		public virtual string TareaClave
		{
			get { return this.ComponenteTarea == null ? "" : this.ComponenteTarea.Clave; }
		}

		public virtual string TareaUnidad
		{
			get { return this.ComponenteTarea == null ? "" : this.ComponenteTarea.Unidad; }
		}

		public virtual decimal TareaCostoPlaneacion
		{
			// Both the component and its Tarea are checked, so either one missing gives zero.
			get { return this.ComponenteTarea == null || this.ComponenteTarea.Tarea == null ? 0 : this.ComponenteTarea.Tarea.CostoPlaneacion; }
		}

		public virtual decimal PrecioTope
		{
			get { return this.ComponenteTarea == null ? 0 : this.ComponenteTarea.PrecioTope; }
		}
	}
}
