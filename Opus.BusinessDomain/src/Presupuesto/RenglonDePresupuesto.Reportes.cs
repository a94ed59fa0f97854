namespace Opus.BusinessDomain.Presupuesto
{
	using System;
	using System.Linq;
	using Opus.BusinessDomain.Presupuesto.Sobrecostos;

	/// <summary>
	/// Los costos por unidad y los cargos (importes) de un renglón que los reportes de presupuesto
	/// suman hasta los agrupadores. En un renglón de la hoja salen de su cálculo: el costo base, el
	/// total de costo directo y los sobrecostos de indirectos (IO, IC) y de financiamiento (FN); un
	/// renglón de reporte armado para un agrupador guarda las sumas que se le asignan.
	/// </summary>
	public partial class RenglonDePresupuesto
	{
		private decimal? costoDirectoAsignado;
		private decimal? costoIndirectoAsignado;
		private decimal? costoFinanciamientoAsignado;
		private decimal? cargoDirectoAsignado;
		private decimal? cargoIndirectoAsignado;
		private decimal? cargoFinanciamientoAsignado;

		/// <summary>Costo directo por unidad (CostoBase).</summary>
		public virtual decimal CostoDirecto
		{
			get { return costoDirectoAsignado ?? CostoBase; }
			set { costoDirectoAsignado = value; }
		}

		/// <summary>Indirectos de oficina y de campo por unidad (sobrecostos IO e IC).</summary>
		public virtual decimal CostoIndirecto
		{
			get { return costoIndirectoAsignado ?? ResultadoDeSobrecostos(s => s.Nombre == "IO" || s.Nombre == "IC"); }
			set { costoIndirectoAsignado = value; }
		}

		/// <summary>Financiamiento por unidad (sobrecosto FN).</summary>
		public virtual decimal CostoFinanciamiento
		{
			get { return costoFinanciamientoAsignado ?? ResultadoDeSobrecostos(s => s.Nombre == "FN"); }
			set { costoFinanciamientoAsignado = value; }
		}

		/// <summary>Costo de instalación por unidad; la hoja no lo calcula, sólo lo guarda.</summary>
		public virtual decimal CostoInstalacion { get; set; }

		/// <summary>Importe de costo directo del renglón (TotalCostoDirecto).</summary>
		public virtual decimal? CargoDirecto
		{
			get { return cargoDirectoAsignado ?? TotalCostoDirecto; }
			set { cargoDirectoAsignado = value; }
		}

		/// <summary>Importe de indirectos del renglón: su costo indirecto por la cantidad.</summary>
		public virtual decimal? CargoIndirecto
		{
			get { return cargoIndirectoAsignado ?? CostoIndirecto * Cantidad; }
			set { cargoIndirectoAsignado = value; }
		}

		/// <summary>Importe de financiamiento del renglón: su costo de financiamiento por la cantidad.</summary>
		public virtual decimal? CargoFinanciamiento
		{
			get { return cargoFinanciamientoAsignado ?? CostoFinanciamiento * Cantidad; }
			set { cargoFinanciamientoAsignado = value; }
		}

		public virtual decimal CostoDirectoUnitario { get; set; }

		public virtual decimal CostoIndirectoUnitario { get; set; }

		public virtual decimal CostoFinanciamientoUnitario { get; set; }

		public virtual decimal CostoInstalacionUnitario { get; set; }

		public virtual decimal? CargoDirectoUnitario { get; set; }

		public virtual decimal? CargoIndirectoUnitario { get; set; }

		public virtual decimal? CargoFinanciamientoUnitario { get; set; }

		/// <summary>Si es un agrupador (Agrupador).</summary>
		public virtual bool IsAgrupador
		{
			get { return Agrupador; }
		}

		/// <summary>Marca el agrupador cuyos renglones subordinados se sumaron en un reporte.</summary>
		public virtual bool ExistenSubordinados { get; set; }

		/// <summary>Un concepto que muestra renglones propios debajo de él (su desglose).</summary>
		public virtual bool EsConceptoEnDesglose
		{
			get { return !Agrupador && RenglonesHijos != null && RenglonesHijos.Count > 0; }
		}

		public virtual bool EsFueraDeCatalogo
		{
			get { return Origen == OrigenRenglon.FueraDeCatalogo; }
		}

		private decimal ResultadoDeSobrecostos(Func<Sobrecosto, bool> cuales)
		{
			return Sobrecostos.Where(cuales).Sum(s => s.ResultadoMo);
		}
	}
}
